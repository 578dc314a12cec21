using Furion.DependencyInjection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Service;

namespace RenneVik.CBP.Service
{
    /// <summary>
    /// StatusChangeLogs服务接口
    /// </summary>
    [Description("StatusChangeLogs服务接口")]
    public interface IStatusChangeLogsService : IService, ITransient, IPrivateDependency
    {
        /// <summary>
        /// 获取指定订单状态变更列表🔖
        /// </summary>
        [DisplayName("获取指定订单状态变更列表🔖")]
        Task<IEnumerable<StatusChangeLogsResponse>> GetListByOrderIdAsync(ValueText<long, int> request, CancellationToken cancellationToken = default);
        /// <summary>
        /// 获取需求表状态变更列表
        /// </summary>
        [DisplayName("获取需求表状态变更列表")]
        Task<IEnumerable<StatusChangeLogsResponse>> GetListAsync(IEnumerable<long> orderIds,int SourceType=1, CancellationToken cancellationToken = default);

        /// <summary>
        /// 新增表状态变更列表
        /// </summary>
        [DisplayName("新增表状态变更列表")]
        Task<bool> AddStatusChangeLogs(SetStatusChangeRequest request,bool ischange=false, CancellationToken cancellationToken = default);

        /// <summary>
        /// 新增表状态变更列表
        /// </summary>
        [DisplayName("新增表状态变更列表")]
        Task<bool> AddBachStatusChangeLogs(IEnumerable< SetStatusChangeRequest> request, bool ischange = false, CancellationToken cancellationToken = default);

    }
}
