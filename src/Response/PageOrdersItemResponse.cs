using DotNetCore.CAP;
using Furion;
using Furion.DatabaseAccessor;
using Furion.FriendlyException;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using RenneVik.Enums;
using System.ComponentModel.Design;

namespace RenneVik.CBP.Response;

/// <summary>
/// 所有订单主列表元素响应类
/// </summary>
[Serializable, DisplayName("所有订单主列表元素响应类")]
public class PageOrdersItemResponse : IResponse
{
    /// <summary>
    /// 主键
    /// </summary>
    [Display(Name = "主键"), DisplayName("主键")]
    public virtual long Id { get; set; }
    /// <summary>
    /// 企业ID
    /// </summary>
    [Display(Name = "企业ID"), DisplayName("企业ID")]
    public virtual long OwnerId { get; set; }

    /// <summary>
    /// 项目ID
    /// </summary>
    [Display(Name = "项目ID"), DisplayName("项目ID")]
    public virtual long ProjectId { get; set; }

    /// <summary>
    /// 搅拌站项目ID
    /// </summary>
    [Display(Name = "搅拌站项目ID"), DisplayName("搅拌站项目ID")]
    public virtual long StirPlantId { get; set; }

    /// <summary>
    /// 申领单号
    /// </summary>
    [Display(Name = "申领单号"), DisplayName("申领单号")]
    public virtual string OrderCode { get; set; }
    /// <summary>
    /// 物料编码
    /// </summary>
    [Display(Name = "物料编码"), DisplayName("物料编码")]
    public virtual string TableItemCode { get; set; }

    /// <summary>
    /// 物料Id
    /// </summary>
    [Display(Name = "物料Id"), DisplayName("物料Id")]
    public virtual long TableItemId { get; set; }

    /// <summary>
    /// 物料名称
    /// </summary>
    [Display(Name = "物料名称"), DisplayName("物料名称")]
    public virtual string TableItemName { get; set; }

    /// <summary>
    /// 物料单位
    /// </summary>
    [Display(Name = "物料单位"), DisplayName("物料单位")]
    public virtual string TableItemUnit { get; set; }

    /// <summary>
    /// 数量
    /// </summary>
    [Display(Name = "数量"), DisplayName("数量")]
    public virtual decimal OrderNumber { get; set; }

    /// <summary>
    /// 调整数量
    /// </summary>
    [Display(Name = "调整数量"), DisplayName("调整数量")]
    public virtual Nullable<decimal> OldTableNumber { get; set; }

    /// <summary>
    /// 使用部位
    /// </summary>
    [Display(Name = "使用部位"), DisplayName("使用部位")]
    public virtual string TableUseLocation { get; set; }


    /// <summary>
    /// 送达时间
    /// </summary>
    [Display(Name = "送达时间"), DisplayName("送达时间")]
    public virtual DateTime TableDeliveryTime { get; set; }

    /// <summary>
    /// APP专用审批状态(审核中 1，排产中 2，生产中 3， 配送中 4，配送完成 5)
    /// </summary>
    [Display(Name = "APP专用审批状态(审核中 1，排产中 2，生产中 3， 配送中 4，配送完成 5)"), DisplayName("APP专用审批状态(审核中 1，排产中 2，生产中 3， 配送中 4，配送完成 5)")]
    public virtual long StepId { get; set; }


    /// <summary>
    /// APP专用针对审批中的审批状态步骤审批项目经理和生产经理审批的状态描述
    /// </summary>
    [Display(Name = "APP专用针对审批中的审批状态步骤审批项目经理和生产经理审批的状态描述"), DisplayName("APP专用针对审批中的审批状态步骤审批项目经理和生产经理审批的状态描述")]
    public virtual string StepStr { get; set; }


    /// <summary>
    /// 项目名称
    /// </summary>
    [Display(Name = "项目名称"), DisplayName("项目名称")]
    public virtual string ProjectName { get; set; }

    /// <summary>
    /// 订单类型
    /// </summary>
    [Display(Name = "订单类型"), DisplayName("订单类型")]
    public virtual string OrderType { get; set; }


    /// <summary>
    /// 是否为补单
    /// </summary>
    [Display(Name = "是否为补单"), DisplayName("是否为补单")]
    public virtual bool IsStandby { get; set; }

    /// <summary>
    /// 使用人
    /// </summary>
    [Display(Name = "使用人"), DisplayName("使用人")]
    public virtual long TableUsersId { get; set; }

    /// <summary>
    /// 使用人姓名
    /// </summary>
    [Display(Name = "使用人姓名"), DisplayName("使用人姓名")]
    public virtual string TableUsersName { get; set; }

    /// <summary>
    /// 使用班组
    /// </summary>
    [Display(Name = "使用班组"), DisplayName("使用班组")]
    public virtual long TeamId { get; set; }
    /// <summary>
    /// 使用班组
    /// </summary>
    [Display(Name = "使用班组"), DisplayName("使用班组")]
    public virtual string TeamName { get; set; }




    /// <summary>
    /// 申请人姓名
    /// </summary>
    [Display(Name = "申请人姓名"), DisplayName("申请人姓名")]
    public virtual string Applicant { get; set; }

    /// <summary>
    /// 使用备注
    /// </summary>
    [Display(Name = "使用备注"), DisplayName("使用备注")]
    public virtual string Notes { get; set; }

    /// <summary>
    /// 申请人Id
    /// </summary>
    [Display(Name = "申请人Id"), DisplayName("申请人Id")]
    public virtual long ApplicantId { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    [Display(Name = "状态"), DisplayName("状态")]
    public virtual int TableState { get; set; }

    /// <summary>
    /// 生产经理审核状态（0未审核，1已审核）
    /// </summary>
    [Display(Name = "生产经理审核状态（0未审核，1已审核）"), DisplayName("生产经理审核状态（0未审核，1已审核）")]
    public virtual int VerifyStatus { get; set; }

    /// <summary>
    /// 生产状态
    /// </summary>
    [Display(Name = "生产状态"), DisplayName("生产状态")]
    public virtual string StepName { get; set; }

    /// <summary>
    /// 需求单状态
    /// </summary>
    [Display(Name = "需求单状态"), DisplayName("需求单状态")]
    public virtual string VerifyStatusName
    {
        // VerifyStatusName is computed on every read and has no setter, so it follows VerifyStatus
        // and is never stored or bound from input. Only the value 1 gives the "initiated review"
        // text; 0 and any other number, including values outside the documented 0/1 range, fall
        // through to the "not initiated" text. L.Get takes a key and a fallback Chinese string, so
        // the shown text is the localized entry for that key when one exists and the fallback
        // otherwise. Changing the meaning of VerifyStatus values changes this label with no other
        // edit.
        get { return VerifyStatus == 1 ? L.Get("Initiated_Review", "已发起审核") : L.Get("Not_Initiated_Review", "未发起审核"); }
    }



    /// <summary>
    /// 项目经理审核状态（0未审核，1已审核）
    /// </summary>
    [Display(Name = "项目经理审核状态（0未审核，1已审核）"), DisplayName("项目经理审核状态（0未审核，1已审核）")]
    public virtual bool PmReviewStatus { get; set; }


    /// <summary>
    /// 生产经理审批Id
    /// </summary>
    [Display(Name = "生产经理审批Id"), DisplayName("生产经理审批Id")]
    public virtual long ReceiverId { get; set; }

    /// <summary>
    /// 生产经理审批名称
    /// </summary>
    [Display(Name = "生产经理审批名称"), DisplayName("生产经理审批名称")]
    public virtual string ReceiverName { get; set; }

    /// <summary>
    /// 超量数
    /// </summary>
    [Display(Name = "超量数"), DisplayName("超量数")]
    public virtual decimal OverloadNumber { get; set; }

    /// <summary>
    /// 旧的超量数
    /// </summary>
    [Display(Name = "旧的超量数"), DisplayName("旧的超量数")]
    public virtual decimal OldOverloadNumber { get; set; }


    /// <summary>
    /// 状态名称
    /// </summary>
    [Display(Name = "状态名称"), DisplayName("状态名称")]
    public virtual string TableStateName
    {
        // TableStateName is derived from TableState on each read by casting the int to
        // CbpOrdersStatus and reading its description. C# allows casting any int to an enum, so a
        // TableState with no matching member still produces an enum value; the text shown then
        // depends on how GetDescription handles undefined values. Renumbering or removing
        // CbpOrdersStatus members changes the names of stored states, because the mapping is by
        // number, not by name. The property has no setter, so it cannot be assigned from a request
        // body.
        get { return ((CbpOrdersStatus)TableState).GetDescription(); }
    }


    /// <summary>
    /// 已生产数量
    /// </summary>
    [Display(Name = "已生产数量"), DisplayName("已生产数量")]
    public virtual decimal TableProduced { get; set; }


    /// <summary>
    /// 已配送数量
    /// </summary>
    [Display(Name = "已配送数量"), DisplayName("已配送数量")]
    public virtual decimal DeliveredNumber { get; set; }

    /// <summary>
    /// 车间名称
    /// </summary>
    [Display(Name = "车间名称"), DisplayName("车间名称")]
    public virtual string WorkShopName { get; set; }

    /// <summary>
    /// 创建人
    /// </summary>
    [Display(Name = "创建人"), DisplayName("创建人")]
    public virtual long CreateBy { get; set; }


    /// <summary>
    /// 创建时间
    /// </summary>
    [Display(Name = "创建时间"), DisplayName("创建时间")]
    public virtual DateTime CreateTime { get; set; }

    /// <summary>
    /// 修改人
    /// </summary>
    [Display(Name = "修改人"), DisplayName("修改人")]
    public virtual long ModifyBy { get; set; }

    /// <summary>
    /// 修改时间
    /// </summary>
    [Display(Name = "修改时间"), DisplayName("修改时间")]
    public virtual DateTime ModifyTime { get; set; }

    /// <summary>
    /// 关联匹配ID
    /// </summary>
    [Display(Name = "关联匹配ID"), DisplayName("关联匹配ID")]
    public virtual long RatioPlanId { get; set; }


    /// <summary>
    /// 匹配名称
    /// </summary>
    [Display(Name = "匹配名称"), DisplayName("匹配名称")]
    public virtual string RatioPlanName { get; set; }

    /// <summary>
    /// 关联的配送信息
    /// </summary>
    [Display(Name = "关联的配送信息")]
    public List<OrderShipLotsTableItemResponse> ShipLotsTableItems { get; set; }
    /// <summary>
    /// 生产表信息
    /// </summary>
    [Display(Name = "生产表信息")]
    public IEnumerable<PageSchedulingItemResponse> SchedulingDetals;

    /// <summary>
    /// 超量补单表信息
    /// </summary>
    [Display(Name = "超量补单表信息")]
    public IEnumerable<ExcessReplenishItemResponse> ExcessReplenishDetals;

    /// <summary>
    /// 订单状态变更表信息
    /// </summary>
    [Display(Name = "订单状态变更表信息")]
    public IEnumerable<StatusChangeLogsResponse> StatusChangeLogsDetals;

}
