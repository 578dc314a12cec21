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
    /// 排产打印服务接口
    /// </summary>
    [Description("排产打印服务接口")]
    public interface ISchedulPrintLogService : IService, ITransient, IPrivateDependency
    {
        /// <summary>
        /// 添加排产打印记录并返回对应的版本号
        /// </summary>
        [DisplayName("添加排产打印记录并返回对应的版本号")]
        Task<IEnumerable<ValueText<long>>> AddPrintLogAsync(PageSchedulPrintLogRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 添加排产打印记录并返回对应的版本号
        /// </summary>
        [DisplayName("添加排产打印记录并返回对应的版本号")]
        Task<IPagedList<HistoryPrintLogResponse>> GetHistoryPrintLogAsync(PageSchedulPrintLogRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 添加排产打印记录并返回对应的版本号
        /// </summary>
        [DisplayName("添加排产打印记录并返回对应的版本号")]
        Task<IEnumerable<HistoryPrintLogResponse>> GetNewPrintLogVersionByDateAsync(PageSchedulPrintLogRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取SchedulPrintLog分页列表
        /// </summary>
        [DisplayName("获取SchedulPrintLog分页列表")]
        Task<IPagedList<SchedulPrintLogItemResponse>> PageAsync(PageSchedulPrintLogRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取SchedulPrintLog列表
        /// </summary>
        [DisplayName("获取SchedulPrintLog列表")]
        Task<IEnumerable<SchedulPrintLogItemResponse>> GetListAsync(ListSchedulPrintLogRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取单条SchedulPrintLog对象实例
        /// </summary>
        [DisplayName("获取单条SchedulPrintLog对象实例")]
        Task<SchedulPrintLogResponse> GetAsync(KeySchedulPrintLogRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 设置SchedulPrintLog
        /// </summary>
        [DisplayName("设置SchedulPrintLog")]
        Task<bool> SetAsync(SetSchedulPrintLogRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 同步SchedulPrintLog
        /// </summary>
        [DisplayName("同步SchedulPrintLog")]
        Task<bool> SyncAsync(SyncRequest<SetSchedulPrintLogRequest> request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 删除SchedulPrintLog
        /// </summary>
        [DisplayName("删除SchedulPrintLog")]
        Task<bool> DeleteAsync(KeySchedulPrintLogRequest request, CancellationToken cancellationToken = default);

    }
}
