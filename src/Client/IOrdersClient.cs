using System.ComponentModel;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Client;
using RenneVik.Request;

namespace RenneVik.CBP.Client;

/// <summary>
/// 需求表Order访问客户端接口
/// </summary>
[Description("需求表Order访问客户端类")]
public interface IOrdersClient: ISetClient<SetOrdersRequest>, IClient, ITransient, IPrivateDependency
{
    /// <summary>
    /// 获取需求表Order分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取需求表Order分页列表")]
    Task<IPagedList<OrdersItemResponse>> PageAsync(PageOrdersRequest request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 获取需求表Order列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取需求表Order列表")]
    Task<IEnumerable<OrdersItemResponse>> GetListAsync(ListOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条需求表Order对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取单条需求表Order对象实例")]
    Task<OrdersResponse> GetAsync(KeyOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置需求表Order
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<bool> SyncAsync(SyncRequest<SetOrdersRequest> request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 删除需求表Order
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("删除需求表Order")]
    Task<bool> DeleteAsync(KeyOrdersRequest request, CancellationToken cancellationToken = default);
}
