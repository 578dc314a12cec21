using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// 车间基础信息维护订阅服务
/// </summary>
public class ShopFloorInformationSubscriberService : SubscriberService<IShopFloorInformationService>, IShopFloorInformationSubscriberService
{
    /// <summary>
    /// 车间基础信息维护订阅服务
    /// </summary>
    public ShopFloorInformationSubscriberService(IServiceScopeFactory scopeFactory) : base(scopeFactory) { }

    /// <inheritdoc />
    [CapSubscribe("cbp.shop-floor-information.set")]
    public Task SetAsync(SetShopFloorInformationRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SetAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.shop-floor-information.sync")]
    public Task SyncAsync(SyncRequest<SetShopFloorInformationRequest> request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.SyncAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.shop-floor-information.delete")]
    public Task DeleteAsync(KeyShopFloorInformationRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.DeleteAsync(request, cancellationToken));
}
