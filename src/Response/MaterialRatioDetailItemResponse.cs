/*
 * Carries one mix-ratio detail line for list output: the material's id, code, name and unit, its
 * quantity and standard quantity, and the creation and modification audit fields. Material type
 * ids are kept as JSON text in MaterialTypeIds, which Newtonsoft.Json skips when serializing, and
 * are sent to clients as numbers through the read-only MaterialTypeIdObjs. Type is the one
 * property here that is not virtual, so a subclass or proxy cannot override it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using RenneVik.Response;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 原材料配比明细列表元素响应类
    /// </summary>
    [Serializable]
    [DisplayName("原材料配比明细列表元素响应类")]
    [Description("原材料配比明细列表元素响应类")]
    public class MaterialRatioDetailItemResponse : IResponse, IEntity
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
        /// 物料编码Id
        /// </summary>
        [Display(Name = "物料编码Id")]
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
        /// 计算标准量
        /// </summary>
        [Display(Name = "计算标准量")]
        [DisplayName("计算标准量")]
        public virtual decimal StandardQuantitiy { get; set; }

        /// <summary>
        /// 物料分类
        /// </summary>
        [Display(Name = "物料分类")]
        [DisplayName("物料分类")]
        [JsonIgnore]
        public virtual string MaterialTypeIds { get; set; }

        /// <summary>
        /// 物料分类
        /// </summary>
        [Display(Name = "物料分类")]
        [DisplayName("物料分类")]
        public virtual IEnumerable<long> MaterialTypeIdObjs
        {
            // When IsEmpty reports the stored text as empty, an empty array is returned and
            // nothing is parsed. Otherwise the text is parsed as a JSON array of longs on every
            // read, with no caching; for example "[3,7]" yields 3 and 7. Because the property has
            // a getter and no setter, Newtonsoft.Json writes it on output but cannot fill it on
            // input. Text that is not a valid array makes the parse throw during serialization.
            get => MaterialTypeIds.IsEmpty() ? Array.Empty<long>() : JsonConvert.DeserializeObject<IEnumerable<long>>(MaterialTypeIds);
        }

        /// <summary>
        /// 物料类型（0：全部；1：人工；2：自动站）
        /// </summary>
        [Display(Name = "物料类型（0：全部；1：人工；2：自动站）")]
        [DisplayName("物料类型（0：全部；1：人工；2：自动站）")]
        public int Type { get; set; }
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
