/*
 * Holds one print-log entry as plain data: an Id, a version string, a creation time and the name
 * of the person who printed. Each property carries the same label in both a Display and a
 * DisplayName attribute.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// PrintVersion and PrintPersonal are nullable, so readers must handle null. An unset
    /// CreateTime keeps DateTime.MinValue.
    /// </summary>
    public class HistoryPrintLogResponse : IResponse
    {
        /// <summary>
        /// ID
        /// </summary>
        [Display(Name = "Id")]
        [DisplayName("Id")]
        public long Id { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        [Display(Name = "版本号")]
        [DisplayName("版本号")]
        public string? PrintVersion { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [Display(Name = "创建时间")]
        [DisplayName("创建时间")]
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 打印人
        /// </summary>
        [Display(Name = "打印人")]
        [DisplayName("打印人")]
        public string? PrintPersonal { get; set; }
    }
}
