using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 设置提料Order请求类
    /// </summary>
    [Serializable]
    [Description("设置提料Order请求类")]
    [DisplayName("设置提料Order请求类")]
    public class SetPickUpOrdersRequest : IBaseId, IEntity, IRequest
    {
        #region 属性

        /// <summary>
        /// Id
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        [System.Text.Json.Serialization.JsonIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public virtual long Id { get; set; }

        /// <summary>
        /// 物料Id
        /// </summary>
        [Display(Name = "物料Id"), DisplayName("物料Id")]
        public virtual long TableItemId { get; set; }

        /// <summary>
        /// 物料编码
        /// </summary>
        [Display(Name = "物料编码"), DisplayName("物料编码")]
        public virtual string TableItemCode { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        [Display(Name = "物料名称"), DisplayName("物料名称")]
        public virtual string TableItemName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [Display(Name = "数量"), DisplayName("数量")]
        public virtual decimal TableNumber { get; set; }

        /// <summary>
        /// 物料单位
        /// </summary>
        [Display(Name = "物料单位"), DisplayName("物料单位")]
        public virtual string TableItemUnit { get; set; }

        /// <summary>
        /// 使用部位Id
        /// </summary>
        [Display(Name = "使用部位Id"), DisplayName("使用部位Id")]
        public virtual long TableUseLocationId { get; set; }

        /// <summary>
        /// 使用部位
        /// </summary>
        [Display(Name = "使用部位"), DisplayName("使用部位")]
        public virtual string TableUseLocation { get; set; }

        /// <summary>
        /// 送达时间
        /// </summary>
        [Display(Name = "送达时间"), DisplayName("送达时间")]
        public virtual DateTime TableDeliveryTime { get; set; }

        /// <summary>
        /// 用途备注
        /// </summary>
        [Display(Name = "用途备注"), DisplayName("用途备注")]
        public virtual string Notes { get; set; }

        /// <summary>
        /// 使用班组
        /// </summary>
        [Display(Name = "使用班组"), DisplayName("使用班组")]
        public virtual long TeamId { get; set; }

        /// <summary>
        /// 使用班组名称
        /// </summary>
        [Display(Name = "使用班组"), DisplayName("使用班组")]
        public virtual string TeamName { get; set; }

        /// <summary>
        /// 配比ID
        /// </summary>
        [Display(Name = "配比ID"), DisplayName("配比ID")]
        public virtual long RatioPlan { get; set; }

        /// <summary>
        /// 混凝土定义ID
        /// </summary>
        [Display(Name = "混凝土定义ID"), DisplayName("混凝土定义ID")]
        [Range(1, double.MaxValue, ErrorMessage = "值必须大于0")]
        public virtual long ConcreteLabelId { get; set; }

        /// <summary>
        /// 是否不需要审核
        /// </summary>
        [Display(Name = "是否不需要审核"), DisplayName("是否不需要审核")]
        public virtual bool IsNotAudit { get; set; }

        /// <summary>
        /// 搅拌站项目ID
        /// </summary>
        [Display(Name = "搅拌站项目ID"), DisplayName("搅拌站项目ID")]
        public virtual long ProductionStirPlantId { get; set; }

        /// <summary>
        /// 搅拌站项目名称
        /// </summary>
        [Display(Name = "搅拌站项目名称"), DisplayName("搅拌站项目名称")]
        public virtual string ProductionProjectName { get; set; } = string.Empty;

        #endregion
    }
}
