using System.ComponentModel;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Client;
using RenneVik.Request;

namespace RenneVik.CBP.Client;

/// <summary>
/// RawMaterialRrequisition访问客户端接口
/// </summary>
[Description("RawMaterialRrequisition访问客户端类")]
public interface IRawMaterialRrequisitionClient : ISetClient<SetRawMaterialRrequisitionRequest>, IClient, ITransient, IPrivateDependency
{
    /// <summary>
    /// 变更审批结果状态
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("变更审批结果状态")]
    Task<bool> ChangeStatusAsync(ChangeStatusRequest request,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置审批结果
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [Description("设置审批结果")]
    Task<bool> SyncOuterAudltAsync(ApplyAuditRequest request,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取RawMaterialRrequisition分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<IPagedList<PageRawMaterialRrequisitionItemResponse>> PageAsync(PageRawMaterialRrequisitionRequest request,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取RawMaterialRrequisition列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取RawMaterialRrequisition列表")]
    Task<IEnumerable<RawMaterialRrequisitionResponse>> GetListAsync(RawMaterialRrequisitionRequest request,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条RawMaterialRrequisition对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取单条RawMaterialRrequisition对象实例")]
    Task<RawMaterialRrequisitionResponse> GetAsync(KeyRawMaterialRrequisitionRequest request,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置RawMaterialRrequisition
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<bool> SyncAsync(SyncRequest<SetRawMaterialRrequisitionRequest> request,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除RawMaterialRrequisition
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("删除RawMaterialRrequisition")]
    Task<bool> DeleteAsync(KeyRawMaterialRrequisitionRequest request, CancellationToken cancellationToken = default);
}
