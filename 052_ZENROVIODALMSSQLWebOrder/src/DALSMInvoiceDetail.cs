/*
 * Reads and writes invoice detail rows and their dependent records in SQL Server. Each method
 * builds a fresh TSDbParameterCollection, runs a parameterised T-SQL text batch through DBHelper,
 * and, where the SQL assigns output variables, reads those values back from the same collection
 * after execution. Insert and Update store a detail row and fill its derived price, tax and total
 * columns from a few inputs. The two delete methods remove dependent rows before the detail rows
 * they are found through. The remaining methods return DataTables for lookups, or update single
 * columns, BOM parameter lists and serialized window data.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using ZENROVIO.IDALWebOrder;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWebOrder{
    /// <summary>
    /// Implements IDALSMInvoiceDetail with no fields, so no state is shared between calls. Every
    /// method sets up its own parameters and SQL, which means the methods can be called in any
    /// order on the same instance.
    /// </summary>
    public class DALSMInvoiceDetail:IDALSMInvoiceDetail{

        #region IDALSMInvoiceDetail 成员
        
        /// <summary>
        /// Adds one SMInvoiceDetail row and returns its new identity through InvoiceDetailID. The
        /// same batch then links any unclaimed MMBOMHeaderParmColumnValue rows of the given
        /// BOMHeaderID to that new detail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, t_BigID SessionID
            , t_nUser LoginName, t_BigID InvoiceNo, out t_BigID InvoiceDetailID, t_BigID ItemNCodeID, t_BigID BOMHeaderID
            , t_BigID BOMDoorHeaderID, t_BigDesc Description, t_BigDesc DoorPriceAddMinusDesc, t_Qty ItemAttrib1
            , t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6
            , t_Price OriginalBillPrice, t_Amount OriginalTotalAmount, t_Amount OriginalDiscountAmount, t_Float DiscountRate
            , t_Qty InvoiceQty, t_Qty DoorComputePriceQty, t_Price DoorPricePolicy, t_Price DoorPriceAddMinus
            , t_Bool IsSpecial, t_nText ParmDescription, t_Amount DoorPriceAdjust, t_Float MeterialDiscountRate
            , t_Qty SNQty, t_Desc UOM, t_Price RoundAmount, t_Price RoundPrice, t_Bool IsCustomDoor, t_nDesc CustomBrand
            , t_Status DimensionType, t_BigID BOMDoorStructHeaderID, t_ID DetailIndex,t_Price UnitPrice)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            // An out parameter must be assigned before it can be passed on. This default only
            // gives the output parameter an initial value; the real identity is read back from the
            // collection after the batch has run.
            InvoiceDetailID = default(t_BigID);

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            // Passing true here pairs with the read-back of dbParameters["InvoiceDetailID"] after
            // execution. This is how the value set by scope_identity() in the SQL reaches the
            // caller.
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID, true));
            dbParameters.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            dbParameters.Add(new TSDbParameter("Description", Description));
            dbParameters.Add(new TSDbParameter("DoorPriceAddMinusDesc", DoorPriceAddMinusDesc));

            dbParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            dbParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            dbParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            dbParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            dbParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            dbParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));

            dbParameters.Add(new TSDbParameter("OriginalBillPrice", OriginalBillPrice));
            dbParameters.Add(new TSDbParameter("OriginalTotalAmount", OriginalTotalAmount));
            dbParameters.Add(new TSDbParameter("OriginalDiscountAmount", OriginalDiscountAmount));
            dbParameters.Add(new TSDbParameter("DiscountRate", DiscountRate));
            dbParameters.Add(new TSDbParameter("InvoiceQty", InvoiceQty));
            dbParameters.Add(new TSDbParameter("DoorComputePriceQty", DoorComputePriceQty));
            dbParameters.Add(new TSDbParameter("DoorPricePolicy", DoorPricePolicy));
            dbParameters.Add(new TSDbParameter("DoorPriceAddMinus", DoorPriceAddMinus));
            // ChangedBy is filled from args.LoginName, wrapped as t_nDesc, and not from the
            // LoginName argument of this method.
            dbParameters.Add(new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
            dbParameters.Add(new TSDbParameter("IsSpecial", IsSpecial));
            dbParameters.Add(new TSDbParameter("ParmDescription", ParmDescription));
            dbParameters.Add(new TSDbParameter("DoorPriceAdjust", DoorPriceAdjust));
            dbParameters.Add(new TSDbParameter("MeterialDiscountRate", MeterialDiscountRate));
            dbParameters.Add(new TSDbParameter("SNQty", SNQty));
            dbParameters.Add(new TSDbParameter("UOM", UOM));
            dbParameters.Add(new TSDbParameter("RoundAmount", RoundAmount));
            dbParameters.Add(new TSDbParameter("RoundPrice", RoundPrice));
            dbParameters.Add(new TSDbParameter("IsCustomDoor", IsCustomDoor));
            dbParameters.Add(new TSDbParameter("CustomBrand", CustomBrand));
            dbParameters.Add(new TSDbParameter("DimensionType", DimensionType));
            dbParameters.Add(new TSDbParameter("BOMDoorStructHeaderID", BOMDoorStructHeaderID));
            dbParameters.Add(new TSDbParameter("DetailIndex", DetailIndex));
            dbParameters.Add(new TSDbParameter("UnitPrice", UnitPrice));

            // The batch takes the tax rate and tax amounts as zero, so every with-tax figure
            // equals its plain counterpart. Only the "Real" prices apply the discount: for
            // OriginalBillPrice 100 and DiscountRate 0.15, RealBillPrice4Tax = 100 * (1 - 0.15) =
            // 85. Every total is copied from OriginalTotalAmount. CommonQty and InvoiceQtyReal
            // repeat InvoiceQty, FactDoorComputePriceQty repeats DoorComputePriceQty, and both
            // stock statuses start at 0. The MMBOMHeaderParmColumnValue update must follow the
            // insert, because it needs the identity it produces.
            sSql = @"
declare	@BillPrice				t_Price,	-- 单据中的原币单价
	@BasePrice				t_Price,
	@BillPrice4Tax				t_Price,
	@OriginalBillPrice4Tax			t_Price,
	@RealBillPrice4Tax			t_Price,
	@OriginalRealBillPrice4Tax		t_Price,
	@TaxRate				t_Float,
	@TaxAmount				t_Amount,
	@OriginalTaxAmount			t_Amount,
	@TotalAmount				t_Amount,
	@TotalAmount4Tax			t_Amount,
	@OriginalTotalAmount4Tax		t_Amount,
	@DiscountAmount				t_Amount

set	@BillPrice= @OriginalBillPrice
set	@BillPrice4Tax =  @OriginalBillPrice
set	@OriginalBillPrice4Tax =  @OriginalBillPrice
set	@RealBillPrice4Tax =  @OriginalBillPrice*(1-@DiscountRate)
set	@OriginalRealBillPrice4Tax =  @OriginalBillPrice*(1-@DiscountRate)
set @TaxRate = 0
set @TaxAmount = 0
set @OriginalTaxAmount = 0
set	@TotalAmount= @OriginalTotalAmount
set @DiscountAmount = @OriginalDiscountAmount
set @TotalAmount4Tax = @OriginalTotalAmount
set @OriginalTotalAmount4Tax = @OriginalTotalAmount

declare	@InvoiceQtyReal			t_Qty
declare	@TotalAmountReal		t_Amount
declare	@TotalAmount4TaxReal		t_Amount
declare	@OriginalTotalAmountReal	t_Amount
declare	@OriginalTotalAmount4TaxReal	t_Amount

set	@InvoiceQtyReal = @InvoiceQty
set	@TotalAmountReal = @TotalAmount
set	@TotalAmount4TaxReal = @TotalAmount4Tax
set	@OriginalTotalAmountReal = @OriginalTotalAmount
set	@OriginalTotalAmount4TaxReal = @OriginalTotalAmount4Tax

declare @BillCoding	t_nDesc
--declare @DetailIndex	t_Status

select  @BillCoding = rtrim(isnull(h.BillCoding,''))
from    dbo.SMInvoiceHeader h
where	h.InvoiceNo = @InvoiceNo

/*if @BillCoding <> ''
begin
	set @CustomBrand = @BillCoding+'_'+cast(@DetailIndex as varchar(100))

	update dbo.SMInvoiceHeader
	set DetailIndex = @DetailIndex + 1
	where InvoiceNo = @InvoiceNo
end*/

insert	dbo.SMInvoiceDetail
	(	InvoiceNo, ItemNCodeID,ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6, 
		InvoiceQty, CommonQty,InvoiceQtyReal, 
		BillPrice, OriginalBillPrice, BasePrice, BillPrice4Tax, OriginalBillPrice4Tax, RealBillPrice4Tax, OriginalRealBillPrice4Tax, 
		TaxRate, TaxAmount, OriginalTaxAmount, 
		TotalAmount, TotalAmountReal, OriginalTotalAmount, OriginalTotalAmountReal, 
		DiscountRate, DiscountAmount, OriginalDiscountAmount, 
		TotalAmount4Tax, TotalAmount4TaxReal, OriginalTotalAmount4Tax, OriginalTotalAmount4TaxReal,
		Description, BOMHeaderID, BOMDoorHeaderID, DoorPriceAddMinusDesc, DoorComputePriceQty,DoorPricePolicy,DoorPriceAddMinus,
		ChangedBy, ChangeTime, InStockStatus, OutStockStatus,IsSpecial,ParmDescription, DoorPriceAdjust, CustomBrand, FactDoorComputePriceQty,MeterialDiscountRate,
        UOM, RoundAmount, RoundPrice, IsCustomDoor,DimensionType,BOMDoorStructHeaderID,DetailIndex,UnitPrice)
values
(	@InvoiceNo, @ItemNCodeID, @ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6, 
	@InvoiceQty, @InvoiceQty, @InvoiceQtyReal, 
	@BillPrice, @OriginalBillPrice, @BasePrice, @BillPrice4Tax, @OriginalBillPrice4Tax, @RealBillPrice4Tax, @OriginalRealBillPrice4Tax, 
	(@TaxRate), @TaxAmount, @OriginalTaxAmount, 
	@TotalAmount, @TotalAmountReal, @OriginalTotalAmount, @OriginalTotalAmountReal, 
	(@DiscountRate), @DiscountAmount, @OriginalDiscountAmount, 
	@TotalAmount4Tax, @TotalAmount4TaxReal, @OriginalTotalAmount4Tax, @OriginalTotalAmount4TaxReal,		
	@Description, @BOMHeaderID,@BOMDoorHeaderID, @DoorPriceAddMinusDesc,@DoorComputePriceQty,@DoorPricePolicy,@DoorPriceAddMinus,
	@LoginName, getdate(), 0, 0,@IsSpecial, @ParmDescription, @DoorPriceAdjust,@CustomBrand,@DoorComputePriceQty, @MeterialDiscountRate,
    @UOM, @RoundAmount, @RoundPrice, @IsCustomDoor,@DimensionType,@BOMDoorStructHeaderID,@DetailIndex,@UnitPrice)

set	@InvoiceDetailID = scope_identity()

update MMBOMHeaderParmColumnValue
set InvoiceDetailID = @InvoiceDetailID
where BOMHeaderID = @BOMHeaderID and InvoiceDetailID is null

/*update	dbo.SMInvoiceHeader
set	InvoiceAmount = InvoiceAmount + @TotalAmount4Tax,
	InvoiceAmountReal = InvoiceAmountReal + @TotalAmount4TaxReal,
	OriginalInvoiceAmount = OriginalInvoiceAmount + @OriginalTotalAmount4Tax,
	OriginalInvoiceAmountReal = OriginalInvoiceAmountReal + @OriginalTotalAmount4TaxReal
where	InvoiceNo = @InvoiceNo*/

";
            // The insert, the identity capture and the BOM link all run as one command text. This
            // is why scope_identity() sees the identity of the insert made by this batch.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, true);

            // Copies the output value into the caller's InvoiceDetailID. If the batch throws, this
            // line is not reached and the out value stays at its default.
            InvoiceDetailID.SetValueWithObject(((TSDbParameter)dbParameters["InvoiceDetailID"]).Value);
        }

        /// <summary>
        /// Rewrites every editable column of an existing detail row, found by InvoiceDetailID, and
        /// derives its price and total columns the same way Insert does. When the invoice header
        /// has ApproveStatus 2 and OriginalTotalAmount has changed, it also moves the customer's
        /// CustomerTotalUnReceiveAmount by the difference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID SessionID
            , t_nUser LoginName, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_BigID ItemNCodeID, t_BigID BOMHeaderID
            , t_BigID BOMDoorHeaderID, t_BigDesc Description, t_BigDesc DoorPriceAddMinusDesc, t_Qty ItemAttrib1
            , t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6
            , t_Price OriginalBillPrice, t_Amount OriginalTotalAmount, t_Amount OriginalDiscountAmount, t_Float DiscountRate
            , t_Qty InvoiceQty, t_Qty DoorComputePriceQty, t_Price DoorPricePolicy, t_Price DoorPriceAddMinus
            , t_Bool IsSpecial, t_nText ParmDescription, t_Amount DoorPriceAdjust, t_Qty FactDoorComputePriceQty
            , t_Float MeterialDiscountRate, t_nDesc CustomBrand, t_Desc UOM, t_Price RoundAmount, t_Price RoundPrice
            , t_Bool IsCustomDoor, t_Status DimensionType, t_BigID BOMDoorStructHeaderID, t_ID DetailIndex, t_Price UnitPrice)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            // Unlike in Insert, InvoiceDetailID is a plain input here. It picks the row to change
            // and the header to inspect.
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParameters.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            dbParameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            dbParameters.Add(new TSDbParameter("Description", Description));
            dbParameters.Add(new TSDbParameter("DoorPriceAddMinusDesc", DoorPriceAddMinusDesc));

            dbParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            dbParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            dbParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            dbParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            dbParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            dbParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));

            dbParameters.Add(new TSDbParameter("OriginalBillPrice", OriginalBillPrice));
            dbParameters.Add(new TSDbParameter("OriginalTotalAmount", OriginalTotalAmount));
            dbParameters.Add(new TSDbParameter("OriginalDiscountAmount", OriginalDiscountAmount));
            dbParameters.Add(new TSDbParameter("DiscountRate", DiscountRate));
            dbParameters.Add(new TSDbParameter("InvoiceQty", InvoiceQty));

            dbParameters.Add(new TSDbParameter("DoorComputePriceQty", DoorComputePriceQty));
            dbParameters.Add(new TSDbParameter("DoorPricePolicy", DoorPricePolicy));
            dbParameters.Add(new TSDbParameter("DoorPriceAddMinus", DoorPriceAddMinus));
            dbParameters.Add(new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
            dbParameters.Add(new TSDbParameter("IsSpecial", IsSpecial));
            dbParameters.Add(new TSDbParameter("ParmDescription", ParmDescription));
            dbParameters.Add(new TSDbParameter("DoorPriceAdjust", DoorPriceAdjust));
            // FactDoorComputePriceQty is supplied by the caller here, whereas Insert copies
            // DoorComputePriceQty into that column.
            dbParameters.Add(new TSDbParameter("FactDoorComputePriceQty", FactDoorComputePriceQty));
            dbParameters.Add(new TSDbParameter("MeterialDiscountRate", MeterialDiscountRate));
            dbParameters.Add(new TSDbParameter("CustomBrand", CustomBrand));
            dbParameters.Add(new TSDbParameter("UOM", UOM));
            dbParameters.Add(new TSDbParameter("RoundAmount", RoundAmount));
            dbParameters.Add(new TSDbParameter("RoundPrice", RoundPrice));
            dbParameters.Add(new TSDbParameter("IsCustomDoor", IsCustomDoor));
            dbParameters.Add(new TSDbParameter("DimensionType", DimensionType));
            dbParameters.Add(new TSDbParameter("BOMDoorStructHeaderID", BOMDoorStructHeaderID));
            dbParameters.Add(new TSDbParameter("DetailIndex", DetailIndex));
            dbParameters.Add(new TSDbParameter("UnitPrice", UnitPrice));


            // The select that reads the stored row runs before the update, so
            // @OriginalTotalAmountOld still holds the previous total. Swapping the two steps would
            // make old equal new and cancel the customer adjustment. For example, old 1000 and new
            // 1200 with ApproveStatus 2 add 200 to CustomerTotalUnReceiveAmount. The select also
            // replaces @InvoiceNo with the header's stored value. If no detail row matches, the
            // variables stay null, the ApproveStatus test is not true, and the update touches no
            // rows.
            sSql = @"
declare	@BillPrice				t_Price,	-- 单据中的原币单价
	@BasePrice				t_Price,
	@TaxAmount				t_Amount,
	@OriginalTaxAmount			t_Amount,
	@TotalAmount				t_Amount,
	@TotalAmount4Tax			t_Amount,
	@OriginalTotalAmount4Tax		t_Amount,
	@DiscountAmount				t_Amount,
	@BillPrice4Tax				t_Price,
	@OriginalBillPrice4Tax		t_Price,
	@RealBillPrice4Tax			t_Price,
	@OriginalRealBillPrice4Tax	t_Price,
	@TaxRate					t_Float,
    @ApproveStatus              t_Status,
    @OriginalTotalAmountOld     t_Amount,
    @CustomerNCodeID           t_BigID

declare	@InvoiceQtyReal			t_Qty
declare	@TotalAmountReal		t_Amount
declare	@TotalAmount4TaxReal		t_Amount
declare	@OriginalTotalAmountReal	t_Amount
declare	@OriginalTotalAmount4TaxReal	t_Amount

declare	@IsRedBill			t_Status
declare	@InvoiceQtyOrg			t_Qty
declare	@TotalAmount4TaxOrg		t_Amount
declare	@TotalAmount4TaxRealOrg		t_Amount
declare	@OriginalTotalAmount4TaxOrg	t_Amount
declare	@OriginalTotalAmount4TaxOrgReal	t_Amount

set	@BillPrice= @OriginalBillPrice
set	@BillPrice4Tax =  @OriginalBillPrice
set	@OriginalBillPrice4Tax =  @OriginalBillPrice
set	@RealBillPrice4Tax =  @OriginalBillPrice*(1-@DiscountRate)
set	@OriginalRealBillPrice4Tax =  @OriginalBillPrice*(1-@DiscountRate)
set @TaxRate = 0
set @TaxAmount = 0
set @OriginalTaxAmount = 0
set	@TotalAmount= @OriginalTotalAmount
set @DiscountAmount = @OriginalDiscountAmount
set @TotalAmount4Tax = @OriginalTotalAmount
set @OriginalTotalAmount4Tax = @OriginalTotalAmount



set	@InvoiceQtyReal = @InvoiceQty
set	@TotalAmountReal = @TotalAmount
set	@TotalAmount4TaxReal = @TotalAmount4Tax
set	@OriginalTotalAmountReal = @OriginalTotalAmount
set	@OriginalTotalAmount4TaxReal = @OriginalTotalAmount4Tax

select	@InvoiceNo = sh.InvoiceNo,
	@IsRedBill = sh.IsRedBill,
	@InvoiceQtyOrg = sd.InvoiceQty,
	@TotalAmount4TaxOrg = sd.TotalAmount4Tax,
	@TotalAmount4TaxRealOrg = sd.TotalAmount4TaxReal,
	@OriginalTotalAmount4TaxOrg = sd.OriginalTotalAmount4Tax,
	@OriginalTotalAmount4TaxOrgReal = sd.OriginalTotalAmount4TaxReal,
    @ApproveStatus = sh.ApproveStatus,
    @OriginalTotalAmountOld = sd.OriginalTotalAmount,
    @CustomerNCodeID = sh.CustomerNCodeID
from	dbo.SMInvoiceDetail sd
	inner join dbo.SMInvoiceHeader sh on
		sd.InvoiceNo = sh.InvoiceNo
where	sd.InvoiceDetailID = @InvoiceDetailID

--当在改单状态下修改金额时，修改客户的应收未收金额
if @ApproveStatus = 2 and @OriginalTotalAmountOld <> @OriginalTotalAmount
begin
    update d
	set CustomerTotalUnReceiveAmount = CustomerTotalUnReceiveAmount-@OriginalTotalAmountOld+@OriginalTotalAmount
	from BDCustomer d
	where NCodeItemID = @CustomerNCodeID
end

update	dbo.SMInvoiceDetail
	set	ItemNCodeID = @ItemNCodeID,
		ItemAttrib1 = @ItemAttrib1,
		ItemAttrib2 = @ItemAttrib2,
		ItemAttrib3 = @ItemAttrib3,
		ItemAttrib4 = @ItemAttrib4,
		ItemAttrib5 = @ItemAttrib5,
		ItemAttrib6 = @ItemAttrib6,
		InvoiceQty = @InvoiceQty,
		BillPrice = @BillPrice,
		OriginalBillPrice = @OriginalBillPrice,
		BillPrice4Tax = @BillPrice4Tax,
		OriginalBillPrice4Tax = @OriginalBillPrice4Tax,
		RealBillPrice4Tax = @RealBillPrice4Tax,
		OriginalRealBillPrice4Tax = @OriginalRealBillPrice4Tax,
		TaxRate = @TaxRate,
		TaxAmount = @TaxAmount,
		OriginalTaxAmount = @OriginalTaxAmount,
		TotalAmount = @TotalAmount,
		TotalAmountReal = @TotalAmountReal,
		OriginalTotalAmount = @OriginalTotalAmount,
		OriginalTotalAmountReal = @OriginalTotalAmountReal,
		DiscountRate = @DiscountRate,
		DiscountAmount = @DiscountAmount,
		OriginalDiscountAmount = @OriginalDiscountAmount,
		TotalAmount4Tax = @TotalAmount4Tax,
		TotalAmount4TaxReal = @TotalAmount4TaxReal,
		OriginalTotalAmount4Tax = @OriginalTotalAmount4Tax,
		OriginalTotalAmount4TaxReal = @OriginalTotalAmount4TaxReal,
		ChangedBy = @LoginName,
		ChangeTime = getdate(),
		DoorComputePriceQty = @DoorComputePriceQty,
		DoorPricePolicy= @DoorPricePolicy,
		DoorPriceAddMinus = @DoorPriceAddMinus,
		DoorPriceAddMinusDesc = @DoorPriceAddMinusDesc,
		BOMDoorHeaderID = @BOMDoorHeaderID,
		BOMHeaderID = @BOMHeaderID,
		Description= @Description,
		IsSpecial = @IsSpecial,
		ParmDescription = @ParmDescription,
		DoorPriceAdjust = @DoorPriceAdjust,
		FactDoorComputePriceQty = @FactDoorComputePriceQty,
		MeterialDiscountRate = @MeterialDiscountRate,
        CustomBrand = @CustomBrand,
        UOM = @UOM,
        RoundAmount = @RoundAmount,
        RoundPrice = @RoundPrice,
        IsCustomDoor = @IsCustomDoor,
        DimensionType = @DimensionType,
        BOMDoorStructHeaderID = @BOMDoorStructHeaderID,
        DetailIndex = @DetailIndex,
        UnitPrice=@UnitPrice
	where	InvoiceDetailID = @InvoiceDetailID

-- 更新发票票头金额数据
/*update	dbo.SMInvoiceHeader
set	InvoiceAmount = InvoiceAmount - @TotalAmount4TaxOrg + @TotalAmount4Tax,
	InvoiceAmountReal = InvoiceAmountReal - @TotalAmount4TaxRealOrg + @TotalAmount4TaxReal,
	OriginalInvoiceAmount = OriginalInvoiceAmount - @OriginalTotalAmount4TaxOrg + @OriginalTotalAmount4Tax,
	OriginalInvoiceAmountReal = OriginalInvoiceAmountReal - @OriginalTotalAmount4TaxOrgReal + @OriginalTotalAmount4TaxReal
where	InvoiceNo = @InvoiceNo*/

";
            // Runs the whole read, customer adjustment and row update as one command text.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, true);
        }

        /// <summary>
        /// Returns every column of the detail, its invoice header, its item and its SN rows, plus
        /// the item's NCodeName as ItemNCodeName. The left join on SMInvoiceDetailSN gives one row
        /// per SN row, or a single row with null SN columns when there are none. The inner join on
        /// MMItemBase returns nothing for a detail whose ItemNCodeID has no item row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetSMInvoiceDetailByInvoiceDetailID(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            sSql = string.Format(
@"
select	*, m.NCodeName as ItemNCodeName
from	dbo.SMInvoiceDetail d
    inner join dbo.SMInvoiceHeader h on
        h.InvoiceNo = d.InvoiceNo
    inner join dbo.MMItemBase m on
        d.ItemNCodeID = m.NCodeItemID
    left outer join dbo.SMInvoiceDetailSN sn on
        sn.InvoiceDetailID = d.InvoiceDetailID
where	d.InvoiceDetailID = @InvoiceDetailID");

            // The query result is cast straight to DataTable, so callers receive it as a table
            // even when it has no rows.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sSql, dbParameters);
        }

        /// <summary>
        /// Same join as GetSMInvoiceDetailByInvoiceDetailID but filtered on InvoiceNo. It therefore
        /// returns rows for all details of one invoice, each repeated once per SN row, and it
        /// leaves out details whose item is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetSMInvoiceDetailByInvoiceNo(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            sSql = string.Format(
@"
select	*, m.NCodeName as ItemNCodeName
from	dbo.SMInvoiceDetail d
    inner join dbo.SMInvoiceHeader h on
        h.InvoiceNo = d.InvoiceNo
    inner join dbo.MMItemBase m on
        d.ItemNCodeID = m.NCodeItemID
    left outer join dbo.SMInvoiceDetailSN sn on
        sn.InvoiceDetailID = d.InvoiceDetailID
where	d.InvoiceNo = @InvoiceNo");

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sSql, dbParameters);
        }

        /// <summary>
        /// Removes all detail rows of one invoice together with their dependent rows. Every
        /// dependent table is reached through SMInvoiceDetail, either by a join or by a subquery on
        /// InvoiceNo, so those deletes must all run before the final delete of the detail rows.
        /// Otherwise they would find nothing to remove. The invoice header row itself is left in
        /// place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteByInvoiceNo(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("SessionID", SessionID));
            dbParameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            // Wraps args.LoginName as t_nUser so it can be written as DeleteBy in the BDBillDelete
            // log.
            dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // Order inside the batch matters in two places. PTProductionWorkTeam rows are found by
            // joining PTProductionProcess, so they go first. The BDBillDelete insert reads detail
            // and header columns, so it must come before the detail rows disappear. That insert
            // writes one log row per detail, using CustomBrand, or an empty string when it is
            // null, as BillCoding. BDAccessory rows are removed only for the AccessoryFileName
            // values listed.
            sSql =
@"

delete v
from dbo.MMBOMHeaderParmColumnValue v
where BOMHeaderID in (select BOMHeaderID from dbo.SMInvoiceDetail where InvoiceNo = @InvoiceNo)

delete l
from MMBOMHeaderParmValueList l
where BOMHeaderID in (select BOMHeaderID from dbo.SMInvoiceDetail where InvoiceNo = @InvoiceNo)

delete v
from dbo.MMBOMHeaderParmValue v
	inner join dbo.SMInvoiceDetail d on
		d.BOMHeaderID = v.BOMHeaderID
where d.InvoiceNo = @InvoiceNo

delete v
from dbo.MMBOMHeader v
	inner join dbo.SMInvoiceDetail d on
		d.BOMHeaderID = v.BOMHeaderID
where d.InvoiceNo = @InvoiceNo

delete dbo.SMInvoiceDetailSN 
where InvoiceNo = @InvoiceNo

delete pt
from dbo.PTProductionWorkTeam pt
    inner join dbo.PTProductionProcess p on
        p.ProductionProcessID = pt.ProductionProcessID
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete p
from dbo.PTProductionProcess p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete p 
from dbo.EXSMInvoiceDetail p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where	d.InvoiceNo = @InvoiceNo

--添加到删除记录表
insert  dbo.BDBillDelete(PKeyValueID,BDBillNo, BDBillClassID, BillCoding, CreateTime, DeleteBy, DeleteTime)
select  d.InvoiceDetailID, d.BDBillNo, b.BDBillClassID, isnull(d.CustomBrand,''), b.CreateTime, @LoginName, getdate()
from    dbo.SMInvoiceDetail d
    inner join dbo.SMInvoiceHeader b on
        d.InvoiceNo = b.InvoiceNo
where   d.InvoiceNo = @InvoiceNo


delete p
from SMInvoiceBOMDoorStructCell p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete p
from SMInvoiceDetailWindowFrame p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete p
from SMInvoiceDetailSL p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete p
from SMInvoiceBOMDoorStructStick p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete p
from SMInvoiceBOMDoorStructNote p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete dbo.BDAccessory
where AccessoryFileName in ('4','2','3') and
AccessoryBillID in (select InvoiceDetailID from dbo.SMInvoiceDetail where InvoiceNo = @InvoiceNo)

delete	dbo.SMInvoiceDetail
where	InvoiceNo = @InvoiceNo

";
            // Sends the full cascade as a single command text. The statements run in the order
            // written.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, true);
        }

        /// <summary>
        /// Single-detail counterpart of DeleteByInvoiceNo, keyed by InvoiceDetailID instead of
        /// InvoiceNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteByInvoiceDetailID(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            // SessionID is added as a parameter, but the SQL in this batch refers only to
            // @InvoiceDetailID and @LoginName.
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("SessionID", SessionID));
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // This uses the same ordering rule as DeleteByInvoiceNo, because every child is
            // located through the detail row before that row is removed. This version also clears
            // the modify-bill history, and it deletes the history rows before SMModifyBillHeader
            // because they are found by joining to it. It also removes MMBOMHeaderParmValueList,
            // as DeleteByInvoiceNo does.
            sSql =
@"
delete v
from dbo.MMBOMHeaderParmColumnValue v
where BOMHeaderID  in (select BOMHeaderID from SMInvoiceDetail where InvoiceDetailID = @InvoiceDetailID)

delete l
from MMBOMHeaderParmValueList l
where BOMHeaderID in (select BOMHeaderID from dbo.SMInvoiceDetail where InvoiceDetailID = @InvoiceDetailID)

delete h
from dbo.SMHistory_InvoiceDetail h
    inner join dbo.SMModifyBillHeader m on
        h.ModifyBillHeaderID = m.ModifyBillHeaderID
where m.InvoiceDetailID = @InvoiceDetailID

delete h
from dbo.SMHistory_InvoiceDetailSN h
    inner join dbo.SMModifyBillHeader m on
        h.ModifyBillHeaderID = m.ModifyBillHeaderID
where m.InvoiceDetailID = @InvoiceDetailID

delete dbo.SMModifyBillHeader
where InvoiceDetailID = @InvoiceDetailID 

delete v
from dbo.MMBOMHeaderParmValue v
	inner join dbo.SMInvoiceDetail d on
		d.BOMHeaderID = v.BOMHeaderID
where d.InvoiceDetailID = @InvoiceDetailID

delete d
from dbo.MMBOMHeader d
	inner join dbo.SMInvoiceDetail sd on
		d.BOMHeaderID = sd.BOMHeaderID
where sd.InvoiceDetailID = @InvoiceDetailID

delete dbo.SMInvoiceDetailSN 
where InvoiceDetailID = @InvoiceDetailID

delete dbo.PTProductionWorkTeam
where ProductionProcessID in (select ProductionProcessID from dbo.PTProductionProcess where InvoiceDetailID = @InvoiceDetailID)

delete dbo.PTProductionProcess
where InvoiceDetailID = @InvoiceDetailID

delete dbo.EXSMInvoiceDetail
where	InvoiceDetailID = @InvoiceDetailID

--添加到删除记录表
insert  dbo.BDBillDelete(PKeyValueID, BDBillNo, BDBillClassID, BillCoding, CreateTime, DeleteBy, DeleteTime)
select  d.InvoiceDetailID, d.BDBillNo, h.BDBillClassID,isnull(d.CustomBrand,''),h.CreateTime,@LoginName,getdate()
from    dbo.SMInvoiceDetail d
	inner join dbo.SMInvoiceHeader h on
		d.InvoiceNo=h.InvoiceNo
where   d.InvoiceDetailID = @InvoiceDetailID

delete SMInvoiceBOMDoorStructCell
where InvoiceDetailID = @InvoiceDetailID

delete SMInvoiceDetailWindowFrame
where InvoiceDetailID = @InvoiceDetailID

delete SMInvoiceDetailSL
where InvoiceDetailID = @InvoiceDetailID

delete SMInvoiceBOMDoorStructStick
where InvoiceDetailID = @InvoiceDetailID

delete SMInvoiceBOMDoorStructNote
where InvoiceDetailID = @InvoiceDetailID

delete dbo.BDAccessory
where AccessoryBillID = @InvoiceDetailID and AccessoryFileName in ('4','2','3')

delete	dbo.SMInvoiceDetail
where	InvoiceDetailID = @InvoiceDetailID

";
            // Sends the single-detail cascade as one command text. The statements run in the order
            // written.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, true);
        }

        /// <summary>
        /// Returns the door pricing settings and DefaultSNQty of one item from MMItemBase. The
        /// table is empty when no item has that NCodeItemID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetMMItemBase(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            ItemNCodeID.IsNullToZero();

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            sSql =
@"
select  i.DoorComputePriceMethod, i.DoorComputePriceMode, i.DoorComputePriceRadix, i.DoorComputePriceMinArea,i.DefaultSNQty
from	dbo.MMItemBase i
where	NCodeItemID = @ItemNCodeID
";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sSql, dbParameters);
        }

        /// <summary>
        /// Returns all detail and header columns for one detail. There are no item or SN joins, so
        /// unlike GetSMInvoiceDetailByInvoiceDetailID the rows are not repeated per SN row, and a
        /// detail without an item row still appears.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceHeaderDetail(DALExecuteArgs args, t_BigID SessionID
            , t_BigID InvoiceDetailID
            )
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            string sSql =
@"
select	*
from	dbo.SMInvoiceDetail d
	inner join dbo.SMInvoiceHeader h on
		d.InvoiceNo = h.InvoiceNo
where	InvoiceDetailID = @InvoiceDetailID";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sSql, dbParameters);
        }

        /// <summary>
        /// Returns every column of the MMBOMDoorHeader row with the given BOMDoorHeaderID, or an
        /// empty table when there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetMMBOMDoorHeader(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            BOMDoorHeaderID.IsNullToZero();

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            sSql =
@"
select  *
from	dbo.MMBOMDoorHeader i
where	BOMDoorHeaderID = @BOMDoorHeaderID
";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sSql, dbParameters);
        }

        /// <summary>
        /// Finds the detail on a given invoice that carries the given InvoiceDetailWPDoorInfoID,
        /// the column written by SMInvoiceDetail_UpdateWPDoorInfo, and returns its ID through the
        /// ref argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceDeteil_GetIDByInvoiceDetailWPDoorInfoID(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID, t_BigID InvoiceNo, ref t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            dbParameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID, true));

            // A select that only assigns a variable sets nothing when no row matches, so the value
            // read back is whatever the parameter held before. When several rows match, the
            // variable ends with the value from the last row read.
            sSql =
@"
select  @InvoiceDetailID = InvoiceDetailID
from    dbo.SMInvoiceDetail
where   InvoiceNo = @InvoiceNo and InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, false);

            // Overwrites the caller's ref value with the output parameter, whether the lookup
            // found a row or not.
            InvoiceDetailID.SetValueWithObject(((TSDbParameter)dbParameters["InvoiceDetailID"]).Value);
        }

        /// <summary>
        /// Removes the list rows that match both the BOMHeaderID and the BOMDoorParmID, leaving the
        /// lists of other parameters under the same header untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MMBOMHeaderParmValueList_Delete(DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID BOMDoorParmID)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            dbParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));

            sSql =
@"
delete MMBOMHeaderParmValueList
where BOMHeaderID = @BOMHeaderID and BOMDoorParmID = @BOMDoorParmID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, true);
        }

        /// <summary>
        /// Adds one MMBOMHeaderParmValueList row for a BOM header and door parameter. The SQL does
        /// not check for an existing row, so repeated calls add more rows for the same pair unless
        /// MMBOMHeaderParmValueList_Delete is called first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MMBOMHeaderParmValueList_Insert(DALExecuteArgs args
            , t_BigID BOMHeaderID, t_BigID BOMDoorParmID
            , t_BigID NCodeItemID, t_BigID BOMDoorStructID
            , t_Qty PureQty, t_Price Price, t_nDesc Description, t_Qty SndPureQty
            , t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            dbParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            dbParameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            dbParameters.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));
            dbParameters.Add(new TSDbParameter("PureQty", PureQty));
            dbParameters.Add(new TSDbParameter("SndPureQty", SndPureQty));
            dbParameters.Add(new TSDbParameter("Price", Price));
            dbParameters.Add(new TSDbParameter("Description", Description));

            dbParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            dbParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            dbParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            dbParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            dbParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            dbParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));


            sSql =
@"
insert MMBOMHeaderParmValueList(BOMDoorParmID,BOMHeaderID,NCodeItemID,BOMDoorStructID,PureQty,SndPureQty,Price,Description,
       ItemAttrib1 ,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6)
values(@BOMDoorParmID,@BOMHeaderID,@NCodeItemID,@BOMDoorStructID,@PureQty,@SndPureQty,@Price,@Description,
       @ItemAttrib1 ,@ItemAttrib2,@ItemAttrib3,@ItemAttrib4,@ItemAttrib5,@ItemAttrib6)

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, true);
        }

        /// <summary>
        /// Returns each stored parameter value of one BOM header joined with its parameter
        /// definition from MMBOMDoorParm. The inner join drops any value row whose BOMDoorParmID
        /// has no definition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetBOMParmValue(DALExecuteArgs args,t_BigID BOMHeaderID)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));

            sSql =
@"
select *
from	dbo.MMBOMHeaderParmValue v
	inner join dbo.MMBOMDoorParm m on
		v.BOMDoorParmID = m.BOMDoorParmID
where BOMHeaderID = @BOMHeaderID
";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sSql, dbParameters);
        }


        /// <summary>
        /// Returns selected columns of every MMBOMDoorParm row, with no filter and no ordering.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetDoorAllParm(DALExecuteArgs args)
        {
            string sSql;
            sSql = string.Format(
@"
select DoorParmDBType, FormatString, BOMDoorParmID, ParmDigitsType, ParmCodeContent,BOMParmName,BOMParmCode,ColumnName
from	MMBOMDoorParm
");

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sSql);
        }

        /// <summary>
        /// Returns the ParmTemplate text of the first MMBOMDoorParmTemplate row, or an empty string
        /// when the table has no rows. Without an ORDER BY, which row comes first is up to the
        /// server.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetParmTemplate(DALExecuteArgs args)
        {
            string sSql;
            DataTable dt;

            sSql = @"
				select *
				from dbo.MMBOMDoorParmTemplate
";
            dt = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sSql);

            if (dt.Rows.Count > 0)
            {
                // TrimEnd with an empty array removes trailing white space. A DBNull value gives
                // an empty string through ToString.
                return dt.Rows[0]["ParmTemplate"].ToString().TrimEnd(new char[] { });
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// 更新采购订单明细ID
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="APPOrderDetailID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateAPPOrderDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID APPOrderDetailID)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            dbParameters.Add(new TSDbParameter("APPOrderDetailID", APPOrderDetailID));

            // Sets APPOrderDetailID on one detail. An unknown InvoiceDetailID makes the statement
            // affect no rows rather than fail.
            sSql = @"
update SMInvoiceDetail
set APPOrderDetailID=@APPOrderDetailID
where InvoiceDetailID=@InvoiceDetailID

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, true);
        }

        /// <summary>
        /// Recomputes the door price of one detail from the policy price, the priced quantity, the
        /// stored material discount rate and the add/minus amount. It writes the result back and
        /// returns the new OriginalTotalAmount and APPRetailUnitPrice through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateInvoiceDetailPrice(DALExecuteArgs args, t_BigID InvoiceDetailID, 
            t_Price DoorPricePolicy, t_Qty DoorComputePriceQty, t_Price DoorPriceAddMinus,
            out t_Amount OriginalTotalAmount, t_BigDesc DoorPriceAddMinusDesc, out t_Amount APPRetailUnitPrice,
            t_Float FloatPrice)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            // Both out parameters need a value before they are passed into the output parameters.
            // The real figures are read back after the batch runs.
            OriginalTotalAmount = default(t_Amount);
            APPRetailUnitPrice = default(t_Amount);

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            dbParameters.Add(new TSDbParameter("DoorPricePolicy", DoorPricePolicy));
            dbParameters.Add(new TSDbParameter("DoorComputePriceQty", DoorComputePriceQty));
            dbParameters.Add(new TSDbParameter("DoorPriceAddMinus", DoorPriceAddMinus));
            dbParameters.Add(new TSDbParameter("OriginalTotalAmount", OriginalTotalAmount, true));
            dbParameters.Add(new TSDbParameter("APPRetailUnitPrice", APPRetailUnitPrice, true));
            dbParameters.Add(new TSDbParameter("DoorPriceAddMinusDesc", DoorPriceAddMinusDesc));
            dbParameters.Add(new TSDbParameter("FloatPrice", FloatPrice));

            // The stored DiscountRate is turned into the share that is kept, and a stored
            // MeterialDiscountRate of 0 counts as 100 percent. Example: policy 200, quantity 2.5,
            // material rate 0 (so 100), add/minus 30 gives OriginalBillPrice = 200 * 2.5 * 100 /
            // 100 + 30 = 530. With a stored DiscountRate of 0.1, OriginalTotalAmount = 0.9 * 530 =
            // 477, and with FloatPrice 1.2, APPRetailUnitPrice = 477 * 1.2 = 572.4. If no row
            // matches, the discount variables stay null, so both outputs come back null.
            sSql = @"

declare @DiscountRate   t_Float
declare @MeterialDiscountRate   t_Float
declare @OriginalDiscountAmount t_Amount
declare @OriginalBillPrice  t_Price

select @DiscountRate=1 - DiscountRate,
        @MeterialDiscountRate=(case when MeterialDiscountRate=0 then 100 else MeterialDiscountRate end) 
from SMInvoiceDetail
where InvoiceDetailID=@InvoiceDetailID

set @OriginalDiscountAmount=(1-@DiscountRate)*@OriginalBillPrice
set @OriginalBillPrice=(@DoorPricePolicy * @DoorComputePriceQty * @MeterialDiscountRate/100) + @DoorPriceAddMinus
set @OriginalTotalAmount=@DiscountRate*((@DoorPricePolicy * @DoorComputePriceQty * @MeterialDiscountRate/100) + @DoorPriceAddMinus)
set @APPRetailUnitPrice=@DiscountRate*((@DoorPricePolicy * @DoorComputePriceQty * @MeterialDiscountRate/100) + @DoorPriceAddMinus)*@FloatPrice

update SMInvoiceDetail
set DoorPricePolicy=@DoorPricePolicy,
    DoorComputePriceQty=@DoorComputePriceQty,
    OriginalBillPrice=@OriginalBillPrice,
    DoorPriceAddMinus=@DoorPriceAddMinus,
    OriginalTotalAmount=@OriginalTotalAmount,
    DoorPriceAddMinusDesc=@DoorPriceAddMinusDesc,
    APPRetailUnitPrice=@APPRetailUnitPrice
where InvoiceDetailID=@InvoiceDetailID

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, true);

            // Copies the two computed figures from the output parameters into the caller's out
            // values.
            OriginalTotalAmount.SetValueWithObject(((TSDbParameter)dbParameters["OriginalTotalAmount"]).Value);
            APPRetailUnitPrice.SetValueWithObject(((TSDbParameter)dbParameters["APPRetailUnitPrice"]).Value);
        }

        /// <summary>
        /// Returns the item, BOM header, program, project and customer of one detail. The inner
        /// join on MMBOMDoorHeader by ItemNCodeID gives no rows when the item has no door header,
        /// and one row per match when it has several. The left join on WPProgramItem can repeat
        /// rows in the same way, with ProgramID null when there is no match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable getInvoiceDetailInfo4WPSubject(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));


            sSql = @"
select d.ItemNCodeID,d.BOMHeaderID,pt.ProgramID,
       dh.ProjectID,h.CustomerNCodeID
from SMInvoiceDetail d
inner join SMInvoiceHeader h on 
    h.InvoiceNo=d.InvoiceNo
inner join MMBOMDoorHeader dh on
	dh.ItemNCodeID=d.ItemNCodeID
left outer join WPProgramItem pt on
	pt.ItemNCodeID=d.ItemNCodeID
where InvoiceDetailID=@InvoiceDetailID
";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sSql, dbParameters);
        }

        /// <summary>
        /// Returns the product, price area, customer, region, credit level and classification of
        /// one detail, mostly under display names. Every join is a left outer join, so the detail
        /// row is returned even when the item, header, customer or code rows are missing. Those
        /// columns then come back null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable getInvoiceDetailInfo4CalculateAddPrice(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));


            sSql = @"
select d.ItemNCodeID,ib.NCodeName as ProductName,
	d.DoorComputePriceQty as PriceAreaQty,ib.DoorFanQty,
    h.CustomerNCodeID,c.NCodeName as CustomerNCodeName,
	r.NCodeName as CustomerRegionNCodeName,
	cln.NCodeName as CreditLevelNCodeName,
	ItemPropertyFullName as ProductClassification
from SMInvoiceDetail d
	left outer join MMItemBase ib on
		ib.NCodeItemID=d.ItemNCodeID
	left outer join SMInvoiceHeader h on
		d.InvoiceNo=h.InvoiceNo
	left outer join BDCustomer c on
		h.CustomerNCodeID=c.NCodeItemID
	left outer join BDNCode r on
		r.NCodeItemID=c.RegionNCodeID
	left outer join BDNCode cln on
		cln.NCodeItemID=c.CreditLevelNCodeID
where InvoiceDetailID=@InvoiceDetailID
";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sSql, dbParameters);
        }

        /// <summary>
        /// Reads IsForbidEditPrice and IsShowZeroAdjustPriceItem for one MMAdjustPriceProject
        /// through output parameters. The SQL only assigns variables, so when no project matches,
        /// both flags keep the values they were given before the call. When several rows match, the
        /// last row read wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetProjectInfoByProjectID(DALExecuteArgs args, t_BigID ProjectID, out t_Bool IsForbidEditPrice, out t_Bool IsShowZeroAdjustPriceItem)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            IsForbidEditPrice = default(t_Bool);
            IsShowZeroAdjustPriceItem = default(t_Bool);

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("ProjectID", ProjectID));
            dbParameters.Add(new TSDbParameter("IsForbidEditPrice", IsForbidEditPrice, true));
            dbParameters.Add(new TSDbParameter("IsShowZeroAdjustPriceItem", IsShowZeroAdjustPriceItem, true));


            sSql = @"
select  @IsForbidEditPrice=IsForbidEditPrice,
        @IsShowZeroAdjustPriceItem=IsShowZeroAdjustPriceItem
from MMAdjustPriceProject
where ProjectID=@ProjectID
";

            object obj = DBHelper.ExecuteQueryUnCommitted(args, sSql, dbParameters);
            // The flags are taken from the parameter collection after the query has run, not from
            // the returned object.
            IsForbidEditPrice.SetValueWithObject(((TSDbParameter)dbParameters["IsForbidEditPrice"]).Value);
            IsShowZeroAdjustPriceItem.SetValueWithObject(((TSDbParameter)dbParameters["IsShowZeroAdjustPriceItem"]).Value);

            return (DataTable)obj;
        }

        /// <summary>
        /// 更新产品报价单信息门的ID到发票明细上去
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="InvoiceDetailWPDoorInfoID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceDetail_UpdateWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID InvoiceDetailWPDoorInfoID)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            // Stores the door info ID that SMInvoiceDeteil_GetIDByInvoiceDetailWPDoorInfoID later
            // uses, together with InvoiceNo, to find this detail again.
            sSql = @"
update	dbo.SMInvoiceDetail
set     InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
where	InvoiceDetailID = @InvoiceDetailID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, true);
        }


        /// <summary>
        /// 保存产品的子项零售价格数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailWPSubjectID"></param>
        /// <param name="APPRetailPrice"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateAPPRetail(DALExecuteArgs args, t_BigID InvoiceDetailWPSubjectID, t_Price APPRetailPrice, t_Amount APPRetailAmount)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("InvoiceDetailWPSubjectID", InvoiceDetailWPSubjectID));
            dbParameters.Add(new TSDbParameter("APPRetailPrice", APPRetailPrice));
            dbParameters.Add(new TSDbParameter("APPRetailAmount", APPRetailAmount));


            // Writes to SMInvoiceDetailWPSubject, keyed by its own subject ID rather than by
            // InvoiceDetailID. Both retail columns are overwritten together.
            sSql = @"
update	dbo.SMInvoiceDetailWPSubject
set     APPRetailPrice = @APPRetailPrice,
        APPRetailAmount = @APPRetailAmount
where	InvoiceDetailWPSubjectID = @InvoiceDetailWPSubjectID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, true);
        }


        /// <summary>
        /// 保存窗户配置序列化
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="WindowSerialize"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveWindowSerialize(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Image WindowSerialize)
        {
            TSDbParameterCollection dbParameters;
            string sSql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
            dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            
            // Updates the serialized window data if an EXSMInvoiceDetail row already exists for
            // the detail, and inserts one otherwise, so saving a second time overwrites rather
            // than adds a row. Both delete methods remove these EXSMInvoiceDetail rows along with
            // the detail.
            sSql = @"
if exists(select 1 from EXSMInvoiceDetail where InvoiceDetailID = @InvoiceDetailID )
begin
    update EXSMInvoiceDetail
    set WindowSerialize=@WindowSerialize
    where InvoiceDetailID=@InvoiceDetailID
end
else
begin
    insert EXSMInvoiceDetail(InvoiceDetailID, WindowSerialize)
    values (@InvoiceDetailID, @WindowSerialize)
end
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSql, dbParameters, true);
        }
        #endregion
    }
}
