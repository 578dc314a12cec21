using DotNetCore.CAP;
using Furion.DependencyInjection;
using System.ComponentModel;
using RenneVik.CBP.Request;
using RenneVik.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// ChangeNumberLogs订阅服务接口
/// </summary>
[Description("ChangeNumberLogs订阅服务接口")]
public interface IChangeNumberLogsSubscriberService : ICapSubscribe, ISingleton, IPrivateDependency
{
    /// <summary>
    /// 设置ChangeNumberLogs
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task SetAsync(SetChangeNumberLogsRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步ChangeNumberLogs
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task SyncAsync(SyncRequest<SetChangeNumberLogsRequest> request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 删除ChangeNumberLogs
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task DeleteAsync(KeyChangeNumberLogsRequest request, CancellationToken cancellationToken = default);
}
