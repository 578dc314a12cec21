using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;


namespace RenneVik.CBP.Response;

/// <summary>
/// 已排产主列表元素响应类
/// </summary>
[Description("已排产主列表元素响应类")]
[DisplayName("已排产主列表元素响应类")]
[Serializable]
public class PageSchedulingItemResponse : IResponse, IEntity
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键")]
    [DisplayName("主键")]
    public virtual long Id { get; set; }
    /// <summary>
    /// orderId 
    /// </summary>
    [Display(Name = "申请单Id")]
    [DisplayName("申请单Id")]
    public virtual long ProjectId { get; set; }

    /// <summary>
    /// 申请项目名称
    /// </summary>
    public virtual string ProjectName { get; set; }

    /// <summary>
    /// 搅拌站所属项目Id
    /// </summary> 
    [Display(Name = "搅拌站所属项目Id")]
    [DisplayName("搅拌站所属项目Id")]
    public virtual long StirPlantId { get; set; }

    /// <summary>
    /// 生产车间Id
    /// </summary>
    [Display(Name = "生产车间Id")]
    [DisplayName("生产车间Id")]
    public virtual long ProductionWorkShopId { get; set; }

    /// <summary>
    /// 生产车间名称
    /// </summary> 
    [Display(Name = "生产车间名称")]
    [DisplayName("生产车间名称")]
    public virtual string ProductionWorkShop { get; set; }

    /// <summary>
    /// Ratio plan id. RatioPlanName carries its display name and ConcreteLabel its number. This
    /// property and several after it have no Display or DisplayName attribute, so any output that
    /// labels columns from those attributes shows them without a label. Status uses 1, 3 and 4 as
    /// named in its own attribute, while TableState is a separate button state value with its text
    /// in TableStateName. The quantity fields OrderNumber, PcNumber, DeliveredNumber and
    /// Remainingumber are all set independently. Nothing here keeps them consistent with one
    /// another.
    /// </summary>
    public virtual long RatioPlan { get; set; }

    /// <summary>
    /// 配合比
    /// </summary>
    public virtual string RatioPlanName { get; set; }
    /// <summary>
    /// 配合比编号
    /// </summary>
    public virtual string ConcreteLabel { get; set; }
    /// <summary>
    /// 盘车另重
    /// </summary>
    public virtual int Trainnumber { get; set; }
    /// <summary>
    /// 来源车间名称
    /// </summary> 
    [Display(Name = "来源车间名称")]
    [DisplayName("来源车间名称")]
    public virtual string TransferInWorkShop { get; set; }

    /// <summary>
    /// 生产批次
    /// </summary>
    public virtual string BatchNum { get; set; }

    /// <summary>
    /// 物料编码
    /// </summary>
    public virtual string TableItemCode { get; set; }

    /// <summary>
    /// 物料名称
    /// </summary>
    public virtual string TableItemName { get; set; }
    /// <summary>
    /// 单位
    /// </summary>
    public virtual string TableItemUnit { get; set; }


    /// <summary>
    /// 申领数量
    /// </summary>
    public virtual decimal OrderNumber { get; set; }

    /// <summary>
    /// 分部分项id
    /// </summary>
    [Display(Name = "分部分项id")]
    [DisplayName("分部分项id")]
    public virtual string TableUseLocationId { get; set; }


    /// <summary>
    /// 分部分项
    /// </summary>
    [Display(Name = "分部分项")]
    [DisplayName("分部分项")]
    public virtual string TableUseLocation { get; set; }

    /// <summary>
    /// 送达时间
    /// </summary>
    [Display(Name = "送达时间")]
    [DisplayName("送达时间")]
    public virtual DateTime TableDeliveryTime { get; set; }

    /// <summary>
    /// 类型（1： 订单 2：项目经理登记的）
    /// </summary>
    public virtual string OrderType { get; set; }

    /// <summary>
    /// 使用人
    /// </summary>
    public virtual string TableUsersName { get; set; }

    /// <summary>
    /// 使用班组
    /// </summary>
    [Display(Name = "使用班组")]
    [DisplayName("使用班组")]
    public virtual string TeamName { get; set; }

    /// <summary>
    /// 申请人
    /// </summary>
    public virtual string Applicant { get; set; }

    /// <summary>
    /// 派车数-备用
    /// </summary>
    public virtual string SclNumber { get; set; }

    /// <summary>
    /// 剩余生产数量
    /// </summary>
    public virtual decimal Remainingumber { get; set; }

    /// <summary>
    /// 订单对象方量和
    /// </summary>
    public virtual decimal OrderSgipLotsNumber { get; set; }

    /// <summary>
    /// 累计排产量
    /// </summary>
    public virtual decimal PcNumber { get; set; }


    /// <summary>
    /// 已生产数量
    /// </summary>
    public virtual decimal DeliveredNumber { get; set; }

    /// <summary>
    /// 转入车间剩余派车数
    /// </summary>
    public virtual decimal TransferNumber { get; set; }
    /// <summary>
    /// 业务id
    /// </summary>
    public virtual long TransferId { get; set; }
    /// <summary>
    /// 转入车间名称
    /// </summary>
    public virtual string TransferShop { get; set; }
    /// <summary>
    /// 按钮状态值
    /// </summary>
    [Display(Name = "状态")]
    [DisplayName("状态")]
    public virtual int TableState { get; set; }

    /// <summary>
    /// 排产状态
    /// </summary>
    [Display(Name = "生产表状态(1、生产中，3、配送中,4.完成)")]
    [DisplayName("生产表状态(1、生产中，3、配送中,4.完成)")]
    public virtual int Status { get; set; }

    /// <summary>
    /// 按钮状态
    /// </summary>
    [Display(Name = "生产状态")]
    [DisplayName("生产状态")]
    public virtual string TableStateName { get; set; }


    /// <summary>
    /// 申请单Id
    /// </summary>
    [Display(Name = "申请单Id")]
    [DisplayName("申请单Id")]
    public virtual long OrderId { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    [Display(Name = "申请时间")]
    [DisplayName("申请时间")]
    public virtual DateTime CreateTime { get; set; }
}
