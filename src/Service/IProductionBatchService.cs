using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Service;

namespace RenneVik.CBP.Service;

/// <summary>
/// 生产批次服务接口
/// </summary>
[Description("生产批次服务接口")]
public interface IProductionBatchService : IService
{
    /// <summary>
    /// 分页获取生产物料申领流水
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取生产物料申领流水分页列表")]
    Task<IPagedList<PageRawMaterialRrequisitionLevelResponse>> GetProductionBatchPageListAsync(PageClaimReceiptRequest request, CancellationToken cancellationToken = default);




    /// <summary>
    /// 添加生产批次信息
    /// </summary>
    /// <param name="schedulingId"></param>
    /// <param name="batchNum"></param>
    /// <param name="number"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("添加生产批次信息")]
    Task<bool> AddAsync(long schedulingId, string batchNum, decimal number, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取生产批次分页列表
    /// </summary>
    /// <param name="request">生产批次Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取生产批次分页列表")]
    Task<IPagedList<ProductionBatchItemResponse>> PageAsync(PageProductionBatchRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取生产批次列表
    /// </summary>
    /// <param name="request">生产批次Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取生产批次列表")]
    Task<IEnumerable<RawMaterialRrequisitionResponse>> GetListAsync(ProductionBatchRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条生产批次对象实例
    /// </summary>
    /// <param name="request">生产批次Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取单条生产批次对象实例")]
    Task<RawMaterialRrequisitionResponse> GetAsync(KeyProductionBatchRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置生产批次
    /// </summary>
    /// <param name="request">生产批次Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("设置生产批次")]
    Task<bool> SetAsync(SetProductionBatchRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步生产批次
    /// </summary>
    /// <param name="request">生产批次Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("同步生产批次")]
    Task<bool> SyncAsync(SyncRequest<SetProductionBatchRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除生产批次
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("删除生产批次")]
    Task<bool> DeleteAsync(KeyProductionBatchRequest request, CancellationToken cancellationToken = default);
}
