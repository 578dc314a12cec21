using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 设置需求表修改申请数量请求类
    /// </summary>
    [Serializable]
    [Description("设置需求表修改申请数量请求类")]
    [DisplayName("设置需求表修改申请数量请求类")]
    public class SetProductionChangeNumberRequest : IBaseId, IEntity, IRequest
    {
        #region 属性

        /// <summary>
        /// Id
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [Display(Name = "数量"), DisplayName("数量")]
        [Required]
        public virtual decimal TableNumber { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [Display(Name = "数量"), DisplayName("数量")]
        [Required]
        public decimal OldTableNumber { get; set; }

        #endregion
    }
}
