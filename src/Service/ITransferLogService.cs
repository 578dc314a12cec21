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
    /// TransferLog服务接口
    /// </summary>
    [Description("TransferLog服务接口")]
    public interface ITransferLogService : IService, ITransient, IPrivateDependency
    {
        /// <summary>
        /// 设置TransferLog
        /// </summary>
        [DisplayName("设置TransferLog")]
        Task<bool> SetTransferProductionAsync(List<SetTransferLogRequest> requestList, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取TransferLog分页列表
        /// </summary>
        [DisplayName("获取TransferLog分页列表")]
        Task<IPagedList<TransferLogItemResponse>> PageAsync(PageTransferLogRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取TransferLog列表
        /// </summary>
        [DisplayName("获取TransferLog列表")]
        Task<IEnumerable<TransferLogItemResponse>> GetListAsync(ListTransferLogRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取单条TransferLog对象实例
        /// </summary>
        [DisplayName("获取单条TransferLog对象实例")]
        Task<TransferLogResponse> GetAsync(KeyTransferLogRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 设置TransferLog
        /// </summary>
        [DisplayName("设置TransferLog")]
        Task<bool> SetAsync(List<SetTransferLogRequest> requestList, CancellationToken cancellationToken = default);

        /// <summary>
        /// 同步TransferLog
        /// </summary>
        [DisplayName("同步TransferLog")]
        Task<bool> SyncAsync(SyncRequest<SetTransferLogRequest> request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 删除TransferLog
        /// </summary>
        [DisplayName("删除TransferLog")]
        Task<bool> DeleteAsync(KeyTransferLogRequest request, CancellationToken cancellationToken = default);

    }
}
