using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 获取其他混泥土分页列表请求类
    /// </summary>
    [Serializable]
    [Description("获取其他混泥土分页列表请求类")]
    [DisplayName("获取其他混泥土分页列表请求类")]
    public class PageOtherMudSoilRequest : PageRequest
    {
        #region 属性
               
        /// <summary>
        /// 生产订单编号
        /// </summary>
        [Display(Name = "生产订单编号"), DisplayName("生产订单编号")]
        public virtual string ItemName { get; set; }

        #endregion
    }
}
