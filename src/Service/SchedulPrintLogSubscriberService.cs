using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// SchedulPrintLog订阅服务
/// </summary>
public class SchedulPrintLogSubscriberService : SubscriberService<ISchedulPrintLogService>, ISchedulPrintLogSubscriberService
{
    /// <summary>
    /// SchedulPrintLog订阅服务
    /// </summary>
    public SchedulPrintLogSubscriberService(IServiceScopeFactory scopeFactory) : base(scopeFactory) { }

    /// <inheritdoc />
    [CapSubscribe("cbp.schedul-print-log.set")]
    public Task SetAsync(SetSchedulPrintLogRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SetAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.schedul-print-log.sync")]
    public Task SyncAsync(SyncRequest<SetSchedulPrintLogRequest> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SyncAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.schedul-print-log.delete")]
    public Task DeleteAsync(KeySchedulPrintLogRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.DeleteAsync(request, cancellationToken));
}
