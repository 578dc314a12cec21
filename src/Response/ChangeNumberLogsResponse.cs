using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Response;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// ChangeNumberLogs对象响应类
    /// </summary>
    [Serializable]
    [DisplayName("ChangeNumberLogs对象响应类")]
    [Description("ChangeNumberLogs对象响应类")]
    public class ChangeNumberLogsResponse : IResponse, IEntity
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键")]
        [DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 主键Id
        /// </summary>
        [Display(Name = "主键Id")]
        [DisplayName("主键Id")]
        public virtual long OrderId { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        [Display(Name = "内容")]
        [DisplayName("内容")]
        public virtual string MessageStr { get; set; }

        /// <summary>
        /// 修改前的数
        /// </summary>
        [Display(Name = "修改前的数")]
        [DisplayName("修改前的数")]
        public virtual decimal OldNumber { get; set; }

        /// <summary>
        /// 来源
        /// </summary>
        [Display(Name = "来源")]
        [DisplayName("来源")]
        public virtual int SourceType { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人")]
        [DisplayName("创建人")]
        public virtual long CreateBy { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [Display(Name = "创建时间")]
        [DisplayName("创建时间")]
        public virtual DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        [Display(Name = "修改人")]
        [DisplayName("修改人")]
        public virtual long ModifyBy { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [Display(Name = "修改时间")]
        [DisplayName("修改时间")]
        public virtual DateTime? ModifyTime { get; set; }
    }
}
