/*
 * Declares CAP message handlers for scheduling records, taking the request types of the scheduling
 * service. Furion registers the implementation as one shared singleton instance.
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
    /// 生产订阅服务接口
    /// </summary>
    [Description("生产订阅服务接口")]
    public interface ISchedulingSubscriberService : ICapSubscribe, ISingleton, IPrivateDependency
    {
        Task SetAsync(SetSchedulingRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Receives the set request type wrapped in SyncRequest, as the service's own SyncAsync
        /// does.
        /// </summary>
        Task SyncAsync(SyncRequest<SetSchedulingRequest> request, CancellationToken cancellationToken = default);

        Task DeleteAsync(KeySchedulingRequest request, CancellationToken cancellationToken = default);
    }
}
