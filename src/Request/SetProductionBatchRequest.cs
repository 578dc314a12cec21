using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 设置配送批次请求类
    /// </summary>
    [Serializable]
    [Description("设置配送批次请求类")]
    [DisplayName("设置配送批次请求类")]
    public class SetProductionBatchRequest : IBaseId, IEntity, IRequest
    {
        #region 属性

        /// <summary>
        /// Id
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 生产表id
        /// </summary>
        [Display(Name = "生产表id"), DisplayName("生产表id")]
        public virtual long SchedulingId { get; set; }

        /// <summary>
        /// 生产批次
        /// </summary>
        [Display(Name = "生产批次"), DisplayName("生产批次")]
        public virtual string ProductionBatches { get; set; }

        /// <summary>
        /// 生产数量
        /// </summary>
        [Display(Name = "生产数量"), DisplayName("生产数量")]
        public virtual decimal Number { get; set; }

        #endregion
    }
}
