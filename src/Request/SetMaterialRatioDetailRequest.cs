/*
 * Carries one detail line of a raw-material ratio: the material's id, code, name, unit and
 * quantity, a HostId key, a Type value and the material category ids. Callers set the categories
 * as a sequence in MaterialTypeIdObjs. The read-only MaterialTypeIds property turns that sequence
 * into a JSON string on each read, so the two forms never drift apart.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 设置原材料配比明细请求类
    /// </summary>
    [Serializable, Description("设置原材料配比明细请求类"), DisplayName("设置原材料配比明细请求类")]
    public class SetMaterialRatioDetailRequest : IBaseId
    {
        /// <summary>
        /// 表ID
        /// </summary>
        [Display(Name = "表ID"), DisplayName("表ID")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 主表Id
        /// </summary>
        [Display(Name = "主表Id"), DisplayName("主表Id")]
        public virtual long HostId { get; set; }

        /// <summary>
        /// 物料Id
        /// </summary>
        [Display(Name = "物料Id"), DisplayName("物料Id")]
        public virtual long TableItemId { get; set; }

        /// <summary>
        /// 物料编码
        /// </summary>
        [Display(Name = "物料编码"), DisplayName("物料编码")]
        public virtual long TableItemCode { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        [Display(Name = "物料名称"), DisplayName("物料名称")]
        public virtual string TableItemName { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [Display(Name = "单位"), DisplayName("单位")]
        public virtual string Unit { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [Display(Name = "数量"), DisplayName("数量")]
        public virtual decimal Number { get; set; }

        /// <summary>
        /// 物料分类
        /// </summary>
        [Display(Name = "物料分类"), DisplayName("物料分类")]
        public virtual IEnumerable<long> MaterialTypeIdObjs { get; set; }

        /// <summary>
        /// 物料分类
        /// </summary>
        [Display(Name = "物料分类"), DisplayName("物料分类")]
        public virtual string MaterialTypeIds
        {
            // The string is computed again on every read, and there is no setter, so it changes
            // only through MaterialTypeIdObjs.
            get
            {
                // When HasVal is false for the sequence, the getter returns an empty string
                // instead of serializing anything.
                if (!MaterialTypeIdObjs.HasVal()) return string.Empty;
                // Newtonsoft.Json writes the ids as a JSON array, so ids 3 and 7 become the string
                // [3,7].
                return JsonConvert.SerializeObject(MaterialTypeIdObjs);
            }
        }

        /// <summary>
        /// 物料类型（0：全部；1：人工；2：自动站）
        /// </summary>
        [Display(Name = "物料类型（0：全部；1：人工；2：自动站）"), DisplayName("物料类型（0：全部；1：人工；2：自动站）")]
        public int Type { get; set; }
    }
}
