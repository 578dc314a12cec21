// Sets and pages a workshop through IShopFloorInformationClient, publishes cbp.shop-floor-information.set through CAP
// on the service's database, then reads that workshop back. Run against the running service (see README).
using DotNetCore.CAP;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using RenneVik.Cap;
using RenneVik.CBP;
using RenneVik.CBP.Client;
using RenneVik.CBP.Request;
using RenneVik.Client;

var builder = Host.CreateApplicationBuilder(args);
// When ConnectionStrings:Cbp is not configured, a local PostgreSQL database is assumed. The CAP
// setup below must point at the same database the service uses, or the published message never
// reaches its subscriber.
var connectionString = builder.Configuration["ConnectionStrings:Cbp"] ?? "Host=localhost;Port=5432;Database=cbp;Username=postgres;Password=postgres";
// The ??= operator keeps any configured address and fills in the local one only when the key is
// missing.
builder.Configuration["RemoteServices:cbp"] ??= "http://127.0.0.1:5080/";
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.Services.AddRemoteClients(Constant.Module, typeof(IShopFloorInformationClient).Assembly);
builder.Services.AddCap(o =>
{
    o.UsePostgreSql(connectionString);
    o.UsePostgreSqlNotify(connectionString);
});
using var host = builder.Build();
await host.StartAsync();

var client = host.Services.GetRequiredService<IShopFloorInformationClient>();
// The HHmmss suffix tells runs apart, e.g. a run at 14:03:07 gets the suffix 140307. Two runs in
// the same second would share a name, and Single below would then throw.
var name = "示例车间" + DateTime.Now.ToString("HHmmss");
await client.SetAsync(new SetShopFloorInformationRequest { Name = name, ImageUrls = ["a.png"], ProductionCapacity = 120, Type = 1 });
var page = await client.PageAsync(new PageShopFloorInformationRequest { PageSize = 1000 });
var set = page.Items.Single(i => i.Name == name);
Console.WriteLine($"client: {set.Id} {set.Name} capacity {set.ProductionCapacity} type {set.Type} (total {page.TotalCount})");

await host.Services.GetRequiredService<ICapPublisher>().PublishAsync("cbp.shop-floor-information.set",
    new SetShopFloorInformationRequest { Name = name + "-event", ProductionCapacity = 60, Type = 2 });
// The service handles the event asynchronously, so the list is polled up to 50 times at 200 ms,
// about 10 seconds in all. If nothing appears, the loop ends without output.
for (var i = 0; i < 50; i++)
{
    var published = (await client.GetListAsync(new ListShopFloorInformationRequest())).FirstOrDefault(s => s.Name == name + "-event");
    if (published != null)
    {
        Console.WriteLine($"event: {published.Id} {published.Name} capacity {published.ProductionCapacity} type {published.Type}");
        break;
    }
    await Task.Delay(200);
}
await host.StopAsync();
