/*
 * Pairs a record Id with an SFId and a nullable SFCode string, each labelled by matching Display
 * and DisplayName attributes.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// SFCode may be null, while Id and SFId default to zero when never set.
    /// </summary>
    public class SchedulPrintResponse:IResponse
    {
        /// <summary>
        /// ID
        /// </summary>
        [Display(Name = "Id"),DisplayName("Id")]
        public long Id { get; set; }

        /// <summary>
        /// 车间ID
        /// </summary>
        [Display(Name = "车间ID"),DisplayName("车间ID")]
        public long SFId { get; set; }

        /// <summary>
        /// 车间编码
        /// </summary>
        [Display(Name = "车间编码"),DisplayName("车间编码")]
        public string? SFCode { get; set; }
    }
}
