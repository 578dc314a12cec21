/*
 * Request for the raw-material ratio list, carrying an Id filter as its only member.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 获取原材料配比 列表请求类
    /// </summary>
    [Serializable, Description("获取原材料配比 列表请求类"), DisplayName("获取原材料配比 列表请求类")]
    public class ListMaterialRatioRequest : IRequest
    {
        /// <summary>
        /// This Id has no Required attribute, and an unset Id stays 0.
        /// </summary>
        [Display(Name = ""), DisplayName("")]
        public virtual long Id { get; set; }
    }
}
