using System.ComponentModel;

namespace RenneVik.CBP.Request;

/// <summary>
/// 改变原材料申领状态
/// </summary>
[Serializable,Description("改变原材料申领状态")]
[DisplayName("改变原材料申领状态请求类")]
public class ChangeStatusRequest
{
    /// <summary>
    /// 项目ID
    /// </summary>
    [Display(Name = "项目ID"), DisplayName("项目ID")]
    public virtual long ProjectId { get; set; }

    /// <summary>
    /// 申领批次号Id
    /// </summary>
    [Display(Name = "申领批次号Id"), DisplayName("申领批次号Id")]
    public virtual long productionBatchId { get; set; }

    /// <summary>
    /// 审批结果（1、同意、2不同意）
    /// </summary>
    [Display(Name = "审批结果（1、同意、2不同意）"), DisplayName("审批结果（1、同意、2不同意）")]
    public virtual int ApplicationStatus { get; set; }
}
