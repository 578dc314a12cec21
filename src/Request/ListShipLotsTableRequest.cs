namespace RenneVik.CBP.Request;

/// <summary>
/// 获取配送批次列表请求类
/// </summary>
[Serializable, Description("获取配送批次列表请求类")]
[DisplayName("获取配送批次列表请求类")]
public class ListShipLotsTableRequest : IRequest, IEntity
{
 }
