// Stand-in for the warehouse module's client: concrete items and their budgets per use location (分部分项),
// read from the JSON file named by the setting Warehouse:StockFile (relative to the content root).
using System.Text.Json;
using Furion.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using RenneVik.Warehouse.Response;

namespace RenneVik.Warehouse.Client
{
    /// <summary>
    /// 仓库客户端
    /// </summary>
    public interface IWarehouseClient
    {
        /// <summary>
        /// 混凝土物料，可按标号与物料Id筛选
        /// </summary>
        Task<List<ConcretesItemClientResponse>> GetConcreteItemsAsync(string label = null, IEnumerable<long> itemIds = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 物料预算，可按使用部位与物料Id筛选
        /// </summary>
        Task<List<BudgetClientResponse>> GetBudgetsAsync(long? partsOfUseId = null, long? itemId = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// 从库存文件读取的仓库客户端
    /// </summary>
    public class WarehouseFileClient : IWarehouseClient, ITransient
    {
        private static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web);
        private readonly string _file;

        /// <summary>
        /// 从库存文件读取的仓库客户端
        /// </summary>
        public WarehouseFileClient(IConfiguration configuration, IHostEnvironment environment)
            => _file = Path.Combine(environment.ContentRootPath, configuration["Warehouse:StockFile"] ?? "stock.json");

        /// <inheritdoc />
        public async Task<List<ConcretesItemClientResponse>> GetConcreteItemsAsync(string label = null, IEnumerable<long> itemIds = null, CancellationToken cancellationToken = default)
            => (await ReadAsync(cancellationToken)).Items
                .Where(i => string.IsNullOrEmpty(label) || string.Equals(i.Label, label, StringComparison.OrdinalIgnoreCase))
                .Where(i => itemIds == null || itemIds.Contains(i.Id)).ToList();

        /// <inheritdoc />
        public async Task<List<BudgetClientResponse>> GetBudgetsAsync(long? partsOfUseId = null, long? itemId = null, CancellationToken cancellationToken = default)
            => (await ReadAsync(cancellationToken)).Budgets
                .Where(b => (partsOfUseId == null || b.PartsOfUseId == partsOfUseId) && (itemId == null || b.ItemId == itemId)).ToList();

        private async Task<StockFile> ReadAsync(CancellationToken cancellationToken)
        {
            await using var stream = File.OpenRead(_file);
            return await JsonSerializer.DeserializeAsync<StockFile>(stream, Options, cancellationToken);
        }

        private class StockFile
        {
            public List<ConcretesItemClientResponse> Items { get; set; } = new();

            public List<BudgetClientResponse> Budgets { get; set; } = new();
        }
    }
}
