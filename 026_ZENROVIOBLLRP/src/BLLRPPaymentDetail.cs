/*
 * Validates and writes payment-detail lines for a payment header, and keeps the source bill
 * amounts in step. Insert and Update share one pattern. They read the header row for its supplier,
 * type and status flags, and pass those flags to mBDBill. Next they look up the supplier on the
 * referenced source document, and stop if it differs from the header's. Only then do they run
 * Verify, the write and UpdateSourceBillAmount together in one ExecInTrans delegate. Delete reads
 * the stored line first and passes its saved values to DeleteRef before removing the row.
 */
using System;
using ZENROVIO;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLRP;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryRP;
using System.Data;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLRP
{
    /// <summary>
    /// Business object for payment-detail lines; the data access objects are created once per
    /// instance and shared by every method.
    /// </summary>
    public class BLLRPPaymentDetail: BLLObjectBase
    {
        /// <summary>
        /// Data access object for detail rows: verify, insert, update, delete, and the lookups of
        /// source-document headers.
        /// </summary>
        public IDALRP.IDALRPPaymentDetail mRPPaymentDetail;
        /// <summary>
        /// Used only to read the parent header row named by PaymentNo.
        /// </summary>
        public IDALRP.IDALRPPaymentHeader mRPPaymentHeader;
        /// <summary>
        /// Bill object fetched through BLLHelper's event by a numeric code; Insert and Update give
        /// it the header's status flags before any write.
        /// </summary>
        public IBLLBDBill mBDBill;

        public BLLRPPaymentDetail()
        {
            this.mRPPaymentDetail = (IDALRP.IDALRPPaymentDetail) DataOpeartion.CreateRPPaymentDetail();
            this.mRPPaymentHeader = (IDALRP.IDALRPPaymentHeader)DataOpeartion.CreateRPPaymentHeader();

            this.mBDBill = (IBLLBD.IBLLBDBill)BLLHelper.RaiseGetBLLObjectEvent(1009900);
        }

        /// <summary>
        /// Maps a stored-procedure type code to the name of the method that handles it. Only the
        /// three codes listed map to Insert, Update or Delete; any other code returns the empty
        /// string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string result = "";
            switch (iSPType)
            {
                case 1020300:
                    result = "Insert";
                    break;
                case 1020301:
                    result = "Update";
                    break;
                case 1020302:
                    result = "Delete";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Adds one detail line under header PaymentNo and returns the new ID through
        /// PaymentDetailID. The header must exist and pass the status check, and the source
        /// document's supplier must match the header's. Otherwise an exception is thrown before
        /// anything is written.
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID PaymentDetailID, t_BigID PaymentNo, t_BigID InvoiceNo, t_Amount OriginalRealPaymentAmount, t_Amount RealPaymentAmount, t_ID InvoiceCurrencyID, t_Float InvoiceExchangeRate, t_Status InvoiceConvertMode, t_Bool IsNatural, t_nDesc Description, t_Status PaymentDetailType, t_Amount DetailPaymentedAmount, t_Amount OriginalDetailPaymentedAmount, t_BigID SourcePaymentDetailID, t_BigID SourcePaymentNo, t_BigID OtherPaymentNo, t_BigID SMInvoiceNo)
        {
            // An out parameter must be assigned before it can be read, and it cannot be captured
            // by the anonymous delegate below. So it is cleared here, and the delegate writes to
            // NewPaymentDetailID instead.
            PaymentDetailID = new t_BigID();
            t_Status PaymentType = new t_Status();
            t_ID BDBillClassID = new t_ID();
            t_Status IsRedBill = new t_Status();
            t_BigID SupplierCode = new t_BigID();
            t_BigID SupplierNCodeID = new t_BigID();
            t_Amount HeaderTotalAmount = new t_Amount();
            t_BigID NewPaymentDetailID = new t_BigID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            // The caller's login name from args is wrapped for the status check below.
            t_nUser LoginUser = new t_nUser(args.LoginName);

            // The header row supplies the supplier and PaymentType for this line; the caller does
            // not pass them.
            DataTable dtBdbill = this.mRPPaymentHeader.GetRPPaymentHeader(args, PaymentNo);
            try
            {
                if (dtBdbill.Rows.Count > 0)
                {
                    // The header's SupplierNCodeID column becomes SupplierCode, which is compared
                    // below with the source document's supplier.
                    SupplierCode.SetValueWithObject(dtBdbill.Rows[0]["SupplierNCodeID"]);
                    PaymentType.Value = Convert.ToByte(dtBdbill.Rows[0]["PaymentType"]);

                    // The status columns may be DBNull. A DBNull column is skipped, and its
                    // wrapper keeps the value it was constructed with.
                    if (dtBdbill.Rows[0]["BDBillClassID"] != DBNull.Value)
                        BDBillClassID.SetValueWithObject(dtBdbill.Rows[0]["BDBillClassID"]);

                    if (dtBdbill.Rows[0]["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(dtBdbill.Rows[0]["BillVersionDone"]);

                    if (dtBdbill.Rows[0]["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(dtBdbill.Rows[0]["ApproveStatus"]);

                    if (dtBdbill.Rows[0]["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(dtBdbill.Rows[0]["IsCompleted"]);

                    if (dtBdbill.Rows[0]["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(dtBdbill.Rows[0]["IsCanceled"]);
                }
                else
                {
                    // Insert refuses a line for a missing header. Update refuses it the same way.
                    throw new Exception("单据已不存在");
                }
            }
            finally
            {
                if (dtBdbill != null)
                    dtBdbill.Dispose();
            }

            // Runs before any source lookup or write. An exception thrown here stops the insert
            // with nothing changed.
            this.mBDBill.Bill_VerifyUpdateStatus(args, new t_BigID(0L), LoginUser, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);

            // PaymentDetailType picks where the source supplier comes from. Type 8 reads a
            // stock-bill header by InvoiceNo, type 9 an other-payment header by OtherPaymentNo,
            // and types 5 and 6 an invoice header by InvoiceNo. Any other type skips the lookup,
            // which leaves SupplierNCodeID empty.
            if (PaymentDetailType.Value == 8)
            {
                // Only SupplierNCodeID from this row feeds the supplier check. The other columns
                // read here are not passed to any later call.
                DataTable datatable = this.mRPPaymentDetail.GetStockBillHeader(args, InvoiceNo);
                try
                {
                    if (datatable.Rows.Count > 0)
                    {
                        BDBillClassID.Value = Convert.ToInt32(datatable.Rows[0]["BDBillClassID"]);
                        IsRedBill.Value = Convert.ToByte(datatable.Rows[0]["IsRedBill"]);
                        SupplierNCodeID.SetValueWithObject(datatable.Rows[0]["SupplierNCodeID"]);
                        HeaderTotalAmount.Value = Convert.ToDecimal(datatable.Rows[0]["HeaderTotalAmount"]);
                    }
                }
                finally
                {
                    if (datatable != null)
                        datatable.Dispose();
                }
            }
            else if (PaymentDetailType.Value == 9)
            {
                // This branch keys on OtherPaymentNo, not InvoiceNo.
                DataTable datatable = this.mRPPaymentDetail.GetOtherPaymentHeader(args, OtherPaymentNo);
                try
                {
                    if (datatable.Rows.Count > 0)
                    {
                        SupplierNCodeID.SetValueWithObject(datatable.Rows[0]["SupplierNCodeID"]);
                    }
                }
                finally
                {
                    if (datatable != null)
                        datatable.Dispose();
                }
            }
            else if (PaymentDetailType.Value == 5 || PaymentDetailType.Value == 6)
            {
                // Types 5 and 6 share this lookup. An empty result leaves SupplierNCodeID unset,
                // so the check below is skipped.
                DataTable datatable = this.mRPPaymentDetail.GetRPInvoiceHeader(args, InvoiceNo);
                try
                {
                    if (datatable.Rows.Count > 0)
                    {
                        SupplierNCodeID.SetValueWithObject(datatable.Rows[0]["SupplierNCodeID"]);
                    }
                }
                finally
                {
                    if (datatable != null)
                        datatable.Dispose();
                }
            }

            // The check applies only when both suppliers have values. A missing header supplier,
            // an unknown type or an empty lookup all let the line through. For example, header
            // supplier 10 and source supplier 12 throw; header supplier 10 and no source row pass.
            if (SupplierCode.Value.HasValue && SupplierNCodeID.Value.HasValue && SupplierCode.Value != SupplierNCodeID.Value)
            {
                throw new Exception("所选单据的供应商与当前应收应付单据单头供应商不一致。");
            }

            // Verify, the insert and the source-amount update run in one delegate with the args o
            // that ExecInTrans supplies. A throw from Verify means neither of the two later calls
            // runs.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                // Each amount is passed twice: once as the change and once as the new total. For a
                // new line the change equals the total, because nothing was stored before.
                this.mRPPaymentDetail.Verify(o, SupplierCode, PaymentType, InvoiceNo, OriginalRealPaymentAmount, RealPaymentAmount, OriginalRealPaymentAmount, RealPaymentAmount, InvoiceCurrencyID, PaymentDetailType, SourcePaymentDetailID, OtherPaymentNo);
                this.mRPPaymentDetail.Insert(o, out NewPaymentDetailID, PaymentNo, InvoiceNo, PaymentType, OriginalRealPaymentAmount, RealPaymentAmount, InvoiceCurrencyID, InvoiceExchangeRate, InvoiceConvertMode, IsNatural, Description, PaymentDetailType, DetailPaymentedAmount, OriginalDetailPaymentedAmount, SourcePaymentDetailID, SourcePaymentNo, OtherPaymentNo, SMInvoiceNo);
                // An old amount of zero is passed, since no earlier line exists. Update passes the
                // stored amount in this slot instead.
                this.mRPPaymentDetail.UpdateSourceBillAmount(o, PaymentDetailType, InvoiceNo, OtherPaymentNo, RealPaymentAmount, new t_Amount(0.0m), SMInvoiceNo);
            });

            // Copied out after ExecInTrans returns. If the delegate throws, this line is never
            // reached and the caller's ID stays cleared.
            PaymentDetailID.Value = NewPaymentDetailID.Value;
        }

        /// <summary>
        /// Rewrites an existing line. The header, status and supplier checks are the same as
        /// Insert's, done in the same order, and they run before the stored line is read.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID PaymentDetailID, t_BigID PaymentNo, t_BigID InvoiceNo, t_Amount OriginalRealPaymentAmount, t_Amount RealPaymentAmount, t_ID InvoiceCurrencyID, t_Float InvoiceExchangeRate, t_Status InvoiceConvertMode, t_Bool IsNatural, t_nDesc Description, t_Status PaymentDetailType, t_Amount DetailPaymentedAmount, t_Amount OriginalDetailPaymentedAmount, t_BigID SourcePaymentDetailID, t_BigID SourcePaymentNo, t_BigID OtherPaymentNo, t_BigID SMInvoiceNo)
        {
            t_Status PaymentType = new t_Status();
            t_ID BDBillClassID = new t_ID();
            t_Status IsRedBill = new t_Status();
            t_BigID SupplierCode = new t_BigID();
            t_BigID SupplierNCodeID = new t_BigID();
            t_Amount HeaderTotalAmount = new t_Amount();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_nUser LoginUser = new t_nUser(args.LoginName);

            DataTable dtBdbill = this.mRPPaymentHeader.GetRPPaymentHeader(args, PaymentNo);
            try
            {
                if (dtBdbill.Rows.Count > 0)
                {
                    SupplierCode.SetValueWithObject(dtBdbill.Rows[0]["SupplierNCodeID"]);
                    PaymentType.Value = Convert.ToByte(dtBdbill.Rows[0]["PaymentType"]);

                    if (dtBdbill.Rows[0]["BDBillClassID"] != DBNull.Value)
                        BDBillClassID.SetValueWithObject(dtBdbill.Rows[0]["BDBillClassID"]);

                    if (dtBdbill.Rows[0]["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(dtBdbill.Rows[0]["BillVersionDone"]);

                    if (dtBdbill.Rows[0]["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(dtBdbill.Rows[0]["ApproveStatus"]);

                    if (dtBdbill.Rows[0]["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(dtBdbill.Rows[0]["IsCompleted"]);

                    if (dtBdbill.Rows[0]["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(dtBdbill.Rows[0]["IsCanceled"]);
                }
                else
                {
                    throw new Exception("单据已不存在");
                }
            }
            finally
            {
                if (dtBdbill != null)
                    dtBdbill.Dispose();
            }

            // Same status check as Insert: it is done before the stored line is read, so a refused
            // header leaves everything unchanged.
            this.mBDBill.Bill_VerifyUpdateStatus(args, new t_BigID(0L), LoginUser, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);

            if (PaymentDetailType.Value == 8)
            {
                DataTable datatable = this.mRPPaymentDetail.GetStockBillHeader(args, InvoiceNo);
                try
                {
                    if (datatable.Rows.Count > 0)
                    {
                        BDBillClassID.Value = Convert.ToInt32(datatable.Rows[0]["BDBillClassID"]);
                        IsRedBill.Value = Convert.ToByte(datatable.Rows[0]["IsRedBill"]);
                        SupplierNCodeID.SetValueWithObject(datatable.Rows[0]["SupplierNCodeID"]);
                        HeaderTotalAmount.Value = Convert.ToDecimal(datatable.Rows[0]["HeaderTotalAmount"]);
                    }
                }
                finally
                {
                    if (datatable != null)
                        datatable.Dispose();
                }
            }
            else if (PaymentDetailType.Value == 9)
            {
                DataTable datatable = this.mRPPaymentDetail.GetOtherPaymentHeader(args, OtherPaymentNo);
                try
                {
                    if (datatable.Rows.Count > 0)
                    {
                        SupplierNCodeID.SetValueWithObject(datatable.Rows[0]["SupplierNCodeID"]);
                    }
                }
                finally
                {
                    if (datatable != null)
                        datatable.Dispose();
                }
            }
            else if (PaymentDetailType.Value == 5 || PaymentDetailType.Value == 6)
            {
                DataTable datatable = this.mRPPaymentDetail.GetRPInvoiceHeader(args, InvoiceNo);
                try
                {
                    if (datatable.Rows.Count > 0)
                    {
                        SupplierNCodeID.SetValueWithObject(datatable.Rows[0]["SupplierNCodeID"]);
                    }
                }
                finally
                {
                    if (datatable != null)
                        datatable.Dispose();
                }
            }

            // Same rule as Insert. A line that is moved to a document of another supplier is
            // refused here, before the stored line is read.
            if (SupplierCode.Value.HasValue && SupplierNCodeID.Value.HasValue && SupplierCode.Value != SupplierNCodeID.Value)
            {
                throw new Exception("所选单据的供应商与当前应收应付单据单头供应商不一致。");
            }

            // The stored line is read with o inside the delegate, so the old amounts used for the
            // differences come from the same call that then writes.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                // This stays at its default if no stored row is found. In that case Verify is
                // skipped, and the update and the source-amount update still run with this default
                // as the old amount.
                t_Amount OldRealPaymentAmount = new t_Amount();
                DataTable dtDetail = this.mRPPaymentDetail.GetRPPaymentDetail(o, PaymentDetailID);
                try
                {
                    if (dtDetail.Rows.Count > 0)
                    {
                        DataRow dr = dtDetail.Rows[0];
                        t_Amount OldOriginalRealPaymentAmount = new t_Amount(dr["OriginalRealPaymentAmount"]);
                        OldRealPaymentAmount = new t_Amount(dr["RealPaymentAmount"]);
                        t_Amount OriginalAmountDiff = new t_Amount();
                        t_Amount AmountDiff = new t_Amount();
                        // Verify gets the change, not the total. For example, a stored amount of
                        // 100 edited to 150 gives AmountDiff 50, and the new total 150 is passed
                        // beside it.
                        OriginalAmountDiff.Value = OriginalRealPaymentAmount.Value - OldOriginalRealPaymentAmount.Value;
                        AmountDiff.Value = RealPaymentAmount.Value - OldRealPaymentAmount.Value;
                        this.mRPPaymentDetail.Verify(o, SupplierCode, PaymentType, InvoiceNo, OriginalAmountDiff, AmountDiff, OriginalRealPaymentAmount, RealPaymentAmount, InvoiceCurrencyID, PaymentDetailType, SourcePaymentDetailID, OtherPaymentNo);
                    }
                }
                finally
                {
                    if (dtDetail != null)
                        dtDetail.Dispose();
                }
                // The write uses the caller's values. PaymentType comes from the header read
                // above, not from the stored row.
                this.mRPPaymentDetail.Update(o, PaymentDetailID, InvoiceNo, PaymentType, OriginalRealPaymentAmount, RealPaymentAmount, InvoiceCurrencyID, InvoiceExchangeRate, InvoiceConvertMode, IsNatural, Description, PaymentDetailType, DetailPaymentedAmount, OriginalDetailPaymentedAmount, SourcePaymentDetailID, SourcePaymentNo, OtherPaymentNo, SMInvoiceNo);
                // Gets both the new and the old local amount. With the example above, it sees 150
                // and 100.
                this.mRPPaymentDetail.UpdateSourceBillAmount(o, PaymentDetailType, InvoiceNo, OtherPaymentNo, RealPaymentAmount, OldRealPaymentAmount, SMInvoiceNo);
            });
        }

        /// <summary>
        /// Removes one line by ID. If no row is found it returns silently, with no exception and
        /// nothing changed.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID PaymentDetailID)
        {
            // The stored row supplies every value used for the reversal, including the supplier in
            // its SupplierNCodeID column.
            DataTable datatable = this.mRPPaymentDetail.GetRPPaymentDetail(args, PaymentDetailID);
            if (datatable.Rows.Count == 0)
                return;

            DataRow DetailRow = datatable.Rows[0];
            t_BigID SupplierCode = new t_BigID();
            SupplierCode.SetValueWithObject(DetailRow["SupplierNCodeID"]);
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                // The values are read inside the delegate from the DetailRow it captures. Each is
                // converted to the plain type that the wrappers passed to DeleteRef are built
                // from.
                int PaymentType = Convert.ToInt16(DetailRow["PaymentType"]);
                int PaymentDetailType = Convert.ToInt16(DetailRow["PaymentDetailType"]);
                // A DBNull InvoiceNo becomes 0, so DeleteRef always receives a number.
                long InvoiceNo = DetailRow["InvoiceNo"] == DBNull.Value ? 0L : Convert.ToInt64(DetailRow["InvoiceNo"]);
                decimal RealPaymentAmount = Convert.ToDecimal(DetailRow["RealPaymentAmount"]);
                decimal DetailPaymentedAmount = Convert.ToDecimal(DetailRow["DetailPaymentedAmount"]);
                // SourcePaymentDetailID and InvoiceCurrencyID fall back to 0 on both DBNull and
                // null.
                long SourcePaymentDetailID = (DetailRow["SourcePaymentDetailID"] == DBNull.Value || DetailRow["SourcePaymentDetailID"] == null) ? 0L : Convert.ToInt64(DetailRow["SourcePaymentDetailID"]);
                int InvoiceCurrencyID = (DetailRow["InvoiceCurrencyID"] == DBNull.Value || DetailRow["InvoiceCurrencyID"] == null) ? 0 : Convert.ToInt32(DetailRow["InvoiceCurrencyID"]);
                // SMInvoiceNo and OtherPaymentNo are wrapped straight from the column objects,
                // with no DBNull test here.
                t_BigID SMInvoiceNo = new t_BigID(DetailRow["SMInvoiceNo"]);
                t_BigID OtherPaymentNo = new t_BigID(DetailRow["OtherPaymentNo"]);

                // DeleteRef runs before the row is deleted and gets values from the stored row,
                // not from the caller, so the reversal matches what was actually saved. The same
                // paymented amount is passed for both its original and local slot.
                this.mRPPaymentDetail.DeleteRef(o, SupplierCode, new t_Status((object)PaymentType), new t_BigID(InvoiceNo), new t_Amount(DetailRow["OriginalRealPaymentAmount"]), new t_Amount(RealPaymentAmount), new t_Status((object)PaymentDetailType), new t_Amount(DetailPaymentedAmount), new t_Amount(DetailPaymentedAmount), new t_BigID(SourcePaymentDetailID), new t_ID(InvoiceCurrencyID), SMInvoiceNo, OtherPaymentNo);
                this.mRPPaymentDetail.Delete(o, PaymentDetailID);
            });
        }

    }
}
