using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 获取需求表Order分页列表请求类
    /// </summary>
    [Serializable]
    [Description("获取需求表Order分页列表请求类")]
    [DisplayName("获取需求表Order分页列表请求类")]
    public class PageOrdersRequest : PageRequest
    {
        #region 属性

        /// <summary>
        /// 订单类型
        /// </summary>
        [Display(Name = "订单类型"), DisplayName("订单类型")]
        public virtual long? OrderType { get; set; } 

        /// <summary>
        /// 生产订单编号
        /// </summary>
        [Display(Name = "生产订单编号"), DisplayName("生产订单编号")]
        public virtual string OrderCode { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Display(Name = "创建日期"), DisplayName("创建日期")]
        public virtual DateTime? CreateTime { get; set; } 

        /// <summary>
        /// 订单创建月份
        /// </summary>
        [Display(Name = "订单创建月份"), DisplayName("订单创建月份")]
        public virtual DateTime? OrderMonth { get; set; } 

        /// <summary>
        /// 状态
        /// </summary>
        [Display(Name = "状态"), DisplayName("状态")]
        public virtual int? TableState { get; set; }

        /// <summary>
        /// 分类（我的订单1，我的撤单-1）
        /// </summary>
        [Display(Name = "分类（我的订单1，我的撤单-1）"), DisplayName("分类（我的订单1，我的撤单-1）")]
        public virtual int? SourceType { get; set; }

        /// <summary>
        /// 状态名称
        /// </summary>
        [Display(Name = "状态名称"), DisplayName("状态名称")]
        public virtual string TableStateName { get; set; }

        /// <summary>
        /// 申请人ID
        /// </summary>
        [Display(Name = "申请人ID"), DisplayName("申请人ID")]
        public virtual long? ApplicantId { get; set; }

        /// <summary>
        /// 使用人姓名
        /// </summary>
        [Display(Name = "使用人姓名"), DisplayName("使用人姓名")]
        public virtual string TableUsersName { get; set; }
        #endregion
    }
}
