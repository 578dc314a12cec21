using RenneVik.Request;

namespace RenneVik.CBP.Request;

/// <summary>
/// 获取SchedulPrintLog分页列表请求类
/// </summary>
[Serializable, Description("获取SchedulPrintLog分页列表请求类")]
[DisplayName("获取SchedulPrintLog分页列表请求类")]
public class PageSchedulPrintLogRequest : PageRequest
{
    /// <summary>
    /// 车间Id
    /// </summary>
    [Display(Name = "车间Id"), DisplayName("车间Id")]
    public virtual long sfId { get; set; }

    /// <summary>
    /// 创建日期
    /// </summary>
    [Display(Name = "创建日期"), DisplayName("创建日期")]
    public virtual DateTime? CreateDate { get; set; }
}
