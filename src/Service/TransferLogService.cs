/*
 * Records transfers of production volume between workshops. SetTransferProductionAsync checks each
 * request against its source scheduling's remaining volume, adds the amount to the source's
 * ConvertingNumber and queues a new open scheduling in the target workshop. It then calls
 * SetAsync, whose SaveChanges stores the added schedulings along with the logs, and finally passes
 * the new schedulings to SetSclNumbersAsync. List reads return the newest logs first.
 */
using Furion.FriendlyException;
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;

namespace RenneVik.CBP.Service;

/// <summary>
/// TransferLog服务
/// </summary>
public class TransferLogService : ITransferLogService
{
    private readonly CbpDbContext _db;

    /// <summary>
    /// TransferLog服务
    /// </summary>
    public TransferLogService(CbpDbContext db) => _db = db;

    /// <inheritdoc />
    public async Task<bool> SetTransferProductionAsync(List<SetTransferLogRequest> requestList, CancellationToken cancellationToken = default)
    {
        // New schedulings are added to the context only after every request has passed the check,
        // so an over-limit request throws before any of them are added.
        var runs = new List<Scheduling>();
        foreach (var item in requestList)
        {
            var run = await _db.GetByIdAsync<Scheduling>(item.SchedulingId, cancellationToken);
            // Remaining volume is Number − ConvertingNumber − DeliveredNumber. For example, 100 −
            // 30 − 50 leaves 20, so a transfer of 20 passes and a transfer of 25 throws.
            if (item.Number > run.Number - run.ConvertingNumber - run.DeliveredNumber) throw Oops.Oh($"转产量超出生产单{run.Id}的剩余生产量");
            run.ConvertingNumber += item.Number;
            // The new scheduling starts open (Status 1) in the target workshop with the
            // transferred number. It keeps the source's order, project and ratio plan, and
            // SourceId and TransferId both point to the source.
            runs.Add(new Scheduling
            {
                OrderId = run.OrderId,
                ProjectId = run.ProjectId,
                RatioPlan = run.RatioPlan,
                ProductionWorkShopId = item.TransferIn,
                Number = item.Number,
                Status = 1,
                SourceId = run.Id,
                TransferId = run.Id
            });
        }
        _db.Scheduling.AddRange(runs);
        // This one SaveChanges stores the logs together with the schedulings added above.
        var saved = await SetAsync(requestList, cancellationToken);
        await _db.SetSclNumbersAsync(runs, cancellationToken);
        return saved;
    }

    /// <inheritdoc />
    public async Task<IPagedList<TransferLogItemResponse>> PageAsync(PageTransferLogRequest request, CancellationToken cancellationToken = default)
        => await _db.TransferLog.OrderByDescending(e => e.Id).ProjectToType<TransferLogItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<TransferLogItemResponse>> GetListAsync(ListTransferLogRequest request, CancellationToken cancellationToken = default)
        => await _db.TransferLog.OrderByDescending(e => e.Id).ProjectToType<TransferLogItemResponse>().ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<TransferLogResponse> GetAsync(KeyTransferLogRequest request, CancellationToken cancellationToken = default)
        => (await _db.GetByIdAsync<TransferLog>(request.Id, cancellationToken)).Adapt<TransferLogResponse>();

    /// <inheritdoc />
    public async Task<bool> SetAsync(List<SetTransferLogRequest> requestList, CancellationToken cancellationToken = default)
    {
        foreach (var item in requestList)
        {
            // 记录按生产单写入，按订单读出
            var log = await _db.SaveAsync<TransferLog>(item, cancellationToken);
            // The log gets its order from its scheduling. If the scheduling is missing, OrderId
            // becomes 0.
            log.OrderId = await _db.Scheduling.Where(s => s.Id == item.SchedulingId).Select(s => s.OrderId).FirstOrDefaultAsync(cancellationToken);
        }
        // This saves the OrderId values, which were set after SaveAsync had already returned each
        // log.
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetTransferLogRequest> request, CancellationToken cancellationToken = default)
        => SetAsync(request.Items, cancellationToken);

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyTransferLogRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<TransferLog>(request.Id, cancellationToken);
}
