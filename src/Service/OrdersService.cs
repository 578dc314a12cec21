using DotNetCore.CAP;
using Furion;
using Furion.FriendlyException;
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Enums;
using RenneVik.Platform;
using RenneVik.Warehouse.Client;

namespace RenneVik.CBP.Service;

/// <summary>
/// 需求表Order服务
/// </summary>
public class OrdersService : IOrdersService
{
    private readonly CbpDbContext _db;
    private readonly IWarehouseClient _warehouse;
    private readonly ICapPublisher _publisher;
    private readonly IUserDirectory _users;

    /// <summary>
    /// 需求表Order服务
    /// </summary>
    public OrdersService(CbpDbContext db, IWarehouseClient warehouse, ICapPublisher publisher, IUserDirectory users)
    {
        _db = db;
        _warehouse = warehouse;
        _publisher = publisher;
        _users = users;
    }

    /// <inheritdoc />
    public async Task<IPagedList<OrdersItemResponse>> PageAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
    {
        var page = await Filter(_db.Orders, request).OrderByDescending(e => e.Id).ProjectToType<OrdersItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
        SetStateName(page.Items);
        return page;
    }

    /// <inheritdoc />
    public async Task<IEnumerable<OrdersItemResponse>> GetListAsync(ListOrdersRequest request, CancellationToken cancellationToken = default)
    {
        var filter = new PageOrdersRequest
        {
            OrderType = long.TryParse(request.OrderType, out var orderType) ? orderType : null,
            OrderCode = request.OrderCode,
            CreateTime = request.CreateTime == default ? null : request.CreateTime,
            TableState = int.TryParse(request.TableState, out var state) ? state : null,
            TableStateName = request.TableStateName,
            ApplicantId = request.ApplicantId == 0 ? null : request.ApplicantId,
            TableUsersName = request.TableUsersName
        };
        var list = await Filter(_db.Orders, filter).OrderByDescending(e => e.Id).ProjectToType<OrdersItemResponse>().ToListAsync(cancellationToken);
        SetStateName(list);
        return list;
    }

    /// <inheritdoc />
    public async Task<OrdersResponse> GetAsync(KeyOrdersRequest request, CancellationToken cancellationToken = default)
        => (await _db.GetByIdAsync<Orders>(request.Id, cancellationToken)).Adapt<OrdersResponse>();

    /// <inheritdoc />
    public async Task<bool> SetAsync(SetOrdersRequest request, CancellationToken cancellationToken = default)
    {
        await _db.SaveAsync<Orders>(request, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> SyncAsync(SyncRequest<SetOrdersRequest> request, CancellationToken cancellationToken = default)
    {
        foreach (var item in request.Items)
        {
            await SetAsync(item, cancellationToken);
        }
        return true;
    }

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyOrdersRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<Orders>(request.Id, cancellationToken);

    /// <inheritdoc />
    public Task<bool> PickUpAsync(SetPickUpOrdersRequest request, CancellationToken cancellationToken = default)
        => BachPickUpAsync([request], cancellationToken);

    /// <inheritdoc />
    public async Task<bool> BachPickUpAsync(IEnumerable<SetPickUpOrdersRequest> request, CancellationToken cancellationToken = default)
    {
        foreach (var item in request)
        {
            var order = item.Adapt<Orders>();
            order.Id = 0;
            order.StirPlantId = item.ProductionStirPlantId;
            order.ApplicantId = App.User.GetLong(SignInClaims.UserId);
            order.Applicant = App.User.GetString(SignInClaims.UserName);
            order.ProjectId = App.User.GetLong(SignInClaims.ProjectId);
            order.OwnerId = App.User.GetLong(SignInClaims.OwnerId);
            order.VerifyStatus = item.IsNotAudit ? 1 : 0;
            order.OverloadNumber = await OverloadAsync(order, cancellationToken);
            if (order.OverloadNumber > 0) order.OverloadTime = DateTime.Now;
            _db.Orders.Add(order);
            await _db.SaveChangesAsync(cancellationToken);
            order.OrderCode = $"TL{order.CreateTime:yyyyMMdd}{order.Id:D6}";
            _db.SetOrderStatus(order, item.IsNotAudit ? CbpOrdersStatus.ToSchedule : CbpOrdersStatus.Auditing, "发起提料");
            await _db.SaveChangesAsync(cancellationToken);
            await SendPickUpMessageAsync(order.Id, cancellationToken);
        }
        return true;
    }

    /// <summary>
    /// 超量数：申请数超出该使用部位该物料剩余预算（预算减去此前未拒绝、未撤销的需求）的部分
    /// </summary>
    private async Task<decimal> OverloadAsync(Orders order, CancellationToken cancellationToken)
    {
        var budget = (await _warehouse.GetBudgetsAsync(order.TableUseLocationId, order.TableItemId, cancellationToken)).Sum(b => b.Budget);
        var used = await _db.Orders.Where(o => o.TableUseLocationId == order.TableUseLocationId && o.TableItemId == order.TableItemId
            && o.TableState != (int)CbpOrdersStatus.Refused && o.TableState != (int)CbpOrdersStatus.Revoked).SumAsync(o => o.TableNumber, cancellationToken);
        return Math.Max(0, order.TableNumber - Math.Max(0, budget - used));
    }

    /// <inheritdoc />
    public async Task<bool> SetProductionChangeNumberByIdAsync(List<SetProductionChangeNumberRequest> requestList, CancellationToken cancellationToken = default)
    {
        foreach (var item in requestList)
        {
            var order = await _db.GetByIdAsync<Orders>(item.Id, cancellationToken);
            _db.ChangeNumberLogs.Add(new ChangeNumberLogs { OrderId = order.Id, OldNumber = order.TableNumber, MessageStr = $"生产经理将数量由{order.TableNumber}修改为{item.TableNumber}" });
            order.OldTableNumber = order.TableNumber;
            order.TableNumber = item.TableNumber;
        }
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> SetProductionChangeStatusByIdAsync(List<SetOrdersCbpandStatusRequest> requestList, CancellationToken cancellationToken = default)
    {
        foreach (var item in requestList)
        {
            var order = await _db.GetByIdAsync<Orders>(item.Id, cancellationToken);
            order.StirPlantId = item.StirPlantId;
            order.ProductionProjectName = item.ProjectName;
            order.VerifyStatus = 1;
            order.ReceiverId = App.User.GetLong(SignInClaims.UserId);
            order.ReceiverName = App.User.GetString(SignInClaims.UserName);
            _db.SetOrderStatus(order, CbpOrdersStatus.ToSchedule, "生产经理审核通过");
            await _db.SaveChangesAsync(cancellationToken);
            await SendToSchedulingMessageAsync(order.Id, cancellationToken);
        }
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> SetProjectChangeStatusByIdAsync(List<KeyOrdersRequest> requestList, CancellationToken cancellationToken = default)
    {
        foreach (var item in requestList)
        {
            var order = await _db.GetByIdAsync<Orders>(item.Id, cancellationToken);
            order.PmReviewStatus = true;
            order.PmId = App.User.GetLong(SignInClaims.UserId);
            order.PmAccount = App.User.GetString(SignInClaims.Account);
            order.PmRealName = App.User.GetString(SignInClaims.UserName);
            _db.SetOrderStatus(order, (CbpOrdersStatus)order.TableState, "项目经理审核通过");
        }
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> RefuseOrderAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
    {
        var orders = await _db.Orders.Where(o => ids.Contains(o.Id)).ToListAsync(cancellationToken);
        orders.ForEach(o => _db.SetOrderStatus(o, CbpOrdersStatus.Refused, "审核拒绝"));
        await _db.SaveChangesAsync(cancellationToken);
        return orders.Count > 0;
    }

    /// <inheritdoc />
    public async Task<bool> SetRevokeAsync(long requestId, CancellationToken cancellationToken = default)
    {
        var order = await _db.GetByIdAsync<Orders>(requestId, cancellationToken);
        if (order.TableState is not ((int)CbpOrdersStatus.Auditing or (int)CbpOrdersStatus.ToSchedule))
            throw Oops.Oh($"需求单{((CbpOrdersStatus)order.TableState).GetDescription()}，只有审核中或待排产的需求单可以撤销");
        _db.SetOrderStatus(order, CbpOrdersStatus.Revoked);
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> UpdateEndOrder(long orderId, CancellationToken cancellationToken = default)
    {
        _db.SetOrderStatus(await _db.GetByIdAsync<Orders>(orderId, cancellationToken), CbpOrdersStatus.Completed);
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> SetRatioPlanIdAsync(long ratioPlanId, long concreteLabelId, CancellationToken cancellationToken = default)
    {
        await _db.Orders.Where(o => o.ConcreteLabelId == concreteLabelId && (o.TableState == (int)CbpOrdersStatus.Auditing || o.TableState == (int)CbpOrdersStatus.ToSchedule))
            .ExecuteUpdateAsync(s => s.SetProperty(o => o.RatioPlan, ratioPlanId), cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> UpdateStandbyAsync(long orderid, CancellationToken cancellationToken = default)
    {
        (await _db.GetByIdAsync<Orders>(orderid, cancellationToken)).IsStandby = true;
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public Task<bool> SendPickUpMessageAsync(long id, CancellationToken cancellationToken = default)
        => SendMessageAsync(id, "发起提料", true, null, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SendToSchedulingMessageAsync(long id, CancellationToken cancellationToken = default)
        => SendMessageAsync(id, "搅拌站收到新的混凝土需求", true, null, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SendScheduledMessageAsync(long id, CancellationToken cancellationToken = default)
        => SendMessageAsync(id, "混凝土订单已排产", false, null, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SendDeliveryMessageAsync(ValueText<long> request, CancellationToken cancellationToken = default)
        => SendMessageAsync(request.Value, "混凝土发车配送", false, request.Text, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SendOverageMessageAsync(long id, CancellationToken cancellationToken = default)
        => SendMessageAsync(id, "混凝土超量补单提醒", false, null, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SendExcessiveMsgAsync(long orderId, CancellationToken cancellationToken = default)
        => SendMessageAsync(orderId, "超量补单", false, null, cancellationToken);

    /// <summary>
    /// 为需求单组装消息数据，给每个接收人发一条消息（生产经理或申请人及使用人）
    /// </summary>
    private async Task<bool> SendMessageAsync(long orderId, string title, bool toProductionManagers, string content, CancellationToken cancellationToken)
    {
        var order = await _db.GetByIdAsync<Orders>(orderId, cancellationToken);
        var data = order.Adapt<OrderMessageDataResponse>();
        data.ConcreteLabel = await _db.MaterialRatio.Where(m => m.ConcreteLabelId == order.ConcreteLabelId).Select(m => m.ConcreteLabel).FirstOrDefaultAsync(cancellationToken);
        var parameters = new Dictionary<string, string>
        {
            ["title"] = title, ["orderCode"] = data.OrderCode, ["concreteLabel"] = data.ConcreteLabel, ["tableNumber"] = data.TableNumber.ToString(),
            ["deliveredNumber"] = data.DeliveredNumber.ToString(), ["applicant"] = data.Applicant, ["createTime"] = data.CreateTime.ToString("yyyy-MM-dd HH:mm")
        };
        if (content != null) parameters["content"] = content;
        var userIds = toProductionManagers ? _users.GetProductionManagers(order.StirPlantId) : data.Users.Select(u => u.Value);
        foreach (var userId in userIds)
        {
            await _publisher.PublishAsync("message.send", new SendMessageVoRequest { UserId = userId, Params = parameters, Query = new() { ["orderId"] = orderId.ToString() } }, cancellationToken: cancellationToken);
        }
        return true;
    }

    /// <summary>
    /// 按请求中已填写的条件筛选需求单
    /// </summary>
    private static IQueryable<Orders> Filter(IQueryable<Orders> query, PageOrdersRequest request)
    {
        var userId = App.User.GetLong(SignInClaims.UserId);
        var states = System.Enum.GetValues<CbpOrdersStatus>().Where(s => s.GetDescription() == request.TableStateName).Cast<int>().ToList();
        if (request.OrderType != null) query = query.Where(o => o.OrderType == request.OrderType);
        if (!request.OrderCode.IsEmpty()) query = query.Where(o => o.OrderCode.Contains(request.OrderCode));
        if (request.CreateTime != null) query = query.Where(o => o.CreateTime.Date == request.CreateTime.Value.Date);
        if (request.OrderMonth != null) query = query.Where(o => o.CreateTime.Year == request.OrderMonth.Value.Year && o.CreateTime.Month == request.OrderMonth.Value.Month);
        if (request.TableState != null) query = query.Where(o => o.TableState == request.TableState);
        if (!request.TableStateName.IsEmpty()) query = query.Where(o => states.Contains(o.TableState));
        if (request.SourceType == 1) query = query.Where(o => o.ApplicantId == userId && o.TableState != (int)CbpOrdersStatus.Revoked);
        if (request.SourceType == -1) query = query.Where(o => o.ApplicantId == userId && o.TableState == (int)CbpOrdersStatus.Revoked);
        if (request.ApplicantId != null) query = query.Where(o => o.ApplicantId == request.ApplicantId);
        if (!request.TableUsersName.IsEmpty()) query = query.Where(o => o.TableUsersName.Contains(request.TableUsersName));
        return query;
    }

    private static void SetStateName(IEnumerable<OrdersItemResponse> items)
    {
        foreach (var item in items)
        {
            item.TableStateName = ((CbpOrdersStatus)item.TableState).GetDescription();
        }
    }

    // 以下列表与报表由 Issue 9 实现

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetAPPPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetExcessivePageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetRevokePageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IEnumerable<OrdersResponse>> GetIsOverLoadList(long userId, CancellationToken cancellationToken)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetInitiateReviewPageListAsync(PageInitiateReviewRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetMyReviewPageListAsync(PageInitiateReviewRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IPagedList<PageOutSideOrdersItemItemResponse>> GetOutSideOderPageListAsync(PageOutSideOrdersRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<OutSideOrdersReportResponse> GetOutSideOderReportAsync(PageOutSideOrdersRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IPagedList<OrderItemsPageResponse>> GetSchedulOrderPageListAsync(OrderItemsParamRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IEnumerable<ValueText<long>>> GetTeamItemsAsync(CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IEnumerable<ValueText<long>>> GetConcreteLabelItemsAsync(CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IPagedList<PageRawMaterialRrequisitionLevelResponse>> GetOrderProductionListAsync(PageClaimReceiptRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<FileResult> ExportOrderProductionAsync(PageClaimReceiptRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<FileResult> ExportOutSideOderPageListAsync(OutSideOrdersRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetAppAllPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetOrderPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<OrdersStatusResponse> GetOrderStatusAsync(DateTime? orderMonth, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<OrdersItemResponse> GetDetailByOrderIdAsync(long orderId, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IEnumerable<ConcretesItemResponse>> GetInventoryDataPageListAsync(PageInventoryDataRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IEnumerable<ConcretesItemResponse>> GetInventoryDataByDivideTheTemPageListAsync(long partsOfUseId, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IEnumerable<ConcretesItemResponse>> GetOtherInventoryDataPageListAsync(PageOtherMudSoilRequest request, CancellationToken cancellationToken = default)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");

    /// <inheritdoc />
    public Task<IEnumerable<ValueText<long>>> GetOrderTypesAsync(CancellationToken cancellationToken)
        => throw new NotImplementedException("Issue 9: Orders: lists for PC and App, status counts, detail, lookups, reports, exports, App stock");
}
