using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 获取申领批次分页列表请求类
    /// </summary>
    [Serializable]
    [Description("获取申领批次分页列表请求类")]
    [DisplayName("获取申领批次分页列表请求类")]
    public class PageClaimReceiptRequest : PageRequest
    {
        #region 属性
        /// <summary>
        /// 生产订单id
        /// </summary>
        [Display(Name = "生产订单ID"), DisplayName("生产订单ID")]
        public virtual long SchedulingId { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        [Display(Name = "订单类型"), DisplayName("订单类型")]
        public virtual long OrderTypeId { get; set; }
        /// <summary>
        /// 申领单号
        /// </summary>
        [Display(Name = "申领单号"), DisplayName("申领单号")]
        public virtual string OrderCode { get; set; }
        /// <summary>
        /// 生产批次
        /// </summary>
        [Display(Name = "生产批次"), DisplayName("生产批次")]
        public virtual string BatchNum { get; set; }
        /// <summary>
        /// 使用人
        /// </summary>
        [Display(Name = "使用人"), DisplayName("使用人")]
        public virtual string TableUsersName { get; set; }
        /// <summary>
        /// 配比方案
        /// </summary>
        [Display(Name = "配比方案"), DisplayName("配比方案")]
        public virtual long RatioPlan { get; set; }
        /// <summary>
        /// 原材料名称
        /// </summary>
        [Display(Name = "原材料名称"), DisplayName("原材料名称")]
        public virtual string TableItemName { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [Display(Name = "开始时间"), DisplayName("开始时间")]
        public virtual DateTime? StartDate { get; set; } = null;
        /// <summary>
        /// 结束时间
        /// </summary>
        [Display(Name = "结束时间"), DisplayName("结束时间")]
        public virtual DateTime? EndDate { get; set; } = null;
        #endregion
    }
}
