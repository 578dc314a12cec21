using Furion.DependencyInjection;
using System.ComponentModel;
using RenneVik.Request;

namespace RenneVik.CBP.Request;

/// <summary>
/// 获取TransferLog列表请求类
/// </summary>
[Serializable]
[Description("获取TransferLog列表请求类")]
[DisplayName("获取TransferLog列表请求类")]
public class ListTransferLogRequest : IRequest, IEntity
{
}
