using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// 原材料配比明细订阅服务
/// </summary>
public class MaterialRatioDetailSubscriberService : SubscriberService<IMaterialRatioDetailService>, IMaterialRatioDetailSubscriberService
{
    /// <summary>
    /// 原材料配比明细订阅服务
    /// </summary>
    public MaterialRatioDetailSubscriberService(IServiceScopeFactory scopeFactory) : base(scopeFactory) { }

    /// <inheritdoc />
    [CapSubscribe("cbp.material-ratio-detail.set")]
    public Task SetAsync(SetMaterialRatioDetailRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SetAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.material-ratio-detail.sync")]
    public Task SyncAsync(SyncRequest<SetMaterialRatioDetailRequest> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SyncAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.material-ratio-detail.delete")]
    public Task DeleteAsync(KeyMaterialRatioDetailRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.DeleteAsync(request, cancellationToken));
}
