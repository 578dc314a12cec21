/*
 * Records excess replenishment against orders and offers the usual reads and writes on those rows
 * through CbpDbContext's helpers. AddExcessReplenishAsync loads the order and saves a replenish
 * row filled from that order and the signed-in user's claims. It then asks the orders service to
 * update the order's standby state and returns its answer. Lookups by order take a list of order
 * Ids and return matches oldest first.
 */
using Furion;
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Platform;

namespace RenneVik.CBP.Service;

/// <summary>
/// 超量补单服务
/// </summary>
public class ExcessReplenishService : IExcessReplenishService
{
    private readonly CbpDbContext _db;
    /// <summary>
    /// Used to resolve IOrdersService when AddExcessReplenishAsync runs, rather than at
    /// construction.
    /// </summary>
    private readonly IServiceProvider _services;

    /// <summary>
    /// 超量补单服务
    /// </summary>
    public ExcessReplenishService(CbpDbContext db, IServiceProvider services)
    {
        _db = db;
        _services = services;
    }

    /// <inheritdoc />
    public async Task<IEnumerable<ExcessReplenishItemResponse>> GetListByOrderIdSAsync(IEnumerable<long> request, CancellationToken cancellationToken = default)
        => await _db.ExcessReplenish.Where(e => request.Contains(e.OrderId)).OrderBy(e => e.Id).ProjectToType<ExcessReplenishItemResponse>().ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<bool> AddExcessReplenishAsync(KeyExcessReplenishRequest request, CancellationToken cancellationToken = default)
    {
        // A missing order throws a friendly exception here, before any row is added.
        var order = await _db.GetByIdAsync<Orders>(request.Id, cancellationToken);
        // Only the order link, quantity, notes, user and applicant fields are set here. The audit
        // fields are filled when the row is saved.
        _db.ExcessReplenish.Add(new ExcessReplenish
        {
            OrderId = order.Id,
            OrderNumber = (int)request.OrderNumber,
            Notes = request.Notes,
            TableUsers = order.TableUsersId,
            ApplicantId = App.User.GetLong(SignInClaims.UserId),
            ApplicantName = App.User.GetString(SignInClaims.UserName)
        });
        // Commits the row before the orders service is called, so the row stays saved even if that
        // call fails.
        await _db.SaveChangesAsync(cancellationToken);
        return await _services.GetRequiredService<IOrdersService>().UpdateStandbyAsync(order.Id, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IPagedList<ExcessReplenishItemResponse>> PageAsync(PageExcessReplenishRequest request, CancellationToken cancellationToken = default)
        => await _db.ExcessReplenish.OrderByDescending(e => e.Id).ProjectToType<ExcessReplenishItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<ExcessReplenishItemResponse>> GetListAsync(ListExcessReplenishRequest request, CancellationToken cancellationToken = default)
        => await _db.ExcessReplenish.OrderByDescending(e => e.Id).ProjectToType<ExcessReplenishItemResponse>().ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<ExcessReplenishResponse> GetAsync(KeyExcessReplenishRequest request, CancellationToken cancellationToken = default)
    {
        var entity = await _db.GetByIdAsync<ExcessReplenish>(request.Id, cancellationToken);
        var response = entity.Adapt<ExcessReplenishResponse>();
        // ExcessReplenish has no ParentId, so name-based mapping leaves it unset and the order Id
        // is copied in by hand.
        response.ParentId = entity.OrderId;
        return response;
    }

    /// <inheritdoc />
    public async Task<bool> SetAsync(SetExcessReplenishRequest request, CancellationToken cancellationToken = default)
    {
        // Follows the same Id rules as SaveAsync: 0 inserts, a known Id updates, and an unknown
        // one is inserted as given.
        await _db.SaveAsync<ExcessReplenish>(request, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetExcessReplenishRequest> request, CancellationToken cancellationToken = default)
        => request.SetEachAsync(item => SetAsync(item, cancellationToken));

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyExcessReplenishRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<ExcessReplenish>(request.Id, cancellationToken);
}
