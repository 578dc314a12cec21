using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Response;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 原材料配比明细对象响应类
    /// </summary>
    [Serializable]
    [DisplayName("原材料配比明细对象响应类")]
    [Description("原材料配比明细对象响应类")]
    public class MaterialRatioDetailResponse : IResponse, IEntity
    {
        /// <summary>
        /// 表ID
        /// </summary>
        [Display(Name = "表ID")]
        [DisplayName("表ID")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 主表Id
        /// </summary>
        [Display(Name = "主表Id")]
        [DisplayName("主表Id")]
        public virtual long HostId { get; set; }

        /// <summary>
        /// 物料Id
        /// </summary>
        [Display(Name = "物料Id")]
        [DisplayName("物料编码Id")]
        public virtual long TableItemId { get; set; }

        /// <summary>
        /// 物料编码
        /// </summary>
        [Display(Name = "物料编码")]
        [DisplayName("物料编码")]
        public virtual string TableItemCode { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        [Display(Name = "物料名称")]
        [DisplayName("物料名称")]
        public virtual string TableItemName { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [Display(Name = "单位")]
        [DisplayName("单位")]
        public virtual string Unit { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [Display(Name = "数量")]
        [DisplayName("数量")]
        public virtual decimal Number { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人")]
        [DisplayName("创建人")]
        public virtual long CreateBy { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Display(Name = "创建日期")]
        [DisplayName("创建日期")]
        public virtual DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        [Display(Name = "修改人")]
        [DisplayName("修改人")]
        public virtual long ModifyBy { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Display(Name = "修改日期")]
        [DisplayName("修改日期")]
        public virtual DateTime ModifyTime { get; set; }
    }
}
