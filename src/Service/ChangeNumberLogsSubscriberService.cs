using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// ChangeNumberLogs订阅服务
/// </summary>
public class ChangeNumberLogsSubscriberService : SubscriberService<IChangeNumberLogsService>, IChangeNumberLogsSubscriberService
{
    /// <summary>
    /// ChangeNumberLogs订阅服务
    /// </summary>
    public ChangeNumberLogsSubscriberService(IServiceScopeFactory scopeFactory) : base(scopeFactory) { }

    /// <inheritdoc />
    [CapSubscribe("cbp.change-number-logs.set")]
    public Task SetAsync(SetChangeNumberLogsRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SetAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.change-number-logs.sync")]
    public Task SyncAsync(SyncRequest<SetChangeNumberLogsRequest> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SyncAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.change-number-logs.delete")]
    public Task DeleteAsync(KeyChangeNumberLogsRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.DeleteAsync(request, cancellationToken));
}
