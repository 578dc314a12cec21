/*
 * Defines the delivery-batch service contract. It covers paged lists of delivered batches and of
 * delivery receipt records, and dispatch of finished material. It can mark a batch as collected,
 * either by its own id or for every current batch of a scheduling id, and it has the usual list,
 * get, set, sync and delete calls. The two completion setters carry HttpGet and fixed
 * ApiDescriptionSettings names, so they are reached by GET under those names. Furion resolves a
 * new instance on each request through ITransient.
 */
using Furion.DependencyInjection;
using Microsoft.AspNetCore.Mvc;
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
    /// 配送批次服务接口
    /// </summary>
    [Description("配送批次服务接口")]
    public interface IShipLotsTableService : IService, ITransient, IPrivateDependency
    {
        /// <summary>
        /// 获取已配送分页列表
        /// </summary>
        [DisplayName("获取已配送分页列表")]
        Task<IPagedList<PageShipLotsTableItemResponse>> GetPageListAsync(PageShipLotsTableRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取生产物料配送流水分页列表
        /// </summary>
        [DisplayName("获取生产物料配送流水分页列表")]
        Task<IPagedList<PageDeliveryReceiptItemResponse>> GetDeliveryReceiptPageListAsync(PageDeliveryReceiptRequest request, CancellationToken cancellationToken = default);
        /// <summary>
        /// Takes a collection of long ids and returns batch items for them. Unlike most members
        /// here, its token has no default, so every caller must pass one.
        /// </summary>
        Task<IEnumerable<ShipLotsTableItemResponse>> GetListBySchId(IEnumerable<long> Ids, CancellationToken cancellationToken);

        /// <summary>
        /// Returns an ASP.NET Core FileResult, so the caller gets file content rather than a path
        /// string. It is keyed by an order request, and the token must be passed explicitly.
        /// </summary>
        Task<FileResult> GetFilePathAsync(KeyOrdersRequest request, CancellationToken cancellationToken);
        /// <summary>
        /// 成品料配送
        /// </summary>
        [DisplayName("成品料配送")]
        Task<bool> DispatchAsync(ShipLotsTableRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 设置成品料为领取状态
        /// </summary>
        [DisplayName("设置成品料为领取状态")]
        [HttpGet, ApiDescriptionSettings(Name = "SetEndShipLotsTable")]
        Task<bool> SetEndShipLotsTableAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据生产单Id设置当前批次完成配送
        /// </summary>
        [DisplayName("根据生产单Id设置当前批次完成配送")]
        [HttpGet, ApiDescriptionSettings(Name = "SetEndShipLotsTableByBatchSchId")]
        Task<bool> SetEndShipLotsTableByBatchSchIdAsync(long SchedulingId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取配送批次分页列表
        /// </summary>
        [DisplayName("获取配送批次分页列表")]
        Task<IPagedList<ShipLotsTableItemResponse>> PageAsync(PageShipLotsTableRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取配送批次列表
        /// </summary>
        [DisplayName("获取配送批次列表")]
        Task<IEnumerable<ShipLotsTableItemResponse>> GetListAsync(ShipLotsTableRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据订单Id获配送数据对象List实例
        /// </summary>
        [DisplayName("根据订单Id获配送数据对象List实例")]
        Task<IEnumerable<ShipLotsTableResponse>> GetShipLotsTableBashByOrderIdsAsync(IEnumerable<long> OrderIds, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取单条配送批次对象实例
        /// </summary>
        [DisplayName("获取单条配送批次对象实例")]
        Task<ShipLotsTableResponse> GetAsync(KeyShipLotsTableRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 设置配送批次
        /// </summary>
        [DisplayName("设置配送批次")]
        Task<bool> SetAsync(SetShipLotsTableRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 同步配送批次
        /// </summary>
        [DisplayName("同步配送批次")]
        Task<bool> SyncAsync(SyncRequest<SetShipLotsTableRequest> request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 删除配送批次
        /// </summary>
        [DisplayName("删除配送批次")]
        Task<bool> DeleteAsync(KeyShipLotsTableRequest request, CancellationToken cancellationToken = default);

    }
}
