/*
 * Handles concrete demand orders (Orders): creating pick-up orders with an overload amount, moving
 * them through CbpOrdersStatus via the context's SetOrderStatus, querying and paging them under
 * many filter combinations, and building reports and Excel exports. Status changes are saved
 * before any notification is sent. Notifications are published through CAP on "message.send", one
 * message per recipient. Most list endpoints go through the static Filter overloads and then
 * PageListAsync or FillOutSideAsync, which load related rows for the page's order ids in batch
 * queries and attach them in memory. Inventory views are built by IMaterialRatioService, and
 * production listings come from IProductionBatchService.
 */
using DotNetCore.CAP;
using Furion;
using Furion.FriendlyException;
using Mapster;
using Microsoft.EntityFrameworkCore;
using MiniExcelLibs;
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
    /// <summary>
    /// CAP publisher used only by SendMessageAsync.
    /// </summary>
    private readonly ICapPublisher _publisher;
    private readonly IUserDirectory _users;
    /// <summary>
    /// Resolves the scheduling, production batch and material ratio services at call time.
    /// </summary>
    private readonly IServiceProvider _services;

    /// <summary>
    /// Runs once, before the first instance or static member is used. It registers the Mapster
    /// mappings in the global config, so they also apply wherever else these type pairs are adapted
    /// or projected.
    /// </summary>
    static OrdersService()
    {
        // The entity's TableNumber and RatioPlan feed response members with different names,
        // OrderNumber and RatioPlanId.
        TypeAdapterConfig<Orders, PageOrdersItemResponse>.NewConfig().Map(d => d.OrderNumber, s => s.TableNumber).Map(d => d.RatioPlanId, s => s.RatioPlan);
        // The PmReviewStatus flag becomes reviewed or not-reviewed text for the outside report.
        TypeAdapterConfig<Orders, PageOutSideOrdersItemItemResponse>.NewConfig().Map(d => d.OrderNumber, s => s.TableNumber)
            .Map(d => d.PmReviewStatus, s => s.PmReviewStatus ? "已审核" : "未审核");
        TypeAdapterConfig<Orders, OrderItemsPageResponse>.NewConfig().Map(d => d.OrderNumber, s => s.TableNumber);
    }

    /// <summary>
    /// 需求表Order服务
    /// </summary>
    public OrdersService(CbpDbContext db, IWarehouseClient warehouse, ICapPublisher publisher, IUserDirectory users, IServiceProvider services)
    {
        _db = db;
        _warehouse = warehouse;
        _publisher = publisher;
        _users = users;
        _services = services;
    }

    /// <inheritdoc />
    public async Task<IPagedList<OrdersItemResponse>> PageAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
    {
        // Newest first. State names are filled after loading because the enum description lookup
        // runs in memory.
        var page = await Filter(_db.Orders, request).OrderByDescending(e => e.Id).ProjectToType<OrdersItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
        SetStateName(page.Items);
        return page;
    }

    /// <inheritdoc />
    public async Task<IEnumerable<OrdersItemResponse>> GetListAsync(ListOrdersRequest request, CancellationToken cancellationToken = default)
    {
        // Turns the list request's strings and defaults into the nullable page filter, where null
        // means no condition. An unparsable OrderType or TableState, a default CreateTime and an
        // ApplicantId of 0 all become null. For example, TableState "3" gives 3 and "abc" gives
        // null.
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
        // Same query shape as PageAsync but without paging.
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
    public Task<bool> SyncAsync(SyncRequest<SetOrdersRequest> request, CancellationToken cancellationToken = default)
        => request.SetEachAsync(item => SetAsync(item, cancellationToken));

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyOrdersRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<Orders>(request.Id, cancellationToken);

    /// <inheritdoc />
    public Task<bool> PickUpAsync(SetPickUpOrdersRequest request, CancellationToken cancellationToken = default)
        => BachPickUpAsync([request], cancellationToken);

    /// <inheritdoc />
    public async Task<bool> BachPickUpAsync(IEnumerable<SetPickUpOrdersRequest> request, CancellationToken cancellationToken = default)
    {
        // Each item is inserted, saved twice and notified before the next item starts.
        foreach (var item in request)
        {
            // Id is reset to 0 so the mapped entity is inserted as a new row whatever the request
            // carried.
            var order = item.Adapt<Orders>();
            order.Id = 0;
            order.StirPlantId = item.ProductionStirPlantId;
            // Applicant, project and owner come from the signed-in user's claims, never from the
            // request.
            order.ApplicantId = App.User.GetLong(SignInClaims.UserId);
            order.Applicant = App.User.GetString(SignInClaims.UserName);
            order.ProjectId = App.User.GetLong(SignInClaims.ProjectId);
            order.OwnerId = App.User.GetLong(SignInClaims.OwnerId);
            // IsNotAudit records the production manager check as done, and below it starts the
            // order at ToSchedule instead of Auditing.
            order.VerifyStatus = item.IsNotAudit ? 1 : 0;
            // Overload is computed before Add, so this order's own quantity is not yet part of the
            // used total.
            order.OverloadNumber = await OverloadAsync(order, cancellationToken);
            if (order.OverloadNumber > 0) order.OverloadTime = DateTime.Now;
            _db.Orders.Add(order);
            // The first save gives the order its Id, which the order code needs.
            await _db.SaveChangesAsync(cancellationToken);
            // The code is TL, then the CreateTime date as yyyyMMdd, then the Id padded to six
            // digits. For example, Id 42 ends in 000042.
            order.OrderCode = $"TL{order.CreateTime:yyyyMMdd}{order.Id:D6}";
            _db.SetOrderStatus(order, item.IsNotAudit ? CbpOrdersStatus.ToSchedule : CbpOrdersStatus.Auditing, "发起提料");
            await _db.SaveChangesAsync(cancellationToken);
            // The message is sent only after the second save, so it carries the final order code
            // and status.
            await SendPickUpMessageAsync(order.Id, cancellationToken);
        }
        return true;
    }

    /// <summary>
    /// 超量数：申请数超出该使用部位该物料剩余预算（预算减去此前未拒绝、未撤销的需求）的部分
    /// </summary>
    private async Task<decimal> OverloadAsync(Orders order, CancellationToken cancellationToken)
    {
        // All budget entries for this use location and item are added together.
        var budget = (await _warehouse.GetBudgetsAsync(order.TableUseLocationId, order.TableItemId, cancellationToken)).Sum(b => b.Budget);
        // Used is the TableNumber total of existing orders for the same location and item,
        // excluding Refused and Revoked ones.
        var used = await _db.Orders.Where(o => o.TableUseLocationId == order.TableUseLocationId && o.TableItemId == order.TableItemId
            && o.TableState != (int)CbpOrdersStatus.Refused && o.TableState != (int)CbpOrdersStatus.Revoked).SumAsync(o => o.TableNumber, cancellationToken);
        // Remaining budget is clamped at 0, and so is the result. For example, budget 100, used 80
        // and a request of 30 leave 20 remaining and give an overload of 10. If used already
        // exceeds the budget, the whole request counts as overload.
        return Math.Max(0, order.TableNumber - Math.Max(0, budget - used));
    }

    /// <inheritdoc />
    public async Task<bool> SetProductionChangeNumberByIdAsync(List<SetProductionChangeNumberRequest> requestList, CancellationToken cancellationToken = default)
    {
        foreach (var item in requestList)
        {
            // Orders are loaded one by one, and all changes are saved together after the loop.
            var order = await _db.GetByIdAsync<Orders>(item.Id, cancellationToken);
            // The log keeps the previous quantity and a readable note naming both values.
            _db.ChangeNumberLogs.Add(new ChangeNumberLogs { OrderId = order.Id, OldNumber = order.TableNumber, MessageStr = $"生产经理将数量由{order.TableNumber}修改为{item.TableNumber}" });
            // OldTableNumber holds only the value before the latest change. Earlier values remain
            // only in the logs.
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
            // Each approval is saved and its scheduling message sent before the next order is
            // handled.
            var order = await _db.GetByIdAsync<Orders>(item.Id, cancellationToken);
            order.StirPlantId = item.StirPlantId;
            order.ProductionProjectName = item.ProjectName;
            // VerifyStatus 1 is what PageListAsync reports as the production manager having
            // reviewed the order.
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
            // All project manager approvals are saved in one SaveChanges after the loop.
            var order = await _db.GetByIdAsync<Orders>(item.Id, cancellationToken);
            order.PmReviewStatus = true;
            order.PmId = App.User.GetLong(SignInClaims.UserId);
            order.PmAccount = App.User.GetString(SignInClaims.Account);
            order.PmRealName = App.User.GetString(SignInClaims.UserName);
            // Passing the current state leaves TableState unchanged while giving SetOrderStatus
            // the note for this approval.
            _db.SetOrderStatus(order, (CbpOrdersStatus)order.TableState, "项目经理审核通过");
        }
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> RefuseOrderAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
    {
        // Ids that match no order are ignored. The result is false only when none matched.
        var orders = await _db.Orders.Where(o => ids.Contains(o.Id)).ToListAsync(cancellationToken);
        orders.ForEach(o => _db.SetOrderStatus(o, CbpOrdersStatus.Refused, "审核拒绝"));
        await _db.SaveChangesAsync(cancellationToken);
        return orders.Count > 0;
    }

    /// <inheritdoc />
    public async Task<bool> SetRevokeAsync(long requestId, CancellationToken cancellationToken = default)
    {
        var order = await _db.GetByIdAsync<Orders>(requestId, cancellationToken);
        // Only Auditing or ToSchedule orders may be revoked. Any other state throws a friendly
        // exception that names the current state's description.
        if (order.TableState is not ((int)CbpOrdersStatus.Auditing or (int)CbpOrdersStatus.ToSchedule))
            throw Oops.Oh($"需求单{((CbpOrdersStatus)order.TableState).GetDescription()}，只有审核中或待排产的需求单可以撤销");
        _db.SetOrderStatus(order, CbpOrdersStatus.Revoked);
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> UpdateEndOrder(long orderId, CancellationToken cancellationToken = default)
    {
        // Completion is set without checking the current state.
        _db.SetOrderStatus(await _db.GetByIdAsync<Orders>(orderId, cancellationToken), CbpOrdersStatus.Completed);
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> SetRatioPlanIdAsync(long ratioPlanId, long concreteLabelId, CancellationToken cancellationToken = default)
    {
        // A bulk update runs directly in the database and does not pass through tracked entities
        // or SetOrderStatus.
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
        // Shared by every Send method. The title chooses the template text, and the flag chooses
        // the recipients.
        var order = await _db.GetByIdAsync<Orders>(orderId, cancellationToken);
        var data = order.Adapt<OrderMessageDataResponse>();
        // The label comes from the first ratio with the order's ConcreteLabelId and is null when
        // none exists.
        data.ConcreteLabel = await _db.MaterialRatio.Where(m => m.ConcreteLabelId == order.ConcreteLabelId).Select(m => m.ConcreteLabel).FirstOrDefaultAsync(cancellationToken);
        var parameters = new Dictionary<string, string>
        {
            ["title"] = title, ["orderCode"] = data.OrderCode, ["concreteLabel"] = data.ConcreteLabel, ["tableNumber"] = data.TableNumber.ToString(),
            ["deliveredNumber"] = data.DeliveredNumber.ToString(), ["applicant"] = data.Applicant, ["createTime"] = data.CreateTime.ToString("yyyy-MM-dd HH:mm")
        };
        // The content parameter is added only when given. Of the callers here, only the delivery
        // message passes one.
        if (content != null) parameters["content"] = content;
        // Production managers of the order's stir plant for pick-up and scheduling messages;
        // otherwise the user ids in the order's Users list.
        var userIds = toProductionManagers ? _users.GetProductionManagers(order.StirPlantId) : data.Users.Select(u => u.Value);
        foreach (var userId in userIds)
        {
            // One message per user. All of them share the same parameters dictionary and carry the
            // order id as a query value.
            await _publisher.PublishAsync("message.send", new SendMessageVoRequest { UserId = userId, Params = parameters, Query = new() { ["orderId"] = orderId.ToString() } }, cancellationToken: cancellationToken);
        }
        return true;
    }

    /// <summary>
    /// 按请求中已填写的条件筛选需求单
    /// </summary>
    private static IQueryable<Orders> Filter(IQueryable<Orders> query, PageOrdersRequest request)
    {
        // Needed only for the SourceType conditions below.
        var userId = App.User.GetLong(SignInClaims.UserId);
        // Every enum state whose description equals TableStateName. The list is built in memory
        // and sent to the query as ids.
        var states = System.Enum.GetValues<CbpOrdersStatus>().Where(s => s.GetDescription() == request.TableStateName).Cast<int>().ToList();
        if (request.OrderType != null) query = query.Where(o => o.OrderType == request.OrderType);
        if (!request.OrderCode.IsEmpty()) query = query.Where(o => o.OrderCode.Contains(request.OrderCode));
        // Matches orders created on the same calendar day as the given time.
        if (request.CreateTime != null) query = query.Where(o => o.CreateTime.Date == request.CreateTime.Value.Date);
        // Matches year and month, so any day within the month selects the whole month.
        if (request.OrderMonth != null) query = query.Where(o => o.CreateTime.Year == request.OrderMonth.Value.Year && o.CreateTime.Month == request.OrderMonth.Value.Month);
        if (request.TableState != null) query = query.Where(o => o.TableState == request.TableState);
        if (!request.TableStateName.IsEmpty()) query = query.Where(o => states.Contains(o.TableState));
        // SourceType 1 gives the user's own orders that are not revoked, and −1 gives only their
        // revoked ones. Other values add no condition.
        if (request.SourceType == 1) query = query.Where(o => o.ApplicantId == userId && o.TableState != (int)CbpOrdersStatus.Revoked);
        if (request.SourceType == -1) query = query.Where(o => o.ApplicantId == userId && o.TableState == (int)CbpOrdersStatus.Revoked);
        if (request.ApplicantId != null) query = query.Where(o => o.ApplicantId == request.ApplicantId);
        if (!request.TableUsersName.IsEmpty()) query = query.Where(o => o.TableUsersName.Contains(request.TableUsersName));
        return query;
    }

    /// <summary>
    /// Replaces each item's TableStateName with the description of its numeric state.
    /// </summary>
    private static void SetStateName(IEnumerable<OrdersItemResponse> items)
    {
        foreach (var item in items)
        {
            item.TableStateName = ((CbpOrdersStatus)item.TableState).GetDescription();
        }
    }

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
        => PageListAsync(Filter(_db.Orders, request), request, cancellationToken);

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetAPPPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
    {
        var userId = App.User.GetLong(SignInClaims.UserId);
        // The applicant restriction is applied before the shared filter, so other filters narrow
        // the user's own orders.
        return PageListAsync(Filter(_db.Orders.Where(o => o.ApplicantId == userId), request), request, cancellationToken);
    }

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetExcessivePageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
        => PageListAsync(Filter(_db.Orders.Where(o => o.OverloadNumber > 0), request), request, cancellationToken);

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetRevokePageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
        => PageListAsync(Filter(_db.Orders.Where(o => o.TableState == (int)CbpOrdersStatus.Revoked), request), request, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<OrdersResponse>> GetIsOverLoadList(long userId, CancellationToken cancellationToken)
    {
        // Overloaded orders not yet on standby whose OverloadTime is more than 24 hours before
        // now.
        var before = DateTime.Now.AddHours(-24);
        return await _db.Orders.Where(o => o.ApplicantId == userId && o.OverloadNumber > 0 && !o.IsStandby && o.OverloadTime < before)
            .OrderBy(o => o.Id).ProjectToType<OrdersResponse>().ToListAsync(cancellationToken);
    }

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetInitiateReviewPageListAsync(PageInitiateReviewRequest request, CancellationToken cancellationToken = default)
        => PageListAsync(Filter(_db.Orders.Where(o => o.TableState == (int)CbpOrdersStatus.Auditing), request), request, cancellationToken);

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetMyReviewPageListAsync(PageInitiateReviewRequest request, CancellationToken cancellationToken = default)
    {
        // 审核通过记为审核人，审核拒绝只见于状态变更记录
        var userId = App.User.GetLong(SignInClaims.UserId);
        // Approvals record the user as ReceiverId, and a refusal counts only through a Refused
        // status log created by the same user.
        var query = _db.Orders.Where(o => o.ReceiverId == userId
            || _db.StatusChangeLogs.Any(l => l.OrderId == o.Id && l.CreateBy == userId && l.Status == (int)CbpOrdersStatus.Refused));
        return PageListAsync(Filter(query, request), request, cancellationToken);
    }

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetAppAllPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
        => GetPageListAsync(request, cancellationToken);

    /// <inheritdoc />
    public Task<IPagedList<PageOrdersItemResponse>> GetOrderPageListAsync(PageOrdersRequest request, CancellationToken cancellationToken = default)
        => GetPageListAsync(request, cancellationToken);

    /// <inheritdoc />
    public async Task<OrdersStatusResponse> GetOrderStatusAsync(DateTime? orderMonth, CancellationToken cancellationToken = default)
    {
        // Filter receives only OrderMonth, defaulting to the current month, so only that month's
        // orders are counted.
        var month = Filter(_db.Orders, new PageOrdersRequest { OrderMonth = orderMonth ?? DateTime.Today });
        // Quantity and count per state are aggregated in the database, and the buckets are summed
        // in memory.
        var states = await month.GroupBy(o => o.TableState).Select(g => new { g.Key, Number = g.Sum(o => o.TableNumber), Count = g.Count() }).ToListAsync(cancellationToken);
        // Not started means Auditing or ToSchedule, running means Producing or Delivering, and
        // finished means Completed. Other states fall into no bucket.
        var notOrder = states.Where(s => s.Key is (int)CbpOrdersStatus.Auditing or (int)CbpOrdersStatus.ToSchedule).ToList();
        var runOrder = states.Where(s => s.Key is (int)CbpOrdersStatus.Producing or (int)CbpOrdersStatus.Delivering).ToList();
        var endOrder = states.Where(s => s.Key == (int)CbpOrdersStatus.Completed).ToList();
        return new OrdersStatusResponse
        {
            NotOrder = notOrder.Sum(s => s.Number), NotOrderCount = notOrder.Sum(s => s.Count),
            RunOrder = runOrder.Sum(s => s.Number), RunOrderCount = runOrder.Sum(s => s.Count),
            EndOrder = endOrder.Sum(s => s.Number), EndOrderCount = endOrder.Sum(s => s.Count)
        };
    }

    /// <inheritdoc />
    public async Task<OrdersItemResponse> GetDetailByOrderIdAsync(long orderId, CancellationToken cancellationToken = default)
    {
        var item = (await _db.GetByIdAsync<Orders>(orderId, cancellationToken)).Adapt<OrdersItemResponse>();
        // Wrapped in a collection expression to reuse the list helper.
        SetStateName([item]);
        item.schedulings = await _services.GetRequiredService<ISchedulingService>().GetSclhehulingDetailAsync(orderId, cancellationToken);
        return item;
    }

    /// <inheritdoc />
    public async Task<IEnumerable<ValueText<long>>> GetTeamItemsAsync(CancellationToken cancellationToken = default)
        => await _db.Orders.Where(o => o.TeamId > 0).GroupBy(o => o.TeamId).OrderBy(g => g.Key)
            .Select(g => new ValueText<long> { Value = g.Key, Text = g.Max(o => o.TeamName) }).ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<ValueText<long>>> GetConcreteLabelItemsAsync(CancellationToken cancellationToken = default)
        => await _db.MaterialRatio.Where(r => r.ConcreteLabelId > 0).GroupBy(r => r.ConcreteLabelId).OrderBy(g => g.Key)
            .Select(g => new ValueText<long> { Value = g.Key, Text = g.Max(r => r.ConcreteLabel) }).ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<ValueText<long>>> GetOrderTypesAsync(CancellationToken cancellationToken)
        // 类型：1 订单，2 项目经理登记的
        => (await _db.Orders.Select(o => o.OrderType).Distinct().OrderBy(t => t).ToListAsync(cancellationToken))
            .Select(t => new ValueText<long> { Value = t, Text = t == 1 ? "订单" : t == 2 ? "项目经理登记的" : t.ToString() }).ToList();

    /// <inheritdoc />
    public async Task<IPagedList<PageOutSideOrdersItemItemResponse>> GetOutSideOderPageListAsync(PageOutSideOrdersRequest request, CancellationToken cancellationToken = default)
    {
        // Rows are paged first, then only the page's rows are filled with lots and labels.
        var page = await OutSideQuery(request).OrderByDescending(o => o.Id).ProjectToType<PageOutSideOrdersItemItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
        await FillOutSideAsync(page.Items, cancellationToken);
        return page;
    }

    /// <inheritdoc />
    public async Task<OutSideOrdersReportResponse> GetOutSideOderReportAsync(PageOutSideOrdersRequest request, CancellationToken cancellationToken = default)
    {
        // Each figure below is a separate query over the same filter.
        var query = OutSideQuery(request);
        var report = new OutSideOrdersReportResponse
        {
            TotalOrdersNum = await query.CountAsync(cancellationToken),
            TotalClaimNum = await query.SumAsync(o => o.TableNumber, cancellationToken),
            ProduceNum = await query.SumAsync(o => o.TableProduced, cancellationToken),
            NotDoneCount = await query.CountAsync(o => o.TableState < (int)CbpOrdersStatus.Completed, cancellationToken)
        };
        // Pending quantity is claimed minus produced. For example, 60 claimed and 45 produced
        // leave 15 pending at a 75.00 completion rate.
        report.AwaitNum = report.TotalClaimNum - report.ProduceNum;
        report.CompletionRate = Rate(report.ProduceNum, report.TotalClaimNum);
        return report;
    }

    /// <inheritdoc />
    public async Task<FileResult> ExportOutSideOderPageListAsync(OutSideOrdersRequest request, CancellationToken cancellationToken = default)
    {
        // The export request is converted to the page request's filter and loads every matching
        // row without paging.
        var items = await OutSideQuery(request.Adapt<PageOutSideOrdersRequest>()).OrderByDescending(o => o.Id).ProjectToType<PageOutSideOrdersItemItemResponse>().ToListAsync(cancellationToken);
        await FillOutSideAsync(items, cancellationToken);
        // An empty ExportStr falls back to the default report name.
        return await ExcelAsync(items, request.ExportStr.IsEmpty() ? "外部订单报表" : request.ExportStr, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IPagedList<OrderItemsPageResponse>> GetSchedulOrderPageListAsync(OrderItemsParamRequest request, CancellationToken cancellationToken = default)
    {
        // IsScheduled keeps only runs with Status 1, and IsDelivery keeps only runs whose Status
        // is not 1. With both set no run matches, and with neither every run does.
        var fitting = _db.Scheduling.Where(s => (!request.IsScheduled || s.Status == 1) && (!request.IsDelivery || s.Status != 1));
        // Keeps only orders that have at least one run passing the condition above.
        var query = _db.Orders.Where(o => fitting.Any(s => s.OrderId == o.Id));
        if (request.OrderType > 0) query = query.Where(o => o.OrderType == request.OrderType);
        if (!request.OrderCode.IsEmpty()) query = query.Where(o => o.OrderCode.Contains(request.OrderCode));
        if (request.ConcreteLabelId > 0) query = query.Where(o => o.ConcreteLabelId == request.ConcreteLabelId);
        if (request.ApplyDate != null) query = query.Where(o => o.CreateTime.Date == request.ApplyDate.Value.Date);
        if (!request.ApplyUserName.IsEmpty()) query = query.Where(o => o.Applicant.Contains(request.ApplyUserName));
        if (request.TeamId > 0) query = query.Where(o => o.TeamId == request.TeamId);
        var page = await query.OrderByDescending(o => o.Id).ProjectToType<OrderItemsPageResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
        var ids = page.Items.Select(o => o.Id).ToList();
        // Child runs are limited to the same filtered runs and to the page's orders.
        var runs = (await RunsAsync(fitting.Where(s => ids.Contains(s.OrderId)), cancellationToken)).ToLookup(r => r.OrderId);
        var ratios = await RatiosAsync(page.Items.Select(o => o.RatioPlan), cancellationToken);
        var labels = await LabelsAsync(ids, cancellationToken);
        foreach (var item in page.Items)
        {
            item.RatioPlanName = ratios.GetValueOrDefault(item.RatioPlan);
            // Every page id has an entry, because LabelsAsync queries those same order ids.
            item.ConcreteLabel = labels[item.Id];
            // Each run is copied by Mapster onto a response that starts with ConvertingNumber set
            // to the run's TransferNumber.
            item.OrderChildItems = runs[item.Id].Select(r => r.Adapt(new OrderChildItemsResponse { ConvertingNumber = r.TransferNumber })).ToList();
        }
        return page;
    }

    /// <inheritdoc />
    public Task<IPagedList<PageRawMaterialRrequisitionLevelResponse>> GetOrderProductionListAsync(PageClaimReceiptRequest request, CancellationToken cancellationToken = default)
        => _services.GetRequiredService<IProductionBatchService>().GetProductionBatchPageListAsync(request, cancellationToken);

    /// <inheritdoc />
    public async Task<FileResult> ExportOrderProductionAsync(PageClaimReceiptRequest request, CancellationToken cancellationToken = default)
    {
        // Forces one page holding every row. The caller's request object is changed.
        request.PageIndex = 1;
        request.PageSize = int.MaxValue;
        var batches = (await GetOrderProductionListAsync(request, cancellationToken)).Items;
        // One row per raw material. A batch with no materials still gives one row, from a
        // placeholder that carries the batch's Applicant. For example, three materials give three
        // rows, and none gives one.
        var rows = batches.SelectMany(b => b.RawMaterials.DefaultIfEmpty(new PageRawMaterialRrequisitionItemResponse { Applicant = b.Applicant }), (b, m) => new RawMaterialRrequisitionLevelExcelResponse
        {
            ItemCode = b.ItemCode, TableItemName = b.TableItemName, Applicant = m.Applicant, TableUsersName = b.TableUsersName, Unit = m.RawMaterialUnit,
            Number = b.Number, QuisitionNumber = b.QuisitionNumber, RawMaterialCode = m.RawMaterialCode, RawMaterialName = m.RawMaterialName,
            RawMaterialNumber = m.RawMaterialNumber, CreateTime = m.CreateTime, ApplicationStatus = m.ApplicationStatus
        }).ToList();
        return await ExcelAsync(rows, "生产物料申领流水", cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IEnumerable<ConcretesItemResponse>> GetInventoryDataPageListAsync(PageInventoryDataRequest request, CancellationToken cancellationToken = default)
    {
        // Ratio 0 keeps the label from the request.
        var items = await _services.GetRequiredService<IMaterialRatioService>().GetConcreteItemsAsync(request.Label, 0, cancellationToken);
        // ItemCode matches either the item's code or its name. A WarnLevel of 0 means no
        // warning-level condition.
        return items.Where(i => request.ItemCode.IsEmpty() || i.ItemCode.Contains(request.ItemCode) || i.ItemName.Contains(request.ItemCode))
            .Where(i => request.WarnLevel == 0 || i.WarnLevel == request.WarnLevel).ToList();
    }

    /// <inheritdoc />
    public async Task<IEnumerable<ConcretesItemResponse>> GetInventoryDataByDivideTheTemPageListAsync(long partsOfUseId, CancellationToken cancellationToken = default)
    {
        // Ratio 0 with a null label gives budgeted items for every label.
        var items = await _services.GetRequiredService<IMaterialRatioService>().GetPartsOfUseConcreteItemsAsync(0, cancellationToken);
        foreach (var item in items)
        {
            // Keeps only this use location's budget, and items left without one are dropped.
            item.BudgetMaterials = item.BudgetMaterials.Where(b => b.Value == partsOfUseId).ToList();
        }
        return items.Where(i => i.BudgetMaterials.Any()).ToList();
    }

    /// <inheritdoc />
    public async Task<IEnumerable<ConcretesItemResponse>> GetOtherInventoryDataPageListAsync(PageOtherMudSoilRequest request, CancellationToken cancellationToken = default)
    {
        // Items with any budget entry are excluded. Paging is done in memory after all items have
        // been loaded.
        var budgeted = (await _warehouse.GetBudgetsAsync(null, null, cancellationToken)).Select(b => b.ItemId).ToHashSet();
        var items = await _services.GetRequiredService<IMaterialRatioService>().GetConcreteItemsAsync(null, 0, cancellationToken);
        return items.Where(i => !budgeted.Contains(i.Id) && (request.ItemName.IsEmpty() || i.ItemName.Contains(request.ItemName)))
            .ToPagedList(request.PageIndex, request.PageSize).Items;
    }

    /// <summary>
    /// 按发起审核请求筛选需求单（0为不限）
    /// </summary>
    private static IQueryable<Orders> Filter(IQueryable<Orders> query, PageInitiateReviewRequest request)
    {
        // Zero values of the review request become null, meaning no condition. CreateTime is
        // passed through as given.
        query = Filter(query, new PageOrdersRequest
        {
            OrderType = request.OrderType == 0 ? null : request.OrderType,
            OrderCode = request.OrderCode,
            CreateTime = request.CreateTime,
            TableState = request.TableState == 0 ? null : request.TableState,
            TableUsersName = request.TableUsersName
        });
        if (!request.TableItemName.IsEmpty()) query = query.Where(o => o.TableItemName.Contains(request.TableItemName));
        if (!request.Applicant.IsEmpty()) query = query.Where(o => o.Applicant.Contains(request.Applicant));
        return query;
    }

    /// <summary>
    /// 需求单分页，附状态变更、超量补单、生产与配送子列表
    /// </summary>
    private async Task<IPagedList<PageOrdersItemResponse>> PageListAsync(IQueryable<Orders> query, PageRequest request, CancellationToken cancellationToken)
    {
        // Newest first. Every child list below is loaded once for all ids on the page, not per
        // order.
        var page = await query.OrderByDescending(o => o.Id).ProjectToType<PageOrdersItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
        var ids = page.Items.Select(o => o.Id).ToList();
        // Only status logs with SourceType 1 are shown, in creation order.
        var logs = (await _db.StatusChangeLogs.Where(l => ids.Contains(l.OrderId) && l.SourceType == 1).OrderBy(l => l.Id)
            .ProjectToType<StatusChangeLogsResponse>().ToListAsync(cancellationToken)).ToLookup(l => l.OrderId);
        var replenishes = (await _db.ExcessReplenish.Where(r => ids.Contains(r.OrderId)).OrderBy(r => r.Id)
            .ProjectToType<ExcessReplenishItemResponse>().ToListAsync(cancellationToken)).ToLookup(r => r.OrderId);
        var runs = (await RunsAsync(_db.Scheduling.Where(s => ids.Contains(s.OrderId)), cancellationToken)).ToLookup(r => r.OrderId);
        // Ship lots are loaded as entities and mapped per order in the loop.
        var lots = (await _db.ShipLotsTable.Where(l => ids.Contains(l.OrderId)).OrderBy(l => l.Id).ToListAsync(cancellationToken)).ToLookup(l => l.OrderId);
        var ratios = await RatiosAsync(page.Items.Select(o => o.RatioPlanId), cancellationToken);
        foreach (var item in page.Items)
        {
            // StepId is the numeric state when it is at or below Completed; states numbered above
            // Completed show step 0.
            item.StepId = item.TableState <= (int)CbpOrdersStatus.Completed ? item.TableState : 0;
            // Only orders under audit get text saying which of the two managers has reviewed.
            if (item.TableState == (int)CbpOrdersStatus.Auditing)
                item.StepStr = $"项目经理{(item.PmReviewStatus ? "已审核" : "未审核")}，生产经理{(item.VerifyStatus == 1 ? "已审核" : "未审核")}";
            item.RatioPlanName = ratios.GetValueOrDefault(item.RatioPlanId);
            item.StatusChangeLogsDetals = logs[item.Id].ToList();
            item.ExcessReplenishDetals = replenishes[item.Id].ToList();
            item.SchedulingDetals = runs[item.Id].ToList();
            item.ShipLotsTableItems = lots[item.Id].Adapt<List<OrderShipLotsTableItemResponse>>();
            // Distinct workshop names of the order's runs, joined with commas.
            item.WorkShopName = string.Join(",", runs[item.Id].Select(r => r.ProductionWorkShop).Distinct());
        }
        return page;
    }

    /// <summary>
    /// 生产单及其车间、车数与转入车间
    /// </summary>
    private Task<List<PageSchedulingItemResponse>> RunsAsync(IQueryable<Scheduling> runs, CancellationToken cancellationToken)
        => (from s in runs
            from f in _db.ShopFloorInformation.Where(f => f.Id == s.ProductionWorkShopId).DefaultIfEmpty()
            orderby s.Id
            select new PageSchedulingItemResponse
            {
                // Counts exclude converted volume. For example, Number 30, ConvertingNumber 5 and
                // DeliveredNumber 10 give PcNumber 25 and Remainingumber 15. Trainnumber counts
                // the run's ship lots, and TransferShop is the target workshop of the latest
                // transfer log. The workshop join is a left join, so a missing workshop leaves
                // ProductionWorkShop null.
                Id = s.Id, OrderId = s.OrderId, ProjectId = s.ProjectId, RatioPlan = s.RatioPlan, SclNumber = s.SclNumber, Status = s.Status, CreateTime = s.CreateTime,
                ProductionWorkShopId = s.ProductionWorkShopId, ProductionWorkShop = f.Name, Trainnumber = _db.ShipLotsTable.Count(l => l.SchedulingId == s.Id),
                PcNumber = s.Number - s.ConvertingNumber, DeliveredNumber = s.DeliveredNumber, Remainingumber = s.Number - s.ConvertingNumber - s.DeliveredNumber,
                TransferNumber = s.ConvertingNumber, TransferId = s.TransferId,
                TransferShop = (from l in _db.TransferLog join t in _db.ShopFloorInformation on l.TransferIn equals t.Id
                                where l.SchedulingId == s.Id orderby l.Id descending select t.Name).FirstOrDefault()
            }).ToListAsync(cancellationToken);

    /// <summary>
    /// 配比名称（按配比Id）
    /// </summary>
    private async Task<Dictionary<long, string>> RatiosAsync(IEnumerable<long> ratioIds, CancellationToken cancellationToken)
    {
        // Duplicate ratio ids on the page are collapsed before the lookup.
        var ids = ratioIds.Distinct().ToList();
        return await _db.MaterialRatio.Where(r => ids.Contains(r.Id)).ToDictionaryAsync(r => r.Id, r => r.Name, cancellationToken);
    }

    /// <summary>
    /// 需求单的混凝土标号（按需求单Id）
    /// </summary>
    private Task<Dictionary<long, string>> LabelsAsync(List<long> orderIds, CancellationToken cancellationToken)
        => _db.Orders.Where(o => orderIds.Contains(o.Id))
            .Select(o => new { o.Id, Label = _db.MaterialRatio.Where(r => r.ConcreteLabelId == o.ConcreteLabelId).Select(r => r.ConcreteLabel).FirstOrDefault() })
            .ToDictionaryAsync(o => o.Id, o => o.Label, cancellationToken);

    /// <summary>
    /// 外部订单报表的筛选（空或0为不限；使用人/客户含申请人；申请时间含结束当天）
    /// </summary>
    private IQueryable<Orders> OutSideQuery(PageOutSideOrdersRequest request)
    {
        // Empty strings and zero ids add no condition.
        var query = _db.Orders.AsQueryable();
        if (!request.ItemName.IsEmpty()) query = query.Where(o => o.TableItemName.Contains(request.ItemName));
        // The user-name filter matches either the table's users or the applicant.
        if (!request.UsersName.IsEmpty()) query = query.Where(o => o.TableUsersName.Contains(request.UsersName) || o.Applicant.Contains(request.UsersName));
        if (request.TableState > 0) query = query.Where(o => o.TableState == request.TableState);
        if (request.WorkShopId > 0) query = query.Where(o => _db.Scheduling.Any(s => s.OrderId == o.Id && s.ProductionWorkShopId == request.WorkShopId));
        // Dates are compared from midnight: the start day is included from its start, and the end
        // is the following midnight, so the whole end day is included.
        if (request.ApplicantStart != default) query = query.Where(o => o.CreateTime >= request.ApplicantStart.Date);
        if (request.ApplicantEnd != default) query = query.Where(o => o.CreateTime < request.ApplicantEnd.Date.AddDays(1));
        return query;
    }

    /// <summary>
    /// 填写外部订单报表行的完成率、拼串、标号、车间与配送批次
    /// </summary>
    private async Task FillOutSideAsync(IList<PageOutSideOrdersItemItemResponse> items, CancellationToken cancellationToken)
    {
        var ids = items.Select(o => o.Id).ToList();
        // Lots are left-joined to their run and workshop, so a lot without either still appears,
        // with a null workshop name.
        var lots = (await (from l in _db.ShipLotsTable.Where(l => ids.Contains(l.OrderId))
                           from s in _db.Scheduling.Where(s => s.Id == l.SchedulingId).DefaultIfEmpty()
                           from f in _db.ShopFloorInformation.Where(f => f.Id == s.ProductionWorkShopId).DefaultIfEmpty()
                           orderby l.Id
                           select new { Lot = l, f.Name }).ToListAsync(cancellationToken)).ToLookup(l => l.Lot.OrderId);
        var labels = await LabelsAsync(ids, cancellationToken);
        foreach (var item in items)
        {
            // Completion is produced over ordered, for example 30 of 40 gives 75%. A zero order
            // quantity gives 0%.
            item.CompletionRate = $"{Rate(item.TableProduced, item.OrderNumber)}%";
            // The applicant is shown with the use location in brackets.
            item.ApplicantStr = $"{item.Applicant}({item.TableUseLocation})";
            item.CreateTimeStr = item.CreateTime.ToString("yyyy-MM-dd HH:mm");
            item.TableDeliveryTimeStr = item.TableDeliveryTime.ToString("yyyy-MM-dd HH:mm");
            // Every item id has an entry, because the labels were queried for these same ids.
            item.ConcreteLabel = labels[item.Id];
            item.ShipLotsTableDetals = lots[item.Id].Select(l => l.Lot.Adapt(new ShipLotsTableResponse { WorkShopName = l.Name })).ToList();
            // Distinct workshop names of the order's delivery lots, joined with commas.
            item.WorkShopName = string.Join(",", item.ShipLotsTableDetals.Select(l => l.WorkShopName).Distinct());
        }
    }

    /// <summary>
    /// 完成率（百分数，两位小数）
    /// </summary>
    private static decimal Rate(decimal done, decimal total) => total == 0 ? 0 : Math.Round(done * 100 / total, 2);

    /// <summary>
    /// 用 MiniExcel 生成 xlsx 文件
    /// </summary>
    private static async Task<FileResult> ExcelAsync<T>(IEnumerable<T> rows, string name, CancellationToken cancellationToken)
    {
        // The stream lives only until its bytes are copied into the result.
        using var stream = new MemoryStream();
        await MiniExcel.SaveAsAsync(stream, rows, cancellationToken: cancellationToken);
        // The xlsx content type and name make the response download as an Excel file.
        return new FileContentResult(stream.ToArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet") { FileDownloadName = $"{name}.xlsx" };
    }
}
