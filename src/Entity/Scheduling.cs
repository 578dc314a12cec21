namespace RenneVik.CBP.Entity;

/// <summary>
/// 生产
/// </summary>
public class Scheduling : AuditEntity
{
    /// <summary>
    /// 订单表ID
    /// </summary>
    public long OrderId { get; set; }

    /// <summary>
    /// 项目ID
    /// </summary>
    public long ProjectId { get; set; }

    /// <summary>
    /// 原材料配比ID
    /// </summary>
    public long RatioPlan { get; set; }

    /// <summary>
    /// 选择车间表ID
    /// </summary>
    public long ProductionWorkShopId { get; set; }

    /// <summary>
    /// 排产量
    /// </summary>
    public decimal Number { get; set; }

    /// <summary>
    /// 转产量
    /// </summary>
    public decimal ConvertingNumber { get; set; }

    /// <summary>
    /// 已配送
    /// </summary>
    public decimal DeliveredNumber { get; set; }

    /// <summary>
    /// 生产表状态(1、生产中，3、配送中,4.完成)
    /// </summary>
    public int Status { get; set; }

    /// <summary>
    /// 来源id
    /// </summary>
    public long SourceId { get; set; }

    /// <summary>
    /// 生产订单编号
    /// </summary>
    public string SclNumber { get; set; }

    /// <summary>
    /// 转产来源id
    /// </summary>
    public long TransferId { get; set; }
}
