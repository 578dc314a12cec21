/*
 * Seeds one applicant's orders so that there is one order in each state, then checks the order
 * list, report, export and lookup endpoints against that known set. OrderListsFactory builds the
 * data once for the class in InitializeAsync and keeps each order id in State, indexed by state
 * number. The tests compare endpoint results with State by sorted id, so the order in which rows
 * come back does not matter. Some tests add their own data on top: extra pick-ups under user 63, a
 * seeded run under user 64, and a material ratio.
 */
using System.Net.Http.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MiniExcelLibs;
using RenneVik.CBP.Response;
using RenneVik.Request;

namespace RenneVik.CBP.Tests;

/// <summary>
/// Orders of applicant 61 (甲) in every state 1..7 (State[s] is its id, s its number): 1 overloaded; 62 (乙经理) approved 2 and
/// refused 6; 3, 4 and 5 scheduled on workshop 901, 4 dispatched 2 (produced), 5's run ended.
/// </summary>
public class OrderListsFactory : CbpFactory, IAsyncLifetime
{
    /// <summary>
    /// Slot 0 is never set, so State[s] holds the order in state s. State[1..] holds the seven
    /// seeded ids in creation order, and the tests compare it directly with sorted ids.
    /// </summary>
    public long[] State { get; } = new long[8];

    /// <summary>
    /// This is expression-bodied, so every read calls User again. InitializeAsync therefore reads
    /// it once into a local.
    /// </summary>
    public HttpClient Applicant => User(61, "甲");

    public HttpClient Manager => User(62, "乙经理");

    /// <summary>
    /// Picks up `number` of `item` at location 11 for the client's user. It returns the new order's
    /// id by reading the single row of get-app-page-list with pageSize 1, which relies on that list
    /// putting the order just created first.
    /// </summary>
    public static async Task<long> PickUpAsync(HttpClient client, long item, decimal number, bool isNotAudit = false)
    {
        await client.PostAsync<bool>("/api/orders/pick-up", new { tableItemId = item, tableItemName = "混凝土" + item, tableNumber = number, tableUseLocationId = 11, tableUseLocation = "一层", concreteLabelId = 1, productionStirPlantId = 1, teamId = 9, teamName = "九班", isNotAudit });
        return (await client.PostAsync<PagedList<PageOrdersItemResponse>>("/api/orders/get-app-page-list", new { pageSize = 1 })).Items[0].Id;
    }

    /// <summary>
    /// There is no per-class cleanup, so the seeded orders stay in place for every test in the
    /// class.
    /// </summary>
    Task IAsyncLifetime.DisposeAsync() => Task.CompletedTask;

    /// <summary>
    /// The steps must run in this order. The workshop has to exist before runs are scheduled on it,
    /// and State[4] and State[5] need their runs before dispatch and end-dispatch look them up. The
    /// quantities add up to 3+2+3+4+5+6+7 = 30, the total the outside report test expects.
    /// </summary>
    public async Task InitializeAsync()
    {
        var (a, m) = (Applicant, Manager);
        // Every run scheduled below uses workshop 901, which has capacity 100.
        await m.PostAsync<bool>("/api/shop-floor-information/set", new { id = 901, name = "一号车间", productionCapacity = 100 });
        State[1] = await PickUpAsync(a, 104, 3);
        State[2] = await PickUpAsync(a, 101, 2);
        // The manager approves State[2] here, which also puts it in the manager's own review list.
        await m.PostAsync<bool>("/api/orders/set-production-change-status-by-id", new[] { new { id = State[2], stirPlantId = 1, projectName = "一号站" } });
        // Orders 3 to 5 skip review (isNotAudit). Each is scheduled in full on workshop 901 with
        // quantity s, so each ends up with exactly one run.
        for (var s = 3; s <= 5; s++)
        {
            State[s] = await PickUpAsync(a, 101, s, isNotAudit: true);
            await m.PostAsync<bool>("/api/scheduling/set-scheduling", new[] { new { orderId = State[s], productionWorkShopId = 901, number = s } });
        }
        // Finds an order by passing its id, zero-padded to six digits, as the orderCode filter,
        // and returns the id of its run. Single throws if the order has no run or more than one.
        async Task<long> RunAsync(long order) => (await m.PostAsync<PagedList<PageOrdersItemResponse>>("/api/orders/get-page-list", new { orderCode = $"{order:D6}" })).Items[0].SchedulingDetals.Single().Id;
        // Dispatches 2 of State[4]'s 4 with a status change. This is the source of the 2 delivered
        // and the 50% completion that later tests read.
        await m.PostAsync<bool>("/api/ship-lots-table/dispatch", new { schedulingId = await RunAsync(State[4]), productionBatches = "P4", distributeNumber = 2, isChangeStatus = true, deliveryTrains = "1车" });
        // Ends State[5]'s run without any dispatch, so that order finishes with 0 delivered.
        await m.PostAsync<bool>($"/api/scheduling/set-end-dispatch?id={await RunAsync(State[5])}");
        State[6] = await PickUpAsync(a, 101, 6);
        // The manager refuses State[6], so its status log becomes 1 then 6.
        await m.PostAsync<bool>("/api/orders/refuse-order", new[] { State[6] });
        State[7] = await PickUpAsync(a, 101, 7);
        // The applicant revokes their own order, which makes it the only entry in the revoke list.
        await a.PostAsync<bool>($"/api/orders/set-revoke?requestId={State[7]}");
    }
}

public class OrderListsTests : IClassFixture<OrderListsFactory>
{
    /// <summary>
    /// xUnit creates this fixture once and shares it across every test in the class.
    /// </summary>
    private readonly OrderListsFactory _f;

    public OrderListsTests(OrderListsFactory factory) => _f = factory;

    /// <summary>
    /// Returns only the rows of the single page the endpoint sends back. Filters that must see all
    /// seven seeded orders therefore set pageSize 100.
    /// </summary>
    private static async Task<List<PageOrdersItemResponse>> ListAsync(HttpClient client, string route, object filter)
        => (await client.PostAsync<PagedList<PageOrdersItemResponse>>("/api/orders/" + route, filter)).Items.ToList();

    /// <summary>
    /// Sorting the ids lets any endpoint's result be compared with State, whatever row order the
    /// endpoint uses.
    /// </summary>
    private static long[] Ids(IEnumerable<PageOrdersItemResponse> items) => items.Select(o => o.Id).Order().ToArray();

    [Fact]
    public async Task Each_list_returns_what_its_filter_says()
    {
        // Limits results to applicant 61, with room for all seven orders on one page.
        var mine = new { applicantId = 61, pageSize = 100 };
        var all = await ListAsync(_f.Applicant, "get-page-list", mine);
        // Holds only because ids grow in creation order: Ids sorts, and State[1..] is already in
        // creation order.
        Assert.Equal(_f.State[1..], Ids(all));
        // StepId follows TableState for states 1 to 5 and is 0 otherwise. For example, State[3]
        // has StepId 3, while the refused State[6] and revoked State[7] have 0.
        Assert.All(all, o => Assert.Equal(o.TableState <= 5 ? o.TableState : 0, o.StepId));
        // The refused order's log holds the pick-up status 1 followed by the refusal status 6.
        Assert.Equal(new[] { 1, 6 }, all.Single(o => o.Id == _f.State[6]).StatusChangeLogsDetals.Select(l => l.Status));
        // The overloaded order is still in review, so its step text reports both reviews as not
        // yet done.
        Assert.Equal("项目经理未审核，生产经理未审核", all.Single(o => o.Id == _f.State[1]).StepStr);

        // With no applicant filter, the app list returns the caller's own orders: all seven for
        // the applicant, and none for the manager, who picked nothing up.
        Assert.Equal(_f.State[1..], Ids(await ListAsync(_f.Applicant, "get-app-page-list", new { pageSize = 100 })));
        Assert.Empty(await ListAsync(_f.Manager, "get-app-page-list", new { }));
        // The excessive list must match exactly the orders whose OverloadNumber is positive. The
        // next line makes sure that set is not empty.
        Assert.Equal(Ids(all.Where(o => o.OverloadNumber > 0)), Ids(await ListAsync(_f.Applicant, "get-excessive-page-list", mine)));
        Assert.Contains(_f.State[1], Ids(await ListAsync(_f.Applicant, "get-excessive-page-list", mine)));
        Assert.Equal(new[] { _f.State[7] }, Ids(await ListAsync(_f.Applicant, "get-revoke-page-list", mine)));
        // Filtered by applicant name, the manager's initiate-review list holds only State[1], the
        // one order still awaiting review.
        Assert.Equal(new[] { _f.State[1] }, Ids(await ListAsync(_f.Manager, "get-initiate-review-page-list", new { applicant = "甲" })));
        // The manager's own review list holds the order he approved and the one he refused. The
        // applicant reviewed nothing, so their list is empty.
        Assert.Equal(new[] { _f.State[2], _f.State[6] }, Ids(await ListAsync(_f.Manager, "get-my-review-page-list", new { })));
        Assert.Empty(await ListAsync(_f.Applicant, "get-my-review-page-list", new { }));
        Assert.Equal(Ids(all), Ids(await ListAsync(_f.Applicant, "get-app-all-page-list", mine)));
        // The camel-case route returns the same set as the kebab-case one.
        Assert.Equal(Ids(all), Ids(await ListAsync(_f.Applicant, "GetAppAllPageList", mine)));
    }

    [Fact]
    public async Task Status_counts_add_up_by_bucket()
    {
        // Today's date is passed as orderMonth, so orders created during this run always fall
        // inside the month being queried.
        var month = DateTime.Today;
        var status = await _f.Applicant.GetFromJsonAsync<OrdersStatusResponse>($"/api/orders/GetOrderStatus?orderMonth={month:yyyy-MM-dd}", CbpFactory.Json);
        var orders = await ListAsync(_f.Applicant, "get-page-list", new { orderMonth = month, pageSize = 1000 });
        (decimal, int) Bucket(params int[] states) => (orders.Where(o => states.Contains(o.TableState)).Sum(o => o.OrderNumber), orders.Count(o => states.Contains(o.TableState)));
        // Bucket sums OrderNumber and counts the orders whose TableState is among the given
        // states. States 1 and 2 form NotOrder, 3 and 4 form RunOrder, and 5 forms EndOrder.
        Assert.Equal(Bucket(1, 2), (status.NotOrder, status.NotOrderCount));
        Assert.Equal(Bucket(3, 4), (status.RunOrder, status.RunOrderCount));
        Assert.Equal(Bucket(5), (status.EndOrder, status.EndOrderCount));
        // States 6 and 7 belong to no bucket, so the three counts together equal the number of
        // orders below state 6.
        Assert.Equal(orders.Count(o => o.TableState < 6), status.NotOrderCount + status.RunOrderCount + status.EndOrderCount);
        // A month in which nothing was picked up reports zero.
        Assert.Equal(0, (await _f.Applicant.GetFromJsonAsync<OrdersStatusResponse>("/api/orders/GetOrderStatus?orderMonth=2001-01-01", CbpFactory.Json)).NotOrderCount);
    }

    [Fact]
    public async Task Overloaded_orders_older_than_a_day_without_replenishment()
    {
        // Uses a separate user so that none of the seeded overloaded orders affect the result.
        var client = _f.User(63);
        // The tuple elements are awaited left to right, so the three orders are created in the
        // order old, middle, replenished. The middle id is discarded.
        var (old, _, replenished) = (await OrderListsFactory.PickUpAsync(client, 104, 1), await OrderListsFactory.PickUpAsync(client, 104, 1), await OrderListsFactory.PickUpAsync(client, 104, 1));
        using (var scope = _f.Services.CreateScope())
        {
            // Moves the overload time of the first and third orders back 25 hours, directly in the
            // database and past one day. ExecuteUpdateAsync issues a single UPDATE without loading
            // the entities. The middle order keeps its recent time.
            await scope.ServiceProvider.GetRequiredService<CbpDbContext>().Orders.Where(o => o.Id == old || o.Id == replenished)
                .ExecuteUpdateAsync(s => s.SetProperty(o => o.OverloadTime, DateTime.Now.AddHours(-25)));
        }
        // Replenishing the third order removes it from the list, even though it is older than a
        // day.
        await client.PostAsync<bool>("/api/excess-replenish/add-excess-replenish", new { id = replenished, orderNumber = 1 });
        var list = await client.PostAsync<List<OrdersResponse>>("/api/orders/GetIsOverLoadList?userId=63");
        Assert.Equal(new[] { old }, list.Select(o => o.Id));
        // None of user 61's orders had its overload time moved back, so user 61's list is empty.
        Assert.Empty(await client.PostAsync<List<OrdersResponse>>("/api/orders/GetIsOverLoadList?userId=61"));
    }

    [Fact]
    public async Task Scheduled_orders_with_their_runs_and_the_detail()
    {
        // Sorting by id lines the positions up with State.
        async Task<List<OrderItemsPageResponse>> ScheduledAsync(object filter)
            => (await _f.Manager.PostAsync<PagedList<OrderItemsPageResponse>>("/api/orders/get-schedul-order-page-list", filter)).Items.OrderBy(o => o.Id).ToList();
        var all = await ScheduledAsync(new { applyUserName = "甲" });
        // State[3..6] is an end-exclusive range, so it covers the orders in states 3, 4 and 5.
        Assert.Equal(_f.State[3..6], all.Select(o => o.Id));
        var child = Assert.Single(all[0].OrderChildItems);
        // State[3]'s whole quantity of 3 was scheduled and none of it dispatched, so both the
        // scheduled and the remaining figures are 3.
        Assert.Equal((3m, 3m, "一号车间", 1), (child.PcNumber, child.Remainingumber, child.ProductionWorkShop, child.Status));
        // Only State[3] passes the isScheduled filter.
        Assert.Equal(_f.State[3], Assert.Single(await ScheduledAsync(new { applyUserName = "甲", isScheduled = true })).Id);
        var delivered = await ScheduledAsync(new { applyUserName = "甲", isDelivery = true });
        // isDelivery keeps the dispatched order and the ended one. State[4]'s run has status 3
        // with 2 delivered. State[5]'s run has status 4 with 0 delivered.
        Assert.Equal(new[] { (_f.State[4], 3, 2m), (_f.State[5], 4, 0m) }, delivered.Select(o => (o.Id, Assert.Single(o.OrderChildItems).Status, o.DeliveredNumber)));

        var listed = (await ListAsync(_f.Manager, "get-page-list", new { orderCode = $"{_f.State[3]:D6}" })).Single();
        Assert.Equal(("一号车间", 3m), (listed.WorkShopName, Assert.Single(listed.SchedulingDetals).PcNumber));
        // State[4]'s single ship lot comes from the dispatch in InitializeAsync.
        var lot = Assert.Single((await ListAsync(_f.Manager, "get-page-list", new { orderCode = $"{_f.State[4]:D6}" })).Single().ShipLotsTableItems);
        Assert.Equal(("1车", 2m), (lot.DeliveryTrains, lot.DistributeNumber));
        var detail = await _f.Manager.GetFromJsonAsync<OrdersItemResponse>($"/api/orders/GetDetailByOrderId?orderId={_f.State[3]}", CbpFactory.Json);
        Assert.Equal(("生产中", "一号车间"), (detail.TableStateName, Assert.Single(detail.schedulings).ProductionWorkShop));
    }

    [Fact]
    public async Task Lookups_of_teams_labels_and_order_types()
    {
        // Adds a ratio with label id 501, so the label lookup has a known entry to find.
        await _f.Manager.PostAsync<bool>("/api/material-ratio/add-material-ratio", new { name = "C35配比", concreteLabelId = 501, concreteLabel = "C35", setMaterialRatioDetailRequestList = new[] { new { tableItemId = 201, number = 1 } } });
        Assert.Contains(await _f.Manager.PostAsync<List<ValueText<long>>>("/api/orders/get-concrete-label-items"), t => t.Value == 501 && t.Text == "C35");
        // Team 9 comes from the team fields that PickUpAsync sends with every seeded order.
        Assert.Contains(await _f.Applicant.PostAsync<List<ValueText<long>>>("/api/orders/get-team-items"), t => t.Value == 9 && t.Text == "九班");
        Assert.Contains(await _f.Applicant.PostAsync<List<ValueText<long>>>("/api/orders/get-order-types"), t => t.Value == 0);
    }

    [Fact]
    public async Task Outside_report_list_and_export()
    {
        var filter = new { usersName = "甲", pageSize = 100 };
        var report = await _f.Applicant.PostAsync<OutSideOrdersReportResponse>("/api/orders/get-out-side-oder-report", filter);
        // Worked through the seven seeded orders: 30 claimed (3+2+3+4+5+6+7), 2 produced by the
        // dispatch on State[4], 30 − 2 = 28 awaiting, and a completion rate of 2 / 30 = 6.67 after
        // rounding.
        Assert.Equal((7, 30m, 2m, 28m, 6.67m, 4), (report.TotalOrdersNum, report.TotalClaimNum, report.ProduceNum, report.AwaitNum, report.CompletionRate, report.NotDoneCount));
        var page = await _f.Applicant.PostAsync<PagedList<PageOutSideOrdersItemItemResponse>>("/api/orders/get-out-side-oder-page-list", new { usersName = "甲", tableState = 4 });
        var row = Assert.Single(page.Items);
        // A row's completion rate is delivered over ordered, so 2 of State[4]'s 4 gives 50%. The
        // applicant string is the name followed by the use location in brackets.
        Assert.Equal((_f.State[4], "50%", "甲(一层)", "配送中", "一号车间"), (row.Id, row.CompletionRate, row.ApplicantStr, row.TableStateName, row.WorkShopName));
        Assert.Equal("1车", Assert.Single(row.ShipLotsTableDetals).DeliveryTrains);
        // An applicantEnd date long before the seeding leaves no orders in the report.
        Assert.Equal(0, (await _f.Applicant.PostAsync<OutSideOrdersReportResponse>("/api/orders/get-out-side-oder-report", new { usersName = "甲", applicantEnd = "2001-01-01" })).TotalOrdersNum);

        var response = await _f.Applicant.PostAsJsonAsync("/api/orders/export-out-side-oder-page-list", new { usersName = "甲", exportStr = "外部订单" });
        Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", response.Content.Headers.ContentType.MediaType);
        // FileNameStar is the RFC 5987 encoded file name from Content-Disposition. Here it is
        // exportStr with .xlsx appended.
        Assert.Equal("外部订单.xlsx", response.Content.Headers.ContentDisposition.FileNameStar);
        // Without useHeaderRow, MiniExcel keys cells by column letter and returns the header as
        // the first row. The 8 rows are therefore the header plus the seven orders.
        var rows = MiniExcel.Query(await response.Content.ReadAsStreamAsync()).Cast<IDictionary<string, object>>().ToList();
        Assert.Equal("生产订单编号", rows[0]["E"]);
        Assert.Equal(8, rows.Count);
    }

    [Fact]
    public async Task Production_list_is_the_batch_list_and_exports_a_row_per_material()
    {
        // A fresh run on a shopType 1 workshop keeps this test independent of the seeded orders.
        var run = await _f.SeedRunAsync(shopType: 1);
        var client = _f.User(64);
        await client.DispatchAsync(run, "B1", 4, isChangeStatus: true);
        // Creates the requisition lines for the dispatched batch. The production list reads these
        // lines back.
        await client.PostAsync<bool>($"/api/raw-material-rrequisition/add?orderId={run.OrderId}");
        var filter = new { orderCode = run.OrderCode };
        var list = await client.PostAsync<PagedList<PageRawMaterialRrequisitionLevelResponse>>("/api/orders/get-order-production-list", filter);
        var batches = await client.PostAsync<PagedList<PageRawMaterialRrequisitionLevelResponse>>("/api/production-batch/get-production-batch-page-list", filter);
        // Batch B1 of 4 shows up as the only batch, with its two material lines.
        Assert.Equal(("B1", 2), (Assert.Single(list.Items).BatchNum, list.Items[0].RawMaterials.Count));
        // The order production list must return the same batches, with the same line counts, as
        // the production-batch list.
        Assert.Equal(batches.Items.Select(b => (b.Id, b.RawMaterials.Count)), list.Items.Select(b => (b.Id, b.RawMaterials.Count)));

        var response = await client.PostAsJsonAsync("/api/orders/export-order-production", filter);
        Assert.Equal("生产物料申领流水.xlsx", response.Content.Headers.ContentDisposition.FileNameStar);
        // With useHeaderRow, the first row's titles become the keys. There is one row per material
        // line, and each carries the order code as its requisition number.
        var rows = MiniExcel.Query(await response.Content.ReadAsStreamAsync(), useHeaderRow: true).Cast<IDictionary<string, object>>().ToList();
        Assert.Equal(new[] { ("水泥", run.OrderCode), ("水", run.OrderCode) }, rows.Select(r => ((string)r["原材料名称"], (string)r["申领单号"])));
    }

    [Fact]
    public async Task App_stock_has_the_lock_figures_of_the_concrete_items()
    {
        var client = _f.Applicant;
        // Stock lookup for label C30 as the app calls it. It must return items 101 and 102 in that
        // order.
        var c30 = await client.GetFromJsonAsync<List<ConcretesItemResponse>>("/api/orders/GetInventoryDataPageList?label=C30", CbpFactory.Json);
        var ratioItems = await client.PostAsync<List<ConcretesItemResponse>>("/api/material-ratio/get-concrete-items?label=C30");
        Assert.Equal(new long[] { 101, 102 }, c30.Select(i => i.Id));
        // The lock figures and the number of lock entries must match the material-ratio endpoint,
        // item by item.
        Assert.Equal(ratioItems.Select(i => (i.LockNumber, i.UsedNumber, i.YSYNumber, i.LockInventory.Count())), c30.Select(i => (i.LockNumber, i.UsedNumber, i.YSYNumber, i.LockInventory.Count())));
        // The applicant's pick-ups appear as a lock entry under the applicant's name, with a
        // positive number, on item 101.
        Assert.Contains(c30[0].LockInventory, l => l.UserName == "甲" && l.Number > 0);
        // Narrowing by item code and warning level leaves only item 102.
        Assert.Equal(102, Assert.Single(await client.GetFromJsonAsync<List<ConcretesItemResponse>>("/api/orders/GetInventoryDataPageList?label=C30&itemCode=P6&warnLevel=2", CbpFactory.Json)).Id);

        var at12 = await client.PostAsync<List<ConcretesItemResponse>>("/api/orders/get-inventory-data-by-divide-the-tem-page-list?partsOfUseId=12");
        // For part of use 12, each item's BudgetMaterials entry with Value 12 carries the budget
        // as its text: 40 for item 101 and 30 for item 102.
        Assert.Equal(new[] { (101L, 40m), (102L, 30m) }, at12.Select(i => (i.Id, Assert.Single(i.BudgetMaterials, b => b.Value == 12).Text)));
        // The other-inventory list holds only item 104, and a name filter of C40 matches nothing.
        Assert.Equal(104, Assert.Single(await client.PostAsync<List<ConcretesItemResponse>>("/api/orders/get-other-inventory-data-page-list", new { })).Id);
        Assert.Empty(await client.PostAsync<List<ConcretesItemResponse>>("/api/orders/get-other-inventory-data-page-list", new { itemName = "C40" }));
    }
}
