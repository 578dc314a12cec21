namespace RenneVik.CBP.Request;

/// <summary>
/// 获取生产列表请求类
/// </summary>
[Serializable, Description("获取生产列表请求类")]
[DisplayName("获取生产列表请求类")]
public class ListSchedulingRequest : IRequest, IEntity
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键"), DisplayName("主键"), Required(ErrorMessage = "{0}不能为空")]
    public virtual long Id { get; set; }
 }
