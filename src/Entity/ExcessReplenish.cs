namespace RenneVik.CBP.Entity;

/// <summary>
/// 超量补单
/// </summary>
public class ExcessReplenish : AuditEntity
{
    /// <summary>
    /// 订单表id
    /// </summary>
    public long OrderId { get; set; }

    /// <summary>
    /// 订单量
    /// </summary>
    public int OrderNumber { get; set; }

    /// <summary>
    /// 审核状态
    /// </summary>
    public long ExamineStatus { get; set; }

    /// <summary>
    /// 使用人
    /// </summary>
    public long TableUsers { get; set; }

    /// <summary>
    /// 申请人ID
    /// </summary>
    public long ApplicantId { get; set; }

    /// <summary>
    /// 申请人姓名
    /// </summary>
    public string ApplicantName { get; set; }

    /// <summary>
    /// 补单说明
    /// </summary>
    public string Notes { get; set; }
}
