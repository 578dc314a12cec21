using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// APP库存数据请求类
    /// </summary>
    [Serializable]
    [Description("APP库存数据请求类")]
    [DisplayName("APP库存数据请求类")]
   public class PageInventoryDataRequest: IBaseId, IEntity, IRequest
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }
        /// <summary>
        /// 物料名称/编码
        /// </summary>
        [Display(Name = "物料名称/编码"), DisplayName("物料名称/编码")]
        public virtual string ItemCode { get; set; }
        /// <summary>
        /// 库存预警等级
        /// </summary>
        [Display(Name = "库存预警等级"), DisplayName("库存预警等级")]
        public virtual int WarnLevel { get; set; }
        /// <summary>
        /// 标号
        /// </summary>
        [Display(Name = "标号"), DisplayName("标号")]
        public virtual string Label { get; set; }
    }
}
