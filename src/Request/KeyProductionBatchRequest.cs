using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 生产送批次主键请求类
    /// </summary>
    [Serializable]
    [Description("生产送批次主键请求类")]
    [DisplayName("生产送批次主键请求类")]
    public class KeyProductionBatchRequest : IBaseId, IEntity, IRequest
    {

        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        [Required(ErrorMessage = "{0}不能为空")]
        public virtual long Id { get; set; }
    }
}
