using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.CBP.Response;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 带原材料配比明细主键请求类
    /// </summary>
    [Serializable, Description("带原材料配比明细主键请求类"), DisplayName("带原材料配比明细主键请求类")]
    public class KeyMaterialRatioDetailRequest : IBaseId
    {
        /// <summary>
        /// 表ID
        /// </summary>
        [Display(Name = "表ID"), DisplayName("表ID")]
        [Required(ErrorMessage = "{0}不能为空")]
        public virtual long Id { get; set; }
    }
}
