using System;
using System.ComponentModel;
using System.Text.Json.Serialization;
using RenneVik.CBP.Response;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 获取超量补单分页列表请求类
    /// </summary>
    [Serializable, Description("获取超量补单分页列表请求类"), DisplayName("获取超量补单分页列表请求类")]
    public class PageExcessReplenishRequest : PageRequest
    {
    }
}
