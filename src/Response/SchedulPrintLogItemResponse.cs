using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// SchedulPrintLog列表元素响应类
    /// </summary>
    [Description("SchedulPrintLog列表元素响应类"), Serializable, DisplayName("SchedulPrintLog列表元素响应类")]
    public class SchedulPrintLogItemResponse : IResponse
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 企业Id
        /// </summary>
        [Display(Name = "企业Id"), DisplayName("企业Id")]
        public virtual long OwnerId { get; set; }

        /// <summary>
        /// 项目id
        /// </summary>
        [Display(Name = "项目id"), DisplayName("项目id")]
        public virtual long ProjectId { get; set; }

        /// <summary>
        /// 原材料配比
        /// </summary>
        [Display(Name = "原材料配比"), DisplayName("原材料配比")]
        public virtual long SFId { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        [Display(Name = "版本号"), DisplayName("版本号")]
        public virtual string Version { get; set; }

        /// <summary>
        /// md5值
        /// </summary>
        [Display(Name = "md5值"), DisplayName("md5值")]
        public virtual string md5 { get; set; }

        /// <summary>
        /// 未生成的md5值
        /// </summary>
        [Display(Name = "未生成的md5值"), DisplayName("未生成的md5值")]
        public virtual string SourceVal { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人"), DisplayName("创建人")]
        public virtual long CreateBy { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [Display(Name = "创建时间"), DisplayName("创建时间")]
        public virtual DateTime CreateTime { get; set; }
    }
}
