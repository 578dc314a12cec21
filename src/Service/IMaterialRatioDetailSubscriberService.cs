using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// 原材料配比明细订阅服务接口
/// </summary>
[Description("原材料配比明细订阅服务接口")]
public interface IMaterialRatioDetailSubscriberService : ICapSubscribe, ISingleton
{
    /// <summary>
    /// 设置原材料配比明细
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    Task SetAsync(SetMaterialRatioDetailRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步原材料配比明细
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    Task SyncAsync(SyncRequest<SetMaterialRatioDetailRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除原材料配比明细
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    Task DeleteAsync(KeyMaterialRatioDetailRequest request, CancellationToken cancellationToken = default);
}
