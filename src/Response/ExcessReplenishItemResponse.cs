using System;
using System.ComponentModel.DataAnnotations;
using RenneVik.Response;
using System.ComponentModel;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 超量补单列表元素响应类
    /// </summary>
    [Serializable]
    [DisplayName("超量补单列表元素响应类")]
    [Description("超量补单列表元素响应类")]
    public class ExcessReplenishItemResponse : IResponse, IEntity
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键")]
        [DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 父级订单id
        /// </summary>
        [Display(Name = "父级订单id")]
        [DisplayName("父级订单id")]
        public virtual long OrderId { get; set; }

        /// <summary>
        /// 订单量
        /// </summary>
        [Display(Name = "订单量")]
        [DisplayName("订单量")]
        public virtual decimal OrderNumber { get; set; }

        /// <summary>
        /// 审核状态
        /// </summary>
        [Display(Name = "审核状态")]
        [DisplayName("审核状态")]
        public virtual long ExamineStatus { get; set; }

        /// <summary>
        /// 使用人
        /// </summary>
        [Display(Name = "使用人")]
        [DisplayName("使用人")]
        public virtual long TableUsers { get; set; }

        /// <summary>
        /// 申请人ID
        /// </summary>
        [Display(Name = "申请人ID")]
        [DisplayName("申请人ID")]
        public virtual long ApplicantId { get; set; }

        /// <summary>
        /// 申请人姓名
        /// </summary>
        [Display(Name = "申请人姓名")]
        [DisplayName("申请人姓名")]
        public virtual string ApplicantName { get; set; }

        /// <summary>
        /// 补单说明
        /// </summary>
        [Display(Name = "补单说明")]
        [DisplayName("补单说明")]
        [MaxLength(512)]
        public virtual string Notes { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人")]
        [DisplayName("创建人")]
        public virtual long CreateBy { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Display(Name = "创建日期")]
        [DisplayName("创建日期")]
        public virtual DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        [Display(Name = "修改人")]
        [DisplayName("修改人")]
        public virtual long ModifyBy { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Display(Name = "修改日期")]
        [DisplayName("修改日期")]
        public virtual DateTime ModifyTime { get; set; }
    }
}
