using RenneVik.Request;

namespace RenneVik.CBP.Request;

/// <summary>
/// 获取生产分页列表请求类
/// </summary>
[Serializable, Description("获取生产分页列表请求类")]
[DisplayName("获取生产分页列表请求类")]
public class PageSchedulingRequest : PageRequest
{
    /// <summary>
    /// 生产订单编号
    /// </summary>
    [Display(Name = "生产订单编号"), DisplayName("生产订单编号")]
    public virtual string OrderCode { get; set; }

    /// <summary>
    /// 生产年月
    /// </summary>
    [Display(Name = "生产年月"), DisplayName("生产年月")]
    public virtual DateTime ProductionDt { get; set; }

    /// <summary>
    /// 生产车间
    /// </summary>
    [Display(Name = "生产车间"), DisplayName("生产车间")]
    public virtual long ProductionWorkShopId { get; set; }
}
