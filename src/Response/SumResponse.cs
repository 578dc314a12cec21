using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Response;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 统计数据
    /// </summary>
    [Serializable]
    [DisplayName("统计数据")]
    [Description("统计数据")]
    public class SumResponse : IResponse, IEntity
    {
        /// <summary>
        /// 物料Id
        /// </summary>
        [Display(Name = "物料Id")]
        [DisplayName("物料编码Id")]
        public virtual long TableItemId { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [Display(Name = "数量")]
        [DisplayName("数量")]
        public virtual decimal Number { get; set; }
    }
}
