/*
 * Holds one delivery-trip row: its Id, a trip-description string and a decimal delivered quantity,
 * each labelled for display.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Response;

/// <summary>
/// Every property is virtual, so subclasses or proxies can override any of them.
/// </summary>
public class OrderShipLotsTableItemResponse : IResponse
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键"), DisplayName("主键")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 配送车次信息
    /// </summary>
    [Display(Name = "配送车次信息"), DisplayName("配送车次信息")]
    public virtual string DeliveryTrains { get; set; }

    /// <summary>
    /// 配送数量
    /// </summary>
    [Display(Name = "配送数量"), DisplayName("配送数量")]
    public virtual decimal DistributeNumber { get; set; }
}
