/*
 * Creates a new web order. One batch inserts the SMInvoiceHeader row, captures its generated
 * identity and inserts the matching EXSMInvoiceHeader row. The identity is then passed back to the
 * caller through the InvoiceNo out parameter. New rows start at WebOrderStatus 0; WebSubmit later
 * moves this to 1 and FactoryConfirm to 2. Update, Delete and GetSMInvoiceHeader all need this
 * key, and it is available only after this round trip.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.IDALWebOrder;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants.Code.ErrorProcess;
using CYSAREX.DWPUB.Contants.Code.DBAccess;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWebOrder
{
	public partial class DALSMInvoiceHeader : IDALSMInvoiceHeader
	{
		/// <summary>
		/// 插入一条新订单信息
		/// </summary>
		public void Insert( DALExecuteArgs args, t_BigID SessionID, out t_BigID InvoiceNo, t_nDesc InvoiceName, t_ID InvoiceDailySeq,
			t_Status SalesMode, t_BigID CustomerNCodeID, t_BigID DepartmentNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID,
			t_DTSmall ReceiveDeadline, t_BigDesc Description, t_nDesc ContractNumber, t_BigID SalesTypeNCodeID,
			t_nDesc CustomConsigneeBy, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress, t_DTSmall CustomerRequireDate,
			t_nText DescriptionLong, t_nDesc MakeBillEmpNCodeName, t_Status PreferenceBill, t_nDesc RepairInvoiceName, t_BigID RepairInvoiceNo, t_nDesc EngineeringAddress,
            t_Status ProduceMode, 
            t_Status IsRedBill, t_DTSmall BillDate, t_ID BDBillClassID,
            t_BigID AppOrderHeaderID, t_BigID AppOrderHeaderTempID, t_Bool IsNeedToApprove)
		{
            string sql;
            TSDbParameterCollection dbParameterList;

            // C# requires the out parameter to be assigned before it is read while the parameter
            // list is built. Its real value is set after the batch runs.
            InvoiceNo = default(t_BigID);
            // Only these seven text arguments go through IsNullToEmpty before binding.
            // DescriptionLong, MakeBillEmpNCodeName, RepairInvoiceName and EngineeringAddress are
            // bound as passed.
            Description.IsNullToEmpty();
            ContractNumber.IsNullToEmpty();
            CustomConsigneeBy.IsNullToEmpty();
            DispatchAddress.IsNullToEmpty();
            OrderCustomerAddress.IsNullToEmpty();
            MarkUser.IsNullToEmpty();
            InvoiceName.IsNullToEmpty();

            // InvoiceNo is the one parameter built with the extra true argument. Its Value is read
            // back at the end, which is how scope_identity() reaches the caller.
            dbParameterList = new TSDbParameterCollection(){ new TSDbParameter("SessionID", SessionID), new TSDbParameter("LoginName", new t_nUser(args.LoginName)), new TSDbParameter("InvoiceNo", InvoiceNo, true), 
            new TSDbParameter("InvoiceName", InvoiceName), new TSDbParameter("InvoiceDailySeq", InvoiceDailySeq),
            new TSDbParameter("SalesMode", SalesMode), new TSDbParameter("CustomerNCodeID", CustomerNCodeID),
            new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID), new TSDbParameter("MarkUser", MarkUser), 
            new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID), new TSDbParameter("ReceiveDeadline", ReceiveDeadline), 
            new TSDbParameter("Description", Description),  new TSDbParameter("ContractNumber", ContractNumber), 
            new TSDbParameter("SalesTypeNCodeID", SalesTypeNCodeID), new TSDbParameter("CustomConsigneeBy", CustomConsigneeBy), 
            new TSDbParameter("DispatchAddress", DispatchAddress), 
            new TSDbParameter("OrderCustomerAddress", OrderCustomerAddress), new TSDbParameter("CustomerRequireDate", CustomerRequireDate), 
            new TSDbParameter("DescriptionLong", DescriptionLong),
            new TSDbParameter("MakeBillEmpNCodeName", MakeBillEmpNCodeName), new TSDbParameter("PreferenceBill", PreferenceBill),
            new TSDbParameter("RepairInvoiceName", RepairInvoiceName), new TSDbParameter("RepairInvoiceNo", RepairInvoiceNo), 
            new TSDbParameter("EngineeringAddress", EngineeringAddress), new TSDbParameter("ProduceMode", ProduceMode),
            new TSDbParameter("IsRedBill", IsRedBill), new TSDbParameter("BillDate", BillDate), new TSDbParameter("BDBillClassID", BDBillClassID),
            new TSDbParameter("AppOrderHeaderID", AppOrderHeaderID), new TSDbParameter("AppOrderHeaderTempID", AppOrderHeaderTempID),
                                                                  new TSDbParameter("IsNeedToApprove", IsNeedToApprove)
            };



            // The first SELECT overwrites @MarkUser with the employee name for @MarkUserNCodeID.
            // If no BDEmployee row matches, T-SQL keeps the value the caller passed. The insert
            // fills several columns with fixed values: ExchangeRate 1, IsAutoGen 0, BillVersion 1,
            // WebOrderStatus 0, IsWebOrder 1, and empty MakeOutMan and HookCheckMan. BillCoding is
            // copied from InvoiceName. scope_identity() must be read right after the header
            // insert, because it reports the identity of the latest insert in this scope.
            sql = @"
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
    IsRedBill, BDBillClassID, CreatedBy, CreateTime, BillDate, BillCoding, BillVersion, AppOrderHeaderID, AppOrderHeaderTempID,
    WebOrderStatus, IsWebOrder, IsNeedToApprove)
values
(	@InvoiceName, @InvoiceDailySeq, @SalesMode,
	@CustomerNCodeID, @DepartmentNCodeID, 
	null, null,  null, 1, 
	@ReceiveDeadline, @Description, 0, 
	@MarkUser, @MarkUserNCodeID, '', null, '', null, 
	@ContractNumber, null, null,
	@SalesTypeNCodeID, @CustomConsigneeBy, @DispatchAddress, @OrderCustomerAddress, @CustomerRequireDate, 
	@LoginName, getdate(),@DescriptionLong, @MakeBillEmpNCodeName, @PreferenceBill, @ProduceMode,
    @IsRedBill, @BDBillClassID, @LoginName, getdate(), @BillDate, @InvoiceName, 1, @AppOrderHeaderID, @AppOrderHeaderTempID,
    0,1, @IsNeedToApprove)

set	@InvoiceNo = scope_identity()

insert dbo.EXSMInvoiceHeader(InvoiceNo,RepairInvoiceName,RepairInvoiceNo, EngineeringAddress)
values(@InvoiceNo, @RepairInvoiceName, @RepairInvoiceNo,@EngineeringAddress)
";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, dbParameterList, false);

            // Copies the identity the batch assigned to @InvoiceNo into the out parameter. The
            // caller gets the new key only after ExecuteNonQuery returns without an error.
            InvoiceNo.SetValueWithObject(dbParameterList["InvoiceNo"].Value);

		}
	}
}
