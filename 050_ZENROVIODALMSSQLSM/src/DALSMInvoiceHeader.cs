/*
 * Reads and writes sales invoice headers in SQL Server: the SMInvoiceHeader row, its one-to-one
 * EXSMInvoiceHeader extension row, and linked customer credit totals, detail lines, serial numbers
 * and stock bills. Each method fills a TSDbParameterCollection whose names match the @names in a
 * T-SQL batch. It then passes both to DBHelper, either to read a DataTable or to execute the batch
 * and read output parameters back. The class has no fields, so all shared state is in database
 * rows, and args.LoginName fills the audit columns. Insert creates the header and its extension
 * row together, several setters create the extension row on demand, and Delete removes the
 * extension row before the header.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.Data.Contants;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>
    /// Holds no fields, so calls share nothing but the database rows they touch. Each method's
    /// effect depends only on its arguments and those rows.
    /// </summary>
    public class DALSMInvoiceHeader : IDALSM.IDALSMInvoiceHeader
    {
        #region 基础增删改查方法
        /// <summary>
        /// Returns the header fields used for status checks as one row, or an empty table when the
        /// number matches no header. Every join is a left join, so a missing customer, warehouse or
        /// extension row still yields the header, with nulls in the joined columns.
        /// </summary>
        public DataTable GetSMInvoiceHeaderFew(  DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            // IMWarehouse is joined twice on FittingWarehouseNCodeID. Alias fw supplies the
            // fitting warehouse's default location and alias w2 its name, while w supplies the
            // main warehouse name from WarehouseNCodeID.
            sqlString = @"
select h.CustomerNCodeID,h.DepartmentNCodeID,h.MarkUserNCodeID,h.PreferenceBill,
h.BDBillClassID,h.BillVersionDone,h.ApproveStatus,h.IsCompleted,h.IsCanceled,h.BillVersionDone1,
h.BillVersionDone2,h.BillCoding,h.OriginalInvoiceAmount,h.ReApproved,h.IsAllowProduce,h.BillDate,
h.ProduceMode,h.OriginalGenReceivedAmount,c.IsNeedSubscription,c.NCodeName as CustomerNCodeName,
h.IsAllowOutStock,h.GatheringStatus,h.InvoiceInStockStatus,h.InvoiceDispatchStatus,h.OriginalReceivedAmount
,h.InvoiceHeaderType
,w.NCodeName as WarehouseNCodeName, w2.NCodeName as FittingWarehouseNCodeName,
h.FittingWarehouseNCodeID, fw.DefaultLocationNCodeID as FittingDefaultLocationNCodeID,
exh.ReceiveNo, h.OriginalPaymentAmount, h.CreatedBy
from SMInvoiceHeader h
  left join dbo.BDCustomer c on
        c.NCodeItemID = h.CustomerNCodeID
    left join dbo.IMWarehouse w on 
        w.NCodeItemID = h.WarehouseNCodeID
    left join dbo.IMWarehouse fw on 
        fw.NCodeItemID = h.FittingWarehouseNCodeID
    left join dbo.IMWarehouse w2 on 
        w2.NCodeItemID = h.FittingWarehouseNCodeID
    left join EXSMInvoiceHeader exh on
        exh.InvoiceNo = h.InvoiceNo
where	h.InvoiceNo = @InvoiceNo";
            // ExecuteQueryUnCommitted returns an object, so the result is cast. The cast throws
            // InvalidCastException if anything other than a DataTable comes back.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Reads the header's editable fields plus EngineeringAddress from the extension row. The
        /// left outer join keeps headers that have no extension row and gives them a null address.
        /// </summary>
        public DataTable GetSMInvoiceHeaderFewCopy(  DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
select h.CustomerNCodeID,h.DepartmentNCodeID,h.MarkUserNCodeID,h.PreferenceBill,
h.ProduceMode,h.MarkUser,h.SalesMode,h.ReceiveDeadline,h.Description,h.ContractNumber,
h.SalesTypeNCodeID,h.CustomConsigneeBy,h.DispatchAddress,h.OrderCustomerAddress,
h.CustomerRequireDate,h.DescriptionLong,h.MakeBillEmpNCodeName,eh.EngineeringAddress
from SMInvoiceHeader h
   left outer join dbo.EXSMInvoiceHeader eh on
        eh.InvoiceNo = h.InvoiceNo
where	h.InvoiceNo = @InvoiceNo";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        public DataTable GetSMInvoiceHeaderFewInsert(  DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();

            sqlString = @"
select h.CustomerNCodeID,h.SalesMode,h.DepartmentNCodeID,h.MarkUser,
h.MarkUserNCodeID,h.ReceiveDeadline,h.Description,h.ContractNumber,h.SalesTypeNCodeID,
h.CustomConsigneeBy,h.DispatchAddress,h.OrderCustomerAddress,h.CustomerRequireDate,
h.DescriptionLong,h.MakeBillEmpNCodeName,h.BillCoding,eh.EngineeringAddress,h.ProduceMode
from dbo.SMInvoiceHeader h
    left outer join dbo.EXSMInvoiceHeader eh on
        eh.InvoiceNo = h.InvoiceNo
where	h.InvoiceNo = @InvoiceNo";
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Returns every column of the header, the customer and the extension row, plus the
        /// customer name again under the alias CustomerNCodeName. The left joins keep the header
        /// when the customer or extension row is missing.
        /// </summary>
        public DataTable GetSMInvoiceHeader( DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
select	h.*, c.*, eh.*, c.NCodeName as CustomerNCodeName
from	dbo.SMInvoiceHeader h
    left join dbo.BDCustomer c on
        c.NCodeItemID = h.CustomerNCodeID
    left outer join dbo.EXSMInvoiceHeader eh on
        eh.InvoiceNo = h.InvoiceNo
where	h.InvoiceNo = @InvoiceNo";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Creates a header and its extension row in one batch and returns the new identity through
        /// the out parameter. The caller supplies neither BillCoding nor BillVersion: BillCoding is
        /// copied from InvoiceName and BillVersion starts at 1, while CreatedBy and ChangedBy both
        /// receive the login name.
        /// </summary>
        public void Insert(  DALExecuteArgs args, t_BigID SessionID ,out t_BigID InvoiceNo , t_nDesc InvoiceName , t_ID InvoiceDailySeq , t_Status SalesMode , t_BigID CustomerNCodeID , t_BigID DepartmentNCodeID , t_nUser MarkUser , t_BigID MarkUserNCodeID , t_DTSmall ReceiveDeadline , t_BigDesc Description , t_nDesc ContractNumber , t_BigID SalesTypeNCodeID , t_nDesc CustomConsigneeBy , t_nDesc DispatchAddress , t_nDesc OrderCustomerAddress , t_DTSmall CustomerRequireDate , t_nText DescriptionLong , t_nDesc MakeBillEmpNCodeName , t_Status PreferenceBill , t_nDesc RepairInvoiceName , t_BigID RepairInvoiceNo , t_nDesc EngineeringAddress , t_Status ProduceMode , t_Status IsRedBill , t_DTSmall BillDate , t_ID BDBillClassID , t_Status InvoiceHeaderType , t_BigID WarehouseNCodeID , t_BigID FittingWarehouseNCodeID )
        {
            TSDbParameterCollection parm;string sqlString;

            // An out parameter must be assigned before use. Its default value is then registered
            // below as the output slot that the batch writes the identity into.
            InvoiceNo = default(t_BigID);
            Description.IsNullToEmpty();
            ContractNumber.IsNullToEmpty();
            CustomConsigneeBy.IsNullToEmpty();
            DispatchAddress.IsNullToEmpty();
            OrderCustomerAddress.IsNullToEmpty();
            MarkUser.IsNullToEmpty();
            InvoiceName.IsNullToEmpty();

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("SessionID", SessionID));
            // The login name from args fills both CreatedBy and ChangedBy, so the two audit pairs
            // match on a fresh row.
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            // The true flag is used for every value a batch in this class writes back. After
            // execution, this parameter's Value holds what the batch assigned from
            // scope_identity().
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo, true));
            parm.Add(new TSDbParameter("InvoiceName", InvoiceName));
            parm.Add(new TSDbParameter("InvoiceDailySeq", InvoiceDailySeq));
            parm.Add(new TSDbParameter("SalesMode", SalesMode));
            parm.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            parm.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            parm.Add(new TSDbParameter("MarkUser", MarkUser));
            parm.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            parm.Add(new TSDbParameter("ReceiveDeadline", ReceiveDeadline));
            parm.Add(new TSDbParameter("Description", Description));
            parm.Add(new TSDbParameter("ContractNumber", ContractNumber));
            parm.Add(new TSDbParameter("SalesTypeNCodeID", SalesTypeNCodeID));
            parm.Add(new TSDbParameter("CustomConsigneeBy", CustomConsigneeBy));
            parm.Add(new TSDbParameter("DispatchAddress", DispatchAddress));
            parm.Add(new TSDbParameter("OrderCustomerAddress", OrderCustomerAddress));
            parm.Add(new TSDbParameter("CustomerRequireDate", CustomerRequireDate));
            parm.Add(new TSDbParameter("DescriptionLong", DescriptionLong));
            parm.Add(new TSDbParameter("MakeBillEmpNCodeName", MakeBillEmpNCodeName));
            parm.Add(new TSDbParameter("PreferenceBill", PreferenceBill));
            parm.Add(new TSDbParameter("RepairInvoiceName", RepairInvoiceName));
            parm.Add(new TSDbParameter("RepairInvoiceNo", RepairInvoiceNo));
            parm.Add(new TSDbParameter("EngineeringAddress", EngineeringAddress));
            parm.Add(new TSDbParameter("ProduceMode", ProduceMode));
            parm.Add(new TSDbParameter("IsRedBill", IsRedBill));
            parm.Add(new TSDbParameter("BillDate", BillDate));
            parm.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            parm.Add(new TSDbParameter("InvoiceHeaderType", InvoiceHeaderType));
            parm.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            parm.Add(new TSDbParameter("FittingWarehouseNCodeID", FittingWarehouseNCodeID));
            // The first statement replaces @MarkUser with the employee name for MarkUserNCodeID;
            // if no employee row matches, a select assignment leaves the variable unchanged and
            // the caller's MarkUser is stored. Several columns are fixed: source order and stock
            // bill numbers, currency, transport mode and settlement are null, ExchangeRate is 1
            // and IsAutoGen is 0. scope_identity() is read right after the header insert and
            // before the extension insert, because the extension row needs the new number as its
            // key.
            sqlString = @"
select @MarkUser = NCodeName
from dbo.BDEmployee
where NCodeItemID = @MarkUserNCodeID

insert	dbo.SMInvoiceHeader
(	InvoiceName, InvoiceDailySeq, SalesMode, 
	CustomerNCodeID, DepartmentNCodeID, 
	SourceSalesOrderNo, SourceStockBillNo, CurrencyID, ExchangeRate, 
	ReceiveDeadline, Description, IsAutoGen, 
	MarkUser, MarkUserNCodeID, MakeOutMan, MakeOutManNCodeID, HookCheckMan, HookCheckFiscalPeriodID, 
	ContractNumber, TransportMode, SettlementNCodeID,
	SalesTypeNCodeID, CustomConsigneeBy, DispatchAddress, OrderCustomerAddress, CustomerRequireDate, 
	ChangedBy, ChangeTime,DescriptionLong, MakeBillEmpNCodeName	, PreferenceBill, ProduceMode,
    IsRedBill, BDBillClassID, CreatedBy, CreateTime, BillDate, BillCoding, BillVersion, InvoiceHeaderType, WarehouseNCodeID,
    FittingWarehouseNCodeID )
values
(	@InvoiceName, @InvoiceDailySeq, @SalesMode,
	@CustomerNCodeID, @DepartmentNCodeID, 
	null, null,  null, 1, 
	@ReceiveDeadline, @Description, 0, 
	@MarkUser, @MarkUserNCodeID, '', null, '', null, 
	@ContractNumber, null, null,
	@SalesTypeNCodeID, @CustomConsigneeBy, @DispatchAddress, @OrderCustomerAddress, @CustomerRequireDate, 
	@LoginName, getdate(),@DescriptionLong, @MakeBillEmpNCodeName, @PreferenceBill, @ProduceMode,
    @IsRedBill, @BDBillClassID, @LoginName, getdate(), @BillDate, @InvoiceName, 1, @InvoiceHeaderType, @WarehouseNCodeID,
    @FittingWarehouseNCodeID )

set	@InvoiceNo = scope_identity()

insert dbo.EXSMInvoiceHeader(InvoiceNo,RepairInvoiceName,RepairInvoiceNo, EngineeringAddress)
values(@InvoiceNo, @RepairInvoiceName, @RepairInvoiceNo,@EngineeringAddress)
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
            // Copies the output value into the out argument. Without this step the caller would
            // see only the default assigned at entry.
            InvoiceNo.SetValueWithObject(((TSDbParameter)parm["InvoiceNo"]).Value);
        }

        /// <summary>
        /// Overwrites the editable header fields, stamps ChangedBy and ChangeTime, re-derives
        /// BillCoding from InvoiceName and raises BillVersion on every call. It then writes
        /// EngineeringAddress to the extension row. The second update only changes an extension row
        /// that already exists; unlike the setters further down, it does not create one.
        /// </summary>
        public void Update(  DALExecuteArgs args, t_BigID SessionID , t_BigID InvoiceNo , t_nDesc InvoiceName , t_Status SalesMode , t_BigID CustomerNCodeID , t_BigID DepartmentNCodeID , t_nUser MarkUser , t_BigID MarkUserNCodeID , t_DTSmall ReceiveDeadline , t_BigDesc Description , t_nDesc ContractNumber , t_BigID SalesTypeNCodeID , t_nDesc CustomConsigneeBy , t_nDesc DispatchAddress , t_nDesc OrderCustomerAddress ,t_DTSmall CustomerRequireDate , t_nText DescriptionLong , t_nDesc MakeBillEmpNCodeName , t_Status PreferenceBill , t_nDesc EngineeringAddress , t_Status ProduceMode , t_DTSmall BillDate , t_ID BDBillClassID ,t_BigID WarehouseNCodeID , t_BigID FittingWarehouseNCodeID  )
        {
            TSDbParameterCollection parm;string sqlString;

            Description.IsNullToEmpty();
            ContractNumber.IsNullToEmpty();
            CustomConsigneeBy.IsNullToEmpty();
            DispatchAddress.IsNullToEmpty();
            OrderCustomerAddress.IsNullToEmpty();
            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("SessionID", SessionID));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("InvoiceName", InvoiceName));
            parm.Add(new TSDbParameter("SalesMode", SalesMode));
            parm.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            parm.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            parm.Add(new TSDbParameter("MarkUser", MarkUser));
            parm.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            parm.Add(new TSDbParameter("ReceiveDeadline", ReceiveDeadline));
            parm.Add(new TSDbParameter("Description", Description));
            parm.Add(new TSDbParameter("ContractNumber", ContractNumber));
            parm.Add(new TSDbParameter("SalesTypeNCodeID", SalesTypeNCodeID));
            parm.Add(new TSDbParameter("CustomConsigneeBy", CustomConsigneeBy));
            parm.Add(new TSDbParameter("DispatchAddress", DispatchAddress));
            parm.Add(new TSDbParameter("OrderCustomerAddress", OrderCustomerAddress));
            parm.Add(new TSDbParameter("CustomerRequireDate", CustomerRequireDate));
            parm.Add(new TSDbParameter("DescriptionLong", DescriptionLong));
            parm.Add(new TSDbParameter("MakeBillEmpNCodeName", MakeBillEmpNCodeName));
            parm.Add(new TSDbParameter("PreferenceBill", PreferenceBill));
            parm.Add(new TSDbParameter("EngineeringAddress", EngineeringAddress));
            parm.Add(new TSDbParameter("ProduceMode", ProduceMode));
            parm.Add(new TSDbParameter("BillDate", BillDate));
            parm.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            parm.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            parm.Add(new TSDbParameter("FittingWarehouseNCodeID", FittingWarehouseNCodeID));
            // BillVersion = BillVersion + 1 reads the stored value, so two saves starting from
            // version 3 leave version 5. A null BillVersion stays null, because null plus one is
            // null.
            sqlString = @"
declare @CurrencyID		t_ID
declare @ExchangeRate		t_Float
declare @HookCheckMan		t_nUser
declare @TransportMode		t_Status

update	dbo.SMInvoiceHeader
set	SalesMode = @SalesMode,
	CustomerNCodeID = @CustomerNCodeID, 
	DepartmentNCodeID = @DepartmentNCodeID, 
	--CurrencyID = @CurrencyID,
	--ExchangeRate = @ExchangeRate,
	ReceiveDeadline = @ReceiveDeadline, 
	Description = @Description,
	MarkUser = @MarkUser,
	MarkUserNCodeID = @MarkUserNCodeID,
	/*MakeOutMan = @MakeOutMan,
	MakeOutManNCodeID = @MakeOutManNCodeID,
	HookCheckMan = @HookCheckMan,
	ContractNumber = @ContractNumber,
	TransportMode = @TransportMode,
	SettlementNCodeID = @SettlementNCodeID,*/
	SalesTypeNCodeID= @SalesTypeNCodeID,
	CustomConsigneeBy = @CustomConsigneeBy, 
	DispatchAddress = @DispatchAddress,
	OrderCustomerAddress = @OrderCustomerAddress,
	ChangedBy = @LoginName, 
	ChangeTime = getdate(),
	CustomerRequireDate = @CustomerRequireDate,
	DescriptionLong = @DescriptionLong,
	MakeBillEmpNCodeName = @MakeBillEmpNCodeName,
	PreferenceBill = @PreferenceBill,
    ProduceMode = @ProduceMode,
    BillCoding = @InvoiceName,
    BillDate = @BillDate,
	BillVersion = BillVersion + 1  ,
    WarehouseNCodeID = @WarehouseNCodeID,
    FittingWarehouseNCodeID = @FittingWarehouseNCodeID
where	InvoiceNo = @InvoiceNo

update dbo.EXSMInvoiceHeader
set EngineeringAddress = @EngineeringAddress
where InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        public void UpdateAmount(    DALExecuteArgs args, t_BigID InvoiceNo , t_Amount OriginalTotalAmount4Tax
         , t_Amount OriginalTotalAmount4TaxReal , t_Amount TotalAmount4Tax , t_Amount TotalAmount4TaxReal )
        {
            TSDbParameterCollection parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("OriginalTotalAmount4Tax", OriginalTotalAmount4Tax));
            parm.Add(new TSDbParameter("OriginalTotalAmount4TaxReal", OriginalTotalAmount4TaxReal));
            parm.Add(new TSDbParameter("TotalAmount4Tax", TotalAmount4Tax));
            parm.Add(new TSDbParameter("TotalAmount4TaxReal", TotalAmount4TaxReal));
        }

        /// <summary>
        /// Recomputes the header totals from the detail lines. It sums OriginalTotalAmount over
        /// every detail row of the invoice and writes that single figure into all four amount
        /// columns of the header.
        /// </summary>
        public void UpdateHeaderAmount(  DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            // The inner isnull turns a null line amount into 0, and the outer isnull turns the
            // null sum of zero rows into 0. For lines of 100, 250 and null the total is 350; an
            // invoice with no lines gets 0 rather than null.
            sqlString = @"
declare @HeaderOriginalTotalAmount	t_Amount

select @HeaderOriginalTotalAmount = isnull(sum(isnull(OriginalTotalAmount,0)),0)
from dbo.SMInvoiceDetail 
where InvoiceNo = @InvoiceNo

update	dbo.SMInvoiceHeader
set 	OriginalInvoiceAmount = @HeaderOriginalTotalAmount,
	OriginalInvoiceAmountReal = @HeaderOriginalTotalAmount,
	InvoiceAmount = @HeaderOriginalTotalAmount,
	InvoiceAmountReal = @HeaderOriginalTotalAmount
where InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Deletes one header together with its extension row and its BDBill registration, and logs
        /// the removal in BDBillDelete. Detail rows in SMInvoiceDetail are not deleted by this
        /// batch.
        /// </summary>
        public void Delete(  DALExecuteArgs args, t_BigID SessionID , t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("SessionID", SessionID));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            // Order matters. The log insert and the BDBill delete both read the header row, so
            // they must run before the header is deleted, and the BDBill row is found only through
            // the header's BDBillNo. BDBillDelete keeps the key, bill number, class, coding and
            // creation time, along with the deleting login and the server time.
            sqlString = @"

delete dbo.EXSMInvoiceHeader
where	InvoiceNo = @InvoiceNo

--添加到删除记录表
insert  dbo.BDBillDelete(PKeyValueID, BDBillNo, BDBillClassID, BillCoding, CreateTime, DeleteBy, DeleteTime)
select  d.InvoiceNo, d.BDBillNo, d.BDBillClassID, d.BillCoding, d.CreateTime, @LoginName, getdate()
from    dbo.SMInvoiceHeader d
where   d.InvoiceNo = @InvoiceNo

delete  b
from    dbo.BDBill b
	inner join dbo.SMInvoiceHeader h on
		b.BDBillNo = h.BDBillNo
where   h.InvoiceNo = @InvoiceNo

delete	dbo.SMInvoiceHeader
where	InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Adds the invoice amount to the customer's CreditApproveAmount. A null running total or a
        /// null amount counts as 0, so a total of null plus 500 becomes 500. Calling this twice for
        /// the same invoice adds the amount twice, because nothing records which invoices were
        /// already counted.
        /// </summary>
        public void UpdateCustomerCreditApproveAmount(   DALExecuteArgs args, t_BigID InvoiceNo , t_Amount OriginalInvoiceAmount , t_BigID CustomerNCodeID )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("OriginalInvoiceAmount", OriginalInvoiceAmount));

            sqlString = @"
update	dbo.BDCustomer
set	CreditApproveAmount = isnull(CreditApproveAmount,0) + isnull(@OriginalInvoiceAmount,0) 
where	NCodeItemID = @CustomerNCodeID
";
            parm.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false); 
        }

        /// <summary>
        /// Reverses the approval credit by subtracting the same amount from CreditApproveAmount,
        /// using the same null-as-zero rule. An approve followed by an unapprove of 500 therefore
        /// nets to zero. It also stamps unConfirmBy and unConfirmTime on the header.
        /// </summary>
        public void UnApprove(  DALExecuteArgs args , t_BigID InvoiceNo , t_Amount OriginalInvoiceAmount , t_BigID CustomerNCodeID )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("OriginalInvoiceAmount", OriginalInvoiceAmount));

            sqlString = @"
update	dbo.BDCustomer
set	CreditApproveAmount = isnull(CreditApproveAmount,0) - isnull(@OriginalInvoiceAmount,0) 
where	NCodeItemID = @CustomerNCodeID

update  dbo.SMInvoiceHeader
set unConfirmBy=@LoginName,
    unConfirmTime=getdate()
where InvoiceNo = @InvoiceNo
";
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Adds the invoice amount to the customer's CreditSubmitAmount, the submission counterpart
        /// of the approval total. Null values count as 0.
        /// </summary>
        public void Submit(  DALExecuteArgs args, t_BigID InvoiceNo , t_Amount OriginalInvoiceAmount , t_BigID CustomerNCodeID )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("OriginalInvoiceAmount", OriginalInvoiceAmount));

            sqlString = @"
update	dbo.BDCustomer
	set	CreditSubmitAmount = isnull(CreditSubmitAmount,0) + isnull(@OriginalInvoiceAmount,0) 
	where	NCodeItemID = @CustomerNCodeID
";
            parm.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false); 
        }

        /// <summary>
        /// Subtracts the amount from CreditSubmitAmount and stamps unConfirmBy and unConfirmTime.
        /// UnApprove writes the same audit columns, so those columns record whichever of the two
        /// ran last.
        /// </summary>
        public void UnSubmit(  DALExecuteArgs args , t_BigID InvoiceNo , t_Amount OriginalInvoiceAmount , t_BigID CustomerNCodeID )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("OriginalInvoiceAmount", OriginalInvoiceAmount));

            sqlString = @"
update	dbo.BDCustomer
set	CreditSubmitAmount = isnull(CreditSubmitAmount,0) - isnull(@OriginalInvoiceAmount,0) 
where	NCodeItemID = @CustomerNCodeID

update  dbo.SMInvoiceHeader
set unConfirmBy=@LoginName,
    unConfirmTime=getdate()
where InvoiceNo = @InvoiceNo
";
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Fails the call when a receipt still points at this invoice through a detail of type 1 or
        /// 3 whose receipt header is not canceled. When nothing matches, the batch does nothing and
        /// the call returns normally.
        /// </summary>
        public void VerifyStatus(    DALExecuteArgs args, t_BigID SessionID , t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("SessionID", SessionID));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            // raiserror at severity 11 is an error rather than an informational message, so it
            // reaches the client as a failed command. The seterror option sets @@ERROR to the
            // message number, and return stops the batch.
            sqlString = @"
if exists(	select	ReceiveDetailID
		from	dbo.RPReceiveDetail d
			inner join dbo.RPReceiveHeader h on
				d.ReceiveNo = h.ReceiveNo
		where	InvoiceNo = @InvoiceNo		and
			(  d.ReceiveDetailType = 1		or
			   d.ReceiveDetailType = 3	)	and		
			h.IsCanceled = 0	)
begin
	-- 所选订单已生成收款单，请先删除关联的收款单据。
	raiserror( 80001, 11, 1, 60004,'所选订单已生成收款单，请先删除关联的收款单据' ) with seterror
	return
end
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Marks the invoice as released for production with the login name. AllowProduceTime comes
        /// from the caller's argument, not from the server clock.
        /// </summary>
        public void AllowProduce(  DALExecuteArgs args , t_BigID SessionID , t_BigID InvoiceNo , t_DTSmall AllowProduceTime )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("SessionID", SessionID));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("AllowProduceTime", AllowProduceTime));

            sqlString = @"
update	dbo.SMInvoiceHeader
set		IsAllowProduce = 1,
		AllowProduceBy = @LoginName, 
		AllowProduceTime = @AllowProduceTime
where	InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Resets the production release to 0 with a null user and time. It records who withdrew
        /// the release, and when, in unAllowProduce1By and unAllowProduce1Time, using the server
        /// clock.
        /// </summary>
        public void UnAllowProduce(  DALExecuteArgs args , t_BigID SessionID , t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("SessionID", SessionID));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
update	dbo.SMInvoiceHeader
set		IsAllowProduce = 0, 
		AllowProduceBy = null, 
		AllowProduceTime = null,
        unAllowProduce1By= @LoginName,
        unAllowProduce1Time=getdate()   
where	InvoiceNo = @InvoiceNo


";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Marks the invoice as released for stock-out with the login name and the caller-supplied
        /// time.
        /// </summary>
        public void AllowOutStock(  DALExecuteArgs args , t_BigID SessionID , t_BigID InvoiceNo , t_DTSmall AllowOutStockTime )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("SessionID", SessionID));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("AllowOutStockTime", AllowOutStockTime));

            sqlString = @"
update	dbo.SMInvoiceHeader
set		IsAllowOutStock = 1, 
		AllowOutStockBy = @LoginName, 
		AllowOutStockTime = @AllowOutStockTime
where	InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Withdraws the stock-out release and undoes its traces in three steps. First the header
        /// flag and its audit columns, then every planned and actual out-stock quantity and time on
        /// the invoice's detail lines, then the out-stock fields of the serial numbers tied to
        /// those lines.
        /// </summary>
        public void UnAllowOutStock(  DALExecuteArgs args , t_BigID SessionID , t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("SessionID", SessionID));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            // The IMSN update reaches serial numbers only through SMInvoiceDetail rows of this
            // invoice, so serials linked to other invoices are untouched. SNOuStockStatus goes
            // back to 0, the by-columns are blanked and the time columns become null.
            sqlString = @"
update	dbo.SMInvoiceHeader
set		IsAllowOutStock = 0, 
		AllowOutStockBy = null, 
		AllowOutStockTime = null,
        unOutStockBy=@LoginName,
        unOutStockTime=getdate()
where	InvoiceNo = @InvoiceNo

update	dbo.SMInvoiceDetail
set	FramOutStockPlanQty = null,
	FanOutStockPlanQty = null,
	GlassOutStockPlanQty = null,
	BoardOutStockPlanQty = null,
	WaistOutStockPlanQty = null,
	FittingOutStockPlanQty = null,
	OutStockPlanQty = null,
	FramOutStockFactQty = null,
	FanOutStockFactQty = null,
	GlassOutStockFactQty = null,
	BoardOutStockFactQty = null,
	WaistOutStockFactQty = null,
	FittingOutStockFactQty = null,
	OutStockFactQty = null,
	OutStockTime = null,
    OutStockPlanTime=null
where	InvoiceNo = @InvoiceNo

update sn
set sn.OutStockBy = '',
    sn.OutStockTime = null,
    sn.SNOuStockStatus = 0,
    sn.OutStockPlanTime = null,
    sn.OutStockPlanBy = ''
from IMSN sn
    inner join dbo.SMInvoiceDetail sd on
        sd.InvoiceDetailID = sn.InvoiceDetailID
where InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Returns every header whose OldInvoiceNo equals the given number. The table can hold
        /// zero, one or several rows, since nothing here limits the match to one.
        /// </summary>
        public DataTable GetOldInvoiceHeaderInfo( DALExecuteArgs args, t_BigID OldInvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("OldInvoiceNo", OldInvoiceNo));
            sqlString = @"
				select * 
				from dbo.SMInvoiceHeader
				where OldInvoiceNo = @OldInvoiceNo
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Inserts a new header whose core fields are copied from the old one in a single
        /// insert-select, and returns the new identity. Columns outside the list, such as
        /// BillCoding, BillVersion, BillDate and the warehouse ids, are not copied, and no
        /// extension row is created.
        /// </summary>
        public void CopyInvoiceHeader( DALExecuteArgs args, out t_BigID InvoiceNo, t_BigID OldInvoiceNo ) 
        {
            TSDbParameterCollection parm;string sqlString;

            InvoiceNo = default(t_BigID);
            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo, true));
            parm.Add(new TSDbParameter("OldInvoiceNo", OldInvoiceNo));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));

            // If OldInvoiceNo matches no header, the insert adds no row and scope_identity()
            // returns NULL in this batch, so the output parameter comes back null. The fixed
            // values mirror Insert: null source numbers, currency, transport and settlement,
            // ExchangeRate 1, IsAutoGen 0, and blank MakeOutMan and HookCheckMan.
            sqlString = @"
insert	dbo.SMInvoiceHeader
(	InvoiceName, InvoiceDailySeq, SalesMode, 
	CustomerNCodeID, DepartmentNCodeID, 
	SourceSalesOrderNo, SourceStockBillNo, CurrencyID, ExchangeRate, 
	ReceiveDeadline, Description, IsAutoGen, 
	MarkUser, MarkUserNCodeID, MakeOutMan, MakeOutManNCodeID, HookCheckMan, HookCheckFiscalPeriodID, 
	ContractNumber, TransportMode, SettlementNCodeID,
	SalesTypeNCodeID, CustomConsigneeBy, DispatchAddress, OrderCustomerAddress, CustomerRequireDate, 
	ChangedBy, ChangeTime,DescriptionLong	)
select	InvoiceName, InvoiceDailySeq, SalesMode,
	CustomerNCodeID, DepartmentNCodeID, 
	null, null,  null, 1, 
	ReceiveDeadline, Description, 0, 
	MarkUser, MarkUserNCodeID, '', null, '', null, 
	ContractNumber, null, null,
	SalesTypeNCodeID, CustomConsigneeBy, DispatchAddress, OrderCustomerAddress, CustomerRequireDate, 
	@LoginName, getdate(),DescriptionLong
from	dbo.SMInvoiceHeader
where	InvoiceNo = @OldInvoiceNo

set	@InvoiceNo = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
            // Reads the identity back from the output parameter into the out argument.
            InvoiceNo.SetValueWithObject(((TSDbParameter)parm["InvoiceNo"]).Value);
        }

        /// <summary>
        /// Returns the parameters attached to a door BOM header, each joined to the value stored
        /// for one BOM header and to the parameter master. The inner joins drop any parameter that
        /// has no stored value for that BOM header.
        /// </summary>
        public DataTable GetMMBOMHeaderParmValue( DALExecuteArgs args, t_BigID BOMDoorHeaderID , t_BigID BOMHeaderID )
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parm.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            sqlString = @"
				select *
				from dbo.MMBOMDoorHeaderParm p
					inner join MMBOMHeaderParmValue v on
						p.BOMDoorParmID = v.BOMDoorParmID
					inner join dbo.MMBOMDoorParm m on
						m.BOMDoorParmID = p.BOMDoorParmID
				where p.BOMDoorHeaderID = @BOMDoorHeaderID and v.BOMHeaderID=@BOMHeaderID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Narrow form of the previous query, returning only the parameter code, its value and the
        /// CanBeEmpty flag.
        /// </summary>
        public DataTable GetMMBOMHeaderParmValueFew(  DALExecuteArgs args, t_BigID BOMDoorHeaderID , t_BigID BOMHeaderID )
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parm.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            sqlString = @"
select  m.BOMParmCode,v.BOMDoorParmValue,p.CanBeEmpty
from dbo.MMBOMDoorHeaderParm p 
    inner join MMBOMHeaderParmValue v on
		p.BOMDoorParmID = v.BOMDoorParmID
	inner join dbo.MMBOMDoorParm m on
		m.BOMDoorParmID = p.BOMDoorParmID
	where p.BOMDoorHeaderID = @BOMDoorHeaderID and v.BOMHeaderID=@BOMHeaderID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Overload without the door BOM header. It returns every stored value of the BOM header
        /// with its parameter master, not limited to one door header's parameter list.
        /// </summary>
        public DataTable GetMMBOMHeaderParmValue( DALExecuteArgs args, t_BigID BOMHeaderID )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            sqlString = @"
				select *
				from  MMBOMHeaderParmValue v
					inner join dbo.MMBOMDoorParm m on
						m.BOMDoorParmID = v.BOMDoorParmID
				where  v.BOMHeaderID=@BOMHeaderID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Narrow form that returns only the code and value of each stored parameter.
        /// </summary>
        public DataTable GetMMBOMHeaderParmValueFew(  DALExecuteArgs args, t_BigID BOMHeaderID )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            sqlString = @"
				select m.BOMParmCode,v.BOMDoorParmValue	
				from  MMBOMHeaderParmValue v
					inner join dbo.MMBOMDoorParm m on
						m.BOMDoorParmID = v.BOMDoorParmID
				where  v.BOMHeaderID=@BOMHeaderID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Writes the receipt description on the header without stamping ChangedBy or ChangeTime.
        /// </summary>
        public void SaveReceiveDescription(  DALExecuteArgs args, t_BigID InvoiceNo , t_nDesc ReceiveDescription )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("ReceiveDescription", ReceiveDescription));

            sqlString = @"
update dbo.SMInvoiceHeader
set ReceiveDescription = @ReceiveDescription
where InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Sets GatheringStatus to 2 unconditionally. This is the same value AutoCompleteByDetailID
        /// requires for gathering before it marks an invoice complete.
        /// </summary>
        public void UpdateGatheringStatus(   DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
update dbo.SMInvoiceHeader
set GatheringStatus = 2
where InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Sets or clears the completion flag, but only for invoices with at least one detail line;
        /// for an invoice with none, the batch changes nothing. With IsCompleted 1 it stamps the
        /// current time and the login; with 0 it resets the time to null and the by-column to
        /// blank.
        /// </summary>
        public void AutoComplete(  DALExecuteArgs args , t_BigID InvoiceNo , t_Bool IsCompleted )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("IsCompleted", IsCompleted));
            parm.Add(new TSDbParameter("CompleteBy", new t_nUser((string)args.LoginName)));

            sqlString = @"

    if exists (select 1 from dbo.SMInvoiceDetail where InvoiceNo = @InvoiceNo)
    begin
	    update  h
	    set IsCompleted = @IsCompleted,
		    CompleteTime = case when @IsCompleted = 1 then getdate() else null end,
            CompleteBy = case when @IsCompleted = 1 then @CompleteBy else '' end
	    from    dbo.SMInvoiceHeader h
	    where InvoiceNo = @InvoiceNo
    end
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Recomputes completion from one detail line. It looks up the line's invoice, then sets
        /// IsCompleted to 1 when the gathering, in-stock, dispatch and approval statuses are all 2,
        /// and to 0 otherwise.
        /// </summary>
        public void AutoCompleteByDetailID( DALExecuteArgs args, t_BigID InvoiceDetailID )
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));

            // Both branches stamp CompleteBy and CompleteTime. After a reset to 0, those columns
            // therefore show who last evaluated the invoice, instead of the blank and null values
            // UnCompleted leaves. If the detail id is not found, @InvoiceNo stays null, the else
            // branch runs, and its where clause matches no row.
            sqlString = @"
declare @InvoiceNo		t_BigID

select @InvoiceNo = InvoiceNo
from dbo.SMInvoiceDetail
where InvoiceDetailID = @InvoiceDetailID

	if exists (select 1
	            from dbo.SMInvoiceHeader d
	            where   d.GatheringStatus = 2 and
		                d.InvoiceInStockStatus = 2 and
		                d.InvoiceDispatchStatus = 2 and
			            InvoiceNo = @InvoiceNo and
                        d.ApproveStatus = 2
	)
begin

	update h
	set IsCompleted=1,
        CompleteBy=@LoginName,
		CompleteTime = getdate()
	from    dbo.SMInvoiceHeader h
	where   InvoiceNo = @InvoiceNo
	
end
else
begin
	update h
	set IsCompleted=0,
        CompleteBy=@LoginName,
		CompleteTime = getdate()
	from    dbo.SMInvoiceHeader h
	where   InvoiceNo = @InvoiceNo
end
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Returns one row per receipt detail that names the invoice. Unlike VerifyStatus, it
        /// counts canceled receipts and every detail type, so any row at all means a link exists.
        /// </summary>
        public DataTable GetRPReceiveDetail(  DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            sqlString = "select 1 from dbo.RPReceiveDetail where InvoiceNo = @InvoiceNo";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Marks the invoice canceled with the login and the server time. ExistsBillCoding and
        /// SMInvoiceHeader_ExistsAppOrder skip canceled headers, so after cancelling, this header
        /// no longer counts in either check.
        /// </summary>
        public void Cancel(  DALExecuteArgs args , t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("CancelBy", new t_nUser((string)args.LoginName)));

            sqlString = @"
update h
set IsCanceled = 1,
    CancelBy = @CancelBy,
    CancelTime = getdate()
from    dbo.SMInvoiceHeader h
where   InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Reverses Cancel: the flag becomes 0, the by-column is blanked and the time is nulled. No
        /// column records who reversed the cancellation.
        /// </summary>
        public void UnCancel(  DALExecuteArgs args , t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
update h
set IsCanceled = 0,
    CancelBy = '',
    CancelTime = null
from    dbo.SMInvoiceHeader h
where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Clears completion regardless of the invoice's status, with the same blank-and-null reset
        /// that AutoComplete uses for 0.
        /// </summary>
        public void UnCompleted(  DALExecuteArgs args , t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
update h
set IsCompleted = 0,
    CompleteBy = '',
    CompleteTime = null
from    dbo.SMInvoiceHeader h
where   InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Changes only CustomerRequireDate, leaving ChangedBy, ChangeTime and BillVersion as they
        /// are.
        /// </summary>
        public void UpdateCustomerRequireDate(   DALExecuteArgs args, t_BigID SessionID , t_BigID InvoiceNo , t_DTSmall CustomerRequireDate )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("SessionID", SessionID));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("CustomerRequireDate", CustomerRequireDate));

            sqlString = @"
update	dbo.SMInvoiceHeader
set	CustomerRequireDate = @CustomerRequireDate

where	InvoiceNo = @InvoiceNo

";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
        }

        /// <summary>
        /// Sets the first of two extra confirmation flags, with the login and the server time.
        /// </summary>
        public void SuperBillVersionDone1(  DALExecuteArgs args , t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));

            sqlString = @"
update dbo.SMInvoiceHeader
set BillVersionDone1 = 1,
    VersionDoneBy1 = @LoginName,
    VersionDoneTime1 = getdate()
where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Sets the second confirmation flag in the same way. It is independent of the first, so
        /// either flag can be set alone.
        /// </summary>
        public void SuperBillVersionDone2(   DALExecuteArgs args , t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));

            sqlString = @"
update dbo.SMInvoiceHeader
set BillVersionDone2 = 1,
    VersionDoneBy2 = @LoginName,
    VersionDoneTime2 = getdate()
where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Clears confirmation flag 1 and records the reversal in unApprove1By and unApprove1Time.
        /// </summary>
        public void UnSuperBillVersionDone1(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));

            sqlString = @"
update dbo.SMInvoiceHeader
set BillVersionDone1 = 0,
    VersionDoneBy1 = '',
    VersionDoneTime1 = null,
    unApprove1By=@LoginName,
    unApprove1Time=getdate()
where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Clears confirmation flag 2 and records the reversal in unApprove2By and unApprove2Time.
        /// </summary>
        public void UnSuperBillVersionDone2( DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));

            sqlString = @"
update dbo.SMInvoiceHeader
set BillVersionDone2 = 0,
    VersionDoneBy2 = '',
    VersionDoneTime2 = null,
    unApprove2By=@LoginName,
    unApprove2Time=getdate()
where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Returns the full customer row for one customer id, or an empty table for an unknown id.
        /// </summary>
        public DataTable GetCustomerInfo(  DALExecuteArgs args , t_BigID CustomerNCodeID )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            sqlString = @"
				select  *
				from    dbo.BDCustomer c
                where   c.NCodeItemID = @CustomerNCodeID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Stores the out-stock note in the extension row. When the invoice has no extension row, a
        /// bare one is created first, so the update that follows finds a row to change.
        /// </summary>
        public void SaveAllowOutStockDesc(   DALExecuteArgs args, t_BigID InvoiceNo , t_nDesc AllowOutStockDesc )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("AllowOutStockDesc", AllowOutStockDesc));

            sqlString = @"
                if not exists (select 1 from dbo.EXSMInvoiceHeader where InvoiceNo = @InvoiceNo)
                begin
                    insert dbo.EXSMInvoiceHeader(InvoiceNo)
                    values(@InvoiceNo)
                end

                update dbo.EXSMInvoiceHeader
                set AllowOutStockDesc = @AllowOutStockDesc
                where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Uses the same create-then-update pattern to store the in-stock note.
        /// </summary>
        public void UpdateEXInvoiceHeaderInStockDesc( DALExecuteArgs args, t_BigID InvoiceNo, t_BigDesc InStockDesc )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("InStockDesc", InStockDesc));

            sqlString = @"
                if not exists (select 1 from dbo.EXSMInvoiceHeader where InvoiceNo = @InvoiceNo)
                begin
                    insert dbo.EXSMInvoiceHeader(InvoiceNo)
                    values(@InvoiceNo)
                end

                update dbo.EXSMInvoiceHeader
                set InStockDesc = @InStockDesc
                where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Gives every detail line of the invoice the same LimitTime: the largest LimitTime among
        /// the door BOM headers its lines reference.
        /// </summary>
        public void SetLimitTime(DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            // The left join keeps lines without a BOM header, and max ignores their nulls. If no
            // line has a BOM LimitTime, every line gets null. Example: lines pointing at BOM
            // limits 3, 5 and none all receive 5.
            sqlString = @"
                update SMInvoiceDetail
                set LimitTime=(
                    select max(bom.LimitTime) LimitTime from SMInvoicedetail sm
                    left join MMBOMDoorHeader bom on  sm.BOMDoorHeaderID = bom.BOMDoorHeaderID
                    where InvoiceNo=@InvoiceNo
                    group by sm.InvoiceNo )
                where InvoiceNo = @InvoiceNo
            ";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Clears LimitTime on every detail line of the invoice, undoing SetLimitTime.
        /// </summary>
        public void ReSetLimitTime(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
                update SMInvoiceDetail
                set LimitTime= null
                where InvoiceNo = @InvoiceNo
            ";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Looks up one configuration value by key and returns it as text through the out
        /// parameter. When no stored value exists, it falls back to the key's DefaultValue.
        /// </summary>
        public void GetSBConfigValue( DALExecuteArgs args, t_nDesc ConfigKey, out t_nDesc ConfigValue )
        {
            TSDbParameterCollection parm;string sqlString;

            ConfigValue = default(t_nDesc);
            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("ConfigKey", ConfigKey));
            parm.Add(new TSDbParameter("ConfigValue", ConfigValue, true));
            // The left join plus isnull takes the stored value first and the default second. If
            // the key is not in SBConfig at all, the select assigns nothing, and the output
            // parameter keeps the value it was bound with. If several value rows match, the
            // variable ends up with one of them, in no guaranteed order.
            sqlString = @"
select @ConfigValue =isnull(v.ConfigValue,DefaultValue)
from dbo.SBConfig c 
	left outer join dbo.SBConfigValue v on
		v.ConfigKey = c.ConfigKey
where c.ConfigKey = @ConfigKey
            ";
            // The batch assigns through an output parameter, so the returned table is ignored and
            // the answer is read from the parameter.
            DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
            // ToString converts whatever the parameter holds into the text stored in the t_nDesc
            // value.
            ConfigValue.Value = ((TSDbParameter)parm["ConfigValue"]).Value.ToString();
        }

        /// <summary>
        /// Sets the second production release on every detail line of the invoice, not on the
        /// header, using the login and the caller-supplied time.
        /// </summary>
        public void SuperAllowProduce2(  DALExecuteArgs args , t_BigID InvoiceNo , t_DTSmall AllowProduceTime2 )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("AllowProduceTime2", AllowProduceTime2));

            sqlString = @"
update dbo.SMInvoiceDetail
set IsAllowProduce2 = 1,
    AllowProduceBy2 = @LoginName,
    AllowProduceTime2 = @AllowProduceTime2
where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Clears that release on every detail line of the invoice and records the reversal with
        /// the server clock.
        /// </summary>
        public void UnSuperAllowProduce2(    DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));

            sqlString = @"
update dbo.SMInvoiceDetail
set IsAllowProduce2 = 0,
    AllowProduceBy2 = '',
    AllowProduceTime2 = null,
    unAllowProduce2By=@LoginName,
    unAllowProduce2Time=getdate()
where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Moves an invoice through every release step at once. It sets production and stock-out
        /// release, in-stock and dispatch status 2, both confirmation flags and PlannedStatus 2,
        /// plus the line-level second production release. All of these are stamped with the login
        /// and the server time rather than a caller-supplied time.
        /// </summary>
        public void Approve4CM(  DALExecuteArgs args , t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
update SMInvoiceHeader
set IsAllowProduce=1,
    AllowProduceBy=@LoginName,
    AllowProduceTime=getdate(),
    IsAllowOutStock=1,
    AllowOutStockBy=@LoginName,
    AllowOutStockTime=getdate(),
    InvoiceInStockStatus=2,
    InvoiceInStockTime=getdate(),
    InvoiceDispatchStatus=2,
    InvoiceOutStockTime=getdate(),
    BillVersionDone1=1,
    VersionDoneBy1=@LoginName,
    VersionDoneTime1=getdate(),
    BillVersionDone2=1,
    VersionDoneBy2=@LoginName,
    VersionDoneTime2=getdate(),
    PlannedStatus=2
where InvoiceNo=@InvoiceNo

update SMInvoiceDetail
set IsAllowProduce2=1,
    AllowProduceBy2=@LoginName,
    AllowProduceTime2=getdate()
where InvoiceNo=@InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Resets everything Approve4CM set, on the header and on all its lines: flags and statuses
        /// to 0, by-columns to blank, times to null. No column records who reversed it.
        /// </summary>
        public void UnApprove4CM(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
update SMInvoiceHeader
set IsAllowProduce=0,
    AllowProduceBy='',
    AllowProduceTime=null,
    IsAllowOutStock=0,
    AllowOutStockBy='',
    AllowOutStockTime=null,
    InvoiceInStockStatus=0,
    InvoiceInStockTime=null,
    InvoiceDispatchStatus=0,
    InvoiceOutStockTime=null,
    BillVersionDone1=0,
    VersionDoneBy1='',
    VersionDoneTime1=null,
    BillVersionDone2=0,
    VersionDoneBy2='',
    VersionDoneTime2=null,
    PlannedStatus=0
where InvoiceNo=@InvoiceNo

update SMInvoiceDetail
set IsAllowProduce2=0,
    AllowProduceBy2='',
    AllowProduceTime2=null
where InvoiceNo=@InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Counts the headers whose BillDate falls in a day range, and among them those with
        /// ApproveStatus 2. Both counts are returned through out parameters.
        /// </summary>
        public void GetInvoiceQty4CM(    DALExecuteArgs args, out t_Qty TotalInvoiceQty
         , out t_Qty ApproveInvoiceQty , t_DTSmall DateStart
         , t_DTSmall DateEnd )
        {
            TSDbParameterCollection parm; string sqlString;

            TotalInvoiceQty = default(t_Qty);
            ApproveInvoiceQty = default(t_Qty);
            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("TotalInvoiceQty", TotalInvoiceQty, true));
            parm.Add(new TSDbParameter("ApproveInvoiceQty", ApproveInvoiceQty, true));
            parm.Add(new TSDbParameter("DateStart", DateStart));
            parm.Add(new TSDbParameter("DateEnd", DateEnd));
            // Style 23 renders a date as yyyy-mm-dd, which sorts in the same order as the date
            // itself, so between compares whole days inclusively. A bill stamped late on the end
            // day still counts, because its time of day is dropped before the comparison.
            sqlString = @"
            select  @TotalInvoiceQty=count(*) 
            from    dbo.SMInvoiceHeader ih
            where   Convert(varchar(100), ih.BillDate,23) between Convert(varchar(100),@DateStart,23) and Convert(varchar(100),@DateEnd,23)

            select  @ApproveInvoiceQty=count(*) 
            from    dbo.SMInvoiceHeader ih
            where   Convert(varchar(100), ih.BillDate,23) between Convert(varchar(100),@DateStart,23) and Convert(varchar(100),@DateEnd,23)
                    and ih.ApproveStatus=2
                            ";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
            // Both counts are read back from the output parameters only after the batch has run.
            TotalInvoiceQty.SetValueWithObject(((TSDbParameter)parm["TotalInvoiceQty"]).Value);
            ApproveInvoiceQty.SetValueWithObject(((TSDbParameter)parm["ApproveInvoiceQty"]).Value);
        }

        /// <summary>
        /// Sets the review flag after two guards. It throws when the header has BillVersionDone 0,
        /// and throws again when ReApproved is already 1. An invoice number that matches no header
        /// passes both guards, and the update changes nothing.
        /// </summary>
        public void ReApproved( DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;
            DataTable finOrderInfo;

            parm = new TSDbParameterCollection();

            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            sqlString = @"
select   1
from    dbo.SMInvoiceHeader h
where   h.InvoiceNo = @InvoiceNo and 
        h.BillVersionDone = 0";
            // A returned row means the bill has not been submitted yet, so the review is refused
            // with an exception.
            finOrderInfo = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
            if (finOrderInfo != null)
            {
                if (finOrderInfo.Rows.Count > 0)
                {
                    throw new Exception("该订单未审核，不能进行复核操作！");
                }
            }

            // Second guard: a returned row means ReApproved is already 1, so a repeated review
            // throws instead of silently doing nothing.
            sqlString = "select 1 from dbo.SMInvoiceHeader where InvoiceNo = @InvoiceNo and  ReApproved=1";
            finOrderInfo = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
            if (finOrderInfo != null)
            {
                if (finOrderInfo.Rows.Count > 0)
                {
                    throw new Exception("该订单已进行过复核，不需要重复操作！");
                }
            }

            sqlString = @"
update dbo.SMInvoiceHeader
set ReApproved = 1
where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Clears the review flag, throwing when ReApproved is 0. A null ReApproved is neither 0
        /// nor 1, so it passes the guard and is then set to 0.
        /// </summary>
        public void UnReApproved(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            TSDbParameterCollection parm; string sqlString;
            DataTable finOrderInfo;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = "select 1 from dbo.SMInvoiceHeader where InvoiceNo = @InvoiceNo and  ReApproved=0";
            finOrderInfo = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
            if (finOrderInfo != null)
            {
                if (finOrderInfo.Rows.Count > 0)
                {
                    throw new Exception("该订单未进行过复核，不需要进行反复核操作！");
                }
            }

            sqlString = @"
update dbo.SMInvoiceHeader
set ReApproved = 0
where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Sets ApproveStatus to 2 with the login and the caller-supplied approval time, and stamps
        /// ChangedBy and ChangeTime from the server clock.
        /// </summary>
        public void SMInvoiceHeader_Approve(  DALExecuteArgs args , t_BigID InvoiceNo , t_DTSmall ApproveTime )
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("ApproveTime", ApproveTime));

            sqlString = @"
update	dbo.SMInvoiceHeader
set	ApproveStatus = 2,
	ApproveBy = @LoginName,
	ApproveTime = @ApproveTime,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Resets ApproveStatus to 0 and clears ApproveBy and ApproveTime. BillVersion is left as
        /// it is, unlike in SMInvoiceHeader_UnSubmit.
        /// </summary>
        public void SMInvoiceHeader_UnApprove(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
update	dbo.SMInvoiceHeader
set	ApproveStatus = 0,
	ApproveBy = '',
	ApproveTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Sets BillVersionDone to 1 with the caller-supplied time. ReApproved requires this flag
        /// before it allows a review.
        /// </summary>
        public void SMInvoiceHeader_Submit(  DALExecuteArgs args , t_BigID InvoiceNo , t_DTSmall VersionDoneTime )
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("VersionDoneTime", VersionDoneTime));

            sqlString = @"
update	dbo.SMInvoiceHeader
set	BillVersionDone = 1,
	VersionDoneBy = @LoginName,
	VersionDoneTime = @VersionDoneTime,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Clears BillVersionDone and increments BillVersion, so each withdrawal of a submission
        /// produces a new version number. Update increments it too, so a withdraw followed by a
        /// save raises it by two, for example from 4 to 6.
        /// </summary>
        public void SMInvoiceHeader_UnSubmit(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            TSDbParameterCollection parm; string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            sqlString = @"
update	dbo.SMInvoiceHeader
set	BillVersionDone = 0,
	BillVersion = BillVersion + 1,
	VersionDoneBy = '',
	VersionDoneTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Lists the distinct stock bills that contain a line for this invoice and carry a nonzero
        /// TranslationHeaderNo, highest bill class first. The isnull makes a null
        /// TranslationHeaderNo count as 0, so those bills are excluded.
        /// </summary>
        public DataTable SMInvoiceHeader_GetTranslationHeaderNoByInvoiceNo( DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
select distinct h.TranslationHeaderNo,h.StockBillNo,h.BDBillClassID
--,w.NCodeName as WarehouseNCodeName
from IMStockBillHeader h
	inner join IMStockBillDetail d on d.StockBillNo=h.StockBillNo
 --   left join IMWarehouse w on h.WarehouseNCodeID = w.NCodeItemID 
where	d.InvoiceNo = @InvoiceNo and isnull(h.TranslationHeaderNo,0)<>0
order by h.BDBillClassID desc
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Finds warehouses by name through BDNCode. The name is used as a LIKE pattern, so % and _
        /// in it act as wildcards and several rows can come back.
        /// </summary>
        public DataTable SMInvoiceHeader_GetWarehouseNCodeIDByName(  DALExecuteArgs args, t_nDesc WarehouseNCodeName )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("WarehouseNCodeName", WarehouseNCodeName));

            sqlString = @"
select w.NCodeItemID,w.DefaultLocationNCodeID
from BDNCode nc
inner join IMWarehouse w on w.NCodeItemID = nc.NCodeItemID
where  nc.NCodeName like ''+@WarehouseNCodeName+''
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Returns one row per header with exactly this InvoiceName, canceled ones included; any
        /// row means the name is taken.
        /// </summary>
        public DataTable SMInvoiceHeader_VeriyInvoiceName(  DALExecuteArgs args, t_Desc InvoiceName )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceName", InvoiceName));

            sqlString = @"
select 1 from SMInvoiceHeader where InvoiceName = @InvoiceName
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Computes the next two-digit sequence for a bill coding prefix on a given day. It takes
        /// the highest last-two-characters among the matching codings and adds one.
        /// </summary>
        public void SMInvoiceHeader_GetMaxID4eMaterialSell(DALExecuteArgs args, t_Desc BillCodingFront, t_DTSmall BillDate, out t_ID MaxID)
        {
            TSDbParameterCollection parm; string sqlString;

            MaxID = default(t_ID);
            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("MaxID", MaxID, true));
            parm.Add(new TSDbParameter("BillDate", BillDate));
            parm.Add(new TSDbParameter("BillCodingFront", BillCodingFront));
            // Example: codings with the prefix on that day ending in 07 and 12 give @LastIndex 12
            // and MaxID 13. The suffixes are ordered as text, which matches numeric order while
            // they are two characters wide. No match leaves @LastIndex null, isnull substitutes a
            // single quote, and the comparison yields MaxID 1. A non-numeric suffix also gives 1,
            // and abs turns a suffix such as -5 into 6.
            sqlString = @"
declare @LastIndex nvarchar(10)

select top 1 @LastIndex=right(BillCoding, 2) from SMInvoiceHeader
where   datediff( day, BillDate , @BillDate )=0 and
        BillCoding like @BillCodingFront+'%'
order by right(BillCoding, 2) desc	

if isnull(@LastIndex,'''') =''''
begin
	set @MaxID = 1
end
else
begin
	if isnumeric(@LastIndex) = 1
	begin
		set @MaxID = abs( cast(@LastIndex as int) ) + 1
	end
	else
	begin
		set @MaxID = 1
	end
end

";
            // The batch only assigns the output parameter, so it runs as a non-query and MaxID is
            // read back afterwards.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, false);
            MaxID.SetValueWithObject(((TSDbParameter)parm["MaxID"]).Value);
        }

        /// <summary>
        /// Reports whether another non-canceled header already uses the bill coding. Passing the
        /// header's own number excludes it, so a header being edited does not collide with itself.
        /// A null InvoiceNo checks against every header.
        /// </summary>
        public bool ExistsBillCoding(   DALExecuteArgs args, t_nDesc BillCoding
         , t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("BillCoding", BillCoding));

            sqlString = @"
select  InvoiceNo
from    dbo.SMInvoiceHeader
where   BillCoding = @BillCoding
        and IsCanceled = 0
        and ( @InvoiceNo is null or InvoiceNo <> @InvoiceNo )
";
            DataTable drDuplicateInvoiceNo = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);

            if (drDuplicateInvoiceNo != null && drDuplicateInvoiceNo.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Links the invoice and the app order in both directions: the header stores both app ids,
        /// and the temporary app order row stores the invoice number. Both updates filter by key,
        /// so a missing row on either side is skipped without an error.
        /// </summary>
        public void SMInvoiceHeader_UpdateAppOrderHeaderID( DALExecuteArgs args, t_BigID InvoiceNo, t_BigID AppOrderHeaderID, t_BigID AppOrderHeaderTempID )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("AppOrderHeaderID", AppOrderHeaderID));
            parm.Add(new TSDbParameter("AppOrderHeaderTempID", AppOrderHeaderTempID));

            sqlString = @"
update  dbo.SMInvoiceHeader
set AppOrderHeaderID = @AppOrderHeaderID,
    AppOrderHeaderTempID = @AppOrderHeaderTempID
where   InvoiceNo = @InvoiceNo

update  dbo.Z_AppOrderHeaderTemp
set InvoiceNo = @InvoiceNo
where   OrderHeaderTempID = @AppOrderHeaderTempID
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Returns true when a non-canceled header already points at the temporary app order. A
        /// canceled invoice therefore does not count as a match.
        /// </summary>
        public bool SMInvoiceHeader_ExistsAppOrder(  DALExecuteArgs args, t_BigID AppOrderHeaderTempID )
        {
            TSDbParameterCollection parm;string sqlString;
            DataTable finOrderInfo;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("AppOrderHeaderTempID", AppOrderHeaderTempID));

            sqlString = @"
select  1
from    dbo.SMInvoiceHeader
where   AppOrderHeaderTempID = @AppOrderHeaderTempID
        and IsCanceled = 0
";
            finOrderInfo = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
            if (finOrderInfo != null)
            {
                if (finOrderInfo.Rows.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Changes only PreferenceBill, stamping ChangedBy and ChangeTime.
        /// </summary>
        public void DALSMInvoiceHeader_ChangePreferenceBill(DALExecuteArgs args, t_BigID InvoiceNo, t_Status PreferenceBill)
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("PreferenceBill", PreferenceBill));

            sqlString = @"
update	dbo.SMInvoiceHeader
set	PreferenceBill = @PreferenceBill,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Builds a filter of the form InvoiceNo=number from the invoice's numeric value, passes it
        /// with fixed settings to GetPage.Work, and returns the table it produces. The count,
        /// order, error and message outputs are discarded.
        /// </summary>
        public DataTable GetData4CodeRule( DALExecuteArgs args, t_BigID InvoiceNo )
        {
            string strWhere_Temp;
            int totalCount = 0;
            string orderbyString = null;
            enDataProxyError errorType = default(enDataProxyError);
            int PageTotal = 0;
            string msg = "";

            // The number is written into the filter text directly; for invoice 42 the filter is "
            // InvoiceNo=42".
            strWhere_Temp = " InvoiceNo=" + InvoiceNo.Value.Value;
            return GetPage.Work(
                        0,
                        0,
                        true,
                        args.DBName,
                        0L,
                        args.LoginName,
                        1000008,
                        "",
                        null,
                        strWhere_Temp,
                        0,
                        null,
                        0,
                        0,
                        true,
                        false,
                        out totalCount,
                        out orderbyString,
                        out errorType,
                        out PageTotal,
                        out msg
                    );
        }

        /// <summary>
        /// True when any detail line of the invoice has a positive GenedSndDispatchQty; a null
        /// quantity counts as 0.
        /// </summary>
        public bool DALSMInvoiceHeader_VerifyExistsOutStockBill( DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;
            DataTable finOrderInfo;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
-- 判断生成出库单支数
select 1  from SMInvoiceDetail 
where InvoiceNo = @InvoiceNo and isnull( GenedSndDispatchQty, 0 ) > 0 

";
            finOrderInfo = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
            if (finOrderInfo != null)
            {
                if (finOrderInfo.Rows.Count != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when any detail line of the invoice has a positive GenedSndInStockQty; a null
        /// quantity counts as 0.
        /// </summary>
        public bool DALSMInvoiceHeader_VerifyExistsInStockBill( DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;
            DataTable finOrderInfo;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
-- 判断生成入库单支数
select 1  from SMInvoiceDetail 
where InvoiceNo = @InvoiceNo and isnull( GenedSndInStockQty, 0 ) > 0 

";
            finOrderInfo = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
            if (finOrderInfo != null)
            {
                if (finOrderInfo.Rows.Count != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when any stock bill of the given bill class has a line for this invoice. A null
        /// result table is treated as no bill.
        /// </summary>
        public bool ExistsStockBill(   DALExecuteArgs args, t_BigID InvoiceNo , t_ID StockBillBDBillClassID )
        {
            TSDbParameterCollection parm;string sqlString;
            DataTable finOrderInfo;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("StockBillBDBillClassID", StockBillBDBillClassID));

            sqlString = @"
select 1  
from IMStockBillDetail d 
    inner join dbo.IMStockBillHeader h on h.StockBillNo = d.StockBillNo
where h.BDBillClassID = @StockBillBDBillClassID and d.InvoiceNo = @InvoiceNo
";
            finOrderInfo = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
            if (finOrderInfo != null)
            {
                if (finOrderInfo.Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Stores OutStockType in the extension row using the same create-then-update pattern.
        /// </summary>
        public void UpdateEXInvoiceHeaderOutStockType( DALExecuteArgs args, t_BigID InvoiceNo, t_Status OutStockType )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("OutStockType", OutStockType));

            sqlString = @"
                if not exists (select 1 from dbo.EXSMInvoiceHeader where InvoiceNo = @InvoiceNo)
                begin
                    insert dbo.EXSMInvoiceHeader(InvoiceNo)
                    values(@InvoiceNo)
                end

                update dbo.EXSMInvoiceHeader
                set OutStockType = @OutStockType
                where InvoiceNo = @InvoiceNo";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        /// <summary>
        /// Lists the stock items on the invoice whose ordered quantity exceeds the balance in the
        /// chosen warehouse. An empty table means no item is short.
        /// </summary>
        public DataTable ValidateMinusStockQty(   DALExecuteArgs args, t_BigID InvoiceNo , t_Bool IsFromApprove )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("IsFromApprove", IsFromApprove));

            // With IsFromApprove 0, the header warehouse is swapped for another warehouse looked
            // up by name. That name is a fixed one when the header warehouse has one particular
            // name, and otherwise the header name with a fixed suffix. If no warehouse has the
            // derived name, the assignment matches nothing and the header warehouse stays in use.
            // Only items of ItemType 1 that do not need production are checked, and the balance
            // join treats nulls on both sides of an attribute as equal.
            sqlString = @"
declare @WarehouseNCodeID t_BigID
declare @WarehouseNCodeName t_nDesc

select @WarehouseNCodeID = h.WarehouseNCodeID,
	@WarehouseNCodeName = w.NCodeName
from dbo.SMInvoiceHeader h
	left join IMWarehouse w on w.NCodeItemID = h.WarehouseNCodeID
where h.InvoiceNo = @InvoiceNo 

--反磅码通知时校验备料仓的仓库数
if @IsFromApprove = 0
begin 
	declare @WarehouseNCodeName_Out t_nDesc
	
	if @WarehouseNCodeName = '型材仓'
		set @WarehouseNCodeName_Out = '备料仓'
	else
		set @WarehouseNCodeName_Out = @WarehouseNCodeName+'备料仓'
		
	select @WarehouseNCodeID = NCodeItemID 
	from IMWarehouse 
	where NCodeName = @WarehouseNCodeName_Out
end

select d.ItemNCodeID,ib.NCodeName, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, 
	d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, bw.SndPureQtyBal,
	sum(d.SndInvoiceQty)
from SMInvoiceDetail d 
    left outer join EXSMInvoiceDetail esm on 
        esm.InvoiceDetailID = d.InvoiceDetailID
    inner join MMItemBase ib on
	    ib.NCodeItemID = d.ItemNCodeID
left join IMBalWarehouse bw on
	bw.WarehouseNCodeID = @WarehouseNCodeID and
	bw.ItemNCodeID = d.ItemNCodeID and 
	isnull(bw.ItemAttrib1,0) = isnull(d.ItemAttrib1,0) and 
	isnull(bw.ItemAttrib2,0) = isnull(d.ItemAttrib2,0) and 
	isnull(bw.ItemAttrib3,0) = isnull(d.ItemAttrib3,0) and 
	isnull(bw.ItemAttrib4,'') = isnull(d.ItemAttrib4,'') and 
	isnull(bw.ItemAttrib5,'') = isnull(d.ItemAttrib5,'') and 
	isnull(bw.ItemAttrib6,'') = isnull(d.ItemAttrib6,'') 
where  ib.ItemType = 1 and d.InvoiceNo = @InvoiceNo
    and isnull(esm.IsNeedProduce,0) = 0 --剔除需要生产的料
group by d.ItemNCodeID,ib.NCodeName, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, 
	d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, bw.SndPureQtyBal
having sum(d.SndInvoiceQty)> isnull(bw.SndPureQtyBal,0)

";
            // Example: two lines of the same item and attributes with SndInvoiceQty 30 and 25 sum
            // to 55. Against a balance of 40, or with no balance row at all, the item is returned.
            // The sum column has no name.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Lists the distinct stock bills of classes 101 and 121 that contain lines of this
        /// invoice, each with its class.
        /// </summary>
        public DataTable GetIMAutoGen(   DALExecuteArgs args, t_BigID InvoiceNo )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sqlString = @"
select distinct bc.BDBillClassID, d.StockBillNo
from IMStockBillDetail d
	inner join dbo.IMStockBillHeader h on 
		h.StockBillNo = d.StockBillNo
	inner join dbo.BDBillClass bc on 
		bc.BDBillClassID = h.BDBillClassID
where bc.BDBillClassID in( 101, 121 )  and d.InvoiceNo= @InvoiceNo
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Same lookup, for a single bill class chosen by the caller.
        /// </summary>
        public DataTable GetIMAutoGenByBDBillClassID(    DALExecuteArgs args, t_BigID InvoiceNo , t_ID BDBillClassID )
        {
            TSDbParameterCollection parm;string sqlString;

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            sqlString = @"
select distinct bc.BDBillClassID, d.StockBillNo
from IMStockBillDetail d
	inner join dbo.IMStockBillHeader h on 
		h.StockBillNo = d.StockBillNo
	inner join dbo.BDBillClass bc on 
		bc.BDBillClassID = h.BDBillClassID
where bc.BDBillClassID = @BDBillClassID  and d.InvoiceNo= @InvoiceNo
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parm);
        }

        /// <summary>
        /// Writes one extension-row column chosen by name, creating the row first if needed. A
        /// column name cannot be a parameter, so it is formatted into the SQL text, while the value
        /// stays a bound parameter.
        /// </summary>
        public void UpdateEXInvoiceHeaderFieldValue( DALExecuteArgs args, t_BigID InvoiceNo, string FieldName, ITSDbType FieldValue )
        {
            TSDbParameterCollection parm;string sqlString;

            // The name must consist only of word characters (letters, digits and underscore) from
            // start to end. Null, or a name with spaces, brackets, dots or quotes, throws
            // ArgumentException before any SQL is built: OutStockType passes and Out Stock fails.
            // A well-formed name that is not a column fails later, in the database.
            if (FieldName == null || !Regex.IsMatch(FieldName, @"^\w+$"))
            {
                throw new ArgumentException("Invalid field name.", "FieldName");
            }

            parm = new TSDbParameterCollection();
            parm.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parm.Add(new TSDbParameter("FieldValue", FieldValue));

            sqlString = string.Format(@"
                if not exists (select 1 from dbo.EXSMInvoiceHeader where InvoiceNo = @InvoiceNo)
                begin
                    insert dbo.EXSMInvoiceHeader(InvoiceNo)
                    values(@InvoiceNo)
                end

                update dbo.EXSMInvoiceHeader
                set {0} = @FieldValue
                where InvoiceNo = @InvoiceNo", FieldName);
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parm, true);
        }

        #endregion
    }
}
