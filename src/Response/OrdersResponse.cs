using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Furion.DatabaseAccessor;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 需求表Order对象响应类
    /// </summary>
    [DisplayName("需求表Order对象响应类")]
    [Description("需求表Order对象响应类")]
    [Serializable]
    public partial class OrdersResponse : IResponse
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键")]
        [DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 企业ID
        /// </summary>
        [Display(Name = "企业ID")]
        [DisplayName("企业ID")] public virtual long OwnerId { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        [Display(Name = "项目ID")]
        [DisplayName("项目ID")] public virtual long ProjectId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [Display(Name = "生产订单编号")]
        [DisplayName("生产订单编号")] public virtual string OrderCode { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        [Display(Name = "订单类型")]
        [DisplayName("订单类型")] public virtual long OrderType { get; set; }

        /// <summary>
        /// 物料编码
        /// </summary>
        [Display(Name = "物料编码")]
        [DisplayName("物料编码")] public virtual string TableItemCode { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        [Display(Name = "物料名称")]
        [DisplayName("物料名称")] public virtual string TableItemName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [Display(Name = "数量")]
        [DisplayName("数量")] public virtual decimal TableNumber { get; set; }

        /// <summary>
        /// 使用部位
        /// </summary>
        [Display(Name = "使用部位")]
        [DisplayName("使用部位")] public virtual string TableUseLocation { get; set; }

        /// <summary>
        /// 送达时间
        /// </summary>
        [Display(Name = "送达时间")]
        [DisplayName("送达时间")] public virtual DateTime TableDeliveryTime { get; set; }

        /// <summary>
        /// 使用人
        /// </summary>
        [Display(Name = "使用人")]
        [DisplayName("使用人")] public virtual long TableUsersId { get; set; }

        /// <summary>
        /// 使用人姓名
        /// </summary>
        [Display(Name = "使用人姓名")]
        [DisplayName("使用人姓名")] public virtual string TableUsersName { get; set; }

        /// <summary>
        /// 使用班组
        /// </summary>
        [Display(Name = "使用班组")]
        [DisplayName("使用班组")] public virtual long TeamId { get; set; }

        /// <summary>
        /// 超量数
        /// </summary>
        [Display(Name = "超量数")]
        [DisplayName("超量数")] public virtual decimal OverloadNumber { get; set; }

        /// <summary>
        /// 超量日期
        /// </summary>
        [Display(Name = "超量日期")]
        [DisplayName("超量日期")] public virtual DateTime OverloadTime { get; set; }

        /// <summary>
        /// 原材料配比
        /// </summary>
        [Display(Name = "原材料配比")]
        [DisplayName("原材料配比")] public virtual long RatioPlan { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [Display(Name = "状态")]
        [DisplayName("状态")] public virtual int TableState { get; set; }

        /// <summary>
        /// 已生产数量
        /// </summary>
        [Display(Name = "已生产数量")]
        [DisplayName("已生产数量")] public virtual decimal TableProduced { get; set; }

        /// <summary>
        /// 是否已补单
        /// </summary>
        [Display(Name = "是否已补单")]
        [DisplayName("是否已补单")] public virtual bool IsStandby { get; set; }

        /// <summary>
        /// 申请人ID
        /// </summary>
        [Display(Name = "申请人ID")]
        [DisplayName("申请人ID")] public virtual long ApplicantId { get; set; }

        /// <summary>
        /// 申请人姓名
        /// </summary>
        [Display(Name = "申请人姓名")]
        [DisplayName("申请人姓名")] public virtual string Applicant { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人")]
        [DisplayName("创建人")] public virtual long CreateBy { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Display(Name = "创建日期")]
        [DisplayName("创建日期")] public virtual DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        [Display(Name = "修改人")]
        [DisplayName("修改人")] public virtual long ModifyBy { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Display(Name = "修改日期")]
        [DisplayName("修改日期")] public virtual DateTime ModifyTime { get; set; }

        /// <summary>
        /// 审核状态
        /// </summary>
        [Display(Name = "审核状态")]
        [DisplayName("审核状态")] public virtual long VerifyStatus { get; set; }

        /// <summary>
        /// 搅拌站项目项目ID
        /// </summary>
        [Display(Name = "搅拌站项目项目ID")]
        [DisplayName("搅拌站项目项目ID")] public virtual long StirPlantId { get; set; }

        /// <summary>
        /// 排产时间
        /// </summary>
        [Display(Name = "排产时间")]
        [DisplayName("排产时间")] public virtual DateTime SchedulingTime { get; set; }

        /// <summary>
        /// 已配送数量
        /// </summary>
        [Display(Name = "已配送数量")]
        [DisplayName("已配送数量")] public virtual decimal DeliveredNumber { get; set; }

        /// <summary>
        /// 生产经理Id
        /// </summary>
        [Display(Name = "生产经理Id")]
        [DisplayName("生产经理Id")] public virtual long ReceiverId { get; set; }
        /// <summary>
        /// 生产经理审批名称
        /// </summary>
        [Display(Name = "生产经理审批名称")]
        [DisplayName("生产经理审批名称")] public virtual string ReceiverName { get; set; }

        /// <summary>
        /// 项目经理Id
        /// </summary>
        [Display(Name = "项目经理Id")]
        [DisplayName("项目经理Id")] public virtual long PmId { get; set; }

        /// <summary>
        /// 项目经理工号
        /// </summary>
        [Display(Name = "项目经理工号")]
        [DisplayName("项目经理工号")]
        [MaxLength(800)]
        public virtual string PmAccount { get; set; }

        /// <summary>
        /// 项目经理姓名
        /// </summary>
        [Display(Name = "项目经理姓名")]
        [DisplayName("项目经理姓名")]
        [MaxLength(1020)]
        public virtual string PmRealName { get; set; }
    }
}
