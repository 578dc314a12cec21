/*
 * Carries the single long key of one raw-material ratio record and exposes it through IBaseId.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.CBP.Response;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 带原材料配比 主键请求类
    /// </summary>
    [Serializable, Description("带原材料配比 主键请求类"), DisplayName("带原材料配比 主键请求类")]
    public class KeyMaterialRatioRequest : IBaseId
    {
        /// <summary>
        /// If no Id is set it stays 0, because long cannot be null.
        /// </summary>
        [Display(Name = ""), DisplayName("")]
        [Required(ErrorMessage = "{0}不能为空")]
        public virtual long Id { get; set; }
    }
}
