/*
 * Describes one production-scheduling record. It holds the production order number and its
 * application, order and chosen workshop references. It also holds the scheduled quantity,
 * converted quantity, delivered quantity, source id and a status field; its labels list 1 as in
 * production, 3 as delivering and 4 as finished. Creator and modifier ids and times are plain
 * settable values with no defaults, so an unset DateTime reads as DateTime.MinValue. The record
 * implements IResponse and IEntity, and its Display and DisplayName attributes supply the Chinese
 * labels.
 */
using MiniExcelLibs.Attributes;
using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace RenneVik.CBP.Response;

/// <summary>
/// 生产对象响应类
/// </summary>
[Description("生产对象响应类")]
[DisplayName("生产对象响应类")]
[Serializable]
public class SchedulingResponse : IResponse, IEntity
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键")]
    [DisplayName("主键")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 生产订单编号
    /// </summary>
    [Display(Name = "生产订单编号")]
    [DisplayName("生产订单编号")]
    public virtual string OrderCode { get; set; }

    /// <summary>
    /// orderId 
    /// </summary>
    [Display(Name = "申请单Id")]
    [DisplayName("申请单Id")]
    public virtual long OrderId { get; set; }

    /// <summary>
    /// 订单表ID
    /// </summary>
    [Display(Name = "订单表ID")]
    [DisplayName("订单表ID")]
    public virtual long ProjectId { get; set; }

    /// <summary>
    /// 选择车间表ID
    /// </summary>
    [Display(Name = "选择车间表ID")]
    [DisplayName("选择车间表ID")]
    public virtual long ProductionWorkShopId { get; set; }

    /// <summary>
    /// 选择车间表名称
    /// </summary>
    [Display(Name = "选择车间表名称")]
    [DisplayName("选择车间表名称")]
    public virtual string ProductionWorkShop { get; set; }

    /// <summary>
    /// 排产量
    /// </summary>
    [Display(Name = "排产量")]
    [DisplayName("排产量")]
    public virtual decimal Number { get; set; }

    /// <summary>
    /// 创建人Id
    /// </summary>
    [Display(Name = "创建人")]
    [DisplayName("创建人")]
    public virtual long CreateBy { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    [Display(Name = "创建时间")]
    [DisplayName("创建时间")]
    public virtual DateTime CreateTime { get; set; }

    /// <summary>
    /// 修改人Id
    /// </summary>
    [Display(Name = "修改人")]
    [DisplayName("修改人")]
    public virtual long ModifyBy { get; set; }

    /// <summary>
    /// 修改时间
    /// </summary>
    [Display(Name = "修改时间")]
    [DisplayName("修改时间")]
    public virtual DateTime ModifyTime { get; set; }


    /// <summary>
    /// 空前业务ID
    /// </summary>
    [Display(Name = "来源id")]
    [DisplayName("来源id")]
    public virtual long SourceId { get; set; }

    /// <summary>
    /// 转产量
    /// </summary>
    [Display(Name = "转产量")]
    [DisplayName("转产量")]
    public virtual decimal ConvertingNumber { get; set; }


    /// <summary>
    /// 已配送
    /// </summary>
    [Display(Name = "已配送")]
    [DisplayName("已配送")]
    public virtual decimal DeliveredNumber { get; set; }

    /// <summary>
    /// 排产状态
    /// </summary>
    [Display(Name = "生产表状态(1、生产中，3、配送中,4.完成)")]
    [DisplayName("生产表状态(1、生产中，3、配送中,4.完成)")]
    public virtual int Status { get; set; }

    /// <summary>
    /// Holds the delivery records attached to this schedule. The property has no initializer, so it
    /// stays null until a caller assigns it, and code that enumerates it must allow for that. It
    /// has only a Display label, not a DisplayName.
    /// </summary>
    [Display(Name = "配送信息")]
    public IEnumerable<ShipLotsTableItemResponse> ShipLotsTable { get; set; }
}
