/*
 * Holds two nested helper types of the partial invoice-detail business class. DetailRowProcessor
 * goes through a table of invoice details one row at a time. For each row it reads the
 * InvoiceDetailID, calls the owner's bill-modify check, calls UnOutStock under BillId, and calls
 * StartReFlesh. When every row is done it calls BillAutoComplete once with AutoCompleteId, then
 * disposes the table. DetailState is a set of public fields with no logic here, plus a reference
 * back to the owning instance.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLSM.IBLLSMInvoiceDetail
    {
        /// <summary>
        /// Set all four fields before calling ProcessDetails. Every step goes through components
        /// reached via Owner, so a null Owner fails on the first row.
        /// </summary>
        private sealed class DetailRowProcessor
        {
            /// <summary>
            /// The table is disposed when ProcessDetails returns, so the caller must not use it
            /// afterwards.
            /// </summary>
            public System.Data.DataTable DetailTable;
            public CYSAREX.DWPUB.BLL.t_BigID BillId;
            public CYSAREX.DWPUB.BLL.t_BigID AutoCompleteId;
            public BLLSMInvoiceDetail Owner;

            /// <summary>
            /// The same args instance is passed to every call, so all the per-row work and the
            /// final auto-complete share it.
            /// </summary>
            internal void ProcessDetails(ZENROVIO.DALProfile.DALExecuteArgs args)
            {
                // The using block disposes DetailTable even when a call inside throws. In that
                // case the remaining rows and BillAutoComplete are skipped.
                using (DetailTable)
                {
                    int count = DetailTable.Rows.Count;
                    for (int i = 0; i < count; i++)
                    {
                        System.Data.DataRow row = DetailTable.Rows[i];
                        CYSAREX.DWPUB.BLL.t_BigID detailId = default(CYSAREX.DWPUB.BLL.t_BigID);
                        // Convert.ToInt64 throws when the cell holds DBNull. Indexing a table that
                        // has no InvoiceDetailID column also throws.
                        detailId.Value = new System.Nullable<long>(System.Convert.ToInt64(row["InvoiceDetailID"]));
                        // For each detail, this check runs before the UnOutStock and StartReFlesh
                        // calls on that same detail.
                        Owner.mIBLLSMModifyBillHeader.VerifyBillIsModify(args, detailId);
                        Owner.mSMInvoiceDetail.UnOutStock(args, BillId, detailId);
                        // Passes an empty t_BigID as the first ID, the current detail ID as the
                        // second, and a status of 0.
                        Owner.mBLLAutoFlesh.StartReFlesh(args, default(CYSAREX.DWPUB.BLL.t_BigID), detailId, new CYSAREX.DWPUB.BLL.t_Status(new System.Nullable<byte>((byte)0)));
                    }
                    // Runs once after the loop, not once per row. It also runs when the table has
                    // no rows.
                    Owner.BillAutoComplete(args, AutoCompleteId);
                }
            }
        }

        private sealed partial class DetailState
        {
            /// <summary>
            /// None of these fields is set or read in the code here. Each keeps its type's default
            /// value until it is assigned.
            /// </summary>
            public CYSAREX.DWPUB.BLL.t_Bool BoolFlag1;
            public CYSAREX.DWPUB.BLL.t_BigID BigId1;
            public CYSAREX.DWPUB.BLL.t_BigID BigId2;
            public CYSAREX.DWPUB.BLL.t_nUser UserId;
            public CYSAREX.DWPUB.BLL.t_BigID BigId3;
            public CYSAREX.DWPUB.BLL.t_BigID BigId4;
            public CYSAREX.DWPUB.BLL.t_Qty Qty1;
            public CYSAREX.DWPUB.BLL.t_Qty Qty2;
            public CYSAREX.DWPUB.BLL.t_Qty Qty3;
            public CYSAREX.DWPUB.BLL.t_nDesc Desc1;
            public CYSAREX.DWPUB.BLL.t_nDesc Desc2;
            public CYSAREX.DWPUB.BLL.t_nDesc Desc3;
            public CYSAREX.DWPUB.BLL.t_nDesc Desc4;
            public CYSAREX.DWPUB.BLL.t_nDesc Desc5;
            public CYSAREX.DWPUB.BLL.t_Qty Qty4;
            public CYSAREX.DWPUB.BLL.t_Qty Qty5;
            public CYSAREX.DWPUB.BLL.t_Table Table1;
            public CYSAREX.DWPUB.BLL.t_Bool BoolFlag2;
            public CYSAREX.DWPUB.BLL.t_Status Status1;
            public CYSAREX.DWPUB.BLL.t_Qty Qty6;
            public CYSAREX.DWPUB.BLL.t_Float Float1;
            public CYSAREX.DWPUB.BLL.t_BigID BigId5;
            public CYSAREX.DWPUB.BLL.t_BigID BigId6;
            public CYSAREX.DWPUB.BLL.t_Price Price1;
            public CYSAREX.DWPUB.BLL.t_Price Price2;
            public CYSAREX.DWPUB.BLL.t_Float Float2;
            public CYSAREX.DWPUB.BLL.t_Price Price3;
            public CYSAREX.DWPUB.BLL.t_Price Price4;
            public CYSAREX.DWPUB.BLL.t_Amount Amount1;
            public CYSAREX.DWPUB.BLL.t_Qty Qty7;
            public CYSAREX.DWPUB.BLL.t_Price Price5;
            public CYSAREX.DWPUB.BLL.t_Amount Amount2;
            public CYSAREX.DWPUB.BLL.t_Amount Amount3;
            public CYSAREX.DWPUB.BLL.t_Price Price6;
            public CYSAREX.DWPUB.BLL.t_BigID BigId7;
            public CYSAREX.DWPUB.BLL.t_BigID BigId8;
            public CYSAREX.DWPUB.BLL.t_BigDesc BigDesc1;
            public CYSAREX.DWPUB.BLL.t_BigDesc BigDesc2;
            public CYSAREX.DWPUB.BLL.t_Bool BoolFlag3;
            public System.String Text;
            public CYSAREX.DWPUB.BLL.t_Qty Qty8;
            public CYSAREX.DWPUB.BLL.t_Desc Desc6;
            public CYSAREX.DWPUB.BLL.t_nDesc Desc7;
            public CYSAREX.DWPUB.BLL.t_Status Status2;
            public CYSAREX.DWPUB.BLL.t_BigID BigId9;
            public CYSAREX.DWPUB.BLL.t_ID Id1;
            public CYSAREX.DWPUB.BLL.t_BigID BigId10;
            public CYSAREX.DWPUB.BLL.t_nDesc Desc8;
            public System.Data.DataTable DataTable1;
            public CYSAREX.DWPUB.BLL.t_BigID BigId11;
            public CYSAREX.DWPUB.BLL.t_Table Table2;
            public CYSAREX.DWPUB.BLL.t_Table Table3;
            public CYSAREX.DWPUB.BLL.t_Desc Desc9;
            public CYSAREX.DWPUB.BLL.t_ID Id2;
            public CYSAREX.DWPUB.BLL.t_Desc Desc10;
            public CYSAREX.DWPUB.BLL.t_nDesc Desc11;
            public CYSAREX.DWPUB.BLL.t_Status Status3;
            public CYSAREX.DWPUB.BLL.t_BigID BigId12;
            public CYSAREX.DWPUB.BLL.t_nDesc Desc12;
            public System.Collections.Generic.Dictionary<System.Int32, System.Data.DataTable> TablesByKey;
            public CYSAREX.DWPUB.BLL.t_BigID BigId13;
            public System.Data.DataTable DataTable2;
            public CYSAREX.DWPUB.BLL.t_BigID BigId14;
            public CYSAREX.DWPUB.BLL.t_BigID BigId15;
            /// <summary>
            /// Back reference to the owning BLLSMInvoiceDetail instance.
            /// </summary>
            public BLLSMInvoiceDetail Owner;
        }
    }
}
