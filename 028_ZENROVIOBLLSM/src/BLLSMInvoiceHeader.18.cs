/*
 * Nested helper types for the invoice header business object, each holding data for one operation.
 * DetailBuffer is a set of static shims that cast plain objects to DataTable, row collections,
 * enumerators, rows, IDisposable and the header DAL, so calling code can walk table rows and
 * convert column values. The context and state classes hold an invoice id, status or flag values
 * and an Owner reference back to the enclosing BLLSMInvoiceHeader. Their single method takes a
 * DALExecuteArgs and calls the owner's DAL members or its own approve and submit methods in a
 * fixed order. ImportSession only holds fields and has no behavior.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryBD;


namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceHeader :
      ZENROVIO.BLLCommon.BLLObjectBase, IBLLSMInvoiceHeader
    {
        private sealed partial class DetailBuffer
        {
            /// <summary>
            /// Throws InvalidCastException when the argument is not a DataTable; the returned row
            /// collection can be passed straight to GetEnumerator6.
            /// </summary>
            internal static object GetRows(object table)
            {
                return ((DataTable)table).Rows;
            }

            /// <summary>
            /// DataRowCollection derives from InternalDataCollectionBase, so the result of GetRows
            /// fits here; walk the enumerator with MoveNext6 before each GetCurrent call.
            /// </summary>
            internal static object GetEnumerator6(object collection)
            {
                return ((InternalDataCollectionBase)collection).GetEnumerator();
            }

            internal static object GetCurrent(object enumerator)
            {
                return ((IEnumerator)enumerator).Current;
            }

            /// <summary>
            /// Looks the column up by name, so an unknown column throws; an empty cell comes back
            /// as DBNull.Value, not null.
            /// </summary>
            internal static object GetFieldValue(object row, object columnName)
            {
                return ((DataRow)row)[(string)columnName];
            }

            /// <summary>
            /// Convert.ToInt64 returns 0 for null but throws on DBNull.Value, so a raw
            /// GetFieldValue result from an empty cell fails here.
            /// </summary>
            internal static long ConvertToLong(object value)
            {
                return Convert.ToInt64(value);
            }

            internal static int ConvertToInt(object value)
            {
                return Convert.ToInt32(value);
            }

            /// <summary>
            /// Passes the arguments straight through to the DAL after casting dal and args.
            /// </summary>
            internal static void UpdateInvoiceHeaderInStockDesc(object dal, object args, t_BigID invoiceId, t_BigDesc description)
            {
                ((IDALSMInvoiceHeader)dal).UpdateEXInvoiceHeaderInStockDesc((DALExecuteArgs)args, invoiceId, description);
            }

            internal static bool MoveNext6(object enumerator)
            {
                return ((IEnumerator)enumerator).MoveNext();
            }

            /// <summary>
            /// Throws InvalidCastException if the value does not implement IDisposable.
            /// </summary>
            internal static void DisposeObject(object value)
            {
                ((IDisposable)value).Dispose();
            }
        }

        private sealed class ImportSession
        {
            public t_ID HeaderId;
            public t_ID DetailId;
            public t_ID BillId;
            public t_ID VersionId;
            public t_ID ParentId;
            public t_ID OwnerId;
            public t_ID TargetId;
            public IBLLSMInvoiceDetailSN DetailSnService;
            public t_BigID HeaderBigId;
            public t_BigDesc Description;
            public BLLSMInvoiceHeader Owner;
        }

        private sealed class SuperBillVersionState
        {
            public t_Status Status;
            public t_BigID InvoiceId;
            public BLLSMInvoiceHeader Owner;

            /// <summary>
            /// Status 1 and 2 each select their own DAL call; any other value does nothing.
            /// </summary>
            internal void ApplySuperBillVersion(DALExecuteArgs args)
            {
                if (Status.Value == 1)
                {
                    Owner.mSMInvoiceHeader.SuperBillVersionDone1(args, InvoiceId);
                }
                else if (Status.Value == 2)
                {
                    Owner.mSMInvoiceHeader.SuperBillVersionDone2(args, InvoiceId);
                }
            }
        }

        private sealed class BillVersionSyncState
        {
            public t_Status Status;
            public t_BigID InvoiceId;
            public DataTable LoadedTable;
            public t_Status BillVersionStatus;
            public t_Status VersionStatus;
            public BLLSMInvoiceHeader Owner;

            /// <summary>
            /// Undoes the selected version step first and only then reloads the header, so the
            /// flags read below show the state after the undo.
            /// </summary>
            internal void SyncBillVersionDone(DALExecuteArgs args)
            {
                if (Status.Value == 1)
                {
                    Owner.mSMInvoiceHeader.UnSuperBillVersionDone1(args, InvoiceId);
                }
                else if (Status.Value == 2)
                {
                    Owner.mSMInvoiceHeader.UnSuperBillVersionDone2(args, InvoiceId);
                }

                // The using block disposes the loaded table, but the LoadedTable field keeps the
                // reference afterwards. Only the first row is used.
                using (LoadedTable = (DataTable)Owner.mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, InvoiceId))
                {
                    if (LoadedTable.Rows.Count > 0)
                    {
                        DataRow row = LoadedTable.Rows[0];
                        // Defaults to "0" so that a null or blank BillVersionDone reaches
                        // Convert.ToInt32 as 0. For example, "1 " is trimmed to "1" and gives 1.
                        string billVersionDoneText = "0";
                        if (row["BillVersionDone"] != DBNull.Value && row["BillVersionDone"].ToString().TrimEnd() != "")
                        {
                            billVersionDoneText = row["BillVersionDone"].ToString().TrimEnd();
                        }
                        int billVersionDone = Convert.ToInt32(billVersionDoneText);

                        BillVersionStatus.SetValueWithObject(row["BillVersionDone1"]);
                        VersionStatus.SetValueWithObject(row["BillVersionDone2"]);
                        BillVersionStatus.IsNullToZero();
                        VersionStatus.IsNullToZero();

                        // Unsubmits when the bill is marked done overall but either step flag is
                        // 0. For example, Done1 = 1, Done2 = 0 and BillVersionDone = 1 leads to an
                        // unsubmit.
                        if ((BillVersionStatus.Value == 0 || VersionStatus.Value == 0) && billVersionDone == 1)
                        {
                            Owner.mSMInvoiceHeader.SMInvoiceHeader_UnSubmit(args, InvoiceId);
                        }
                    }
                }
            }
        }

        private sealed class MultiApproveContext
        {
            public t_Bool SubmitFlag;
            public t_Bool VersionDone1Flag;
            public t_Bool VersionDone2Flag;
            public t_BigID InvoiceId;
            public BLLSMInvoiceHeader Owner;

            internal void ProcessVersionDone(DALExecuteArgs args)
            {
                // The three flags are checked one after another, so any combination can fire, in
                // the order step 1, step 2, then submit.
                bool submit = Convert.ToBoolean(SubmitFlag.Value);
                bool versionDone1 = Convert.ToBoolean(VersionDone1Flag.Value);
                bool versionDone2 = Convert.ToBoolean(VersionDone2Flag.Value);

                if (submit)
                {
                    Owner.VersionDoneBill(args, InvoiceId, new t_Status((byte)1));
                }
                if (versionDone1)
                {
                    Owner.VersionDoneBill(args, InvoiceId, new t_Status((byte)2));
                }
                if (versionDone2)
                {
                    // Submits with a default first id and the current local time.
                    Owner.Submit(args, default(t_BigID), InvoiceId, new t_DTSmall(DateTime.Now));
                }
            }
        }

        private sealed class MultiUnApproveContext
        {
            public t_Bool SubmitFlag;
            public t_Bool DoneFlag1;
            public t_Bool DoneFlag2;
            public t_BigID InvoiceId;
            public BLLSMInvoiceHeader Owner;

            /// <summary>
            /// Undoes in reverse order: DoneFlag2 unsubmits, DoneFlag1 clears status 2 and
            /// SubmitFlag clears status 1. This matches how MultiApproveContext maps its flags.
            /// </summary>
            internal void UndoInvoiceState(DALExecuteArgs args)
            {
                bool submit = Convert.ToBoolean(SubmitFlag.Value);
                bool done1 = Convert.ToBoolean(DoneFlag1.Value);

                if (Convert.ToBoolean(DoneFlag2.Value))
                {
                    Owner.UnSubmit(args, default(t_BigID), InvoiceId);
                }
                if (done1)
                {
                    Owner.UnVersionDoneBill(args, InvoiceId, new t_Status((byte)2));
                }
                if (submit)
                {
                    Owner.UnVersionDoneBill(args, InvoiceId, new t_Status((byte)1));
                }
            }
        }

        private sealed class Approve4CMContext
        {
            public t_Desc Description;
            public t_BigID InvoiceId;
            public t_nDesc Note;
            public BLLSMInvoiceHeader Owner;

            internal void ApproveBills(DALExecuteArgs args)
            {
                // Versions the bill through the BD service first, then approves the header and
                // then the detail rows, all with the same args.
                Owner.mBDBill.Bill_Version4CM(args, Description, InvoiceId, Note);
                Owner.mSMInvoiceHeader.Approve4CM(args, InvoiceId);
                Owner.mSMInvoiceDetail.Approve4CM(args, InvoiceId);
            }
        }

        private sealed partial class DescriptionContext
        {
            public t_BigID InvoiceId;
            public t_Desc BillDescription;
            public t_nDesc BillNote;
            public BLLSMInvoiceHeader Owner;
        }
    }
}
