/*
 * Holds what is needed to message one user: the user's numeric id plus two string-keyed maps, one
 * of message parameters and one of jump parameters, with no logic of its own.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.Enums;
using RenneVik.Models;
using RenneVik.Request;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// Both dictionaries start as null and have no validation attributes, so code reading Params or
    /// Query should allow for a missing map.
    /// </summary>
    public class SendMessageVoRequest : IRequest, IEntity
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        [Display(Name = "用户ID"), DisplayName("用户ID")]
        public virtual long UserId { get; set; }
        /// <summary>
        /// 消息参数
        /// </summary>
        [Display(Name = "消息参数"), DisplayName("消息参数")]
        public virtual Dictionary<string, string> Params { get; set; }

        /// <summary>
        /// 跳转参数（小程序路径）
        /// </summary>
        [Display(Name = "跳转参数"), DisplayName("跳转参数")]
        public virtual Dictionary<string, string> Query { get; set; }
    }
}
