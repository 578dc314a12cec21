/*
 * Follows raw-material requisition lines from a dispatched batch through creation, approval,
 * refusal, workshop totals, the batch list and the usage report. Each test seeds its own run
 * through SeedRunAsync, dispatches a batch, and then asks /api/raw-material-rrequisition/add to
 * create the lines for the order. Approval results come back through CAP, so LinesAsync polls the
 * batch list until every line reaches the status the test waits for.
 */
using Microsoft.Extensions.DependencyInjection;
using RenneVik.CBP.Client;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Enums;
using RenneVik.Request;

namespace RenneVik.CBP.Tests;

public class RequisitionTests : IClassFixture<CbpFactory>
{
    private readonly CbpFactory _factory;

    public RequisitionTests(CbpFactory factory) => _factory = factory;

    /// <summary>
    /// Sends the run's schedulingId and an optional batchNum (null when not given) and unwraps the
    /// page. ContinueWith reads Result, so a failed post surfaces as an AggregateException.
    /// </summary>
    private Task<List<PageRawMaterialRrequisitionLevelResponse>> BatchesAsync(HttpClient client, Run run, string batchNum = null)
        => client.PostAsync<PagedList<PageRawMaterialRrequisitionLevelResponse>>("/api/production-batch/get-production-batch-page-list", new { schedulingId = run.SchedulingId, batchNum })
            .ContinueWith(t => t.Result.Items.ToList());

    /// <summary>Reads until every line of the run has the status (the approval answers through CAP).</summary>
    private async Task<List<PageRawMaterialRrequisitionItemResponse>> LinesAsync(HttpClient client, Run run, ApplyStatus status)
    {
        // Reads up to 61 times, 250 ms apart, which is about 15 s. On the last read it returns
        // whatever it has. An empty set counts as all matching, so the caller's assertions make
        // the final decision.
        for (var i = 0; ; i++)
        {
            var lines = (await BatchesAsync(client, run)).SelectMany(b => b.RawMaterials).ToList();
            if (lines.All(l => l.ApplicationStatus == status) || i == 60) return lines;
            await Task.Delay(250);
        }
    }

    [Fact]
    public async Task Dispatched_batch_gets_its_lines_the_approval_completes_them_and_the_workshop_sums_them()
    {
        var run = await _factory.SeedRunAsync(shopType: 1);
        var client = _factory.User(name: "领料员");
        await client.DispatchAsync(run, "B1", 4, isChangeStatus: true);

        // The first add creates the lines and returns true. A second add for the same order
        // returns false.
        Assert.True(await client.PostAsync<bool>($"/api/raw-material-rrequisition/add?orderId={run.OrderId}"));
        Assert.False(await client.PostAsync<bool>($"/api/raw-material-rrequisition/add?orderId={run.OrderId}"));
        var lines = await LinesAsync(client, run, ApplyStatus.Completed);
        Assert.All(lines, l => Assert.Equal((ApplyStatus.Completed, "领料员"), (l.ApplicationStatus, l.Applicant)));
        // The batch of 4 gives 1200 cement and 600 water, which is 300 and 150 per unit. This
        // matches the 300 water for a batch of 2 in the usage report test.
        Assert.Equal(new[] { ("水泥", 1200m), ("水", 600m) }, lines.Select(l => (l.RawMaterialName, l.RawMaterialNumber)));

        // The workshop totals per item equal the line quantities, keyed by item ids 201 and 202.
        var sums = await client.PostAsync<List<SumResponse>>("/api/raw-material-rrequisition/get-sum-item-number", new { id = run.ShopId });
        Assert.Equal(new[] { (201L, 1200m), (202L, 600m) }, sums.Select(s => (s.TableItemId, s.Number)));
    }

    [Fact]
    public async Task Batch_list_shows_each_batch_with_materials_of_the_automatic_workshop()
    {
        var run = await _factory.SeedRunAsync(shopType: 2);
        var client = _factory.User();
        await client.DispatchAsync(run, "B1", 3, isChangeStatus: true);
        // Adds a second batch, PB-9 of 1, to the same run alongside B1.
        Assert.True(await client.PostAsync<bool>("/api/production-batch/set", new { schedulingId = run.SchedulingId, productionBatches = "PB-9", number = 1 }));
        await client.PostAsync<bool>($"/api/raw-material-rrequisition/add?orderId={run.OrderId}");

        var batch = Assert.Single(await BatchesAsync(client, run, "PB-9"));
        Assert.Equal((run.OrderCode, "C30配比", "泵送", 20m, 1m), (batch.ItemCode, batch.RatioPlanTxt, batch.RatioNotes, batch.Number, batch.QuisitionNumber));
        // Lines on the automatic workshop list cement and additive, at 300 and 5 for this batch of
        // 1.
        Assert.Equal(new[] { ("水泥", 300m), ("外加剂", 5m) }, batch.RawMaterials.Select(l => (l.RawMaterialName, l.RawMaterialNumber)));
        // Without a filter, the batch created later, PB-9, is listed first.
        Assert.Equal(new[] { "PB-9", "B1" }, (await BatchesAsync(client, run)).Select(b => b.BatchNum));
    }

    [Fact]
    public async Task Refusal_and_approval_map_onto_the_apply_status()
    {
        var run = await _factory.SeedRunAsync();
        var client = _factory.User();
        await client.DispatchAsync(run, "B1", 2, isChangeStatus: true);
        await client.PostAsync<bool>($"/api/raw-material-rrequisition/add?orderId={run.OrderId}");
        var batchId = (await BatchesAsync(client, run))[0].Id;
        var line = (await LinesAsync(client, run, ApplyStatus.Completed))[0];

        // applicationStatus 2 marks every line of the batch refused, 1 completes them again, and 3
        // is rejected.
        Assert.True(await client.PostAsync<bool>("/api/raw-material-rrequisition/change-status", new { productionBatchId = batchId, applicationStatus = 2 }));
        Assert.All(await LinesAsync(client, run, ApplyStatus.Refused), l => Assert.Equal(ApplyStatus.Refused, l.ApplicationStatus));
        Assert.True(await client.PostAsync<bool>("/api/raw-material-rrequisition/change-status", new { productionBatchId = batchId, applicationStatus = 1 }));
        Assert.All(await LinesAsync(client, run, ApplyStatus.Completed), l => Assert.Equal(ApplyStatus.Completed, l.ApplicationStatus));
        await client.PostFailsAsync("/api/raw-material-rrequisition/change-status", new { productionBatchId = batchId, applicationStatus = 3 });

        var remote = _factory.Services.GetRequiredService<IRawMaterialRrequisitionClient>();
        // The remote audit sync for a single line, matched by OuterId with IsApproved false, turns
        // that line to refused.
        Assert.True(await remote.SyncOuterAudltAsync(new ApplyAuditRequest { OuterId = line.Id, IsApproved = false }));
        Assert.Equal(ApplyStatus.Refused, (await BatchesAsync(client, run))[0].RawMaterials.Single(l => l.Id == line.Id).ApplicationStatus);

        // Deleting the batch keeps its requisition lines but resets their SchedulingId to 0. Both
        // the list and the get endpoint show this.
        Assert.True(await client.PostAsync<bool>("/api/production-batch/delete", new { id = batchId }));
        Assert.Equal(0, Assert.Single(await client.PostAsync<List<RawMaterialRrequisitionResponse>>("/api/raw-material-rrequisition/get-list"), l => l.Id == line.Id).SchedulingId);
        Assert.Equal(0, (await client.PostAsync<RawMaterialRrequisitionResponse>("/api/raw-material-rrequisition/get", new { id = line.Id })).SchedulingId);
    }

    [Fact]
    public async Task Usage_report_lists_lines_with_their_order_by_name_and_date()
    {
        var run = await _factory.SeedRunAsync();
        var client = _factory.User(name: "领料员");
        await client.DispatchAsync(run, "B1", 2, isChangeStatus: true);
        await client.PostAsync<bool>($"/api/raw-material-rrequisition/add?orderId={run.OrderId}");
        var water = (await BatchesAsync(client, run))[0].RawMaterials.Single(l => l.RawMaterialName == "水");

        var report = await client.PostAsync<PagedList<PageUseRawMaterialResponse>>("/api/raw-material-rrequisition/get-claim-receipt-page-list", new { name = "水", pageSize = 100 });
        // The water line for the batch of 2 is 300. It carries the person who requisitioned it,
        // plus the item, use location and applicant of its order.
        var row = Assert.Single(report.Items, r => r.Id == water.Id);
        Assert.Equal((300m, "领料员", "C30混凝土", "一号桥墩", "李四"), (row.RawMaterialNumber, row.MaterialApplicant, row.TableItemName, row.TableUseLocation, row.Applicant));
        var cement = await client.PostAsync<PagedList<PageUseRawMaterialResponse>>("/api/raw-material-rrequisition/get-claim-receipt-page-list", new { name = "水泥", pageSize = 100 });
        Assert.DoesNotContain(cement.Items, r => r.Id == water.Id);
        // An endDate of yesterday excludes the lines created today.
        var before = await client.PostAsync<PagedList<PageUseRawMaterialResponse>>("/api/raw-material-rrequisition/get-claim-receipt-page-list", new { endDate = DateTime.Today.AddDays(-1) });
        Assert.Empty(before.Items);
    }
}
