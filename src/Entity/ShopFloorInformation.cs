namespace RenneVik.CBP.Entity;

/// <summary>
/// 车间基础信息
/// </summary>
public class ShopFloorInformation : AuditEntity
{
    /// <summary>
    /// 车间代码
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// 车间名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 图片路径（JSON数组）
    /// </summary>
    public string ImgUrl { get; set; }

    /// <summary>
    /// 车间产能/日m³
    /// </summary>
    public decimal ProductionCapacity { get; set; }

    /// <summary>
    /// 车间类型（1：人工站；2：自动站）
    /// </summary>
    public int Type { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Notes { get; set; }

    /// <summary>
    /// 负责人
    /// </summary>
    public string Leader { get; set; }

    /// <summary>
    /// 是否有效
    /// </summary>
    public bool IsDisabled { get; set; }
}
