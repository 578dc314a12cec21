/*
 * Drives dispatching end to end over HTTP. RunSeed puts a workshop and a ratio straight into the
 * database, then uses the pick-up, order paging and scheduling routes to get a scheduled run;
 * DispatchAsync posts one dispatch against it. The tests check how dispatches move scheduling and
 * order statuses and the status log, and what the lot page, delivery-receipt pages and receipt PDF
 * report. All tests in the class share one database, so each looks its rows up by order code,
 * order id or scheduling id instead of counting everything.
 */
using System.Net.Http.Json;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using RenneVik.CBP.Client;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Request;

namespace RenneVik.CBP.Tests;

/// <summary>A scheduled run (status 1) of an order in production (3), its workshop and its ratio.</summary>
public record Run(long OrderId, long SchedulingId, long ShopId, string OrderCode);

public static class RunSeed
{
    /// <summary>
    /// A workshop of the given type and a ratio (standard 2: cement 600 all, water 300 manual, additive 10 automatic) in the
    /// database; an order of 20 picked up by 李四 without review and scheduled on the workshop through the routes.
    /// </summary>
    public static async Task<Run> SeedRunAsync(this CbpFactory factory, int shopType = 1)
    {
        // A scope is needed because the DbContext is resolved per scope; disposing it at the end
        // releases the context.
        using var scope = factory.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<CbpDbContext>();
        var shop = new ShopFloorInformation { Name = "车间" + shopType, Type = shopType };
        var ratio = new MaterialRatio { Name = "C30配比", ConcreteLabel = "C30", StandardQuantitiy = 2, Notes = "泵送" };
        db.AddRange(shop, ratio);
        // This first save assigns ratio.Id, which the details need as HostId, so the details can
        // only be added after it.
        await db.SaveChangesAsync();
        db.MaterialRatioDetail.AddRange(
            new MaterialRatioDetail { HostId = ratio.Id, TableItemId = 201, TableItemCode = 9201, TableItemName = "水泥", Unit = "kg", Number = 600, Type = 0 },
            new MaterialRatioDetail { HostId = ratio.Id, TableItemId = 202, TableItemCode = 9202, TableItemName = "水", Unit = "kg", Number = 300, Type = 1 },
            new MaterialRatioDetail { HostId = ratio.Id, TableItemId = 203, TableItemCode = 9203, TableItemName = "外加剂", Unit = "kg", Number = 10, Type = 2 });
        await db.SaveChangesAsync();

        // Picked up as user 2 with isNotAudit set, so the order skips review; the 20 ordered here
        // is the amount that is scheduled and dispatched against below.
        var client = factory.User(2, "李四");
        await client.PostAsync<bool>("/api/orders/pick-up", new
        {
            tableItemId = 101, tableItemName = "C30混凝土", tableItemUnit = "m³", tableNumber = 20, tableUseLocationId = 11, tableUseLocation = "一号桥墩",
            ratioPlan = ratio.Id, concreteLabelId = 1, productionStirPlantId = 1, isNotAudit = true
        });
        // Takes the first row of a one-row page of source type 1; this relies on the order just
        // picked up being listed first among those other tests have created.
        var order = (await client.PostAsync<PagedList<OrdersItemResponse>>("/api/orders/page", new { sourceType = 1, pageSize = 1 })).Items[0];
        // Scheduling takes an array of assignments; here the whole 20 of the order goes onto the
        // seeded workshop.
        await client.PostAsync<bool>("/api/scheduling/set-scheduling", new[] { new { orderId = order.Id, productionWorkShopId = shop.Id, number = 20 } });
        // The scheduling page is filtered by the new order code to recover the run's scheduling
        // id.
        var run = (await client.PostAsync<PagedList<PageSchedulingItemResponse>>("/api/scheduling/get-page-list", new { orderCode = order.OrderCode })).Items[0];
        return new Run(order.Id, run.Id, shop.Id, order.OrderCode);
    }

    /// <summary>One dispatch of the run.</summary>
    public static Task<bool> DispatchAsync(this HttpClient client, Run run, string batch, decimal number, bool isChangeStatus = false)
        => client.PostAsync<bool>("/api/ship-lots-table/dispatch", new
        {
            schedulingId = run.SchedulingId, productionBatches = batch, distributeNumber = number, isChangeStatus,
            carMessage = "鲁A12345", driverName = "王五", deliveryTrains = "1车", slump = "180", pouringMethod = "泵送"
        });
}

public class DispatchTests : IClassFixture<CbpFactory>
{
    private readonly CbpFactory _factory;

    public DispatchTests(CbpFactory factory) => _factory = factory;

    [Fact]
    public async Task Dispatch_moves_run_and_order_once_then_lots_are_received()
    {
        var run = await _factory.SeedRunAsync();
        var client = _factory.User();
        // Both dispatches ask to change status, yet the expected log below shows each status only
        // once, so a repeated status change must not log again.
        Assert.True(await client.DispatchAsync(run, "B1", 8, isChangeStatus: true));
        Assert.True(await client.DispatchAsync(run, "B2", 6, isChangeStatus: true));

        var scheduling = await client.PostAsync<SchedulingResponse>("/api/scheduling/get", new { id = run.SchedulingId });
        // 8 + 6 = 14 delivered is expected on both the scheduling and its order, with scheduling
        // status 3 and order state 4.
        Assert.Equal((3, 14m), (scheduling.Status, scheduling.DeliveredNumber));
        var order = await client.PostAsync<OrdersResponse>("/api/orders/get", new { id = run.OrderId });
        Assert.Equal((4, 14m), (order.TableState, order.DeliveredNumber));
        // The log request passes the order id as value and 1 as text.
        var logs = await client.PostAsync<List<StatusChangeLogsResponse>>("/api/status-change-logs/get-list-by-order-id", new { value = run.OrderId, text = 1 });
        Assert.Equal(new[] { 2, 3, 4 }, logs.Select(l => l.Status));

        var row = Assert.Single((await client.PostAsync<PagedList<PageShipLotsTableItemResponse>>("/api/ship-lots-table/get-page-list", new { orderCode = run.OrderCode })).Items);
        // One row per run, keyed by the scheduling id: Trainnumber counts the two dispatches, the
        // remaining amount is 20 − 14 = 6, and the batch shown is the latest, "B2".
        Assert.Equal((run.SchedulingId, 2, 14m, 6m, "B2", "配送中"), (row.Id, row.Trainnumber, row.DeliveredNumber, row.RemainingproductionNumber, row.BatchNum, row.TableStateName));

        var lots = await client.PostAsync<List<ShipLotsTableItemResponse>>("/api/ship-lots-table/get-list", new { schedulingId = run.SchedulingId });
        Assert.True(await client.GetFromJsonAsync<bool>($"/api/ship-lots-table/SetEndShipLotsTable?id={lots[0].Id}"));
        // A lambda so each call fetches the lot statuses afresh after the changes made between
        // calls.
        var statuses = async () => (await client.PostAsync<List<ShipLotsTableResponse>>("/api/ship-lots-table/get-ship-lots-table-bash-by-order-ids", new[] { run.OrderId })).Select(l => l.Status);
        // Ending only the first lot gives [3, 0]; ending by scheduling id then sets the remaining
        // lot to 3 as well.
        Assert.Equal(new[] { 3, 0 }, await statuses());
        Assert.True(await client.GetFromJsonAsync<bool>($"/api/ship-lots-table/SetEndShipLotsTableByBatchSchId?SchedulingId={run.SchedulingId}"));
        Assert.Equal(new[] { 3, 3 }, await statuses());
    }

    [Fact]
    public async Task Delivery_receipts_carry_the_running_total_within_the_dates()
    {
        var run = await _factory.SeedRunAsync();
        var client = _factory.User();
        await client.DispatchAsync(run, "B1", 8, isChangeStatus: true);
        // The second dispatch leaves isChangeStatus false and uses a fractional amount, so the
        // running total must keep decimals.
        await client.DispatchAsync(run, "B2", 6.5m);

        var page = await client.PostAsync<PagedList<PageDeliveryReceiptItemResponse>>("/api/ship-lots-table/get-delivery-receipt-page-list", new { orderId = run.OrderId });
        // DistributeCount is a running total per order: 8, then 8 + 6.5 = 14.5; PcNumber below is
        // the scheduled 20.
        Assert.Equal(new[] { 8m, 14.5m }, page.Items.Select(i => i.DistributeCount));
        Assert.Equal(("B2", "C30", "车间1", 20m), (page.Items[1].BatchNum, page.Items[1].ConcreteLabel, page.Items[1].ShopFloorName, page.Items[1].PcNumber));
        var sclNumber = page.Items[0].SclNumber;
        // The receipt number is "SC", eight digits, then the scheduling id padded to six digits,
        // e.g. id 42 ends in "000042"; both receipts of the run share it.
        Assert.Matches($@"^SC\d{{8}}{run.SchedulingId:D6}$", sclNumber);
        Assert.Equal(sclNumber, page.Items[1].SclNumber);
        // A second run's dispatch is added so the search by receipt number has a row it must leave
        // out.
        await client.DispatchAsync(await _factory.SeedRunAsync(), "B3", 1);
        var byNumber = await client.PostAsync<PagedList<PageDeliveryReceiptItemResponse>>("/api/ship-lots-table/get-delivery-receipt-page-list", new { sclNumber });
        Assert.Equal(new[] { "B1", "B2" }, byNumber.Items.Select(i => i.BatchNum));
        var second = await client.PostAsync<PagedList<PageDeliveryReceiptItemResponse>>("/api/ship-lots-table/get-delivery-receipt-page-list", new { orderId = run.OrderId, pageIndex = 2, pageSize = 1 });
        // Page 2 of size 1 still shows 14.5, so the running total covers earlier rows that are off
        // the page.
        Assert.Equal(14.5m, Assert.Single(second.Items).DistributeCount);
        // A start date of tomorrow must exclude all of today's dispatches.
        var later = await client.PostAsync<PagedList<PageDeliveryReceiptItemResponse>>("/api/ship-lots-table/get-delivery-receipt-page-list", new { orderId = run.OrderId, startDate = DateTime.Today.AddDays(1) });
        Assert.Empty(later.Items);
    }

    [Fact]
    public async Task Delivery_receipt_file_is_a_pdf_of_the_order_and_other_formats_are_refused()
    {
        var run = await _factory.SeedRunAsync();
        var client = _factory.User();
        await client.DispatchAsync(run, "B1", 8, isChangeStatus: true);

        // Posted raw rather than through PostAsync, which would try to read the answer as JSON, so
        // headers and bytes can be checked.
        var response = await client.PostAsJsonAsync("/api/ship-lots-table/get-file-path", new { id = run.OrderId, section = "一标段" });
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        Assert.Equal("application/pdf", response.Content.Headers.ContentType?.MediaType);
        // Latin1 maps each byte to one character, so the raw bytes can be searched as text for the
        // "%PDF" header and the order code.
        var pdf = Encoding.Latin1.GetString(await response.Content.ReadAsByteArrayAsync());
        Assert.StartsWith("%PDF", pdf);
        Assert.Contains(run.OrderCode, pdf);
        // The receipt number is matched in PdfPig's extracted page text instead of in the raw
        // bytes.
        using var document = UglyToad.PdfPig.PdfDocument.Open(await response.Content.ReadAsByteArrayAsync());
        Assert.Matches($@"SC\d{{8}}{run.SchedulingId:D6}", string.Concat(document.GetPages().Select(p => p.Text)));

        // Any format other than pdf is refused with a 400 whose message mentions "pdf".
        Assert.Contains("pdf", await client.PostFailsAsync("/api/ship-lots-table/get-file-path", new { id = run.OrderId, format = "xlsx" }));
    }

    [Fact]
    public async Task ShipLotsTable_client_sets_syncs_lists_gets_and_deletes_over_http()
    {
        // The client comes from the app's own container; its requests reach the in-memory host
        // through the handler the factory installed.
        var remote = _factory.Services.GetRequiredService<IShipLotsTableClient>();
        Assert.True(await remote.SetAsync(new SetShipLotsTableRequest { Id = 7001, CarMessageId = 77, CarMessage = "鲁B1", DistributeNumber = 3 }));
        // Sync with the same Id 7001 must update the lot set just before (鲁B1 to 鲁B2, 3 to 4),
        // leaving a single row for vehicle 77.
        Assert.True(await remote.SyncAsync(new SyncRequest<SetShipLotsTableRequest> { Items = [new() { Id = 7001, CarMessageId = 77, CarMessage = "鲁B2", DistributeNumber = 4 }] }));
        var lot = Assert.Single(await remote.GetListAsync(new ShipLotsTableRequest { CarMessageId = 77 }));
        Assert.Equal(("鲁B2", 4m), (lot.CarMessage, (await remote.GetAsync(new KeyShipLotsTableRequest { Id = 7001 })).DistributeNumber));
        Assert.True(await remote.DeleteAsync(new KeyShipLotsTableRequest { Id = 7001 }));
        // After the delete, paging with an order code no run has returns no rows.
        Assert.Empty((await remote.PageAsync(new PageShipLotsTableRequest { OrderCode = "none" })).Items);
    }
}
