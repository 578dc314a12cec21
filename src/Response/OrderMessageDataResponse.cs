/*
 * Carries the data for an order notification: project and mixing-plant ids, order code, quantity
 * and delivered quantity, concrete label, creation time, and the applicant and user as id and name
 * pairs. The computed Users property folds those two pairs into a list of ValueText entries and
 * skips any pair whose id is not positive or whose name fails the IsEmpty check.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RenneVik.CBP.Entity;
using RenneVik.Enums;

namespace RenneVik.CBP.Response;

public class OrderMessageDataResponse : IResponse
{
    /// <summary>
    /// 项目ID
    /// </summary>
    [Display(Name = "项目ID")]
    [DisplayName("项目ID")]
    public virtual long ProjectId { get; set; }
    /// <summary>
    /// 搅拌站项目项目ID
    /// </summary>
    [Display(Name = "搅拌站项目项目ID")]
    [DisplayName("搅拌站项目项目ID")]
    public virtual long StirPlantId { get; set; }
    /// <summary>
    /// 生产订单编号
    /// </summary>
    [Display(Name = "生产订单编号")]
    [DisplayName("生产订单编号")]
    public virtual string OrderCode { get; set; }
    /// <summary>
    /// 数量
    /// </summary>
    [Display(Name = "数量")]
    [DisplayName("数量")]
    public virtual decimal TableNumber { get; set; }
    /// <summary> 
    /// 配送中的数量
    /// </summary>
    [Display(Name = "已配送数量")]
    [DisplayName("已配送数量")]
    public virtual decimal DeliveredNumber { get; set; }
    /// <summary>
    /// 配合比中的标号
    /// </summary>
    [Display(Name = "配合比中的标号")]
    [DisplayName("配合比中的标号")]
    public virtual string ConcreteLabel { get; set; }
    /// <summary>
    /// 申请人ID
    /// </summary>
    [Display(Name = "申请人ID")]
    [DisplayName("申请人ID")]
    public virtual long ApplicantId { get; set; }
    /// <summary>
    /// 申请人姓名
    /// </summary>
    [Display(Name = "申请人姓名")]
    [DisplayName("申请人姓名")]
    public virtual string Applicant { get; set; }
    /// <summary>
    /// 使用人
    /// </summary>
    [Display(Name = "使用人")]
    [DisplayName("使用人")]
    public virtual long TableUsersId { get; set; }
    /// <summary> 
    /// 使用人姓名
    /// </summary>
    [Display(Name = "使用人姓名")]
    [DisplayName("使用人姓名")]
    public virtual string TableUsersName { get; set; }
    
    /// <summary> 
    /// 创建日期
    /// </summary>
    [Display(Name = "创建日期")]
    [DisplayName("创建日期")]
    public virtual DateTime CreateTime { get; set; }

    /// <summary>
    /// 申请人及使用人
    /// </summary>
    [Display(Name = "申请人及使用人")]
    [DisplayName("申请人及使用人")] 
    public virtual IEnumerable<ValueText<long,string>> Users   
    {
        // Builds a new list on every read with nothing cached, so changes to the four source
        // properties show up at once.
        get
        {
            List<ValueText<long,string>> list = new List<ValueText<long,string>>();
            // The applicant goes first. An id of 0, the default for an unset long, drops the entry
            // even when the name is filled.
            if (ApplicantId > 0 && !Applicant.IsEmpty())
            {
                list.Add(new ValueText<long, string>
                {
                    Value = ApplicantId,
                    Text = Applicant
                });
            }
            // The list is not de-duplicated. With ApplicantId 5 "A" and TableUsersId 5 "A", it
            // holds two equal entries; with TableUsersId 0, it holds only the applicant.
            if (TableUsersId > 0 && !TableUsersName.IsEmpty())
            {
                list.Add(new ValueText<long, string>
                {
                    Value = TableUsersId,
                    Text = TableUsersName
                }); 
                
            }
            // Returns an empty list, not null, when neither pair qualifies.
            return list;
        }
    }
}
