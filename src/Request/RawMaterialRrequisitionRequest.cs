namespace RenneVik.CBP.Request;

/// <summary>
/// 获取原材料申领批次列表请求类
/// </summary>
[Serializable, Description("获取原材料申领批次列表请求类")]
[DisplayName("获取原材料申领批次列表请求类")]
public class RawMaterialRrequisitionRequest : IRequest, IEntity
{
}
