using RenneVik.Request;

namespace RenneVik.CBP.Request;

/// <summary>
/// 获取车间基础信息维护分页列表请求类
/// </summary>
[Serializable, Description("获取车间基础信息维护分页列表请求类")]
[DisplayName("获取车间基础信息维护分页列表请求类")]
public class PageShopFloorInformationRequest : PageRequest
{
 }
