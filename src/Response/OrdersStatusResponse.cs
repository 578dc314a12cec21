using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Furion.DatabaseAccessor;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 需求表Order状态对象响应类
    /// </summary>
    [DisplayName("需求表Order状态对象响应类")]
    [Description("需求表Order状态对象响应类")]
    [Serializable]
    public partial class OrdersStatusResponse : IResponse
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键")]
        [DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 未排产
        /// </summary>
        [Display(Name = "未排产")]
        [DisplayName("未排产")] public virtual decimal NotOrder { get; set; }
        /// <summary>
        /// 未排产的订单数量数
        /// </summary>
        [Display(Name = "未排产订单数")]
        [DisplayName("未排产订单数")] public virtual int NotOrderCount { get; set; }

        /// <summary>
        /// 生产中
        /// </summary>
        [Display(Name = "生产中")]
        [DisplayName("生产中")] public virtual decimal RunOrder { get; set; }
        /// <summary>
        /// 生产中的订单数量
        /// </summary>
        [Display(Name = "生产中订单数")]
        [DisplayName("生产中订单数")] public virtual int RunOrderCount { get; set; }

        /// <summary>
        /// 已完成
        /// </summary>
        [Display(Name = "已完成")]
        [DisplayName("已完成")] public virtual decimal EndOrder { get; set; }
        /// <summary>
        /// 已完成的订单数量
        /// </summary>
        [Display(Name = "已完成订单数")]
        [DisplayName("已完成订单数")] public virtual int EndOrderCount { get; set; }
    }
}
