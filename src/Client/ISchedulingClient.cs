using System.ComponentModel;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Client;
using RenneVik.Request;

namespace RenneVik.CBP.Client;

/// <summary>
/// 生产访问客户端接口
/// </summary>
[Description("生产访问客户端类")]
public interface ISchedulingClient: ISetClient<SetSchedulingRequest>, IClient, ITransient, IPrivateDependency
{
    /// <summary>
    /// 获取生产分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取生产分页列表")]
    Task<IPagedList<SchedulingItemResponse>> PageAsync(PageSchedulingRequest request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 获取生产列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取生产列表")]
    Task<IEnumerable<SchedulingItemResponse>> GetListAsync(ListSchedulingRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条生产对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取单条生产对象实例")]
    Task<SchedulingResponse> GetAsync(KeySchedulingRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置生产
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<bool> SyncAsync(SyncRequest<SetSchedulingRequest> request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 删除生产
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("删除生产")]
    Task<bool> DeleteAsync(KeySchedulingRequest request, CancellationToken cancellationToken = default);
}
