// Stand-in for the warehouse module: its concrete stock item and a budget line, as its client returns them.
namespace RenneVik.Warehouse.Response
{
    /// <summary>
    /// 仓库混凝土物料
    /// </summary>
    public class ConcretesItemClientResponse
    {
        /// <summary>
        /// 物料Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 物料编码
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 标号（如C30）
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public decimal StockNumber { get; set; }

        /// <summary>
        /// 库存预警等级
        /// </summary>
        public int WarnLevel { get; set; }
    }

    /// <summary>
    /// 分部分项的物料预算
    /// </summary>
    public class BudgetClientResponse
    {
        /// <summary>
        /// 使用部位（分部分项）Id
        /// </summary>
        public long PartsOfUseId { get; set; }

        /// <summary>
        /// 物料Id
        /// </summary>
        public long ItemId { get; set; }

        /// <summary>
        /// 预算数量
        /// </summary>
        public decimal Budget { get; set; }
    }
}
