/*
 * Maps the CBP entities onto PostgreSQL with EF Core and gives the services shared persistence
 * helpers. SaveChangesAsync stamps audit fields from the signed-in user's claims, and the helpers
 * that write (SaveAsync, DeleteByIdAsync, SetSclNumbersAsync) all save through it. SetOrderStatus
 * only stages changes, which the caller must save. SaveAsync upserts a request by Id, and when it
 * inserts a caller-chosen Id it realigns the table's identity sequence.
 */
using Furion;
using Mapster;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP.Entity;
using RenneVik.Enums;
using RenneVik.Platform;

namespace RenneVik.CBP;

/// <summary>
/// CBP数据库上下文
/// </summary>
public class CbpDbContext : DbContext
{
    /// <summary>
    /// CBP数据库上下文
    /// </summary>
    public CbpDbContext(DbContextOptions<CbpDbContext> options) : base(options) { }

    /// <summary>
    /// 需求数量修改记录
    /// </summary>
    public DbSet<ChangeNumberLogs> ChangeNumberLogs { get; set; }

    /// <summary>
    /// 车间基础信息
    /// </summary>
    public DbSet<ShopFloorInformation> ShopFloorInformation { get; set; }

    /// <summary>
    /// 需求表Order
    /// </summary>
    public DbSet<Orders> Orders { get; set; }

    /// <summary>
    /// 订单状态变更记录
    /// </summary>
    public DbSet<StatusChangeLogs> StatusChangeLogs { get; set; }

    /// <summary>
    /// 超量补单
    /// </summary>
    public DbSet<ExcessReplenish> ExcessReplenish { get; set; }

    /// <summary>
    /// 原材料配比
    /// </summary>
    public DbSet<MaterialRatio> MaterialRatio { get; set; }

    /// <summary>
    /// 原材料配比明细
    /// </summary>
    public DbSet<MaterialRatioDetail> MaterialRatioDetail { get; set; }

    /// <summary>
    /// 转产记录
    /// </summary>
    public DbSet<TransferLog> TransferLog { get; set; }

    /// <summary>
    /// 生产
    /// </summary>
    public DbSet<Scheduling> Scheduling { get; set; }

    /// <summary>
    /// 排产打印记录
    /// </summary>
    public DbSet<SchedulPrintLog> SchedulPrintLog { get; set; }

    /// <summary>
    /// 配送批次
    /// </summary>
    public DbSet<ShipLotsTable> ShipLotsTable { get; set; }

    /// <summary>
    /// 生产批次
    /// </summary>
    public DbSet<ProductionBatch> ProductionBatch { get; set; }

    /// <summary>
    /// 原材料申领
    /// </summary>
    public DbSet<RawMaterialRrequisition> RawMaterialRrequisition { get; set; }

    /// <inheritdoc />
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Each table is named exactly after its class, e.g. "Orders", which is why SaveAsync
        // quotes the name.
        foreach (var entityType in modelBuilder.Model.GetEntityTypes())
        {
            entityType.SetTableName(entityType.ClrType.Name);
            foreach (var property in entityType.GetProperties().Where(p => p.ClrType == typeof(string)))
            {
                // Every string column becomes nullable in the schema, whatever the property's
                // nullability annotation says.
                property.IsNullable = true;
            }
        }
    }

    /// <summary>
    /// 保存时由当前用户填写创建与修改信息
    /// </summary>
    public override Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
    {
        var userId = App.User.GetLong(SignInClaims.UserId);
        var now = DateTime.Now;
        foreach (var entry in ChangeTracker.Entries<AuditEntity>())
        {
            if (entry.State == EntityState.Added)
            {
                // A non-zero CreateBy and a non-default CreateTime are kept, so rows saved with
                // their own creator and time keep them. Only empty values are filled.
                entry.Entity.CreateBy = entry.Entity.CreateBy == 0 ? userId : entry.Entity.CreateBy;
                entry.Entity.CreateTime = entry.Entity.CreateTime == default ? now : entry.Entity.CreateTime;
            }
            if (entry.State is EntityState.Added or EntityState.Modified)
            {
                // These are overwritten on both insert and update, so after any save they hold the
                // current user and time.
                entry.Entity.ModifyBy = userId;
                entry.Entity.ModifyTime = now;
            }
        }
        return base.SaveChangesAsync(cancellationToken);
    }

    /// <summary>
    /// 改变需求单状态并写一条状态变更记录（由调用方保存）
    /// </summary>
    public void SetOrderStatus(Orders order, CbpOrdersStatus status, string message = null)
    {
        // The enum is stored as its number, e.g. Producing becomes 3, and its description doubles
        // as the message when none is given.
        order.TableState = (int)status;
        StatusChangeLogs.Add(new StatusChangeLogs
        {
            OrderId = order.Id,
            Status = (int)status,
            StatusName = status.GetDescription(),
            MessageStr = message ?? status.GetDescription(),
            CreateName = App.User.GetString(SignInClaims.UserName),
            SourceType = 1
        });
    }

    /// <summary>
    /// 给已保存的新生产单编生产单号（SC+创建日期+6位Id）并保存
    /// </summary>
    public Task<int> SetSclNumbersAsync(List<Scheduling> runs, CancellationToken cancellationToken = default)
    {
        // The Id and CreateTime must already be set by an earlier save. D6 pads the Id to at least
        // six digits, e.g. Id 42 gives 000042.
        runs.ForEach(r => r.SclNumber = $"SC{r.CreateTime:yyyyMMdd}{r.Id:D6}");
        return SaveChangesAsync(cancellationToken);
    }

    /// <summary>
    /// 按主键取实体，不存在时为友好异常
    /// </summary>
    public async Task<TEntity> GetByIdAsync<TEntity>(long id, CancellationToken cancellationToken = default) where TEntity : AuditEntity
        => await Set<TEntity>().FindAsync([id], cancellationToken) ?? throw Furion.FriendlyException.Oops.Oh($"{typeof(TEntity).Name}({id})不存在");

    /// <summary>
    /// 保存请求：Id为0新增；Id存在则修改；Id不存在则以该Id新增，并把表的标识序列移到该Id之后
    /// </summary>
    public async Task<TEntity> SaveAsync<TEntity>(IBaseId request, CancellationToken cancellationToken = default) where TEntity : AuditEntity
    {
        var entity = request.Id == 0 ? null : await Set<TEntity>().FindAsync([request.Id], cancellationToken);
        var insertedWithId = entity == null && request.Id != 0;
        if (entity == null)
        {
            entity = request.Adapt<TEntity>();
            Add(entity);
        }
        else
        {
            // This maps with the request's runtime type onto the tracked entity, so the save below
            // issues an update for the changed columns.
            request.Adapt(entity, request.GetType(), typeof(TEntity));
        }
        await SaveChangesAsync(cancellationToken);
        if (insertedWithId)
        {
            // The name is quoted because table names keep their class-name casing, and PostgreSQL
            // folds unquoted names to lower case.
            var table = $"\"{Model.FindEntityType(typeof(TEntity)).GetTableName()}\"";
            // Moves the Id sequence past the inserted Id, never backwards. With last value 10 and
            // request Id 50, nextval gives 11, GREATEST(50, 10) sets 50, and the next generated Id
            // is 51. With request Id 5 it resets to 10, undoing the nextval. Interpolated values
            // are sent as parameters.
            await Database.ExecuteSqlAsync($"SELECT setval(pg_get_serial_sequence({table}, 'Id'), GREATEST({request.Id}, nextval(pg_get_serial_sequence({table}, 'Id')) - 1))", cancellationToken);
        }
        return entity;
    }

    /// <summary>
    /// 按主键删除，不存在时返回false
    /// </summary>
    public async Task<bool> DeleteByIdAsync<TEntity>(long id, CancellationToken cancellationToken = default) where TEntity : AuditEntity
    {
        var entity = await Set<TEntity>().FindAsync([id], cancellationToken);
        // Unlike GetByIdAsync, a missing row is reported by returning false instead of throwing.
        if (entity == null) return false;
        Remove(entity);
        await SaveChangesAsync(cancellationToken);
        return true;
    }
}
