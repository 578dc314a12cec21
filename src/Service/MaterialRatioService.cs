/*
 * Manages material ratio master rows and builds concrete inventory views by combining warehouse
 * client data with local Orders. Detail rows are handled by IMaterialRatioDetailService and order
 * updates by IOrdersService, both resolved from the service provider inside the methods that need
 * them. AddMaterialRatioAsync chains them: save the master, replace its details, then point open
 * orders with the same concrete label at this ratio. GetConcreteItemsAsync works out locked,
 * usable and delivered quantities per item, and GetPartsOfUseConcreteItemsAsync adds budget data
 * on top of its result.
 */
using Furion;
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Enums;
using RenneVik.Platform;
using RenneVik.Warehouse.Client;

namespace RenneVik.CBP.Service;

/// <summary>
/// 原材料配比 服务
/// </summary>
public class MaterialRatioService : IMaterialRatioService
{
    private readonly CbpDbContext _db;
    /// <summary>
    /// Used to resolve the detail and orders services at call time, not at construction.
    /// </summary>
    private readonly IServiceProvider _services;
    private readonly IWarehouseClient _warehouse;

    /// <summary>
    /// 原材料配比 服务
    /// </summary>
    public MaterialRatioService(CbpDbContext db, IServiceProvider services, IWarehouseClient warehouse)
    {
        _db = db;
        _services = services;
        _warehouse = warehouse;
    }

    /// <inheritdoc />
    public async Task<IEnumerable<PageMaterialRatioResponse>> GetPageListAsync(ListMaterialRatioRequest request, CancellationToken cancellationToken = default)
    {
        // Filter applies only the Id condition. The details of all returned ratios are then loaded
        // in a single query instead of one query per ratio.
        var ratios = await Filter(request).ProjectToType<PageMaterialRatioResponse>().ToListAsync(cancellationToken);
        var ids = ratios.Select(r => r.Id).ToList();
        var details = await _db.MaterialRatioDetail.Where(e => ids.Contains(e.HostId)).OrderBy(e => e.Id)
            .ProjectToType<MaterialRatioDetailItemResponse>().ToListAsync(cancellationToken);
        foreach (var ratio in ratios)
        {
            // Details are matched to their ratio in memory. Each detail's StandardQuantitiy is
            // overwritten with the ratio's value, the same rule the detail service applies.
            ratio.detail = details.Where(d => d.HostId == ratio.Id).ToList();
            foreach (var detail in ratio.detail) detail.StandardQuantitiy = ratio.StandardQuantitiy;
        }
        return ratios;
    }

    /// <inheritdoc />
    public async Task<IEnumerable<ConcretesItemResponse>> GetConcreteItemsAsync(string label, long materialRatioId = 0, CancellationToken cancellationToken = default)
    {
        // A positive materialRatioId replaces the label argument with that ratio's ConcreteLabel.
        // With 0 the caller's label, possibly null, goes to the warehouse as given.
        if (materialRatioId > 0) label = (await _db.GetByIdAsync<MaterialRatio>(materialRatioId, cancellationToken)).ConcreteLabel;
        var items = (await _warehouse.GetConcreteItemsAsync(label, null, cancellationToken)).Adapt<List<ConcretesItemResponse>>();
        var ids = items.Select(i => i.Id).ToList();
        // This query is only composed here. It runs twice below, once for the open-order locks and
        // once for the delivered totals.
        var orders = _db.Orders.Where(o => ids.Contains(o.TableItemId));
        // 未完结（审核中至配送中）的需求单锁定其未配送的数量
        var locks = await orders.Where(o => o.TableState >= (int)CbpOrdersStatus.Auditing && o.TableState <= (int)CbpOrdersStatus.Delivering)
            .GroupBy(o => new { o.TableItemId, o.ApplicantId, o.Applicant })
            .Select(g => new { g.Key.TableItemId, g.Key.Applicant, Number = g.Sum(o => o.TableNumber - o.DeliveredNumber) })
            .ToListAsync(cancellationToken);
        // Delivered totals cover every order of an item whatever its state, unlike the locks,
        // which count only Auditing through Delivering.
        var delivered = await orders.GroupBy(o => o.TableItemId).Select(g => new { g.Key, Number = g.Sum(o => o.DeliveredNumber) })
            .ToDictionaryAsync(g => g.Key, g => g.Number, cancellationToken);
        foreach (var item in items)
        {
            // Locks are grouped by item and applicant, so each applicant gets one entry per item.
            // For example, two open orders from one applicant with 10−4 and 5−0 outstanding give a
            // single entry of 11.
            item.LockInventory = locks.Where(l => l.TableItemId == item.Id).Select(l => new LockInventory { UserName = l.Applicant, Number = l.Number }).ToList();
            item.LockNumber = item.LockInventory.Sum(l => l.Number);
            // UsedNumber is stock minus everything locked. For example, stock 20 with locks of 11
            // and 3 gives LockNumber 14 and UsedNumber 6. It turns negative when locks exceed
            // stock.
            item.UsedNumber = item.StockNumber - item.LockNumber;
            // Items that no order references get the default delivered amount of 0.
            item.YSYNumber = delivered.GetValueOrDefault(item.Id);
        }
        return items;
    }

    /// <inheritdoc />
    public async Task<IEnumerable<ConcretesItemResponse>> GetPartsOfUseConcreteItemsAsync(long materialRatioId = 0, CancellationToken cancellationToken = default)
    {
        // The label passed is null, so the items follow the ratio's label when materialRatioId is
        // positive; otherwise the warehouse is asked with a null label.
        var items = await GetConcreteItemsAsync(null, materialRatioId, cancellationToken);
        // Budgets are fetched without a location or item filter and matched to the items in
        // memory.
        var budgets = await _warehouse.GetBudgetsAsync(null, null, cancellationToken);
        foreach (var item in items)
        {
            // Each budget becomes a pair of use-location id and budget amount.
            item.BudgetMaterials = budgets.Where(b => b.ItemId == item.Id).Select(b => new ValueText<long, decimal> { Value = b.PartsOfUseId, Text = b.Budget }).ToList();
        }
        // Items with no budget entry at all are left out of the result.
        return items.Where(i => i.BudgetMaterials.Any()).ToList();
    }

    /// <inheritdoc />
    public async Task<bool> AddMaterialRatioAsync(SetMaterialRatioRequest request, CancellationToken cancellationToken = default)
    {
        // The master is saved first because its Id is needed as the HostId of every detail.
        var ratio = await SaveAsync(request, cancellationToken);
        var details = request.SetMaterialRatioDetailRequestList ?? new List<SetMaterialRatioDetailRequest>();
        // ForEach writes the HostId into the request's own detail objects.
        details.ForEach(d => d.HostId = ratio.Id);
        var detailService = _services.GetRequiredService<IMaterialRatioDetailService>();
        // Existing details of this ratio are deleted before the new set is saved, so the call
        // replaces the details instead of merging them.
        await detailService.DeleteByHostIdAsync(ratio.Id, cancellationToken);
        await detailService.SetBashAsync(details, cancellationToken);
        // The return value comes from the orders update, which sets RatioPlan to this ratio's Id
        // on Auditing or ToSchedule orders that share its ConcreteLabelId.
        return await _services.GetRequiredService<IOrdersService>().SetRatioPlanIdAsync(ratio.Id, ratio.ConcreteLabelId, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<bool> SetStatusAsync(SetMaterialRatioStatusRequest request, CancellationToken cancellationToken = default)
    {
        // A missing row returns false instead of throwing.
        var ratio = await _db.MaterialRatio.FindAsync([request.Id], cancellationToken);
        if (ratio == null) return false;
        ratio.IsDisabled = request.IsDisabled;
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<IPagedList<MaterialRatioItemResponse>> PageAsync(PageMaterialRatioRequest request, CancellationToken cancellationToken = default)
        => await _db.MaterialRatio.OrderByDescending(e => e.Id).ProjectToType<MaterialRatioItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<MaterialRatioItemResponse>> GetListAsync(ListMaterialRatioRequest request, CancellationToken cancellationToken = default)
        => await Filter(request).ProjectToType<MaterialRatioItemResponse>().ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<MaterialRatioResponse> GetAsync(KeyMaterialRatioRequest request, CancellationToken cancellationToken = default)
        => (await _db.GetByIdAsync<MaterialRatio>(request.Id, cancellationToken)).Adapt<MaterialRatioResponse>();

    /// <inheritdoc />
    public async Task<bool> SetAsync(SetMaterialRatioRequest request, CancellationToken cancellationToken = default)
    {
        await SaveAsync(request, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetMaterialRatioRequest> request, CancellationToken cancellationToken = default)
        => request.SetEachAsync(item => SetAsync(item, cancellationToken));

    /// <inheritdoc />
    public async Task<bool> DeleteAsync(KeyMaterialRatioRequest request, CancellationToken cancellationToken = default)
    {
        // Details are deleted only after the master delete reports success. Otherwise false is
        // returned and the details are left untouched.
        if (!await _db.DeleteByIdAsync<MaterialRatio>(request.Id, cancellationToken)) return false;
        await _services.GetRequiredService<IMaterialRatioDetailService>().DeleteByHostIdAsync(request.Id, cancellationToken);
        return true;
    }

    /// <summary>
    /// An Id of 0 or below means no Id condition. Rows come newest first.
    /// </summary>
    private IQueryable<MaterialRatio> Filter(ListMaterialRatioRequest request)
        => _db.MaterialRatio.Where(e => request.Id <= 0 || e.Id == request.Id).OrderByDescending(e => e.Id);

    /// <summary>
    /// 保存配比主表，企业与项目取自当前用户
    /// </summary>
    private async Task<MaterialRatio> SaveAsync(SetMaterialRatioRequest request, CancellationToken cancellationToken)
    {
        // The saved entity is kept so its Id and owner fields can be read.
        var ratio = await _db.SaveAsync<MaterialRatio>(request, cancellationToken);
        // Only when both OwnerId and ProjectId are still 0 are they taken from the signed-in
        // user's claims. This costs a second SaveChanges.
        if (ratio.OwnerId == 0 && ratio.ProjectId == 0)
        {
            ratio.OwnerId = App.User.GetLong(SignInClaims.OwnerId);
            ratio.ProjectId = App.User.GetLong(SignInClaims.ProjectId);
            await _db.SaveChangesAsync(cancellationToken);
        }
        return ratio;
    }
}
