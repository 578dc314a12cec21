using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Furion.DependencyInjection;
using RenneVik.Attributes;
using RenneVik.Request;

namespace RenneVik.CBP.Request;

/// <summary>
/// 设置车间基础信息维护请求类
/// </summary>
[Serializable]
[Description("设置车间基础信息维护请求类")]
[DisplayName("设置车间基础信息维护请求类")]
public class SetShopFloorInformationRequest : INotes, IEntity, IName, IBaseId, IRequest
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键")]
    [DisplayName("主键")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 车间名称
    /// </summary>
    [Display(Name = "车间名称")]
    [DisplayName("车间名称")]
    public virtual string? Name { get; set; }

    /// <summary>
    /// 图片路径
    /// </summary>
    [Display(Name = "图片路径")]
    [DisplayName("图片路径")]
    [ImageAbsoluteUrl(true)]
    public virtual IEnumerable<string>? ImageUrls { get; set; }

    /// <summary>
    /// 车间产能/日m³
    /// </summary>
    [Display(Name = "车间产能/日m³")]
    [DisplayName("车间产能/日m³")]
    public virtual decimal ProductionCapacity { get; set; }

    /// <summary>
    /// 车间类型（1：人工站；2：自动站）
    /// </summary>
    [Display(Name = "车间类型（1：人工站；2：自动站）")]
    [DisplayName("车间类型（1：人工站；2：自动站）")]
    public int Type { get; set; }

    /// <summary>
    /// 图片路径
    /// </summary>
    [Display(Name = "图片路径")]
    [DisplayName("图片路径")]
    public virtual string ImgUrl => ImageUrls.HasVal() ? JsonConvert.SerializeObject(ImageUrls) : string.Empty;

    /// <summary>
    /// 备注
    /// </summary>
    [Display(Name = "备注")]
    [DisplayName("备注")]
    public virtual string? Notes { get; set; }

    ///<summary>
    /// 负责人
    /// </summary>
    [Display(Name = "负责人")]
    [DisplayName("负责人")]
    public virtual string Leader { get; set; }

    /// <summary>
    /// 是否有效
    /// </summary>
    [Display(Name = "是否有效")]
    [DisplayName("是否有效")]
    public virtual bool IsDisabled { get; set; }
}
