using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// 原材料配比订阅服务
/// </summary>
public class MaterialRatioSubscriberService : SubscriberService<IMaterialRatioService>, IMaterialRatioSubscriberService
{
    /// <summary>
    /// 原材料配比订阅服务
    /// </summary>
    public MaterialRatioSubscriberService(IServiceScopeFactory scopeFactory) : base(scopeFactory) { }

    /// <inheritdoc />
    [CapSubscribe("cbp.material-ratio.set")]
    public Task SetAsync(SetMaterialRatioRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SetAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.material-ratio.sync")]
    public Task SyncAsync(SyncRequest<SetMaterialRatioRequest> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SyncAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.material-ratio.delete")]
    public Task DeleteAsync(KeyMaterialRatioRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.DeleteAsync(request, cancellationToken));
}
