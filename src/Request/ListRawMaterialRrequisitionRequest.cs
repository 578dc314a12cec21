namespace RenneVik.CBP.Request;

/// <summary>
/// 获取RawMaterialRrequisition列表请求类
/// </summary>
[Serializable, Description("获取RawMaterialRrequisition列表请求类")]
[DisplayName("获取RawMaterialRrequisition列表请求类")]
public class ListRawMaterialRrequisitionRequest : IRequest, IEntity
{
}
