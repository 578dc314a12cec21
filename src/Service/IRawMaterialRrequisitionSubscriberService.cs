using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// SchedulPrintLog订阅服务接口
/// </summary>
[Description("SchedulPrintLog订阅服务接口")]
public interface IRawMaterialRrequisitionSubscriberService : ICapSubscribe, ISingleton
{
    /// <summary>
    /// 变更审批结果状态
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("变更审批结果状态")]
    Task ChangeStatusAsync(ChangeStatusRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置审批结果
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [Description("设置审批结果")]
    Task SyncOuterAudltAsync(ApplyAuditRequest request, CancellationToken cancellationToken = default);
}
