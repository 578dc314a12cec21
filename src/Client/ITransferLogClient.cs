using System.ComponentModel;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Client;
using RenneVik.Request;

namespace RenneVik.CBP.Client;

/// <summary>
/// TransferLog访问客户端接口
/// </summary>
[Description("TransferLog访问客户端类")]
public interface ITransferLogClient: ISetClient<List<SetTransferLogRequest>>, IClient, ITransient, IPrivateDependency
{
    /// <summary>
    /// 获取TransferLog分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取TransferLog分页列表")]
    Task<IPagedList<TransferLogItemResponse>> PageAsync(PageTransferLogRequest request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 获取TransferLog列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取TransferLog列表")]
    Task<IEnumerable<TransferLogItemResponse>> GetListAsync(ListTransferLogRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条TransferLog对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取单条TransferLog对象实例")]
    Task<TransferLogResponse> GetAsync(KeyTransferLogRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置TransferLog
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<bool> SyncAsync(SyncRequest<SetTransferLogRequest> request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 删除TransferLog
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("删除TransferLog")]
    Task<bool> DeleteAsync(KeyTransferLogRequest request, CancellationToken cancellationToken = default);
}
