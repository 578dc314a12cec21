/*
 * Hosts the CBP web service. It registers CbpDbContext on Npgsql, dependency injection across this
 * and the platform assembly, dynamic API controllers, remote clients, and CAP on the same
 * PostgreSQL database. It then creates the tables and CAP storage before serving requests through
 * header sign-in and the mapped controllers.
 */
using DotNetCore.CAP.Persistence;
using Furion.DynamicApiController;
using Microsoft.EntityFrameworkCore;
using RenneVik.Cap;
using RenneVik.CBP;
using RenneVik.Client;
using RenneVik.Platform;

// This is set before any Npgsql use so the provider keeps its legacy DateTime handling, which lets
// the local DateTime.Now values written by audit stamping be stored.
AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
var builder = WebApplication.CreateBuilder(args);
var connectionString = builder.Configuration.GetConnectionString("Cbp");

builder.Services.AddHttpContextAccessor();
builder.Services.AddDbContext<CbpDbContext>(o => o.UseNpgsql(connectionString));
builder.Services.AddDependencyInjection(typeof(Program).Assembly, typeof(SignInClaims).Assembly);
builder.Services.AddControllers()
    .AddJsonOptions(o => o.JsonSerializerOptions.IncludeFields = true)
    .AddDynamicApiControllers();
builder.Services.Configure<MvcOptions>(o => o.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true);
builder.Services.AddRemoteClients(Constant.Module, typeof(Program).Assembly);
builder.Services.AddCap(o =>
{
    o.UsePostgreSql(connectionString);
    o.UsePostgreSqlNotify(connectionString);
});

var app = builder.Build();

// 先建库表（库中已有表时EnsureCreated不再建），再建CAP的表，使服务一启动就能发布消息
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<CbpDbContext>().Database.EnsureCreated();
}
await app.Services.GetRequiredService<IStorageInitializer>().InitializeAsync(CancellationToken.None);

app.UseHeaderSignIn();
app.MapControllers();
app.Run();

/// <summary>
/// 程序入口
/// </summary>
public partial class Program { }
