using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Response;

/// <summary>
/// 生产列表元素响应类
/// </summary>
[Description("生产列表元素响应类")]
[DisplayName("生产列表元素响应类")]
[Serializable]
public class SchedulingList : IResponse, IEntity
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
    /// 主表ID
    /// </summary>
    [Display(Name = "主表ID")]
    [DisplayName("主表ID")]
    public virtual long OrderId { get; set; }

    /// <summary>
    /// 生产订单编号
    /// </summary>
    [Display(Name = "生产订单编号")]
    [DisplayName("生产订单编号")]
    public virtual string OrderCode { get; set; }

    /// <summary>
    /// 申领数量
    /// </summary>
    [Display(Name = "申领数量")]
    [DisplayName("申领数量")]
    public virtual decimal OrderNumber { get; set; }

    /// <summary>
    /// 排产状态
    /// </summary>
    [Display(Name = "生产表状态(1、生产中，3、配送中,4.完成)")]
    [DisplayName("生产表状态(1、生产中，3、配送中,4.完成)")]
    public virtual int Status { get; set; } 
    
    /// <summary>
    /// 使用班组名称
    /// </summary>
    [Display(Name = "使用班组名称")]
    [DisplayName("使用班组名称")]
    public virtual string TeamName { get; set; }

    /// <summary>
    /// 空前业务ID
    /// </summary>
    [Display(Name = "来源id")]
    [DisplayName("来源id")]
    public virtual long SourceId { get; set; }


    /// <summary>
    /// 选择车间Id
    /// </summary>
    [Display(Name = "车间Id")]
    [DisplayName("车间Id")]
    public virtual long ProductionWorkShopId { get; set; }
    /// <summary>
    /// 生产车间
    /// </summary>
    [Display(Name = "车间名")]
    [DisplayName("车间名")]
    public virtual string ProductionWorkShop { get; set; }

    /// <summary>
    /// 订单排产量
    /// </summary>
    [Display(Name = "排产量")]
    [DisplayName("排产量")]
    public virtual decimal PcNumber { get; set; }

    /// <summary>
    /// 配合比
    /// </summary>
    [Display(Name = "配合比")]
    [DisplayName("配合比")]

    public virtual string ratioPlan { get; set; }

    /// <summary>
    /// 管理员
    /// </summary>
    [Display(Name = "生产管理员")]
    [DisplayName("生产管理员")]
    public virtual string Leader { get; set; }


    /// <summary>
    /// Produced quantity. Like the fields that follow it, it has no Display or DisplayName label.
    /// Remainingumber is also held separately and is not computed from OrderNumber or
    /// DeliveredNumber. For example, 30 ordered with 12 produced implies 18 remaining only if the
    /// code that fills this object sets it that way. OrderCode is a string here, while
    /// SchedulingItemResponse declares OrderCode as long. Mapping between the two types needs an
    /// explicit conversion.
    /// </summary>
    public virtual decimal DeliveredNumber { get; set; }


    /// <summary>
    /// 转入车间剩余派车数
    /// </summary>
    public virtual decimal TransferNumber { get; set; }

    /// <summary>
    /// 转入车间名称
    /// </summary> 
    public virtual string TransferShop { get; set; }

    /// <summary>
    /// 剩余生产数量
    /// </summary>
    public virtual decimal Remainingumber { get; set; }

    /// <summary>
    /// 配送车次-备用
    /// </summary>
    public virtual string SclNumber { get; set; }

    /// <summary>
    /// Shipping lots linked to this order. The property has no initializer, so it is null unless
    /// assigned. Consumers should check it before enumerating.
    /// </summary>
    public IEnumerable<ShipLotsTableResponse> ShipLotsTables { get; set; }
}
