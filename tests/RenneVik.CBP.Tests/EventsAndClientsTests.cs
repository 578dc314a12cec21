/*
 * Checks two ways workshop data reaches the app besides its own routes. One is a CAP message
 * published in-process; it is stored asynchronously, so the test polls the page route for it. The
 * other is the typed workshop client, whose HTTP calls the factory sends back into the test
 * server.
 */
using DotNetCore.CAP;
using Microsoft.Extensions.DependencyInjection;
using RenneVik.CBP.Client;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Request;

namespace RenneVik.CBP.Tests;

public class EventsAndClientsTests : IClassFixture<CbpFactory>
{
    private readonly CbpFactory _factory;

    public EventsAndClientsTests(CbpFactory factory) => _factory = factory;

    [Fact]
    public async Task Published_set_event_stores_the_workshop()
    {
        var client = _factory.User();
        await _factory.Services.GetRequiredService<ICapPublisher>().PublishAsync("cbp.shop-floor-information.set",
            new SetShopFloorInformationRequest { Id = 500, Name = "事件车间", ImageUrls = ["e.png"], Type = 2 });
        ShopFloorInformationItemResponse stored = null;
        // Polls every 100 ms for up to 200 tries, about 20 seconds, until the subscriber has
        // stored Id 500. On timeout stored stays null, and the first assert fails on a null name
        // instead of throwing.
        for (var i = 0; i < 200 && stored == null; i++)
        {
            await Task.Delay(100);
            stored = (await client.PostAsync<PagedList<ShopFloorInformationItemResponse>>("/api/shop-floor-information/page", new { })).Items.FirstOrDefault(s => s.Id == 500);
        }
        Assert.Equal("事件车间", stored?.Name);
        Assert.Equal(new[] { "e.png" }, stored.ImageUrls);
    }

    [Fact]
    public async Task ShopFloor_client_sets_pages_gets_and_deletes_over_http()
    {
        var client = _factory.Services.GetRequiredService<IShopFloorInformationClient>();
        Assert.True(await client.SetAsync(new SetShopFloorInformationRequest { Name = "客户端车间", ProductionCapacity = 50, Type = 1 }));
        var page = await client.PageAsync(new PageShopFloorInformationRequest());
        // Picked out by name, because other tests in this class add workshops to the same
        // database.
        var item = Assert.Single(page.Items, i => i.Name == "客户端车间");
        Assert.Equal(50, (await client.GetAsync(new KeyShopFloorInformationRequest { Id = item.Id })).ProductionCapacity);
        Assert.True(await client.DeleteAsync(new KeyShopFloorInformationRequest { Id = item.Id }));
        // After the delete the workshop must be absent from the unpaged list as well.
        Assert.DoesNotContain(await client.GetListAsync(new ListShopFloorInformationRequest()), i => i.Id == item.Id);
    }
}
