using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 设置EditOrdersNumberLog请求类
    /// </summary>
    [Serializable, Description("设置EditOrdersNumberLog请求类"), DisplayName("设置EditOrdersNumberLog请求类")]
    public class SetEditOrdersNumberLogRequest : IBaseId
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Key]
        [Required]
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 主表Id
        /// </summary>
        [Display(Name = "主表Id"), DisplayName("主表Id")]
        public virtual long HostId { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        [Display(Name = "内容"), DisplayName("内容")]
        public virtual string MessageStr { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人"), DisplayName("创建人")]
        public virtual long CreateBy { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        [Display(Name = "修改人"), DisplayName("修改人")]
        public virtual long ModifyBy { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Display(Name = "创建日期"), DisplayName("创建日期")]
        public virtual DateTime CreateTime { get; set; }=DateTime.Now;

        /// <summary>
        /// 修改日期
        /// </summary>
        [Display(Name = "修改日期"), DisplayName("修改日期")]
        public virtual DateTime ModifyTime { get; set; } = DateTime.Now;
    }
}
