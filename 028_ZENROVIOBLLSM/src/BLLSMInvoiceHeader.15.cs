/*
 * Withdraws production permission and, in some cases, approval from an invoice header after
 * checking the user's customer permission. The header fields come from the first row of the shared
 * ResultData table, and the detail lines from DetailId. Production is withdrawn only when no
 * detail line is planned. After that, the header is auto-completed and an availability refresh is
 * started. Two holder classes carry invoice, execution and header values between calls.
 */
using System;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.BLLSM.RegisterControl;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 物质流联盟业务平台20080110202
    /// </summary>
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {
        private sealed partial class ApproveInvoiceState
        {
            /// <summary>
            /// 自动审批订单
            /// </summary>
            /// <param name="o"></param>
            internal void ProcessApproval(DALExecuteArgs o)
            {
                // dt points to the same table as ResultData, so the finally block disposes
                // ResultData itself, whether processing succeeds or throws.
                DataTable dt = ResultData;
                try
                {
                    // When there are no rows, nothing is changed, but the refresh after the
                    // finally block still runs.
                    if (ResultData.Rows.Count > 0)
                    {
                        // A null CustomerNCodeID becomes 0, which skips the permission check. A
                        // value such as 1024 is checked with status 4.
                        InvoiceId.Value = ResultData.Rows[0]["CustomerNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(ResultData.Rows[0]["CustomerNCodeID"]);
                        if (InvoiceId.Value != 0L)
                        {
                            Owner.mSBPermissionCustomerData.VerifyPermissionDirect(o, new t_nUser(o.LoginName), new t_BigID(ResultData.Rows[0]["CustomerNCodeID"]), new t_Status((byte)4));
                        }
                        Status.Value = Convert.ToByte(ResultData.Rows[0]["PreferenceBill"]);

                        // A null or blank ApproveStatus becomes "0". Trailing spaces are trimmed,
                        // so "2 " parses as 2. Non-numeric text makes Convert.ToInt32 throw.
                        string ApprovePassStatus = (ResultData.Rows[0]["ApproveStatus"] == DBNull.Value || ResultData.Rows[0]["ApproveStatus"].ToString().TrimEnd() == "") ? "0" : ResultData.Rows[0]["ApproveStatus"].ToString().TrimEnd();
                        int iApprovePassStatus = Convert.ToInt32(ApprovePassStatus);

                        string IsAllowProduce = (ResultData.Rows[0]["IsAllowProduce"] == DBNull.Value || ResultData.Rows[0]["IsAllowProduce"].ToString().TrimEnd() == "") ? "0" : ResultData.Rows[0]["IsAllowProduce"].ToString().TrimEnd();

                        //如果:允许生产
                        if (Convert.ToInt32(IsAllowProduce) != 0)
                        {
                            // Detail lines are loaded so any dispatched line can be found before
                            // production permission is withdrawn.
                            DataTable dtDetail = ((IDALSMInvoiceDetail)Owner.mSMInvoiceDetail).GetSMInvoiceDetailByInvoiceNoFew(o, default(t_BigID), DetailId);
                            int PlannedCount = 0;
                            for (int i = 0; i < dtDetail.Rows.Count; i++)
                            {
                                // Only the exact text "1" counts as planned.
                                if (dtDetail.Rows[i]["IsPlanned"].ToString() == "1")
                                    PlannedCount++;
                            }
                            // Throwing here leaves before any update is made. The finally block
                            // still disposes the table, and the refresh is skipped.
                            if (PlannedCount > 0)
                            {
                                //已经安排产品优先
                                throw new Exception("订单存在明细行已派单，请先取消派单！");
                            }

                            ((IDALSMInvoiceHeader)Owner.mSMInvoiceHeader).UnAllowProduce(o, VersionId, DetailId);
                            // The withdrawal is recorded as an UnAllowProcedureBill follow action
                            // for this invoice.
                            OrderFollowManager.OrderFollowAction(o, CurrentActionType.UnAllowProcedureBill, DetailId, default(t_BigID));

                            // Forcing the status to 0 stops both later unapproval steps for users
                            // with only this display permission combination.
                            if (!PermissionControl.DisplaySMBZ && PermissionControl.DisplaySMSL)
                                iApprovePassStatus = 0;

                            // For users without the PMC manager permission, the second allow flag
                            // is also cleared. A header with Status 4 and approve status 2 is
                            // unapproved.
                            if (!PermissionControl.App_PMCManager)
                            {
                                ((IDALSMInvoiceHeader)Owner.mSMInvoiceHeader).UnSuperAllowProduce2(o, DetailId);
                                if (Status.Value == 4 && iApprovePassStatus == 2)
                                    Owner.UnApprove(o, VersionId, DetailId);
                            }
                        }

                        // A null IsNeedSubscription becomes 0.
                        t_Bool IsNeedSubscription = new t_Bool(ResultData.Rows[0]["IsNeedSubscription"] == DBNull.Value ? (byte)0 : Convert.ToByte(ResultData.Rows[0]["IsNeedSubscription"]));
                        IsNeedSubscription.IsNullToZero();
                        bool IsSimpleBill = PermissionControl.App_SimpleBill;
                        // An approved header that needs no subscription is unapproved unless
                        // simple-bill mode is on. For example, subscription 0, approve status 2
                        // and SimpleBill false lead to UnApprove.
                        if (IsNeedSubscription.Value == 0 && iApprovePassStatus == 2 && !IsSimpleBill)
                            Owner.UnApprove(o, VersionId, DetailId);

                        // Auto-completion runs whenever a header row was found, whichever branches
                        // were taken above.
                        Owner.BillAutoComplete(o, DetailId);
                    }
                }
                finally
                {
                    if (dt != null) { dt.Dispose(); }
                }
                //对订单是否可用进行刷新
                Owner.mBLLAutoFlesh.StartReFlesh(o, DetailId, default(t_BigID), new t_Status((byte)0));
            }
        }

        /// <summary>
        /// Groups an invoice id, the execution arguments and the owning header object so they
        /// travel together as one value.
        /// </summary>
        private sealed class InvoiceCallbackArgs
        {
            public t_BigID invoiceNo;
            public DALExecuteArgs executeArgs;
            public BLLSMInvoiceHeader owner;
        }

        private sealed partial class InvoiceDetailInsertState
        {
            public t_nDesc InvoiceDesc;
            public t_Status HeaderStatus;
            public t_DTSmall HeaderDate;
            public t_Status ApprovalStatus;
            public t_BigID CustomerId;
            public t_BigID SalesRepId;
            public t_nUser OperatorUser;
            public t_BigID ContractId;
            public t_DTSmall CreatedDate;
            public t_BigDesc Remarks;
            public t_nDesc ReferenceNo;
            public t_BigID ProjectId;
            public t_nDesc ShipToName;
            public t_nDesc BillToName;
            public t_nDesc ContactName;
            public t_DTSmall ModifiedDate;
            public t_nText FooterText;
            public t_nDesc AddressLine;
            public t_Status StateStatus;
            public t_nDesc CarrierName;
            public t_Status ClosingStatus;
            /// <summary>
            /// Carries the detail lines alongside the header values above.
            /// </summary>
            public DataTable DetailRows;
            /// <summary>
            /// Links to the callback bundle rather than to the header object itself. The header is
            /// reached through that bundle's owner field.
            /// </summary>
            public BLLSMInvoiceHeader.InvoiceCallbackArgs Owner;
        }
    }
}
