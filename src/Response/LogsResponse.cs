using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Response;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// Logs对象响应类
    /// </summary>
    [Serializable]
    [DisplayName("Logs对象响应类")]
    [Description("Logs对象响应类")]
    public class LogsResponse : IResponse, IEntity
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键")]
        [DisplayName("主键")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 订单表ID
        /// </summary>
        [Display(Name = "订单表ID")]
        [DisplayName("订单表ID")]
        public virtual long OrderId { get; set; }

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
        public virtual int Number { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人")]
        [DisplayName("创建人")]
        public virtual long CreateBy { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [Display(Name = "创建时间")]
        [DisplayName("创建时间")]
        public virtual DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        [Display(Name = "修改人")]
        [DisplayName("修改人")]
        public virtual long ModifyBy { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [Display(Name = "修改时间")]
        [DisplayName("修改时间")]
        public virtual DateTime ModifyTime { get; set; }
    }
}
