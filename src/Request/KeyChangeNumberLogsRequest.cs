using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using RenneVik.CBP.Response;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 带ChangeNumberLogs主键请求类
    /// </summary>
    [Serializable, Description("带ChangeNumberLogs主键请求类"), DisplayName("带ChangeNumberLogs主键请求类")]
    public class KeyChangeNumberLogsRequest : IBaseId
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        [Required(ErrorMessage = "{0}不能为空")]
        public virtual long Id { get; set; }
    }
}
