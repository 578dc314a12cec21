/*
 * Covers the plain routes for workshops and change-number logs: create, page, get, disable and
 * delete. It also covers refusals carrying a message, replaying rows with their own ids through
 * sync, and the TableNames conversions to and from strings. The class shares one database, so rows
 * are found by name or id.
 */
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Request;

namespace RenneVik.CBP.Tests;

public class FoundationTests : IClassFixture<CbpFactory>
{
    private readonly CbpFactory _factory;

    public FoundationTests(CbpFactory factory) => _factory = factory;

    [Fact]
    public async Task ShopFloor_set_page_get_disable_delete()
    {
        // Signed in as user 7 so the stored CreateBy can be checked against that id.
        var client = _factory.User(7);
        Assert.True(await client.PostAsync<bool>("/api/shop-floor-information/set", new { name = "一车间", imageUrls = new[] { "a.png", "b.png" }, productionCapacity = 80, type = 1 }));
        var page = await client.PostAsync<PagedList<ShopFloorInformationItemResponse>>("/api/shop-floor-information/page", new { });
        var item = Assert.Single(page.Items, i => i.Name == "一车间");
        Assert.Equal(new[] { "a.png", "b.png" }, item.ImageUrls);
        Assert.Equal(7, item.CreateBy);

        // set-disabled takes a list of ids as key and the flag as value.
        Assert.True(await client.PostAsync<bool>("/api/shop-floor-information/set-disabled", new { key = new[] { item.Id }, value = true }));
        Assert.True((await client.PostAsync<ShopFloorInformationResponse>("/api/shop-floor-information/get", new { id = item.Id })).IsDisabled);

        Assert.True(await client.PostAsync<bool>("/api/shop-floor-information/delete", new { id = item.Id }));
        // Deleting a row that is already gone answers false, not an error.
        Assert.False(await client.PostAsync<bool>("/api/shop-floor-information/delete", new { id = item.Id }));
    }

    [Fact]
    public async Task ShopFloor_set_without_name_is_refused_with_message()
    {
        // Posting without a name must be refused with a message naming 车间名称.
        var message = await _factory.User().PostFailsAsync("/api/shop-floor-information/set", new { type = 1 });
        Assert.Contains("车间名称", message);
    }

    [Fact]
    public async Task ChangeNumberLogs_set_updates_sync_replays_and_get_unknown_is_400()
    {
        var client = _factory.User();
        // Sync stores the log under its given Id 900; set with the same id then overwrites it, so
        // one row remains with "10->14".
        await client.PostAsync<bool>("/api/change-number-logs/sync", new { items = new[] { new { id = 900, orderId = 5, messageStr = "10->12", oldNumber = 10, sourceType = 1 } } });
        await client.PostAsync<bool>("/api/change-number-logs/set", new { id = 900, orderId = 5, messageStr = "10->14", oldNumber = 10, sourceType = 1 });
        var list = await client.PostAsync<List<ChangeNumberLogsItemResponse>>("/api/change-number-logs/get-list", new { });
        var log = Assert.Single(list, l => l.Id == 900);
        Assert.Equal("10->14", log.MessageStr);
        // pageSize 1 caps the page at one row.
        Assert.Single((await client.PostAsync<PagedList<ChangeNumberLogsItemResponse>>("/api/change-number-logs/page", new { pageSize = 1 })).Items);

        // An unknown id is expected to be refused with 400 and a message rather than return null.
        await client.PostFailsAsync("/api/change-number-logs/get", new { id = 12345 });
    }

    [Fact]
    public async Task Sync_under_the_next_unissued_id_leaves_later_inserts_working()
    {
        var client = _factory.User();
        // No id is given, so the database issues one; the test then reads it back.
        Assert.True(await client.PostAsync<bool>("/api/change-number-logs/set", new { orderId = 77, messageStr = "local" }));
        var last = Assert.Single(await client.PostAsync<List<ChangeNumberLogsItemResponse>>("/api/change-number-logs/get-list", new { }), l => l.OrderId == 77).Id;
        // Sync inserts a row under last + 1, the id the generator would hand out next. The
        // following set must still succeed, so issuing ids has to skip past the synced one instead
        // of colliding with it.
        Assert.True(await client.PostAsync<bool>("/api/change-number-logs/sync", new { items = new[] { new { id = last + 1, orderId = 78, messageStr = "replayed" } } }));
        Assert.True(await client.PostAsync<bool>("/api/change-number-logs/set", new { orderId = 79, messageStr = "local" }));
    }

    [Fact]
    public void TableNames_convert_from_and_to_strings_ignoring_case()
    {
        // Strings convert to TableNames implicitly and ignoring case; a known name such as
        // "orders" yields the very same Orders instance.
        TableNames fromLower = "orders";
        Assert.Same(TableNames.Orders, fromLower);
        Assert.Equal("Orders", (string)fromLower);
        TableNames other = "SomeTable";
        // An unknown name still yields a value, and two such values compare equal regardless of
        // case.
        Assert.True(other == (TableNames)"SOMETABLE");
        // A blank string converts to null, and a null TableNames converts back to the empty
        // string.
        Assert.Null((TableNames)" ");
        Assert.Equal(string.Empty, (string)(TableNames)null);
    }
}
