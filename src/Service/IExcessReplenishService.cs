using System.ComponentModel;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Request;
using RenneVik.Service;

namespace RenneVik.CBP.Service;

/// <summary>
/// 超量补单服务接口
/// </summary>
[Description("超量补单服务接口")]
public interface IExcessReplenishService : IService, ITransient, IPrivateDependency
{
    /// <summary>
    /// 获取超量订单列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取超量订单列表")]
    Task<IEnumerable<ExcessReplenishItemResponse>> GetListByOrderIdSAsync(IEnumerable<long> request,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置超量补单
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("设置超量补单")]
    Task<bool> AddExcessReplenishAsync(KeyExcessReplenishRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取超量补单分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取超量补单分页列表")]
    Task<IPagedList<ExcessReplenishItemResponse>> PageAsync(PageExcessReplenishRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取超量补单列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取超量补单列表")]
    Task<IEnumerable<ExcessReplenishItemResponse>> GetListAsync(ListExcessReplenishRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条超量补单对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取单条超量补单对象实例")]
    Task<ExcessReplenishResponse> GetAsync(KeyExcessReplenishRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置超量补单
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("设置超量补单")]
    Task<bool> SetAsync(SetExcessReplenishRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步超量补单
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("同步超量补单")]
    Task<bool> SyncAsync(SyncRequest<SetExcessReplenishRequest> request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 删除超量补单
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("删除超量补单")]
    Task<bool> DeleteAsync(KeyExcessReplenishRequest request, CancellationToken cancellationToken = default);
}
