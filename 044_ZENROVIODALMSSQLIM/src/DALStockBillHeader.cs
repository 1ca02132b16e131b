using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALIM;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLIM
{
    /// <summary>
    /// 库存单据表头: a stock bill is one dbo.IMStockBillHeader row, its lines dbo.IMStockBillDetail rows
    /// (DALStockBillDetail); an approved bill's lines are posted to the warehouses' balances. Costing and the
    /// purchase and outer-order look-ups read tables and rules no file shows; those members refuse.
    /// </summary>
    public class DALStockBillHeader : IDALStockBillHeader
    {
        public DataTable GetStockBillHeader(DALExecuteArgs args, t_BigID StockBillNo)
        {
            return DBHelper.ExecuteQueryUnCommitted(args, "select * from dbo.IMStockBillHeader where StockBillNo = @StockBillNo", BillNo(StockBillNo));
        }

        public DataTable GetHeaderForUpdate(DALExecuteArgs args, t_BigID StockBillNo)
        {
            return GetStockBillHeader(args, StockBillNo);
        }

        /// <summary>Inserts the header, its version not done (0, as its deletion reads it); the new bill number comes back.</summary>
        public void IMStockBillHeader_Insert(DALExecuteArgs args, ref t_BigID StockBillNo, t_BigID WarehouseNCodeID, t_ID BDBillClassID,
            t_BigID DepartmentNCodeID, t_BigID SupplierNCodeID, t_BigID CustomerNCodeID, t_nDesc Description, t_BigID EmployeeNCodeID,
            t_nUser StockOutMan, t_BigID StockOutManNCodeID, t_nUser StockInMan, t_BigID StockInManNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID,
            t_Status PurchaseMode, t_Status SalesMode, t_nDesc ContractNumber, t_BigID PurchaseTypeNCodeID, t_nDesc DispatchAddress,
            t_nDesc OrderCustomerAddress, t_Status StockBillType, t_nDesc DeliveryNo, t_BigID SupplyTypeID, t_Status IsRedBill,
            t_DTSmall BillDate, t_nDesc StockBillName, t_Qty ShareQty, t_Status OffersType)
        {
            TSDbParameterCollection parameters = Fields(StockBillName, BDBillClassID, WarehouseNCodeID, SupplierNCodeID, DepartmentNCodeID,
                CustomerNCodeID, Description, BillDate, EmployeeNCodeID, StockOutMan, StockOutManNCodeID, StockInMan, StockInManNCodeID, MarkUser,
                MarkUserNCodeID, PurchaseMode, SalesMode, ContractNumber, PurchaseTypeNCodeID, DispatchAddress, OrderCustomerAddress, StockBillType,
                DeliveryNo, SupplyTypeID, ShareQty, OffersType);
            parameters.Add(new TSDbParameter("StockBillNo", StockBillNo, true));
            parameters.Add(new TSDbParameter("IsRedBill", IsRedBill));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            string sql = @"
insert dbo.IMStockBillHeader
(	StockBillName, BDBillClassID, WarehouseNCodeID, SupplierNCodeID, DepartmentNCodeID, CustomerNCodeID, Description, BillDate,
	EmployeeNCodeID, StockOutMan, StockOutManNCodeID, StockInMan, StockInManNCodeID, MarkUser, MarkUserNCodeID, PurchaseMode, SalesMode,
	ContractNumber, PurchaseTypeNCodeID, DispatchAddress, OrderCustomerAddress, StockBillType, DeliveryNo, SupplyTypeID, ShareQty, OffersType,
	IsRedBill, BillVersionDone, CreatedBy, CreateTime, ChangedBy, ChangeTime )
values(	@StockBillName, @BDBillClassID, @WarehouseNCodeID, @SupplierNCodeID, @DepartmentNCodeID, @CustomerNCodeID, @Description, @BillDate,
	@EmployeeNCodeID, @StockOutMan, @StockOutManNCodeID, @StockInMan, @StockInManNCodeID, @MarkUser, @MarkUserNCodeID, @PurchaseMode, @SalesMode,
	@ContractNumber, @PurchaseTypeNCodeID, @DispatchAddress, @OrderCustomerAddress, @StockBillType, @DeliveryNo, @SupplyTypeID, @ShareQty, @OffersType,
	isnull(@IsRedBill, 0), 0, @LoginName, getdate(), @LoginName, getdate() )

set	@StockBillNo = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
            StockBillNo.SetValueWithObject(parameters["StockBillNo"].Value);
        }

        /// <summary>Another bill of the class under that number.</summary>
        public DataTable CheckBillCoding(DALExecuteArgs args, t_ID BDBillClassID, t_BigID StockBillNo, t_nDesc StockBillName)
        {
            TSDbParameterCollection parameters = BillNo(StockBillNo);
            parameters.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            parameters.Add(new TSDbParameter("StockBillName", StockBillName));
            string sql = @"
select StockBillNo
from dbo.IMStockBillHeader
where BDBillClassID = @BDBillClassID and rtrim(StockBillName) = rtrim(@StockBillName) and StockBillNo <> isnull(@StockBillNo, 0)
";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

        /// <summary>Rewrites the header's fields; an approved bill is not changed.</summary>
        public void Update(DALExecuteArgs args, t_BigID StockBillNo, t_nDesc StockBillName, t_ID BDBillClassID, t_BigID WarehouseNCodeID,
            t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID CustomerNCodeID, t_nDesc Description, t_DTSmall BillDate,
            int BillVersionDone, t_BigID EmployeeNCodeID, t_nUser StockOutMan, t_BigID StockOutManNCodeID, t_nUser StockInMan,
            t_BigID StockInManNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_Status PurchaseMode, t_Status SalesMode,
            t_nDesc ContractNumber, t_BigID PurchaseTypeNCodeID, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress,
            t_Status StockBillType, t_nDesc DeliveryNo, t_BigID SupplyTypeID, t_Qty ShareQty, t_Status OffersType)
        {
            TSDbParameterCollection parameters = Fields(StockBillName, BDBillClassID, WarehouseNCodeID, SupplierNCodeID, DepartmentNCodeID,
                CustomerNCodeID, Description, BillDate, EmployeeNCodeID, StockOutMan, StockOutManNCodeID, StockInMan, StockInManNCodeID, MarkUser,
                MarkUserNCodeID, PurchaseMode, SalesMode, ContractNumber, PurchaseTypeNCodeID, DispatchAddress, OrderCustomerAddress, StockBillType,
                DeliveryNo, SupplyTypeID, ShareQty, OffersType);
            parameters.Add(new TSDbParameter("StockBillNo", StockBillNo));
            parameters.Add(new TSDbParameter("BillVersionDone", new t_ID(BillVersionDone)));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("Msg", new t_nDesc("该库存单已审核，无法修改。")));
            string sql = @"
if exists( select 1 from dbo.IMStockBillHeader where StockBillNo = @StockBillNo and ApproveStatus = 2 )
begin
	raiserror( 80001, 11, 1, 60004, @Msg ) with seterror
	return
end

update dbo.IMStockBillHeader
set StockBillName = @StockBillName, BDBillClassID = @BDBillClassID, WarehouseNCodeID = @WarehouseNCodeID, SupplierNCodeID = @SupplierNCodeID,
	DepartmentNCodeID = @DepartmentNCodeID, CustomerNCodeID = @CustomerNCodeID, Description = @Description, BillDate = @BillDate,
	BillVersionDone = @BillVersionDone, EmployeeNCodeID = @EmployeeNCodeID, StockOutMan = @StockOutMan, StockOutManNCodeID = @StockOutManNCodeID,
	StockInMan = @StockInMan, StockInManNCodeID = @StockInManNCodeID, MarkUser = @MarkUser, MarkUserNCodeID = @MarkUserNCodeID,
	PurchaseMode = @PurchaseMode, SalesMode = @SalesMode, ContractNumber = @ContractNumber, PurchaseTypeNCodeID = @PurchaseTypeNCodeID,
	DispatchAddress = @DispatchAddress, OrderCustomerAddress = @OrderCustomerAddress, StockBillType = @StockBillType, DeliveryNo = @DeliveryNo,
	SupplyTypeID = @SupplyTypeID, ShareQty = @ShareQty, OffersType = @OffersType, ChangedBy = @LoginName, ChangeTime = getdate()
where StockBillNo = @StockBillNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>Deletes the bill's lines and its header.</summary>
        public void Delete(DALExecuteArgs args, t_BigID StockBillNo)
        {
            string sql = @"
delete dbo.IMStockBillDetail
where StockBillNo = @StockBillNo

delete dbo.IMStockBillHeader
where StockBillNo = @StockBillNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, BillNo(StockBillNo), true);
        }

        /// <summary>The sum of the lines' amounts (0 for a bill without lines).</summary>
        public void GetSUMHeaderAmount(DALExecuteArgs args, t_BigID StockBillNo, ref t_Amount SumAmount)
        {
            TSDbParameterCollection parameters = BillNo(StockBillNo);
            parameters.Add(new TSDbParameter("SumAmount", SumAmount, true));
            string sql = @"
select @SumAmount = isnull(sum(TotalAmount), 0)
from dbo.IMStockBillDetail
where StockBillNo = @StockBillNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters);
            SumAmount.SetValueWithObject(parameters["SumAmount"].Value);
        }

        public void UpdateHeaderAmount(DALExecuteArgs args, t_BigID StockBillNo, t_Amount TotalAmount)
        {
            TSDbParameterCollection parameters = BillNo(StockBillNo);
            parameters.Add(new TSDbParameter("TotalAmount", TotalAmount));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, "update dbo.IMStockBillHeader set TotalAmount = @TotalAmount where StockBillNo = @StockBillNo", parameters, true);
        }

        /// <summary>The fiscal period the day falls in (its PeriodStatusIM: 2 closed).</summary>
        public DataTable GetFDFiscalPeriod(DALExecuteArgs args, t_DTSmall PeriodMonth)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("PeriodMonth", PeriodMonth));
            return DBHelper.ExecuteQueryUnCommitted(args, "select * from dbo.FDFiscalPeriod where DateFrom <= @PeriodMonth and LessThanDate > @PeriodMonth", parameters);
        }

        /// <summary>The bill's lines without a quantity.</summary>
        public DataTable GetStockBillDetailQtyZero(DALExecuteArgs args, t_BigID StockBillNo)
        {
            return DBHelper.ExecuteQueryUnCommitted(args, "select * from dbo.IMStockBillDetail where StockBillNo = @StockBillNo and isnull(PureQty, 0) = 0", BillNo(StockBillNo));
        }

        /// <summary>Marks the bill approved (2) by the login user.</summary>
        public void IMStockBillHeader_Approve(DALExecuteArgs args, t_BigID StockBillNo)
        {
            SetStatus(args, StockBillNo, "ApproveStatus = 2, ApproveBy = @LoginName, ApproveTime = getdate()");
        }

        public void IMStockBillHeader_UnApprove(DALExecuteArgs args, t_BigID StockBillNo)
        {
            SetStatus(args, StockBillNo, "ApproveStatus = 0, ApproveBy = null, ApproveTime = null");
        }

        public void Complete(DALExecuteArgs args, t_BigID StockBillNo)
        {
            SetStatus(args, StockBillNo, "IsCompleted = 1");
        }

        public void UnComplete(DALExecuteArgs args, t_BigID StockBillNo)
        {
            SetStatus(args, StockBillNo, "IsCompleted = 0");
        }

        public void Cancel(DALExecuteArgs args, t_BigID StockBillNo)
        {
            SetStatus(args, StockBillNo, "IsCanceled = 1");
        }

        public void UnCancel(DALExecuteArgs args, t_BigID StockBillNo)
        {
            SetStatus(args, StockBillNo, "IsCanceled = 0");
        }

        /// <summary>
        /// The warehouses of the bill's kind (StockBillType 1 profiles, 2 glass, 3 fittings: WarehouseItemType 0, 1, 2), the
        /// system default first; the callers take the first row's NCodeItemID.
        /// </summary>
        public DataTable GetDefaultWarehouse(DALExecuteArgs args, t_Status StockStatus)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockStatus", StockStatus));
            string sql = @"
select w.NCodeItemID
from dbo.IMWarehouse w
	inner join dbo.BDNCode n on n.NCodeItemID = w.NCodeItemID
where w.WarehouseItemType = @StockStatus - 1 and isnull(n.NCodeForbidden, 0) = 0
order by isnull(w.IsSystemDefault, 0) desc, w.NCodeItemID
";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

        public DataSet GetHeaderDetailByCriterial(DALExecuteArgs args, t_nDesc Criterial)
        {
            throw new NotSupportedException("The bills of a criterion are not available: no query for them exists.");
        }

        public DataTable GetDetailBy4Purcharse(DALExecuteArgs args, t_BigID StockBillNo)
        {
            throw new NotSupportedException("The bill's purchase lines are not available: no query for them exists.");
        }

        /// <summary>The sales orders the bill's lines come from (their InvoiceNo): their preference, kind and approval.</summary>
        public DataTable GetSmInvoiceHeaderInfo(DALExecuteArgs args, t_BigID StockBillNo)
        {
            string sql = @"
select h.PreferenceBill, h.InvoiceHeaderType, h.ApproveStatus
from dbo.SMInvoiceHeader h
where h.InvoiceNo in ( select d.InvoiceNo from dbo.IMStockBillDetail d where d.StockBillNo = @StockBillNo )
";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, BillNo(StockBillNo));
        }

        /// <summary>The other receivables (挂账) made from the bill.</summary>
        public DataTable GetRpOtherReceiveHeaderByStockBillNo(DALExecuteArgs args, t_BigID StockBillNo)
        {
            return DBHelper.ExecuteQueryUnCommitted(args, "select * from dbo.RPOtherReceiveHeader where RefStockBillNo = @StockBillNo", BillNo(StockBillNo));
        }

        public DataTable GetPTOuterOrderHeader_OrderInStockStatus(DALExecuteArgs args, t_BigID StockBillNo)
        {
            throw new NotSupportedException("The bill's outer orders are not available: no query for them exists.");
        }

        public void UpdatePurchaseInQty(DALExecuteArgs args, t_BigID PurchaseOrderDetailID, t_Qty PureQty, t_Qty SndPureQty)
        {
            throw new NotSupportedException("The purchase lines' stock-in quantities are not available: no statement for them exists.");
        }

        /// <summary>Marks the bill's prices confirmed (确认单价), which 应付管理's pay reads.</summary>
        public void ApprovePrice(DALExecuteArgs args, t_BigID StockBillNo)
        {
            SetStatus(args, StockBillNo, "IsApprovePrice = 1");
        }

        public void UnApprovePrice(DALExecuteArgs args, t_BigID StockBillNo)
        {
            SetStatus(args, StockBillNo, "IsApprovePrice = 0");
        }

        /// <summary>
        /// Posts the bill's lines to the warehouses' balances (dbo.IMBalWarehouse, one row a warehouse, item, attributes
        /// and batch): a line of a stock-in class (StockInOutMode 1, 4) adds its quantities, of a stock-out class (2, 5)
        /// takes them off, Mode times (1 approving, -1 taking the approval back). Every caller passes IgnoreMinusBal 1.
        /// </summary>
        public void TakeEffect(DALExecuteArgs args, t_BigID StockBillNo, t_ID Mode, t_Bool IgnoreMinusBal)
        {
            TSDbParameterCollection parameters = BillNo(StockBillNo);
            parameters.Add(new TSDbParameter("Mode", Mode));
            string sql = @"
insert dbo.IMBalWarehouse ( WarehouseNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,
	ItemBatch, PureQtyBal, SndPureQtyBal )
select distinct l.WarehouseNCodeID, l.ItemNCodeID, l.ItemAttrib1, l.ItemAttrib2, l.ItemAttrib3, l.ItemAttrib4, l.ItemAttrib5, l.ItemAttrib6,
	l.ItemBatch, 0, 0
from ( " + Lines + @" ) l
where not exists ( select 1 from dbo.IMBalWarehouse b where " + SameBalance + @" )

update b
set PureQtyBal = isnull(b.PureQtyBal, 0) + @Mode * l.PureQty, SndPureQtyBal = isnull(b.SndPureQtyBal, 0) + @Mode * l.SndPureQty
from dbo.IMBalWarehouse b
	inner join ( select WarehouseNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, ItemBatch,
			sum(PureQty) as PureQty, sum(SndPureQty) as SndPureQty
		from ( " + Lines + @" ) s
		group by WarehouseNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, ItemBatch ) l
	on " + SameBalance + @"
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        private const string Lines = @"select isnull(d.WarehouseNCodeID, h.WarehouseNCodeID) as WarehouseNCodeID, d.ItemNCodeID, d.ItemAttrib1,
		d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.ItemBatch,
		case when t.StockInOutMode in ( 1, 4 ) then 1 else -1 end * isnull(d.PureQty, 0) as PureQty,
		case when t.StockInOutMode in ( 1, 4 ) then 1 else -1 end * isnull(d.SndPureQty, 0) as SndPureQty
	from dbo.IMStockBillDetail d
		inner join dbo.IMStockBillHeader h on h.StockBillNo = d.StockBillNo
		inner join dbo.BDBillClass t on t.BDBillClassID = h.BDBillClassID
	where d.StockBillNo = @StockBillNo and t.StockInOutMode in ( 1, 2, 4, 5 )";

        private const string SameBalance = @"b.WarehouseNCodeID = l.WarehouseNCodeID and b.ItemNCodeID = l.ItemNCodeID
	and isnull(b.ItemAttrib1, 0) = isnull(l.ItemAttrib1, 0) and isnull(b.ItemAttrib2, 0) = isnull(l.ItemAttrib2, 0)
	and isnull(b.ItemAttrib3, 0) = isnull(l.ItemAttrib3, 0) and isnull(b.ItemAttrib4, '') = isnull(l.ItemAttrib4, '')
	and isnull(b.ItemAttrib5, '') = isnull(l.ItemAttrib5, '') and isnull(b.ItemAttrib6, '') = isnull(l.ItemAttrib6, '')
	and isnull(b.ItemBatch, '') = isnull(l.ItemBatch, '')";

        /// <summary>库存管理's 清零 (1014314), for the items of the type: the warehouses' balances of no approved stock bill's
        /// line and no stock count's line of the item, its attributes and batch in that warehouse.</summary>
        public void ClearStockZero(DALExecuteArgs args, t_Status ItemType)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ItemType", ItemType));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, @"
delete dbo.IMBalWarehouse where BalStockWarehouseID in ( select b.BalStockWarehouseID from dbo.IMBalWarehouse b
	inner join dbo.MMItemBase i on i.NCodeItemID = b.ItemNCodeID
where i.ItemType = @ItemType
	and not exists ( select 1 from ( select isnull(d.WarehouseNCodeID, h.WarehouseNCodeID) as WarehouseNCodeID, d.ItemNCodeID, d.ItemAttrib1, d.ItemAttrib2,
			d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.ItemBatch
		from dbo.IMStockBillDetail d inner join dbo.IMStockBillHeader h on h.StockBillNo = d.StockBillNo where h.ApproveStatus = 2
		union all
		select isnull(d.WarehouseNCodeID, h.WarehouseNCodeID), d.ItemNCodeID, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4,
			d.ItemAttrib5, d.ItemAttrib6, null
		from dbo.IMStockCheckDetail d inner join dbo.IMStockCheckHeader h on h.StockCheckNo = d.StockCheckNo ) l
		where " + SameBalance + " ) )", parameters, true);
        }

        public void GetLastPeriodStatusIM(DALExecuteArgs args, ref t_DTSmall LastPeriod, out t_BigID StockBookNCodeID)
        {
            throw new NotSupportedException("The stock book's last period is not available: the stock book's tables are in no file.");
        }

        public DataTable GetOutStockBillDetail(DALExecuteArgs args, t_DTSmall LastPeriod, t_Status ItemType)
        {
            throw new NotSupportedException("The out-stock lines to cost are not available: no query for them exists.");
        }

        public DataTable GetInStockBillDetail(DALExecuteArgs args, t_DTSmall LastPeriod, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            throw new NotSupportedException("The in-stock lines to cost are not available: no query for them exists.");
        }

        public void GetIMStockBookAmount(DALExecuteArgs args, t_BigID StockBookNCodeID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, out t_Qty RestQty, out t_Qty SndRestQty,
            out t_Price RestPrice, out t_Amount RestAmount)
        {
            throw new NotSupportedException("The stock book's balances are not available: the stock book's tables are in no file.");
        }

        public void UpdateOutStockBillPrice(DALExecuteArgs args, t_BigID StockBillDetailID, t_Price CostPrice)
        {
            throw new NotSupportedException("Costing an out-stock line is not available: no statement for it exists.");
        }

        private static void SetStatus(DALExecuteArgs args, t_BigID StockBillNo, string set)
        {
            TSDbParameterCollection parameters = BillNo(StockBillNo);
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            string sql = "update dbo.IMStockBillHeader set " + set + ", ChangedBy = @LoginName, ChangeTime = getdate() where StockBillNo = @StockBillNo";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        private static TSDbParameterCollection BillNo(t_BigID StockBillNo)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockBillNo", StockBillNo));
            return parameters;
        }

        private static TSDbParameterCollection Fields(t_nDesc StockBillName, t_ID BDBillClassID, t_BigID WarehouseNCodeID,
            t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID CustomerNCodeID, t_nDesc Description, t_DTSmall BillDate,
            t_BigID EmployeeNCodeID, t_nUser StockOutMan, t_BigID StockOutManNCodeID, t_nUser StockInMan,
            t_BigID StockInManNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_Status PurchaseMode, t_Status SalesMode,
            t_nDesc ContractNumber, t_BigID PurchaseTypeNCodeID, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress,
            t_Status StockBillType, t_nDesc DeliveryNo, t_BigID SupplyTypeID, t_Qty ShareQty, t_Status OffersType)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockBillName", StockBillName));
            parameters.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            parameters.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            parameters.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            parameters.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("BillDate", BillDate));
            parameters.Add(new TSDbParameter("EmployeeNCodeID", EmployeeNCodeID));
            parameters.Add(new TSDbParameter("StockOutMan", StockOutMan));
            parameters.Add(new TSDbParameter("StockOutManNCodeID", StockOutManNCodeID));
            parameters.Add(new TSDbParameter("StockInMan", StockInMan));
            parameters.Add(new TSDbParameter("StockInManNCodeID", StockInManNCodeID));
            parameters.Add(new TSDbParameter("MarkUser", MarkUser));
            parameters.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            parameters.Add(new TSDbParameter("PurchaseMode", PurchaseMode));
            parameters.Add(new TSDbParameter("SalesMode", SalesMode));
            parameters.Add(new TSDbParameter("ContractNumber", ContractNumber));
            parameters.Add(new TSDbParameter("PurchaseTypeNCodeID", PurchaseTypeNCodeID));
            parameters.Add(new TSDbParameter("DispatchAddress", DispatchAddress));
            parameters.Add(new TSDbParameter("OrderCustomerAddress", OrderCustomerAddress));
            parameters.Add(new TSDbParameter("StockBillType", StockBillType));
            parameters.Add(new TSDbParameter("DeliveryNo", DeliveryNo));
            parameters.Add(new TSDbParameter("SupplyTypeID", SupplyTypeID));
            parameters.Add(new TSDbParameter("ShareQty", ShareQty));
            parameters.Add(new TSDbParameter("OffersType", OffersType));
            return parameters;
        }
    }
}
