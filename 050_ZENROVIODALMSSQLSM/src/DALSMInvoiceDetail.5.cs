/*
 * Writes invoice detail rows, and one invoice header field, to SQL Server through parameterized
 * text commands. Each method fills a TSDbParameterCollection whose names match the @-variables in
 * its SQL, then passes both to the shared ExecuteNonQuery or ExecuteScalar with the caller's
 * execution args. The full Update derives the price and amount columns inside the SQL batch from
 * the supplied original price, discount and totals. When an invoice at approval status 2 has its
 * amount changed, it also shifts the customer's outstanding receivable. A detail coding is kept in
 * the CustomBrand column, with one method checking for a clash and another writing it; the
 * remaining methods each set a single column.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
	public partial class DALSMInvoiceDetail
        : IDALSMInvoiceDetail
	{
        /// <summary>
        /// 更新发票明细表 的数据
        /// </summary>
        public void Update(DALProfile.DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName    , t_BigID InvoiceNo    , t_BigID InvoiceDetailID    ,t_BigID ItemNCodeID    , t_BigID BOMHeaderID   ,t_BigID BOMDoorHeaderID   ,t_BigDesc Description   ,t_BigDesc DoorPriceAddMinusDesc   , t_Qty ItemAttrib1   , t_Qty ItemAttrib2   , t_Qty ItemAttrib3   , t_nDesc ItemAttrib4   , t_nDesc ItemAttrib5   , t_nDesc ItemAttrib6   , t_Price OriginalBillPrice   , t_Amount OriginalTotalAmount   , t_Amount OriginalDiscountAmount   , t_Float DiscountRate   , t_Qty InvoiceQty    , t_Qty DoorComputePriceQty   , t_Price DoorPricePolicy   , t_Price DoorPriceAddMinus    , t_Bool IsSpecial   , t_nText ParmDescription   , t_Amount DoorPriceAdjust   , t_Qty FactDoorComputePriceQty   , t_Float MeterialDiscountRate   , t_nDesc CustomBrand   , t_Desc UOM     , t_Price RoundAmount   , t_Price RoundPrice   , t_Bool IsCustomDoor   , t_Status DimensionType   , t_BigID BOMDoorStructHeaderID    , t_ID DetailIndex   )
		{
			DALProfile.TSDbParameterCollection UpdateParameters = null;
			string SQLString = null;

				// Each parameter name must match an @-variable in the batch below, which refers to
				// them only by name; a renamed or missing entry leaves that variable undeclared in
				// the SQL.
				UpdateParameters = new DALProfile.TSDbParameterCollection();
					// InvoiceNo is sent, but the batch overwrites @InvoiceNo with the value stored
					// on the detail's header row, so the detail's actual invoice wins over the
					// argument.
					UpdateParameters.Add(new DALProfile.TSDbParameter("InvoiceNo", InvoiceNo));
					UpdateParameters.Add(new DALProfile.TSDbParameter("InvoiceDetailID", InvoiceDetailID));
					UpdateParameters.Add(new DALProfile.TSDbParameter("ItemNCodeID", ItemNCodeID));
					UpdateParameters.Add(new DALProfile.TSDbParameter("BOMHeaderID", BOMHeaderID));
					UpdateParameters.Add(new DALProfile.TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
					UpdateParameters.Add(new DALProfile.TSDbParameter("Description", Description));
					UpdateParameters.Add(new DALProfile.TSDbParameter("DoorPriceAddMinusDesc", DoorPriceAddMinusDesc));
					UpdateParameters.Add(new DALProfile.TSDbParameter("ItemAttrib1", ItemAttrib1));
					UpdateParameters.Add(new DALProfile.TSDbParameter("ItemAttrib2", ItemAttrib2));
					UpdateParameters.Add(new DALProfile.TSDbParameter("ItemAttrib3", ItemAttrib3));
					UpdateParameters.Add(new DALProfile.TSDbParameter("ItemAttrib4", ItemAttrib4));
					UpdateParameters.Add(new DALProfile.TSDbParameter("ItemAttrib5", ItemAttrib5));
					UpdateParameters.Add(new DALProfile.TSDbParameter("ItemAttrib6", ItemAttrib6));
					UpdateParameters.Add(new DALProfile.TSDbParameter("OriginalBillPrice", OriginalBillPrice));
					UpdateParameters.Add(new DALProfile.TSDbParameter("OriginalTotalAmount", OriginalTotalAmount));
					UpdateParameters.Add(new DALProfile.TSDbParameter("OriginalDiscountAmount", OriginalDiscountAmount));
					UpdateParameters.Add(new DALProfile.TSDbParameter("DiscountRate", DiscountRate));
					UpdateParameters.Add(new DALProfile.TSDbParameter("InvoiceQty", InvoiceQty));
					UpdateParameters.Add(new DALProfile.TSDbParameter("DoorComputePriceQty", DoorComputePriceQty));
					UpdateParameters.Add(new DALProfile.TSDbParameter("DoorPricePolicy", DoorPricePolicy));
					UpdateParameters.Add(new DALProfile.TSDbParameter("DoorPriceAddMinus", DoorPriceAddMinus));
					// ChangedBy is taken from args.LoginName, the user on the execution args, and
					// is wrapped as t_nDesc.
					UpdateParameters.Add(new DALProfile.TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
					UpdateParameters.Add(new DALProfile.TSDbParameter("IsSpecial", IsSpecial));
					UpdateParameters.Add(new DALProfile.TSDbParameter("ParmDescription", ParmDescription));
					UpdateParameters.Add(new DALProfile.TSDbParameter("DoorPriceAdjust", DoorPriceAdjust));
					UpdateParameters.Add(new DALProfile.TSDbParameter("FactDoorComputePriceQty", FactDoorComputePriceQty));
					UpdateParameters.Add(new DALProfile.TSDbParameter("MeterialDiscountRate", MeterialDiscountRate));
					UpdateParameters.Add(new DALProfile.TSDbParameter("CustomBrand", CustomBrand));
					UpdateParameters.Add(new DALProfile.TSDbParameter("UOM", UOM));
					UpdateParameters.Add(new DALProfile.TSDbParameter("RoundAmount", RoundAmount));
					UpdateParameters.Add(new DALProfile.TSDbParameter("RoundPrice", RoundPrice));
					UpdateParameters.Add(new DALProfile.TSDbParameter("IsCustomDoor", IsCustomDoor));
					UpdateParameters.Add(new DALProfile.TSDbParameter("DimensionType", DimensionType));
					UpdateParameters.Add(new DALProfile.TSDbParameter("BOMDoorStructHeaderID", BOMDoorStructHeaderID));
					UpdateParameters.Add(new DALProfile.TSDbParameter("DetailIndex", DetailIndex));
            // Tax is forced to zero here: the rate and tax amounts are 0, every with-tax price
            // equals OriginalBillPrice, and every with-tax total equals OriginalTotalAmount. Each
            // *Real total copies its plain counterpart. Only the two real with-tax prices apply
            // the discount, so OriginalBillPrice 100 with DiscountRate 0.1 stores 100 in
            // BillPrice4Tax and 90 in RealBillPrice4Tax. The stored row is read before the update
            // because OriginalTotalAmountOld must hold the pre-update amount; reading it
            // afterwards would always show no change.
            SQLString = @"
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
        DetailIndex = @DetailIndex
	where	InvoiceDetailID = @InvoiceDetailID

-- 更新发票票头金额数据
/*update	dbo.SMInvoiceHeader
set	InvoiceAmount = InvoiceAmount - @TotalAmount4TaxOrg + @TotalAmount4Tax,
	InvoiceAmountReal = InvoiceAmountReal - @TotalAmount4TaxRealOrg + @TotalAmount4TaxReal,
	OriginalInvoiceAmount = OriginalInvoiceAmount - @OriginalTotalAmount4TaxOrg + @OriginalTotalAmount4Tax,
	OriginalInvoiceAmountReal = OriginalInvoiceAmountReal - @OriginalTotalAmount4TaxOrgReal + @OriginalTotalAmount4TaxReal
where	InvoiceNo = @InvoiceNo*/

";  

			// If no detail matches InvoiceDetailID, the select assigns nothing, ApproveStatus
			// stays null so the customer is left alone, and the update touches no rows. Otherwise,
			// at approval status 2, an amount going from 500 to 450 lowers
			// CustomerTotalUnReceiveAmount by 50 (minus 500, plus 450) before the detail row is
			// rewritten with a server-side getdate() change time.
			ExecuteNonQuery(args, CommandType.Text, SQLString, UpdateParameters, true);
		}

        /// <summary>
        /// 修正DetailCoding
        /// </summary>
        public void UpdateDetailCoding(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID    , t_Desc DetailCoding   )
		{
			// Stores the coding in the CustomBrand column, the same column Update writes from its
			// CustomBrand argument, so a later full Update replaces whatever coding was set here.
			DALProfile.TSDbParameterCollection UpdateParameters = null;
			string SQLString = null;

				UpdateParameters = new DALProfile.TSDbParameterCollection();
					UpdateParameters.Add(new DALProfile.TSDbParameter("DetailCoding", DetailCoding));
					UpdateParameters.Add(new DALProfile.TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            SQLString = @"
update	dbo.SMInvoiceDetail
set	CustomBrand = @DetailCoding
where	InvoiceDetailID = @InvoiceDetailID
";  

			// The row is matched by InvoiceDetailID alone; an unknown id makes the update affect
			// no rows.
			ExecuteNonQuery(args, CommandType.Text, SQLString, UpdateParameters, true);
		}

        /// <summary>
        /// 判断修正DetailCoding是否存在
        /// </summary>
        public bool VerfiyDetailCodingIsExists(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID    , t_Desc DetailCoding   )
        {
			// Searches every detail row, with no invoice filter, for another row whose CustomBrand
			// equals the coding. The detail's own id is excluded, so checking a detail against its
			// current coding does not report a clash.
			DALProfile.TSDbParameterCollection UpdateParameters = null;
			string SQLString = null;

				UpdateParameters = new DALProfile.TSDbParameterCollection();
					UpdateParameters.Add(new DALProfile.TSDbParameter("DetailCoding", DetailCoding));
					UpdateParameters.Add(new DALProfile.TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            SQLString = @"
select 1
from dbo.SMInvoiceDetail
where	InvoiceDetailID <> @InvoiceDetailID and
        CustomBrand = @DetailCoding
";  

			// The select yields 1 when at least one other row matches. If ExecuteScalar returns
			// null for an empty result, Convert.ToInt32 turns that into 0 and the method returns
			// false.
			if (System.Convert.ToInt32(ExecuteScalar(args, SQLString, UpdateParameters)) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 更新发票内部UID
        /// </summary>
        public void UpdateDetailIndex(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo    , t_ID DetailIndex   )
		{
			// Writes DetailIndex onto the invoice header row keyed by InvoiceNo, while Update
			// writes a column of the same name on an individual detail row.
			DALProfile.TSDbParameterCollection UpdateParameters = null;
			string SQLString = null;

				UpdateParameters = new DALProfile.TSDbParameterCollection();
					UpdateParameters.Add(new DALProfile.TSDbParameter("DetailIndex", DetailIndex));
					UpdateParameters.Add(new DALProfile.TSDbParameter("InvoiceNo", InvoiceNo));
            SQLString = @"
update	dbo.SMInvoiceHeader
set	DetailIndex = @DetailIndex
where	InvoiceNo = @InvoiceNo
";  

			// An InvoiceNo with no header row makes the update affect no rows.
			ExecuteNonQuery(args, CommandType.Text, SQLString, UpdateParameters, true);
		}

        /// <summary>
        /// 更新发票明细表 的数据
        /// </summary>
        public void DoorComputePriceQtyCal_Update(DALProfile.DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName    , t_BigID InvoiceNo    , t_BigID InvoiceDetailID    ,t_Qty DoorComputePriceQtyCal   )
		{
			// Sets only DoorComputePriceQtyCal on one detail row. Unlike Update, it leaves
			// ChangedBy, ChangeTime and every price and amount column unchanged.
			DALProfile.TSDbParameterCollection UpdateParameters = null;
			string SQLString = null;

				UpdateParameters = new DALProfile.TSDbParameterCollection();
					UpdateParameters.Add(new DALProfile.TSDbParameter("InvoiceNo", InvoiceNo));
					UpdateParameters.Add(new DALProfile.TSDbParameter("InvoiceDetailID", InvoiceDetailID));
					UpdateParameters.Add(new DALProfile.TSDbParameter("DoorComputePriceQtyCal", DoorComputePriceQtyCal));
            SQLString = @"
update	dbo.SMInvoiceDetail
set	DoorComputePriceQtyCal = @DoorComputePriceQtyCal
where	InvoiceDetailID = @InvoiceDetailID
";  

			// The row is matched by InvoiceDetailID only; the InvoiceNo parameter plays no part in
			// the where clause.
			ExecuteNonQuery(args, CommandType.Text, SQLString, UpdateParameters, true);
		}
	}
} 
