using System.ComponentModel;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Client;
using RenneVik.Request;

namespace RenneVik.CBP.Client;

/// <summary>
/// 车间基础信息维护访问客户端接口
/// </summary>
[Description("车间基础信息维护访问客户端类")]
public interface IShopFloorInformationClient: ISetClient<SetShopFloorInformationRequest>, IClient, ITransient, IPrivateDependency
{
    /// <summary>
    /// 获取车间基础信息维护分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取车间基础信息维护分页列表")]
    Task<IPagedList<ShopFloorInformationItemResponse>> PageAsync(PageShopFloorInformationRequest request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 获取车间基础信息维护列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取车间基础信息维护列表")]
    Task<IEnumerable<ShopFloorInformationItemResponse>> GetListAsync(ListShopFloorInformationRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条车间基础信息维护对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取单条车间基础信息维护对象实例")]
    Task<ShopFloorInformationResponse> GetAsync(KeyShopFloorInformationRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置车间基础信息维护
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<bool> SyncAsync(SyncRequest<SetShopFloorInformationRequest> request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 删除车间基础信息维护
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("删除车间基础信息维护")]
    Task<bool> DeleteAsync(KeyShopFloorInformationRequest request, CancellationToken cancellationToken = default);
}
