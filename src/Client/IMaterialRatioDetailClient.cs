using System.ComponentModel;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Client;
using RenneVik.Request;

namespace RenneVik.CBP.Client;

/// <summary>
/// 原材料配比明细访问客户端接口
/// </summary>
[Description("原材料配比明细访问客户端类")]
public interface IMaterialRatioDetailClient: ISetClient<SetMaterialRatioDetailRequest>, IClient, ITransient, IPrivateDependency
{
    /// <summary>
    /// 获取原材料配比明细分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取原材料配比明细分页列表")]
    Task<IPagedList<MaterialRatioDetailItemResponse>> PageAsync(PageMaterialRatioDetailRequest request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 获取原材料配比明细列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取原材料配比明细列表")]
    Task<IEnumerable<MaterialRatioDetailItemResponse>> GetListAsync(ListMaterialRatioDetailRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条原材料配比明细对象实例
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("获取单条原材料配比明细对象实例")]
    Task<MaterialRatioDetailResponse> GetAsync(KeyMaterialRatioDetailRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置原材料配比明细
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<bool> SyncAsync(SyncRequest<SetMaterialRatioDetailRequest> request, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 删除原材料配比明细
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("删除原材料配比明细")]
    Task<bool> DeleteAsync(KeyMaterialRatioDetailRequest request, CancellationToken cancellationToken = default);
}
