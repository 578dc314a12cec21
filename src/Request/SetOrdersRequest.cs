using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 设置需求表Order请求类
    /// </summary>
    [Serializable]
    [Description("设置需求表Order请求类")]
    [DisplayName("设置需求表Order请求类")]
    public class SetOrdersRequest : IBaseId, IEntity, IRequest
    {
        #region 属性

        /// <summary>
        /// Id
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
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
        [Required(ErrorMessage = "{0}不能为空")]
        [Range(0d, double.MaxValue, MinimumIsExclusive = true, ErrorMessage = "{0}必须大于0")]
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
        /// 使用人
        /// </summary>
        [Display(Name = "使用人"), DisplayName("使用人")]
        public virtual long TableUsersId { get; set; }
        /// <summary>
        /// 使用人姓名
        /// </summary>
        [Display(Name = "使用人姓名"), DisplayName("使用人姓名")]
        public virtual string TableUsersName { get; set; }

        /// <summary>
        /// 使用班组
        /// </summary>
        [Display(Name = "使用班组"), DisplayName("使用班组")]
        public virtual long TeamId { get; set; }

        /// <summary>
        /// 使用班组名称
        /// </summary>
        [Display(Name = "使用班组名称"), DisplayName("使用班组名称")]
        public virtual string TeamName { get; set; }

        #endregion
    }
}
