namespace RenneVik.CBP.Entity;

/// <summary>
/// 订单状态变更记录
/// </summary>
public class StatusChangeLogs : AuditEntity
{
    /// <summary>
    /// 需求表Id
    /// </summary>
    public long OrderId { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    public int Status { get; set; }

    /// <summary>
    /// 状态名称
    /// </summary>
    public string StatusName { get; set; }

    /// <summary>
    /// 内容
    /// </summary>
    public string MessageStr { get; set; }

    /// <summary>
    /// 创建人姓名
    /// </summary>
    public string CreateName { get; set; }

    /// <summary>
    /// 来源（1、订单状态变更，2、生产动态）
    /// </summary>
    public int SourceType { get; set; }
}
