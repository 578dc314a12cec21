/*
 * Carries a raw-material ratio header for saving, together with its detail lines. The header holds
 * a name, the standard quantity used in calculation, the concrete label's id, code and name, notes
 * and an IsDisabled flag. The header and its details travel in one request, and each detail line
 * is a SetMaterialRatioDetailRequest with its own HostId field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 设置原材料配比 请求类
    /// </summary>
    [Serializable, Description("设置原材料配比 请求类"), DisplayName("设置原材料配比 请求类")]
    public class SetMaterialRatioRequest : INotes, IEntity, IName, IBaseId
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 配合比标号名称
        /// </summary>
        [Display(Name = "配合比标号名称"), DisplayName("配合比标号名称")]
        public virtual string Name { get; set; }

        /// <summary>
        /// 计算标准量
        /// </summary>
        [Display(Name = "计算标准量"), DisplayName("计算标准量")]
        public virtual decimal StandardQuantitiy { get; set; }

        /// <summary>
        /// 混泥土标号Id
        /// </summary>
        [Display(Name = "混泥土标号Id"), DisplayName("混泥土标号Id")]
        public virtual long ConcreteLabelId { get; set; }

        /// <summary>
        /// 混泥土标号
        /// </summary>
        [Display(Name = "混泥土标号"), DisplayName("混泥土标号")]
        public virtual string ConcreteLabel { get; set; }

        /// <summary>
        /// 混泥土名称
        /// </summary>
        [Display(Name = "混泥土名称"), DisplayName("混泥土名称")]
        public virtual string ConcreteName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注"), DisplayName("备注")]
        public virtual string Notes { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        [Display(Name = "是否有效"), DisplayName("是否有效")]
        public virtual bool IsDisabled { get; set; }

        /// <summary>
        /// This list has no initializer, so it stays null unless the payload or the caller supplies
        /// one. A missing list and an empty list are therefore different states that code reading
        /// it has to tell apart.
        /// </summary>
        public virtual List<Request.SetMaterialRatioDetailRequest> SetMaterialRatioDetailRequestList { get; set; }
    }
}
