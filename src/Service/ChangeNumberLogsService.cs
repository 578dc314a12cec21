/*
 * Serves change-number log rows from CbpDbContext. Paging and listing project rows straight into
 * response types inside the query, newest Id first. Single reads, saves and deletes go through the
 * context's shared helpers, and SyncAsync passes SetAsync to the request's SetEachAsync.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;

namespace RenneVik.CBP.Service;

/// <summary>
/// ChangeNumberLogs服务
/// </summary>
public class ChangeNumberLogsService : IChangeNumberLogsService
{
    /// <summary>
    /// One SaveChangesAsync flushes every change tracked by this context, including changes other
    /// code staged in it.
    /// </summary>
    private readonly CbpDbContext _db;

    /// <summary>
    /// ChangeNumberLogs服务
    /// </summary>
    public ChangeNumberLogsService(CbpDbContext db) => _db = db;

    /// <inheritdoc />
    public async Task<IPagedList<ChangeNumberLogsItemResponse>> PageAsync(PageChangeNumberLogsRequest request, CancellationToken cancellationToken = default)
        => await _db.ChangeNumberLogs.OrderByDescending(e => e.Id).ProjectToType<ChangeNumberLogsItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<ChangeNumberLogsItemResponse>> GetListAsync(ListChangeNumberLogsRequest request, CancellationToken cancellationToken = default)
        => await _db.ChangeNumberLogs.OrderByDescending(e => e.Id).ProjectToType<ChangeNumberLogsItemResponse>().ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<ChangeNumberLogsResponse> GetAsync(KeyChangeNumberLogsRequest request, CancellationToken cancellationToken = default)
        => (await _db.GetByIdAsync<ChangeNumberLogs>(request.Id, cancellationToken)).Adapt<ChangeNumberLogsResponse>();

    /// <inheritdoc />
    public async Task<bool> SetAsync(SetChangeNumberLogsRequest request, CancellationToken cancellationToken = default)
    {
        // Id 0 inserts and an existing Id updates. An unknown Id is inserted as given, with the
        // sequence moved past it, e.g. Id 500 on an empty table leaves the next generated Id at
        // 501.
        await _db.SaveAsync<ChangeNumberLogs>(request, cancellationToken);
        // The saved entity is not returned, and failures surface as exceptions.
        return true;
    }

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetChangeNumberLogsRequest> request, CancellationToken cancellationToken = default)
        => request.SetEachAsync(item => SetAsync(item, cancellationToken));

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyChangeNumberLogsRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<ChangeNumberLogs>(request.Id, cancellationToken);
}
