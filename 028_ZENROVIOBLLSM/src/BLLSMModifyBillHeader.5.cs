/*
 * Checks whether an approval step may go ahead given the earlier steps, and builds and sends the
 * notices for a bill-change approval chain. ComposeApprovalNotice loads the bill header row,
 * formats its names and times, and chooses recipients from the stage and the status of the step
 * just taken. On Apply it notifies the first required party among stocker, producer and receiver;
 * after that it notifies the applicant and then the next role. Messages go out through
 * SendModifyInform, either to one user (NotifyBillParty) or to every user CollectApprovers returns
 * for a role (NotifyUsersOfBill). A status-2 agreement also calls UpdateModifyTimes on the invoice
 * detail.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using System.Data.SqlClient;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALProfile;



namespace ZENROVIO.BLLSM
{
    public partial class BLLSMModifyBillHeader : BLLObjectBase,IBLLSMModifyBillHeader
    {
        #region 是否满足审批顺序条件
        /// <summary>
        /// 判断当前审批是否满足前置审批条件
        /// 1、生产部审批时，如果需要仓库审批，则仓库必须已审批。
        /// 2、财务部审批时，如果需要厂家审批，则厂家必须已审批。
        /// </summary>
        /// <returns></returns>
        private bool CheckApprovalStatus(DataRow DR, t_Status Status)
        {
            // 控制是否需要生产厂家审批
            bool IsProducerApprove = DR["IsNeedProducerApprove"] != DBNull.Value ? Convert.ToBoolean(DR["IsNeedProducerApprove"]) : false;
            // 控制是否需要收货商审批
            bool IsReceiverApprove = DR["IsNeedReceiverApprove"] != DBNull.Value ? Convert.ToBoolean(DR["IsNeedReceiverApprove"]) : false;
            // 控制是否需要仓库审批
            bool IsStockerApprove = DR["IsNeedStockerApprove"] != DBNull.Value ? Convert.ToBoolean(DR["IsNeedStockerApprove"]) : false;
            // 生产厂家审批状态
            int ProducerApproveStatus = (DR["ProducerApproveStatus"] == DBNull.Value) ? 0 : Convert.ToInt16(DR["ProducerApproveStatus"]);
            // 收货商审批状态
            int ReceiverApproveStatus = (DR["ReceiverApproveStatus"] == DBNull.Value) ? 0 : Convert.ToInt16(DR["ReceiverApproveStatus"]);
            // 仓库审批状态
            int StockerApproveStatus = (DR["StockerApproveStatus"] == DBNull.Value) ? 0 : Convert.ToInt16(DR["StockerApproveStatus"]);
            // 1、生产部审批时，如果需要仓库审批，则仓库必须已审批。
            if (Status.Value == 1 && IsStockerApprove == true)
            {
                // A status of 0 counts as not yet approved, and so does a null column, which was
                // mapped to 0 above. Any non-zero value lets the step pass.
                if (StockerApproveStatus == 0)
                {
                    return false;
                }
            }
            // 2、财务部审批时，如果需要厂家审批，则厂家必须已审批。
            if (Status.Value == 2 && IsProducerApprove == true)
            {
                // Status 2 is gated only on the producer step. The stocker step is checked only
                // for status 1.
                if (ProducerApproveStatus == 0)
                {
                    return false;
                }
            }
            // Any status other than 1 or 2, or any step whose prerequisite party is not required,
            // passes without checks.
            return true;
        }
        #endregion

        #region 改单审批通知
        /// <summary>
        /// 根据改单审批进度生成通知，发送给申请人及下一审批方
        /// </summary>
        private void ComposeApprovalNotice(DALExecuteArgs Args, t_BigID BillID, t_Status Status, ApplyStage Stage, t_Bool IsAgree)
        {
            // Only the first row of the fetched header is used. An empty result means no notice of
            // any kind is sent.
            DataTable DT = (DataTable)FetchHeader(mSMModifyBillHeader, Args, BillID);
            t_Desc Desc = default(t_Desc);
            string ApplyFormat = "";
            if (DT.Rows.Count <= 0)
            {
                return;
            }
            DataRow DR = DT.Rows[0];
            // This is the invoice detail ID, not BillID. It is the key later passed to
            // UpdateBillHeader when a status-2 agreement takes effect.
            t_BigID InvoiceDetailID = new t_BigID(DR["InvoiceDetailID"]);
            // 控制是否需要仓库审批
            bool IsStockerApprove = DR["IsNeedStockerApprove"] != DBNull.Value ? Convert.ToBoolean(DR["IsNeedStockerApprove"]) : false;
            // 控制是否需要生产厂家审批
            bool IsProducerApprove = DR["IsNeedProducerApprove"] != DBNull.Value ? Convert.ToBoolean(DR["IsNeedProducerApprove"]) : false;
            // 控制是否需要收货商审批
            bool IsReceiverApprove = DR["IsNeedReceiverApprove"] != DBNull.Value ? Convert.ToBoolean(DR["IsNeedReceiverApprove"]) : false;

            string StockerName = DR["StockerName"].ToString().TrimEnd();
            string ReceiverName = DR["ReceiverName"].ToString().TrimEnd();
            string ProducerName = DR["ProducerName"].ToString().TrimEnd();
            string ProducerApproveTime = DR["ProducerApproveTime"].ToString().TrimEnd();
            // A null time column becomes "" through ToString. That empty string is kept as is, so
            // the message shows an empty bracket instead of throwing in Convert.ToDateTime.
            if (ProducerApproveTime != "")
            {
                ProducerApproveTime = Convert.ToDateTime(ProducerApproveTime).ToString("yyyy-MM-dd HH:mm");
            }
            string StockerApproveTime = DR["StockerApproveTime"].ToString().TrimEnd();
            if (StockerApproveTime != "")
            {
                StockerApproveTime = Convert.ToDateTime(StockerApproveTime).ToString("yyyy-MM-dd HH:mm");
            }
            string FinancerApproveTime = DR["FinancerApproveTime"].ToString().TrimEnd();
            if (FinancerApproveTime != "")
            {
                FinancerApproveTime = Convert.ToDateTime(FinancerApproveTime).ToString("yyyy-MM-dd HH:mm");
            }
            // Convert.ToInt64 is applied directly, with no DBNull check, unlike the flag and
            // status columns above.
            long ModifyApplyerID = Convert.ToInt64(DR["ModifyApplyerID"]);
            string ModifyApplyer = DR["ModifyApplyer"].ToString().TrimEnd();
            string ModifyApplyTime = DR["ModifyApplyTime"].ToString().TrimEnd();
            if (ModifyApplyTime != "")
            {
                ModifyApplyTime = Convert.ToDateTime(ModifyApplyTime).ToString("yyyy-MM-dd HH:mm");
            }
            string CustomBrand = DR["CustomBrand"].ToString().TrimEnd();

            // On Apply exactly one role is notified, the first required one in the order stocker,
            // producer, receiver. If none is required, Desc stays unset and nothing is sent.
            if (Stage == ApplyStage.Apply)
            {
                // 提出申请：通知第一个需要审批的一方
                ApplyFormat = "[{1}]-[{0}]提出改单申请,单号为[{2}]！";
                // In ApplyFormat, {1} is the apply time, {0} the applicant and {2} the CustomBrand
                // value. The arguments are ordered applicant, time, brand to match.
                if (IsStockerApprove)
                {
                    Desc.Value = string.Format(ApplyFormat, ModifyApplyer, ModifyApplyTime, CustomBrand);
                    NotifyUsersOfBill(Args, BillID, ApprovalRole.Stocker, Desc);
                }
                else if (IsProducerApprove)
                {
                    Desc.Value = string.Format(ApplyFormat, ModifyApplyer, ModifyApplyTime, CustomBrand);
                    NotifyUsersOfBill(Args, BillID, ApprovalRole.Producer, Desc);
                }
                else if (IsReceiverApprove)
                {
                    Desc.Value = string.Format(ApplyFormat, ModifyApplyer, ModifyApplyTime, CustomBrand);
                    NotifyUsersOfBill(Args, BillID, ApprovalRole.Receiver, Desc);
                }
                // Return here so the approval-result branches below never run for an application.
                return;
            }

            // For these formats the array is {role label, approver name, approval time, brand}.
            // The text therefore reads time, role, approver, brand, matching {2},{0},{1},{3}.
            string AgreeFormat = "[{2}]-[{0}]审批人[{1}]同意改单,单号为[{3}]！";
            string DisagreeFormat = "[{2}]-[{0}]审批人[{1}]不同意改单,单号为[{3}]！";
            string EffectiveFormat = "[{2}]-[{0}]审批人[{1}]同意改单,单号为[{3}]，改单已生效！";

            // Status is the step just completed: 0 stocker, 1 production, 2 finance. Any other
            // value sends nothing.
            if (Status.Value == 0)
            {
                // 仓库审批
                if (IsAgree.Value == 0)
                {
                    Desc.Value = string.Format(DisagreeFormat, new object[] { "仓库", StockerName, StockerApproveTime, CustomBrand });
                }
                else if (IsAgree.Value == 1)
                {
                    Desc.Value = string.Format(AgreeFormat, new object[] { "仓库", StockerName, StockerApproveTime, CustomBrand });
                }
                // The applicant is told the result first. If IsAgree is neither 0 nor 1, Desc
                // keeps its earlier value.
                NotifyBillParty(Args, new t_BigID(ModifyApplyerID), BillID, Desc);
                // The application notice goes to the producer role whether the stocker agreed or
                // refused.
                Desc.Value = string.Format("[{1}]-[{0}]提出改单申请,单号为[{2}]！", ModifyApplyer, ModifyApplyTime, CustomBrand);
                NotifyUsersOfBill(Args, BillID, ApprovalRole.Producer, Desc);
            }
            else if (Status.Value == 1)
            {
                // 生产部审批
                if (IsAgree.Value == 0)
                {
                    Desc.Value = string.Format(DisagreeFormat, new object[] { "生产部", ProducerName, ProducerApproveTime, CustomBrand });
                }
                else if (IsAgree.Value == 1)
                {
                    Desc.Value = string.Format(AgreeFormat, new object[] { "生产部", ProducerName, ProducerApproveTime, CustomBrand });
                }
                NotifyBillParty(Args, new t_BigID(ModifyApplyerID), BillID, Desc);
                Desc.Value = string.Format("[{1}]-[{0}]提出改单申请,单号为[{2}]！", ModifyApplyer, ModifyApplyTime, CustomBrand);
                // After the production step, the receiver role gets the application notice, again
                // regardless of the decision.
                NotifyUsersOfBill(Args, BillID, ApprovalRole.Receiver, Desc);
            }
            else if (Status.Value == 2)
            {
                // 财务部审批
                if (IsAgree.Value == 0)
                {
                    // The finance step reports ReceiverName paired with FinancerApproveTime.
                    Desc.Value = string.Format(DisagreeFormat, new object[] { "财务部", ReceiverName, FinancerApproveTime, CustomBrand });
                }
                else if (IsAgree.Value == 1)
                {
                    Desc.Value = string.Format(EffectiveFormat, new object[] { "财务部", ReceiverName, FinancerApproveTime, CustomBrand });
                    // Only a finance agreement makes the change take effect. No further role is
                    // notified after this.
                    UpdateBillHeader(Args, InvoiceDetailID);
                }
                NotifyBillParty(Args, new t_BigID(ModifyApplyerID), BillID, Desc);
            }
        }

        /// <summary>
        /// 通知指定审批角色下的所有用户
        /// </summary>
        private void NotifyUsersOfBill(DALExecuteArgs Args, t_BigID BillID, ApprovalRole Role, t_Desc Desc)
        {
            DataTable DT;
            // CollectApprovers fills DT through its out parameter with the users of the given
            // role. Each row must carry a UserID column.
            CollectApprovers(Args, Role, out DT);
            foreach (DataRow Row in DT.Rows)
            {
                t_BigID UserID = new t_BigID(Row["UserID"]);
                t_nUser LoginName = new t_nUser(Row["LoginName"]);
                // An empty description skips sending, so a role with no composed message gets
                // nothing. The check runs per row, even though Desc is the same for every row.
                if (Desc.Value != "")
                {
                    SendModifyInform(mSMModifyBillHeader, Args, BillID, UserID, Desc);
                }
            }
        }

        /// <summary>
        /// 改单生效，更新单据
        /// </summary>
        private void UpdateBillHeader(DALExecuteArgs Args, t_BigID ID)
        {
            // This calls UpdateModifyTimes with the ID it is given. ComposeApprovalNotice passes
            // the invoice detail ID here.
            UpdateModifyTimes(mSMModifyBillHeader, Args, ID);
        }

        /// <summary>
        /// 通知单据相关人
        /// </summary>
        private void NotifyBillParty(DALExecuteArgs Args, t_BigID UserID, t_BigID BillID, t_Desc Desc)
        {
            // This sends one notice to one user for the bill, using the same SendModifyInform path
            // as the per-role broadcast.
            SendModifyInform(mSMModifyBillHeader, Args, BillID, UserID, Desc);
        }
        #endregion
    }
}
