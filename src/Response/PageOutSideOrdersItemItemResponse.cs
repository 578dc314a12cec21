using DotNetCore.CAP;
using Furion;
using Furion.DatabaseAccessor;
using Furion.FriendlyException;
using Furion.Localization;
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
public class PageOutSideOrdersItemItemResponse : IResponse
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
    /// 生产订单编号
    /// </summary>
    [Display(Name = "生产订单编号"), DisplayName("生产订单编号")]
    public virtual string OrderCode { get; set; }
    /// <summary>
    /// 物料编码
    /// </summary>
    [Display(Name = "物料编码"), DisplayName("物料编码")]
    public virtual string TableItemCode { get; set; }


    /// <summary>
    /// 物料名称
    /// </summary>
    [Display(Name = "物料名称"), DisplayName("物料名称")]
    public virtual string TableItemName { get; set; }


    /// <summary>
    /// 数量
    /// </summary>
    [Display(Name = "数量"), DisplayName("数量")]
    public virtual decimal OrderNumber { get; set; }

    /// <summary>
    /// 单位
    /// </summary>
    [Display(Name = "单位"), DisplayName("单位")]
    public string TableItemUnit { get; set; }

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
    /// 申请人Id
    /// </summary>
    [Display(Name = "申请人Id"), DisplayName("申请人Id")]
    public virtual long ApplicantId { get; set; }



    /// <summary>
    /// 客户信息(和分部分项拼串用)
    /// </summary>
    [Display(Name = "客户信息(和分部分项拼串用)"), DisplayName("客户信息(和分部分项拼串用)")]
    public virtual string ApplicantStr { get; set; }

    /// <summary>
    /// 完成率
    /// </summary>
    [Display(Name = "完成率"), DisplayName("完成率")]
    public virtual string CompletionRate { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    [Display(Name = "状态"), DisplayName("状态")]
    public virtual int TableState { get; set; }

    /// <summary>
    /// 需求单状态
    /// </summary>
    [Display(Name = "需求单状态"), DisplayName("需求单状态")]
    public virtual int VerifyStatus { get; set; }

    /// <summary>
    /// 需求单状态
    /// </summary>
    [Display(Name = "需求单状态"), DisplayName("需求单状态")]
    public virtual decimal OverloadNumber { get; set; }

    /// <summary>
    /// 项目经理审批状态
    /// </summary>
    [Display(Name = "项目经理审批状态"), DisplayName("项目经理审批状态")]
    public virtual string PmReviewStatus { get; set; }

    /// <summary>
    /// 状态名称
    /// </summary>
    [Display(Name = "状态名称"), DisplayName("状态名称")]
    public virtual string TableStateName
    {
        // This is the same derivation as in the order list item: the TableState int is cast to
        // CbpOrdersStatus and its description is read. Both classes must stay on the same enum
        // numbering, or the same order would show different state names in the two lists. An int
        // with no defined member still casts without an error, and its description text depends on
        // GetDescription's handling of undefined values. TableStateName is read-only and
        // recomputed on each access, so it always follows the current TableState.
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
    /// ConcreteLabel carries no Display or DisplayName attribute, unlike the other properties here.
    /// Any code that builds column headers or labels from those attributes will find no label for
    /// it and fall back to its default handling. It is a plain string that defaults to null when
    /// unset.
    /// </summary>
    public virtual string ConcreteLabel { get; set; }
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
    /// 申请时间
    /// </summary>
    [Display(Name = "申请时间"), DisplayName("申请时间")]
    public virtual string CreateTimeStr { get; set; }

    /// <summary>
    /// 送达时间
    /// </summary>
    [Display(Name = "送达时间"), DisplayName("送达时间")]
    public virtual string TableDeliveryTimeStr { get; set; }


    /// <summary>
    /// 配送批次表信息
    /// </summary>
    [Display(Name = "配送批次表信息")]
    public IEnumerable<ShipLotsTableResponse> ShipLotsTableDetals;

}
