using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 配送批次对象响应类
    /// </summary>
    [Description("配送批次对象响应类"), Serializable,DisplayName("配送批次对象响应类")]
    public class ShipLotsTableResponse : IResponse
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 配送车次信息
        /// </summary>
        [Display(Name = "配送车次信息"), DisplayName("配送车次信息")]
        public virtual string DeliveryTrains { get; set; }

        /// <summary>
        /// 配送车间
        /// </summary>
        [Display(Name = "配送车间"), DisplayName("配送车间")]
        public virtual string WorkShopName { get; set; }

        /// <summary>
        /// 生产表id
        /// </summary>
        [Display(Name = "生产表id"), DisplayName("生产表id")]
        public virtual long SchedulingId { get; set; }

        /// <summary>
        /// 需求表id
        /// </summary>
        [Display(Name = "需求表id"), DisplayName("需求表id")]
        public virtual long OrderId { get; set; }

        /// <summary>
        /// 车辆信息
        /// </summary>
        [Display(Name = "车辆信息"), DisplayName("车辆信息")]
        public virtual string CarMessage { get; set; }

        /// <summary>
        /// 司机姓名
        /// </summary>
        [Display(Name = "司机姓名"), DisplayName("司机姓名")]
        public virtual string DriverName { get; set; }

        /// <summary>
        /// 配送状态(0未配送，3.配送完成)
        /// </summary>
        [Display(Name = "配送状态(0未配送，3.配送完成)"), DisplayName("配送状态(0未配送，3.配送完成)")]
        public virtual int Status { get; set; }

        /// <summary>
        /// 配送物料
        /// </summary>
        [Display(Name = "配送物料"), DisplayName("配送物料")]
        public virtual long DistributeItem { get; set; }

        /// <summary>
        /// 生产批次
        /// </summary>
        [Display(Name = "生产批次"), DisplayName("生产批次")]
        public virtual string ProductionBatches { get; set; }

        /// <summary>
        /// 配送数量
        /// </summary>
        [Display(Name = "配送数量"), DisplayName("配送数量")]
        public virtual decimal DistributeNumber { get; set; }

        /// <summary>
        /// 发车时间
        /// </summary>
        [Display(Name = "发车时间"), DisplayName("发车时间")]
        public virtual DateTime RunTime { get; set; }

        /// <summary>
        /// 坍落度
        /// </summary>
        [Display(Name = "坍落度"), DisplayName("坍落度")]
        public virtual string Slump { get; set; }

        /// <summary>
        /// 浇筑方式
        /// </summary>
        [Display(Name = "浇筑方式"), DisplayName("浇筑方式")]
        public virtual string PouringMethod { get; set; }

        /// <summary>
        /// 创建人Id
        /// </summary>
        [Display(Name = "创建人Id"), DisplayName("创建人Id")]
        public virtual long CreateBy { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [Display(Name = "创建时间"), DisplayName("创建时间")]
        public virtual DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改人Id
        /// </summary>
        [Display(Name = "修改人Id"), DisplayName("修改人Id")]
        public virtual long ModifyBy { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [Display(Name = "修改时间"), DisplayName("修改时间")]
        public virtual DateTime ModifyTime { get; set; }
    }
}
