using System.ComponentModel;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Client;
using RenneVik.Request;

namespace RenneVik.CBP.Client;

/// <summary>
/// 配送批次访问客户端接口
/// </summary>
[Description("配送批次访问客户端类")]
public interface IShipLotsTableClient: ISetClient<SetShipLotsTableRequest>, IClient, ITransient, IPrivateDependency
{
    /// <summary>
    /// 获取配送批次分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取配送批次分页列表")]
    Task<IPagedList<ShipLotsTableItemResponse>> PageAsync(PageShipLotsTableRequest request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 获取配送批次列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取配送批次列表")]
    Task<IEnumerable<ShipLotsTableItemResponse>> GetListAsync(ShipLotsTableRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条配送批次对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取单条配送批次对象实例")]
    Task<ShipLotsTableResponse> GetAsync(KeyShipLotsTableRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置配送批次
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<bool> SyncAsync(SyncRequest<SetShipLotsTableRequest> request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 删除配送批次
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("删除配送批次")]
    Task<bool> DeleteAsync(KeyShipLotsTableRequest request, CancellationToken cancellationToken = default);
}
