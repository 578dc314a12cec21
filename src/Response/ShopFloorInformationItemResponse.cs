/*
 * Describes one workshop row in a list response: its code, name, image text, daily capacity in
 * cubic metres, type, notes, leader, IsDisabled flag, and creator and modifier fields. Images are
 * stored in ImgUrl as JSON text. The read-only ImageUrls property parses that text into a list of
 * strings each time it is read, so ImgUrl is the only stored form and ImageUrls always follows it.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Abstraction;
using RenneVik.Attributes;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 车间基础信息维护列表元素响应类
    /// </summary>
    [Serializable, Description("车间基础信息维护列表元素响应类"), DisplayName("车间基础信息维护列表元素响应类")]
    public class ShopFloorInformationItemResponse : IResponse, IEntity
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 车间代码
        /// </summary>
        [Display(Name = "车间代码"), DisplayName("车间代码")]
        public virtual string Code { get; set; }

        /// <summary>
        /// 车间名称
        /// </summary>
        [Display(Name = "车间名称"), DisplayName("车间名称")]
        public virtual string Name { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        [Display(Name = "图片路径"), DisplayName("图片路径")]
        public virtual string ImgUrl { get; set; }

        /// <summary>
        /// 车间产能/日m³
        /// </summary>
        [Display(Name = "车间产能/日m³"), DisplayName("车间产能/日m³")]
        public virtual decimal ProductionCapacity { get; set; }

        /// <summary>
        /// 车间类型（1：人工站；2：自动站）
        /// </summary>
        [Display(Name = "车间类型（1：人工站；2：自动站）"), DisplayName("车间类型（1：人工站；2：自动站）")]
        public virtual int Type { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        [Display(Name = "图片路径"), DisplayName("图片路径")]
        [ImageAbsoluteUrl(true)]
        public virtual List<string> ImageUrls
        {
            // There is no setter and no caching: ImgUrl is parsed again on every read, so changing
            // ImgUrl changes the next result.
            get
            {
                // When IsEmpty holds for ImgUrl, a new empty list is returned, so a row with no
                // stored images yields an empty list and the JSON parser is never called.
                if (ImgUrl.IsEmpty()) return new List<string>();
                // ImgUrl must hold a JSON array of strings: the text ["a.png","b.png"] yields a
                // two-element list. Text that is not valid JSON makes JsonConvert throw, and the
                // JSON literal null yields null rather than an empty list.
                return JsonConvert.DeserializeObject<List<string>>(ImgUrl);
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注"), DisplayName("备注")]
        public virtual string Notes { get; set; }
        /// <summary>
        /// 负责人
        /// </summary>
        [Display(Name = "负责人"), DisplayName("负责人")]
        public virtual string Leader { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        [Display(Name = "是否有效"), DisplayName("是否有效")]
        public virtual bool IsDisabled { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人"), DisplayName("创建人")]
        public virtual long CreateBy { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [Display(Name = "创建时间"), DisplayName("创建时间")]
        public virtual DateTime CreateTime { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        [Display(Name = "修改人"), DisplayName("修改人")]
        public virtual long ModifyBy { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        [Display(Name = "修改时间"), DisplayName("修改时间")]
        public virtual DateTime ModifyTime { get; set; }
    }
}
