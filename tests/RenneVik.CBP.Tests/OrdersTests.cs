using RenneVik.CBP.Response;
using RenneVik.Request;

namespace RenneVik.CBP.Tests;

public class OrdersTests : IClassFixture<CbpFactory>
{
    private readonly CbpFactory _factory;

    public OrdersTests(CbpFactory factory) => _factory = factory;

    /// <summary>Picks up as the client's user (sample budgets: location 11 item 101 = 100, 11/103 = 60, 12/101 = 40, 12/102 = 30) and returns the new order.</summary>
    private static async Task<OrdersItemResponse> PickUpAsync(HttpClient client, long location, long item, decimal number, bool isNotAudit = false)
    {
        await client.PostAsync<bool>("/api/orders/pick-up", new { tableItemId = item, tableNumber = number, tableUseLocationId = location, concreteLabelId = 1, productionStirPlantId = 3, isNotAudit });
        var page = await client.PostAsync<PagedList<OrdersItemResponse>>("/api/orders/page", new { sourceType = 1, pageSize = 1 });
        return page.Items[0];
    }

    private static async Task<int[]> StatesLoggedAsync(HttpClient client, long orderId)
        => (await client.PostAsync<List<StatusChangeLogsResponse>>("/api/status-change-logs/get-list-by-order-id", new { value = orderId, text = 1 })).Select(l => l.Status).ToArray();

    [Fact]
    public async Task PickUp_over_budget_then_approval_then_revoke_of_scheduled_is_refused()
    {
        var client = _factory.User(51, "张三");
        var manager = _factory.User(2, "王经理");
        var order = await PickUpAsync(client, 11, 101, 120);
        Assert.Equal((1, 20m, "审核中"), (order.TableState, order.OverloadNumber, order.TableStateName));
        Assert.StartsWith("TL", order.OrderCode);

        await manager.PostAsync<bool>("/api/orders/set-production-change-status-by-id", new[] { new { id = order.Id, stirPlantId = 3, projectName = "一号站" } });
        var approved = await client.PostAsync<OrdersResponse>("/api/orders/get", new { id = order.Id });
        Assert.Equal((2, 1L, 2L, "王经理"), (approved.TableState, approved.VerifyStatus, approved.ReceiverId, approved.ReceiverName));

        // Scheduling (another service) moves it on; here through the status log service.
        await manager.PostAsync<bool>("/api/status-change-logs/add-status-change-logs?ischange=true", new { id = order.Id, status = 3, messageStr = "排产", createName = "王经理", sourceType = 1 });
        Assert.Contains("生产中", await client.PostFailsAsync($"/api/orders/set-revoke?requestId={order.Id}"));
        Assert.Equal(new[] { 1, 2, 3 }, await StatesLoggedAsync(client, order.Id));
    }

    [Fact]
    public async Task Production_manager_changes_the_number_with_a_log()
    {
        var client = _factory.User(52);
        var order = await PickUpAsync(client, 12, 102, 10);
        await client.PostAsync<bool>("/api/orders/set-production-change-number-by-id", new[] { new { id = order.Id, tableNumber = 12, oldTableNumber = 0 } });
        Assert.Equal(12, (await client.PostAsync<OrdersResponse>("/api/orders/get", new { id = order.Id })).TableNumber);
        var log = Assert.Single(await client.PostAsync<List<ChangeNumberLogsItemResponse>>("/api/change-number-logs/get-list"), l => l.OrderId == order.Id);
        Assert.Equal(10, log.OldNumber);
    }

    [Fact]
    public async Task Replenishment_clears_the_overload()
    {
        var client = _factory.User(53, "李四");
        var order = await PickUpAsync(client, 11, 103, 80);
        Assert.Equal((20m, false), (order.OverloadNumber, order.IsStandby));
        await client.PostAsync<bool>("/api/excess-replenish/add-excess-replenish", new { id = order.Id, orderNumber = 20, notes = "补单" });
        Assert.True((await client.PostAsync<OrdersResponse>("/api/orders/get", new { id = order.Id })).IsStandby);
        var row = Assert.Single(await client.PostAsync<List<ExcessReplenishItemResponse>>("/api/excess-replenish/get-list-by-order-id-s", new[] { order.Id }));
        Assert.Equal((20m, 53L, "李四"), (row.OrderNumber, row.ApplicantId, row.ApplicantName));
        await client.PostFailsAsync("/api/excess-replenish/add-excess-replenish", new { id = 98765, orderNumber = 1 });
    }

    [Fact]
    public async Task Overload_counts_earlier_orders_that_are_not_refused_or_revoked()
    {
        var client = _factory.User(54);
        var first = await PickUpAsync(client, 12, 101, 30);
        var second = await PickUpAsync(client, 12, 101, 30);
        Assert.Equal((0m, 20m), (first.OverloadNumber, second.OverloadNumber));
        await client.PostAsync<bool>("/api/orders/refuse-order", new[] { second.Id });
        Assert.Equal(5m, (await PickUpAsync(client, 12, 101, 15)).OverloadNumber);
        await client.PostAsync<bool>($"/api/orders/set-revoke?requestId={first.Id}");
        Assert.Equal(0m, (await PickUpAsync(client, 12, 101, 25)).OverloadNumber);
    }

    [Fact]
    public async Task Revoke_only_from_auditing_or_to_schedule_and_each_change_is_logged()
    {
        var client = _factory.User(55);
        var order = await PickUpAsync(client, 11, 101, 1, isNotAudit: true);
        Assert.Equal((2, 1L), (order.TableState, order.VerifyStatus));
        await client.PostAsync<bool>($"/api/orders/set-revoke?requestId={order.Id}");
        Assert.Equal(new[] { 2, 7 }, await StatesLoggedAsync(client, order.Id));
        await client.PostFailsAsync($"/api/orders/set-revoke?requestId={order.Id}");
        await client.PostFailsAsync("/api/orders/set-revoke?requestId=98765");

        var refused = await PickUpAsync(client, 11, 101, 1);
        await client.PostAsync<bool>("/api/orders/refuse-order", new[] { refused.Id });
        await client.PostFailsAsync($"/api/orders/set-revoke?requestId={refused.Id}");
        Assert.Equal(new[] { 1, 6 }, await StatesLoggedAsync(client, refused.Id));
    }
}
