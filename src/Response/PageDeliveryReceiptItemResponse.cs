using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 生产物料配送流水列表元素响应类
    /// </summary>
    [Description("生产物料配送流水列表元素响应类"), Serializable,DisplayName("生产物料配送流水列表元素响应类")]
    public class PageDeliveryReceiptItemResponse : IResponse
  {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }
        
        /// <summary>
        /// 申请单Id
        /// </summary>
        [Display(Name = "申请单Id"), DisplayName("申请单Id")]
        public virtual string OrderId { get; set; }
        
        /// <summary>
        /// 生产订单编号
        /// </summary>
        [Display(Name = "生产订单编号"), DisplayName("生产订单编号")]
        public virtual string SclNumber { get; set; }
        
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
        /// 生产批次
        /// </summary>
        public virtual  string BatchNum { get; set; }
        /// <summary>
        /// 配送车次信息
        /// </summary>
        public virtual  string DeliveryTrains{ get; set; }
        /// <summary>
        /// 车辆信息
        /// </summary>
        public virtual  string CarMessage{ get; set; }
        /// <summary>
        /// 本次生产数量
        /// </summary>
        public virtual  decimal PcNumber{ get; set; }
        /// <summary>
        /// 配送物料Id
        /// </summary>
        public virtual  string DistributeItem{ get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public virtual  string Unit{ get; set; }
        /// <summary>
        /// 配送数量
        /// </summary>
        public virtual  decimal DistributeNumber{ get; set; }
        /// <summary>
        /// 累计数量
        /// </summary>
        public virtual  decimal DistributeCount{ get; set; }
        /// <summary>
        /// 需求体积方量
        /// </summary>
        public virtual  decimal OrderNumber{ get; set; }
        /// <summary>
        /// 发车时间
        /// </summary>
        public virtual  DateTime RunTime{ get; set; }
        /// <summary>
        /// 坍落度
        /// </summary>
        public virtual  string Slump{ get; set; }
        /// <summary>
        /// 浇筑部位
        /// </summary>
        public virtual  string TableUseLocation{ get; set; }
        /// <summary>
        /// 浇筑方式
        /// </summary>
        public virtual  string PouringMethod{ get; set; }
        /// <summary>
        /// 使用班组
        /// </summary>
        public virtual  string TableUsersName{ get; set; }
        /// <summary>
        /// 申请人
        /// </summary>
        public virtual  string Applicant{ get; set; }
        /// <summary>
        /// 浇筑日期
        /// </summary>
        public virtual  DateTime DateOfCasting{ get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public virtual string ProjectName { get; set; }
        /// <summary>
        /// 搅拌站名称
        /// </summary>
        public virtual string ShopFloorName { get; set; }
        /// <summary>
        /// 混凝,盖土
        /// </summary>
        public virtual string ConcreteLabel { get; set; }


    }
}
