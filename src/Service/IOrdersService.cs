using RenneVik.CBP.Request;
using RenneVik.CBP.Response;

namespace RenneVik.CBP.Service;

/// <summary>
/// 需求表Order服务接口
/// </summary>
[Description("需求表Order服务接口")]
public interface IOrdersService : IService
{
    /// <summary>
    /// 获取超量订单分页列表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取超量订单分页列表")]
    Task<IPagedList<PageOrdersItemResponse>> GetPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取需求订单分页列表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取需求订单分页列表")]
    Task<IPagedList<PageOrdersItemResponse>> GetAPPPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取超量订单分页列表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取超量订单分页列表")]
    Task<IPagedList<PageOrdersItemResponse>> GetExcessivePageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取超量订单分页列表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取超量订单分页列表")]
    Task<IPagedList<PageOrdersItemResponse>> GetRevokePageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取已经大于24小时的超量订单列表
    /// </summary>
    /// <returns></returns>
    [DisplayName("获取已经大于24小时的超量订单列表")]
    [ApiDescriptionSettings(Name = "GetIsOverLoadList")]
    [HttpPost]
    Task<IEnumerable<OrdersResponse>> GetIsOverLoadList(long userId,CancellationToken cancellationToken);

    /// <summary>
    /// 生成经理待审核列表
    /// </summary>
    /// <param name="request">发起审核Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("生成经理待审核列表")]
    Task<IPagedList<PageOrdersItemResponse>> GetInitiateReviewPageListAsync(PageInitiateReviewRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 发起审核分页列表
    /// </summary>
    /// <param name="request">发起审核Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("发起审核分页列表")]
    Task<IPagedList<PageOrdersItemResponse>> GetMyReviewPageListAsync(PageInitiateReviewRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取外部订单报表分页列表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取外部订单报表分页列表")]
    Task<IPagedList<PageOutSideOrdersItemItemResponse>> GetOutSideOderPageListAsync(PageOutSideOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取外部订单报表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取外部订单报表")]
    Task<OutSideOrdersReportResponse> GetOutSideOderReportAsync(PageOutSideOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 分页获取已排班/已配送列表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("分页获取已排班/已配送列表")]
    Task<IPagedList<OrderItemsPageResponse>> GetSchedulOrderPageListAsync(OrderItemsParamRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取班组列表
    /// </summary>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取班组列表")]
    Task<IEnumerable<ValueText<long>>> GetTeamItemsAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取混凝土标号列表
    /// </summary>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取混凝土标号列表")]
    Task<IEnumerable<ValueText<long>>> GetConcreteLabelItemsAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// 分页获取生产物料申领流水
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("分页获取生产物料申领流水")]
    Task<IPagedList<PageRawMaterialRrequisitionLevelResponse>> GetOrderProductionListAsync(PageClaimReceiptRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 导出生产物料申领流水
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("导出生产物料申领流水")]
    Task<FileResult> ExportOrderProductionAsync(PageClaimReceiptRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 导出外部订单报表分页列表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("导出外部订单报表分页列表")]
    Task<FileResult> ExportOutSideOderPageListAsync(OutSideOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 发起提料->发送给生产经理消息
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("发起提料->发送给生产经理消息")]
    Task<bool> SendPickUpMessageAsync(long id, CancellationToken cancellationToken = default);

    /// <summary>
    /// 排产发送消息
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("排产发送消息")]
    Task<bool> SendToSchedulingMessageAsync(long id, CancellationToken cancellationToken = default);

    /// <summary>
    /// 混凝土订单已排产
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("混凝土订单已排产")]
    Task<bool> SendScheduledMessageAsync(long id, CancellationToken cancellationToken = default);

    /// <summary>
    /// 混凝土发车配送
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("混凝土发车配送")]
    Task<bool> SendDeliveryMessageAsync(ValueText<long> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 混凝土超量补单提醒
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("混凝土超量补单提醒")]
    Task<bool> SendOverageMessageAsync(long id, CancellationToken cancellationToken = default);


    /// <summary>
    /// 获取需求表Order分页列表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取需求表Order分页列表")]
    Task<IPagedList<PageOrdersItemResponse>> GetAppAllPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取需求表Order分页列表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [ApiDescriptionSettings(Name = "GetAppAllPageList")]
    [HttpPost]
    [DisplayName("获取需求表Order分页列表")]
    Task<IPagedList<PageOrdersItemResponse>> GetOrderPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取需求表Order分页列表
    /// </summary>
    /// <param name="orderMonth"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [ApiDescriptionSettings(Name = "GetOrderStatus")]
    [HttpGet]
    [DisplayName("获取需求表Order分页列表")]
    Task<OrdersStatusResponse> GetOrderStatusAsync(DateTime? orderMonth, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取订单详情数据🔖
    /// </summary>
    /// <param name="orderId">订单Id</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [ApiDescriptionSettings(Name = "GetDetailByOrderId")]
    [HttpGet]
    [DisplayName("获取订单详情数据🔖")]
    Task<OrdersItemResponse> GetDetailByOrderIdAsync(long orderId, CancellationToken cancellationToken = default);


    /// <summary>
    /// App获取库存数据(混泥土提料）分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [ApiDescriptionSettings(Name = "GetInventoryDataPageList")]
    [HttpGet]
    [DisplayName("App获取库存数据(混泥土提料）分页列表")]
    Task<IEnumerable<ConcretesItemResponse>> GetInventoryDataPageListAsync(PageInventoryDataRequest request, CancellationToken cancellationToken = default);


    /// <summary>
    /// App获取库存数据(混泥土提料）根据分部分项id分页列表
    /// </summary>
    /// <param name="partsOfUseId"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("App获取库存数据(混泥土提料）根据分部分项id分页列表")]
    Task<IEnumerable<ConcretesItemResponse>> GetInventoryDataByDivideTheTemPageListAsync(long partsOfUseId, CancellationToken cancellationToken = default);

    /// <summary>
    /// App 其他混泥土库存数据(混泥土提料）分页列表
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("App 其他混泥土库存数据(混泥土提料）分页列表")]
    Task<IEnumerable<ConcretesItemResponse>> GetOtherInventoryDataPageListAsync(PageOtherMudSoilRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置需求表Order
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("设置需求表Order")]
    Task<bool> PickUpAsync(SetPickUpOrdersRequest request, CancellationToken cancellationToken = default);


    /// <summary>
    /// 设置需求表Order
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("设置需求表Order")]
    Task<bool> BachPickUpAsync(IEnumerable<SetPickUpOrdersRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置生产经理修改数量表
    /// </summary>
    /// <param name="requestList"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("设置生产经理修改数量表")]
    Task<bool> SetProductionChangeNumberByIdAsync(List<SetProductionChangeNumberRequest> requestList, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置生产经理修改状态表
    /// </summary>
    /// <param name="requestList"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("设置生产经理修改状态表")]
    Task<bool> SetProductionChangeStatusByIdAsync(List<SetOrdersCbpandStatusRequest> requestList, CancellationToken cancellationToken = default);

    /// <summary>
    /// 审核拒绝
    /// </summary>
    /// <param name="ids"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("审核拒绝")]
    Task<bool> RefuseOrderAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置项目经理修改状态表
    /// </summary>
    /// <param name="requestList"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("设置项目经理修改状态表")]
    Task<bool> SetProjectChangeStatusByIdAsync(List<KeyOrdersRequest> requestList, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置撤销单Order
    /// </summary>
    /// <param name="requestId"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("设置撤销单Order")]
    Task<bool> SetRevokeAsync(long requestId, CancellationToken cancellationToken = default);


    /// <summary>
    /// 更新订单表关联的配合比关系
    /// </summary>
    /// <param name="ratioPlanId"></param>
    /// <param name="concreteLabelId"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [DisplayName("更新订单表关联的配合比关系")]
    Task<bool> SetRatioPlanIdAsync(long ratioPlanId, long concreteLabelId, CancellationToken cancellationToken = default);

    /// <summary>
    /// 发送超量补单Order
    /// </summary>
    /// <param name="orderId">订单Id</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("发送超量补单Order")]
    Task<bool> SendExcessiveMsgAsync(long orderId, CancellationToken cancellationToken = default);

    /// <summary>
    /// 修改补单状态需求表Order
    /// </summary>
    /// <param name="orderid">订单Id</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("修改补单状态需求表Order")]
    Task<bool> UpdateStandbyAsync(long orderid, CancellationToken cancellationToken = default);

    /// <summary>
    /// Ends the order with the given id and reports the outcome as a bool. Unlike the other members
    /// here, it carries no DisplayName attribute, so any listing or log that reads that attribute
    /// shows no readable name for it. Its name also has no Async suffix, although it returns a Task
    /// like the rest. Renaming it changes the member name that callers and anything built from the
    /// method name depend on, so check those before renaming. The cancellation token is optional,
    /// so existing callers that pass only the order id keep compiling; removing that default would
    /// break them.
    /// </summary>
    Task<bool> UpdateEndOrder(long orderId, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取订单分类信息
    /// </summary>
    /// <returns></returns>
    [DisplayName("获取订单分类信息")]
    Task<IEnumerable<ValueText<long>>> GetOrderTypesAsync(CancellationToken cancellationToken);

    /// <summary>
    /// 获取需求表Order分页列表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取需求表Order分页列表")]
    Task<IPagedList<OrdersItemResponse>> PageAsync(PageOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取需求表Order列表
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取需求表Order列表")]
    Task<IEnumerable<OrdersItemResponse>> GetListAsync(ListOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 获取单条需求表Order对象实例
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("获取单条需求表Order对象实例")]
    Task<OrdersResponse> GetAsync(KeyOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 设置需求表Order
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("设置需求表Order")]
    Task<bool> SetAsync(SetOrdersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 同步需求表Order
    /// </summary>
    /// <param name="request">订单Request</param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("同步需求表Order")]
    Task<bool> SyncAsync(SyncRequest<SetOrdersRequest> request, CancellationToken cancellationToken = default);

    /// <summary>
    /// 删除需求表Order
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken">取消任务 Token</param>
    /// <returns></returns>
    [DisplayName("删除需求表Order")]
    Task<bool> DeleteAsync(KeyOrdersRequest request, CancellationToken cancellationToken = default);
}
