using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;


namespace RenneVik.CBP.Response;

/// <summary>
/// 生产列表元素响应类
/// </summary>
[Description("生产列表元素响应类")]
[DisplayName("生产列表元素响应类")]
[Serializable]
public class SchedulingItemResponse : IResponse, IEntity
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
    public virtual long HostId { get; set; }

    /// <summary>
    /// 生产订单编号
    /// </summary>
    [Display(Name = "生产订单编号")]
    [DisplayName("生产订单编号")]
    public virtual long OrderCode { get; set; }

    /// <summary>
    /// 物料编码
    /// </summary>
    [Display(Name = "物料编码")]
    [DisplayName("物料编码")]
    public virtual string TableItemCode { get; set; }

    /// <summary>
    /// 物料名称
    /// </summary>
    [Display(Name = "物料名称")]
    [DisplayName("物料名称")]
    public virtual string TableItemName { get; set; }

    /// <summary>
    /// 数量
    /// </summary>
    [Display(Name = "数量")]
    [DisplayName("数量")]
    public virtual decimal TableNumber { get; set; }

    /// <summary>
    ///     使用部位
    /// </summary>
    [Display(Name = "使用部位")]
    [DisplayName("使用部位")]
    public virtual string TableUseLocation { get; set; }
    /// <summary>
    ///     排产量
    /// </summary>
    [Display(Name = "排产量")]
    [DisplayName("排产量")]
    public virtual decimal Number { get; set; }

    /// <summary>
    /// 来源id
    /// </summary>
    [Display(Name = "来源id")]
    [DisplayName("来源id")]
    public virtual long SourceId { get; set; }


    /// <summary>
    /// 需求表来源id
    /// </summary>
    [Display(Name = "需求表来源id")]
    [DisplayName("需求表来源id")]
    public virtual long SourceProjectId { get; set; }

    /// <summary>
    /// 需求表订单来源
    /// </summary>
    [Display(Name = "需求表订单来源")]
    [DisplayName("需求表订单来源")]
    public virtual string OrderType { get; set; }

    /// <summary>
    ///     转产量
    /// </summary>
    [Display(Name = "转产量")]
    [DisplayName("转产量")]
    public virtual int ConvertingNumber { get; set; }




    /// <summary>
    /// 状态
    /// </summary>
    [Display(Name = "状态")]
    [DisplayName("状态")]
    public virtual long Status { get; set; }

    /// <summary>
    /// 已生产数量
    /// </summary>
    [Display(Name = "已生产数量")]
    [DisplayName("已生产数量")]
    public virtual decimal TableProduced { get; set; }

    /// <summary>
    /// 剩余生产数量
    /// </summary>
    [Display(Name = "剩余生产数量")]
    [DisplayName("剩余生产数量")]
    public virtual decimal Remaining { get; set; }

    /// <summary>
    /// 创建人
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
    /// 修改人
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
}
