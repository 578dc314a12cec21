using RenneVik.Request;

namespace RenneVik.CBP.Request;

/// <summary>
/// 获取生产物料配送流水分页列表请求类
/// </summary>
[Serializable, Description("获取生产物料配送流水分页列表请求类")]
[DisplayName("获取生产物料配送流水分页列表请求类")]
public class PageDeliveryReceiptRequest : PageRequest
{
    /// <summary>
    /// 生产单主键
    /// </summary>
    [Display(Name = "生产单主键"), DisplayName("生产单主键")]
    public virtual long SchedulingId { get; set; }

    /// <summary>
    /// 生产单号
    /// </summary>
    [Display(Name = "生产单号"), DisplayName("生产单号")]
    public virtual string SclNumber { get; set; }

    /// <summary>
    /// 配送批次Id
    /// </summary>
    [Display(Name = "配送批次Id"), DisplayName("配送批次Id")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 需求表主键
    /// </summary>
    [Display(Name = "需求表主键"), DisplayName("需求表主键")]
    public virtual long OrderId { get; set; }

    /// <summary>
    /// 开始时间
    /// </summary>
    [Display(Name = "开始时间"), DisplayName("开始时间")]
    public virtual DateTime? StartDate { get; set; }

    /// <summary>
    /// 结束时间
    /// </summary>
    [Display(Name = "结束时间"), DisplayName("结束时间")]
    public virtual DateTime? EndDate { get; set; }
}
