/*
 * Reads and writes sales invoice detail data on SQL Server. Three read methods each put one ID
 * into a SELECT, pass it to ExecuteQuery and cast the result to DataTable. Insert sends one
 * parameterised T-SQL batch through ExecuteNonQuery. That batch derives the stored price and
 * amount columns from the values passed in, inserts the detail row, takes the new identity key and
 * attaches pending BOM parameter rows to it. The new key reaches the caller through the
 * InvoiceDetailID out parameter, which is read back from the parameter collection after the batch
 * has run.
 */
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLSM
{
	/// <summary>
	/// 示例的数据访问层
	/// </summary>
	public partial class DALSMInvoiceDetail : ZENROVIO.IDALSM.IDALSMInvoiceDetail
	{
		#region GetMMItemBase - get模型配置生产相关参数
		/// <summary>
		/// 得到模型配置生产相关参数
		/// </summary>
		/// <param name="args">The args.</param>
		/// <param name="ItemNCodeID">The ItemNCodeID.</param>
		/// <returns>DataTable.</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public DataTable GetMMItemBase(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID)
		{
			// Called on the ID before its Value is read. The value is then written into the SQL
			// text by string.Format rather than bound as a parameter.
			ItemNCodeID.IsNullToZero();

			// Returns the door price computation settings and DefaultSNQty of the MMItemBase row
			// whose NCodeItemID matches. If no row matches, the table simply has no rows.
			string strSQL = string.Format(@"
select  i.DoorComputePriceMethod, i.DoorComputePriceMode, i.DoorComputePriceRadix, i.DoorComputePriceMinArea,i.DefaultSNQty
from	dbo.MMItemBase i
where	NCodeItemID = {0}
", ItemNCodeID.Value);

			#region 执行 SQL

			object obj = this.ExecuteQuery(args, strSQL);

			#endregion

			// This is a direct cast, so a result that is not a DataTable throws
			// InvalidCastException instead of yielding null.
			return (DataTable) obj;
		}
		#endregion

		#region GetMMBomDoorHeader
		/// <summary>
		/// 得到门扇写实模型数据
		/// </summary>
		/// <param name="args">The args.</param>
		/// <param name="BOMDoorHeaderID">The BOMDoorHeaderID.</param>
		/// <returns>DataTable.</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public DataTable GetMMBOMDoorHeader(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID)
		{
			BOMDoorHeaderID.IsNullToZero();

			// Selects every column of the matching MMBOMDoorHeader row, so the table's current
			// schema decides which columns the caller receives.
			string strSQL = string.Format(@"
select  *
from	dbo.MMBOMDoorHeader i
where	BOMDoorHeaderID = {0}
", BOMDoorHeaderID.Value);

			#region 执行 SQL

			object obj = this.ExecuteQuery(args, strSQL);

			#endregion

			// Uses the same cast as the other readers, with the same InvalidCastException
			// behaviour for a non-DataTable result.
			return (DataTable) obj;
		}
		#endregion
		#region GetMMBomDoorHeaderFew
		/// <summary>
		/// 模糊得到门扇写实模型数据
		/// </summary>
		/// <param name="args">The args.</param>
		/// <param name="BOMDoorHeaderID">The BOMDoorHeaderID.</param>
		/// <returns>DataTable.</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public DataTable GetMMBOMDoorHeaderFew(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID)
		{
			BOMDoorHeaderID.IsNullToZero();

			// Uses the same key lookup as GetMMBOMDoorHeader but returns only the RouteNCodeID
			// column.
			string strSQL = string.Format(@"
select  RouteNCodeID
from	dbo.MMBOMDoorHeader i
where	BOMDoorHeaderID = {0}
", BOMDoorHeaderID.Value);

			#region 执行 SQL

			object obj = this.ExecuteQuery(args, strSQL);

			#endregion

			return (DataTable) obj;
		}
		#endregion

		#region 新增Insert
		/// <summary>
		/// 新增销售发票明细
		/// </summary>
		/// <param name="args">The args.</param>
		/// <param name="SessionID">The SessionID.</param>
		/// <param name="LoginName">The LoginName.</param>
		/// <param name="InvoiceNo">The InvoiceNo.</param>
		/// <param name="InvoiceDetailID">The InvoiceDetailID.</param>
		/// <param name="ItemNCodeID">The ItemNCodeID.</param>
		/// <param name="BOMHeaderID">The BOMHeaderID.</param>
		/// <param name="BOMDoorHeaderID">The BOMDoorHeaderID.</param>
		/// <param name="Description">The Description.</param>
		/// <param name="DoorPriceAddMinusDesc">The DoorPriceAddMinusDesc.</param>
		/// <param name="ItemAttrib1">The ItemAttrib1.</param>
		/// <param name="ItemAttrib2">The ItemAttrib2.</param>
		/// <param name="ItemAttrib3">The ItemAttrib3.</param>
		/// <param name="ItemAttrib4">The ItemAttrib4.</param>
		/// <param name="ItemAttrib5">The ItemAttrib5.</param>
		/// <param name="ItemAttrib6">The ItemAttrib6.</param>
		/// <param name="OriginalBillPrice">The OriginalBillPrice.</param>
		/// <param name="OriginalTotalAmount">The OriginalTotalAmount.</param>
		/// <param name="OriginalDiscountAmount">The OriginalDiscountAmount.</param>
		/// <param name="DiscountRate">The DiscountRate.</param>
		/// <param name="InvoiceQty">The InvoiceQty.</param>
		/// <param name="DoorComputePriceQty">The DoorComputePriceQty.</param>
		/// <param name="DoorPricePolicy">The DoorPricePolicy.</param>
		/// <param name="DoorPriceAddMinus">The DoorPriceAddMinus.</param>
		/// <param name="IsSpecial">The IsSpecial.</param>
		/// <param name="ParmDescription">The ParmDescription.</param>
		/// <param name="DoorPriceAdjust">The DoorPriceAdjust.</param>
		/// <param name="MeterialDiscountRate">The MeterialDiscountRate.</param>
		/// <param name="SNQty">The SNQty.</param>
		/// <param name="UOM">The UOM.</param>
		/// <param name="RoundAmount">The RoundAmount .</param>      
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID,
			CYSAREX.DWPUB.BLL.t_nUser LoginName, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo, out CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,
			CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_BigDesc Description, CYSAREX.DWPUB.BLL.t_BigDesc DoorPriceAddMinusDesc,
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5,
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6, CYSAREX.DWPUB.BLL.t_Price OriginalBillPrice, CYSAREX.DWPUB.BLL.t_Amount OriginalTotalAmount, CYSAREX.DWPUB.BLL.t_Amount OriginalDiscountAmount,
			CYSAREX.DWPUB.BLL.t_Float DiscountRate, CYSAREX.DWPUB.BLL.t_Qty InvoiceQty, CYSAREX.DWPUB.BLL.t_Qty DoorComputePriceQty, CYSAREX.DWPUB.BLL.t_Price DoorPricePolicy,
			CYSAREX.DWPUB.BLL.t_Price DoorPriceAddMinus, CYSAREX.DWPUB.BLL.t_Bool IsSpecial, CYSAREX.DWPUB.BLL.t_nText ParmDescription, CYSAREX.DWPUB.BLL.t_Amount DoorPriceAdjust, CYSAREX.DWPUB.BLL.t_Float MeterialDiscountRate, CYSAREX.DWPUB.BLL.t_Qty SNQty,
            CYSAREX.DWPUB.BLL.t_Desc UOM, CYSAREX.DWPUB.BLL.t_Price RoundAmount, CYSAREX.DWPUB.BLL.t_Price RoundPrice, CYSAREX.DWPUB.BLL.t_Bool IsCustomDoor, CYSAREX.DWPUB.BLL.t_nDesc CustomBrand, CYSAREX.DWPUB.BLL.t_Status DimensionType, CYSAREX.DWPUB.BLL.t_BigID BOMDoorStructHeaderID, CYSAREX.DWPUB.BLL.t_ID DetailIndex)
		{
			// An out parameter must be assigned before the method returns. This default also seeds
			// the InvoiceDetailID database parameter below, and the real key replaces it once the
			// batch has run.
			InvoiceDetailID = default(CYSAREX.DWPUB.BLL.t_BigID);

			#region 声明 args

			// Collects the named values that the batch refers to as @Name. Each variable the T-SQL
			// uses without declaring it must be added here, or SQL Server rejects the batch.
			ZENROVIO.DALProfile.TSDbParameterCollection dbArgs = new ZENROVIO.DALProfile.TSDbParameterCollection();

			#region 插入

			// Tax is fixed at zero, so each 4Tax price and total equals its plain counterpart.
			// Only the Real prices apply the discount. For example, OriginalBillPrice 200 with
			// DiscountRate 0.1 stores BillPrice4Tax 200 and RealBillPrice4Tax 200*(1-0.1)=180.
			// ChangeTime comes from getdate(), and InStockStatus and OutStockStatus both start at
			// 0. After the insert, scope_identity() supplies the new key, and
			// MMBOMHeaderParmColumnValue rows for this BOMHeaderID that have no InvoiceDetailID
			// yet are linked to it. That update must follow the insert because it needs the key.
			string StringCommandArgs = @"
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
        UOM, RoundAmount, RoundPrice, IsCustomDoor,DimensionType,BOMDoorStructHeaderID,DetailIndex)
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
    @UOM, @RoundAmount, @RoundPrice, @IsCustomDoor,@DimensionType,@BOMDoorStructHeaderID,@DetailIndex)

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
			#endregion

			#region 设置 args 默认值

			#region Direction.InputOutput

			// Marked as InputOutput so the batch can assign @InvoiceDetailID and the new value can
			// be read back after execution.
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("InvoiceDetailID", InvoiceDetailID, true));

			#endregion

			#region Direction.Input

			// OriginalTotalAmount is copied into TotalAmount, both 4Tax totals and all their Real
			// counterparts. Because tax is zero, with OriginalTotalAmount 360 each of those
			// columns stores 360.
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("OriginalTotalAmount", OriginalTotalAmount));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("ItemAttrib2", ItemAttrib2));
			// IsCustomDoor, DimensionType, BOMDoorStructHeaderID and DetailIndex are stored
			// exactly as passed. The batch does not derive any other value from them.
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("IsCustomDoor", IsCustomDoor));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("ItemAttrib6", ItemAttrib6));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("DoorPriceAddMinusDesc", DoorPriceAddMinusDesc));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("DimensionType", DimensionType));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("BOMDoorStructHeaderID", BOMDoorStructHeaderID));
            dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("DetailIndex", DetailIndex));
			#region LoginName
            // LoginName 不允许为Null.

            dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("LoginName", new CYSAREX.DWPUB.BLL.t_nDesc(args.LoginName)));

			#endregion

			// BOMDoorHeaderID is stored on the detail row so that it can be joined back to
			// MMBOMDoorHeader, the table the readers above query.
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
			// InvoiceNo ties the new detail row to its header and is used in the SMInvoiceHeader
			// lookup that runs before the insert.
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("InvoiceNo", InvoiceNo));

			#region ItemNCodeID

				dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("ItemNCodeID", ItemNCodeID));

			#endregion

			// BOMHeaderID is stored on the detail row and also selects which
			// MMBOMHeaderParmColumnValue rows receive the new InvoiceDetailID. Rows that already
			// carry an InvoiceDetailID are left untouched.
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("BOMHeaderID", BOMHeaderID));
			// DiscountRate is stored as given and also drives both Real prices through
			// OriginalBillPrice*(1-DiscountRate). With a rate of 0, the Real prices equal the bill
			// price.
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("DiscountRate", DiscountRate));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("Description", Description));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("UOM", UOM));

			#region DoorComputePriceQty

				// DoorComputePriceQty is written to both DoorComputePriceQty and
				// FactDoorComputePriceQty, so the two columns start equal.
				dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("DoorComputePriceQty", DoorComputePriceQty));

			#endregion

			#region DoorPriceAddMinus

				dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("DoorPriceAddMinus", DoorPriceAddMinus));

			#endregion

			#region DoorPricePolicy

				dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("DoorPricePolicy", DoorPricePolicy));

			#endregion

			#region IsSpecial

				dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("IsSpecial", IsSpecial));

			#endregion

			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("ParmDescription", ParmDescription));

			#region DoorPriceAdjust

				dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("DoorPriceAdjust", DoorPriceAdjust));

			#endregion

			// CustomBrand is stored exactly as passed; no code in the batch changes it before the
			// insert.
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("CustomBrand", CustomBrand));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("ItemAttrib1", ItemAttrib1));

			#region MeterialDiscountRate

				// MeterialDiscountRate is stored as given. Unlike DiscountRate, it does not enter
				// any price derivation in the batch.
				dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("MeterialDiscountRate", MeterialDiscountRate));

			#endregion

			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("ItemAttrib3", ItemAttrib3));
			// InvoiceQty is written to InvoiceQty, CommonQty and InvoiceQtyReal, so all three
			// start with the same quantity.
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("InvoiceQty", InvoiceQty));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("SNQty", SNQty));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("ItemAttrib4", ItemAttrib4));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("ItemAttrib5", ItemAttrib5));

			#region OriginalDiscountAmount

				// OriginalDiscountAmount fills both the DiscountAmount and OriginalDiscountAmount
				// columns.
				dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("OriginalDiscountAmount", OriginalDiscountAmount));

			#endregion

			// OriginalBillPrice is the single source for BillPrice and for every 4Tax and Real
			// price column the batch derives.
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("OriginalBillPrice", OriginalBillPrice));
			// RoundAmount and RoundPrice are stored as given and are not added to any total in the
			// batch.
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("RoundAmount", RoundAmount));
			dbArgs.Add(new ZENROVIO.DALProfile.TSDbParameter("RoundPrice", RoundPrice));

			#endregion

			#endregion

			#endregion

			// Sends the batch as one command text so that scope_identity() and the linking update
			// see the row inserted in the same scope.
			this.ExecuteNonQuery(args, CommandType.Text, StringCommandArgs, dbArgs, true);

			#region 取出 args 值

			// Copies the key assigned from scope_identity() into the out parameter. The parameter
			// is looked up by name, so this string must match the name used when it was added.
			InvoiceDetailID.SetValueWithObject(((ZENROVIO.DALProfile.TSDbParameter)dbArgs["InvoiceDetailID"]).Value);

			#endregion
		}
		#endregion
	}
}
