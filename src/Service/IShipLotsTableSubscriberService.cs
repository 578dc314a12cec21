/*
 * Declares CAP message handlers for delivery-batch records: set, sync and delete. ICapSubscribe
 * lets CAP find them, and Furion keeps one singleton instance, so no state may be kept per
 * message.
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
    /// 配送批次订阅服务接口
    /// </summary>
    [Description("配送批次订阅服务接口")]
    public interface IShipLotsTableSubscriberService : ICapSubscribe, ISingleton, IPrivateDependency
    {
        /// <summary>
        /// Returns a bare Task, so callers get no success flag back.
        /// </summary>
        Task SetAsync(SetShipLotsTableRequest request, CancellationToken cancellationToken = default);

        Task SyncAsync(SyncRequest<SetShipLotsTableRequest> request, CancellationToken cancellationToken = default);

        Task DeleteAsync(KeyShipLotsTableRequest request, CancellationToken cancellationToken = default);
    }
}
