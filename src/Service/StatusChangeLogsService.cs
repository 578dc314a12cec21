/*
 * Reads and writes status change records for orders. Reads filter on order id and source type and
 * return rows in id order. A batch write either adds one log row per request or, when ischange is
 * set, passes the order and its new status to the context's SetOrderStatus instead. The batch is
 * then saved with one SaveChanges call.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Enums;

namespace RenneVik.CBP.Service;

/// <summary>
/// StatusChangeLogs服务
/// </summary>
public class StatusChangeLogsService : IStatusChangeLogsService
{
    private readonly CbpDbContext _db;

    /// <summary>
    /// StatusChangeLogs服务
    /// </summary>
    public StatusChangeLogsService(CbpDbContext db) => _db = db;

    /// <inheritdoc />
    public async Task<IEnumerable<StatusChangeLogsResponse>> GetListByOrderIdAsync(ValueText<long, int> request, CancellationToken cancellationToken = default)
        => await _db.StatusChangeLogs.Where(e => e.OrderId == request.Value && e.SourceType == request.Text).OrderBy(e => e.Id).ProjectToType<StatusChangeLogsResponse>().ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<StatusChangeLogsResponse>> GetListAsync(IEnumerable<long> orderIds, int SourceType = 1, CancellationToken cancellationToken = default)
        => await _db.StatusChangeLogs.Where(e => orderIds.Contains(e.OrderId) && e.SourceType == SourceType).OrderBy(e => e.Id).ProjectToType<StatusChangeLogsResponse>().ToListAsync(cancellationToken);

    /// <inheritdoc />
    public Task<bool> AddStatusChangeLogs(SetStatusChangeRequest request, bool ischange = false, CancellationToken cancellationToken = default)
        => AddBachStatusChangeLogs([request], ischange, cancellationToken);

    /// <summary>
    /// 新增状态变更记录：请求的Id为需求单Id；ischange时同时改变需求单状态
    /// </summary>
    public async Task<bool> AddBachStatusChangeLogs(IEnumerable<SetStatusChangeRequest> request, bool ischange = false, CancellationToken cancellationToken = default)
    {
        foreach (var item in request)
        {
            // With ischange, no row is added here. The loaded order, the status cast to
            // CbpOrdersStatus and the message text all go to SetOrderStatus.
            if (ischange)
            {
                _db.SetOrderStatus(await _db.GetByIdAsync<Orders>(item.Id, cancellationToken), (CbpOrdersStatus)item.Status, item.MessageStr);
                continue;
            }
            // The Id is reset to 0 so the row is inserted as new, and OrderId takes the request's
            // Id, which is the order id.
            var log = item.Adapt<StatusChangeLogs>();
            (log.Id, log.OrderId) = (0, item.Id);
            _db.StatusChangeLogs.Add(log);
        }
        // There is one save for the whole batch. An empty request adds nothing and still returns
        // true.
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }
}
