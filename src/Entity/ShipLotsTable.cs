namespace RenneVik.CBP.Entity;

/// <summary>
/// 配送批次
/// </summary>
public class ShipLotsTable : AuditEntity
{
    /// <summary>
    /// 生产表id
    /// </summary>
    public long SchedulingId { get; set; }

    /// <summary>
    /// 生产表批次表id
    /// </summary>
    public long ProductionBatchId { get; set; }

    /// <summary>
    /// 需求表id
    /// </summary>
    public long OrderId { get; set; }

    /// <summary>
    /// 配送车次信息
    /// </summary>
    public string DeliveryTrains { get; set; }

    /// <summary>
    /// 车辆信息Id
    /// </summary>
    public long CarMessageId { get; set; }

    /// <summary>
    /// 车辆信息
    /// </summary>
    public string CarMessage { get; set; }

    /// <summary>
    /// 司机姓名
    /// </summary>
    public string DriverName { get; set; }

    /// <summary>
    /// 配送物料Id
    /// </summary>
    public long DistributeId { get; set; }

    /// <summary>
    /// 配送物料
    /// </summary>
    public long DistributeItem { get; set; }

    /// <summary>
    /// 生产批次
    /// </summary>
    public string ProductionBatches { get; set; }

    /// <summary>
    /// 配送数量
    /// </summary>
    public decimal DistributeNumber { get; set; }

    /// <summary>
    /// 发车时间
    /// </summary>
    public DateTime RunTime { get; set; }

    /// <summary>
    /// 坍落度
    /// </summary>
    public string Slump { get; set; }

    /// <summary>
    /// 浇筑方式
    /// </summary>
    public string PouringMethod { get; set; }

    /// <summary>
    /// 配送状态(0未配送，3.配送完成)
    /// </summary>
    public int Status { get; set; }

    /// <summary>
    /// 是否场外配送
    /// </summary>
    public bool IsOffSite { get; set; }
}
