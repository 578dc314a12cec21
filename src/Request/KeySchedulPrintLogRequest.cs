namespace RenneVik.CBP.Request;

/// <summary>
/// 带SchedulPrintLog主键请求类
/// </summary>
[Serializable, Description("带SchedulPrintLog主键请求类")]
[DisplayName("带SchedulPrintLog主键请求类")]
public class KeySchedulPrintLogRequest : IBaseId, IEntity, IRequest
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键"), DisplayName("主键"), Required(ErrorMessage = "{0}不能为空")]
    public virtual long Id { get; set; }
}
