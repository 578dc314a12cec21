namespace RenneVik.CBP.Request;

/// <summary>
/// 设置配送批次请求类
/// </summary>
[Serializable, Description("设置配送批次请求类")]
[DisplayName("设置配送批次请求类")]
public class SetShipLotsTableRequest : IBaseId, IEntity, IRequest
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键"), DisplayName("主键")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 配送车次信息
    /// </summary>
    [Display(Name = "配送车次信息"), DisplayName("配送车次信息")]
    public virtual string DeliveryTrains { get; set; }

    /// <summary>
    /// 生产表批次表id
    /// </summary>
    [Display(Name = "生产表批次表id"), DisplayName("生产表批次表id")]
    public virtual long ProductionBatchId { get; set; }

    /// <summary>
    /// 车辆信息Id
    /// </summary>
    [Display(Name = "车辆信息Id"), DisplayName("车辆信息Id")]
    public virtual long CarMessageId { get; set; }

    /// <summary>
    /// 车辆信息
    /// </summary>
    [Display(Name = "车辆信息"), DisplayName("车辆信息")]
    public virtual string CarMessage { get; set; }

    /// <summary>
    /// 配送物料Id
    /// </summary>
    [Display(Name = "配送物料Id"), DisplayName("配送物料Id")]
    public virtual long DistributeId { get; set; }

    /// <summary>
    /// 配送物料
    /// </summary>
    [Display(Name = "配送物料"), DisplayName("配送物料")]
    public virtual long DistributeItem { get; set; }

    /// <summary>
    /// 生产批次
    /// </summary>
    [Display(Name = "生产批次"), DisplayName("生产批次")]
    public virtual string ProductionBatches { get; set; }

    /// <summary>
    /// 配送数量
    /// </summary>
    [Display(Name = "配送数量"), DisplayName("配送数量")]
    public virtual decimal DistributeNumber { get; set; }

    /// <summary>
    /// 发车时间
    /// </summary>
    [Display(Name = "发车时间"), DisplayName("发车时间")]
    public virtual DateTime RunTime { get; set; }

    /// <summary>
    /// 坍落度
    /// </summary>
    [Display(Name = "坍落度"), DisplayName("坍落度")]
    public virtual string Slump { get; set; }

    /// <summary>
    /// 浇筑方式
    /// </summary>
    [Display(Name = "浇筑方式"), DisplayName("浇筑方式")]
    public virtual string PouringMethod { get; set; }
    
    /// <summary>
    /// 是否修改状态
    /// </summary>
    [Display(Name = "是否修改状态"), DisplayName("是否修改状态")]
    public virtual bool IsChangeStatus { get; set; }
}
