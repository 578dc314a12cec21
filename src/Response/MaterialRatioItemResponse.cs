using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Response;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 原材料配比 列表元素响应类
    /// </summary>
    [Serializable]
    [DisplayName("原材料配比 列表元素响应类")]
    [Description("原材料配比 列表元素响应类")]
    public class MaterialRatioItemResponse : IResponse, IEntity
    {
        /// <summary>
        /// Identifier of the mix ratio record. Its display name is an empty string, so any UI or
        /// export that labels columns from these attributes shows this column without a heading.
        /// StandardQuantitiy is a decimal here as in the single-object response, so a fractional
        /// standard quantity keeps its fraction in a list item. IsDisabled is labelled as whether the record is valid; read its value by the
        /// property name, not by the label.
        /// </summary>
        [Display(Name = "")]
        [DisplayName("")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 企业ID
        /// </summary>
        [Display(Name = "企业ID")]
        [DisplayName("企业ID")]
        public virtual long OwnerId { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        [Display(Name = "项目ID")]
        [DisplayName("项目ID")]
        public virtual long ProjectId { get; set; }

        /// <summary>
        /// 配合比标号名称
        /// </summary>
        [Display(Name = "配合比标号名称")]
        [DisplayName("配合比标号名称")]
        public virtual string Name { get; set; }

        /// <summary>
        /// 计算标准量
        /// </summary>
        [Display(Name = "计算标准量")]
        [DisplayName("计算标准量")]
        public virtual decimal StandardQuantitiy { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        [DisplayName("备注")]
        public virtual string Notes { get; set; }

        /// <summary>
        /// 混泥土标号Id
        /// </summary>
        [Display(Name = "混泥土标号Id")]
        [DisplayName("混泥土标号Id")]
        public virtual long ConcreteLabelId { get; set; }

        /// <summary>
        /// 混泥土标号
        /// </summary>
        [Display(Name = "混泥土标号")]
        [DisplayName("混泥土标号")]
        public virtual string ConcreteLabel { get; set; }

        /// <summary>
        /// 混泥土名称
        /// </summary>
        [Display(Name = "混泥土名称")]
        [DisplayName("混泥土名称")]
        public virtual string ConcreteName { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        [Display(Name = "是否有效")]
        [DisplayName("是否有效")]
        public virtual bool IsDisabled { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人")]
        [DisplayName("创建人")]
        public virtual long CreateBy { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [Display(Name = "创建时间")]
        [DisplayName("创建时间")]
        public virtual DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        [Display(Name = "修改人")]
        [DisplayName("修改人")]
        public virtual long ModifyBy { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [Display(Name = "修改时间")]
        [DisplayName("修改时间")]
        public virtual DateTime ModifyTime { get; set; }
    }
}
