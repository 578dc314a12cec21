using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 设置状态变更日志请求类
    /// </summary>
    [Serializable]
    [Description("设置状态变更日志请求类")]
    [DisplayName("设置状态变更日志请求类")]
    public  class SetChangeNumberRequest: IBaseId, IEntity, IRequest
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        [Display(Name = "内容"), DisplayName("内容")]
        [Required]
        public virtual string Str { get; set; }
        /// <summary>
        /// 来源（0、生产经理修改申请数量,1、订单状态变更，）
        /// </summary>
        [Display(Name = "来源（0、生产经理修改申请数量,1、订单状态变更，）"), DisplayName("来源（0、生产经理修改申请数量,1、订单状态变更，）")]
        [Required]
        public int SourceType { get; set; }
    }
}
