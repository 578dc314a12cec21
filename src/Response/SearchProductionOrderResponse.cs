using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace RenneVik.CBP.Response;

//查看生产订单

[Description("查看生产订单")]
[DisplayName("查看生产订单")]
[Serializable]
public class SearchProductionOrderResponse:IResponse, IEntity
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键")]
    [DisplayName("主键")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 订单表ID
    /// </summary>
    [Display(Name = "订单表ID")]
    [DisplayName("订单表ID")]
    public virtual long ProjectId { get; set; } 
    
    /// <summary>
    /// 订单编号
    /// </summary>
    [Display(Name = "订单编号")]
    [DisplayName("订单编号")]
    public virtual string OrderCode { get; set; }


    /// <summary>
    /// 车间名称
    /// </summary>
    [Display(Name = "车间名称")]
    [DisplayName("车间名称")]
    public virtual string ShopName { get; set; }
    /// <summary>
    /// 排产量
    /// </summary>
    [Display(Name = "排产量")]
    [DisplayName("排产量")]
    public virtual decimal Number { get; set; }
    /// <summary>
    /// 配合比
    /// </summary>
    [Display(Name = "配合比")]
    [DisplayName("配合比")]
    public virtual string RatioPlanName { get; set; }
    /// <summary>
    /// 管理员
    /// </summary>
    [Display(Name = "管理员")]
    [DisplayName("管理员")]
    public virtual string Leader { get; set; }
}
