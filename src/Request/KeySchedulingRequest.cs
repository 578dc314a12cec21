namespace RenneVik.CBP.Request;

/// <summary>
/// 带生产主键请求类
/// </summary>
[Serializable, Description("带生产主键请求类")]
[DisplayName("带生产主键请求类")]
public class KeySchedulingRequest : IBaseId, IEntity, IRequest
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键"), DisplayName("主键"), Required(ErrorMessage = "{0}不能为空")]
    public virtual long Id { get; set; }
}
