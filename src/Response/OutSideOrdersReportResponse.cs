using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Furion.DatabaseAccessor;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// Orders统计数据响应类
    /// </summary>
    [DisplayName("Orders统计数据响应类")]
    [Description("Orders统计数据响应类")]
    [Serializable]
    public partial class OutSideOrdersReportResponse : IResponse
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键")]
        [DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 总订单数
        /// </summary>
        [Display(Name = "总订单数")]
        [DisplayName("总订单数")] public virtual int TotalOrdersNum { get; set; }

        /// <summary>
        /// 总申领量
        /// </summary>
        [Display(Name = "总申领量")]
        [DisplayName("总申领量")] public virtual decimal TotalClaimNum { get; set; }

        /// <summary>
        /// 已生产量
        /// </summary>
        [Display(Name = "已生产量")]
        [DisplayName("已生产量")] public virtual decimal ProduceNum { get; set; }

        /// <summary>
        /// 待生产量
        /// </summary>
        [Display(Name = "待生产量")]
        [DisplayName("待生产量")] public virtual decimal AwaitNum { get; set; }

        /// <summary>
        /// 已完成率
        /// </summary>
        [Display(Name = "已完成率")]
        [DisplayName("已完成率")] public virtual decimal CompletionRate { get; set; }

        /// <summary>
        /// 未完成单数
        /// </summary>
        [Display(Name = "未完成单数")]
        [DisplayName("未完成单数")] public virtual int NotDoneCount { get; set; }
    }
}
