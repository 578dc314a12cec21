using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// 需求表Order订阅服务
/// </summary>
public class OrdersSubscriberService : SubscriberService<IOrdersService>, IOrdersSubscriberService
{
    /// <summary>
    /// 需求表Order订阅服务
    /// </summary>
    public OrdersSubscriberService(IServiceScopeFactory scopeFactory) : base(scopeFactory) { }

    /// <inheritdoc />
    [CapSubscribe("cbp.orders.set")]
    public Task SetAsync(SetOrdersRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SetAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.orders.send-pick-up-message")]
    public Task SendPickUpMessageAsync(long id, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SendPickUpMessageAsync(id, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.orders.send-to-scheduling-message")]
    public Task SendToSchedulingMessageAsync(long id, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SendToSchedulingMessageAsync(id, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.orders.send-scheduled-message")]
    public Task SendScheduledMessageAsync(long id, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SendScheduledMessageAsync(id, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.orders.send-delivery-message")]
    public Task SendDeliveryMessageAsync(ValueText<long> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SendDeliveryMessageAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.orders.send-overage-message")]
    public Task SendOverageMessageAsync(long id, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SendOverageMessageAsync(id, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.orders.sync")]
    public Task SyncAsync(SyncRequest<SetOrdersRequest> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SyncAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.orders.delete")]
    public Task DeleteAsync(KeyOrdersRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.DeleteAsync(request, cancellationToken));
}
