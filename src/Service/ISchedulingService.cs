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
    /// 生产服务接口
    /// </summary>
    [Description("生产服务接口")]
    public interface ISchedulingService : IService, ITransient, IPrivateDependency
    {
        /// <summary>
        /// 获取已排产ShipLotsTable分页列表
        /// </summary>
        [DisplayName("获取已排产ShipLotsTable分页列表")]
        Task<IPagedList<PageSchedulingItemResponse>> GetPageListAsync(OrderItemsParamRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取排产列表
        /// </summary>
        [DisplayName("获取排产列表")]
        Task<IEnumerable<SchedulingList>> GetSchedulingListAsync(ListSchedulingRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取订单详情数据🔖
        /// </summary>
        [DisplayName("获取订单详情数据🔖")]
        Task<IEnumerable<SchedulingResponse>> GetSclhehulingDetailAsync(long orderId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 设置排产
        /// </summary>
        [DisplayName("设置排产")]
        Task<bool> SetSchedulingAsync(List<SetSchedulingPCRequest> requestList, CancellationToken cancellationToken = default);

        /// <summary>
        /// 设置成品料为已完成配送
        /// </summary>
        [DisplayName("设置成品料为已完成配送")]
        Task<bool> SetEndDispatchAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取生产分页列表
        /// </summary>
        [DisplayName("获取生产分页列表")]
        Task<IPagedList<SchedulingItemResponse>> PageAsync(PageSchedulingRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取生产列表
        /// </summary>
        [DisplayName("获取生产列表")]
        Task<IEnumerable<SchedulingItemResponse>> GetListAsync(ListSchedulingRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取单条生产对象实例
        /// </summary>
        [DisplayName("获取单条生产对象实例")]
        Task<SchedulingResponse> GetAsync(KeySchedulingRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 设置生产
        /// </summary>
        [DisplayName("设置生产")]
        Task<bool> SetAsync(SetSchedulingRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 同步生产
        /// </summary>
        [DisplayName("同步生产")]
        Task<bool> SyncAsync(SyncRequest<SetSchedulingRequest> request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 删除生产
        /// </summary>
        [DisplayName("删除生产")]
        Task<bool> DeleteAsync(KeySchedulingRequest request, CancellationToken cancellationToken = default);

    }
}
