using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Service;

namespace RenneVik.CBP.Service;

/// <summary>
/// 生产批次服务接口
/// </summary>
[Description("生产批次服务接口")]
public interface IRawMaterialRrequisitionService : IService
{
    /// <summary>
    /// 获取生产物料使用报表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取生产物料使用报表")]
    Task<IPagedList<PageUseRawMaterialResponse>> GetClaimReceiptPageListAsync(PageUseRawMaterialRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 新增生成物料申领流水-NEW
    /// </summary>
    /// <param name="orderId"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("新增生成物料申领流水-NEW")]
    Task<bool> AddAsync(long orderId, CancellationToken cancellationToken = default);



    /// <summary>
    /// 变更审批结果状态
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("变更审批结果状态")]
    Task<bool> ChangeStatusAsync(ChangeStatusRequest request, CancellationToken cancellationToken = default);


    /// <summary>
    /// 变更审批结果状态
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("变更审批结果状态")]
    Task<IEnumerable<SumResponse>> GetSumItemNumberAsync(KeyShopFloorInformationRequest request, CancellationToken cancellationToken = default);


    /// <summary>
    /// 获取生产批次分页列表
    /// </summary>
    /// <param name="request">生产批次Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取生产批次分页列表")]
    Task<IPagedList<PageRawMaterialRrequisitionItemResponse>> PageAsync(PageRawMaterialRrequisitionRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取生产批次列表
    /// </summary>
    /// <param name="request">生产批次Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取生产批次列表")]
    Task<IEnumerable<RawMaterialRrequisitionResponse>> GetListAsync(RawMaterialRrequisitionRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条生产批次对象实例
    /// </summary>
    /// <param name="request">生产批次Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取单条生产批次对象实例")]
    Task<RawMaterialRrequisitionResponse> GetAsync(KeyRawMaterialRrequisitionRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置生产批次
    /// </summary>
    /// <param name="request">生产批次Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("设置生产批次")]
    Task<bool> SetAsync(SetRawMaterialRrequisitionRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Applies an audit result carried by ApplyAuditRequest and reports the outcome as a bool. The
    /// subscriber's SyncOuterAudltAsync takes the same request type. Unlike its siblings, the
    /// cancellation token here has no default value, so every caller must pass one explicitly.
    /// Adding a default later will not break existing callers. The method also has no DisplayName
    /// attribute and no Async suffix.
    /// </summary>
    Task<bool> UpdateApply(ApplyAuditRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// 同步生产批次
    /// </summary>
    /// <param name="request">生产批次Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("同步生产批次")]
    Task<bool> SyncAsync(SyncRequest<SetRawMaterialRrequisitionRequest> request, CancellationToken cancellationToken = default);


    /// <summary>
    /// 删除生产批次
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("删除生产批次")]
    Task<bool> DeleteAsync(KeyRawMaterialRrequisitionRequest request, CancellationToken cancellationToken = default);
}
