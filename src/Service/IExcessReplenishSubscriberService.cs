using DotNetCore.CAP;
using Furion.DependencyInjection;
using System.ComponentModel;
using RenneVik.CBP.Request;
using RenneVik.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// 超量补单订阅服务接口
/// </summary>
[Description("超量补单订阅服务接口")]
public interface IExcessReplenishSubscriberService : ICapSubscribe, ISingleton, IPrivateDependency
{
    /// <summary>
    /// 设置超量补单
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task SetAsync(SetExcessReplenishRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步超量补单
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task SyncAsync(SyncRequest<SetExcessReplenishRequest> request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 删除超量补单
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task DeleteAsync(KeyExcessReplenishRequest request, CancellationToken cancellationToken = default);
}
