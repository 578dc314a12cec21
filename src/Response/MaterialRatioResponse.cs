using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Response;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 原材料配比 对象响应类
    /// </summary>
    [Serializable]
    [DisplayName("原材料配比 对象响应类")]
    [Description("原材料配比 对象响应类")]
    public class MaterialRatioResponse : IResponse, IEntity
    {
        /// <summary>
        /// Identifier of the mix ratio record, with an empty display name like the list element, so
        /// generated column headings for it are blank. StandardQuantitiy is a decimal here and in
        /// the list element, so values moved from this object into the list type keep their fraction.
        /// IsDisabled carries the label for validity, so true
        /// should be read against the property name rather than the label text when mapping between
        /// the two types.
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
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        [DisplayName("备注")]
        public virtual string Notes { get; set; }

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
