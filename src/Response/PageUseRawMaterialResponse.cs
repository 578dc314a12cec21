using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;

namespace RenneVik.CBP.Response;

/// <summary>
/// 生产物料使用报表相应类
/// </summary>
[Serializable]
[DisplayName("生产物料使用报表相应类")]
[Description("生产物料使用报表相应类")]
public class PageUseRawMaterialResponse : IResponse, IEntity
{
    /// <summary>
    /// 主键
    /// </summary>
    [DisplayName("Id")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 原材料编码
    /// </summary>
    [Display(Name = "原材料编码"), DisplayName("原材料编码")]
    public virtual string RawMaterialCode { get; set; }

    /// <summary>
    /// 原材料名称
    /// </summary>
    [Display(Name = "原材料名称"), DisplayName("原材料名称")]
    public virtual string RawMaterialName { get; set; }

    /// <summary>
    /// 原材料数量
    /// </summary>
    [Display(Name = "原材料数量"), DisplayName("原材料数量")]
    public virtual decimal RawMaterialNumber { get; set; }

    /// <summary>
    /// 原材料单位
    /// </summary>
    [Display(Name = "原材料单位"), DisplayName("原材料单位")]
    public virtual string RawMaterialUnit { get; set; }

    /// <summary>
    /// 原材料申请状态(0..已申请 1.已拒绝 2.配送中 3.配送完成 4.已完成 5.已撤销)
    /// </summary>
    [Display(Name = "原材料申请状态"), DisplayName("原材料申请状态")]
    public virtual ApplyStatus ApplicationStatus { get; set; }

    /// <summary>
    /// 原材料申请人
    /// </summary>
    [Display(Name = "原材料申请人"), DisplayName("原材料申请人")]
    public virtual string MaterialApplicant { get; set; }

    /// <summary>
    /// 原材料申请时间
    /// </summary>
    [Display(Name = "原材料申请时间"), DisplayName("原材料申请时间")]
    public virtual DateTime CreateTime { get; set; }

    /// <summary>
    /// 物料编码
    /// </summary>
    [Display(Name = "物料编码"), DisplayName("物料编码")]
    public virtual string TableItemCode { get; set; }

    /// <summary>
    /// 物料名称
    /// </summary>
    [Display(Name = "物料名称"), DisplayName("物料名称")]
    public virtual string TableItemName { get; set; }

    /// <summary>
    /// 数量
    /// </summary>
    [Display(Name = "数量"), DisplayName("数量")]
    public virtual decimal TableNumber { get; set; }

    /// <summary>
    /// 材料单位
    /// </summary>
    [Display(Name = "物料单位"), DisplayName("物料单位")]
    public virtual string TableItemUnit { get; set; }

    /// <summary>
    /// 使用部位
    /// </summary>
    [Display(Name = "使用部位"), DisplayName("使用部位")]
    public virtual string TableUseLocation { get; set; }

    /// <summary>
    /// 送达时间
    /// </summary>
    [Display(Name = "送达时间"), DisplayName("送达时间")]
    public virtual DateTime TableDeliveryTime { get; set; }

    /// <summary>
    /// 申请人
    /// </summary>
    [Display(Name = "申请人姓名"), DisplayName("申请人姓名")]
    public virtual string Applicant { get; set; }

    /// <summary>
    /// 申请时间
    /// </summary>
    [Display(Name = "成品料申请时间"), DisplayName("成品料申请时间")]
    public virtual DateTime ApplyTime { get; set; }
}
