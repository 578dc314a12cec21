using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// 配送批次订阅服务
/// </summary>
public class ShipLotsTableSubscriberService : SubscriberService<IShipLotsTableService>, IShipLotsTableSubscriberService
{
    /// <summary>
    /// 配送批次订阅服务
    /// </summary>
    public ShipLotsTableSubscriberService(IServiceScopeFactory scopeFactory) : base(scopeFactory) { }

    /// <inheritdoc />
    [CapSubscribe("cbp.ship-lots-table.set")]
    public Task SetAsync(SetShipLotsTableRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SetAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.ship-lots-table.sync")]
    public Task SyncAsync(SyncRequest<SetShipLotsTableRequest> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SyncAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.ship-lots-table.delete")]
    public Task DeleteAsync(KeyShipLotsTableRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.DeleteAsync(request, cancellationToken));
}
