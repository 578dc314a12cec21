namespace RenneVik.CBP.Entity;

/// <summary>
/// 原材料配比明细
/// </summary>
public class MaterialRatioDetail : AuditEntity
{
    /// <summary>
    /// 主表Id
    /// </summary>
    public long HostId { get; set; }

    /// <summary>
    /// 物料Id
    /// </summary>
    public long TableItemId { get; set; }

    /// <summary>
    /// 物料编码
    /// </summary>
    public long TableItemCode { get; set; }

    /// <summary>
    /// 物料名称
    /// </summary>
    public string TableItemName { get; set; }

    /// <summary>
    /// 单位
    /// </summary>
    public string Unit { get; set; }

    /// <summary>
    /// 数量
    /// </summary>
    public decimal Number { get; set; }

    /// <summary>
    /// 物料分类（JSON数组）
    /// </summary>
    public string MaterialTypeIds { get; set; }

    /// <summary>
    /// 物料类型（0：全部；1：人工；2：自动站）
    /// </summary>
    public int Type { get; set; }
}
