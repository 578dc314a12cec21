using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Furion.DependencyInjection;
using RenneVik.Request;

namespace RenneVik.CBP.Request;

/// <summary>
/// 设置TransferLog请求类
/// </summary>
[Serializable]
[Description("设置TransferLog请求类")]
[DisplayName("设置TransferLog请求类")]
public class SetTransferLogRequest : IBaseId, IEntity, IRequest
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键")]
    [DisplayName("主键")]
    public virtual long Id { get; set; }

    /// <summary>
    /// 生产单ID目前(和主键Id一致)
    /// </summary>
    [Display(Name = "生产单ID目前(和主键Id一致)")]
    [DisplayName("生产单ID(和主键Id一致)")]
    public virtual long SchedulingId { get; set; }

    /// <summary>
    /// 转入车间
    /// </summary>
    [Display(Name = "转入车间")]
    [DisplayName("转入车间")]
    public virtual long TransferIn { get; set; }

    /// <summary>
    /// 转出车间
    /// </summary>
    [Display(Name = "转出车间")]
    [DisplayName("转出车间")]
    public virtual long TransferOut { get; set; }

    /// <summary>
    /// 数量
    /// </summary>
    [Display(Name = "数量")]
    [DisplayName("数量")]
    public virtual decimal Number { get; set; }
}
