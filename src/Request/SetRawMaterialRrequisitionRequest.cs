namespace RenneVik.CBP.Request;

/// <summary>
/// 设置配送批次请求类
/// </summary>
[Serializable, Description("设置配送批次请求类")]
[DisplayName("设置配送批次请求类")]
public class SetRawMaterialRrequisitionRequest : IBaseId, IEntity, IRequest
{
    /// <summary>
    /// 主键
    /// </summary>
    [Key, Required, Display(Name = "主键"), DisplayName("主键")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 生产批次表Id
    /// </summary>
    [Display(Name = "生产批次表Id"), DisplayName("生产表批次Id")]
    public virtual long ProductionBatchId { get; set; }

    /// <summary>
    /// 需求表主键
    /// </summary>
    [Display(Name = "需求表主键"), DisplayName("需求表主键")]
    public virtual long OrderId { get; set; }

    /// <summary>
    /// 原材料编码
    /// </summary>
    [Display(Name = "原材料编码"), DisplayName("原材料编码")]
    public virtual long RawMaterialCode { get; set; }

    /// <summary>
    /// 原材料Id
    /// </summary>
    [Display(Name = "原材料Id"), DisplayName("原材料编码Id")]
    public virtual string RawMaterialId { get; set; }

    /// <summary>
    /// 原材料名称
    /// </summary>
    [Display(Name = "原材料名称"), DisplayName("原材料名称")]
    public virtual string RawMaterialName { get; set; }

    /// <summary>
    /// 配送物料
    /// </summary>
    [Display(Name = "配送物料"), DisplayName("原材料数量")]
    public virtual long RawMaterialNumber { get; set; }

    /// <summary>
    /// 原材料单位
    /// </summary>
    [Display(Name = "原材料单位"), DisplayName("原材料单位")]
    public virtual string RawMaterialUnit { get; set; }

    /// <summary>
    /// 原材料申请人
    /// </summary>
    [Display(Name = "原材料申请人"), DisplayName("原材料申请人")]
    public virtual decimal Applicant { get; set; }

    /// <summary>
    /// 原材料申请状态
    /// </summary>
    [Display(Name = "原材料申请状态"), DisplayName("原材料申请状态"), Required,System.Text.Json.Serialization.JsonIgnore,JsonIgnore]
    public virtual int ApplicationStatus { get; set; }
}
