using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 获取需求表Order 列表请求类
    /// </summary>
    public class OrderItemsParamRequest : PageRequest
    {
        /// <summary>
        /// 订单类型
        /// </summary>
        [Display(Name = "订单类型"), DisplayName("订单类型")]
        public virtual long OrderType { get; set; }

        /// <summary>
        /// 申领单号
        /// </summary>
        [Display(Name = "申领单号"), DisplayName("申领单号")]
        public virtual string OrderCode { get; set; }

        /// <summary>
        /// 混凝土定义ID
        /// </summary>
        [Display(Name = "混凝土定义ID"), DisplayName("混凝土定义ID")]
        public virtual long ConcreteLabelId { get; set; }

        /// <summary>
        /// 申请日期
        /// </summary>
        [Display(Name = "申请日期"), DisplayName("申请日期")]
        public virtual DateTime? ApplyDate { get; set; }

        /// <summary>
        /// 是否已排产
        /// </summary>
        [Display(Name = "是否已排产"), DisplayName("是否已排产")]
        public virtual bool IsScheduled { get; set; }

        /// <summary>
        /// 申请人
        /// </summary>
        [Display(Name = "申请人"), DisplayName("申请人")]
        public virtual string ApplyUserName { get; set; }

        /// <summary>
        /// 使用班组
        /// </summary>
        [Display(Name = "使用班组"), DisplayName("使用班组")]
        public virtual long TeamId { get; set; }

        /// <summary>
        /// 是否已配送
        /// </summary>
        [Display(Name = "是否已配送"), DisplayName("是否已配送")]
        public virtual bool IsDelivery { get; set; }
    }
}
