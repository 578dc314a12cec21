/*
 * Tests material ratios and their details through the routes, CAP events and typed clients. It
 * also tests the concrete-item routes, which combine warehouse stock and budgets with the amounts
 * locked by orders. Detail builds an anonymous detail body. SeedOrdersAsync writes orders straight
 * into the database, in states and amounts the routes could not set up directly. The class shares
 * one database, so rows are picked by name, id or item.
 */
using DotNetCore.CAP;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using RenneVik.CBP.Client;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Request;

namespace RenneVik.CBP.Tests;

public class MaterialRatioTests : IClassFixture<CbpFactory>
{
    private readonly CbpFactory _factory;

    public MaterialRatioTests(CbpFactory factory) => _factory = factory;

    /// <summary>
    /// The item id doubles as code and name suffix, e.g. Detail(201, 0.3m, 3, 7) gives code 201,
    /// name "料201" and types [3, 7]; with no types the array is empty.
    /// </summary>
    private static object Detail(long itemId, decimal number, params long[] types)
        => new { tableItemId = itemId, tableItemCode = itemId, tableItemName = "料" + itemId, unit = "t", number, materialTypeIdObjs = types, type = 1 };

    private async Task SeedOrdersAsync(params Orders[] orders)
    {
        using var scope = _factory.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<CbpDbContext>();
        db.Orders.AddRange(orders);
        await db.SaveChangesAsync();
    }

    [Fact]
    public async Task Ratio_prepared_with_details_reads_back_and_preparing_again_replaces_details()
    {
        // An order for label 501 with no ratio, used to check that preparing a ratio for that
        // label writes the ratio id into RatioPlan.
        await SeedOrdersAsync(new Orders { TableItemId = 999, ConcreteLabelId = 501, TableState = 1 });
        // User 3 in project 9, so the stored ProjectId is expected to come from the X-Project-Id
        // header.
        var client = _factory.User(3, projectId: 9);
        var header = new { name = "C30配比", standardQuantitiy = 1.5m, concreteLabelId = 501, concreteLabel = "C30", concreteName = "商品混凝土" };
        Assert.True(await client.PostAsync<bool>("/api/material-ratio/add-material-ratio",
            new { header.name, header.standardQuantitiy, header.concreteLabelId, header.concreteLabel, header.concreteName, setMaterialRatioDetailRequestList = new[] { Detail(201, 0.3m, 3, 7), Detail(202, 0.7m) } }));

        var ratio = Assert.Single(await client.PostAsync<List<PageMaterialRatioResponse>>("/api/material-ratio/get-page-list", new { }), r => r.Name == "C30配比");
        Assert.Equal(9, ratio.ProjectId);
        Assert.Equal(new long[] { 201, 202 }, ratio.detail.Select(d => d.TableItemId));
        // Every detail carries its ratio's id as HostId and the header's standard quantity, 1.5.
        Assert.All(ratio.detail, d => Assert.Equal((ratio.Id, 1.5m), (d.HostId, d.StandardQuantitiy)));
        Assert.Equal(new long[] { 3, 7 }, ratio.detail.First().MaterialTypeIdObjs);
        Assert.Empty(ratio.detail.Last().MaterialTypeIdObjs);
        using (var scope = _factory.Services.CreateScope())
        {
            // A fresh scope reads the order from the database directly, since no route is used for
            // this check.
            Assert.Equal(ratio.Id, (await scope.ServiceProvider.GetRequiredService<CbpDbContext>().Orders.SingleAsync(o => o.ConcreteLabelId == 501)).RatioPlan);
        }

        // 再次制备：明细被替换而不是追加
        Assert.True(await client.PostAsync<bool>("/api/material-ratio/add-material-ratio",
            new { id = ratio.Id, header.name, standardQuantitiy = 2.5m, header.concreteLabelId, header.concreteLabel, setMaterialRatioDetailRequestList = new[] { Detail(203, 1m) } }));
        var details = await client.PostAsync<List<MaterialRatioDetailItemResponse>>($"/api/material-ratio-detail/get-list-by-host-id?hostId={ratio.Id}");
        // The item code was posted as a number but reads back as the string "203".
        Assert.Equal((203L, "203", 2.5m), (Assert.Single(details).TableItemId, details[0].TableItemCode, details[0].StandardQuantitiy));
        Assert.Equal(2.5m, (await client.PostAsync<MaterialRatioResponse>("/api/material-ratio/get", new { id = ratio.Id })).StandardQuantitiy);

        Assert.True(await client.PostAsync<bool>("/api/material-ratio/set-status", new { id = ratio.Id, isDisabled = true }));
        var listed = Assert.Single(await client.PostAsync<List<MaterialRatioItemResponse>>("/api/material-ratio/get-list", new { id = ratio.Id }));
        Assert.Equal((true, 2.5m), (listed.IsDisabled, listed.StandardQuantitiy));

        // 删除主表连同明细
        Assert.True(await client.PostAsync<bool>("/api/material-ratio/delete", new { id = ratio.Id }));
        // Deleting the ratio must remove its details too; a later set-status on the gone id
        // answers false.
        Assert.Empty(await client.PostAsync<List<MaterialRatioDetailItemResponse>>($"/api/material-ratio-detail/get-list-by-host-id?hostId={ratio.Id}"));
        Assert.False(await client.PostAsync<bool>("/api/material-ratio/set-status", new { id = ratio.Id, isDisabled = false }));
    }

    [Fact]
    public async Task Concrete_items_carry_locks_of_open_orders_only_and_the_stock_left()
    {
        // Every seeded order is for item 101; only the state, applicant, amount and delivered
        // amount vary.
        Orders Order(int state, long applicantId, decimal number, decimal delivered = 0)
            => new() { TableItemId = 101, TableState = state, ApplicantId = applicantId, Applicant = "申请人" + applicantId, TableNumber = number, DeliveredNumber = delivered };
        // The expected figures below count only states 1 to 4 as locks, each for its undelivered
        // part: 10 + 30 + (20 − 5) + 8 = 63. States 5 to 7 lock nothing.
        await SeedOrdersAsync(Order(1, 1, 10), Order(2, 1, 30), Order(4, 1, 20, 5), Order(3, 2, 8),
            Order(5, 2, 40, 40), Order(6, 1, 100), Order(7, 2, 100));
        var client = _factory.User();

        // The raw body is checked for the camelCase key "lockInventory" to pin the name sent over
        // the wire.
        var response = await client.PostAsync("/api/material-ratio/get-concrete-items?label=C30", null);
        Assert.Contains("\"lockInventory\"", await response.Content.ReadAsStringAsync());
        var items = await client.PostAsync<List<ConcretesItemResponse>>("/api/material-ratio/get-concrete-items?label=C30");
        Assert.Equal(new long[] { 101, 102 }, items.Select(i => i.Id));
        var item = items[0];
        // UsedNumber is stock minus locks, 500 − 63 = 437. YSYNumber 45 matches the delivered
        // amounts, 5 + 40.
        Assert.Equal((500m, 63m, 437m, 45m), (item.StockNumber, item.LockNumber, item.UsedNumber, item.YSYNumber));
        // Locks are also summed per applicant: 申请人1 10 + 30 + 15 = 55, 申请人2 8.
        Assert.Equal(new[] { ("申请人1", 55m), ("申请人2", 8m) }, item.LockInventory.OrderBy(l => l.UserName).Select(l => (l.UserName, l.Number)));
        // Item 102 has no orders, so nothing is locked and its UsedNumber equals its whole stock.
        Assert.Equal((0m, 200m), (items[1].LockNumber, items[1].UsedNumber));

        // 按配比取其标号的物料；分部分项只留有预算的物料
        await client.PostAsync<bool>("/api/material-ratio/set", new { name = "C40配比", concreteLabel = "C40" });
        var ratioId = (await client.PostAsync<List<MaterialRatioItemResponse>>("/api/material-ratio/get-list", new { })).Single(r => r.Name == "C40配比").Id;
        // With a ratio id, the items come from that ratio's label, C40, which here gives only item
        // 103.
        Assert.Equal(103, Assert.Single(await client.PostAsync<List<ConcretesItemResponse>>($"/api/material-ratio/get-concrete-items?materialRatioId={ratioId}")).Id);
        var parts = await client.PostAsync<List<ConcretesItemResponse>>("/api/material-ratio/get-parts-of-use-concrete-items");
        Assert.Equal(new long[] { 101, 102, 103 }, parts.Select(i => i.Id));
        // Budgets of item 101 per use location come back as (location id in Value, budget in
        // Text): (11, 100) and (12, 40).
        Assert.Equal(new[] { (11L, 100m), (12L, 40m) }, parts[0].BudgetMaterials.Select(b => (b.Value, b.Text)));
        // An unknown ratio id is refused with 400.
        await client.PostFailsAsync("/api/material-ratio/get-concrete-items?materialRatioId=98765");
    }

    [Fact]
    public async Task Published_ratio_and_details_are_stored_and_read_through_the_clients()
    {
        var publisher = _factory.Services.GetRequiredService<ICapPublisher>();
        // The ratio is published before its details; the detail is later expected to carry this
        // header's standard quantity, 3.
        await publisher.PublishAsync("cbp.material-ratio.set", new SetMaterialRatioRequest { Id = 700, Name = "事件配比", StandardQuantitiy = 3 });
        await publisher.PublishAsync("cbp.material-ratio-detail.sync", new SyncRequest<SetMaterialRatioDetailRequest>
        {
            Items = [new SetMaterialRatioDetailRequest { Id = 700, HostId = 700, TableItemId = 301, MaterialTypeIdObjs = [5] }]
        });
        var details = _factory.Services.GetRequiredService<IMaterialRatioDetailClient>();
        MaterialRatioDetailItemResponse detail = null;
        // Polls every 100 ms for up to 50 tries, about 5 seconds, until detail 700 appears through
        // the client; on timeout detail stays null and the next assert fails.
        for (var i = 0; i < 50 && detail == null; i++)
        {
            await Task.Delay(100);
            detail = (await details.GetListAsync(new ListMaterialRatioDetailRequest())).FirstOrDefault(d => d.Id == 700);
        }
        Assert.Equal((301L, 3m), (detail?.TableItemId, detail.StandardQuantitiy));
        Assert.Equal(new long[] { 5 }, detail.MaterialTypeIdObjs);
        Assert.Equal("事件配比", (await _factory.Services.GetRequiredService<IMaterialRatioClient>().GetAsync(new KeyMaterialRatioRequest { Id = 700 })).Name);
    }
}
