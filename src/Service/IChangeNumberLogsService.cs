using System.ComponentModel;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Request;
using RenneVik.Service;

namespace RenneVik.CBP.Service;

/// <summary>
/// ChangeNumberLogs服务接口
/// </summary>
[Description("ChangeNumberLogs服务接口")]
public interface IChangeNumberLogsService : IService, ITransient, IPrivateDependency
{
    /// <summary>
    /// 获取ChangeNumberLogs分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取ChangeNumberLogs分页列表")]
    Task<IPagedList<ChangeNumberLogsItemResponse>> PageAsync(PageChangeNumberLogsRequest request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 获取ChangeNumberLogs列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取ChangeNumberLogs列表")]
    Task<IEnumerable<ChangeNumberLogsItemResponse>> GetListAsync(ListChangeNumberLogsRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条ChangeNumberLogs对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取单条ChangeNumberLogs对象实例")]
    Task<ChangeNumberLogsResponse> GetAsync(KeyChangeNumberLogsRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置ChangeNumberLogs
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("设置ChangeNumberLogs")]
    Task<bool> SetAsync(SetChangeNumberLogsRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步ChangeNumberLogs
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("同步ChangeNumberLogs")]
    Task<bool> SyncAsync(SyncRequest<SetChangeNumberLogsRequest> request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 删除ChangeNumberLogs
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("删除ChangeNumberLogs")]
    Task<bool> DeleteAsync(KeyChangeNumberLogsRequest request, CancellationToken cancellationToken = default);
}
