/*
 * Creates, approves and reports raw-material requisition lines, one line per material per
 * production batch. AddAsync builds the lines for an order's batches that have none yet, using the
 * order's material ratio plan. It saves them and then sends them in one batch request to the
 * material approval client. Approval results come back either per batch through ChangeStatusAsync
 * or per line through UpdateApply, and both update the lines via SetStatusAsync. The query methods
 * page through lines joined with their orders, total quantities per material for a workshop, and
 * project lines with their batch's scheduling id through the shared Responses query.
 */
using Furion;
using Furion.FriendlyException;
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Enums;
using RenneVik.Platform;

namespace RenneVik.CBP.Service;

/// <summary>
/// 原材料申领服务
/// </summary>
public class RawMaterialRrequisitionService : IRawMaterialRrequisitionService
{
    /// <summary>
    /// Database context shared by all reads and writes of this service.
    /// </summary>
    private readonly CbpDbContext _db;
    /// <summary>
    /// Client that receives the generated requisition lines for approval in AddAsync.
    /// </summary>
    private readonly IMaterialApprovalClient _approval;

    /// <summary>
    /// 原材料申领服务
    /// </summary>
    public RawMaterialRrequisitionService(CbpDbContext db, IMaterialApprovalClient approval)
    {
        _db = db;
        _approval = approval;
    }

    /// <inheritdoc />
    public async Task<IPagedList<PageUseRawMaterialResponse>> GetClaimReceiptPageListAsync(PageUseRawMaterialRequest request, CancellationToken cancellationToken = default)
    {
        // Inner join on the order, so lines whose order row is missing do not appear in the page.
        var query = from l in _db.RawMaterialRrequisition
                    join o in _db.Orders on l.OrderId equals o.Id
                    select new { l, o };
        // One search term matches either the raw material name or the order's item name.
        if (!request.Name.IsEmpty()) query = query.Where(e => e.l.RawMaterialName.Contains(request.Name) || e.o.TableItemName.Contains(request.Name));
        // Start is inclusive from midnight; the end bound is moved to the next midnight and is
        // exclusive, so the whole EndDate day is included.
        if (request.StartDate != null) query = query.Where(e => e.l.CreateTime >= request.StartDate.Value.Date);
        if (request.EndDate != null) query = query.Where(e => e.l.CreateTime < request.EndDate.Value.Date.AddDays(1));
        return await query.OrderByDescending(e => e.l.Id).Select(e => new PageUseRawMaterialResponse
        {
            Id = e.l.Id,
            RawMaterialCode = e.l.RawMaterialCode,
            RawMaterialName = e.l.RawMaterialName,
            RawMaterialNumber = e.l.RawMaterialNumber,
            RawMaterialUnit = e.l.RawMaterialUnit,
            ApplicationStatus = (ApplyStatus)e.l.ApplicationStatus,
            MaterialApplicant = e.l.Applicant,
            CreateTime = e.l.CreateTime,
            TableItemCode = e.o.TableItemCode,
            TableItemName = e.o.TableItemName,
            TableNumber = e.o.TableNumber,
            TableItemUnit = e.o.TableItemUnit,
            TableUseLocation = e.o.TableUseLocation,
            TableDeliveryTime = e.o.TableDeliveryTime,
            Applicant = e.o.Applicant,
            ApplyTime = e.o.CreateTime
        }).ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<bool> AddAsync(long orderId, CancellationToken cancellationToken = default)
    {
        // Loads the order, its ratio plan and the plan's detail rows ordered by Id, which fixes
        // the order in which lines are generated.
        var order = await _db.GetByIdAsync<Orders>(orderId, cancellationToken);
        var ratio = await _db.GetByIdAsync<MaterialRatio>(order.RatioPlan, cancellationToken);
        var details = await _db.MaterialRatioDetail.Where(d => d.HostId == ratio.Id).OrderBy(d => d.Id).ToListAsync(cancellationToken);
        // Only batches of this order that have no requisition line yet are picked, so a repeated
        // call adds lines just for new batches. Each batch carries its workshop's Type for
        // matching details.
        var batches = await (from b in _db.ProductionBatch
                             join s in _db.Scheduling on b.SchedulingId equals s.Id
                             join f in _db.ShopFloorInformation on s.ProductionWorkShopId equals f.Id
                             where s.OrderId == orderId && !_db.RawMaterialRrequisition.Any(l => l.ProductionBatchId == b.Id)
                             select new { b.Id, b.Number, f.Type }).ToListAsync(cancellationToken);
        // The applicant name is taken from the signed-in user's claims, so this needs a request
        // context with a user.
        var applicant = App.User.GetString(SignInClaims.UserName);
        // A detail with Type 0 applies to every batch; any other Type applies only to batches made
        // in a workshop of that Type. The quantity is scaled from the plan's standard quantity;
        // for example, detail 2, batch 50 and standard 10 give 2 × 50 / 10 = 10.
        var lines = batches.SelectMany(b => details.Where(d => d.Type == 0 || d.Type == b.Type).Select(d => new RawMaterialRrequisition
        {
            ProductionBatchId = b.Id,
            OrderId = orderId,
            RawMaterialId = d.TableItemId.ToString(),
            RawMaterialCode = d.TableItemCode.ToString(),
            RawMaterialName = d.TableItemName,
            RawMaterialNumber = d.Number * b.Number / ratio.StandardQuantitiy,
            RawMaterialUnit = d.Unit,
            Applicant = applicant,
            ApplicationStatus = (int)ApplyStatus.Applied
        })).ToList();
        // With no new batches or no matching details, nothing is saved or sent and the result is
        // false.
        if (lines.Count == 0) return false;
        _db.RawMaterialRrequisition.AddRange(lines);
        // Saving first gives each new line its database Id, which is passed to the approval
        // request as OuterId so that results can be matched back in UpdateApply.
        await _db.SaveChangesAsync(cancellationToken);
        // All lines go in one request with AutoPass set on the request and on each item, and the
        // order's delivery time serves as the hoped arrival time.
        await _approval.BatchApplyAsync(new BatchApplyRequest
        {
            ProjectId = order.ProjectId,
            MaterialLists = lines.Select(l => new MaterialLists
            {
                OuterId = l.Id,
                ApplyNum = l.RawMaterialNumber,
                HopeArriveTime = order.TableDeliveryTime.ToString("yyyy-MM-dd HH:mm:ss"),
                AutoPass = 1
            }).ToList(),
            AutoPass = 1
        }, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> ChangeStatusAsync(ChangeStatusRequest request, CancellationToken cancellationToken = default)
    {
        // Only 1 (approved → Completed) and 2 (refused → Refused) are accepted; any other value
        // throws with a user-facing message.
        var status = request.ApplicationStatus switch
        {
            1 => ApplyStatus.Completed,
            2 => ApplyStatus.Refused,
            _ => throw Oops.Oh("审批结果只能是1（同意）或2（不同意）")
        };
        // Updates every line of the given production batch at once.
        return await SetStatusAsync(l => l.ProductionBatchId == request.productionBatchId, status, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IEnumerable<SumResponse>> GetSumItemNumberAsync(KeyShopFloorInformationRequest request, CancellationToken cancellationToken = default)
    {
        // Sums line quantities per raw material across all batches scheduled in the given
        // workshop; the grouping and summing are done in the database.
        var sums = await (from l in _db.RawMaterialRrequisition
                          join b in _db.ProductionBatch on l.ProductionBatchId equals b.Id
                          join s in _db.Scheduling on b.SchedulingId equals s.Id
                          where s.ProductionWorkShopId == request.Id
                          group l by l.RawMaterialId into g
                          select new { g.Key, Number = g.Sum(l => l.RawMaterialNumber) }).ToListAsync(cancellationToken);
        // RawMaterialId is stored as text, so it is parsed back to a long before sorting. This
        // gives numeric order, for example 9 before 10, where text order would put "10" first.
        return sums.Select(e => new SumResponse { TableItemId = long.Parse(e.Key), Number = e.Number }).OrderBy(e => e.TableItemId).ToList();
    }

    /// <inheritdoc />
    public async Task<IPagedList<PageRawMaterialRrequisitionItemResponse>> PageAsync(PageRawMaterialRrequisitionRequest request, CancellationToken cancellationToken = default)
        => await _db.RawMaterialRrequisition.OrderByDescending(e => e.Id).ProjectToType<PageRawMaterialRrequisitionItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<RawMaterialRrequisitionResponse>> GetListAsync(RawMaterialRrequisitionRequest request, CancellationToken cancellationToken = default)
        => await Responses(_db.RawMaterialRrequisition).ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<RawMaterialRrequisitionResponse> GetAsync(KeyRawMaterialRrequisitionRequest request, CancellationToken cancellationToken = default)
    {
        // Loads the entity first, then reuses the shared projection filtered to its Id, so the
        // response matches the list format.
        var line = await _db.GetByIdAsync<RawMaterialRrequisition>(request.Id, cancellationToken);
        return await Responses(_db.RawMaterialRrequisition.Where(l => l.Id == line.Id)).FirstAsync(cancellationToken);
    }

    /// <inheritdoc />
    public async Task<bool> SetAsync(SetRawMaterialRrequisitionRequest request, CancellationToken cancellationToken = default)
    {
        // 申请状态不随请求传入：新增为已申请，修改保持原状态
        request.ApplicationStatus = (await _db.RawMaterialRrequisition.FindAsync([request.Id], cancellationToken))?.ApplicationStatus ?? (int)ApplyStatus.Applied;
        // ApplicationStatus has already been set above, so SaveAsync writes the kept or default
        // status.
        await _db.SaveAsync<RawMaterialRrequisition>(request, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    [ApiDescriptionSettings(Name = "sync-outer-audlt")]
    public Task<bool> UpdateApply(ApplyAuditRequest request, CancellationToken cancellationToken)
        => SetStatusAsync(l => l.Id == request.OuterId, request.IsApproved ? ApplyStatus.Completed : ApplyStatus.Refused, cancellationToken);

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetRawMaterialRrequisitionRequest> request, CancellationToken cancellationToken = default)
        => request.SetEachAsync(item => SetAsync(item, cancellationToken));

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyRawMaterialRrequisitionRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<RawMaterialRrequisition>(request.Id, cancellationToken);

    /// <summary>
    /// 设置申领行的申请状态，没有申领行时返回false
    /// </summary>
    private async Task<bool> SetStatusAsync(System.Linq.Expressions.Expression<Func<RawMaterialRrequisition, bool>> predicate, ApplyStatus status, CancellationToken cancellationToken)
    {
        // All matching lines are loaded, updated in memory and saved together. The count is
        // checked after saving, so no match returns false without changing anything.
        var lines = await _db.RawMaterialRrequisition.Where(predicate).ToListAsync(cancellationToken);
        lines.ForEach(l => l.ApplicationStatus = (int)status);
        await _db.SaveChangesAsync(cancellationToken);
        return lines.Count > 0;
    }

    /// <summary>
    /// 申领行及其生产批次的生产表Id
    /// </summary>
    private IQueryable<RawMaterialRrequisitionResponse> Responses(IQueryable<RawMaterialRrequisition> lines)
        => from l in lines
           join b in _db.ProductionBatch on l.ProductionBatchId equals b.Id into bs
           from b in bs.DefaultIfEmpty()
           orderby l.Id descending
           select new RawMaterialRrequisitionResponse
           {
               // Left join on the batch; a line whose batch is missing gets SchedulingId 0.
               Id = l.Id,
               SchedulingId = b == null ? 0 : b.SchedulingId,
               Number = l.RawMaterialNumber,
               CreateBy = l.CreateBy,
               CreateTime = l.CreateTime,
               ModifyBy = l.ModifyBy,
               ModifyTime = l.ModifyTime
           };
}
