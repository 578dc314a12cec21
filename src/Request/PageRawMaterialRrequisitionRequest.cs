using RenneVik.Request;

namespace RenneVik.CBP.Request;

/// <summary>
/// 获取申领批次分页列表请求类
/// </summary>
[Serializable, Description("获取申领批次分页列表请求类")]
[DisplayName("获取原材料批次分页列表请求类")]
public class PageRawMaterialRrequisitionRequest : PageRequest
{
}
