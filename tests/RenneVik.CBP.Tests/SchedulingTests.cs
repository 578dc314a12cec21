/*
 * Covers scheduling orders onto workshops: splitting an order over runs, refusing over-scheduling,
 * ending runs, transferring between workshops, capacity left per workshop, print versions, and the
 * generated clients and CAP topics. WorkshopsAsync writes a ratio and two workshops straight to
 * the database, OrderAsync creates an approved order through the API, and ScheduleAsync posts
 * scheduling requests for (workshop, number) pairs. All tests share one CbpFactory, so each builds
 * its own workshops and order and reads back only those.
 */
using DotNetCore.CAP;
using Microsoft.Extensions.DependencyInjection;
using RenneVik.CBP.Client;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Request;

namespace RenneVik.CBP.Tests;

public class SchedulingTests : IClassFixture<CbpFactory>
{
    private readonly CbpFactory _factory;

    public SchedulingTests(CbpFactory factory) => _factory = factory;

    /// <summary>A ratio with details of the given types, a manual workshop (capacity 50) and an automatic one (80).</summary>
    private async Task<(long Ratio, long Manual, long Auto)> WorkshopsAsync(params int[] detailTypes)
    {
        // Saves twice because the first save assigns ratio.Id, which the detail rows need as
        // HostId. Each detail type passed in adds one cement detail. Four random hex characters
        // give each call's workshops distinct names.
        using var scope = _factory.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<CbpDbContext>();
        var ratio = new MaterialRatio { Name = "C30配比", ConcreteLabel = "C30" };
        var manual = new ShopFloorInformation { Name = "人工站" + Guid.NewGuid().ToString("N")[..4], Type = 1, ProductionCapacity = 50, Leader = "老王" };
        var auto = new ShopFloorInformation { Name = "自动站" + Guid.NewGuid().ToString("N")[..4], Type = 2, ProductionCapacity = 80 };
        db.AddRange(ratio, manual, auto);
        await db.SaveChangesAsync();
        db.AddRange(detailTypes.Select(t => new MaterialRatioDetail { HostId = ratio.Id, TableItemName = "水泥", Number = 1, Type = t }));
        await db.SaveChangesAsync();
        return (ratio.Id, manual.Id, auto.Id);
    }

    /// <summary>An approved order of the client's user: a pick-up without review (state 2, VerifyStatus 1).</summary>
    private static async Task<OrdersItemResponse> OrderAsync(HttpClient client, long ratio, decimal number)
    {
        // Picks up item 101 at location 11 with the ratio as plan. The new order is read back as
        // the first row of /api/orders/page with sourceType 1.
        await client.PostAsync<bool>("/api/orders/pick-up", new { tableItemId = 101, tableNumber = number, tableUseLocationId = 11, ratioPlan = ratio, concreteLabelId = 1, productionStirPlantId = 1, isNotAudit = true });
        return (await client.PostAsync<PagedList<OrdersItemResponse>>("/api/orders/page", new { sourceType = 1, pageSize = 1 })).Items[0];
    }

    private static async Task<int> OrderStateAsync(HttpClient client, long orderId) => (await client.PostAsync<OrdersResponse>("/api/orders/get", new { id = orderId })).TableState;

    private static Task<PagedList<PageSchedulingItemResponse>> RunsAsync(HttpClient client, OrdersItemResponse order)
        => client.PostAsync<PagedList<PageSchedulingItemResponse>>("/api/scheduling/get-page-list", new { orderCode = order.OrderCode });

    /// <summary>
    /// Sends every pair in one request, each becoming one run of that number on that workshop.
    /// </summary>
    private static Task<bool> ScheduleAsync(HttpClient client, long orderId, params (long Shop, decimal Number)[] runs)
        => client.PostAsync<bool>("/api/scheduling/set-scheduling", runs.Select(r => new { orderId, productionWorkShopId = r.Shop, number = r.Number }));

    [Fact]
    public async Task Scheduling_on_two_workshops_lists_both_runs_and_puts_the_order_in_production()
    {
        var client = _factory.User();
        var (ratio, manual, auto) = await WorkshopsAsync(0);
        var order = await OrderAsync(client, ratio, 10);
        // Splits the order of 10 into 6 on the manual workshop and 4 on the automatic one.
        await ScheduleAsync(client, order.Id, (manual, 6), (auto, 4));

        var runs = (await RunsAsync(client, order)).Items.OrderBy(r => r.Id).ToList();
        Assert.Equal(new[] { manual, auto }, runs.Select(r => r.ProductionWorkShopId));
        // Each run carries the order's state 3, its ratio and the full order number of 10.
        // Remainingumber, checked next, is the run's own share.
        Assert.All(runs, r => Assert.Equal((3, "生产中", 1, ratio, "C30配比", 10m), (r.TableState, r.TableStateName, r.Status, r.RatioPlan, r.RatioPlanName, r.OrderNumber)));
        Assert.Equal(new[] { 6m, 4m }, runs.Select(r => r.Remainingumber));
        Assert.Equal(3, await OrderStateAsync(client, order.Id));
        var logs = await client.PostAsync<List<StatusChangeLogsResponse>>("/api/status-change-logs/get-list-by-order-id", new { value = order.Id, text = 1 });
        // The log reads 2, from the approved pick-up, and then 3, from scheduling.
        Assert.Equal(new[] { 2, 3 }, logs.Select(l => l.Status));

        var list = await client.PostAsync<List<SchedulingList>>("/api/scheduling/get-scheduling-list", new { id = order.Id });
        // The first entry is the manual run, carrying that workshop's leader and its 6.
        Assert.Equal(("老王", 6m, order.OrderCode), (list[0].Leader, list[0].PcNumber, list[0].OrderCode));
        // A productionDt of today finds both runs; a date a month back finds none.
        Assert.Equal(2, (await client.PostAsync<PagedList<SchedulingItemResponse>>("/api/scheduling/page", new { orderCode = order.OrderCode, productionDt = DateTime.Today })).TotalCount);
        Assert.Empty((await client.PostAsync<PagedList<SchedulingItemResponse>>("/api/scheduling/page", new { orderCode = order.OrderCode, productionDt = DateTime.Today.AddMonths(-1) })).Items);
    }

    [Fact]
    public async Task Over_scheduling_is_refused_and_saves_nothing()
    {
        var client = _factory.User();
        var (ratio, manual, auto) = await WorkshopsAsync(0);
        var order = await OrderAsync(client, ratio, 10);
        // 7 of the 10 is scheduled. Another 3.5 would make 10.5, more than the order holds, so it
        // is refused. Another 3 fills the order to exactly 10, and the run count of 2 shows that
        // the refused request saved nothing.
        await ScheduleAsync(client, order.Id, (manual, 7));
        Assert.Contains("超出", await client.PostFailsAsync("/api/scheduling/set-scheduling", new[] { new { orderId = order.Id, productionWorkShopId = auto, number = 3.5m } }));
        await ScheduleAsync(client, order.Id, (auto, 3));
        Assert.Equal(2, (await RunsAsync(client, order)).TotalCount);
    }

    [Fact]
    public async Task The_order_ends_only_when_every_run_ends()
    {
        var client = _factory.User();
        var (ratio, manual, auto) = await WorkshopsAsync(0);
        var order = await OrderAsync(client, ratio, 10);
        await ScheduleAsync(client, order.Id, (manual, 5), (auto, 5));
        // Both runs come back, neither with any ship lots yet.
        var runs = await client.PostAsync<List<SchedulingResponse>>($"/api/scheduling/get-sclhehuling-detail?orderId={order.Id}");
        Assert.Equal(2, runs.Count);
        Assert.All(runs, r => Assert.Empty(r.ShipLotsTable));

        // Ending one of the two runs leaves the order in state 3. Ending the second moves it to 5
        // and gives that run status 4.
        await client.PostAsync<bool>($"/api/scheduling/set-end-dispatch?id={runs[0].Id}");
        Assert.Equal(3, await OrderStateAsync(client, order.Id));
        await client.PostAsync<bool>($"/api/scheduling/set-end-dispatch?id={runs[1].Id}");
        Assert.Equal(5, await OrderStateAsync(client, order.Id));
        Assert.Equal(4, (await client.PostAsync<SchedulingResponse>("/api/scheduling/get", new { id = runs[1].Id })).Status);
    }

    [Fact]
    public async Task Transfer_moves_the_quantity_to_a_new_run_in_the_other_workshop()
    {
        var client = _factory.User();
        var (ratio, manual, auto) = await WorkshopsAsync(0);
        var order = await OrderAsync(client, ratio, 10);
        await ScheduleAsync(client, order.Id, (manual, 10));
        var source = (await RunsAsync(client, order)).Items[0];
        // Moves 4 of the manual run's 10 into a new run on the automatic workshop.
        await client.PostAsync<bool>("/api/transfer-log/set-transfer-production", new[] { new { schedulingId = source.Id, transferOut = manual, transferIn = auto, number = 4 } });

        var runs = (await RunsAsync(client, order)).Items.OrderBy(r => r.Id).ToList();
        // The source run keeps 6, records 4 transferred and names the target workshop. The new run
        // holds 4, points back through TransferId, and names the source workshop.
        Assert.Equal((6m, 4m, runs[1].ProductionWorkShop), (runs[0].PcNumber, runs[0].TransferNumber, runs[0].TransferShop));
        Assert.Equal((auto, 4m, source.Id, source.ProductionWorkShop), (runs[1].ProductionWorkShopId, runs[1].PcNumber, runs[1].TransferId, runs[1].TransferInWorkShop));
        // The run number is SC, then eight digits, then the run id padded to six digits.
        Assert.Matches($@"^SC\d{{8}}{runs[1].Id:D6}$", runs[1].SclNumber);
        var log = Assert.Single(await client.PostAsync<List<TransferLogItemResponse>>("/api/transfer-log/get-list"), l => l.OrderId == order.Id);
        Assert.Equal((auto, manual, 4), (log.TransferIn, log.TransferOut, log.Number));
        // 7 is more than the 6 left on the source run, so the transfer is refused.
        Assert.Contains("转产量", await client.PostFailsAsync("/api/transfer-log/set-transfer-production", new[] { new { schedulingId = source.Id, transferIn = auto, number = 7 } }));
        // 全部转出后，剩余生产单完成即订单完成
        await client.PostAsync<bool>("/api/transfer-log/set-transfer-production", new[] { new { schedulingId = source.Id, transferIn = auto, number = 6 } });
        // Only the runs on the automatic workshop are ended here.
        foreach (var run in (await RunsAsync(client, order)).Items.Where(r => r.ProductionWorkShopId == auto))
        {
            await client.PostAsync<bool>($"/api/scheduling/set-end-dispatch?id={run.Id}");
        }
        Assert.Equal(5, await OrderStateAsync(client, order.Id));
    }

    [Fact]
    public async Task Capacity_is_what_running_runs_leave_of_each_fitting_workshop()
    {
        var client = _factory.User();
        // This ratio has only a type 1 detail.
        var (manualRatio, manual, auto) = await WorkshopsAsync(1);
        var order = await OrderAsync(client, manualRatio, 10);
        await ScheduleAsync(client, order.Id, (manual, 6), (auto, 3));
        var shops = await client.PostAsync<List<CanApplyVolumeResponse>>($"/api/shop-floor-information/get-shop-floor-items?ratioPlanId={manualRatio}");
        // The manual workshop's capacity of 50, less the 6 its running run holds, leaves 44. The
        // automatic workshop is not offered for this ratio, even though it holds a run.
        Assert.Equal(44m, Assert.Single(shops, s => s.Id == manual).ApplyVolume);
        Assert.DoesNotContain(shops, s => s.Id == auto);

        // A ratio with detail types 0 and 1 lists both workshops. After the automatic run ends,
        // its 3 no longer counts, so that workshop shows its full 80 and the manual one still
        // shows 44.
        var (allRatio, _, _) = await WorkshopsAsync(0, 1);
        var run = (await RunsAsync(client, order)).Items.Single(r => r.ProductionWorkShopId == auto);
        await client.PostAsync<bool>($"/api/scheduling/set-end-dispatch?id={run.Id}");
        shops = await client.PostAsync<List<CanApplyVolumeResponse>>($"/api/shop-floor-information/get-shop-floor-items?ratioPlanId={allRatio}");
        Assert.Equal((44m, 80m), (shops.Single(s => s.Id == manual).ApplyVolume, shops.Single(s => s.Id == auto).ApplyVolume));
    }

    [Fact]
    public async Task Printing_unchanged_keeps_the_version_and_a_change_gives_the_next()
    {
        var client = _factory.User(3, "打印员");
        var (ratio, manual, _) = await WorkshopsAsync(0);
        var order = await OrderAsync(client, ratio, 10);
        await ScheduleAsync(client, order.Id, (manual, 5));
        // Every print call below uses the same workshop and day.
        var request = new { sfId = manual, createDate = DateTime.Today };
        var first = Assert.Single(await client.PostAsync<List<ValueText<long>>>("/api/schedul-print-log/add-print-log", request));
        var again = Assert.Single(await client.PostAsync<List<ValueText<long>>>("/api/schedul-print-log/add-print-log", request));
        // Printing again without any schedule change returns the same log id and keeps version V1.
        Assert.Equal((first.Value, "V1"), (again.Value, again.Text));

        // A new run of 2 changes that day's schedule, so the next print gets V2 and a new id.
        await ScheduleAsync(client, order.Id, (manual, 2));
        var next = Assert.Single(await client.PostAsync<List<ValueText<long>>>("/api/schedul-print-log/add-print-log", request));
        Assert.Equal("V2", next.Text);
        Assert.NotEqual(first.Value, next.Value);

        var history = await client.PostAsync<PagedList<HistoryPrintLogResponse>>("/api/schedul-print-log/get-history-print-log", request);
        // History lists the newest version first, and every row shows the same print person.
        Assert.Equal(new[] { "V2", "V1" }, history.Items.Select(h => h.PrintVersion));
        Assert.All(history.Items, h => Assert.Equal("王五", h.PrintPersonal));
        // The latest version for the date is V2's log. The day before has no history.
        var latest = Assert.Single(await client.PostAsync<List<HistoryPrintLogResponse>>("/api/schedul-print-log/get-new-print-log-version-by-date", request));
        Assert.Equal(next.Value, latest.Id);
        Assert.Empty((await client.PostAsync<PagedList<HistoryPrintLogResponse>>("/api/schedul-print-log/get-history-print-log", new { sfId = manual, createDate = DateTime.Today.AddDays(-1) })).Items);
    }

    [Fact]
    public async Task Clients_drive_the_standard_members_and_events_reach_the_services()
    {
        _factory.User();
        var runs = _factory.Services.GetRequiredService<ISchedulingClient>();
        // Sync creates run 7001 with number 3, and Set then changes it to 5.
        await runs.SyncAsync(new SyncRequest<SetSchedulingRequest> { Items = [new() { Id = 7001, OrderId = 1, ProductionWorkShopId = 9001, Number = 3 }] });
        await runs.SetAsync(new SetSchedulingRequest { Id = 7001, OrderId = 1, ProductionWorkShopId = 9001, Number = 5 });
        Assert.Equal(5, (await runs.GetAsync(new KeySchedulingRequest { Id = 7001 })).Number);
        Assert.Single((await runs.PageAsync(new PageSchedulingRequest { ProductionWorkShopId = 9001 })).Items);
        // The list request with Id 1 includes 7001, whose OrderId is 1.
        Assert.Contains(await runs.GetListAsync(new ListSchedulingRequest { Id = 1 }), i => i.Id == 7001);
        Assert.True(await runs.DeleteAsync(new KeySchedulingRequest { Id = 7001 }));
        // Once the run is deleted, Get fails with an HttpRequestException.
        await Assert.ThrowsAsync<HttpRequestException>(() => runs.GetAsync(new KeySchedulingRequest { Id = 7001 }));

        var prints = _factory.Services.GetRequiredService<ISchedulPrintLogClient>();
        await prints.SyncAsync(new SyncRequest<SetSchedulPrintLogRequest> { Items = [new() { Id = 7002, SFId = 9002, Version = "V9" }] });
        Assert.Equal("V9", (await prints.GetAsync(new KeySchedulPrintLogRequest { Id = 7002 })).Version);
        Assert.Single((await prints.PageAsync(new PageSchedulPrintLogRequest { sfId = 9002 })).Items);
        Assert.True(await prints.DeleteAsync(new KeySchedulPrintLogRequest { Id = 7002 }));

        var transfers = _factory.Services.GetRequiredService<ITransferLogClient>();
        // The transfer client's Set takes a list of records.
        await transfers.SetAsync([new() { Id = 7003, SchedulingId = 1, TransferIn = 2, TransferOut = 3, Number = 4 }]);
        Assert.Equal(4, (await transfers.GetAsync(new KeyTransferLogRequest { Id = 7003 })).Number);
        Assert.Contains((await transfers.PageAsync(new PageTransferLogRequest())).Items, l => l.Id == 7003);
        Assert.True(await transfers.DeleteAsync(new KeyTransferLogRequest { Id = 7003 }));

        var cap = _factory.Services.GetRequiredService<ICapPublisher>();
        // These records go out on the CAP topics and arrive asynchronously.
        await cap.PublishAsync("cbp.scheduling.set", new SetSchedulingRequest { Id = 7004, OrderId = 2, Number = 1 });
        await cap.PublishAsync("cbp.schedul-print-log.sync", new SyncRequest<SetSchedulPrintLogRequest> { Items = [new() { Id = 7005, SFId = 1 }] });
        await cap.PublishAsync("cbp.transfer-log.set", new List<SetTransferLogRequest> { new() { Id = 7006, SchedulingId = 1, Number = 1 } });
        async Task<bool> Arrived() => (await runs.GetListAsync(new ListSchedulingRequest())).Any(r => r.Id == 7004)
            && (await prints.GetListAsync(new ListSchedulPrintLogRequest())).Any(p => p.Id == 7005) && (await transfers.GetListAsync(new ListTransferLogRequest())).Any(t => t.Id == 7006);
        // Polls up to 50 times, 100 ms apart, and carries on even if not every record has arrived.
        // In that case the deletes below return false.
        for (var i = 0; i < 50 && !await Arrived(); i++) await Task.Delay(100);
        // && short-circuits, so one failed delete skips the ones after it.
        Assert.True(await transfers.DeleteAsync(new KeyTransferLogRequest { Id = 7006 }) && await prints.DeleteAsync(new KeySchedulPrintLogRequest { Id = 7005 }) && await runs.DeleteAsync(new KeySchedulingRequest { Id = 7004 }));
    }
}
