namespace RenneVik.CBP.Entity;

/// <summary>
/// 需求表Order
/// </summary>
public class Orders : AuditEntity
{
    /// <summary>
    /// 企业ID
    /// </summary>
    public long OwnerId { get; set; }

    /// <summary>
    /// 项目ID
    /// </summary>
    public long ProjectId { get; set; }

    /// <summary>
    /// 搅拌站项目ID
    /// </summary>
    public long StirPlantId { get; set; }

    /// <summary>
    /// 搅拌站项目名称
    /// </summary>
    public string ProductionProjectName { get; set; }

    /// <summary>
    /// 生产订单编号
    /// </summary>
    public string OrderCode { get; set; }

    /// <summary>
    /// 订单类型
    /// </summary>
    public long OrderType { get; set; }

    /// <summary>
    /// 物料Id
    /// </summary>
    public long TableItemId { get; set; }

    /// <summary>
    /// 物料编码
    /// </summary>
    public string TableItemCode { get; set; }

    /// <summary>
    /// 物料名称
    /// </summary>
    public string TableItemName { get; set; }

    /// <summary>
    /// 物料单位
    /// </summary>
    public string TableItemUnit { get; set; }

    /// <summary>
    /// 数量
    /// </summary>
    public decimal TableNumber { get; set; }

    /// <summary>
    /// 调整数量
    /// </summary>
    public decimal OldTableNumber { get; set; }

    /// <summary>
    /// 超量数
    /// </summary>
    public decimal OverloadNumber { get; set; }

    /// <summary>
    /// 超量日期
    /// </summary>
    public DateTime OverloadTime { get; set; }

    /// <summary>
    /// 已生产数量
    /// </summary>
    public decimal TableProduced { get; set; }

    /// <summary>
    /// 已配送数量
    /// </summary>
    public decimal DeliveredNumber { get; set; }

    /// <summary>
    /// 使用部位Id
    /// </summary>
    public long TableUseLocationId { get; set; }

    /// <summary>
    /// 使用部位
    /// </summary>
    public string TableUseLocation { get; set; }

    /// <summary>
    /// 送达时间
    /// </summary>
    public DateTime TableDeliveryTime { get; set; }

    /// <summary>
    /// 使用人
    /// </summary>
    public long TableUsersId { get; set; }

    /// <summary>
    /// 使用人姓名
    /// </summary>
    public string TableUsersName { get; set; }

    /// <summary>
    /// 使用班组
    /// </summary>
    public long TeamId { get; set; }

    /// <summary>
    /// 使用班组名称
    /// </summary>
    public string TeamName { get; set; }

    /// <summary>
    /// 用途备注
    /// </summary>
    public string Notes { get; set; }

    /// <summary>
    /// 配比ID
    /// </summary>
    public long RatioPlan { get; set; }

    /// <summary>
    /// 混凝土定义ID
    /// </summary>
    public long ConcreteLabelId { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    public int TableState { get; set; }

    /// <summary>
    /// 审核状态
    /// </summary>
    public long VerifyStatus { get; set; }

    /// <summary>
    /// 项目经理审核状态（0未审核，1已审核）
    /// </summary>
    public bool PmReviewStatus { get; set; }

    /// <summary>
    /// 是否已补单
    /// </summary>
    public bool IsStandby { get; set; }

    /// <summary>
    /// 排产时间
    /// </summary>
    public DateTime SchedulingTime { get; set; }

    /// <summary>
    /// 申请人ID
    /// </summary>
    public long ApplicantId { get; set; }

    /// <summary>
    /// 申请人姓名
    /// </summary>
    public string Applicant { get; set; }

    /// <summary>
    /// 生产经理Id
    /// </summary>
    public long ReceiverId { get; set; }

    /// <summary>
    /// 生产经理审批名称
    /// </summary>
    public string ReceiverName { get; set; }

    /// <summary>
    /// 项目经理Id
    /// </summary>
    public long PmId { get; set; }

    /// <summary>
    /// 项目经理工号
    /// </summary>
    public string PmAccount { get; set; }

    /// <summary>
    /// 项目经理姓名
    /// </summary>
    public string PmRealName { get; set; }
}
