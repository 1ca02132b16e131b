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

        /// <summary>The stock bills an advance payment was made from (their AdvancePaymentNo, set by
        /// <see cref="DALRPPaymentHeader_UpdateStockBillAdvancePaymentNo"/>): the BLL frees them when the advance is deleted.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetStockBillByPaymentNo(DALExecuteArgs args, t_BigID PaymentNo)
        {
            return Query(args, "select StockBillNo from dbo.IMStockBillHeader where AdvancePaymentNo = @PaymentNo", ByPaymentNo(args, PaymentNo));
        }

        /// <summary>The supplier's approved bills still open to pay, which the BLL's automatic payment spreads a payment
        /// over (BillTypeSeq first): its stock bills (detail type 8) and its other payables (type 9).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetStockBillBySupplierNCodeId(DALExecuteArgs args, t_BigID SupplierNCodeID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            return Query(args, @"
select  1 as BillTypeSeq, 8 as PaymentDetailType, s.StockBillNo, cast(null as bigint) as OtherPaymentNo, s.BillDate,
        isnull(s.HeaderTotalAmount, 0) as HeaderTotalAmount, isnull(s.AddPaymentTotalAmount, 0) as AddPaymentTotalAmount,
        isnull(s.GenPaymentTotalAmount, 0) as GenPaymentTotalAmount
from    dbo.IMStockBillHeader s
where   s.SupplierNCodeID = @SupplierNCodeID and s.ApproveStatus = 2 and s.IsCanceled = 0
union all
select  2, 9, cast(null as bigint), o.OtherPaymentNo, o.BillDate,
        isnull(o.OriginalInvoiceAmount, 0), isnull(o.OriginalGenPaymentAmount, 0), isnull(o.OriginalGenPaymentAmount, 0)
from    dbo.RPOtherPaymentHeader o
where   o.SupplierNCodeID = @SupplierNCodeID and o.ApproveStatus = 2", parameters);
        }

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

        /// <summary>Without a select target the payment manager's purchase pane has no suppliers: the BLL asks this only
        /// when its criteria are not used, and nothing shows what list it would read then.</summary>
        public DataTable GetStockBillSupplier(DALExecuteArgs args)
        { throw new NotSupportedException("DALRPPaymentHeader.GetStockBillSupplier: no caller shows which suppliers it lists."); }

        /// <summary>The "@ID0, @ID1" list of the bill numbers a caller lists ("5,9"), with their parameters.</summary>
        private static string IdList(string ids, TSDbParameterCollection parameters)
        {
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (string id in (ids ?? "").Split(','))
            {
                if (id.Trim() == "")
                    continue;
                names.Add("@ID" + names.Count);
                parameters.Add(new TSDbParameter(names[names.Count - 1].Substring(1), new t_BigID(Convert.ToInt64(id.Trim()))));
            }
            return names.Count == 0 ? "null" : string.Join(", ", names.ToArray());
        }

        /// <summary>The purchase orders the chosen stock bills' lines came from (the pane's purchase list: type, supplier,
        /// coding and the order's total of its lines).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetStockRefPurchase(DALExecuteArgs args, t_nDesc StockBillNoStr)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            return Query(args, @"
select  h.PurchaseOrderNo, h.PurchaseBillType, n.NCodeName as SupplierNCodeName, h.BillCoding,
        isnull((select sum(d.OriginalTotalAmount) from dbo.PMPurchaseOrderDetail d where d.PurchaseOrderNo = h.PurchaseOrderNo), 0) as OriginalTotalAmount
from    dbo.PMPurchaseOrderHeader h
        left outer join dbo.BDNCode n on
            n.NCodeItemID = h.SupplierNCodeID
where   h.PurchaseOrderNo in ( select sd.PurchaseOrderNo from dbo.IMStockBillDetail sd where sd.StockBillNo in ( " + IdList(StockBillNoStr.Value, parameters) + " ) )", parameters);
        }

        /// <summary>The payments of the chosen stock bills (the pane's payment list): those with a line paying one of them
        /// (detail type 8) and the advance payments made from them (their AdvancePaymentNo).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetStockRefPayment(DALExecuteArgs args, t_nDesc StockBillNoStr)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            string ids = IdList(StockBillNoStr.Value, parameters);
            return Query(args, @"
select  h.PaymentNo, n.NCodeName as SupplierNCodeName, h.BillCoding, isnull(h.OriginalPaymentAmount, 0) as OriginalPaymentAmount,
        isnull(h.OriginalDiscountAmount, 0) as OriginalDiscountAmount, isnull(h.DiscountRate, 0) as DiscountRate, h.ApproveStatus
from    dbo.RPPaymentHeader h
        left outer join dbo.BDNCode n on
            n.NCodeItemID = h.SupplierNCodeID
where   h.PaymentNo in ( select d.PaymentNo from dbo.RPPaymentDetail d where d.PaymentDetailType = 8 and d.InvoiceNo in ( " + ids + @" ) )
        or h.PaymentNo in ( select s.AdvancePaymentNo from dbo.IMStockBillHeader s where s.StockBillNo in ( " + ids + " ) )", parameters);
        }

        /// <summary>The advance the supplier's approved advance payments (type 2) paid, which the BLL checks the advance
        /// its bills drew against on approving and unapproving.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetSUMAdvanceAmount(DALExecuteArgs args, t_BigID SupplierNCodeID, ref t_Amount SumAdvanceAmount)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            parameters.Add(new TSDbParameter("SumAdvanceAmount", SumAdvanceAmount, true));
            Execute(args, "select @SumAdvanceAmount = sum(isnull(OriginalPaymentAmount, 0)) from dbo.RPPaymentHeader" + "\r\n" +
                "where SupplierNCodeID = @SupplierNCodeID and PaymentType = 2 and ApproveStatus = 2", parameters);
            SumAdvanceAmount.SetValueWithObject(((TSDbParameter)parameters["SumAdvanceAmount"]).Value);
            SumAdvanceAmount.IsNullToZero();
        }

        /// <summary>The supplier's advance is not kept apart: <see cref="GetSupplierById"/> sums it from the bills
        /// themselves (what its advance payments paid less what its other bills drew), so saving, editing or deleting a
        /// bill already moves it, and these have nothing to store.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateRPPaymentHeader_AddSupplierAdvancePayment(DALExecuteArgs args, t_BigID SupplierNCodeID, t_Amount SumAdvanceAmount)
        {
        }

        /// <summary>See <see cref="UpdateRPPaymentHeader_AddSupplierAdvancePayment"/>: the BLL passes the supplier and the
        /// change of the bill's own CurrentAdvancePayment, which the bill's update or delete writes.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeductSupplierAdvanceAmount(DALExecuteArgs args, t_BigID PaymentNo, t_Amount PaymentedAmount)
        {
        }

        /// <summary>Marks the stock bill as made into the advance payment (its AdvancePaymentNo, which the payment
        /// manager's purchase pane checks); the BLL passes no payment to free it again.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALRPPaymentHeader_UpdateStockBillAdvancePaymentNo(DALExecuteArgs args, t_BigID PaymentNo, t_BigID StockBillNo)
        {
            TSDbParameterCollection parameters = ByPaymentNo(args, PaymentNo);
            parameters.Add(new TSDbParameter("StockBillNo", StockBillNo));
            Execute(args, "update dbo.IMStockBillHeader set AdvancePaymentNo = @PaymentNo, ChangedBy = @LoginName, ChangeTime = getdate()" + "\r\n" +
                "where StockBillNo = @StockBillNo", parameters);
        }

        /// <summary>The approved payment's entry in its account's fund book (048's DALCMFundBook, as the fund book page
        /// writes one), unless it has one: the amount it paid (OriginalDiscountAmount) on the credit side, a negative
        /// amount on the debit side, in the fiscal period of its date; the entry is for query only and the payment keeps its
        /// FundBookID. A payment without account or amount has none.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALRPPaymentHeader_GenFundBook(DALExecuteArgs args, t_BigID PaymentNo)
        {
            DataTable header = GetRPPaymentHeader(args, PaymentNo);
            if (header.Rows.Count == 0)
                return;
            DataRow row = header.Rows[0];
            decimal amount = row["OriginalDiscountAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(row["OriginalDiscountAmount"]);
            if (row["AccountNCodeID"] == DBNull.Value || Convert.ToInt64(row["AccountNCodeID"]) == 0 || amount == 0)
                return;
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FundBookID", new t_BigID(row["FundBookID"])));
            if (Query(args, "select FundBookID from dbo.CMFundBook where FundBookID = @FundBookID", parameters).Rows.Count > 0)
                return;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("BillDate", new t_DTSmall(row["BillDate"])));
            DataTable period = Query(args, "select FiscalPeriodID from dbo.FDFiscalPeriod where DateFrom <= @BillDate and LessThanDate > @BillDate", parameters);
            t_Amount debit = new t_Amount(amount < 0 ? (object)(-amount) : null);
            t_Amount credit = new t_Amount(amount > 0 ? (object)amount : null);
            t_BigID FundBookID;
            new DALCMFundBook().DALCMFundBook_Insert(args, out FundBookID, new t_BigID(row["AccountNCodeID"]),
                new t_ID(period.Rows.Count > 0 ? period.Rows[0]["FiscalPeriodID"] : null), new t_ID(), new t_DTSmall(row["BillDate"]), new t_ID(),
                new t_ID(), debit, credit, new t_Amount(), debit, credit, new t_Amount(), new t_BigID(row["SettlementNCodeID"]), new t_Desc(),
                new t_DTSmall(), new t_BigID(row["SupplierNCodeID"]), new t_BigID(row["CustomerNCodeID"]), new t_nDesc(), new t_nDesc(row["Description"]),
                new t_Bool(0), new t_DTSmall(), new t_Bool(0), new t_Bool(1), new t_BigID(), new t_BigID(), new t_Float(1m), new t_Status(0));
            parameters = ByPaymentNo(args, PaymentNo);
            parameters.Add(new TSDbParameter("FundBookID", FundBookID));
            Execute(args, "update dbo.CMFundBook set QueryOnly = 1 where FundBookID = @FundBookID" + "\r\n" +
                "update dbo.RPPaymentHeader set FundBookID = @FundBookID where PaymentNo = @PaymentNo", parameters);
        }

        /// <summary>Takes the unapproved payment's fund book entry away (the payment first lets go of it).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALRPPaymentHeader_DeleteFundBook(DALExecuteArgs args, t_BigID PaymentNo)
        {
            DataTable header = GetRPPaymentHeader(args, PaymentNo);
            if (header.Rows.Count == 0 || header.Rows[0]["AccountNCodeID"] == DBNull.Value || Convert.ToInt64(header.Rows[0]["AccountNCodeID"]) == 0
                || header.Rows[0]["FundBookID"] == DBNull.Value || Convert.ToInt64(header.Rows[0]["FundBookID"]) == 0)
                return;
            Execute(args, "update dbo.RPPaymentHeader set FundBookID = null where PaymentNo = @PaymentNo", ByPaymentNo(args, PaymentNo));
            new DALCMFundBook().DALCMFundBook_Delete(args, new t_BigID(header.Rows[0]["FundBookID"]));
        }
    }
}
