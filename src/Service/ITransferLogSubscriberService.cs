/*
 * Declares CAP message handlers for transfer logs. ICapSubscribe lets CAP find them, and Furion
 * keeps one shared singleton instance.
 */
using System.Collections.Generic;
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
    /// TransferLog订阅服务接口
    /// </summary>
    [Description("TransferLog订阅服务接口")]
    public interface ITransferLogSubscriberService : ICapSubscribe, ISingleton, IPrivateDependency
    {
        /// <summary>
        /// Takes a List, so one message carries a batch of transfer records, matching the service's
        /// list-based SetAsync.
        /// </summary>
        Task SetAsync(List<SetTransferLogRequest> request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Sync wraps a single set request in SyncRequest, not a list.
        /// </summary>
        Task SyncAsync(SyncRequest<SetTransferLogRequest> request, CancellationToken cancellationToken = default);

        Task DeleteAsync(KeyTransferLogRequest request, CancellationToken cancellationToken = default);
    }
}
