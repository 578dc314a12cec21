/*
 * Defines a flat export row that puts requisition header values and raw-material values side by
 * side in one record. These are the requisition number, material name, applicant, user, unit,
 * requested and delivered quantities, and the raw material's code, name and quantity. A MiniExcel
 * attribute formats the timestamp for spreadsheet output.
 */
using MiniExcelLibs.Attributes;
using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
namespace RenneVik.CBP.Response;

/// <summary>
/// Carries no Id property, unlike the paged response types, so a row holds only labelled columns.
/// ApplicationTxt has no setter. Each read recomputes it from ApplicationStatus through
/// GetDescription, so the text column always tracks the current enum value and cannot be assigned
/// on its own.
/// </summary>
public class RawMaterialRrequisitionLevelExcelResponse:IResponse, IEntity
{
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
    /// 申领人
    /// </summary>
    [Display(Name = "申领人")]
    [DisplayName("申领人")]
    public virtual string Applicant { get; set; }

    /// <summary>
    /// 使用人
    /// </summary>
    [Display(Name = "使用人")]
    [DisplayName("使用人")]
    public virtual string TableUsersName { get; set; }

    /// <summary>
    /// 物料单位
    /// </summary>
    [Display(Name = "物料单位")]
    [DisplayName("物料单位")]
    public virtual string Unit { get; set; }


    /// <summary>
    /// 数量
    /// </summary>
    [Display(Name = "申领数量")]
    [DisplayName("申领数量")]
    public virtual decimal Number { get; set; }

    /// <summary>
    /// 配送数量
    /// </summary>
    [Display(Name = "配送数量")]
    [DisplayName("配送数量")]
    public virtual decimal QuisitionNumber { get; set; }

    /// <summary>
    /// 原材料编码
    /// </summary>
    [Display(Name = "原材料编码")]
    [DisplayName("原材料编码")]
    public virtual string RawMaterialCode { get; set; }

    /// <summary>
    /// 原材料名称
    /// </summary>
    [Display(Name = "原材料名称")]
    [DisplayName("原材料名称")]
    public virtual string RawMaterialName { get; set; }

    /// <summary>
    /// 原材料数量
    /// </summary>
    [Display(Name = "原材料数量")]
    [DisplayName("原材料数量")]
    public virtual decimal RawMaterialNumber { get; set; }

    /// <summary>
    /// 申领时间
    /// </summary>
    [Display(Name = "申领时间")]
    [DisplayName("申领时间")]
    [ExcelFormat("yyyy-MM-dd HH:mm:ss")]
    public virtual DateTime CreateTime { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    [Display(Name = "申领状态")]
    [DisplayName("申领状态")]
    public virtual ApplyStatus ApplicationStatus { get; set; }


    /// <summary>
    /// 原材料申请状态
    /// </summary>
    [Display(Name = "原材料申请状态值")]
    [DisplayName("原材料申请状态值")]
    public virtual string ApplicationTxt { get => ApplicationStatus.GetDescription(); }


}
