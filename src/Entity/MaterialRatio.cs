namespace RenneVik.CBP.Entity;

/// <summary>
/// 原材料配比
/// </summary>
public class MaterialRatio : AuditEntity
{
    /// <summary>
    /// 企业ID
    /// </summary>
    public long OwnerId { get; set; }

    /// <summary>
    /// 项目ID
    /// </summary>
    public long ProjectId { get; set; }

    /// <summary>
    /// 配合比标号名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 计算标准量
    /// </summary>
    public decimal StandardQuantitiy { get; set; }

    /// <summary>
    /// 混泥土标号Id
    /// </summary>
    public long ConcreteLabelId { get; set; }

    /// <summary>
    /// 混泥土标号
    /// </summary>
    public string ConcreteLabel { get; set; }

    /// <summary>
    /// 混泥土名称
    /// </summary>
    public string ConcreteName { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Notes { get; set; }

    /// <summary>
    /// 是否有效
    /// </summary>
    public bool IsDisabled { get; set; }
}
