using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.CBP.Response;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 带需求表Order主键请求类
    /// </summary>
    [Serializable, Description("带需求表Order主键请求类"), DisplayName("带需求表Order主键请求类")]
    public class KeyOrdersRequest : IBaseId
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        [Required(ErrorMessage = "{0}不能为空")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 标段名称
        /// </summary>
        [Display(Name = "标段名称"), DisplayName("标段名称")]
        public virtual string Section { get; set; }

        /// <summary>
        /// 导出文件格式
        /// </summary>
        public virtual string Format { get; set; } = "pdf";
    }
}
