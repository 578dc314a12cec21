using System.ComponentModel;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Client;
using RenneVik.Request;

namespace RenneVik.CBP.Client;

/// <summary>
/// SchedulPrintLog访问客户端接口
/// </summary>
[Description("SchedulPrintLog访问客户端类")]
public interface ISchedulPrintLogClient: ISetClient<SetSchedulPrintLogRequest>, IClient, ITransient, IPrivateDependency
{
    /// <summary>
    /// 获取SchedulPrintLog分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取SchedulPrintLog分页列表")]
    Task<IPagedList<SchedulPrintLogItemResponse>> PageAsync(PageSchedulPrintLogRequest request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 获取SchedulPrintLog列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取SchedulPrintLog列表")]
    Task<IEnumerable<SchedulPrintLogItemResponse>> GetListAsync(ListSchedulPrintLogRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条SchedulPrintLog对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取单条SchedulPrintLog对象实例")]
    Task<SchedulPrintLogResponse> GetAsync(KeySchedulPrintLogRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置SchedulPrintLog
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<bool> SyncAsync(SyncRequest<SetSchedulPrintLogRequest> request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 删除SchedulPrintLog
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("删除SchedulPrintLog")]
    Task<bool> DeleteAsync(KeySchedulPrintLogRequest request, CancellationToken cancellationToken = default);
}
