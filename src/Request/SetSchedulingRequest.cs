namespace RenneVik.CBP.Request;

/// <summary>
/// 设置生产请求类
/// </summary>
[Serializable, Description("设置生产请求类")]
[DisplayName("设置生产请求类")]
public class SetSchedulingRequest : IBaseId, IEntity, IRequest
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键"), DisplayName("主键")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 订单表ID
    /// </summary>
    [Display(Name = "订单表ID"), DisplayName("订单表ID")]
    public virtual long OrderId { get; set; }

    /// <summary>
    /// 原材料配比ID[SFId]
    /// </summary>
    [Display(Name = "原材料配比ID"), DisplayName("原材料配比ID")]
    public virtual long RatioPlan { get; set; }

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
