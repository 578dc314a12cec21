using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// 超量补单订阅服务
/// </summary>
public class ExcessReplenishSubscriberService : SubscriberService<IExcessReplenishService>, IExcessReplenishSubscriberService
{
    /// <summary>
    /// 超量补单订阅服务
    /// </summary>
    public ExcessReplenishSubscriberService(IServiceScopeFactory scopeFactory) : base(scopeFactory) { }

    /// <inheritdoc />
    [CapSubscribe("cbp.excess-replenish.set")]
    public Task SetAsync(SetExcessReplenishRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SetAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.excess-replenish.sync")]
    public Task SyncAsync(SyncRequest<SetExcessReplenishRequest> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SyncAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.excess-replenish.delete")]
    public Task DeleteAsync(KeyExcessReplenishRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.DeleteAsync(request, cancellationToken));
}
