/*
 * Reads and writes material ratio detail rows through CbpDbContext and returns them as item
 * responses whose StandardQuantitiy is copied from the parent MaterialRatio row. Every list and
 * page query orders by Id, projects with Mapster's ProjectToType, loads the rows and then passes
 * them through FillStandardQuantitiyAsync, which costs one extra query per call. Batch and sync
 * writes go through SetAsync one item at a time, in list order, each awaited before the next.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;

namespace RenneVik.CBP.Service;

/// <summary>
/// 原材料配比明细服务
/// </summary>
public class MaterialRatioDetailService : IMaterialRatioDetailService
{
    /// <summary>
    /// One context serves every query here, so calls are awaited one after another, since an EF
    /// Core DbContext does not allow concurrent operations.
    /// </summary>
    private readonly CbpDbContext _db;

    /// <summary>
    /// 原材料配比明细服务
    /// </summary>
    public MaterialRatioDetailService(CbpDbContext db) => _db = db;

    /// <inheritdoc />
    public async Task<bool> SetBashAsync(List<SetMaterialRatioDetailRequest> request, CancellationToken cancellationToken = default)
    {
        // A null list is treated as empty, so nothing is saved and the method still returns true.
        foreach (var item in request ?? new List<SetMaterialRatioDetailRequest>())
        {
            await SetAsync(item, cancellationToken);
        }
        // True is returned however many items were saved.
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> DeleteByHostIdAsync(long hostId, CancellationToken cancellationToken = default)
        => await _db.MaterialRatioDetail.Where(e => e.HostId == hostId).ExecuteDeleteAsync(cancellationToken) > 0;

    /// <inheritdoc />
    public Task<IEnumerable<MaterialRatioDetailItemResponse>> GetListByHostIdAsync(long hostId, CancellationToken cancellationToken = default)
        => ListAsync(_db.MaterialRatioDetail.Where(e => e.HostId == hostId), cancellationToken);

    /// <inheritdoc />
    public async Task<IPagedList<MaterialRatioDetailItemResponse>> PageAsync(PageMaterialRatioDetailRequest request, CancellationToken cancellationToken = default)
    {
        // Ordering by Id keeps page boundaries stable, and only the rows on the returned page get
        // their standard quantity filled.
        var page = await _db.MaterialRatioDetail.OrderBy(e => e.Id).ProjectToType<MaterialRatioDetailItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
        await FillStandardQuantitiyAsync(page.Items, cancellationToken);
        return page;
    }

    /// <inheritdoc />
    public Task<IEnumerable<MaterialRatioDetailItemResponse>> GetListAsync(ListMaterialRatioDetailRequest request, CancellationToken cancellationToken = default)
        => ListAsync(_db.MaterialRatioDetail, cancellationToken);

    /// <inheritdoc />
    public Task<IEnumerable<MaterialRatioDetailItemResponse>> GetListByIdsAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
    {
        // Copying the ids into a list once turns a null argument into an empty list, which gives
        // an empty result, and gives EF a concrete list to translate into an IN filter.
        var list = ids?.ToList() ?? new List<long>();
        return ListAsync(_db.MaterialRatioDetail.Where(e => list.Contains(e.Id)), cancellationToken);
    }

    /// <inheritdoc />
    public async Task<MaterialRatioDetailResponse> GetAsync(KeyMaterialRatioDetailRequest request, CancellationToken cancellationToken = default)
        => (await _db.GetByIdAsync<MaterialRatioDetail>(request.Id, cancellationToken)).Adapt<MaterialRatioDetailResponse>();

    /// <inheritdoc />
    public async Task<bool> SetAsync(SetMaterialRatioDetailRequest request, CancellationToken cancellationToken = default)
    {
        // The context helper builds a MaterialRatioDetail from the request and saves it. The saved
        // entity is not used, so the call only ever returns true.
        await _db.SaveAsync<MaterialRatioDetail>(request, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> SyncAsync(SyncRequest<SetMaterialRatioDetailRequest> request, CancellationToken cancellationToken = default)
        => await SetBashAsync(request.Items, cancellationToken);

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyMaterialRatioDetailRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<MaterialRatioDetail>(request.Id, cancellationToken);

    /// <summary>
    /// Shared tail of the list endpoints: order by Id, project to item responses, load, then fill
    /// StandardQuantitiy from the hosts.
    /// </summary>
    private async Task<IEnumerable<MaterialRatioDetailItemResponse>> ListAsync(IQueryable<MaterialRatioDetail> query, CancellationToken cancellationToken)
    {
        var list = await query.OrderBy(e => e.Id).ProjectToType<MaterialRatioDetailItemResponse>().ToListAsync(cancellationToken);
        await FillStandardQuantitiyAsync(list, cancellationToken);
        return list;
    }

    /// <summary>
    /// 明细的计算标准量取自其配比主表
    /// </summary>
    private async Task FillStandardQuantitiyAsync(IEnumerable<MaterialRatioDetailItemResponse> details, CancellationToken cancellationToken)
    {
        // Distinct host ids keep the lookup small. For example, details with hosts 5, 5 and 7
        // query only ratios 5 and 7.
        var hostIds = details.Select(d => d.HostId).Distinct().ToList();
        var quantities = await _db.MaterialRatio.Where(e => hostIds.Contains(e.Id)).ToDictionaryAsync(e => e.Id, e => e.StandardQuantitiy, cancellationToken);
        foreach (var detail in details)
        {
            // A host id with no MaterialRatio row leaves the detail at the default of the
            // dictionary's value type.
            detail.StandardQuantitiy = quantities.GetValueOrDefault(detail.HostId);
        }
    }
}
