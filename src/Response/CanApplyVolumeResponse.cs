/*
 * Extends ShopFloorInformationItemResponse with a single decimal ApplyVolume property, labelled by
 * both Display and DisplayName attributes.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Response;

public class CanApplyVolumeResponse:ShopFloorInformationItemResponse
{
    /// <summary>
    /// 申领量
    /// </summary>
    [Display(Name = "申领量"),DisplayName("申领量")]
    public decimal ApplyVolume { get; set; }
}
