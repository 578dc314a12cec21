namespace RenneVik.CBP.Request;

/// <summary>
/// 获取SchedulPrintLog列表请求类
/// </summary>
[Serializable, Description("获取SchedulPrintLog列表请求类")]
[DisplayName("获取SchedulPrintLog列表请求类")]
public class ListSchedulPrintLogRequest : IRequest, IEntity
{
 }
