using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 设置ChangeNumberLogs请求类
    /// </summary>
    [Serializable, Description("设置ChangeNumberLogs请求类"), DisplayName("设置ChangeNumberLogs请求类")]
    public class SetChangeNumberLogsRequest : IBaseId
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 主键Id
        /// </summary>
        [Display(Name = "主键Id"), DisplayName("主键Id")]
        public virtual long OrderId { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        [Display(Name = "内容"), DisplayName("内容")]
        public virtual string MessageStr { get; set; }

        /// <summary>
        /// 修改前的数
        /// </summary>
        [Display(Name = "修改前的数"), DisplayName("修改前的数")]
        public virtual decimal OldNumber { get; set; }

        /// <summary>
        /// 来源
        /// </summary>
        [Display(Name = "来源"), DisplayName("来源")]
        public virtual int SourceType { get; set; }
    }
}
