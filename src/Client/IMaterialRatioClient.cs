using System.ComponentModel;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Client;
using RenneVik.Request;

namespace RenneVik.CBP.Client;

/// <summary>
/// 原材料配比  访问客户端接口
/// </summary>
[Description("原材料配比 访问客户端类")]
public interface IMaterialRatioClient : ISetClient<SetMaterialRatioRequest>, IClient, ITransient, IPrivateDependency
{
    /// <summary>
    /// 获取原材料配比  分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取原材料配比 分页列表")]
    Task<IPagedList<MaterialRatioItemResponse>> PageAsync(PageMaterialRatioRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取原材料配比  列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取原材料配比 列表")]
    Task<IEnumerable<MaterialRatioItemResponse>> GetListAsync(ListMaterialRatioRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条原材料配比  对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取单条原材料配比 对象实例")]
    Task<MaterialRatioResponse> GetAsync(KeyMaterialRatioRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置原材料配比 
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<bool> SyncAsync(SyncRequest<SetMaterialRatioRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除原材料配比
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("删除原材料配比 ")]
    Task<bool> DeleteAsync(KeyMaterialRatioRequest request, CancellationToken cancellationToken = default);
}
