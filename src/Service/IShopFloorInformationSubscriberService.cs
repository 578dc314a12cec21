/*
 * Declares CAP message handlers for workshop basic information: set, sync and delete. Furion keeps
 * one singleton instance, which every message shares.
 */
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using DotNetCore.CAP;
using Furion.DependencyInjection;
using RenneVik.CBP.Request;
using RenneVik.Request;

namespace RenneVik.CBP.Service
{
    /// <summary>
    /// 车间基础信息维护订阅服务接口
    /// </summary>
    [Description("车间基础信息维护订阅服务接口")]
    public interface IShopFloorInformationSubscriberService : ICapSubscribe, ISingleton, IPrivateDependency
    {
        /// <summary>
        /// Takes the same request as the service's SetAsync but returns a bare Task, with no bool
        /// result.
        /// </summary>
        Task SetAsync(SetShopFloorInformationRequest request, CancellationToken cancellationToken = default);

        Task SyncAsync(SyncRequest<SetShopFloorInformationRequest> request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes by the key request that the service's GetAsync and DeleteAsync also use.
        /// </summary>
        Task DeleteAsync(KeyShopFloorInformationRequest request, CancellationToken cancellationToken = default);
    }
}
