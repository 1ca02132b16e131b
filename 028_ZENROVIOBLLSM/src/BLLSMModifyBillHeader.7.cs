/*
 * Nested helper classes each hold the inputs for one step of a bill-modification workflow (begin,
 * cancel and restore, apply, withdraw apply, approve) and run that step's data-access calls in a
 * fixed order against one DALExecuteArgs. Callers fill the public fields first, including a shared
 * context object that carries the repositories and keys, and then call the Execute or Run method.
 * The steps move the detail's modify status between 0, 1 and 2: 1 when a modification begins or an
 * apply is withdrawn, 2 when it is applied, and 0 once it is cancelled and restored.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMModifyBillHeader : BLLObjectBase, IBLLSMModifyBillHeader
    {
        private sealed partial class BeginModifyState
        {
            internal void Execute(DALExecuteArgs args)
            {
                // Insert supplies the new DetailId through its out parameter, so the history copy
                // and the status change below must run after it.
                HeaderModifier.Insert(args, HeaderId, out DetailId);
                HistoryAccess.InsertSourceDetail(args, HeaderId, DetailId);
                // Status 1 is written together with the new DetailId, which links the detail to
                // its open modification.
                DetailAccess.ChangeModifyStatus(args, HeaderId, new t_Status((byte?)1), DetailId);
            }
        }

        /// <summary>
        /// Shared keys and repositories read by ModifyDetailInfo.RunResume through its Context
        /// field.
        /// </summary>
        private sealed class CancelModifyState
        {
            public IDALSMInvoiceDetailHistory HistoryRepository;
            public t_BigID HeaderKey;
            public t_BigID InvoiceId;
            public DataTable DetailSerialTable;
            public IDALSMInvoiceDetail DetailRepository;
            public BLLSMModifyBillHeader HeaderRepository;
        }

        private sealed class ModifyDetailInfo
        {
            public long HeaderKeyValue;
            public long DetailKeyValue;
            /// <summary>
            /// Only the values 40 and 30 also restore the door parameters and door pictures in
            /// RunResume.
            /// </summary>
            public int ResumeMode;
            public long DoorKeyValue;
            public CancelModifyState Context;

            /// <summary>
            /// 恢复。
            /// </summary>
            /// <param name="args"></param>
            internal void RunResume(DALExecuteArgs args)
            {
                IDALSMInvoiceDetailHistory iDALSMInvoiceDetailHistory = Context.HistoryRepository;
                // The resume calls below take HeaderKeyValue and DetailKeyValue from this object,
                // but the serial-number, door and detail restores take their keys from Context.
                iDALSMInvoiceDetailHistory.ResumeBOMParmValue(args, new t_BigID(HeaderKeyValue), new t_BigID(DetailKeyValue));

                using (DataTable doorparmValue = (DataTable)iDALSMInvoiceDetailHistory.GetHistoryParmValueFew(args, new t_BigID(HeaderKeyValue)))
                {
                    // Each history row writes its saved value back into the column named by
                    // ColumnName, using DoorParmDBType as the column's type; trailing spaces are
                    // trimmed from the value first.
                    foreach (DataRow row in doorparmValue.Rows)
                    {
                        t_BigID doorparmValueID = new t_BigID(Convert.ToInt64(row["BOMDoorParmID"]));
                        t_Status doorparmDBType = new t_Status((object)Convert.ToInt16(row["DoorParmDBType"]));
                        t_nDesc parmValue = new t_nDesc(row["BOMDoorParmValue"].ToString().TrimEnd());
                        t_nDesc columnName = new t_nDesc(row["ColumnName"]);
                        t_nDesc parmcodeContent = new t_nDesc(row["ParmCodeContent"].ToString().TrimEnd());

                        iDALSMInvoiceDetailHistory.MMBOMHeaderParmColumnValue_Update(args, new t_BigID(DetailKeyValue), doorparmDBType, columnName, parmValue);
                    }
                }

                // The saved parameter values are deleted only after the loop has copied them back.
                iDALSMInvoiceDetailHistory.DeleteHistoryBOMParmValue(args, new t_BigID(HeaderKeyValue));

                iDALSMInvoiceDetailHistory.ResumeDetailCustomer(args, new t_BigID(HeaderKeyValue), new t_BigID(DetailKeyValue));

                //恢复客户收货单标签。
                DataTable invoiceDetailSN = (DataTable)iDALSMInvoiceDetailHistory.GetHistoryDetailSN(args, Context.HeaderKey);
                // The serial-number rows are read from history first and then passed in to be
                // restored.
                iDALSMInvoiceDetailHistory.ResumeDetailSN(args, Context.InvoiceId, Context.HeaderKey, invoiceDetailSN);

                // For example, ResumeMode 20 skips the whole block, so purchased door parameters
                // stay as they are.
                if (ResumeMode == 40 || ResumeMode == 30)
                {
                    iDALSMInvoiceDetailHistory.ResumeWPDoorPicture(args, Context.InvoiceId, Context.HeaderKey);

                    //删除所有采购门扇参数。
                    iDALSMInvoiceDetailHistory.DeleleAllWPDoorByInvoice(args, Context.InvoiceId, new t_BigID(DoorKeyValue));

                    //恢复客户收货单行项目门扇参数
                    iDALSMInvoiceDetailHistory.ResumeAllWPDoor(args, Context.HeaderKey, Context.InvoiceId);
                }

                //恢复客户收货单行项目。
                iDALSMInvoiceDetailHistory.ResumeInvoiceDetail(args, Context.InvoiceId, Context.HeaderKey, Context.DetailSerialTable);

                // The modification header is deleted only after every history restore above has
                // run.
                Context.HeaderRepository.Delete(args, Context.HeaderKey);

                // Status 0 with an empty id clears the link between the detail and the
                // modification.
                Context.DetailRepository.ChangeModifyStatus(args, Context.InvoiceId, new t_Status((byte?)0), default(t_BigID));
            }
        }

        private sealed class ApplyModifyContext
        {
            public t_BigID HeaderId;
            public DALExecuteArgs ExecuteArgs;
            public IDALSMInvoiceDetail DetailRepository;
            public t_BigID DetailId;
            public t_nDesc DiffDescription;
            public BLLSMModifyBillHeader HeaderModifier;
        }

        private sealed class ApplyModifyDetail
        {
            public t_BigID HeaderId;
            public t_Bool ApplyFlag;
            public t_Bool ResetFlag;
            public t_Bool SaveFlag;
            public ApplyModifyContext Context;

            /// <summary>
            /// 变更单申请。
            /// </summary>
            /// <param name="args"></param>
            internal void RunApply(DALExecuteArgs args)
            {
                //将变更单的状态修改为已申请
                Context.HeaderModifier.ChangeModifyStatusToApply(args, Context.HeaderId, HeaderId, new t_nUser(Context.ExecuteArgs.LoginName), ApplyFlag, ResetFlag, SaveFlag);

                // Status 2 marks the detail as applied. It is keyed by Context.DetailId, while the
                // header calls use HeaderId.
                Context.DetailRepository.ChangeModifyStatus(args, Context.DetailId, new t_Status((byte?)2), default(t_BigID));

                //修改变更原因、客户变更原因
                Context.HeaderModifier.SaveDiffValue(args, HeaderId, Context.DiffDescription);
            }
        }

        private sealed class CancelApplyScope
        {
            public t_BigID HeaderId;
            public ApplyModifyContext2 Context;

            /// <summary>
            /// Withdraws an apply by setting both the header and the detail back to status 1, the
            /// same value used when a modification begins.
            /// </summary>
            internal void RunComplete(DALExecuteArgs args)
            {
                Context.HeaderModifier.ChangeModifyStatus(args, HeaderId, new t_Status((byte?)1));
                Context.DetailRepository.ChangeModifyStatus(args, Context.DetailId, new t_Status((byte?)1), default(t_BigID));
            }
        }

        private sealed class ApplyModifyContext2
        {
            public IDALSMInvoiceDetail DetailRepository;
            public t_BigID DetailId;
            public BLLSMModifyBillHeader HeaderModifier;
        }

        private sealed class ApprovalContext
        {
            public DataTable RowsTable;
            public t_BigID HeaderId;
            public t_BigID SourceBillId;
            public t_nDesc ParmCode;
            public t_nDesc ParmContent;
            public t_nDesc ColumnName;
            public t_nDesc DbTypeName;
            public t_Bool ApproveFlag;
            public t_Status ApproveStatus;
            public BLLSMModifyBillHeader Owner;

            /// <summary>
            /// 变更单批准。
            /// </summary>
            /// <param name="args"></param>
            internal void RunApprove(DALExecuteArgs args)
            {
                // With no rows there is no approval and no notice, so an empty table leaves the
                // bill unchanged.
                if (RowsTable.Rows.Count > 0)
                {
                    Owner.mSMModifyBillHeader.Approve(args, HeaderId, SourceBillId, ParmCode, ParmContent, ColumnName, DbTypeName, ApproveFlag, ApproveStatus);

                    // The notice is composed after Approve, using the same header, status and flag
                    // that were passed to it.
                    Owner.ComposeApprovalNotice(args, HeaderId, ApproveStatus, ApplyStage.Approve, ApproveFlag);
                }
            }
        }
    }
}
