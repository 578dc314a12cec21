using Furion.DependencyInjection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Request;
using RenneVik.Service;

namespace RenneVik.CBP.Service
{
    /// <summary>
    /// 车间基础信息维护服务接口
    /// </summary>
    [Description("车间基础信息维护服务接口")]
    public interface IShopFloorInformationService : IService, ITransient, IPrivateDependency
    {
        /// <summary>
        /// 设置车间状态
        /// </summary>
        [DisplayName("设置车间状态")]
        Task<bool> SetDisabledAsync(KeyValue<IEnumerable<long>,bool> request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取有效车间的可生产数据
        /// </summary>
        [DisplayName("获取有效车间的可生产数据")]
        Task<IEnumerable<CanApplyVolumeResponse>> GetShopFloorItemsAsync(long ratioPlanId, CancellationToken cancellationToken = default);
        /// <summary>
        /// 获取车间基础信息维护分页列表
        /// </summary>
        [DisplayName("获取车间基础信息维护分页列表")]
        Task<IPagedList<ShopFloorInformationItemResponse>> PageAsync(PageShopFloorInformationRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取车间基础信息维护列表
        /// </summary>
        [DisplayName("获取车间基础信息维护列表")]
        Task<IEnumerable<ShopFloorInformationItemResponse>> GetListAsync(ListShopFloorInformationRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取单条车间基础信息维护对象实例
        /// </summary>
        [DisplayName("获取单条车间基础信息维护对象实例")]
        Task<ShopFloorInformationResponse> GetAsync(KeyShopFloorInformationRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 设置车间基础信息维护
        /// </summary>
        [DisplayName("设置车间基础信息维护")]
        Task<bool> SetAsync(SetShopFloorInformationRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 同步车间基础信息维护
        /// </summary>
        [DisplayName("同步车间基础信息维护")]
        Task<bool> SyncAsync(SyncRequest<SetShopFloorInformationRequest> request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 删除车间基础信息维护
        /// </summary>
        [DisplayName("删除车间基础信息维护")]
        Task<bool> DeleteAsync(KeyShopFloorInformationRequest request, CancellationToken cancellationToken = default);

    }
}
