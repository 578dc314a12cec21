using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.CBP.Response;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 超量补单请求类
    /// </summary>
    [Serializable, Description("超量补单请求类"), DisplayName("超量补单请求类")]
    public class ExcessiveMsgRequest : IRequest
    {
        /// <summary>
        /// 项目Id
        /// </summary>
        [Display(Name = "项目Id"), DisplayName("项目Id")]
        [Required(ErrorMessage = "{0}不能为空")]
        public virtual long ProjectId { get; set; }  
    }
}
