using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
namespace RenneVik.CBP.Response;

/// <summary>
/// 状态变更表对象响应类
/// </summary>
[Serializable]
[DisplayName("状态变更表对象响应类"), Description("状态变更表状态对象响应类")]
public class StatusChangeLogsResponse : IResponse
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键"), DisplayName("主键")]
    [Key, Required]
    public virtual long Id { get; set; }

    /// <summary>
    /// 需求表Id
    /// </summary>
    [Display(Name = "需求表Id"), DisplayName("需求表Id")]
    public virtual long OrderId { get; set; }

    /// <summary>
    /// 审批状态
    /// </summary>
    [Display(Name = "审批状态"), DisplayName("审批状态")]
    public virtual int Status { get; set; }
    /// <summary>
    /// 审批状态名称
    /// </summary>
    [Display(Name = "审批状态名称"), DisplayName("审批状态名称")]
    public virtual string StatusName { get; set; }

    /// <summary>
    /// 内容
    /// </summary>
    [Display(Name = "内容"), DisplayName("内容")]
    [MaxLength(4000)]
    public virtual string MessageStr { get; set; }

    /// <summary>
    /// 创建人
    /// </summary>
    [Display(Name = "创建人"), DisplayName("创建人")]
    [MaxLength(4000)]
    public virtual string CreateName { get; set; }

    /// <summary>
    /// 来源（1、订单状态变更，）
    /// </summary>
    [Display(Name = "来源（1、订单状态变更，）"), DisplayName("来源（1、订单状态变更，）")]
    public virtual int SourceType { get; set; }

    /// <summary>
    /// 创建人
    /// </summary>
    [Display(Name = "创建人"), DisplayName("创建人")]
    public virtual long CreateBy { get; set; }

    /// <summary>
    /// 修改人
    /// </summary>
    [Display(Name = "修改人"), DisplayName("修改人")]
    public virtual long ModifyBy { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    [Display(Name = "创建时间"), DisplayName("创建时间")]
    public virtual DateTime CreateTime { get; set; } = DateTime.Now;

    /// <summary>
    /// 修改时间
    /// </summary>
    [Display(Name = "修改时间"), DisplayName("修改时间")]
    public virtual DateTime ModifyTime { get; set; } = DateTime.Now;
}
