using Furion.DynamicApiController;
using Microsoft.EntityFrameworkCore;
using RenneVik.CBP;
using RenneVik.Platform;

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

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<CbpDbContext>().Database.EnsureCreated();
}

app.UseHeaderSignIn();
app.MapControllers();
app.Run();

/// <summary>
/// 程序入口
/// </summary>
public partial class Program { }
