using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// TransferLog订阅服务
/// </summary>
public class TransferLogSubscriberService : SubscriberService<ITransferLogService>, ITransferLogSubscriberService
{
    /// <summary>
    /// TransferLog订阅服务
    /// </summary>
    public TransferLogSubscriberService(IServiceScopeFactory scopeFactory) : base(scopeFactory) { }

    /// <inheritdoc />
    [CapSubscribe("cbp.transfer-log.set")]
    public Task SetAsync(List<SetTransferLogRequest> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SetAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.transfer-log.sync")]
    public Task SyncAsync(SyncRequest<SetTransferLogRequest> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SyncAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.transfer-log.delete")]
    public Task DeleteAsync(KeyTransferLogRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.DeleteAsync(request, cancellationToken));
}
