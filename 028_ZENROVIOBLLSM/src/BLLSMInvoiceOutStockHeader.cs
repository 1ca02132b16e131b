/*
 * Business-layer operations for outbound-stock headers linked to invoices: create, update, delete,
 * submit and unsubmit. The constructor fills the shared data-access and business-object fields
 * that every operation reads. Insert, Delete, Submit and UnSubmit follow one pattern: fill a small
 * args object, check the header's current state, load its detail rows into that object, then pass
 * one of its methods to ExecuteInTransaction so all writes commit or roll back together. Status
 * checks read the BillVersionDone and ApproveStatus columns, and a null or blank value counts as
 * 0.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLSN;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSBBase;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceOutStockHeader : BLLObjectBase
    {
        /// <summary>
        /// Data-access and business-object references filled once by the constructor; the
        /// operations below and the helper args objects (through Owner = this) work through these
        /// public fields.
        /// </summary>
        public IDALSMInvoiceOutStockHeader mSMInvoiceOutStockHeader;
        public IDALSMInvoiceOutStockDetail mSMInvoiceOutStockDetail;
        public IDALSMInvoiceOutStockDetailSN mSMInvoiceOutStockDetailSN;
        public IDALSMInvoiceDetail mSMInvoiceDetail;
        public IDALSMInvoiceHeader mSMInvoiceHeader;
        public IBLLBDBill mBDBill;
        public IBLLBDBillCoding mBDBillCoding;
        public IBLLSBPermissionCustomerData mSBPermissionCustomerData;
        public IBLLBDBillCodingRule mBDBillCodingRule;
        public IBLLBDNCode mIBLLBDNCode;
        public IDALSMInvoiceOutStockHeaderWithCustomer mSMInvoiceOutStockHeaderWithCustomer;
        public IDALSMInvoiceDetailEX mSMInvoiceDetailEX;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BLLSMInvoiceOutStockHeader()
        {
            // The Create*Dal calls return objects that are cast to the matching interfaces here; a
            // cast that does not match throws InvalidCastException while the object is being
            // built.
            mSMInvoiceOutStockHeader = (IDALSMInvoiceOutStockHeader)CreateOutStockHeaderDal();
            mSMInvoiceOutStockDetail = (IDALSMInvoiceOutStockDetail)CreateOutStockDetailDal();
            mSMInvoiceOutStockDetailSN = (IDALSMInvoiceOutStockDetailSN)CreateOutStockDetailSnDal();
            mSMInvoiceDetail = (IDALSMInvoiceDetail)CreateInvoiceDetailDal();
            mSMInvoiceHeader = (IDALSMInvoiceHeader)CreateInvoiceHeaderDal();
            // Business objects are looked up by numeric id through RaiseGetBllObject and cast to
            // the interface each field expects.
            mBDBill = (IBLLBDBill)RaiseGetBllObject(1009900);
            mBDBillCoding = (IBLLBDBillCoding)RaiseGetBllObject(39401);
            mSBPermissionCustomerData = (IBLLSBPermissionCustomerData)RaiseGetBllObject(1010700);
            mBDBillCodingRule = (IBLLBDBillCodingRule)RaiseGetBllObject(39500);
            mIBLLBDNCode = (IBLLBDNCode)RaiseGetBllObject(1001700);
            mSMInvoiceOutStockHeaderWithCustomer = (IDALSMInvoiceOutStockHeaderWithCustomer)CreateOutStockHeaderWithCustomerDal();
            mSMInvoiceDetailEX = (IDALSMInvoiceDetailEX)CreateInvoiceDetailExDal();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Maps a stored-procedure type code to the method name to run; any code not listed
            // falls through and returns the empty string.
            string SPTypeMethod = "";
            switch (iSPType)
            {
                case 1022200:
                    SPTypeMethod = "BLLSMInvoiceOutStockHeader_GenSMInvoiceOutStock";
                    break;
                case 1022201:
                    SPTypeMethod = "BLLSMInvoiceOutStockHeader_Update";
                    break;
                case 1022202:
                    SPTypeMethod = "BLLSMInvoiceOutStockHeader_Delete";
                    break;
                case 1022203:
                    SPTypeMethod = "BLLSMInvoiceOutStockHeader_Submit";
                    break;
                case 1022204:
                    SPTypeMethod = "BLLSMInvoiceOutStockHeader_UnSubmit";
                    break;
                case 1022205:
                    SPTypeMethod = "BLLSMInvoiceOutStockHeader_Approve";
                    break;
                case 1022206:
                    SPTypeMethod = "BLLSMInvoiceOutStockHeader_UnApprove";
                    break;
                case 1022207:
                    SPTypeMethod = "ClearAllowSocketBy";
                    break;
                case 1022208:
                    SPTypeMethod = "WifiBLLSMInvoiceOutStock_SNOuStock";
                    break;
                case 1022209:
                    SPTypeMethod = "WifiBLLSMInvoiceOutStock_UnSNOuStock";
                    break;
            }

            return SPTypeMethod;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args,
            t_BigID SessionID,
            out t_BigID OutStockHeaderNo,
            ref t_BigID BDBillNo,
            ref t_nDesc OutStockHeaderName,
            t_Status IsRedBill,
            t_DTSmall BillDate,
            t_BigID CustomerNCodeID,
            t_BigID InvoiceNo,
            t_nDesc Description,
            t_DTSmall OutStockPlanTime
            )
        {
            // insertArgs carries the inputs into RunInsert and, after the transaction, carries
            // back the generated header number, bill coding and bill number.
            InsertArgs insertArgs = new InsertArgs();
            insertArgs.Owner = this;
            insertArgs.SessionId = SessionID;
            insertArgs.BillType = BillDate;
            insertArgs.BillStatus = IsRedBill;
            insertArgs.CodingRuleTag = InvoiceNo;

            // The customer-data permission check runs before any write, so a user who fails it
            // stops the insert before a transaction is opened.
            VerifyPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), CustomerNCodeID, new t_Status(new byte?((byte)4)));

            OutStockHeaderNo = default(t_BigID);
            // Description is normalised from null to empty before it is stored on insertArgs.
            Description.IsNullToEmpty();
            insertArgs.Description = Description;

            insertArgs.OutStockHeaderNo = default(t_BigID);
            // The caller's OutStockHeaderName seeds the bill coding; RunInsert may replace it, and
            // the final value is copied back through the ref parameter.
            insertArgs.BillCoding = new t_nDesc(OutStockHeaderName.Value);
            insertArgs.BdBillNo = default(t_BigID);

            // A forbidden customer code throws here, also before the transaction starts.
            VerifyNCodeIsForbid(args, CustomerNCodeID);

            DBHelper.ExecInTransDelegate aDele = new DBHelper.ExecInTransDelegate(insertArgs.RunInsert);
            ExecuteInTransaction(args, aDele);

            // The out and ref values are set only after ExecuteInTransaction returns; if RunInsert
            // throws, this copy never runs.
            OutStockHeaderNo.Value = insertArgs.OutStockHeaderNo.Value;
            OutStockHeaderName.Value = insertArgs.BillCoding.Value;
            BDBillNo.Value = insertArgs.BdBillNo.Value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BLLSMInvoiceOutStockHeader_Update(DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID OutStockHeaderNo,
            t_nDesc BillCoding,
            t_DTSmall BillDate,
            t_nDesc Description,
            t_nDesc BillCode,
            t_nDesc ActualAddress,
            t_nDesc OutStockDescription,
            t_nDesc DetailedFreight
            )
        {
            // Same null-to-empty rule as Insert; the update itself is one call with no state
            // check.
            Description.IsNullToEmpty();
            UpdateOutStockHeader(mSMInvoiceOutStockHeader, args,
                OutStockHeaderNo,
                BillCoding,
                BillDate,
                Description,
                BillCode,
                ActualAddress,
                OutStockDescription,
                DetailedFreight);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BLLSMInvoiceOutStockHeader_Delete(DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID OutStockHeaderNo
            )
        {
            // HeaderId names the header to remove; SessionID is passed to Revoke as BillNo.
            DeleteArgs deleteArgs = new DeleteArgs();
            deleteArgs.Owner = this;
            deleteArgs.HeaderId = OutStockHeaderNo;
            deleteArgs.BillNo = SessionID;

            // The header row is read first so a deleted or already submitted bill is rejected
            // before any write.
            using (DataTable aDt = (DataTable)GetInvoiceOutStockHeader(mSMInvoiceOutStockHeader, args, deleteArgs.HeaderId))
            {
                if (aDt.Rows.Count <= 0)
                {
                    throw new Exception("该发货单已不存在,请检查后重新操作");
                }

                string billVersionDone = "0";
                // BillVersionDone is trimmed text; a null or blank value falls back to "0". A
                // value of "1 " becomes 1 and blocks the delete, and text that is not numeric
                // makes Convert.ToInt32 throw FormatException.
                if (aDt.Rows[0]["BillVersionDone"] != DBNull.Value && aDt.Rows[0]["BillVersionDone"].ToString().TrimEnd() != "")
                {
                    billVersionDone = aDt.Rows[0]["BillVersionDone"].ToString().TrimEnd();
                }
                // Any non-zero version state blocks deletion, not only 1.
                if (Convert.ToInt32(billVersionDone) != 0)
                {
                    throw new Exception("该发货单已提交,无法删除");
                }
            }

            // Revoke works from these detail rows, so a header with no details is refused rather
            // than deleted.
            deleteArgs.DetailRows = (DataTable)GetInvoiceOutStockDetail2(mSMInvoiceOutStockHeader, args, deleteArgs.HeaderId);
            if (deleteArgs.DetailRows.Rows.Count <= 0)
            {
                throw new Exception("找不到该订单的明细，请重新查询！");
            }

            // Revoke runs inside one transaction, so its writes are undone together if it throws.
            DBHelper.ExecInTransDelegate aDele = new DBHelper.ExecInTransDelegate(deleteArgs.Revoke);
            ExecuteInTransaction(args, aDele);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BLLSMInvoiceOutStockHeader_Submit(DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID OutStockHeaderNo
            )
        {
            SubmitArgs submitArgs = new SubmitArgs();
            submitArgs.Owner = this;
            submitArgs.BillId = SessionID;
            submitArgs.Operator = LoginName;
            submitArgs.HeaderId = OutStockHeaderNo;
            // PlanTime starts at its default and is then set from the header's BillDate.
            submitArgs.PlanTime = default(t_DTSmall);

            using (DataTable outStockDt = (DataTable)GetInvoiceOutStockHeader(mSMInvoiceOutStockHeader, args, submitArgs.HeaderId))
            {
                if (outStockDt.Rows.Count <= 0)
                {
                    throw new Exception("该发货单已不存在,请检查后重新操作");
                }

                string billVersionDoneText = "0";
                if (outStockDt.Rows[0]["BillVersionDone"] != DBNull.Value && outStockDt.Rows[0]["BillVersionDone"].ToString().TrimEnd() != "")
                {
                    billVersionDoneText = outStockDt.Rows[0]["BillVersionDone"].ToString().TrimEnd();
                }
                int BillVersionDone = Convert.ToInt32(billVersionDoneText);

                string approveStatus = "0";
                if (outStockDt.Rows[0]["ApproveStatus"] != DBNull.Value && outStockDt.Rows[0]["ApproveStatus"].ToString().TrimEnd() != "")
                {
                    approveStatus = outStockDt.Rows[0]["ApproveStatus"].ToString().TrimEnd();
                }
                // The ApproveStatus text is converted, so a non-numeric value throws
                // FormatException, but the result does not decide whether submit proceeds.
                Convert.ToInt32(approveStatus);

                // The header's BillDate is copied into PlanTime while the row is still loaded,
                // because the table is disposed when the using block ends.
                submitArgs.PlanTime.SetValueWithObject(outStockDt.Rows[0]["BillDate"]);

                // Only BillVersionDone == 1 blocks a repeat submit; 0 or any other number goes on
                // to the detail check.
                if (BillVersionDone == 1)
                {
                    throw new Exception("该发货单已提交,不能重复提交");
                }
            }

            // As in Delete, Submit needs at least one detail row.
            submitArgs.DetailRows = (DataTable)GetInvoiceOutStockDetail2(mSMInvoiceOutStockHeader, args, submitArgs.HeaderId);
            if (submitArgs.DetailRows.Rows.Count <= 0)
            {
                throw new Exception("找不到该订单的明细，请重新查询！");
            }

            // Submit runs inside one transaction, so its writes are undone together if it throws.
            DBHelper.ExecInTransDelegate aDele = new DBHelper.ExecInTransDelegate(submitArgs.Submit);
            ExecuteInTransaction(args, aDele);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BLLSMInvoiceOutStockHeader_UnSubmit(DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID OutStockHeaderNo
            )
        {
            BillDateContext billDateContext = new BillDateContext();
            billDateContext.Owner = this;
            billDateContext.BillId = SessionID;
            billDateContext.Operator = LoginName;
            billDateContext.HeaderId = OutStockHeaderNo;

            using (DataTable outStockDt = (DataTable)GetInvoiceOutStockHeader(mSMInvoiceOutStockHeader, args, billDateContext.HeaderId))
            {
                if (outStockDt.Rows.Count <= 0)
                {
                    throw new Exception("该发货单已不存在,请检查后重新操作");
                }

                string billVersionDoneText = "0";
                if (outStockDt.Rows[0]["BillVersionDone"] != DBNull.Value && outStockDt.Rows[0]["BillVersionDone"].ToString().TrimEnd() != "")
                {
                    billVersionDoneText = outStockDt.Rows[0]["BillVersionDone"].ToString().TrimEnd();
                }
                int BillVersionDone = Convert.ToInt32(billVersionDoneText);

                string approveStatusText = "0";
                if (outStockDt.Rows[0]["ApproveStatus"] != DBNull.Value && outStockDt.Rows[0]["ApproveStatus"].ToString().TrimEnd() != "")
                {
                    approveStatusText = outStockDt.Rows[0]["ApproveStatus"].ToString().TrimEnd();
                }
                // The approval check comes before the submitted check, so a bill with
                // ApproveStatus 2 reports the approval error even if BillVersionDone is also 0.
                if (Convert.ToInt32(approveStatusText) == 2)
                {
                    throw new Exception("该发货单已审核,不进行反提交");
                }
                // Only BillVersionDone == 0 counts as not submitted; any other value lets unsubmit
                // continue.
                if (BillVersionDone == 0)
                {
                    throw new Exception("该发货单未提交,不能进行反提交");
                }
            }

            billDateContext.DetailRows = (DataTable)GetInvoiceOutStockDetail2(mSMInvoiceOutStockHeader, args, billDateContext.HeaderId);

            // Builds a comma-separated list of the details' InvoiceDetailID values. Rows whose ID
            // is empty, including DBNull (which gives "" from ToString), are skipped; rows with
            // "11", "" and "12" give "11,12".
            string invoiceDetailIDs = "";

            // Unlike Delete and Submit, an empty detail table is not rejected here; the lookup
            // then receives an empty ID list.
            foreach (DataRow dataRow in billDateContext.DetailRows.Rows)
            {
                string invoiceDetailID = dataRow["InvoiceDetailID"].ToString();
                if (invoiceDetailID != "")
                {
                    invoiceDetailIDs = invoiceDetailIDs + (invoiceDetailIDs == "" ? "" : ",") + invoiceDetailID;
                }
            }

            // LookupRows holds the result of the query for this ID list and header, and
            // ApplyBillDates applies it inside the transaction.
            billDateContext.LookupRows = (DataTable)GetOutStockMinVersionDoneTime2(mSMInvoiceOutStockHeader, args, invoiceDetailIDs, billDateContext.HeaderId);

            // ApplyBillDates runs inside one transaction, so its writes are undone together if it
            // throws.
            DBHelper.ExecInTransDelegate aDele = new DBHelper.ExecInTransDelegate(billDateContext.ApplyBillDates);
            ExecuteInTransaction(args, aDele);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void VerifyNCodeIsForbid(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            // Throws if the item with this NCode ID is forbidden, putting the item's trimmed name
            // in square brackets in the message; Insert calls it with the customer ID.
            t_Bool isForbid = default(t_Bool);

            t_nDesc NCodeItemName = default(t_nDesc);

            // VerifyIfForbid fills both out values; isForbid decides whether to throw and
            // NCodeItemName is used only in the message.
            mIBLLBDNCode.VerifyIfForbid(args, NCodeItemID, out NCodeItemName, out isForbid);

            // isForbid.Value is boxed and passed to Convert.ToBoolean, so a null value gives false
            // and does not throw.
            if (Convert.ToBoolean((object)isForbid.Value))
            {
                throw new Exception("[" + NCodeItemName.Value.TrimEnd() + "]已禁用！操作失败！");
            }
        }
    }
}
