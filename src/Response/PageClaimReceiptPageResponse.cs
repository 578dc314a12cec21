using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenneVik.CBP.Response
{
    /// <summary>
    /// 原材料申领批次列表元素响应类
    /// </summary>
    [Serializable, Description("原材料申领批次列表元素响应类")]
    [DisplayName("原材料申领批次列表元素响应类")]
    public class PageClaimReceiptPageResponse : IResponse
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Display(Name = "主键"), DisplayName("主键")]
        public virtual long Id { get; set; }


        /// <summary>
        /// 申领单号
        /// </summary>
        [Display(Name = "申领单号"), DisplayName("申领单号")]
        public virtual string ItemCode { get; set; }


        /// <summary>
        /// 物料名称
        /// </summary>
        [Display(Name = "物料名称"), DisplayName("物料名称")]
        public virtual string TableItemName { get; set; }


        /// <summary>
        /// 数量
        /// </summary>
        [Display(Name = "数量"), DisplayName("数量")]
        public virtual decimal Number { get; set; }


        /// <summary>
        /// 申请人
        /// </summary>
        [Display(Name = "申请人"), DisplayName("申请人")]
        public virtual string Applicant { get; set; }


        /// <summary>
        /// 使用人
        /// </summary>
        [Display(Name = "使用人"), DisplayName("使用人")]
        public virtual string TableUsersName { get; set; }


        /// <summary>
        /// 生产批次
        /// </summary>
        [Display(Name = "生产批次"), DisplayName("生产批次")]
        public virtual string BatchNum { get; set; }


        /// <summary>
        /// 生产数量
        /// </summary>
        [Display(Name = "生产数量"), DisplayName("生产数量")]
        public virtual decimal QuisitionNumber { get; set; }


        /// <summary>
        /// 配比方案
        /// </summary>
        [Display(Name = "配比方案"), DisplayName("配比方案")]
        public virtual long RatioPlan { get; set; }


        /// <summary>
        /// 配比方案名称
        /// </summary>
        [Display(Name = "配比方案名称"), DisplayName("配比方案名称")]
        public virtual string RatioPlanTxt { get; set; }


        /// <summary>
        /// 原材料编码
        /// </summary>
        [Display(Name = "原材料编码"), DisplayName("原材料编码")]
        public virtual string RawMaterialCode { get; set; }


        /// <summary>
        /// 原材料名称
        /// </summary>
        [Display(Name = "原材料名称"), DisplayName("原材料名称")]
        public virtual string RawMaterialName { get; set; }


        /// <summary>
        /// 配送物料
        /// </summary>
        [Display(Name = "配送物料"), DisplayName("原材料数量")]
        public virtual decimal RawMaterialNumber { get; set; }


        /// <summary>
        /// 原材料单位
        /// </summary>
        [Display(Name = "原材料单位"), DisplayName("原材料单位")]
        public virtual string RawMaterialUnit { get; set; }


        /// <summary>
        /// 原材料申请人
        /// </summary>
        [Display(Name = "原材料申请人"), DisplayName("原材料申请人")]
        public virtual string RawMaterialApplicant { get; set; }

        /// <summary>
        /// 原材料申请状态
        /// </summary>
        [Display(Name = "原材料申请状态"), DisplayName("原材料申请状态")]
        public virtual int ApplicationStatus { get; set; }
    }
}
