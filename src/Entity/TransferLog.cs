namespace RenneVik.CBP.Entity;

/// <summary>
/// 转产记录
/// </summary>
public class TransferLog : AuditEntity
{
    /// <summary>
    /// 生产单ID
    /// </summary>
    public long SchedulingId { get; set; }

    /// <summary>
    /// 订单表ID
    /// </summary>
    public long OrderId { get; set; }

    /// <summary>
    /// 转入车间
    /// </summary>
    public long TransferIn { get; set; }

    /// <summary>
    /// 转出车间
    /// </summary>
    public long TransferOut { get; set; }

    /// <summary>
    /// 数量
    /// </summary>
    public decimal Number { get; set; }
}
