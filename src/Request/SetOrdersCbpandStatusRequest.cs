using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 设置需求表Order请求类
    /// </summary>
    [Serializable]
    [Description("设置需求表Order请求类")]
    [DisplayName("设置需求表Order请求类")]
    public class SetOrdersCbpandStatusRequest : IBaseId, IEntity, IRequest
    {

        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        [Required]
        public virtual long Id { get; set; }

        /// <summary>
        /// 搅拌站项目ID
        /// </summary>
        [Display(Name = "搅拌站项目ID"), DisplayName("搅拌站项目ID")]
        [Required]
        public virtual long StirPlantId { get; set; }

        /// <summary>
        /// 搅拌站项目名称
        /// </summary>
        [Display(Name = "搅拌站项目名称"), DisplayName("搅拌站项目名称")]
        [Required]
        public virtual string ProjectName { get; set; }
    }
}
