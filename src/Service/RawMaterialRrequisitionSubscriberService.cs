using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// 原材料申领订阅服务
/// </summary>
public class RawMaterialRrequisitionSubscriberService : SubscriberService<IRawMaterialRrequisitionService>, IRawMaterialRrequisitionSubscriberService
{
    /// <summary>
    /// 原材料申领订阅服务
    /// </summary>
    public RawMaterialRrequisitionSubscriberService(IServiceScopeFactory scopeFactory) : base(scopeFactory) { }

    /// <inheritdoc />
    [CapSubscribe("cbp.raw-material-rrequisition.change-status")]
    public Task ChangeStatusAsync(ChangeStatusRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.ChangeStatusAsync(request, cancellationToken));

    /// <inheritdoc />
    [CapSubscribe("cbp.raw-material-rrequisition.sync-outer-audlt")]
    public Task SyncOuterAudltAsync(ApplyAuditRequest request, CancellationToken cancellationToken = default) => ForwardAsync(s => s.UpdateApply(request, cancellationToken));
}
