using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 获取外部订单需求表Order分页列表请求类
    /// </summary>
    [Serializable]
    [Description("获取外部订单需求表Order分页列表请求类")]
    [DisplayName("获取需求表Order分页列表请求类")]
    public class OutSideOrdersRequest
    {
        #region 属性       
              
        /// <summary>
        /// 物料名称
        /// </summary>
        [Display(Name = "物料名称"), DisplayName("物料名称")]
        public virtual string ItemName { get; set; }

        /// <summary>
        /// 使用人/客户
        /// </summary>
        [Display(Name = "使用人/客户"), DisplayName("使用人/客户")]
        public virtual string UsersName { get; set; }

        /// <summary>
        /// 生产状态
        /// </summary>
        [Display(Name = "生产状态"), DisplayName("生产状态")]
        public virtual int TableState { get; set; }
        /// <summary>
        /// 生产车间
        /// </summary>
        [Display(Name = "生产车间"), DisplayName("生产车间")]
        public virtual long WorkShopId { get; set; }
        /// <summary>
        /// 申请时间
        /// </summary>
        [Display(Name = "申请时间"), DisplayName("申请时间")]
        public virtual DateTime ApplicantStart{ get; set; }
        /// <summary>
        /// 申请时间
        /// </summary>
        [Display(Name = "申请时间"), DisplayName("申请时间")]
        public virtual DateTime ApplicantEnd { get; set; }
        /// <summary>
        /// 导出文件名
        /// </summary>
        [Display(Name = "导出文件名"), DisplayName("导出文件名")]
        public virtual string ExportStr { get; set; }

        #endregion
    }
}
