/*
 * Maintains workshop records and works out how much volume each workshop can still take.
 * GetShopFloorItemsAsync runs three queries (the ratio plan's material types, the enabled
 * workshops that match them, and the open scheduling volume per workshop) and subtracts the open
 * volume from each workshop's capacity in memory. SyncAsync calls SetAsync for each item, so the
 * name check also applies to synced items.
 */
using Furion.FriendlyException;
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;

namespace RenneVik.CBP.Service;

/// <summary>
/// 车间基础信息维护服务
/// </summary>
public class ShopFloorInformationService : IShopFloorInformationService
{
    private readonly CbpDbContext _db;

    /// <summary>
    /// 车间基础信息维护服务
    /// </summary>
    public ShopFloorInformationService(CbpDbContext db) => _db = db;

    /// <inheritdoc />
    public async Task<bool> SetDisabledAsync(KeyValue<IEnumerable<long>, bool> request, CancellationToken cancellationToken = default)
    {
        // A null id list becomes empty. The query then matches nothing and the method returns
        // false.
        var ids = request.Key?.ToList() ?? new List<long>();
        var shopFloors = await _db.ShopFloorInformation.Where(e => ids.Contains(e.Id)).ToListAsync(cancellationToken);
        shopFloors.ForEach(e => e.IsDisabled = request.Value);
        await _db.SaveChangesAsync(cancellationToken);
        // This is true whenever at least one workshop was found, even if its flag already had the
        // requested value.
        return shopFloors.Count > 0;
    }

    /// <inheritdoc />
    public async Task<IEnumerable<CanApplyVolumeResponse>> GetShopFloorItemsAsync(long ratioPlanId, CancellationToken cancellationToken = default)
    {
        // If type 0 appears among the plan's distinct material types, every enabled workshop
        // passes. Otherwise a workshop's Type must be one of them.
        var types = await _db.MaterialRatioDetail.Where(d => d.HostId == ratioPlanId).Select(d => d.Type).Distinct().ToListAsync(cancellationToken);
        var shopFloors = await _db.ShopFloorInformation.Where(e => !e.IsDisabled && (types.Contains(0) || types.Contains(e.Type)))
            .OrderBy(e => e.Id).ProjectToType<CanApplyVolumeResponse>().ToListAsync(cancellationToken);
        // Open volume per workshop is Number minus ConvertingNumber, summed over schedulings with
        // Status 1.
        var producing = await _db.Scheduling.Where(s => s.Status == 1).GroupBy(s => s.ProductionWorkShopId)
            .Select(g => new { g.Key, Number = g.Sum(s => s.Number - s.ConvertingNumber) }).ToDictionaryAsync(g => g.Key, g => g.Number, cancellationToken);
        // A workshop with no open scheduling gets 0, so it keeps its full capacity. For example,
        // capacity 100 with open schedulings 30−5 and 20−0 gives 100 − 45 = 55. The result can go
        // negative.
        shopFloors.ForEach(e => e.ApplyVolume = e.ProductionCapacity - producing.GetValueOrDefault(e.Id));
        return shopFloors;
    }

    /// <inheritdoc />
    public async Task<IPagedList<ShopFloorInformationItemResponse>> PageAsync(PageShopFloorInformationRequest request, CancellationToken cancellationToken = default)
        => await _db.ShopFloorInformation.OrderBy(e => e.Id).ProjectToType<ShopFloorInformationItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<ShopFloorInformationItemResponse>> GetListAsync(ListShopFloorInformationRequest request, CancellationToken cancellationToken = default)
        => await _db.ShopFloorInformation.OrderBy(e => e.Id).ProjectToType<ShopFloorInformationItemResponse>().ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<ShopFloorInformationResponse> GetAsync(KeyShopFloorInformationRequest request, CancellationToken cancellationToken = default)
        => (await _db.GetByIdAsync<ShopFloorInformation>(request.Id, cancellationToken)).Adapt<ShopFloorInformationResponse>();

    /// <inheritdoc />
    public async Task<bool> SetAsync(SetShopFloorInformationRequest request, CancellationToken cancellationToken = default)
    {
        // An empty name throws before any save. During a sync, this stops the remaining items.
        if (request.Name.IsEmpty()) throw Oops.Oh("车间名称不能为空");
        await _db.SaveAsync<ShopFloorInformation>(request, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetShopFloorInformationRequest> request, CancellationToken cancellationToken = default)
        => request.SetEachAsync(item => SetAsync(item, cancellationToken));

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyShopFloorInformationRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<ShopFloorInformation>(request.Id, cancellationToken);
}
