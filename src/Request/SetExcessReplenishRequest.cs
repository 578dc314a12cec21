using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 设置超量补单请求类
    /// </summary>
    [Serializable, Description("设置超量补单请求类"), DisplayName("设置超量补单请求类")]
    public class SetExcessReplenishRequest : IBaseId
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 订单表id
        /// </summary>
        [Display(Name = "订单表id"), DisplayName("订单表id")]
        public virtual long OrderId { get; set; }

        /// <summary>
        /// 订单量
        /// </summary>
        [Display(Name = "订单量"), DisplayName("订单量"), JsonIgnore, System.Text.Json.Serialization.JsonIgnore]
        public virtual int OrderNumber { get; set; }

        /// <summary>
        /// 使用人
        /// </summary>
        [Display(Name = "使用人"), DisplayName("使用人")]
        public virtual long TableUsers { get; set; }

        /// <summary>
        /// 申请人ID
        /// </summary>
        [Display(Name = "申请人ID"), DisplayName("申请人ID")]
        public virtual long ApplicantId { get; set; }

        /// <summary>
        /// 申请人姓名
        /// </summary>
        [Display(Name = "申请人姓名"), DisplayName("申请人姓名")]
        public virtual string ApplicantName { get; set; }
    }
}
