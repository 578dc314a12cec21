namespace RenneVik.CBP.Request;

/// <summary>
/// 设置排产请求类
/// </summary>
[Serializable, Description("设置排产请求类")]
[DisplayName("设置排产请求类")]
public class SetSchedulingPCRequest : IRequest, IEntity
{
    /// <summary>
    /// 订单表ID
    /// </summary>
    [Display(Name = "订单表ID"), DisplayName("订单表ID")]
    public virtual long OrderId { get; set; }

    /// <summary>
    /// 选择车间表ID[SFId]
    /// </summary>
    [Display(Name = "选择车间表ID"), DisplayName("选择车间表ID")]
    public virtual long ProductionWorkShopId { get; set; }

    /// <summary>
    /// 排产量
    /// </summary>
    [Display(Name = "排产量"), DisplayName("排产量")]
    public virtual decimal Number { get; set; }
}
