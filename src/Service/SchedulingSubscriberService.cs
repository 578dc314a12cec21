using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// 生产订阅服务
/// </summary>
public class SchedulingSubscriberService : SubscriberService<ISchedulingService>, ISchedulingSubscriberService
{
    /// <summary>
    /// 生产订阅服务
    /// </summary>
    public SchedulingSubscriberService(IServiceScopeFactory scopeFactory) : base(scopeFactory) { }

    /// <inheritdoc />
    [CapSubscribe("cbp.scheduling.set")]
    public Task SetAsync(SetSchedulingRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SetAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.scheduling.sync")]
    public Task SyncAsync(SyncRequest<SetSchedulingRequest> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SyncAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.scheduling.delete")]
    public Task DeleteAsync(KeySchedulingRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.DeleteAsync(request, cancellationToken));
}
