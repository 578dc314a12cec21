/*
 * Response shapes for material ratio plans and stock quantities. PageMaterialRatioResponse
 * describes one ratio plan for a concrete label and carries its detail rows. ConcretesItemResponse
 * extends the warehouse client response for a stock item with locked, claimable and used
 * quantities, the per-user lock entries and budget material pairs. Nothing here sums the
 * LockInventory entries into LockNumber or derives UsedNumber, so the builder must keep those
 * values consistent. LockInventory is a single lock record whose business label starts as 申领.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Furion.DatabaseAccessor;
using Newtonsoft.Json;
using RenneVik.CBP.Entity;
using RenneVik.Enums;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 原材料配比 对象响应类
    /// </summary>
    [DisplayName("原材料配比 对象响应类")]
    [Description("原材料配比 对象响应类")]
    [Serializable]
    public partial class PageMaterialRatioResponse : IResponse
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键")]
        [DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 企业ID
        /// </summary>
        [Display(Name = "企业ID")]
        [DisplayName("企业ID")] public virtual long OwnerId { get; set; }
        /// <summary>
        /// 项目ID
        /// </summary>
        [Display(Name = "项目ID")]
        [DisplayName("项目ID")] public virtual long ProjectId { get; set; }
        /// <summary>
        /// 标号名称
        /// </summary>
        [Display(Name = "配合比标号名称")]
        [DisplayName("配合比标号名称")] public virtual string Name { get; set; }
        /// <summary>
        /// 计算标准量
        /// </summary>
        [Display(Name = "计算标准量")]
        [DisplayName("计算标准量")] public virtual decimal StandardQuantitiy { get; set; }
        /// <summary>
        /// 混泥土标号Id
        /// </summary>
        [Display(Name = "混泥土标号Id")]
        [DisplayName("混泥土标号Id")] public virtual long ConcreteLabelId { get; set; }
        /// <summary>
        /// 混泥土标号
        /// </summary>
        [Display(Name = "混泥土标号")]
        [DisplayName("混泥土标号")] public virtual string ConcreteLabel { get; set; }
        /// <summary>
        ///混泥土名称
        /// </summary>
        [Display(Name = "混泥土名称")]
        [DisplayName("混泥土名称")] public virtual string ConcreteName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        [DisplayName("备注")] public virtual string Notes { get; set; }
        /// <summary>
        /// 有效
        /// </summary>
        [Display(Name = "是否有效")]
        [DisplayName("是否有效")] public virtual bool IsDisabled { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        [Display(Name = "创建日期")]
        [DisplayName("创建日期")] public virtual DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Display(Name = "修改日期")]
        [DisplayName("修改日期")] public virtual DateTime ModifyTime { get; set; }

        /// <summary>
        /// Detail rows of the plan. The list is not initialized, so it is null until set, and it
        /// carries no Display or DisplayName attribute, unlike its neighbours.
        /// </summary>
        public IEnumerable<MaterialRatioDetailItemResponse> detail { get; set; }
    }

    /// <summary>
    /// 需库存数量对象响应类
    /// </summary>
    [DisplayName("库存数量对象响应类")]
    [Description("需库存数量对象响应类")]
    [Serializable]
    public partial class ConcretesItemResponse: Warehouse.Response.ConcretesItemClientResponse
    {
        /// <summary>
        /// A public field rather than a property, so it has no attributes and cannot be overridden
        /// like the virtual properties. Newtonsoft.Json serializes public fields by default, while
        /// System.Text.Json and PropertyDescriptor-based binding skip fields unless told otherwise.
        /// </summary>
        public IEnumerable<LockInventory> LockInventory;

        /// <summary>
        /// 锁定库存数量
        /// </summary>
        [Display(Name = "锁定库存数量")]
        [DisplayName("锁定库存数量")] public virtual decimal LockNumber { get; set; }

        /// <summary>
        /// 可领用数量
        /// </summary>
        [Display(Name = "可领用数量")]
        [DisplayName("可领用数量")] public virtual decimal UsedNumber { get; set; }

        /// <summary>
        /// 已使用数量
        /// </summary>
        [Display(Name = "已使用数量")]
        [DisplayName("已使用数量")] public virtual decimal YSYNumber { get; set; }

        /// <summary>
        /// 预算物资结构
        /// </summary>
        [Display(Name = "预算物资结构")]
        [DisplayName("预算物资结构")] public virtual IEnumerable<ValueText<long,decimal>> BudgetMaterials { get; set; }
    }


    /// <summary>
    /// One lock held against stock: the holder's name, the locked amount and the business type.
    /// Each new instance starts with LockBusiness set to 申领, so code that records a lock for
    /// another business must overwrite it.
    /// </summary>
    public class LockInventory
    {
        /// <summary>
        /// 姓名
        /// </summary>
        [Display(Name = "姓名")]
        [DisplayName("姓名")] public virtual string UserName { get; set; }
        /// <summary>
        /// 锁定数量
        /// </summary>
        [Display(Name = "锁定数量")]
        [DisplayName("锁定数量")] public virtual decimal Number { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        [Display(Name = "姓名")]
        [DisplayName("姓名")] public virtual string LockBusiness { get; set; } = "申领";
    }
}
