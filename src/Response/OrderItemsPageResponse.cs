/*
 * Defines the response shape for a page of production orders. OrderItemsPageResponse holds one
 * order's header data, such as its code, material, concrete label, delivery details, applicant,
 * quantities and state, and it carries its production records as a list of
 * OrderChildItemsResponse. Each child row gives one record's scheduled, converted, delivered and
 * remaining quantities, its workshop, its transfer source and its status. Both types are settable
 * property bags implementing IResponse, so whatever builds them must fill every quantity itself.
 * The one derived value is OrderSgipLotsNumber, which reads back DeliveredNumber.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Furion.DatabaseAccessor;
using RenneVik.CBP.Entity;
using RenneVik.Enums;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 生产订单 对象响应类
    /// </summary>
    [DisplayName("生产订单 对象响应类")]
    [Description("生产订单 对象响应类")]
    [Serializable]
    public partial class OrderItemsPageResponse : IResponse
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键")]
        [DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 申领单号
        /// </summary>
        [Display(Name = "申领单号")]
        [DisplayName("申领单号")] public virtual string OrderCode { get; set; }
        /// <summary>
        /// Key of the raw-material ratio plan the order uses, paired with its name in the next
        /// property. These five members carry no Display or DisplayName attribute, so a
        /// PropertyDescriptor reports the bare property name as their display name.
        /// </summary>
        public virtual long RatioPlan { get; set; }
        public virtual string RatioPlanName { get; set; }
        /// <summary>
        /// Material code, name and unit, the same fields that OrdersItemResponse labels 物料编码, 物料名称
        /// and 物料单位.
        /// </summary>
        public virtual string TableItemCode { get; set; }
        public virtual string TableItemName { get; set; }
        /// <summary>
        /// Left null when the builder has no unit; nothing here substitutes a default.
        /// </summary>
        public virtual string TableItemUnit { get; set; }

        /// <summary>
        /// 混凝土标号
        /// </summary>
        [Display(Name = "混凝土标号")]
        [DisplayName("混凝土标号")]
        public virtual string ConcreteLabel { get; set; }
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
        /// Name of the person using the order. Unlike OrdersItemResponse and
        /// OrderMessageDataResponse, this class has no TableUsersId beside it, and the property has
        /// no attribute.
        /// </summary>
        public virtual string TableUsersName { get; set; }
        /// <summary>
        /// 使用班组
        /// </summary>
        [Display(Name = "使用班组")]
        [DisplayName("使用班组")] public virtual string TeamName { get; set; }
        
        /// <summary>
        /// 使用备注
        /// </summary>
        [Display(Name = "使用备注")]
        [DisplayName("使用备注")] public virtual string Notes { get; set; }
        /// <summary>
        /// 申领人姓名
        /// </summary>
        [Display(Name = "申请人姓名")]
        [DisplayName("申请人姓名")] public virtual string Applicant { get; set; }
        /// <summary>
        /// 申领时间
        /// </summary>
        [Display(Name = "申请时间")]
        [DisplayName("申请时间")] public virtual DateTime CreateTime { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [Display(Name = "数量")]
        [DisplayName("数量")] public virtual decimal OrderNumber { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        [Display(Name = "订单类型")]
        [DisplayName("订单类型")] public virtual string OrderType { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [Display(Name = "状态")]
        [DisplayName("状态")] public virtual int TableState { get; set; }
        /// <summary> 
        /// 配送中的数量
        /// </summary>
        [Display(Name = "已配送数量")]
        [DisplayName("已配送数量")] public virtual decimal DeliveredNumber { get; set; }

        
        /// <summary>
        /// 已配送数量
        /// </summary>
        [Display(Name = "已配送数量")]
        [DisplayName("已配送数量")]
        public virtual decimal OrderSgipLotsNumber => DeliveredNumber;

        /// <summary>
        /// 订单子级实体
        /// </summary>
        [Display(Name = "订单子级实体")]
        [DisplayName("订单子级实体")]
        public virtual List<OrderChildItemsResponse> OrderChildItems { get; set; }
    }


    /// <summary>
    /// One production record under an order, listed in OrderItemsPageResponse.OrderChildItems. Its
    /// quantities are independent settable values. For example, a record scheduled at 30 with 12
    /// delivered shows Remainingumber only as whatever the builder stored, because no member here
    /// computes 30 minus 12. TransferId and TransferShop describe the source and target of
    /// converted production, and they stay at 0 and null when unset.
    /// </summary>
    public class OrderChildItemsResponse : IResponse
    {
        /// <summary>
        /// 生产订单ID
        /// </summary>
        [Display(Name = "生产表ID")]
        [DisplayName("生产表ID")]
        public virtual long Id { get; set; }
        
        /// <summary>
        /// 生产订单编号
        /// </summary>
        [Display(Name = "生产订单编号")]
        [DisplayName("生产订单编号")] public virtual string SclNumber { get; set; }
        
        /// <summary>
        /// 排产数量
        /// </summary>
        [Display(Name = "排产量")]
        [DisplayName("排产量")] public virtual decimal PcNumber { get; set; }
        
        /// <summary>
        /// 转产量
        /// </summary>
        [Display(Name = "转产量")]
        [DisplayName("转产量")] public virtual decimal ConvertingNumber { get; set; }
        
        /// <summary>
        /// 配送中的数量
        /// </summary>
        [Display(Name = "已配送数量")]
        [DisplayName("已配送数量")] public virtual decimal DeliveredNumber { get; set; }

        /// <summary>
        /// 选择车间表ID
        /// </summary>
        [Display(Name = "选择车间表ID")]
        [DisplayName("选择车间表ID")] public virtual long ProductionWorkShopId { get; set; }
        /// <summary>
        /// 生产车间名称
        /// </summary>
        [Display(Name = "生产车间名称")]
        [DisplayName("生产车间名称")] public virtual string ProductionWorkShop { get; set; }
        
        /// <summary>
        /// 车次数
        /// </summary>
        public virtual int Trainnumber { get; set; }

        /// <summary>
        /// 转产来源id
        /// </summary>
        [Display(Name = "转产来源id")]
        [DisplayName("转产来源id")] public virtual long TransferId { get; set; }
        
        /// <summary>
        /// 转入车间
        /// </summary>
        [Display(Name = "转入车间")]
        [DisplayName("转入车间")] public virtual string TransferShop { get; set; }

        /// <summary>
        /// 生产单剩余生产数量
        /// </summary>
        [Display(Name = "生产单剩余生产数量")]
        [DisplayName("生产单剩余生产数量")] public virtual decimal Remainingumber { get; set; }
        
        /// <summary>
        /// 生产表状态(1、生产中，3、配送中,4.完成)
        /// </summary>
        [Display(Name = "生产表状态(1、生产中，3、配送中,4.完成)")]
        [DisplayName("生产表状态(1、生产中，3、配送中,4.完成)")] public virtual int Status { get; set; }
    }
}
