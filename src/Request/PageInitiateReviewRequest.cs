using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 获取发起申请分页列表请求类
    /// </summary>
    [Serializable]
    [Description("获取发起申请分页列表请求类")]
    [DisplayName("获取发起申请分页列表请求类")]
    public class PageInitiateReviewRequest : PageRequest
    {
        #region 属性

        /// <summary>
        /// 订单类型
        /// </summary>
        [Display(Name = "订单类型"), DisplayName("订单类型")]
        public virtual long OrderType { get; set; } = 0;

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
        /// 状态
        /// </summary>
        [Display(Name = "状态"), DisplayName("状态")]
        public virtual int TableState { get; set; } = 0;

        /// <summary>
        /// 物料名称
        /// </summary>
        [Display(Name = "物料名称"), DisplayName("物料名称")]
        public virtual string TableItemName { get; set; }

        /// <summary>
        /// 申请人
        /// </summary>
        [Display(Name = "申请人"), DisplayName("申请人")]
        public virtual string Applicant { get; set; }

        /// <summary>
        /// 使用人姓名
        /// </summary>
        [Display(Name = "使用人姓名"), DisplayName("使用人姓名")]
        public virtual string TableUsersName { get; set; }
        #endregion
    }
}
