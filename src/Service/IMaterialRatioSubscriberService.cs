using DotNetCore.CAP;
using RenneVik.CBP.Request;

namespace RenneVik.CBP.Service;

/// <summary>
/// 原材料配比 订阅服务接口
/// </summary>
[Description("原材料配比 订阅服务接口")]
public interface IMaterialRatioSubscriberService : ICapSubscribe, ISingleton
{
    /// <summary>
    /// 设置原材料配比 
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    Task SetAsync(SetMaterialRatioRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步原材料配比 
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    Task SyncAsync(SyncRequest<SetMaterialRatioRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除原材料配比 
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    Task DeleteAsync(KeyMaterialRatioRequest request, CancellationToken cancellationToken = default);
}
