namespace RenneVik.CBP.Request;

/// <summary>
/// 获取车间基础信息维护列表请求类
/// </summary>
[Serializable, Description("获取车间基础信息维护列表请求类")]
[DisplayName("获取车间基础信息维护列表请求类")]
public class ListShopFloorInformationRequest : IRequest, IEntity
{
 }
