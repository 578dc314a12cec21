using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 已配送著列表元素响应类
    /// </summary>
    [Description("已配送著列表元素响应类"), Serializable,DisplayName("已配送著列表元素响应类")]
    public class PageShipLotsTableItemResponse3 : IResponse
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 项目Id
        /// </summary>
        [Display(Name = "申请单Id"), DisplayName("申请单Id")]
        public virtual long ProjectId { get; set; }

        /// <summary>
        /// 搅拌站所属项目Id
        /// </summary>
        [Display(Name = "搅拌站所属项目Id"), DisplayName("搅拌站所属项目Id")]
        public virtual long StirPlantId { get; set; }

        /// <summary>
        /// 分部分项id
        /// </summary>
        [Display(Name = "分部分项id"), DisplayName("分部分项id")]
        public virtual string TableUseLocationId { get; set; }

        /// <summary>
        /// 分部分项
        /// </summary>
        [Display(Name = "分部分项"), DisplayName("分部分项")]
        public virtual string TableUseLocation { get; set; }

        /// <summary>
        /// 送达时间
        /// </summary>
        [Display(Name = "送达时间"), DisplayName("送达时间")]
        public virtual DateTime TableDeliveryTime { get; set; }

        /// <summary>
        /// 使用班组
        /// </summary>
        [Display(Name = "使用班组"), DisplayName("使用班组")]
        public virtual string TeamName { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [Display(Name = "状态"), DisplayName("状态")]
        public virtual string TableStateName { get; set; }

        /// <summary>
        /// 申请单Id
        /// </summary>
        [Display(Name = "申请单Id"), DisplayName("申请单Id")]
        public virtual long OrderId { get; set; }

        /// <summary>
        /// 批次号
        /// </summary>
        public virtual string BatchNum { get; set; }

        /// <summary>
        /// 生产数量
        /// </summary>
        public virtual decimal SLNumber { get; set; }

        /// <summary>
        /// 本次生产数量
        /// </summary>
        public virtual decimal PcNumber { get; set; }

        /// <summary>
        /// 累计入库数量
        /// </summary>
        public virtual decimal DeliveredNumber { get; set; }

        /// <summary>
        /// 生产车间
        /// </summary>
        public virtual string productionWorkShop { get; set; }

        /// <summary>
        /// 生产配料计划
        /// </summary>
        public virtual string RatioPlan { get; set; }

        /// <summary>
        /// 剩余生产数量
        /// </summary>
        public virtual decimal RemainingproductionNumber { get; set; }

        /// <summary>
        /// 配送数量
        /// </summary>
        public virtual decimal DistributeNumber { get; set; }

        /// <summary>
        /// 已转单数量
        /// </summary>
        public virtual decimal TransferNumber { get; set; }

        /// <summary>
        /// 订单Code
        /// </summary>
        public virtual string OrderCode { get; set; }

        /// <summary>
        /// 物料编码
        /// </summary>
        public virtual string ItemCode { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        public virtual string ItemName { get; set; }

        /// <summary>
        /// 订单名称
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// 需求日期
        /// </summary>
        public virtual DateTime DeliveryTime { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public virtual string OrderType { get; set; }

        /// <summary>
        /// 使用班组
        /// </summary>
        public virtual string TableUsersName { get; set; }

        /// <summary>
        /// 申请人
        /// </summary>
        public virtual string Applicant { get; set; }

        /// <summary>
        /// 申请时间
        /// </summary>
        public virtual DateTime ApplicantDate { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public virtual int TableState { get; set; }

        /// <summary>
        /// 需求体积方量
        /// </summary>
        public virtual decimal OrderNumber { get; set; }

        /// <summary>
        /// 需求剩余体积方量
        /// </summary>
        public virtual decimal OrderRemainingNumber { get; set; }

        /// <summary>
        /// 需求已配送体积方量
        /// </summary>
        public virtual decimal OrderSgipLotsNumber { get; set; }

        /// <summary>
        /// 车次
        /// </summary>
        public virtual int Trainnumber { get; set; }

        /// <summary>
        /// 生产时间
        /// </summary>
        public virtual DateTime productionDate { get; set; }
    }
}
