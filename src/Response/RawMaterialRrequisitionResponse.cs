using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace RenneVik.CBP.Response;

/// <summary>
/// 原材料申领批次对象响应类
/// </summary>
[Description("原材料申领批次对象响应类")]
[DisplayName("原材料申领批次对象响应类")]
[Serializable]
public class RawMaterialRrequisitionResponse : IResponse, IEntity
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键")]
    [DisplayName("主键")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 生产表Id
    /// </summary>
    [Display(Name = "生产表id")]
    [DisplayName("生产表id")]
    public virtual long SchedulingId { get; set; }

    /// <summary>
    /// 申领数量
    /// </summary>
    [Display(Name = "生产数量")]
    [DisplayName("生产数量")]
    public virtual decimal Number { get; set; }

    /// <summary>
    /// 创建人Id
    /// </summary>
    [Display(Name = "创建人Id")]
    [DisplayName("创建人Id")]
    public virtual long CreateBy { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    [Display(Name = "创建时间")]
    [DisplayName("创建时间")]
    public virtual DateTime CreateTime { get; set; }

    /// <summary>
    /// 修改人Id
    /// </summary>
    [Display(Name = "修改人Id")]
    [DisplayName("修改人Id")]
    public virtual long ModifyBy { get; set; } = 0;

    /// <summary>
    /// 修改时间
    /// </summary>
    [Display(Name = "修改时间")]
    [DisplayName("修改时间")]
    public virtual DateTime ModifyTime { get; set; }


}
