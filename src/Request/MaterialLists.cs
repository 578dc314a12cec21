using System.ComponentModel;

namespace RenneVik.CBP.Request;

/// <summary>
/// 原材料申领批次对象响应类
/// </summary>
[Serializable, Description("原材料申领批次对象响应类")]
[DisplayName("原材料申领批次对象响应类")]
public class MaterialLists
{
    /// <summary>
    /// 记录的Id
    /// </summary>
    [Display(Name = "记录的Id"), DisplayName("记录的Id"), JsonProperty(PropertyName = "outerId"), JsonPropertyName("outerId")]
    public virtual long OuterId { get; set; }

    /// <summary>
    /// 项目Id
    /// </summary>
    [Display(Name = "项目Id"), DisplayName("项目Id"), JsonProperty(PropertyName = "projectId"), JsonPropertyName("projectId")]
    public virtual long ProjectId { get; set; }

    /// <summary>
    /// 领用人班组Id
    /// </summary>
    [Display(Name = "领用人班组Id"), DisplayName("领用人班组Id"), JsonProperty(PropertyName = "takeUserTeamId"), JsonPropertyName("takeUserTeamId")]
    public virtual string TakeUserTeamId { get; set; }

    /// <summary>
    /// 领用人班组名称
    /// </summary>
    [Display(Name = "领用人班组名称"), DisplayName("领用人班组名称"), JsonProperty(PropertyName = "takeUserTeamName"), JsonPropertyName("takeUserTeamName")]
    public virtual string TakeUserTeamName { get; set; }

    /// <summary>
    /// 用途
    /// </summary>
    [Display(Name = "用途"), DisplayName("用途"), JsonProperty(PropertyName = "usage"), JsonPropertyName("usage")]
    public virtual string Usage { get; set; }

    /// <summary>
    /// 申领数量
    /// </summary>
    [Display(Name = "申领数量"), DisplayName("申领数量"), JsonProperty(PropertyName = "applyNum"), JsonPropertyName("applyNum")]
    public virtual decimal ApplyNum { get; set; }

    /// <summary>
    /// 使用部位Id
    /// </summary>
    [Display(Name = "使用部位Id"), DisplayName("使用部位Id"), JsonProperty(PropertyName = "useById"), JsonPropertyName("useById")]
    public virtual string UseById { get; set; }

    /// <summary>
    /// 希望送达时间
    /// </summary>
    [Display(Name = "希望送达时间"), DisplayName("希望送达时间"), JsonProperty(PropertyName = "hopeArriveTime"), JsonPropertyName("hopeArriveTime")]
    public virtual string HopeArriveTime { get; set; }
    
    /// <summary>
    /// 材料Id
    /// </summary>
    [Display(Name = "材料Id"), DisplayName("材料Id"), JsonProperty(PropertyName = "materialNameListId"), JsonPropertyName("materialNameListId")]
    public virtual long MaterialNameListId { get; set; }
    
    /// <summary>
    /// 是否自动通过审核
    /// </summary>
    [Display(Name = "是否自动审核通过"), JsonProperty(PropertyName = "autoPass"), JsonPropertyName("autoPass")]
    public int AutoPass { get; set; } = 1;
}
/// <summary>
/// 原材料申领批次主键请求类
/// </summary>
[Serializable, Description("原材料申领批次主键请求类")]
[DisplayName("原材料申领批次主键请求类")]
public class KeyRawMaterialRrequisitionRequest : IBaseId, IEntity, IRequest
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键"), DisplayName("主键"), Required(ErrorMessage = "{0}不能为空")]
    public virtual long Id { get; set; }
}
