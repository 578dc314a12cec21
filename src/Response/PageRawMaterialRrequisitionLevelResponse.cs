/*
 * Holds data for a paged list of raw-material requisition batches. Each level record carries the
 * requisition header: requisition number, material name, applicant, user, quantity, ratio plan id
 * with its name and notes, production batch and production quantity. Its raw-material lines sit in
 * a nested list of item records. Each item adds the raw material's code, name, quantity and unit,
 * an ApplyStatus value, and creator and modifier audit fields. Both types implement IResponse and
 * IEntity. Their Display and DisplayName attributes supply the Chinese column labels that callers
 * reading those attributes show.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;


namespace RenneVik.CBP.Response;

/// <summary>
/// 原材料申领批次列表元素响应类
/// </summary>
[Description("原材料申领批次列表元素响应类")]
[DisplayName("原材料申领批次列表元素响应类")]
[Serializable]
public class PageRawMaterialRrequisitionLevelResponse : IResponse, IEntity
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键")]
    [DisplayName("主键")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 申领单号
    /// </summary>
    [Display(Name = "申领单号")]
    [DisplayName("申领单号")]
    public virtual string ItemCode { get; set; }

    /// <summary>
    /// 物料名称
    /// </summary>
    [Display(Name = "物料名称")]
    [DisplayName("物料名称")]
    public virtual string TableItemName { get; set; }

    /// <summary>
    /// 申请人
    /// </summary>
    [Display(Name = "申请人")]
    [DisplayName("申请人")]
    public virtual string Applicant { get; set; }

    /// <summary>
    /// 使用人
    /// </summary>
    [Display(Name = "使用人")]
    [DisplayName("使用人")]
    public virtual string TableUsersName { get; set; }

   
    /// <summary>
    /// 数量
    /// </summary>
    [Display(Name = "数量")]
    [DisplayName("数量")]
    public virtual decimal Number { get; set; }
    /// <summary>
    /// 配比方案
    /// </summary>
    [Display(Name = "配比方案")]
    [DisplayName("配比方案")]
    public virtual long RatioPlan { get; set; }

    /// <summary>
    /// 配比方案名称
    /// </summary>
    [Display(Name = "配比方案名称")]
    [DisplayName("配比方案名称")]
    public virtual string RatioPlanTxt { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    [Display(Name = "配比方案备注")]
    [DisplayName("配比方案备注")]
    public virtual string RatioNotes { get; set; }

    /// <summary>
    /// 生产批次
    /// </summary>
    [Display(Name = "生产批次")]
    [DisplayName("生产批次")]
    public virtual string BatchNum { get; set; }

    /// <summary>
    /// 生产数量
    /// </summary>
    [Display(Name = "生产数量")]
    [DisplayName("生产数量")]
    public virtual decimal QuisitionNumber { get; set; }

    /// <summary>
    /// The list starts out empty, so a level built with no raw-material lines still gives an empty
    /// collection rather than null, unless a caller assigns null. Each element is an item record
    /// whose ProductionBatchId names a production batch. On an item, CreateTime and ModifyTime
    /// default to the local DateTime.Now at construction, and ModifyBy defaults to 0. The item's
    /// MiniExcel format attribute writes CreateTime as text like 2024-01-05 08:30:00 in exported
    /// sheets. This property has only a Display label, not a DisplayName.
    /// </summary>
    [Display(Name = "生产批次信息")]
    public List<PageRawMaterialRrequisitionItemResponse> RawMaterials { get; set; } = new List<PageRawMaterialRrequisitionItemResponse>();
}
/// <summary>
/// 原材料申领批次列表元素响应类
/// </summary>
[Description("原材料申领批次列表元素响应类")]
[DisplayName("原材料申领批次列表元素响应类")]
[Serializable]
public class PageRawMaterialRrequisitionItemResponse : IResponse, IEntity
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键")]
    [DisplayName("主键")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 生产批次表Id
    /// </summary>
    [Display(Name = "生产批次表Id")]
    [DisplayName("生产表批次Id")]
    public virtual long ProductionBatchId { get; set; }

    /// <summary>
    /// 材料编码
    /// </summary>
    [Display(Name = "原材料编码")]
    [DisplayName("原材料编码")]
    public virtual string RawMaterialCode { get; set; }

    /// <summary>
    /// 材料名称
    /// </summary>
    [Display(Name = "原材料名称")]
    [DisplayName("原材料名称")]
    public virtual string RawMaterialName { get; set; }

    /// <summary>
    /// 数量
    /// </summary>
    [Display(Name = "配送物料")]
    [DisplayName("原材料数量")]
    public virtual decimal RawMaterialNumber { get; set; }

    /// <summary>
    /// 单位
    /// </summary>
    [Display(Name = "原材料单位")]
    [DisplayName("原材料单位")]
    public virtual string RawMaterialUnit { get; set; }

    /// <summary>
    /// 申请人
    /// </summary>
    [Display(Name = "原材料申请人")]
    [DisplayName("原材料申请人")]
    public virtual string Applicant { get; set; }


    /// <summary>
    /// 材料申请状态(0..已申请 1.已拒绝 2.配送中 3.配送完成 4.已完成 5.已撤销)
    /// </summary>
    [Display(Name = "原材料申请状态")]
    [DisplayName("原材料申请状态")]
    public virtual ApplyStatus ApplicationStatus { get; set; }

    /// <summary>
    /// 创建人Id
    /// </summary>
    [Display(Name = "创建人Id")]
    [DisplayName("创建人Id")]
    public virtual long CreateBy { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    [Display(Name = "创建时间")]
    [DisplayName("创建时间")]
    [MiniExcelLibs.Attributes.ExcelFormat("yyyy-MM-dd HH:mm:ss")]
    public virtual DateTime CreateTime { get; set; } = DateTime.Now;

    /// <summary>
    /// 修改人Id
    /// </summary>
    [Display(Name = "修改人Id")]
    [DisplayName("修改人Id")]
    public virtual long ModifyBy { get; set; } = 0;

    /// <summary>
    /// 修改时间
    /// </summary>
    [Display(Name = "修改时间")]
    [DisplayName("修改时间")]
    public virtual DateTime ModifyTime { get; set; } = DateTime.Now;
}
