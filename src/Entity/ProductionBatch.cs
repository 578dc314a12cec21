namespace RenneVik.CBP.Entity;

/// <summary>
/// 生产批次
/// </summary>
public class ProductionBatch : AuditEntity
{
    /// <summary>
    /// 生产表id
    /// </summary>
    public long SchedulingId { get; set; }

    /// <summary>
    /// 生产批次
    /// </summary>
    public string BatchNum { get; set; }

    /// <summary>
    /// 生产数量
    /// </summary>
    public decimal Number { get; set; }
}
