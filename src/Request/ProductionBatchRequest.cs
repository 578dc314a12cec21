using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 获取配送批次列表请求类
    /// </summary>
    [Serializable]
    [Description("获取配送批次列表请求类")]
    [DisplayName("获取配送批次列表请求类")]
    public class ProductionBatchRequest : IRequest, IEntity
    {
        #region 属性
       
        #endregion
    }
}
