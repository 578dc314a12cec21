/*
 * Drives order pick-up, review, revoke, overload, replenishment and messaging through the HTTP
 * API, and also exercises the CAP subscribers and the typed clients. OrdersFactory adds a logger
 * provider that queues every formatted log line. Messages go out asynchronously, so
 * MessageLoggedAsync polls that queue for the line a sent message writes. Each test uses its own
 * user id, which keeps its orders apart from the others sharing the fixture, and PickUpAsync reads
 * the new order back as the first row of /api/orders/page.
 */
using System.Collections.Concurrent;
using DotNetCore.CAP;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using RenneVik.CBP.Client;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Request;

namespace RenneVik.CBP.Tests;

/// <summary>The service with its log kept, to see what the message stand-in receives.</summary>
public class OrdersFactory : CbpFactory
{
    /// <summary>
    /// One sink per factory. Tests read its queue through Lines.
    /// </summary>
    private readonly Sink _sink = new();

    public ConcurrentQueue<string> Lines => _sink.Lines;

    /// <summary>
    /// Applies the base configuration first. AddProvider then adds the sink alongside the providers
    /// already registered rather than replacing them.
    /// </summary>
    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        base.ConfigureWebHost(builder);
        builder.ConfigureLogging(l => l.AddProvider(_sink));
    }

    /// <summary>
    /// Serves as both provider and logger. Every category gets this same instance and every level
    /// is enabled, so each log call enqueues its formatted text into one thread-safe queue.
    /// </summary>
    private class Sink : ILoggerProvider, ILogger
    {
        public ConcurrentQueue<string> Lines { get; } = new();
        public ILogger CreateLogger(string categoryName) => this;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter) => Lines.Enqueue(formatter(state, exception));
        public bool IsEnabled(LogLevel logLevel) => true;
        /// <summary>
        /// Scopes are not tracked; the null return means no scope object is handed out.
        /// </summary>
        public IDisposable BeginScope<TState>(TState state) => null;
        public void Dispose() { }
    }
}

public class OrdersTests : IClassFixture<OrdersFactory>
{
    private readonly OrdersFactory _factory;

    public OrdersTests(OrdersFactory factory) => _factory = factory;

    /// <summary>
    /// Tries check up to 50 times. The loop step awaits a 100 ms delay after each miss, so it gives
    /// up after about 5 s and returns false instead of throwing, leaving the caller to assert.
    /// </summary>
    private static async Task<bool> UntilAsync(Func<Task<bool>> check)
    {
        for (var i = 0; i < 50; i++, await Task.Delay(100))
        {
            if (await check()) return true;
        }
        return false;
    }

    /// <summary>
    /// A line matches only when it starts with the prefix for that user id and contains the
    /// fragment. The same order code sent to two users is therefore checked separately.
    /// </summary>
    private Task<bool> MessageLoggedAsync(long userId, string part)
        => UntilAsync(() => Task.FromResult(_factory.Lines.Any(l => l.StartsWith($"message.send to user {userId}:") && l.Contains(part))));

    /// <summary>Picks up as the client's user (sample budgets: location 11 item 101 = 100, 11/103 = 60, 12/101 = 40, 12/102 = 30) and returns the new order.</summary>
    private static async Task<OrdersItemResponse> PickUpAsync(HttpClient client, long location, long item, decimal number, bool isNotAudit = false)
    {
        await client.PostAsync<bool>("/api/orders/pick-up", new { tableItemId = item, tableNumber = number, tableUseLocationId = location, concreteLabelId = 1, productionStirPlantId = 1, isNotAudit });
        var page = await client.PostAsync<PagedList<OrdersItemResponse>>("/api/orders/page", new { sourceType = 1, pageSize = 1 });
        return page.Items[0];
    }

    /// <summary>
    /// Returns the order's status history as status numbers in the order the endpoint returns them.
    /// The order id goes in Value, and Text is 1.
    /// </summary>
    private static async Task<int[]> StatesLoggedAsync(HttpClient client, long orderId)
        => (await client.PostAsync<List<StatusChangeLogsResponse>>("/api/status-change-logs/get-list-by-order-id", new { value = orderId, text = 1 })).Select(l => l.Status).ToArray();

    [Fact]
    public async Task PickUp_over_budget_then_approval_then_revoke_of_scheduled_is_refused()
    {
        var client = _factory.User(51, "张三");
        var manager = _factory.User(2, "王经理");
        // 120 against the budget of 100 for location 11, item 101 gives an overload of 20, and the
        // order starts in review as state 1.
        var order = await PickUpAsync(client, 11, 101, 120);
        Assert.Equal((1, 20m, "审核中"), (order.TableState, order.OverloadNumber, order.TableStateName));
        Assert.StartsWith("TL", order.OrderCode);

        // Approval moves the order to state 2, records the approving manager as receiver, and
        // triggers a message to user 3.
        await manager.PostAsync<bool>("/api/orders/set-production-change-status-by-id", new[] { new { id = order.Id, stirPlantId = 1, projectName = "一号站" } });
        var approved = await client.PostAsync<OrdersResponse>("/api/orders/get", new { id = order.Id });
        Assert.Equal((2, 1L, 2L, "王经理"), (approved.TableState, approved.VerifyStatus, approved.ReceiverId, approved.ReceiverName));
        Assert.True(await MessageLoggedAsync(3, $"title=搅拌站收到新的混凝土需求, orderCode={order.OrderCode}"));

        // Scheduling (another service) moves it on; here through the status log service.
        await manager.PostAsync<bool>("/api/status-change-logs/add-status-change-logs?ischange=true", new { id = order.Id, status = 3, messageStr = "排产", createName = "王经理", sourceType = 1 });
        // Once the order is in production, the revoke is refused and the error text names the
        // state. The log then reads 1, 2, 3.
        Assert.Contains("生产中", await client.PostFailsAsync($"/api/orders/set-revoke?requestId={order.Id}"));
        Assert.Equal(new[] { 1, 2, 3 }, await StatesLoggedAsync(client, order.Id));
    }

    [Fact]
    public async Task Production_manager_changes_the_number_with_a_log()
    {
        var client = _factory.User(52);
        var order = await PickUpAsync(client, 12, 102, 10);
        // oldTableNumber is sent as 0, yet the change log records the real previous value of 10.
        await client.PostAsync<bool>("/api/orders/set-production-change-number-by-id", new[] { new { id = order.Id, tableNumber = 12, oldTableNumber = 0 } });
        Assert.Equal(12, (await client.PostAsync<OrdersResponse>("/api/orders/get", new { id = order.Id })).TableNumber);
        var log = Assert.Single(await client.PostAsync<List<ChangeNumberLogsItemResponse>>("/api/change-number-logs/get-list"), l => l.OrderId == order.Id);
        Assert.Equal(10, log.OldNumber);
    }

    [Fact]
    public async Task Replenishment_clears_the_overload()
    {
        var client = _factory.User(53, "李四");
        // 80 against the budget of 60 for location 11, item 103 gives an overload of 20. IsStandby
        // starts false.
        var order = await PickUpAsync(client, 11, 103, 80);
        Assert.Equal((20m, false), (order.OverloadNumber, order.IsStandby));
        // A replenishment of 20 covers the overload and sets IsStandby.
        await client.PostAsync<bool>("/api/excess-replenish/add-excess-replenish", new { id = order.Id, orderNumber = 20, notes = "补单" });
        Assert.True((await client.PostAsync<OrdersResponse>("/api/orders/get", new { id = order.Id })).IsStandby);
        var row = Assert.Single(await client.PostAsync<List<ExcessReplenishItemResponse>>("/api/excess-replenish/get-list-by-order-id-s", new[] { order.Id }));
        Assert.Equal((20m, 53L, "李四"), (row.OrderNumber, row.ApplicantId, row.ApplicantName));
        // Replenishing an order id that does not exist fails.
        await client.PostFailsAsync("/api/excess-replenish/add-excess-replenish", new { id = 98765, orderNumber = 1 });
    }

    [Fact]
    public async Task Overload_counts_earlier_orders_that_are_not_refused_or_revoked()
    {
        var client = _factory.User(54);
        // The budget for location 12, item 101 is 40. The first 30 stays within it, and the second
        // brings the total to 60, which is 20 over.
        var first = await PickUpAsync(client, 12, 101, 30);
        var second = await PickUpAsync(client, 12, 101, 30);
        Assert.Equal((0m, 20m), (first.OverloadNumber, second.OverloadNumber));
        await client.PostAsync<bool>("/api/orders/refuse-order", new[] { second.Id });
        // The refused second order no longer counts: 30 + 15 = 45, which is 5 over.
        Assert.Equal(5m, (await PickUpAsync(client, 12, 101, 15)).OverloadNumber);
        await client.PostAsync<bool>($"/api/orders/set-revoke?requestId={first.Id}");
        // Once the first order is revoked, only the third counts: 15 + 25 = 40, exactly the
        // budget, so the overload is 0.
        Assert.Equal(0m, (await PickUpAsync(client, 12, 101, 25)).OverloadNumber);
    }

    [Fact]
    public async Task Revoke_only_from_auditing_or_to_schedule_and_each_change_is_logged()
    {
        var client = _factory.User(55);
        // isNotAudit skips review, so the order is in state 2 with VerifyStatus 1 straight away.
        var order = await PickUpAsync(client, 11, 101, 1, isNotAudit: true);
        Assert.Equal((2, 1L), (order.TableState, order.VerifyStatus));
        await client.PostAsync<bool>($"/api/orders/set-revoke?requestId={order.Id}");
        // The revoke logs 7 after 2. Revoking the same order a second time, or revoking an unknown
        // id, both fail.
        Assert.Equal(new[] { 2, 7 }, await StatesLoggedAsync(client, order.Id));
        await client.PostFailsAsync($"/api/orders/set-revoke?requestId={order.Id}");
        await client.PostFailsAsync("/api/orders/set-revoke?requestId=98765");

        var refused = await PickUpAsync(client, 11, 101, 1);
        await client.PostAsync<bool>("/api/orders/refuse-order", new[] { refused.Id });
        // A refused order cannot be revoked, and its log stays at 1, 6.
        await client.PostFailsAsync($"/api/orders/set-revoke?requestId={refused.Id}");
        Assert.Equal(new[] { 1, 6 }, await StatesLoggedAsync(client, refused.Id));
    }

    [Fact]
    public async Task Messages_reach_the_message_stand_in()
    {
        var client = _factory.User(56, "赵六");
        var order = await PickUpAsync(client, 12, 102, 1);
        // A pick-up notifies both user 2 and user 3.
        Assert.True(await MessageLoggedAsync(2, $"title=发起提料, orderCode={order.OrderCode}"));
        Assert.True(await MessageLoggedAsync(3, $"orderCode={order.OrderCode}"));

        // Publishing on the CAP topic reaches the delivery-message subscriber directly. Text
        // becomes the message content, and the order id becomes its query.
        await _factory.Services.GetRequiredService<ICapPublisher>().PublishAsync("cbp.orders.send-delivery-message", new ValueText<long> { Value = order.Id, Text = "第1车 8m³" });
        Assert.True(await MessageLoggedAsync(56, $"content=第1车 8m³; query orderId={order.Id}"));
        // The scheduled message for an unknown order id fails.
        await client.PostFailsAsync("/api/orders/send-scheduled-message?id=98765");
    }

    [Fact]
    public async Task Subscribers_store_and_clients_read_and_delete()
    {
        var publisher = _factory.Services.GetRequiredService<ICapPublisher>();
        // Publishes order 700 and replenishment 800 for it. The subscribers store them
        // asynchronously, so the check below polls both clients until both appear.
        await publisher.PublishAsync("cbp.orders.set", new SetOrdersRequest { Id = 700, TableItemName = "事件混凝土", TableNumber = 5 });
        await publisher.PublishAsync("cbp.excess-replenish.sync", new SyncRequest<SetExcessReplenishRequest> { Items = [new() { Id = 800, OrderId = 700, ApplicantName = "事件" }] });
        var orders = _factory.Services.GetRequiredService<IOrdersClient>();
        var replenishes = _factory.Services.GetRequiredService<IExcessReplenishClient>();
        Assert.True(await UntilAsync(async () => (await orders.GetListAsync(new ListOrdersRequest())).Any(o => o.Id == 700)
            && (await replenishes.PageAsync(new PageExcessReplenishRequest())).Items.Any(r => r.Id == 800)));
        // Set overwrites the stored order, including a fractional quantity of 0.5.
        Assert.True(await orders.SetAsync(new SetOrdersRequest { Id = 700, TableItemName = "事件混凝土", TableNumber = 0.5m }));
        var got = await orders.GetAsync(new KeyOrdersRequest { Id = 700 });
        Assert.Equal(("事件混凝土", 0.5m), (got.TableItemName, got.TableNumber));
        // The replenishment's OrderId of 700 comes back as ParentId.
        Assert.Equal(700, (await replenishes.GetAsync(new KeyExcessReplenishRequest { Id = 800 })).ParentId);
        Assert.True(await orders.DeleteAsync(new KeyOrdersRequest { Id = 700 }));
    }
}
