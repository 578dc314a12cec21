using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Request
{
    /// <summary>
    /// 原材料申领批次对象响应类
    /// </summary>
    [Serializable]
    [Description("原材料申领批次对象响应类")]
    [DisplayName("原材料申领批次对象响应类")]
    public class BatchApplyRequest
    {
        /// <summary>
        /// 项目Id
        /// </summary>
        [Display(Name = "项目Id"), DisplayName("项目Id")]
        [Newtonsoft.Json.JsonProperty("projectId")]
        [System.Text.Json.Serialization.JsonPropertyName("projectId")]
        public virtual long ProjectId { get; set; }

        /// <summary>
        /// 领用人班组Id
        /// </summary>
        [Display(Name = "领用人班组Id"), DisplayName("领用人班组Id")]
        [Newtonsoft.Json.JsonProperty("takeUserTeamId")]
        [System.Text.Json.Serialization.JsonPropertyName("takeUserTeamId")]
        public virtual string TakeUserTeamId { get; set; }

        /// <summary>
        /// 领用人班组名称
        /// </summary>
        [Display(Name = "领用人班组名称"), DisplayName("领用人班组名称")]
        [Newtonsoft.Json.JsonProperty("takeUserTeamName")]
        [System.Text.Json.Serialization.JsonPropertyName("takeUserTeamName")]
        public virtual string TakeUserTeamName { get; set; }

        /// <summary>
        /// 用途
        /// </summary>
        [Display(Name = "用途"), DisplayName("用途")]
        [Newtonsoft.Json.JsonProperty("usage")]
        [System.Text.Json.Serialization.JsonPropertyName("usage")]
        public virtual string Usage { get; set; }

        /// <summary>
        /// 使用部位Id
        /// </summary>
        [Display(Name = "使用部位Id"), DisplayName("使用部位Id")]
        [Newtonsoft.Json.JsonProperty("useById")]
        [System.Text.Json.Serialization.JsonPropertyName("useById")]
        public virtual string UseById { get; set; }

        /// <summary>
        /// 生产表信息
        /// </summary>
        [Display(Name = "生产表信息")]
        [Newtonsoft.Json.JsonProperty("materialLists")]
        [System.Text.Json.Serialization.JsonPropertyName("materialLists")]
       public List<MaterialLists> MaterialLists { get; set; }

        /// <summary>
        /// 是否自动审核通过
        /// </summary>
        [Display(Name = "是否自动审核通过")]
        [Newtonsoft.Json.JsonProperty("autoPass")]
        [System.Text.Json.Serialization.JsonPropertyName("autoPass")]
        public int AutoPass { get; set; } = 1;

    }
}
