/*
 * Names a fixed set of tables as shared static instances, each passing a name and a description to
 * the RenneVik.Enum base. Equality, the hash code, and both == and != use only Name and ignore
 * case, so an instance built from "orders" equals Orders; comparing with null gives false.
 * Conversions run both ways: an instance becomes its Name, and a string maps to the matching
 * static instance, to a new instance for an unknown name, or to null for blank text.
 */
using System;
using System.ComponentModel;

namespace RenneVik.CBP
{
    /// <summary>
    /// 指定表名
    /// </summary>
    public class TableNames : RenneVik.Enum, IEquatable<TableNames>
    {
        /// <summary>
        /// 超量补单
        /// </summary>
        [Description("超量补单")]
        public static readonly TableNames ExcessReplenish = new TableNames("ExcessReplenish","超量补单");
        /// <summary>
        /// 原材料配比 
        /// </summary>
        [Description("原材料配比 ")]
        public static readonly TableNames MaterialRatio = new TableNames("MaterialRatio","原材料配比 ");
        /// <summary>
        /// 原材料配比明细
        /// </summary>
        [Description("原材料配比明细")]
        public static readonly TableNames MaterialRatioDetail = new TableNames("MaterialRatioDetail","原材料配比明细");
        /// <summary>
        /// 需求表Order
        /// </summary>
        [Description("需求表Order")]
        public static readonly TableNames Orders = new TableNames("Orders","需求表Order");
        /// <summary>
        /// 生产
        /// </summary>
        [Description("生产")]
        public static readonly TableNames Scheduling = new TableNames("Scheduling","生产");
        /// <summary>
        /// 配送批次
        /// </summary>
        [Description("配送批次")]
        public static readonly TableNames ShipLotsTable = new TableNames("ShipLotsTable","配送批次");
        /// <summary>
        /// 车间基础信息维护
        /// </summary>
        [Description("车间基础信息维护")]
        public static readonly TableNames ShopFloorInformation = new TableNames("ShopFloorInformation","车间基础信息维护");
        /// <summary>
        /// TransferLog
        /// </summary>
        [Description("TransferLog")]
        public static readonly TableNames TransferLog = new TableNames("TransferLog","TransferLog");
        /// <summary>
        /// 指定表名构造函数
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="text">说明</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public TableNames(string name, string text = "")
            : base(name, text)
        {
            // The base constructor has already run by this point, so it receives the name before
            // this check can reject it.
            if (string.IsNullOrWhiteSpace(name))
            {
                // Null, empty and whitespace-only names such as "  " all throw here.
                throw new ArgumentNullException("name");
            }
            // Only this constructor sets Name. Because equality, hashing, ToString and both
            // conversions depend on it, Name must stay fixed after construction.
            Name = name;
        }
        /// <summary>
        /// 指定表名
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// 是否相等
        /// </summary>
        public bool Equals(TableNames other) => string.Equals(Name, other?.Name, StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// 是否相等
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as TableNames);

        /// <summary>
        /// 获取静态属性类的字符串值
        /// </summary>
        public override string ToString() => Name;

        /// <summary>
        /// 获取Id
        /// </summary>
        public override int GetHashCode() => Name.ToUpper().GetHashCode();

        /// <summary>
        /// 重载等于
        /// </summary>
        public static bool operator ==(TableNames left, TableNames right) => left is null ? right is null : left.Equals(right);

        /// <summary>
        ///  重载不等于
        /// </summary>
        public static bool operator !=(TableNames left, TableNames right) => !(left == right);

        /// <summary>
        /// 隐式转换字符串
        /// </summary>
        public static implicit operator string(TableNames name)
        {
            // This uses the overloaded ==, which returns true when both sides are null, so a null
            // instance converts to an empty string instead of throwing.
            if (name == null)
            {
                return string.Empty;
            }

            // The text keeps its original casing, so Orders converts to "Orders".
            return name.Name;
        }

        /// <summary>
        /// 隐式转换字符串
        /// </summary>
        public static implicit operator TableNames(string name)
        {
            // Blank text returns null here, so the constructor's exception is never reached from
            // this conversion.
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            // A match returns the shared static object, so "orders" and "ORDERS" both give Orders
            // itself. The text is not trimmed, so " Orders" falls through and becomes a new
            // instance that does not equal Orders. An unknown name such as "Stock" also becomes a
            // new instance with an empty description. Because equality ignores case, that new
            // instance still equals one built from "STOCK".
            return name.ToUpper() switch
            {
                "EXCESSREPLENISH" => ExcessReplenish,
                "MATERIALRATIO" => MaterialRatio,
                "MATERIALRATIODETAIL" => MaterialRatioDetail,
                "ORDERS" => Orders,
                "SCHEDULING" => Scheduling,
                "SHIPLOTSTABLE" => ShipLotsTable,
                "SHOPFLOORINFORMATION" => ShopFloorInformation,
                "TRANSFERLOG" => TransferLog,
                _ => new TableNames(name)
            };
        }
    }
}
