/*
 * Nested helper classes of BLLSMInvoiceHeader each carry the values for one invoice state change
 * in public fields and then run a fixed sequence of calls on the owning object and its members,
 * all with the same DALExecuteArgs. UnApprovalContext reverses an approval, ApproveFlow submits
 * and codes an invoice and may approve it, UnSubmitState reverses a submit, and AllowProduceState
 * runs the produce step for a detail. Owner must be set before any Run method is called, because
 * every step goes through it.
 */
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLSM.RegisterControl;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLPT;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLBD;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {
        #region UnApprove
        private sealed partial class UnApprovalContext
        {
            /// <summary>
            /// Reverses an approval in a fixed order: the produce step first, then the header, then
            /// the credit, then the submit, and finally the auto-complete check.
            /// </summary>
            internal void RunUnapprove(DALExecuteArgs o)
            {
                // Only status 4 together with manager permission takes UnAllowProduce. Status 4
                // without that permission goes to the else branch but still reaches UnSubmit
                // further down.
                if (Status.Value == 4 && PermissionControl.App_PMCManager)
                {
                    Owner.UnAllowProduce(o, InvoiceNo, HeaderId);
                }
                else
                {
                    Owner.mSMInvoiceHeader.UnSuperAllowProduce2(o, HeaderId);//合格入库无条件退回
                }

                Owner.mSMInvoiceHeader.SMInvoiceHeader_UnApprove(o, HeaderId);

                // A CreditId of zero means there is no credit to reverse, so the amount is not
                // restored.
                if (CreditId.Value != 0)
                {
                    Owner.mSMInvoiceHeader.UnApprove(o, HeaderId, Amount, CreditId);
                }

                if (Status.Value == 4)
                {
                    Owner.UnSubmit(o, InvoiceNo, HeaderId);
                }

                Owner.BillAutoComplete(o, HeaderId);
            }
        }
        #endregion
        #region 成品入库单Submit
        /// <summary>
        /// The caller fills the input fields. RunApprove then writes ResultTable, NoteDesc and
        /// CodingFlag while it runs.
        /// </summary>
        private sealed class ApproveFlow
        {
            public t_BigID InvoiceId;
            public t_DTSmall ProduceDate;
            public t_Table ResultTable;
            public t_ID BillCodingId;
            public t_Table CodingTable;
            public t_Desc BillName;
            public t_nDesc NoteDesc;
            public t_Bool CodingFlag;
            public t_BigID SubmitVersionId;
            public t_Amount TotalAmount;
            public t_nDesc Remark;
            public t_Status ApproveStatus;
            public t_BigID ProductionId;
            public t_Bool IsCompleted;
            public t_nDesc ApprovalStateText;
            public BLLSMInvoiceHeader Owner;

            internal void RunApprove(DALExecuteArgs o)
            {
                Owner.mSMInvoiceHeader.SMInvoiceHeader_Submit(o, InvoiceId, ProduceDate);
                ResultTable.SetValueWithObject(Owner.mSMInvoiceHeader.GetSMInvoiceHeaderFew(o, InvoiceId));
                // ResultTable was just filled with the header read back after the submit, and it
                // is passed in here. NoteDesc is passed by ref, and the value it receives is
                // written back as the bill coding below. That is why this call must come before
                // UpdateBillCoding_New.
                Owner.mBDBillCodingRule.CreateBillCoding_New(o, new t_BigID((long?)BillCodingId.Value), InvoiceId, CodingTable, ResultTable, BillName, ref NoteDesc, new t_Bool((byte?)0), out CodingFlag);

                // A zero SubmitVersionId skips the versioned submit of TotalAmount.
                if (SubmitVersionId.Value != 0)
                {
                    Owner.mSMInvoiceHeader.Submit(o, InvoiceId, TotalAmount, SubmitVersionId);
                }

                t_Desc tname = new t_Desc("InvoiceName");
                Owner.mBDBill.UpdateBillCoding_New(o, new t_nDesc(NoteDesc.Value), BillName, InvoiceId, Remark, tname);

                Owner.mSMInvoiceHeader.SuperBillVersionDone1(o, InvoiceId);
                Owner.mSMInvoiceHeader.SuperBillVersionDone2(o, InvoiceId);

                Owner.mIBLLSMInvoiceDetail.MakeDetailCoding(o, InvoiceId);
                OrderFollowManager.OrderFollowAction(o, CurrentActionType.ApproveBill, InvoiceId, default(t_BigID));

                Owner.mSMInvoiceHeader.SetLimitTime(o, InvoiceId);

                // This check and the ApprovalStateText check are independent, so both blocks can
                // run in one call. With status 4, IsCompleted 0 and text "1", AllowProduce still
                // runs through the second block.
                if (ApproveStatus.Value == 4)
                {
                    Owner.Approve(o, ProductionId, InvoiceId, ProduceDate);
                    if (IsCompleted.Value != 0)
                    {
                        Owner.AllowProduce(o, ProductionId, InvoiceId, ProduceDate);
                    }
                }

                if (ApprovalStateText.Value == "1")
                {
                    Owner.Approve(o, ProductionId, InvoiceId, ProduceDate);
                    Owner.AllowProduce(o, ProductionId, InvoiceId, ProduceDate);
                }
            }
        }
        #endregion
        #region 成品入库单UnSubmit
        private sealed class UnSubmitState
        {
            public t_nDesc ApprovalState;
            public t_BigID InvoiceNo;
            public BLLSMInvoiceHeader Owner;

            /// <summary>
            /// With multi-approve on, ApprovalState picks how many version levels to undo. "0"
            /// undoes levels 2 and 1, "1" undoes only level 2, and any other value only unsubmits
            /// the header. With multi-approve off, both UnSuperBillVersionDone steps run instead.
            /// </summary>
            internal void RunUnverify(DALExecuteArgs o)
            {
                if (PermissionControl.App_MultiApprove)
                {
                    if (ApprovalState.Value == "0")
                    {
                        Owner.mSMInvoiceHeader.SMInvoiceHeader_UnSubmit(o, InvoiceNo);
                        Owner.UnVersionDoneBill(o, InvoiceNo, new t_Status((byte?)2));
                        Owner.UnVersionDoneBill(o, InvoiceNo, new t_Status((byte?)1));
                    }
                    else if (ApprovalState.Value == "1")
                    {
                        Owner.mSMInvoiceHeader.SMInvoiceHeader_UnSubmit(o, InvoiceNo);
                        Owner.UnVersionDoneBill(o, InvoiceNo, new t_Status((byte?)2));
                    }
                    else
                    {
                        Owner.mSMInvoiceHeader.SMInvoiceHeader_UnSubmit(o, InvoiceNo);
                    }
                }
                else
                {
                    Owner.mSMInvoiceHeader.SMInvoiceHeader_UnSubmit(o, InvoiceNo);
                    Owner.mSMInvoiceHeader.UnSuperBillVersionDone1(o, InvoiceNo);
                    Owner.mSMInvoiceHeader.UnSuperBillVersionDone2(o, InvoiceNo);
                }

                // This runs on every branch and reverses the SetLimitTime call made during
                // approval.
                Owner.mSMInvoiceHeader.ReSetLimitTime(o, InvoiceNo);//设置解锁期限
            }
        }
        #endregion
        #region 成品入库单UnAllowProduce
        private sealed class AllowProduceState
        {
            public t_BigID InvoiceNo;
            public t_BigID InvoiceDetailId;
            public t_DTSmall ProduceDate;
            public BLLSMInvoiceHeader Owner;

            /// <summary>
            /// The produce step runs first, and then production dates are planned for the same
            /// detail. BillAutoComplete receives InvoiceDetailId here, not InvoiceNo.
            /// </summary>
            internal void RunAutoComplete(DALExecuteArgs o)
            {
                Owner.AllowProduce_UnTran(o, InvoiceNo, InvoiceDetailId, ProduceDate);
                // The production-process object is obtained through BLLHelper's lookup event and
                // cast to IBLLPTProductionProcess.
                IBLLPTProductionProcess bllptpp = (IBLLPTProductionProcess)BLLHelper.RaiseGetBLLObjectEvent(1012300);
                bllptpp.AutoPlanPruduceDate(o, InvoiceDetailId);
                Owner.BillAutoComplete(o, InvoiceDetailId);
            }
        }
        #endregion
        private sealed partial class ApproveInvoiceState
        {
            /// <summary>
            /// This class only carries state, with no logic of its own. Owner gives it access to
            /// the invoice header's data members.
            /// </summary>
            public DataTable ResultData;
            public t_BigID InvoiceId;
            public t_Status Status;
            public t_BigID DetailId;
            public t_BigID VersionId;
            public BLLSMInvoiceHeader Owner;
        }
    }
}
