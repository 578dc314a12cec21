namespace RenneVik.CBP.Entity;

/// <summary>
/// 需求数量修改记录
/// </summary>
public class ChangeNumberLogs : AuditEntity
{
    /// <summary>
    /// 需求单Id
    /// </summary>
    public long OrderId { get; set; }

    /// <summary>
    /// 内容
    /// </summary>
    public string MessageStr { get; set; }

    /// <summary>
    /// 修改前的数
    /// </summary>
    public decimal OldNumber { get; set; }

    /// <summary>
    /// 来源
    /// </summary>
    public int SourceType { get; set; }
}
