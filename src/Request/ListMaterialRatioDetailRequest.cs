using System;
using System.ComponentModel;
using RenneVik.CBP.Response;
using RenneVik.Abstraction;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 获取原材料配比明细列表请求类
    /// </summary>
    [Serializable, Description("获取原材料配比明细列表请求类"), DisplayName("获取原材料配比明细列表请求类")]
    public class ListMaterialRatioDetailRequest : IRequest
    {

    }
}
