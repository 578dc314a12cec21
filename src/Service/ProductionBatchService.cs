/*
 * Lists, creates and edits production batches through the shared database context. The paged
 * lookup joins each batch to its scheduling, order and optional material ratio, applies only the
 * filters that are set, and then loads the raw-material requisition lines for the returned batches
 * in a second query. AddAsync records a new batch and, in the same save, adds its quantity to the
 * owning order's produced total. The remaining methods are thin projections or generic save and
 * delete calls on the context.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;

namespace RenneVik.CBP.Service;

/// <summary>
/// 生产批次服务
/// </summary>
public class ProductionBatchService : IProductionBatchService
{
    private readonly CbpDbContext _db;

    /// <summary>
    /// Runs once, before the type is first used, and registers a Mapster rule that fills
    /// ProductionBatch.BatchNum from the request's ProductionBatches property, since the two names
    /// differ and would not be matched by name.
    /// </summary>
    static ProductionBatchService() => TypeAdapterConfig<SetProductionBatchRequest, ProductionBatch>.NewConfig().Map(d => d.BatchNum, s => s.ProductionBatches);

    /// <summary>
    /// 生产批次服务
    /// </summary>
    public ProductionBatchService(CbpDbContext db) => _db = db;

    /// <inheritdoc />
    public async Task<IPagedList<PageRawMaterialRrequisitionLevelResponse>> GetProductionBatchPageListAsync(PageClaimReceiptRequest request, CancellationToken cancellationToken = default)
    {
        // The scheduling and order joins are inner joins, so batches without both rows are left
        // out; the ratio join is a left join, so RatioPlanTxt and RatioNotes come back null when
        // the order has no matching ratio.
        var query = from b in _db.ProductionBatch
                    join s in _db.Scheduling on b.SchedulingId equals s.Id
                    join o in _db.Orders on s.OrderId equals o.Id
                    join r in _db.MaterialRatio on o.RatioPlan equals r.Id into rs
                    from r in rs.DefaultIfEmpty()
                    select new { b, s, o, r };
        // A zero id or an empty string means "no filter" for each criterion below; text criteria
        // match by substring.
        if (request.SchedulingId != 0) query = query.Where(e => e.b.SchedulingId == request.SchedulingId);
        if (request.OrderTypeId != 0) query = query.Where(e => e.o.OrderType == request.OrderTypeId);
        if (!request.OrderCode.IsEmpty()) query = query.Where(e => e.o.OrderCode.Contains(request.OrderCode));
        if (!request.BatchNum.IsEmpty()) query = query.Where(e => e.b.BatchNum.Contains(request.BatchNum));
        if (!request.TableUsersName.IsEmpty()) query = query.Where(e => e.o.TableUsersName.Contains(request.TableUsersName));
        if (request.RatioPlan != 0) query = query.Where(e => e.o.RatioPlan == request.RatioPlan);
        if (!request.TableItemName.IsEmpty()) query = query.Where(e => e.o.TableItemName.Contains(request.TableItemName));
        // The start bound is inclusive from midnight of StartDate. The end bound is midnight after
        // EndDate, exclusive, so the whole EndDate day is included whatever its time part.
        if (request.StartDate != null) query = query.Where(e => e.b.CreateTime >= request.StartDate.Value.Date);
        if (request.EndDate != null) query = query.Where(e => e.b.CreateTime < request.EndDate.Value.Date.AddDays(1));
        // Sorting by batch Id descending puts the newest batches first; ordering and paging are
        // done in the database.
        var page = await query.OrderByDescending(e => e.b.Id).Select(e => new PageRawMaterialRrequisitionLevelResponse
        {
            Id = e.b.Id,
            ItemCode = e.o.OrderCode,
            TableItemName = e.o.TableItemName,
            Applicant = e.o.Applicant,
            TableUsersName = e.o.TableUsersName,
            Number = e.o.TableNumber,
            RatioPlan = e.o.RatioPlan,
            RatioPlanTxt = e.r.Name,
            RatioNotes = e.r.Notes,
            BatchNum = e.b.BatchNum,
            QuisitionNumber = e.b.Number
        }).ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
        // Fetches the requisition lines for all batches on this page in one query instead of one
        // query per batch; an empty page gives an empty id list and no lines.
        var ids = page.Items.Select(i => i.Id).ToList();
        var lines = await _db.RawMaterialRrequisition.Where(l => ids.Contains(l.ProductionBatchId)).OrderBy(l => l.Id)
            .ProjectToType<PageRawMaterialRrequisitionItemResponse>().ToListAsync(cancellationToken);
        foreach (var item in page.Items)
        {
            // Groups the lines under their batch in memory, keeping the Id order from the query; a
            // batch with no lines gets an empty list.
            item.RawMaterials = lines.Where(l => l.ProductionBatchId == item.Id).ToList();
        }
        return page;
    }

    /// <inheritdoc />
    public async Task<bool> AddAsync(long schedulingId, string batchNum, decimal number, CancellationToken cancellationToken = default)
    {
        // The new batch is only tracked here and is written by the single SaveChangesAsync below
        // together with the order update.
        _db.ProductionBatch.Add(new ProductionBatch { SchedulingId = schedulingId, BatchNum = batchNum, Number = number });
        var run = await _db.GetByIdAsync<Scheduling>(schedulingId, cancellationToken);
        (await _db.GetByIdAsync<Orders>(run.OrderId, cancellationToken)).TableProduced += number;
        // Example: an order with TableProduced 100 and a batch number of 25 is saved as 125. The
        // result is true when at least one row was written.
        return await _db.SaveChangesAsync(cancellationToken) > 0;
    }

    /// <inheritdoc />
    public async Task<IPagedList<ProductionBatchItemResponse>> PageAsync(PageProductionBatchRequest request, CancellationToken cancellationToken = default)
        => await _db.ProductionBatch.OrderByDescending(e => e.Id).ProjectToType<ProductionBatchItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<RawMaterialRrequisitionResponse>> GetListAsync(ProductionBatchRequest request, CancellationToken cancellationToken = default)
        => await _db.ProductionBatch.OrderByDescending(e => e.Id).ProjectToType<RawMaterialRrequisitionResponse>().ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<RawMaterialRrequisitionResponse> GetAsync(KeyProductionBatchRequest request, CancellationToken cancellationToken = default)
        => (await _db.GetByIdAsync<ProductionBatch>(request.Id, cancellationToken)).Adapt<RawMaterialRrequisitionResponse>();

    /// <inheritdoc />
    public async Task<bool> SetAsync(SetProductionBatchRequest request, CancellationToken cancellationToken = default)
    {
        // Returns true whenever SaveAsync finishes without throwing.
        await _db.SaveAsync<ProductionBatch>(request, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetProductionBatchRequest> request, CancellationToken cancellationToken = default)
        => request.SetEachAsync(item => SetAsync(item, cancellationToken));

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyProductionBatchRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<ProductionBatch>(request.Id, cancellationToken);
}
