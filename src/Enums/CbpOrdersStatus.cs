using System.ComponentModel;

namespace RenneVik.Enums;

/// <summary>
/// 需求单状态
/// </summary>
public enum CbpOrdersStatus
{
    /// <summary>
    /// 审核中
    /// </summary>
    [Description("审核中")]
    Auditing = 1,

    /// <summary>
    /// 待排产
    /// </summary>
    [Description("待排产")]
    ToSchedule = 2,

    /// <summary>
    /// 生产中
    /// </summary>
    [Description("生产中")]
    Producing = 3,

    /// <summary>
    /// 配送中
    /// </summary>
    [Description("配送中")]
    Delivering = 4,

    /// <summary>
    /// 已完成
    /// </summary>
    [Description("已完成")]
    Completed = 5,

    /// <summary>
    /// 已拒绝
    /// </summary>
    [Description("已拒绝")]
    Refused = 6,

    /// <summary>
    /// 已撤销
    /// </summary>
    [Description("已撤销")]
    Revoked = 7
}
