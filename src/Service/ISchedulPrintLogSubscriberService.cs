/*
 * Declares CAP message handlers for print-log records: set, sync and delete, taking the same
 * request types as the print-log service. Furion registers the implementation as one shared
 * singleton instance.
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
    /// SchedulPrintLog订阅服务接口
    /// </summary>
    [Description("SchedulPrintLog订阅服务接口")]
    public interface ISchedulPrintLogSubscriberService : ICapSubscribe, ISingleton, IPrivateDependency
    {
        /// <summary>
        /// Returns a bare Task, so no success flag goes back to the message sender.
        /// </summary>
        Task SetAsync(SetSchedulPrintLogRequest request, CancellationToken cancellationToken = default);

        Task SyncAsync(SyncRequest<SetSchedulPrintLogRequest> request, CancellationToken cancellationToken = default);

        Task DeleteAsync(KeySchedulPrintLogRequest request, CancellationToken cancellationToken = default);
    }
}
