using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 原材料申领批次对象响应类
    /// </summary>
    [Serializable]
    [Description("原材料申领批次对象响应类")]
    [DisplayName("原材料申领批次对象响应类")]
    public  class ApplyAuditRequest
    {
        /// <summary>
        /// Id
        /// </summary>
        [Display(Name = "Id"), DisplayName("Id")]
        public virtual long OuterId { get; set; }

        /// <summary>
        /// 批次号
        /// </summary>
        [Display(Name = "批次号"), DisplayName("批次号")]
        public virtual string MaterialNameListId { get; set; }
        /// <summary>
        /// 是否通过
        /// </summary>
        [Display(Name = "是否通过"), DisplayName("是否通过")]
        public virtual bool IsApproved { get; set; } 
    }
}
