using DotNetCore.CAP;
using RenneVik.CBP.Request;
using RenneVik.Service;

namespace RenneVik.CBP.Service;

/// <summary>
/// 需求表Order订阅服务接口
/// </summary>
[Description("需求表Order订阅服务接口")]
public interface IOrdersSubscriberService : ICapSubscribe, ISingleton
{
    /// <summary>
    /// 设置需求表Order
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    Task SetAsync(SetOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 发起提料->发送给生产经理消息
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("发起提料->发送给生产经理消息")]
    Task SendPickUpMessageAsync(long id, CancellationToken cancellationToken = default);

    /// <summary>
    /// 搅拌站收到新的混凝土需求
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("搅拌站收到新的混凝土需求")]
    Task SendToSchedulingMessageAsync(long id, CancellationToken cancellationToken = default);

    /// <summary>
    /// 混凝土订单已排产
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("混凝土订单已排产")]
    Task SendScheduledMessageAsync(long id, CancellationToken cancellationToken = default);

    /// <summary>
    /// 混凝土订单已排产
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("混凝土订单已排产")]
    Task SendDeliveryMessageAsync(ValueText<long> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 混凝土超量补单提醒
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("混凝土超量补单提醒")]
    Task SendOverageMessageAsync(long id, CancellationToken cancellationToken = default);


    /// <summary>
    /// 同步需求表Order
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    Task SyncAsync(SyncRequest<SetOrdersRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除需求表Order
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    Task DeleteAsync(KeyOrdersRequest request, CancellationToken cancellationToken = default);
}
