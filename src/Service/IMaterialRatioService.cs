using RenneVik.CBP.Request;
using RenneVik.CBP.Response;

namespace RenneVik.CBP.Service;

/// <summary>
/// 原材料配比 服务接口
/// </summary>
[Description("原材料配比 服务接口")]
public interface IMaterialRatioService : IService
{
    /// <summary>
    /// 获取原材料配比 列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取原材料配比 列表")]
    Task<IEnumerable<PageMaterialRatioResponse>> GetPageListAsync(ListMaterialRatioRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取原材料配比 列表
    /// </summary>
    /// <param name="label">标号</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取原材料配比 列表")]
    Task<IEnumerable<ConcretesItemResponse>> GetConcreteItemsAsync(string label, long materialRatioId = 0, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取分部分项原材料配比列表
    /// </summary>
    /// <param name="materialRatioId"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取分部分项原材料配比列表")]
    Task<IEnumerable<ConcretesItemResponse>> GetPartsOfUseConcreteItemsAsync(long materialRatioId = 0, CancellationToken cancellationToken = default);

    /// <summary>
    /// 制备
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("设置需求表MaterialRatio")]
    Task<bool> AddMaterialRatioAsync(SetMaterialRatioRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 启用禁用
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("设置配合比表MaterialRatio")]
    Task<bool> SetStatusAsync(SetMaterialRatioStatusRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取原材料配比 分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取原材料配比 分页列表")]
    Task<IPagedList<MaterialRatioItemResponse>> PageAsync(PageMaterialRatioRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取原材料配比 列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取原材料配比 列表")]
    Task<IEnumerable<MaterialRatioItemResponse>> GetListAsync(ListMaterialRatioRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条原材料配比 对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取单条原材料配比 对象实例")]
    Task<MaterialRatioResponse> GetAsync(KeyMaterialRatioRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置原材料配比 
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("设置原材料配比 ")]
    Task<bool> SetAsync(SetMaterialRatioRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步原材料配比 
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("同步原材料配比 ")]
    Task<bool> SyncAsync(SyncRequest<SetMaterialRatioRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除原材料配比 
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("删除原材料配比 ")]
    Task<bool> DeleteAsync(KeyMaterialRatioRequest request, CancellationToken cancellationToken = default);
}
