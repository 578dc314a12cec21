using RenneVik.Request;

namespace RenneVik.CBP.Request;
/// <summary>
/// 生产物料使用报表请求类
/// </summary>
[Serializable]
[DisplayName("生产物料使用报表请求类")]
[Description("生产物料使用报表请求类")]
public class PageUseRawMaterialRequest : PageRequest
{
    /// <summary>
    /// 物料名称
    /// </summary>
    [Display(Name = "物料名称"), DisplayName("物料名称")]
    public string Name { get; set; }
    
    /// <summary>
    /// 开始时间
    /// </summary>
    [Display(Name = "开始时间"), DisplayName("开始时间")]
    public virtual DateTime? StartDate { get; set; }

    /// <summary>
    /// 结束时间
    /// </summary>
    [Display(Name = "结束时间"), DisplayName("结束时间")]
    public virtual DateTime? EndDate { get; set; }
}
