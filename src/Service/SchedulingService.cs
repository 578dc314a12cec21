/*
 * Creates, ends and reads production runs that split an order's required quantity among shop
 * floors. Every read starts from Runs, which left-joins each run to its order, shop floor and mix
 * ratio and resolves source and transfer shop names; Items and DetailsAsync shape those rows, and
 * LotsAsync attaches delivery lots with one extra query per call. Quantities are net of transfers:
 * a run's effective amount is Number minus ConvertingNumber. Order-state changes go through the db
 * context's status helper and through the orders service, which is resolved from the service
 * provider only when needed.
 */
using Furion.FriendlyException;
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Enums;

namespace RenneVik.CBP.Service;

/// <summary>
/// 生产服务
/// </summary>
public class SchedulingService : ISchedulingService
{
    private readonly CbpDbContext _db;
    private readonly IServiceProvider _services;

    /// <summary>
    /// 生产服务
    /// </summary>
    public SchedulingService(CbpDbContext db, IServiceProvider services)
    {
        _db = db;
        _services = services;
    }

    /// <inheritdoc />
    public async Task<IPagedList<PageSchedulingItemResponse>> GetPageListAsync(OrderItemsParamRequest request, CancellationToken cancellationToken = default)
    {
        // Each filter applies only when its field is set, and the filters combine with AND.
        var query = Runs();
        if (request.OrderType > 0) query = query.Where(x => x.O.OrderType == request.OrderType);
        if (!request.OrderCode.IsEmpty()) query = query.Where(x => x.O.OrderCode.Contains(request.OrderCode));
        if (request.ConcreteLabelId > 0) query = query.Where(x => x.O.ConcreteLabelId == request.ConcreteLabelId);
        if (request.ApplyDate.HasValue) query = query.Where(x => x.O.CreateTime >= request.ApplyDate.Value.Date && x.O.CreateTime < request.ApplyDate.Value.Date.AddDays(1));
        // Setting both IsScheduled and IsDelivery leaves no rows, since status would have to be 1
        // and not 1.
        if (request.IsScheduled) query = query.Where(x => x.S.Status == 1);
        if (request.IsDelivery) query = query.Where(x => x.S.Status != 1);
        if (!request.ApplyUserName.IsEmpty()) query = query.Where(x => x.O.Applicant.Contains(request.ApplyUserName));
        if (request.TeamId > 0) query = query.Where(x => x.O.TeamId == request.TeamId);
        // PcNumber is the run's net amount and Remainingumber what is still undelivered: Number
        // 100, ConvertingNumber 30 and DeliveredNumber 50 give 70 and 20. Trainnumber counts the
        // run's delivery lots.
        var page = await query.OrderByDescending(x => x.S.Id).Select(x => new PageSchedulingItemResponse
        {
            Id = x.S.Id,
            OrderId = x.S.OrderId,
            ProjectId = x.O.ProjectId,
            StirPlantId = x.O.StirPlantId,
            ProductionWorkShopId = x.S.ProductionWorkShopId,
            ProductionWorkShop = x.Shop.Name,
            RatioPlan = x.S.RatioPlan,
            RatioPlanName = x.Ratio.Name,
            ConcreteLabel = x.Ratio.ConcreteLabel,
            Trainnumber = _db.ShipLotsTable.Count(l => l.SchedulingId == x.S.Id),
            TransferInWorkShop = x.SourceShop,
            TableItemCode = x.O.TableItemCode,
            TableItemName = x.O.TableItemName,
            TableItemUnit = x.O.TableItemUnit,
            OrderNumber = x.O.TableNumber,
            TableUseLocationId = x.O.TableUseLocationId.ToString(),
            TableUseLocation = x.O.TableUseLocation,
            TableDeliveryTime = x.O.TableDeliveryTime,
            OrderType = x.O.OrderType.ToString(),
            TableUsersName = x.O.TableUsersName,
            TeamName = x.O.TeamName,
            Applicant = x.O.Applicant,
            SclNumber = x.S.SclNumber,
            PcNumber = x.S.Number - x.S.ConvertingNumber,
            DeliveredNumber = x.S.DeliveredNumber,
            Remainingumber = x.S.Number - x.S.ConvertingNumber - x.S.DeliveredNumber,
            OrderSgipLotsNumber = x.O.DeliveredNumber,
            TransferNumber = x.S.ConvertingNumber,
            TransferId = x.S.TransferId,
            TransferShop = x.TransferShop,
            TableState = x.O.TableState,
            Status = x.S.Status,
            CreateTime = x.O.CreateTime
        }).ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
        foreach (var item in page.Items)
        {
            // The label comes from the enum's description and is filled in memory, only for the
            // rows on the returned page.
            item.TableStateName = ((CbpOrdersStatus)item.TableState).GetDescription();
        }
        return page;
    }

    /// <inheritdoc />
    public async Task<IEnumerable<SchedulingList>> GetSchedulingListAsync(ListSchedulingRequest request, CancellationToken cancellationToken = default)
    {
        var list = await Runs().Where(x => x.S.OrderId == request.Id).OrderBy(x => x.S.Id).Select(x => new SchedulingList
        {
            Id = x.S.Id,
            ProjectId = x.S.ProjectId,
            OrderId = x.S.OrderId,
            OrderCode = x.O.OrderCode,
            OrderNumber = x.O.TableNumber,
            Status = x.S.Status,
            TeamName = x.O.TeamName,
            SourceId = x.S.SourceId,
            ProductionWorkShopId = x.S.ProductionWorkShopId,
            ProductionWorkShop = x.Shop.Name,
            PcNumber = x.S.Number - x.S.ConvertingNumber,
            ratioPlan = x.Ratio.Name,
            Leader = x.Shop.Leader,
            DeliveredNumber = x.S.DeliveredNumber,
            TransferNumber = x.S.ConvertingNumber,
            TransferShop = x.TransferShop,
            Remainingumber = x.S.Number - x.S.ConvertingNumber - x.S.DeliveredNumber,
            SclNumber = x.S.SclNumber
        }).ToListAsync(cancellationToken);
        // One query loads lots for all listed runs; the lookup yields an empty sequence for a run
        // without lots, so every item gets a list, possibly empty.
        var lots = await LotsAsync(list.Select(e => e.Id), cancellationToken);
        foreach (var item in list)
        {
            var itemLots = lots[item.Id].Adapt<List<ShipLotsTableResponse>>();
            // Each lot takes its run's shop floor name.
            itemLots.ForEach(l => l.WorkShopName = item.ProductionWorkShop);
            item.ShipLotsTables = itemLots;
        }
        return list;
    }

    /// <inheritdoc />
    public Task<IEnumerable<SchedulingResponse>> GetSclhehulingDetailAsync(long orderId, CancellationToken cancellationToken = default)
        => DetailsAsync(Runs().Where(x => x.S.OrderId == orderId), cancellationToken);

    /// <inheritdoc />
    public async Task<bool> SetSchedulingAsync(List<SetSchedulingPCRequest> requestList, CancellationToken cancellationToken = default)
    {
        var runs = new List<Scheduling>();
        // Requests for the same order are checked together, so several rows for one order cannot
        // each pass the limit on their own.
        foreach (var group in requestList.GroupBy(e => e.OrderId))
        {
            var order = await _db.GetByIdAsync<Orders>(group.Key, cancellationToken);
            // Existing runs count at their net amount, so a quantity transferred out frees
            // capacity again.
            var scheduled = await _db.Scheduling.Where(s => s.OrderId == order.Id).SumAsync(s => s.Number - s.ConvertingNumber, cancellationToken);
            // Example: demand 100, existing runs of 80 with 20 transferred out (net 60), and new
            // requests of 30 and 20: 60 + 50 = 110 > 100, so the call throws. Nothing is stored in
            // that case, because the save happens only after every order has passed.
            if (scheduled + group.Sum(e => e.Number) > order.TableNumber) throw Oops.Oh($"订单{order.OrderCode}排产量超出需求数量{order.TableNumber}");
            // New runs copy the order's project and ratio plan and start at status 1.
            runs.AddRange(group.Select(e => new Scheduling
            {
                OrderId = order.Id,
                ProjectId = order.ProjectId,
                RatioPlan = order.RatioPlan,
                ProductionWorkShopId = e.ProductionWorkShopId,
                Number = e.Number,
                Status = 1
            }));
            // Only orders still before Producing are moved on and stamped with a scheduling time;
            // this depends on the enum's numeric order, and later states are left alone.
            if (order.TableState < (int)CbpOrdersStatus.Producing)
            {
                order.SchedulingTime = DateTime.Now;
                _db.SetOrderStatus(order, CbpOrdersStatus.Producing);
            }
        }
        _db.Scheduling.AddRange(runs);
        await _db.SaveChangesAsync(cancellationToken);
        // Runs after the insert has been saved, so it works on stored rows that already have ids.
        await _db.SetSclNumbersAsync(runs, cancellationToken);
        var orders = _services.GetRequiredService<IOrdersService>();
        // One scheduled message per distinct order, sent only after the data is stored.
        foreach (var orderId in requestList.Select(e => e.OrderId).Distinct())
        {
            await orders.SendScheduledMessageAsync(orderId, cancellationToken);
        }
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> SetEndDispatchAsync(long id, CancellationToken cancellationToken = default)
    {
        var run = await _db.GetByIdAsync<Scheduling>(id, cancellationToken);
        // Status 4 ends dispatch for this run. It is saved before the check below so that query
        // sees the new status.
        run.Status = 4;
        await _db.SaveChangesAsync(cancellationToken);
        // 全部转出的生产单无需完成
        if (!await _db.Scheduling.AnyAsync(s => s.OrderId == run.OrderId && s.Status != 4 && s.Number > s.ConvertingNumber, cancellationToken))
        {
            // Reached when no run of the order is still open with net quantity left, for example
            // when this run has just ended and the only other run was transferred out in full
            // (Number equal to ConvertingNumber).
            await _services.GetRequiredService<IOrdersService>().UpdateEndOrder(run.OrderId, cancellationToken);
        }
        return true;
    }

    /// <inheritdoc />
    public async Task<IPagedList<SchedulingItemResponse>> PageAsync(PageSchedulingRequest request, CancellationToken cancellationToken = default)
    {
        var query = Runs();
        if (!request.OrderCode.IsEmpty()) query = query.Where(x => x.O.OrderCode.Contains(request.OrderCode));
        // A default ProductionDt means no month filter.
        if (request.ProductionDt != default)
        {
            // Any day selects its whole calendar month, from the first of that month up to but not
            // including the first of the next.
            var month = new DateTime(request.ProductionDt.Year, request.ProductionDt.Month, 1);
            query = query.Where(x => x.S.CreateTime >= month && x.S.CreateTime < month.AddMonths(1));
        }
        if (request.ProductionWorkShopId > 0) query = query.Where(x => x.S.ProductionWorkShopId == request.ProductionWorkShopId);
        return await Items(query).ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IEnumerable<SchedulingItemResponse>> GetListAsync(ListSchedulingRequest request, CancellationToken cancellationToken = default)
        => await Items(Runs().Where(x => request.Id == 0 || x.S.OrderId == request.Id)).ToListAsync(cancellationToken);

    /// <inheritdoc />
    public async Task<SchedulingResponse> GetAsync(KeySchedulingRequest request, CancellationToken cancellationToken = default)
    {
        // The run is loaded by id first, and its result is not used further; Single below then
        // expects exactly one joined row.
        await _db.GetByIdAsync<Scheduling>(request.Id, cancellationToken);
        return (await DetailsAsync(Runs().Where(x => x.S.Id == request.Id), cancellationToken)).Single();
    }

    /// <inheritdoc />
    public async Task<bool> SetAsync(SetSchedulingRequest request, CancellationToken cancellationToken = default)
    {
        await _db.SaveAsync<Scheduling>(request, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetSchedulingRequest> request, CancellationToken cancellationToken = default)
        => request.SetEachAsync(item => SetAsync(item, cancellationToken));

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeySchedulingRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<Scheduling>(request.Id, cancellationToken);

    /// <summary>
    /// 生产单及其订单、车间、配合比与转产车间
    /// </summary>
    private IQueryable<Run> Runs()
        => from s in _db.Scheduling
           from o in _db.Orders.Where(o => o.Id == s.OrderId).DefaultIfEmpty()
           from f in _db.ShopFloorInformation.Where(f => f.Id == s.ProductionWorkShopId).DefaultIfEmpty()
           from r in _db.MaterialRatio.Where(r => r.Id == s.RatioPlan).DefaultIfEmpty()
           select new Run
           {
               // Order, shop floor and ratio are left-joined, so they are null when the referenced
               // row is missing. SourceShop names the shop floor of the run given by TransferId,
               // and TransferShop names the receiving shop floor of this run's most recent
               // transfer log.
               S = s,
               O = o,
               Shop = f,
               Ratio = r,
               SourceShop = (from t in _db.Scheduling
                             join sf in _db.ShopFloorInformation on t.ProductionWorkShopId equals sf.Id
                             where t.Id == s.TransferId
                             select sf.Name).FirstOrDefault(),
               TransferShop = (from l in _db.TransferLog
                               join sf in _db.ShopFloorInformation on l.TransferIn equals sf.Id
                               where l.SchedulingId == s.Id
                               orderby l.Id descending
                               select sf.Name).FirstOrDefault()
           };

    /// <summary>
    /// Shared by PageAsync and GetListAsync, newest run first; Remaining is the net amount less
    /// what has been delivered.
    /// </summary>
    private static IQueryable<SchedulingItemResponse> Items(IQueryable<Run> query)
        => query.OrderByDescending(x => x.S.Id).Select(x => new SchedulingItemResponse
        {
            Id = x.S.Id,
            ProjectId = x.S.ProjectId,
            HostId = x.S.OrderId,
            TableItemCode = x.O.TableItemCode,
            TableItemName = x.O.TableItemName,
            TableNumber = x.O.TableNumber,
            TableUseLocation = x.O.TableUseLocation,
            Number = x.S.Number,
            SourceId = x.S.SourceId,
            OrderType = x.O.OrderType.ToString(),
            ConvertingNumber = (int)x.S.ConvertingNumber,
            Status = x.S.Status,
            TableProduced = x.S.DeliveredNumber,
            Remaining = x.S.Number - x.S.ConvertingNumber - x.S.DeliveredNumber,
            CreateBy = x.S.CreateBy,
            CreateTime = x.S.CreateTime,
            ModifyBy = x.S.ModifyBy,
            ModifyTime = x.S.ModifyTime
        });

    /// <summary>
    /// Loads the full joined rows, maps each run with Mapster, then adds the order code, shop floor
    /// name and lots. O and Shop can be null from the left joins, so they are read with
    /// null-conditional access.
    /// </summary>
    private async Task<IEnumerable<SchedulingResponse>> DetailsAsync(IQueryable<Run> query, CancellationToken cancellationToken)
    {
        var runs = await query.OrderBy(x => x.S.Id).ToListAsync(cancellationToken);
        var lots = await LotsAsync(runs.Select(x => x.S.Id), cancellationToken);
        return runs.Select(x =>
        {
            var item = x.S.Adapt<SchedulingResponse>();
            item.OrderCode = x.O?.OrderCode;
            item.ProductionWorkShop = x.Shop?.Name;
            item.ShipLotsTable = lots[x.S.Id].Adapt<List<ShipLotsTableItemResponse>>();
            return item;
        }).ToList();
    }

    /// <summary>
    /// The ids are materialized first so the Contains becomes a single list filter; the lookup
    /// groups lots by run id and keeps them in id order.
    /// </summary>
    private async Task<ILookup<long, ShipLotsTable>> LotsAsync(IEnumerable<long> runIds, CancellationToken cancellationToken)
    {
        var ids = runIds.ToList();
        return (await _db.ShipLotsTable.Where(l => ids.Contains(l.SchedulingId)).OrderBy(l => l.Id).ToListAsync(cancellationToken)).ToLookup(l => l.SchedulingId);
    }

    /// <summary>
    /// 生产单查询行
    /// </summary>
    private class Run
    {
        /// <summary>
        /// S is always the run; O, Shop and Ratio may be null, and SourceShop and TransferShop are
        /// names or null.
        /// </summary>
        public Scheduling S { get; set; }
        public Orders O { get; set; }
        public ShopFloorInformation Shop { get; set; }
        public MaterialRatio Ratio { get; set; }
        public string SourceShop { get; set; }
        public string TransferShop { get; set; }
    }
}
