// DALRPPaymentHeader: the data access of the payment bill's header (dbo.RPPaymentHeader), which 037's DALFactoryRP
// names and no file held; written from BLLRPPaymentHeader's calls in the style of DALRPOtherPaymentHeader. Insert and
// Update take their values in the order the BLL passes them (the interface's names for them are its own).
using System;
using System.Runtime.CompilerServices;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALRP;

namespace ZENROVIO.DALMSSQLRP
{
    public partial class DALRPPaymentHeader : IDALRPPaymentHeader
    {
        private static DataTable Query(DALExecuteArgs args, string strSql, TSDbParameterCollection parameters)
        {
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, parameters);
        }

        private static void Execute(DALExecuteArgs args, string strSql, TSDbParameterCollection parameters)
        {
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

        private static TSDbParameterCollection ByPaymentNo(DALExecuteArgs args, t_BigID PaymentNo)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("PaymentNo", PaymentNo));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            return parameters;
        }

        private static void SetByPaymentNo(DALExecuteArgs args, t_BigID PaymentNo, string set)
        {
            Execute(args, "update dbo.RPPaymentHeader set " + set + ", ChangedBy = @LoginName, ChangeTime = getdate() where PaymentNo = @PaymentNo",
                ByPaymentNo(args, PaymentNo));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetRPPaymentHeader(DALExecuteArgs args, t_BigID PaymentNo)
        {
            return Query(args, "select * from dbo.RPPaymentHeader where PaymentNo = @PaymentNo", ByPaymentNo(args, PaymentNo));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable SelectForRowVersionByPaymentNo(DALExecuteArgs args, t_BigID PaymentNo)
        {
            return GetRPPaymentHeader(args, PaymentNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable Query_RPPaymentHeader(DALExecuteArgs args, t_BigID PaymentNo)
        {
            return GetRPPaymentHeader(args, PaymentNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetPaymentDetail(DALExecuteArgs args, t_BigID PaymentNo)
        {
            return Query(args, "select * from dbo.RPPaymentDetail where PaymentNo = @PaymentNo", ByPaymentNo(args, PaymentNo));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetDefaultCurrency(DALExecuteArgs args)
        {
            return Query(args, "select * from dbo.FDCurrency where IsNatural = 1", new TSDbParameterCollection());
        }

        /// <summary>The supplier with its advance payment (what its advance payment bills paid, type 2 as the advance payment
        /// page 41010 saves it) and the advance its other bills drew (their CurrentAdvancePayment).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSupplierById(DALExecuteArgs args, t_BigID SupplierNCodeID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            return Query(args, "select n.NCodeItemID as SupplierNCodeID," + "\r\n" +
                "    (select sum(a.OriginalPaymentAmount) from dbo.RPPaymentHeader a where a.SupplierNCodeID = n.NCodeItemID and a.PaymentType = 2) as SupplierAdvancePayment," + "\r\n" +
                "    (select sum(r.CurrentAdvancePayment) from dbo.RPPaymentHeader r where r.SupplierNCodeID = n.NCodeItemID and r.PaymentType <> 2) as SupplierReceiveAmount" + "\r\n" +
                "from dbo.BDNCode n where n.NCodeItemID = @SupplierNCodeID", parameters);
        }

        /// <summary>The advance a bill draws is its own CurrentAdvancePayment, which its insert stores and GetSupplierById
        /// sums: nothing else is kept for the supplier.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateRPPaymentHeader(DALExecuteArgs args, t_BigID SupplierNCodeID, t_Amount PaymentAgainstRefund)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, ref t_BigID PaymentNo, t_Status PaymentType, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID,
            t_BigID AccountNCodeID, t_Amount RPBalInitUnPaymentedAmount, t_Amount OriginalPaymentAmount, t_Amount PaymentAmount, t_Amount OriginalDiscountAmount,
            t_Amount DiscountAmount, t_Float DiscountRate, t_ID DiscountSubjectID, t_nDesc Description, t_nUser MarkUser,
            t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_BigID PurchaseOrderNo, t_BigID FundBookID, t_BigID SettlementNCodeID, t_nDesc CustomDescription,
            t_ID CurrencyID, t_Float ExchangeRate, t_Amount CurrentAdvancePayment, t_Amount CurrentShouldPayAmount, t_Status ApproveStatus,
            t_ID BDBillClassID, t_nDesc BillCoding, t_BigID CustomerNCodeID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("PaymentNo", PaymentNo, true));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parameters.Add(new TSDbParameter("PaymentType", PaymentType));
            parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            parameters.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            parameters.Add(new TSDbParameter("AccountNCodeID", AccountNCodeID));
            parameters.Add(new TSDbParameter("RPBalInitUnPaymentedAmount", RPBalInitUnPaymentedAmount));
            parameters.Add(new TSDbParameter("OriginalPaymentAmount", OriginalPaymentAmount));
            parameters.Add(new TSDbParameter("PaymentAmount", PaymentAmount));
            parameters.Add(new TSDbParameter("OriginalDiscountAmount", OriginalDiscountAmount));
            parameters.Add(new TSDbParameter("DiscountAmount", DiscountAmount));
            parameters.Add(new TSDbParameter("DiscountRate", DiscountRate));
            parameters.Add(new TSDbParameter("DiscountSubjectID", DiscountSubjectID));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("MarkUser", MarkUser));
            parameters.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            parameters.Add(new TSDbParameter("BillDate", BillDate));
            parameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
            parameters.Add(new TSDbParameter("FundBookID", FundBookID));
            parameters.Add(new TSDbParameter("SettlementNCodeID", SettlementNCodeID));
            parameters.Add(new TSDbParameter("CustomDescription", CustomDescription));
            parameters.Add(new TSDbParameter("CurrencyID", CurrencyID));
            parameters.Add(new TSDbParameter("ExchangeRate", ExchangeRate));
            parameters.Add(new TSDbParameter("CurrentAdvancePayment", CurrentAdvancePayment));
            parameters.Add(new TSDbParameter("CurrentShouldPayAmount", CurrentShouldPayAmount));
            parameters.Add(new TSDbParameter("ApproveStatus", ApproveStatus));
            parameters.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            parameters.Add(new TSDbParameter("BillCoding", BillCoding));
            parameters.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            string strSql = "" + "\r\n" +
                "insert into dbo.RPPaymentHeader" + "\r\n" +
                "    ( PaymentType, SupplierNCodeID, DepartmentNCodeID, AccountNCodeID, RPBalInitUnPaymentedAmount, OriginalPaymentAmount, PaymentAmount," + "\r\n" +
                "      OriginalDiscountAmount, DiscountAmount, DiscountRate, DiscountSubjectID, Description, MarkUser, MarkUserNCodeID, BillDate," + "\r\n" +
                "      PurchaseOrderNo, FundBookID, SettlementNCodeID, CustomDescription, CurrencyID, ExchangeRate, CurrentAdvancePayment," + "\r\n" +
                "      CurrentShouldPayAmount, ApproveStatus, BDBillClassID, BillCoding, CustomerNCodeID, BillVersion, CreatedBy, CreateTime )" + "\r\n" +
                "values ( @PaymentType, @SupplierNCodeID, @DepartmentNCodeID, @AccountNCodeID, @RPBalInitUnPaymentedAmount, @OriginalPaymentAmount, @PaymentAmount," + "\r\n" +
                "      @OriginalDiscountAmount, @DiscountAmount, @DiscountRate, @DiscountSubjectID, @Description, @MarkUser, @MarkUserNCodeID, @BillDate," + "\r\n" +
                "      @PurchaseOrderNo, @FundBookID, @SettlementNCodeID, @CustomDescription, @CurrencyID, @ExchangeRate, @CurrentAdvancePayment," + "\r\n" +
                "      @CurrentShouldPayAmount, @ApproveStatus, @BDBillClassID, @BillCoding, @CustomerNCodeID, 1, @LoginName, getdate() )" + "\r\n" +
                "set @PaymentNo = scope_identity()" + "\r\n";
            Execute(args, strSql, parameters);
            PaymentNo.SetValueWithObject(((TSDbParameter)parameters["PaymentNo"]).Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID PaymentNo, t_Status PaymentType, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID,
            t_BigID AccountNCodeID, t_Amount RPBalInitUnPaymentedAmount, t_Amount OriginalPaymentAmount, t_Amount PaymentAmount, t_Amount OriginalDiscountAmount,
            t_Amount DiscountAmount, t_Float DiscountRate, t_ID DiscountSubjectID, t_nDesc Description, t_nUser MarkUser,
            t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_BigID SettlementNCodeID, t_nDesc CustomDescription, t_Amount CurrentAdvancePayment,
            t_Amount CurrentShouldPayAmount, t_ID BranchID, t_BigID CustomerNCodeID)
        {
            TSDbParameterCollection parameters = ByPaymentNo(args, PaymentNo);
            parameters.Add(new TSDbParameter("PaymentType", PaymentType));
            parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            parameters.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            parameters.Add(new TSDbParameter("AccountNCodeID", AccountNCodeID));
            parameters.Add(new TSDbParameter("RPBalInitUnPaymentedAmount", RPBalInitUnPaymentedAmount));
            parameters.Add(new TSDbParameter("OriginalPaymentAmount", OriginalPaymentAmount));
            parameters.Add(new TSDbParameter("PaymentAmount", PaymentAmount));
            parameters.Add(new TSDbParameter("OriginalDiscountAmount", OriginalDiscountAmount));
            parameters.Add(new TSDbParameter("DiscountAmount", DiscountAmount));
            parameters.Add(new TSDbParameter("DiscountRate", DiscountRate));
            parameters.Add(new TSDbParameter("DiscountSubjectID", DiscountSubjectID));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("MarkUser", MarkUser));
            parameters.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            parameters.Add(new TSDbParameter("BillDate", BillDate));
            parameters.Add(new TSDbParameter("SettlementNCodeID", SettlementNCodeID));
            parameters.Add(new TSDbParameter("CustomDescription", CustomDescription));
            parameters.Add(new TSDbParameter("CurrentAdvancePayment", CurrentAdvancePayment));
            parameters.Add(new TSDbParameter("CurrentShouldPayAmount", CurrentShouldPayAmount));
            parameters.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            string strSql = "" + "\r\n" +
                "update dbo.RPPaymentHeader" + "\r\n" +
                "set PaymentType = @PaymentType, SupplierNCodeID = @SupplierNCodeID, DepartmentNCodeID = @DepartmentNCodeID, AccountNCodeID = @AccountNCodeID," + "\r\n" +
                "    RPBalInitUnPaymentedAmount = @RPBalInitUnPaymentedAmount, OriginalPaymentAmount = @OriginalPaymentAmount, PaymentAmount = @PaymentAmount," + "\r\n" +
                "    OriginalDiscountAmount = @OriginalDiscountAmount, DiscountAmount = @DiscountAmount, DiscountRate = @DiscountRate," + "\r\n" +
                "    DiscountSubjectID = @DiscountSubjectID, Description = @Description, MarkUser = @MarkUser, MarkUserNCodeID = @MarkUserNCodeID," + "\r\n" +
                "    BillDate = @BillDate, SettlementNCodeID = @SettlementNCodeID, CustomDescription = @CustomDescription," + "\r\n" +
                "    CurrentAdvancePayment = @CurrentAdvancePayment, CurrentShouldPayAmount = @CurrentShouldPayAmount, CustomerNCodeID = @CustomerNCodeID," + "\r\n" +
                "    BillVersion = BillVersion + 1, ChangedBy = @LoginName, ChangeTime = getdate()" + "\r\n" +
                "where PaymentNo = @PaymentNo" + "\r\n";
            Execute(args, strSql, parameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID PaymentNo)
        {
            Execute(args, "delete dbo.RPPaymentHeader where PaymentNo = @PaymentNo", ByPaymentNo(args, PaymentNo));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RPPaymentHeader_Submit(DALExecuteArgs args, t_BigID PaymentNo)
        { SetByPaymentNo(args, PaymentNo, "BillVersionDone = 1, VersionDoneBy = @LoginName, VersionDoneTime = getdate()"); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RPPaymentHeader_UnSubmit(DALExecuteArgs args, t_BigID PaymentNo)
        { SetByPaymentNo(args, PaymentNo, "BillVersionDone = 0, BillVersion = BillVersion + 1, VersionDoneBy = '', VersionDoneTime = null"); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RPPaymentHeader_Approve(DALExecuteArgs args, t_BigID PaymentNo)
        { SetByPaymentNo(args, PaymentNo, "ApproveStatus = 2, ApproveBy = @LoginName, ApproveTime = getdate()"); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RPPaymentHeader_UnApprove(DALExecuteArgs args, t_BigID PaymentNo)
        { SetByPaymentNo(args, PaymentNo, "ApproveStatus = 0, ApproveBy = '', ApproveTime = null"); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RPPaymentHeader_Cancel(DALExecuteArgs args, t_BigID PaymentNo)
        { SetByPaymentNo(args, PaymentNo, "IsCanceled = 1"); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RPPaymentHeader_UnCancel(DALExecuteArgs args, t_BigID PaymentNo)
        { SetByPaymentNo(args, PaymentNo, "IsCanceled = 0"); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Approve(DALExecuteArgs args, t_BigID PaymentNo) { RPPaymentHeader_Approve(args, PaymentNo); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnApprove(DALExecuteArgs args, t_BigID PaymentNo) { RPPaymentHeader_UnApprove(args, PaymentNo); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PaymentHeader_SC_Com_001(DALExecuteArgs args, t_BigID PaymentNo)
        { SetByPaymentNo(args, PaymentNo, "IsCompleted = 1"); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnCompletePaymentHeader(DALExecuteArgs args, t_BigID PaymentNo)
        { SetByPaymentNo(args, PaymentNo, "IsCompleted = 0"); }

        // The members below read or write the stock bills, the fund book and the suppliers' advance payments, whose
        // tables the schema does not hold: they are not on the bill's save path and are not written.
        private static Exception NotWritten(string member)
        { return new NotSupportedException("DALRPPaymentHeader." + member + ": its tables are not in the schema."); }

        public DataTable GetStockBillByPaymentNo(DALExecuteArgs args, t_BigID PaymentNo) { throw NotWritten("GetStockBillByPaymentNo"); }
        public DataTable GetStockBillBySupplierNCodeId(DALExecuteArgs args, t_BigID SupplierNCodeID) { throw NotWritten("GetStockBillBySupplierNCodeId"); }
        /// <summary>The suppliers of the payment manager's purchase pane: those of its view's rows (SelectTarget, the
        /// pane's select type's view) that its criteria keep, as DALRPInvoiceHeader.GetRPInvoiceSupplier reads the invoice
        /// pane's; their regions are filled in by the BLL from <see cref="GetDT_EXT"/>.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetStockBillSupplier(DALExecuteArgs args, t_Desc SelectTarget, t_BigDesc Criteria)
        {
            string selectTarget = SelectTarget.Value;
            if (string.IsNullOrEmpty(selectTarget))
                return Query(args, "select null as NCodeItemID, null as NCodeName, null as RegionNCodeName", new TSDbParameterCollection());
            string criteria = string.IsNullOrEmpty(Criteria.Value) ? string.Empty : "where  " + Criteria.Value;
            return Query(args, string.Format(@"
select  distinct
		SupplierNCodeID as NCodeItemID,
		SupplierNCodeName as NCodeName,
		cast( null as nvarchar(255) ) as RegionNCodeName
from	dbo.{0}
{1} ", "[" + selectTarget.Replace("]", "]]") + "]", criteria), new TSDbParameterCollection());
        }

        /// <summary>The regions of the suppliers whose IDs the BLL lists ("0,5,9"), as DALRPInvoiceHeader's supplier
        /// list reads them (dbo.BDSupplier's region code's name).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetDT_EXT(DALExecuteArgs args, t_BigDesc SQLString)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (string id in (SQLString.Value ?? "").Split(','))
            {
                names.Add("@ID" + names.Count);
                parameters.Add(new TSDbParameter(names[names.Count - 1].Substring(1), new t_BigID(Convert.ToInt64(id.Trim()))));
            }
            return Query(args, @"
select  s.NCodeItemID, rn.NCodeName as RegionNCodeName
from    dbo.BDSupplier s
        left outer join dbo.BDNCode rn on
            rn.NCodeItemID = s.SupplierRegionNCodeID
where   s.NCodeItemID in ( " + string.Join(", ", names.ToArray()) + " )", parameters);
        }

        public DataTable GetStockBillSupplier(DALExecuteArgs args) { throw NotWritten("GetStockBillSupplier"); }
        public DataTable GetStockRefPurchase(DALExecuteArgs args, t_nDesc StockBillNoStr) { throw NotWritten("GetStockRefPurchase"); }
        public DataTable GetStockRefPayment(DALExecuteArgs args, t_nDesc StockBillNoStr) { throw NotWritten("GetStockRefPayment"); }
        public void GetSUMAdvanceAmount(DALExecuteArgs args, t_BigID SupplierNCodeID, ref t_Amount SumAdvanceAmount) { throw NotWritten("GetSUMAdvanceAmount"); }
        public void UpdateRPPaymentHeader_AddSupplierAdvancePayment(DALExecuteArgs args, t_BigID SupplierNCodeID, t_Amount SumAdvanceAmount) { throw NotWritten("UpdateRPPaymentHeader_AddSupplierAdvancePayment"); }
        public void DeductSupplierAdvanceAmount(DALExecuteArgs args, t_BigID PaymentNo, t_Amount PaymentedAmount) { throw NotWritten("DeductSupplierAdvanceAmount"); }
        public void DALRPPaymentHeader_UpdateStockBillAdvancePaymentNo(DALExecuteArgs args, t_BigID PaymentNo, t_BigID StockBillNo) { throw NotWritten("DALRPPaymentHeader_UpdateStockBillAdvancePaymentNo"); }
        public void DALRPPaymentHeader_GenFundBook(DALExecuteArgs args, t_BigID PaymentNo) { throw NotWritten("DALRPPaymentHeader_GenFundBook"); }
        public void DALRPPaymentHeader_DeleteFundBook(DALExecuteArgs args, t_BigID PaymentNo) { throw NotWritten("DALRPPaymentHeader_DeleteFundBook"); }
    }
}
