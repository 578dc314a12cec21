using System.ComponentModel;

namespace RenneVik.Enums;

/// <summary>
/// 原材料申请状态
/// </summary>
public enum ApplyStatus
{
    /// <summary>
    /// 已申请
    /// </summary>
    [Description("已申请")]
    Applied = 0,

    /// <summary>
    /// 已拒绝
    /// </summary>
    [Description("已拒绝")]
    Refused = 1,

    /// <summary>
    /// 配送中
    /// </summary>
    [Description("配送中")]
    Delivering = 2,

    /// <summary>
    /// 配送完成
    /// </summary>
    [Description("配送完成")]
    Delivered = 3,

    /// <summary>
    /// 已完成
    /// </summary>
    [Description("已完成")]
    Completed = 4,

    /// <summary>
    /// 已撤销
    /// </summary>
    [Description("已撤销")]
    Revoked = 5
}
