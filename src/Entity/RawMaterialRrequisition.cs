namespace RenneVik.CBP.Entity;

/// <summary>
/// 原材料申领
/// </summary>
public class RawMaterialRrequisition : AuditEntity
{
    /// <summary>
    /// 生产批次表Id
    /// </summary>
    public long ProductionBatchId { get; set; }

    /// <summary>
    /// 需求表主键
    /// </summary>
    public long OrderId { get; set; }

    /// <summary>
    /// 原材料Id
    /// </summary>
    public string RawMaterialId { get; set; }

    /// <summary>
    /// 原材料编码
    /// </summary>
    public string RawMaterialCode { get; set; }

    /// <summary>
    /// 原材料名称
    /// </summary>
    public string RawMaterialName { get; set; }

    /// <summary>
    /// 原材料数量
    /// </summary>
    public decimal RawMaterialNumber { get; set; }

    /// <summary>
    /// 原材料单位
    /// </summary>
    public string RawMaterialUnit { get; set; }

    /// <summary>
    /// 原材料申请人
    /// </summary>
    public string Applicant { get; set; }

    /// <summary>
    /// 原材料申请状态
    /// </summary>
    public int ApplicationStatus { get; set; }
}
