using Furion.DependencyInjection;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 修改原材料配比状态 请求类
    /// </summary>
    [Serializable, Description("修改原材料配比状态 请求类"), DisplayName("修改原材料配比状态 请求类")]
    public class SetMaterialRatioStatusRequest
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        [Display(Name = "是否有效"), DisplayName("是否有效")]
        public virtual bool IsDisabled { get; set; }
    }
}
