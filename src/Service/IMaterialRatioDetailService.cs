using RenneVik.CBP.Request;
using RenneVik.CBP.Response;

namespace RenneVik.CBP.Service;

/// <summary>
/// 原材料配比明细服务接口
/// </summary>
[Description("原材料配比明细服务接口")]
public interface IMaterialRatioDetailService : IService
{
    /// <summary>
    /// 设置原材料配比明细
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("设置原材料配比明细")]
    Task<bool> SetBashAsync(List<SetMaterialRatioDetailRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除原材料配比明细
    /// </summary>
    /// <param name="hostId"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("删除原材料配比明细")]
    Task<bool> DeleteByHostIdAsync(long hostId, CancellationToken cancellationToken = default);

    /// <summary>
    /// 根据材料比例获取关联的原材料信息
    /// </summary>
    /// <param name="hostId"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("根据材料比例获取关联的原材料信息")]
    Task<IEnumerable<MaterialRatioDetailItemResponse>> GetListByHostIdAsync(long hostId, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取原材料配比明细分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取原材料配比明细分页列表")]
    Task<IPagedList<MaterialRatioDetailItemResponse>> PageAsync(PageMaterialRatioDetailRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取原材料配比明细列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取原材料配比明细列表")]
    Task<IEnumerable<MaterialRatioDetailItemResponse>> GetListAsync(ListMaterialRatioDetailRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 根据Id集合获取原材料配比明细列表
    /// </summary>
    /// <param name="ids"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取原材料配比明细列表")]
    Task<IEnumerable<MaterialRatioDetailItemResponse>> GetListByIdsAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条原材料配比明细对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取单条原材料配比明细对象实例")]
    Task<MaterialRatioDetailResponse> GetAsync(KeyMaterialRatioDetailRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置原材料配比明细
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("设置原材料配比明细")]
    Task<bool> SetAsync(SetMaterialRatioDetailRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步原材料配比明细
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("同步原材料配比明细")]
    Task<bool> SyncAsync(SyncRequest<SetMaterialRatioDetailRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除原材料配比明细
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("删除原材料配比明细")]
    Task<bool> DeleteAsync(KeyMaterialRatioDetailRequest request, CancellationToken cancellationToken = default);
}
