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
    public  class SetStatusChangeRequest: IBaseId, IEntity, IRequest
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
        public virtual string MessageStr { get; set; }

        /// <summary>
        /// 创建人姓名
        /// </summary>
        [Display(Name = "创建人姓名"), DisplayName("创建人姓名")]
        [Required]
        public virtual string CreateName { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [Display(Name = "状态"), DisplayName("状态")]
        [Required]
        public int Status { get; set; }

        /// <summary>
        /// 状态名称
        /// </summary>
        [Display(Name = "状态名称"), DisplayName("状态名称")]
        public string StatusName { get; set; }

        /// <summary>
        /// 来源（1、订单状态变更，2、生产动态）
        /// </summary>
        [Display(Name = "来源（1、订单状态变更，2、生产动态）"), DisplayName("来源（1、订单状态变更，2、生产动态）")]
        [Required]
        public int SourceType { get; set; }

    }
}
