using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 获取原材料配比 列表请求类
    /// </summary>
    [Serializable, Description("获取原材料配比 列表请求类"), DisplayName("获取原材料配比 列表请求类")]
    public class MaterialRatioRequest : IRequest
    {
    }
}
