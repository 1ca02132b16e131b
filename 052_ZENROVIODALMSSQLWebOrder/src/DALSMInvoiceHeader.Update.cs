/*
 * Rewrites the editable fields of an existing web order header and keeps its extension row in
 * step, all in one batch keyed by InvoiceNo. The header update records who made the change and
 * when, adds one to BillVersion and copies InvoiceName into BillCoding. EXSMInvoiceHeader is then
 * created if it is missing, so that its EngineeringAddress can be set. Fields the update does not
 * name keep the values that Insert or the status methods wrote. These include WebOrderStatus,
 * CreatedBy, RepairInvoiceName and RepairInvoiceNo.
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
		/// 更改订单内容
		/// </summary>
		public void Update( DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo, t_nDesc InvoiceName,
			t_Status SalesMode, t_BigID CustomerNCodeID, t_BigID DepartmentNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, 
			t_DTSmall ReceiveDeadline, t_BigDesc Description, t_nDesc ContractNumber, t_BigID SalesTypeNCodeID, 
			t_nDesc CustomConsigneeBy, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress,t_DTSmall CustomerRequireDate,
			t_nText DescriptionLong, t_nDesc MakeBillEmpNCodeName, t_Status PreferenceBill,
            t_nDesc EngineeringAddress, t_Status ProduceMode, t_DTSmall BillDate, t_ID BDBillClassID, t_Bool IsNeedToApprove)
		{
            string sql;
            TSDbParameterCollection dbParameterList;

            // These five text arguments go through IsNullToEmpty before binding. MarkUser and
            // InvoiceName, which Insert also passes through it, are bound here as passed.
            Description.IsNullToEmpty();
            ContractNumber.IsNullToEmpty();
            CustomConsigneeBy.IsNullToEmpty();
            DispatchAddress.IsNullToEmpty();
            OrderCustomerAddress.IsNullToEmpty();

            // The parameter list matches Insert's, minus the values this method never changes.
            // Those are InvoiceDailySeq, IsRedBill, the repair fields, AppOrderHeaderID and
            // AppOrderHeaderTempID.
            dbParameterList = new TSDbParameterCollection(){ new TSDbParameter("SessionID", SessionID), new TSDbParameter("LoginName", new t_nUser(args.LoginName)), new TSDbParameter("InvoiceNo", InvoiceNo), 
            new TSDbParameter("InvoiceName", InvoiceName), 
            new TSDbParameter("SalesMode", SalesMode), new TSDbParameter("CustomerNCodeID", CustomerNCodeID),
            new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID), new TSDbParameter("MarkUser", MarkUser), 
            new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID), new TSDbParameter("ReceiveDeadline", ReceiveDeadline),
            new TSDbParameter("Description", Description),  new TSDbParameter("ContractNumber", ContractNumber), 
            new TSDbParameter("SalesTypeNCodeID", SalesTypeNCodeID), new TSDbParameter("CustomConsigneeBy", CustomConsigneeBy),
            new TSDbParameter("DispatchAddress", DispatchAddress), 
            new TSDbParameter("OrderCustomerAddress", OrderCustomerAddress), new TSDbParameter("CustomerRequireDate", CustomerRequireDate),
            new TSDbParameter("DescriptionLong", DescriptionLong),
            new TSDbParameter("MakeBillEmpNCodeName", MakeBillEmpNCodeName), new TSDbParameter("PreferenceBill", PreferenceBill),
            new TSDbParameter("EngineeringAddress", EngineeringAddress), new TSDbParameter("ProduceMode", ProduceMode),
            new TSDbParameter("BillDate", BillDate), new TSDbParameter("BDBillClassID", BDBillClassID),
                                                                  new TSDbParameter("IsNeedToApprove", IsNeedToApprove)
            };

            // InvoiceName is written only to BillCoding. BillVersion goes up by one on each call,
            // so a header inserted at version 1 reads 2 after its first update and 3 after the
            // next. Unlike Insert, this stores MarkUser exactly as passed, with no BDEmployee
            // lookup. The existence check matters when a header has no EXSMInvoiceHeader row.
            // Without that insert, the last UPDATE would match nothing and EngineeringAddress
            // would be lost.
            sql = @"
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
	BillVersion = BillVersion + 1,
    IsNeedToApprove = @IsNeedToApprove

where	InvoiceNo = @InvoiceNo

if not exists(select 1 from dbo.EXSMInvoiceHeader where InvoiceNo = @InvoiceNo)
begin
    insert dbo.EXSMInvoiceHeader(InvoiceNo)
    values(@InvoiceNo)
end

update dbo.EXSMInvoiceHeader
set EngineeringAddress = @EngineeringAddress
where InvoiceNo = @InvoiceNo
";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, dbParameterList, false);

		}
	}
}
