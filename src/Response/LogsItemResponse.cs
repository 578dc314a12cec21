using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Response;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// Logs列表元素响应类
    /// </summary>
    [Serializable]
    [DisplayName("Logs列表元素响应类")]
    [Description("Logs列表元素响应类")]
    public class LogsItemResponse : IResponse, IEntity
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键")]
        [DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 来源表Id
        /// </summary>
        [Display(Name = "来源表Id")]
        [DisplayName("来源表Id")]
        public virtual long SourceId { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        [Display(Name = "内容")]
        [DisplayName("内容")]
        public virtual string MessageStr { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [Display(Name = "数量")]
        [DisplayName("数量")]
        public virtual decimal Number { get; set; }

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
        public virtual DateTime ModifyTime { get; set; }
    }
}
