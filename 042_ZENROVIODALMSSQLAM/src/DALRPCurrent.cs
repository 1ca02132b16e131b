using System;
using System.Data;

using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALAM;

namespace ZENROVIO.DALMSSQLAM
{
    /// <summary>
    /// 往来对账 (BLLRPCurrent's ledger queries). The customers' ledger reads the sales orders (dbo.SMInvoiceHeader, their
    /// amounts summed from dbo.SMInvoiceDetail), the other receivables (dbo.RPOtherReceiveHeader with a customer, each owing
    /// its OriginalInvoiceAmount) and the receipts (dbo.RPReceiveHeader, their orders named by their
    /// lines in dbo.RPReceiveDetail, or the other receivables (dbo.RPOtherReceiveHeader) that their lines name:
    /// ReceiveType 9 a receipt of neither, an advance where AdvancedPaymentAmount is set and neither is named); the
    /// customers are the code items of dbo.BDNCode with dbo.BDCustomer's region. The order headers hold no department,
    /// salesman, approval or production time, so those filters and columns stay empty and the dates are the bill dates.
    /// The suppliers' ledger reads the suppliers' in-stock bills (dbo.IMStockBillHeader), their other payables
    /// (dbo.RPOtherPaymentHeader with a supplier, each owing its OriginalInvoiceAmount) and the payments
    /// (dbo.RPPaymentHeader, IsAdvance an advance payment). The fund book and purchase in-stock ledgers
    /// (1110001-1110003) are not served: no page asks for them, and what they select (the fund book's bank and
    /// forbidden-flag choice, the in-stock bills' purchase/payment/return/other amounts) is in no file.
    /// </summary>
    public class DALRPCurrent : IDALRPCurrent
    {
        private const string CustomerWhere = @"
        ( @CustomerNCodeID is null or h.CustomerNCodeID = @CustomerNCodeID ) and
        ( @CustomerNCode is null or c.NCode >= @CustomerNCode ) and
        ( @CustomerNCodeTo is null or c.NCode <= @CustomerNCodeTo ) and
        ( @CustomerNCodeName is null or c.NCodeName like '%' + @CustomerNCodeName + '%' ) and
        ( @CustomerRegionNCode is null or exists ( select 1 from dbo.BDCustomer bc inner join dbo.BDNCode rg on rg.NCodeItemID = bc.RegionNCodeID
            where bc.NCodeItemID = h.CustomerNCodeID and rg.NCode = @CustomerRegionNCode ) ) ";

        private const string CustomerColumns = @"
    h.CustomerNCodeID, c.NCode as CustomerNCode, c.NCodeName as CustomerNCodeName, c.NCodeNameFull as CustomerNCodeFullName,
    cast(null as bigint) as DepartmentNCodeID, cast(null as nvarchar(50)) as DepartmentNCode, cast(null as nvarchar(50)) as DepartmentNCodeName,
    cast(null as bigint) as MarkUserNCodeID, cast(null as nvarchar(50)) as MarkUserNCode, cast(null as nvarchar(50)) as MarkUserNCodeName,
    cast(null as datetime) as ApproveTime, cast(null as datetime) as AllowProduceTime ";

        private static TSDbParameterCollection CustomerParameters(t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc CustomerNCodeName, t_nDesc CustomerRegionNCode)
        {
            CustomerNCode.NullIfEmpty();
            CustomerNCodeTo.NullIfEmpty();
            CustomerNCodeName.NullIfEmpty();
            CustomerRegionNCode.NullIfEmpty();
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("BillDate", BillDate));
            paramList.Add(new TSDbParameter("BillDateTo", BillDateTo));
            paramList.Add(new TSDbParameter("ApproveStatus0", ApproveStatus0));
            paramList.Add(new TSDbParameter("ApproveStatus1", ApproveStatus1));
            paramList.Add(new TSDbParameter("ApproveStatus2", ApproveStatus2));
            paramList.Add(new TSDbParameter("CustomerNCode", CustomerNCode));
            paramList.Add(new TSDbParameter("CustomerNCodeTo", CustomerNCodeTo));
            paramList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            paramList.Add(new TSDbParameter("CustomerNCodeName", CustomerNCodeName));
            paramList.Add(new TSDbParameter("CustomerRegionNCode", CustomerRegionNCode));
            return paramList;
        }

        /// <summary>The receipts of the approval states asked for, in the bill date range, with their customers.</summary>
        private static DataTable GetReceives(DALExecuteArgs args, string strKindWhere, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc CustomerNCodeName, t_nDesc CustomerRegionNCode)
        {
            TSDbParameterCollection paramList = CustomerParameters(BillDate, BillDateTo, ApproveStatus0, ApproveStatus1, ApproveStatus2, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, CustomerNCodeName, CustomerRegionNCode);
            string strValue = @"
select  h.ReceiveNo as BillNo, o.InvoiceNo, coalesce(o.OtherReceiveNo, case when o.InvoiceNo is null then - h.ReceiveNo end) as OtherReceiveNo,
    h.BillDate, h.ReceiveType as AccountBillType, h.BillCoding, h.AccountNCodeID, h.Description,
    h.OriginalReceiveAmount as OriginalRealReceiveAmount, h.OriginalDiscountAmount, h.AdvancedPaymentAmount, h.AdvancedPaymentAmount as AdvanceAmount,
    cast(null as decimal(18, 2)) as OriginalShouldReceiveBal,
    h.OriginalReceiveAmount as ActualReceivedAmount, h.OriginalDiscountAmount as DiscountAmount,
    cast(null as decimal(18, 2)) as ShouldReceiveBal, cast(null as decimal(18, 2)) as BalancedAmount, cast(null as decimal(18, 2)) as UnBalanceAmount,
    cast(null as decimal(18, 2)) as OriginalBalancedAmount, cast(null as decimal(18, 2)) as OriginalUnBalanceAmount,
    cast(null as datetime) as ReceiveDeadline, " + CustomerColumns + @"
from    dbo.RPReceiveHeader h
    left outer join ( select ReceiveNo, min(InvoiceNo) as InvoiceNo, min(OtherReceiveNo) as OtherReceiveNo from dbo.RPReceiveDetail group by ReceiveNo ) o on o.ReceiveNo = h.ReceiveNo
    left outer join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID
where   h.ApproveStatus in ( @ApproveStatus0, @ApproveStatus1, @ApproveStatus2 ) and
        ( @BillDate is null or h.BillDate >= @BillDate ) and ( @BillDateTo is null or h.BillDate < @BillDateTo ) and
        " + strKindWhere + " and " + CustomerWhere;
            // a receipt of neither an order nor an other receivable is keyed by its negated number, which names no other receivable;
            // the ledger keeps an order's receipts in its DTReceive cell: a table is sent only under a name
            DataTable dtReceive = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
            dtReceive.TableName = "RPReceiveHeader";
            return dtReceive;
        }

        public DataTable GetInvoiceHeaderSalesMode1(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_Status DisplayReceiveStatus, t_nDesc CustomerRegionNCode, t_nDesc CustomerNCodeName, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo)
        {
            TSDbParameterCollection paramList = CustomerParameters(BillDate, BillDateTo, ApproveStatus0, ApproveStatus1, ApproveStatus2, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, CustomerNCodeName, CustomerRegionNCode);
            string strValue = @"
select  h.InvoiceNo, cast(null as bigint) as OtherReceiveNo, h.BillDate, 30 as AccountBillType, N'销售订单' as BillCoding,
    h.Description, cast(null as datetime) as ReceiveDeadline,
    a.Amount as InvoiceAmount, r.Amount as ReceivedAmount, a.Amount - isnull(r.Amount, 0) as UnReceivedAmount,
    a.Amount as OriginalInvoiceAmount, r.Amount as OriginalReceivedAmount, a.Amount - isnull(r.Amount, 0) as UnOriginalReceivedAmount,
    r.Amount as ActualReceivedAmount, r.Amount as OriginalActualReceivedAmount, r.Discount as DiscountAmount, r.Discount as OriginalDiscountAmount,
    cast(null as bigint) as MakeOutManNCodeID, cast(null as nvarchar(50)) as MakeOutManNCode, cast(null as nvarchar(50)) as MakeOutManNCodeName,
    cast(null as int) as InvoiceDispatchStatus, cast(null as nvarchar(50)) as EngineeringAddress, " + CustomerColumns + @"
from    dbo.SMInvoiceHeader h
    left outer join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID
    left outer join ( select InvoiceNo, sum(OriginalTotalAmount) as Amount from dbo.SMInvoiceDetail group by InvoiceNo ) a on a.InvoiceNo = h.InvoiceNo
    left outer join ( select d.InvoiceNo, sum(d.OriginalRealReceiveAmount) as Amount, sum(d.OriginalDiscountAmount) as Discount from dbo.RPReceiveDetail d
        inner join dbo.RPReceiveHeader rh on rh.ReceiveNo = d.ReceiveNo
        where rh.ApproveStatus in ( @ApproveStatus0, @ApproveStatus1, @ApproveStatus2 ) group by d.InvoiceNo ) r on r.InvoiceNo = h.InvoiceNo
where   h.ApproveStatus in ( @ApproveStatus0, @ApproveStatus1, @ApproveStatus2 ) and
        ( @BillDate is null or h.BillDate >= @BillDate ) and ( @BillDateTo is null or h.BillDate < @BillDateTo ) and " + CustomerWhere + @"
union all
select  cast(null as bigint) as InvoiceNo, h.OtherReceiveNo, h.BillDate, 32 as AccountBillType, h.BillCoding,
    h.Description, cast(null as datetime) as ReceiveDeadline,
    h.OriginalInvoiceAmount as InvoiceAmount, r.Amount as ReceivedAmount, h.OriginalInvoiceAmount - isnull(r.Amount, 0) as UnReceivedAmount,
    h.OriginalInvoiceAmount as OriginalInvoiceAmount, r.Amount as OriginalReceivedAmount, h.OriginalInvoiceAmount - isnull(r.Amount, 0) as UnOriginalReceivedAmount,
    r.Amount as ActualReceivedAmount, r.Amount as OriginalActualReceivedAmount, r.Discount as DiscountAmount, r.Discount as OriginalDiscountAmount,
    cast(null as bigint) as MakeOutManNCodeID, cast(null as nvarchar(50)) as MakeOutManNCode, cast(null as nvarchar(50)) as MakeOutManNCodeName,
    cast(null as int) as InvoiceDispatchStatus, cast(null as nvarchar(50)) as EngineeringAddress, " + CustomerColumns + @"
from    dbo.RPOtherReceiveHeader h
    left outer join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID
    left outer join ( select d.OtherReceiveNo, sum(d.OriginalRealReceiveAmount) as Amount, sum(d.OriginalDiscountAmount) as Discount from dbo.RPReceiveDetail d
        inner join dbo.RPReceiveHeader rh on rh.ReceiveNo = d.ReceiveNo
        where rh.ApproveStatus in ( @ApproveStatus0, @ApproveStatus1, @ApproveStatus2 ) group by d.OtherReceiveNo ) r on r.OtherReceiveNo = h.OtherReceiveNo
where   h.ApproveStatus in ( @ApproveStatus0, @ApproveStatus1, @ApproveStatus2 ) and h.CustomerNCodeID is not null and
        ( @BillDate is null or h.BillDate >= @BillDate ) and ( @BillDateTo is null or h.BillDate < @BillDateTo ) and " + CustomerWhere;
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }

        public DataTable GetReceiveDetail(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_nDesc CustomerNCodeName, t_nDesc CustomerRegionNCode, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo)
        {
            return GetReceives(args, "( o.InvoiceNo is not null or o.OtherReceiveNo is not null )", BillDate, BillDateTo, ApproveStatus0, ApproveStatus1, ApproveStatus2, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, CustomerNCodeName, CustomerRegionNCode);
        }

        public DataTable GetReceiveHeaderReceiveType9(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_nDesc CustomerNCodeName, t_nDesc CustomerRegionNCode, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo)
        {
            return GetReceives(args, "o.InvoiceNo is null and o.OtherReceiveNo is null and h.ReceiveType = 9", BillDate, BillDateTo, ApproveStatus0, ApproveStatus1, ApproveStatus2, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, CustomerNCodeName, CustomerRegionNCode);
        }

        public DataTable GetAdvancedReceiveAmount(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_nDesc CustomerNCodeName, t_nDesc CustomerRegionNCode, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo)
        {
            return GetReceives(args, "o.InvoiceNo is null and o.OtherReceiveNo is null and h.ReceiveType <> 9 and isnull(h.AdvancedPaymentAmount, 0) <> 0", BillDate, BillDateTo, ApproveStatus0, ApproveStatus1, ApproveStatus2, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, CustomerNCodeName, CustomerRegionNCode);
        }

        /// <summary>Each customer's balance before the range: the orders' and other receivables' amounts less the receipts, and the advances.</summary>
        public DataTable GetAccountForCustomerGetBalInit(DALExecuteArgs args, t_BigID SessionID, t_DTSmall BillDate, t_DTSmall BillDateTo, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc CustomerRegionNCode, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_Bool IncludeUnApprove, t_nDesc CustomerNCodeName, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo)
        {
            IncludeUnApprove.IsNullToZero();
            t_Status approveFrom = new t_Status(IncludeUnApprove.Value != 0 ? (byte)0 : (byte)2);
            TSDbParameterCollection paramList = CustomerParameters(BillDate, BillDateTo, approveFrom, approveFrom, approveFrom, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, CustomerNCodeName, CustomerRegionNCode);
            string strValue = @"
select  h.CustomerNCodeID, sum(h.Amount) as ShouldReceiveBal, sum(h.Amount) as OriginalShouldReceiveBal,
    sum(h.Advance) as AdvanceAmount, sum(h.Advance) as AdvanceReceiveAmount, cast(null as decimal(18, 2)) as AdvancePayAmount
from (
    select i.CustomerNCodeID, d.OriginalTotalAmount as Amount, cast(0 as decimal(18, 2)) as Advance
    from dbo.SMInvoiceDetail d inner join dbo.SMInvoiceHeader i on i.InvoiceNo = d.InvoiceNo
    where i.ApproveStatus >= @ApproveStatus0 and i.BillDate < @BillDate
    union all
    select o.CustomerNCodeID, isnull(o.OriginalInvoiceAmount, 0), cast(0 as decimal(18, 2))
    from dbo.RPOtherReceiveHeader o
    where o.ApproveStatus >= @ApproveStatus0 and o.BillDate < @BillDate and o.CustomerNCodeID is not null
    union all
    select r.CustomerNCodeID, - isnull(r.OriginalReceiveAmount, 0) - isnull(r.OriginalDiscountAmount, 0), isnull(r.AdvancedPaymentAmount, 0)
    from dbo.RPReceiveHeader r
    where r.ApproveStatus >= @ApproveStatus0 and r.BillDate < @BillDate ) h
    left outer join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID
where   " + CustomerWhere + @"
group by h.CustomerNCodeID";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }

        public DataTable GetCustomer(DALExecuteArgs args, t_BigID CustomerNCodeID)
        {
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, @"
select  NCodeItemID as CustomerNCodeID, NCode as CustomerNCode, NCodeName as CustomerNCodeName, NCodeNameFull as CustomerNCodeFullName
from    dbo.BDNCode
where   NCodeItemID = @CustomerNCodeID", paramList);
        }

        /// <summary>The customers (the customers' table holds no short name: the code item's name stands for it).</summary>
        public DataTable GetCustomer(DALExecuteArgs args)
        {
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, @"
select  c.NCodeItemID as CustomerNCodeID, n.NCode as CustomerNCode, n.NCodeName as CustomerNCodeName, n.NCodeName as ShortName
from    dbo.BDCustomer c inner join dbo.BDNCode n on n.NCodeItemID = c.NCodeItemID");
        }

        public DataTable GetCustomerRegion(DALExecuteArgs args)
        {
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, @"
select  c.NCodeItemID, c.RegionNCodeID as CustomerRegionNCodeID, r.NCode as CustomerRegionNCode, r.NCodeName as CustomerRegionNCodeName
from    dbo.BDCustomer c inner join dbo.BDNCode r on r.NCodeItemID = c.RegionNCodeID");
        }

        /// <summary>The code items the receipts' accounts name.</summary>
        public DataTable GetAccount(DALExecuteArgs args)
        {
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, @"
select  n.NCodeItemID, n.NCode, n.NCodeName
from    dbo.BDNCode n
where   exists ( select 1 from dbo.RPReceiveHeader r where r.AccountNCodeID = n.NCodeItemID )");
        }

        public DataTable GetInvoiceDetail(DALExecuteArgs args)
        {
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, @"
select  d.InvoiceNo, cast(null as bigint) as BOMHeaderID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName,
    cast(null as decimal(18, 4)) as ItemAttrib1, cast(null as decimal(18, 4)) as ItemAttrib2, cast(null as decimal(18, 4)) as ItemAttrib3,
    cast(null as nvarchar(50)) as ItemAttrib4, cast(null as nvarchar(50)) as ItemAttrib5, cast(null as nvarchar(50)) as ItemAttrib6,
    d.InvoiceQty as Qty, cast(null as decimal(18, 4)) as SndQty,
    cast(null as decimal(18, 4)) as Price, cast(null as decimal(18, 4)) as BillPrice4Tax, d.OriginalTotalAmount as Amount, d.OriginalTotalAmount as Amount4Tax,
    cast(null as decimal(18, 4)) as OriginalBillPrice, cast(null as decimal(18, 4)) as OriginalBillPrice4Tax, d.OriginalTotalAmount as OriginalAmount, d.OriginalTotalAmount as OriginalAmount4Tax,
    cast(null as nvarchar(50)) as ItemPropertyNCode01, cast(null as nvarchar(50)) as ItemPropertyNCodeName01,
    cast(null as nvarchar(50)) as Description, cast(null as nvarchar(50)) as ParmDescription
from    dbo.SMInvoiceDetail d left outer join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID");
        }

        /// <summary>The names of the ledger's bill types (ERP_ConstConfig's AccountBillType entries).</summary>
        public DataTable GetConstConfig(DALExecuteArgs args)
        {
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, @"
select  ConstValue, ConstText from dbo.ERP_ConstConfig where FieldName = 'AccountBillType'");
        }

        public DataTable GetInvoiceHeaderSalesMode2(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_nDesc CustomerRegionNCode, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy)
        {
            throw new NotSupportedException("DALRPCurrent.GetInvoiceHeaderSalesMode2 is called by no ledger.");
        }

        public DataTable GetReceiveHeaderReceiveType1(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_nDesc CustomerRegionNCode, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy)
        {
            throw new NotSupportedException("DALRPCurrent.GetReceiveHeaderReceiveType1 is called by no ledger.");
        }

        private const string SupplierColumns = @"
    h.SupplierNCodeID, s.NCode as SupplierNCode, s.NCodeName as SupplierNCodeName,
    cast(null as bigint) as SupplierRegionNCodeID, cast(null as nvarchar(50)) as SupplierRegionNCode, cast(null as nvarchar(50)) as SupplierRegionNCodeName,
    h.DepartmentNCodeID, dp.NCode as DepartmentNCode, dp.NCodeName as DepartmentNCodeName,
    cast(null as bigint) as MarkUserNCodeID, cast(null as nvarchar(50)) as MarkUserNCode, cast(null as nvarchar(50)) as MarkUserNCodeName ";

        /// <summary>The approved supplier bills of one source in the date range: by the bill date when StatisticsDateBy is 1,
        /// else by the approval time (the suppliers hold no region, the bills no salesman: those filters stay unused).</summary>
        private static DataTable GetSupplierBills(DALExecuteArgs args, string strSelect, string strFrom, t_DTSmall BillDate, t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo, t_nDesc SupplierNCodeName, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_BigID SupplierNCodeID, string strKindWhere = "1 = 1")
        {
            SupplierNCode.NullIfEmpty();
            SupplierNCodeTo.NullIfEmpty();
            SupplierNCodeName.NullIfEmpty();
            DepartmentNCode.NullIfEmpty();
            DepartmentNCodeTo.NullIfEmpty();
            bool byBillDate = StatisticsDateBy.Value == 1;
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("DateFrom", byBillDate ? BillDate : ApproveTime));
            paramList.Add(new TSDbParameter("DateTo", byBillDate ? BillDateTo : ApproveTimeTo));
            paramList.Add(new TSDbParameter("SupplierNCode", SupplierNCode));
            paramList.Add(new TSDbParameter("SupplierNCodeTo", SupplierNCodeTo));
            paramList.Add(new TSDbParameter("SupplierNCodeName", SupplierNCodeName));
            paramList.Add(new TSDbParameter("DepartmentNCode", DepartmentNCode));
            paramList.Add(new TSDbParameter("DepartmentNCodeTo", DepartmentNCodeTo));
            paramList.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            string strDate = byBillDate ? "h.BillDate" : "h.ApproveTime";
            string strValue = @"
select  " + strSelect + ", " + SupplierColumns + @"
from    " + strFrom + @"
    left outer join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID
    left outer join dbo.BDNCode dp on dp.NCodeItemID = h.DepartmentNCodeID
where   h.ApproveStatus = 2 and h.SupplierNCodeID is not null and
        ( @DateFrom is null or " + strDate + @" >= @DateFrom ) and ( @DateTo is null or " + strDate + @" < @DateTo ) and
        ( @SupplierNCodeID is null or h.SupplierNCodeID = @SupplierNCodeID ) and
        ( @SupplierNCode is null or s.NCode >= @SupplierNCode ) and ( @SupplierNCodeTo is null or s.NCode <= @SupplierNCodeTo ) and
        ( @SupplierNCodeName is null or s.NCodeName like '%' + @SupplierNCodeName + '%' ) and
        ( @DepartmentNCode is null or dp.NCode >= @DepartmentNCode ) and ( @DepartmentNCodeTo is null or dp.NCode <= @DepartmentNCodeTo ) and " + strKindWhere;
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }

        /// <summary>The suppliers' in-stock bills (dbo.IMStockBillHeader with a supplier), each owing its total, and their
        /// other payables (dbo.RPOtherPaymentHeader with a supplier, under its number), each owing its OriginalInvoiceAmount.</summary>
        public DataTable GetStockBillHeader(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo, t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_BigID SupplierNCodeID)
        {
            return GetSupplierBills(args, @"h.StockBillNo, h.OtherPaymentNo, h.BillDate, h.ApproveTime, h.AccountBillType,
    h.BillName, h.HeaderTotalAmount, h.Description", @"(
    select StockBillNo, cast(null as bigint) as OtherPaymentNo, BillDate, ApproveTime, 10 as AccountBillType, StockBillName as BillName,
        TotalAmount as HeaderTotalAmount, Description, SupplierNCodeID, DepartmentNCodeID, ApproveStatus
    from dbo.IMStockBillHeader
    union all
    select cast(null as bigint), OtherPaymentNo, BillDate, ApproveTime, 11, BillCoding, OriginalInvoiceAmount, Description, SupplierNCodeID, DepartmentNCodeID, ApproveStatus
    from dbo.RPOtherPaymentHeader ) h",
                BillDate, BillDateTo, SupplierNCode, SupplierNCodeTo, SupplierNCodeName, DepartmentNCode, DepartmentNCodeTo, ApproveTime, ApproveTimeTo, StatisticsDateBy, SupplierNCodeID);
        }

        /// <summary>The payments (dbo.RPPaymentHeader, not an advance): the amount paid, its advance part and the discount.</summary>
        public DataTable GetPaymentHeader(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo, t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_BigID SupplierNCodeID)
        {
            return GetSupplierBills(args, @"h.PaymentNo, h.BillDate, h.ApproveTime, 20 as AccountBillType, N'付款单' as BillName,
    h.OriginalPaymentAmount, h.CurrentAdvancePayment, h.OriginalAmount4Discount, h.Description", "dbo.RPPaymentHeader h",
                BillDate, BillDateTo, SupplierNCode, SupplierNCodeTo, SupplierNCodeName, DepartmentNCode, DepartmentNCodeTo, ApproveTime, ApproveTimeTo, StatisticsDateBy, SupplierNCodeID, "h.IsAdvance = 0");
        }

        /// <summary>The advance payments (dbo.RPPaymentHeader with IsAdvance).</summary>
        public DataTable GetPaymentAdvanceHeader(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo, t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_BigID SupplierNCodeID)
        {
            return GetSupplierBills(args, @"h.PaymentNo, h.BillDate, h.ApproveTime, 21 as AccountBillType, N'预付款单' as BillName,
    h.OriginalPaymentAmount, h.Description", "dbo.RPPaymentHeader h",
                BillDate, BillDateTo, SupplierNCode, SupplierNCodeTo, SupplierNCodeName, DepartmentNCode, DepartmentNCodeTo, ApproveTime, ApproveTimeTo, StatisticsDateBy, SupplierNCodeID, "h.IsAdvance = 1");
        }

        /// <summary>Each supplier's balance before the range: the bills and other payables owed, the payments made, the
        /// advances paid and the advance parts of the payments (used advances, negative).</summary>
        public DataTable GetAccountForSupplierGetBalInit(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo, t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_BigID SupplierNCodeID)
        {
            bool byBillDate = StatisticsDateBy.Value == 1;
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("DateFrom", byBillDate ? BillDate : ApproveTime));
            paramList.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            string strDate = byBillDate ? "BillDate" : "ApproveTime";
            string strValue = @"
select  h.SupplierNCodeID, s.NCode as SupplierNCode, s.NCodeName as SupplierNCodeName,
    cast(null as bigint) as SupplierRegionNCodeID, cast(null as nvarchar(50)) as SupplierRegionNCode, cast(null as nvarchar(50)) as SupplierRegionNCodeName,
    sum(h.ShouldPay) as OriginalShouldPaymentBal, sum(h.Paid) as OriginalActualPaymentBal, sum(h.Advance) as PaymentAdvance, sum(h.UsedAdvance) as UsedPaymentAdvance
from (
    select SupplierNCodeID, isnull(TotalAmount, 0) as ShouldPay, cast(0 as decimal(18, 2)) as Paid, cast(0 as decimal(18, 2)) as Advance, cast(0 as decimal(18, 2)) as UsedAdvance
    from dbo.IMStockBillHeader where ApproveStatus = 2 and SupplierNCodeID is not null and " + strDate + @" < @DateFrom
    union all
    select SupplierNCodeID, isnull(OriginalInvoiceAmount, 0), 0, 0, 0
    from dbo.RPOtherPaymentHeader where ApproveStatus = 2 and SupplierNCodeID is not null and " + strDate + @" < @DateFrom
    union all
    select SupplierNCodeID, 0, case when IsAdvance = 0 then isnull(OriginalPaymentAmount, 0) + isnull(OriginalAmount4Discount, 0) else 0 end,
        case when IsAdvance = 1 then isnull(OriginalPaymentAmount, 0) else 0 end, - isnull(CurrentAdvancePayment, 0)
    from dbo.RPPaymentHeader where ApproveStatus = 2 and " + strDate + @" < @DateFrom ) h
    left outer join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID
where   @SupplierNCodeID is null or h.SupplierNCodeID = @SupplierNCodeID
group by h.SupplierNCodeID, s.NCode, s.NCodeName";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }

        public DataTable DALRPCurrent_AccountForCMFundBook(DALExecuteArgs args, t_DTSmall BookDate, t_DTSmall BookDateTo, t_BigID BankNCodeID, t_BigID AccountNCodeID, t_Bool IsForBidden)
        {
            throw new NotSupportedException("The fund book ledger is not served: its bank and forbidden-flag selection is in no file.");
        }

        public DataTable DALRPCurrent_AccountForPurchaseInStock(DALExecuteArgs args, out t_Amount OldPaymentAmount, out t_Amount OldOriginalAmount4Discount, out t_Amount OldPurchaseAmount, t_DTSmall BillDate, t_DTSmall BillDateTo, t_BigID SupplierNCodeID)
        {
            throw new NotSupportedException("The purchase in-stock ledger is not served: the schema holds no purchase in-stock amounts.");
        }

        public DataTable DALRPCurrent_AccountForPurchaseInStockList(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_BigID SupplierNCodeID)
        {
            throw new NotSupportedException("The purchase in-stock ledger is not served: the schema holds no purchase in-stock amounts.");
        }
    }
}
