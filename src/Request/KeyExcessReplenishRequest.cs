using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.CBP.Response;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 带超量补单主键请求类
    /// </summary>
    [Serializable, Description("带超量补单主键请求类"), DisplayName("带超量补单主键请求类")]
    public class KeyExcessReplenishRequest : IBaseId
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        [Required(ErrorMessage = "{0}不能为空")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 补单数量
        /// </summary>
        [Display(Name = "补单数量"), DisplayName("补单数量")]
        [Required(ErrorMessage = "补单数量不能为空")]
        public virtual decimal OrderNumber { get; set; }
        /// <summary>
        /// 补单说明
        /// </summary>
        [Display(Name = "补单说明"), DisplayName("补单说明")]
        public virtual string Notes { get; set; }
    }
}
