/*
 * Stores versioned per-day snapshots of each shop floor's production runs for printing, and lists
 * them. AddPrintLogAsync serializes a day's runs per shop floor, hashes the text, and adds a
 * numbered version only when the hash differs from that day's latest one. The history and
 * latest-version queries read these rows through the shared Filter and ByDay window, and History
 * resolves creator names through the user directory.
 */
using System.Security.Cryptography;
using System.Text;
using Furion;
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Platform;

namespace RenneVik.CBP.Service;

/// <summary>
/// 排产打印服务
/// </summary>
public class SchedulPrintLogService : ISchedulPrintLogService
{
    private readonly CbpDbContext _db;
    private readonly IUserDirectory _users;

    /// <summary>
    /// 排产打印服务
    /// </summary>
    public SchedulPrintLogService(CbpDbContext db, IUserDirectory users)
    {
        _db = db;
        _users = users;
    }

    /// <inheritdoc />
    public async Task<IEnumerable<ValueText<long>>> AddPrintLogAsync(PageSchedulPrintLogRequest request, CancellationToken cancellationToken = default)
    {
        // Without a date the current day is used; Date drops any time part, so the window below
        // runs from midnight to the next midnight.
        var day = (request.CreateDate ?? DateTime.Today).Date;
        // A positive sfId limits the work to that one shop floor; otherwise every shop floor not
        // disabled is processed in id order, which is also the order of the returned list.
        var sfIds = request.sfId > 0 ? [request.sfId] : await _db.ShopFloorInformation.Where(e => !e.IsDisabled).OrderBy(e => e.Id).Select(e => e.Id).ToListAsync(cancellationToken);
        var result = new List<ValueText<long>>();
        foreach (var sfId in sfIds)
        {
            // 当日该车间的排产单
            var runs = await (from s in _db.Scheduling
                              join o in _db.Orders on s.OrderId equals o.Id
                              where s.ProductionWorkShopId == sfId && s.CreateTime >= day && s.CreateTime < day.AddDays(1)
                              orderby s.Id
                              select new { s.Id, o.OrderCode, o.TableItemName, s.RatioPlan, Number = s.Number - s.ConvertingNumber, o.TableUseLocation, o.TableDeliveryTime })
                .ToListAsync(cancellationToken);
            // The JSON text is both the stored snapshot and the hash input, so a changed field or
            // an added or removed run gives a new fingerprint.
            var source = JsonConvert.SerializeObject(runs);
            // The hash is lowercase hex and is compared as a string with the md5 stored on the
            // latest version.
            var md5 = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(source)));
            // This query is used twice: once for the latest version and once for the count that
            // numbers the next version.
            var logs = ByDay(_db.SchedulPrintLog.Where(e => e.SFId == sfId), day);
            var log = await logs.OrderByDescending(e => e.Id).FirstOrDefaultAsync(cancellationToken);
            // When no version exists yet, log is null and the comparison is true, so the first
            // call of a day stores V1; an unchanged snapshot returns the existing version.
            if (log?.md5 != md5)
            {
                // Example: two versions already logged that day plus a changed snapshot give "V3",
                // because the count runs before the new row is saved. CreateTime keeps the chosen
                // day with the current clock time, so a back-dated snapshot still falls inside
                // that day's window.
                log = new SchedulPrintLog
                {
                    OwnerId = App.User.GetLong(SignInClaims.OwnerId),
                    ProjectId = App.User.GetLong(SignInClaims.ProjectId),
                    SFId = sfId,
                    Version = $"V{await logs.CountAsync(cancellationToken) + 1}",
                    md5 = md5,
                    SourceVal = source,
                    CreateTime = day + DateTime.Now.TimeOfDay
                };
                _db.SchedulPrintLog.Add(log);
                // Saving here gives the new row its id before it goes into the result.
                await _db.SaveChangesAsync(cancellationToken);
            }
            result.Add(new ValueText<long> { Value = log.Id, Text = log.Version });
        }
        return result;
    }

    /// <inheritdoc />
    public async Task<IPagedList<HistoryPrintLogResponse>> GetHistoryPrintLogAsync(PageSchedulPrintLogRequest request, CancellationToken cancellationToken = default)
    {
        var page = await Filter(request).OrderByDescending(e => e.Id).ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
        return new PagedList<HistoryPrintLogResponse>
        {
            PageIndex = page.PageIndex,
            PageSize = page.PageSize,
            TotalCount = page.TotalCount,
            TotalPages = page.TotalPages,
            Items = History(page.Items)
        };
    }

    /// <inheritdoc />
    public async Task<IEnumerable<HistoryPrintLogResponse>> GetNewPrintLogVersionByDateAsync(PageSchedulPrintLogRequest request, CancellationToken cancellationToken = default)
    {
        // The highest id per shop floor within the filter marks that floor's latest version; this
        // stays a subquery of the next query.
        var latest = Filter(request).GroupBy(e => e.SFId).Select(g => g.Max(e => e.Id));
        return History(await _db.SchedulPrintLog.Where(e => latest.Contains(e.Id)).OrderBy(e => e.SFId).ToListAsync(cancellationToken));
    }

    /// <inheritdoc />
    public async Task<IPagedList<SchedulPrintLogItemResponse>> PageAsync(PageSchedulPrintLogRequest request, CancellationToken cancellationToken = default)
        => await Filter(request).OrderByDescending(e => e.Id).ProjectToType<SchedulPrintLogItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<SchedulPrintLogItemResponse>> GetListAsync(ListSchedulPrintLogRequest request, CancellationToken cancellationToken = default)
        => await _db.SchedulPrintLog.OrderByDescending(e => e.Id).ProjectToType<SchedulPrintLogItemResponse>().ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<SchedulPrintLogResponse> GetAsync(KeySchedulPrintLogRequest request, CancellationToken cancellationToken = default)
        => (await _db.GetByIdAsync<SchedulPrintLog>(request.Id, cancellationToken)).Adapt<SchedulPrintLogResponse>();

    /// <inheritdoc />
    public async Task<bool> SetAsync(SetSchedulPrintLogRequest request, CancellationToken cancellationToken = default)
    {
        await _db.SaveAsync<SchedulPrintLog>(request, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetSchedulPrintLogRequest> request, CancellationToken cancellationToken = default)
        => request.SetEachAsync(item => SetAsync(item, cancellationToken));

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeySchedulPrintLogRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<SchedulPrintLog>(request.Id, cancellationToken);

    /// <summary>
    /// A positive sfId narrows the rows to one shop floor and a CreateDate narrows them to one
    /// calendar day; with neither set, every row matches.
    /// </summary>
    private IQueryable<SchedulPrintLog> Filter(PageSchedulPrintLogRequest request)
    {
        var query = _db.SchedulPrintLog.AsQueryable();
        if (request.sfId > 0) query = query.Where(e => e.SFId == request.sfId);
        return request.CreateDate.HasValue ? ByDay(query, request.CreateDate.Value.Date) : query;
    }

    private static IQueryable<SchedulPrintLog> ByDay(IQueryable<SchedulPrintLog> query, DateTime day)
        => query.Where(e => e.CreateTime >= day && e.CreateTime < day.AddDays(1));

    /// <summary>
    /// Runs in memory with one user-directory lookup per row.
    /// </summary>
    private List<HistoryPrintLogResponse> History(IEnumerable<SchedulPrintLog> logs)
        => logs.Select(e => new HistoryPrintLogResponse { Id = e.Id, PrintVersion = e.Version, CreateTime = e.CreateTime, PrintPersonal = _users.GetUserName(e.CreateBy) }).ToList();
}
