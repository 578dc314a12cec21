namespace RenneVik.CBP.Entity;

/// <summary>
/// 排产打印记录
/// </summary>
public class SchedulPrintLog : AuditEntity
{
    /// <summary>
    /// 企业Id
    /// </summary>
    public long OwnerId { get; set; }

    /// <summary>
    /// 项目id
    /// </summary>
    public long ProjectId { get; set; }

    /// <summary>
    /// 原材料配比
    /// </summary>
    public long SFId { get; set; }

    /// <summary>
    /// 版本号
    /// </summary>
    public string Version { get; set; }

    /// <summary>
    /// md5值
    /// </summary>
    public string md5 { get; set; }

    /// <summary>
    /// 未生成的md5值
    /// </summary>
    public string SourceVal { get; set; }
}
