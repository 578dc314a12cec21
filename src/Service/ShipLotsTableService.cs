/*
 * Records deliveries (lots) against production runs and reports on them. DispatchAsync adds
 * production batches through the batch service, inserts a lot, raises the delivered totals on the
 * run and its order, can move both to their delivering states, and then sends a delivery message.
 * Reads join lots to runs, orders, batches, shop floors and mix ratios; DeliveryReceipts builds
 * one receipt row per lot with a running total per order and feeds both the paged receipt list and
 * the PDF export. The PDF is drawn with PDFsharp, whose global font resolver is set once to a
 * resolver that serves a single CJK face.
 */
using System.Buffers.Binary;
using System.Text;
using Furion.FriendlyException;
using Mapster;
using Microsoft.EntityFrameworkCore;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using RenneVik.CBP.Entity;
using RenneVik.CBP.Request;
using RenneVik.CBP.Response;
using RenneVik.Enums;

namespace RenneVik.CBP.Service;

/// <summary>
/// 配送批次服务
/// </summary>
public class ShipLotsTableService : IShipLotsTableService
{
    private readonly CbpDbContext _db;
    private readonly IServiceProvider _services;

    /// <summary>
    /// Runs once per process before the first instance is used; the resolver is global to PDFsharp,
    /// so every XFont in the process resolves through it.
    /// </summary>
    static ShipLotsTableService() => GlobalFontSettings.FontResolver = new CjkFontResolver();

    /// <summary>
    /// 配送批次服务
    /// </summary>
    public ShipLotsTableService(CbpDbContext db, IServiceProvider services)
    {
        _db = db;
        _services = services;
    }

    /// <inheritdoc />
    public async Task<IPagedList<PageShipLotsTableItemResponse>> GetPageListAsync(PageShipLotsTableRequest request, CancellationToken cancellationToken = default)
    {
        // Only runs that already have at least one lot are listed. The order is inner-joined, so
        // runs without an order drop out, while shop floor and ratio are optional.
        var query = from s in _db.Scheduling
                    join o in _db.Orders on s.OrderId equals o.Id
                    join f in _db.ShopFloorInformation on s.ProductionWorkShopId equals f.Id into fs
                    from f in fs.DefaultIfEmpty()
                    join r in _db.MaterialRatio on o.RatioPlan equals r.Id into rs
                    from r in rs.DefaultIfEmpty()
                    where _db.ShipLotsTable.Any(l => l.SchedulingId == s.Id)
                    select new
                    {
                        // BatchNum is the number of the run's newest production batch, Produced
                        // the sum of all its batch quantities, and Trains its lot count.
                        s, o, Shop = f.Name, RatioName = r.Name,
                        BatchNum = _db.ProductionBatch.Where(b => b.SchedulingId == s.Id).OrderByDescending(b => b.Id).Select(b => b.BatchNum).FirstOrDefault(),
                        Produced = _db.ProductionBatch.Where(b => b.SchedulingId == s.Id).Sum(b => b.Number),
                        Trains = _db.ShipLotsTable.Count(l => l.SchedulingId == s.Id)
                    };
        if (!request.OrderCode.IsEmpty()) query = query.Where(e => e.o.OrderCode.Contains(request.OrderCode));
        if (request.ProductionWorkShopId != 0) query = query.Where(e => e.s.ProductionWorkShopId == request.ProductionWorkShopId);
        // Filters are applied before paging, so the totals and page counts reflect them.
        var page = await query.OrderByDescending(e => e.s.Id).ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
        return new PagedList<PageShipLotsTableItemResponse>
        {
            PageIndex = page.PageIndex,
            PageSize = page.PageSize,
            TotalCount = page.TotalCount,
            TotalPages = page.TotalPages,
            Items = page.Items.Select(e =>
            {
                // The order is mapped first, and the run values below then overwrite or add to it.
                var item = e.o.Adapt<PageShipLotsTableItemResponse>();
                item.Id = e.s.Id;
                item.OrderId = e.o.Id;
                item.SclNumber = e.s.SclNumber;
                item.ProjectName = e.o.ProductionProjectName;
                item.BatchNum = e.BatchNum;
                item.SLNumber = e.Produced;
                item.PcNumber = e.s.Number;
                item.DeliveredNumber = e.s.DeliveredNumber;
                item.productionWorkShop = e.Shop;
                item.RatioPlanName = e.RatioName;
                // Example: run Number 100 and DeliveredNumber 40 give 60; the transferred amount
                // is reported in its own field.
                item.RemainingproductionNumber = e.s.Number - e.s.DeliveredNumber;
                item.TransferNumber = e.s.ConvertingNumber;
                item.DeliveryTime = e.o.TableDeliveryTime;
                item.ApplicantDate = e.o.CreateTime;
                item.OrderNumber = e.o.TableNumber;
                item.OrderSgipLotsNumber = e.o.DeliveredNumber;
                // Order-level remainder: demand minus everything delivered for the order across
                // all of its runs.
                item.OrderRemainingNumber = e.o.TableNumber - e.o.DeliveredNumber;
                item.Trainnumber = e.Trains;
                item.productionDate = e.s.CreateTime;
                return item;
            }).ToList()
        };
    }

    /// <inheritdoc />
    public async Task<IPagedList<PageDeliveryReceiptItemResponse>> GetDeliveryReceiptPageListAsync(PageDeliveryReceiptRequest request, CancellationToken cancellationToken = default)
        => await DeliveryReceipts(request).ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);

    /// <inheritdoc />
    public async Task<IEnumerable<ShipLotsTableItemResponse>> GetListBySchId(IEnumerable<long> Ids, CancellationToken cancellationToken)
    {
        // A null id list is treated as empty and matches no lots.
        var ids = Ids?.ToList() ?? new List<long>();
        return await _db.ShipLotsTable.Where(l => ids.Contains(l.SchedulingId)).OrderBy(l => l.Id).ProjectToType<ShipLotsTableItemResponse>().ToListAsync(cancellationToken);
    }

    /// <inheritdoc />
    public async Task<FileResult> GetFilePathAsync(KeyOrdersRequest request, CancellationToken cancellationToken)
    {
        // Only pdf is accepted, compared without regard to case.
        if (!"pdf".Equals(request.Format, StringComparison.OrdinalIgnoreCase)) throw Oops.Oh($"不支持的文件格式：{request.Format}，只能导出pdf");
        var order = await _db.GetByIdAsync<Orders>(request.Id, cancellationToken);
        // All receipt rows of the order, in lot id order, each carrying its running total.
        var rows = (await DeliveryReceipts(new PageDeliveryReceiptRequest { OrderId = order.Id }).ToListAsync(cancellationToken))
            .Select(r => r.Adapt<DeliveryReceiptItemResponse>()).ToList();
        // Every row gets the requested section, and its strength grade is the row's concrete
        // label.
        rows.ForEach(r => (r.Section, r.StrengthGrade) = (request.Section, r.ConcreteLabel));
        // Each column holds a header, a width in points and a cell-text selector. The widths sum
        // to 760, so with the 30-point left margin the last column ends at 790.
        var columns = new (string Title, double Width, Func<DeliveryReceiptItemResponse, string> Text)[]
        {
            ("生产单号", 80, r => r.SclNumber), ("生产批次", 70, r => r.BatchNum), ("车次", 50, r => r.DeliveryTrains),
            ("车辆", 70, r => r.CarMessage), ("司机", 55, r => r.DriverName), ("发车时间", 95, r => r.RunTime.ToString("yyyy-MM-dd HH:mm")),
            ("配送数量", 55, r => r.DistributeNumber.ToString("0.##")), ("累计数量", 55, r => r.DistributeCount.ToString("0.##")),
            ("坍落度", 50, r => r.Slump), ("浇筑方式", 60, r => r.PouringMethod), ("生产车间", 70, r => r.ShopFloorName),
            ("状态", 50, r => r.Status == 3 ? "配送完成" : "未配送")
        };
        var document = new PdfDocument();
        document.Info.Title = order.OrderCode;
        var font = new XFont(CjkFontResolver.Family, 9);
        XGraphics gfx = null;
        double y = 0;
        // Starts a page: closes the previous page's graphics, adds a landscape page, draws the
        // title and two order lines, sets y to 100 and prints the column titles there.
        void NewPage()
        {
            gfx?.Dispose();
            var page = document.AddPage();
            page.Orientation = PdfSharp.PageOrientation.Landscape;
            gfx = XGraphics.FromPdfPage(page);
            gfx.DrawString("混凝土配送回单", new XFont(CjkFontResolver.Family, 16), XBrushes.Black, 30, 40);
            // The header's strength grade comes from the first row and is blank when the order has
            // no lots.
            gfx.DrawString($"需求单号：{order.OrderCode}    标段：{request.Section}    物料：{order.TableItemName}    强度等级：{rows.FirstOrDefault()?.StrengthGrade}", font, XBrushes.Black, 30, 62);
            gfx.DrawString($"使用部位：{order.TableUseLocation}    使用人：{order.TableUsersName}    申请人：{order.Applicant}    需求数量：{order.TableNumber:0.##}{order.TableItemUnit}", font, XBrushes.Black, 30, 78);
            y = 100;
            DrawRow(columns.Select(c => c.Title));
        }
        // Draws one line of cells from left to right, pairing texts with column widths; null text
        // prints as empty, and each line moves y down 18 points.
        void DrawRow(IEnumerable<string> texts)
        {
            double x = 30;
            foreach (var (text, width) in texts.Zip(columns.Select(c => c.Width)))
            {
                gfx.DrawString(text ?? "", font, XBrushes.Black, x, y);
                x += width;
            }
            y += 18;
        }
        NewPage();
        foreach (var row in rows)
        {
            // A new page starts before a row once y is within 40 points of the bottom; on a page
            // 595 points tall that happens after y passes 555.
            if (y > gfx.PageSize.Height - 40) NewPage();
            DrawRow(columns.Select(c => c.Text(row)));
        }
        // Closes the last page's graphics before the document is written to the stream.
        gfx.Dispose();
        using var stream = new MemoryStream();
        document.Save(stream);
        return new FileContentResult(stream.ToArray(), "application/pdf") { FileDownloadName = $"{order.OrderCode}.pdf" };
    }

    /// <inheritdoc />
    public async Task<bool> DispatchAsync(ShipLotsTableRequest request, CancellationToken cancellationToken = default)
    {
        var scheduling = await _db.GetByIdAsync<Scheduling>(request.SchedulingId, cancellationToken);
        var order = await _db.GetByIdAsync<Orders>(scheduling.OrderId, cancellationToken);
        // Production batches are added before the lot so the lot can be linked to the run's newest
        // batch below.
        await _services.GetRequiredService<IProductionBatchService>().AddAsync(scheduling.Id, request.ProductionBatches, request.DistributeNumber, cancellationToken);
        var lot = request.Adapt<ShipLotsTable>();
        // Id 0 makes the mapped lot a new row whatever the request carried; status 0 is the
        // undelivered state, and a missing run time becomes now.
        lot.Id = 0;
        lot.OrderId = order.Id;
        lot.Status = 0;
        lot.RunTime = lot.RunTime == default ? DateTime.Now : lot.RunTime;
        // Links the lot to the highest production batch id of the run.
        lot.ProductionBatchId = await _db.ProductionBatch.Where(b => b.SchedulingId == scheduling.Id).MaxAsync(b => b.Id, cancellationToken);
        _db.ShipLotsTable.Add(lot);
        // The run and the order rise by the same delivered amount, and both are stored with the
        // lot in the single save below.
        scheduling.DeliveredNumber += request.DistributeNumber;
        order.DeliveredNumber += request.DistributeNumber;
        // On request the run moves to status 3; the order moves to Delivering only from Producing.
        if (request.IsChangeStatus)
        {
            scheduling.Status = 3;
            if (order.TableState == (int)CbpOrdersStatus.Producing) _db.SetOrderStatus(order, CbpOrdersStatus.Delivering);
        }
        await _db.SaveChangesAsync(cancellationToken);
        // The message is sent after the save and shows car, trip and quantity (up to two decimals)
        // with the order's unit.
        await _services.GetRequiredService<IOrdersService>().SendDeliveryMessageAsync(
            new ValueText<long> { Value = order.Id, Text = $"{lot.CarMessage} {lot.DeliveryTrains} 配送{lot.DistributeNumber:0.##}{order.TableItemUnit}" }, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> SetEndShipLotsTableAsync(long id, CancellationToken cancellationToken = default)
    {
        var lot = await _db.GetByIdAsync<ShipLotsTable>(id, cancellationToken);
        // Status 3 is the state the PDF export prints as delivery completed.
        lot.Status = 3;
        await _db.SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public async Task<bool> SetEndShipLotsTableByBatchSchIdAsync(long SchedulingId, CancellationToken cancellationToken = default)
    {
        var lots = await _db.ShipLotsTable.Where(l => l.SchedulingId == SchedulingId).ToListAsync(cancellationToken);
        lots.ForEach(l => l.Status = 3);
        await _db.SaveChangesAsync(cancellationToken);
        // Returns false when the run has no lots, and nothing changes then.
        return lots.Count > 0;
    }

    /// <inheritdoc />
    public async Task<IPagedList<ShipLotsTableItemResponse>> PageAsync(PageShipLotsTableRequest request, CancellationToken cancellationToken = default)
    {
        // Inner joins drop lots whose run or order is missing; the filters use the order code and
        // the run's shop floor.
        var query = from l in _db.ShipLotsTable
                    join s in _db.Scheduling on l.SchedulingId equals s.Id
                    join o in _db.Orders on l.OrderId equals o.Id
                    select new { l, s.ProductionWorkShopId, o.OrderCode };
        if (!request.OrderCode.IsEmpty()) query = query.Where(e => e.OrderCode.Contains(request.OrderCode));
        if (request.ProductionWorkShopId != 0) query = query.Where(e => e.ProductionWorkShopId == request.ProductionWorkShopId);
        return await query.OrderByDescending(e => e.l.Id).Select(e => e.l).ProjectToType<ShipLotsTableItemResponse>().ToPagedListAsync(request.PageIndex, request.PageSize, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IEnumerable<ShipLotsTableItemResponse>> GetListAsync(ShipLotsTableRequest request, CancellationToken cancellationToken = default)
    {
        var query = _db.ShipLotsTable.AsQueryable();
        // Zero or empty fields are ignored, and set fields combine with AND.
        if (request.SchedulingId != 0) query = query.Where(l => l.SchedulingId == request.SchedulingId);
        if (request.CarMessageId != 0) query = query.Where(l => l.CarMessageId == request.CarMessageId);
        if (!request.ProductionBatches.IsEmpty()) query = query.Where(l => l.ProductionBatches == request.ProductionBatches);
        return await query.OrderBy(l => l.Id).ProjectToType<ShipLotsTableItemResponse>().ToListAsync(cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IEnumerable<ShipLotsTableResponse>> GetShipLotsTableBashByOrderIdsAsync(IEnumerable<long> OrderIds, CancellationToken cancellationToken = default)
    {
        var ids = OrderIds?.ToList() ?? new List<long>();
        // Lots are selected through their run's order id, not through the lot's own OrderId.
        return await Responses(_db.ShipLotsTable.Where(l => _db.Scheduling.Any(s => s.Id == l.SchedulingId && ids.Contains(s.OrderId))), cancellationToken);
    }

    /// <inheritdoc />
    public async Task<ShipLotsTableResponse> GetAsync(KeyShipLotsTableRequest request, CancellationToken cancellationToken = default)
    {
        var lot = await _db.GetByIdAsync<ShipLotsTable>(request.Id, cancellationToken);
        // Single expects exactly one row for this id.
        return (await Responses(_db.ShipLotsTable.Where(l => l.Id == lot.Id), cancellationToken)).Single();
    }

    /// <inheritdoc />
    public async Task<bool> SetAsync(SetShipLotsTableRequest request, CancellationToken cancellationToken = default)
    {
        await _db.SaveAsync<ShipLotsTable>(request, cancellationToken);
        return true;
    }

    /// <inheritdoc />
    public Task<bool> SyncAsync(SyncRequest<SetShipLotsTableRequest> request, CancellationToken cancellationToken = default)
        => request.SetEachAsync(item => SetAsync(item, cancellationToken));

    /// <inheritdoc />
    public Task<bool> DeleteAsync(KeyShipLotsTableRequest request, CancellationToken cancellationToken = default)
        => _db.DeleteByIdAsync<ShipLotsTable>(request.Id, cancellationToken);

    /// <summary>
    /// 配送批次及其生产车间名称
    /// </summary>
    private async Task<List<ShipLotsTableResponse>> Responses(IQueryable<ShipLotsTable> lots, CancellationToken cancellationToken)
    {
        // Left joins keep a lot even when its run or shop floor is missing, and WorkShopName is
        // then null.
        var rows = await (from l in lots
                          join s in _db.Scheduling on l.SchedulingId equals s.Id into ss
                          from s in ss.DefaultIfEmpty()
                          join f in _db.ShopFloorInformation on s.ProductionWorkShopId equals f.Id into fs
                          from f in fs.DefaultIfEmpty()
                          orderby l.Id
                          select new { l, f.Name }).ToListAsync(cancellationToken);
        return rows.Select(e =>
        {
            var item = e.l.Adapt<ShipLotsTableResponse>();
            item.WorkShopName = e.Name;
            return item;
        }).ToList();
    }

    /// <summary>
    /// 配送流水：一行一个配送批次，累计数量为需求单内截至该批次的配送数量之和
    /// </summary>
    private IQueryable<PageDeliveryReceiptItemResponse> DeliveryReceipts(PageDeliveryReceiptRequest request)
    {
        var lots = _db.ShipLotsTable.AsQueryable();
        // Each filter applies only when set. EndDate covers its whole day, since the bound is the
        // following midnight, exclusive.
        if (request.Id != 0) lots = lots.Where(l => l.Id == request.Id);
        if (request.SchedulingId != 0) lots = lots.Where(l => l.SchedulingId == request.SchedulingId);
        if (request.OrderId != 0) lots = lots.Where(l => l.OrderId == request.OrderId);
        if (request.StartDate != null) lots = lots.Where(l => l.RunTime >= request.StartDate.Value.Date);
        if (request.EndDate != null) lots = lots.Where(l => l.RunTime < request.EndDate.Value.Date.AddDays(1));
        // Run and order must exist; batch, shop floor and ratio are optional, so their values may
        // be null.
        var query = from l in lots
                    join s in _db.Scheduling on l.SchedulingId equals s.Id
                    join o in _db.Orders on l.OrderId equals o.Id
                    join b in _db.ProductionBatch on l.ProductionBatchId equals b.Id into bs
                    from b in bs.DefaultIfEmpty()
                    join f in _db.ShopFloorInformation on s.ProductionWorkShopId equals f.Id into fs
                    from f in fs.DefaultIfEmpty()
                    join r in _db.MaterialRatio on o.RatioPlan equals r.Id into rs
                    from r in rs.DefaultIfEmpty()
                    select new { l, s, o, b.BatchNum, Shop = f.Name, r.ConcreteLabel };
        if (!request.SclNumber.IsEmpty()) query = query.Where(e => e.s.SclNumber.Contains(request.SclNumber));
        // DistributeCount is a running total over every lot of the same order up to this lot's id,
        // whatever the filters above: lots of 8, 10 and 6 in id order read 8, 18 and 24.
        return query.OrderBy(e => e.l.Id).Select(e => new PageDeliveryReceiptItemResponse
        {
            Id = e.l.Id,
            OrderId = e.o.Id.ToString(),
            SclNumber = e.s.SclNumber,
            DriverName = e.l.DriverName,
            Status = e.l.Status,
            BatchNum = e.BatchNum,
            DeliveryTrains = e.l.DeliveryTrains,
            CarMessage = e.l.CarMessage,
            PcNumber = e.s.Number,
            DistributeItem = e.l.DistributeItem.ToString(),
            Unit = e.o.TableItemUnit,
            DistributeNumber = e.l.DistributeNumber,
            DistributeCount = _db.ShipLotsTable.Where(x => x.OrderId == e.l.OrderId && x.Id <= e.l.Id).Sum(x => x.DistributeNumber),
            OrderNumber = e.o.TableNumber,
            RunTime = e.l.RunTime,
            Slump = e.l.Slump,
            TableUseLocation = e.o.TableUseLocation,
            PouringMethod = e.l.PouringMethod,
            TableUsersName = e.o.TableUsersName,
            Applicant = e.o.Applicant,
            DateOfCasting = e.l.RunTime,
            ProjectName = e.o.ProductionProjectName,
            ShopFloorName = e.Shop,
            ConcreteLabel = e.ConcreteLabel
        });
    }

    /// <summary>
    /// PDF字体：所有字体都取Debian包fonts-wqy-microhei的文泉驿微米黑（.ttc取其第一个字体）
    /// </summary>
    private class CjkFontResolver : IFontResolver
    {
        public const string Family = "WenQuanYi Micro Hei";
        private const string FontFile = "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc";

        /// <summary>
        /// Every family, bold or italic request resolves to the one face, so all text prints in
        /// that face.
        /// </summary>
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) => new(Family);

        /// <summary>
        /// Reads the file again on each call and returns only the first face.
        /// </summary>
        public byte[] GetFont(string faceName) => FirstFace(File.ReadAllBytes(FontFile));

        /// <summary>
        /// TrueType集合的第一个字体另存为单独的TrueType字体（PDFsharp不读集合）
        /// </summary>
        private static byte[] FirstFace(byte[] file)
        {
            // A file without the collection tag is returned unchanged.
            if (Encoding.ASCII.GetString(file, 0, 4) != "ttcf") return file;
            // Reads a big-endian 32-bit value at a byte offset in the file.
            int U32(int at) => (int)BinaryPrimitives.ReadUInt32BigEndian(file.AsSpan(at));
            // Offset of the first font's table directory, the first entry after the collection's
            // tag, version and font count.
            var start = U32(12);
            // The table count is stored 4 bytes into the table directory.
            var count = BinaryPrimitives.ReadUInt16BigEndian(file.AsSpan(start + 4));
            // Copies the 12-byte directory header and one 16-byte record per table; for example,
            // 15 tables give 252 bytes.
            var header = file.AsSpan(start, 12 + 16 * count).ToArray();
            using var font = new MemoryStream();
            font.Write(header);
            for (var i = 0; i < count; i++)
            {
                // Each record holds tag, checksum, offset and length, so offset and length sit 8
                // and 12 bytes into the record.
                var (offset, length) = (U32(start + 20 + 16 * i), U32(start + 24 + 16 * i));
                // The table's offset is rewritten to where its data lands in the new file.
                BinaryPrimitives.WriteUInt32BigEndian(header.AsSpan(20 + 16 * i), (uint)font.Length);
                font.Write(file, offset, length);
                // Pads each table to a 4-byte boundary: a length of 10 adds 2 bytes, and a length
                // of 8 adds none.
                font.Write(new byte[(4 - length % 4) % 4]);
            }
            var result = font.ToArray();
            // The header was written before its offsets were updated, so the updated copy
            // overwrites it.
            header.CopyTo(result, 0);
            return result;
        }
    }
}
