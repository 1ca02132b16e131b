/*
 * Reads and writes invoice material detail rows in dbo.SMInvoiceDetail on SQL Server, along with
 * the item master and stock balance lookups used with them. Insert and Update bind the caller's
 * values by name and send one T-SQL batch that derives the price, tax, discount and total columns
 * from the original bill price, original total amount and discount rate. Insert returns the new
 * row's identity through a parameter that is read back after the call. The item-code lookup
 * returns the item id, lock flag and secondary unit rate that Insert and Update take as arguments.
 * The other two methods mark fitting rows of an invoice and read the latest stock price for an
 * item. The class holds no fields: every call runs on the DALExecuteArgs it is given.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;

using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>
	/// 发票明细(类型为Regular)数据访问类:SMInvoiceMaterialDetail。
    /// 物料发票类型。
	/// </summary>
	public class DALSMInvoiceMaterialDetail:IDALSMInvoiceMaterialDetail
	{
		#region 构造函数

        /// <summary>
        /// Holds no state, so one instance can serve any number of calls.
        /// </summary>
        public DALSMInvoiceMaterialDetail()
		{
		}
		#endregion


        /// <summary>
        /// 在指定句柄执行上下文上 向数据库投寄一个SMInvoiceMaterialDetail数据更改对象 - 插入一条新记录。
        /// 插入操作可能需要返回一些参数。例如：主键值、时间戳、最终值等。
        /// </summary>
        /// <param name="args">执行数据库操作的句柄上下文对象。</param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceDetailID">唯一标识：SMInvoiceMaterialDetail.InvoiceDetailID。记录的唯一流水号(保留，顺序号)。</param>
        /// <param name="InvoiceNo">SMInvoiceHeader.InvoiceNo。物料发票号码。</param>
        /// <param name="ItemNCodeID">MMItemBase.NCodeItemID。物料外码ID。</param>
        /// <param name="ItemAttrib1"></param>
        /// <param name="ItemAttrib4"></param>
        /// <param name="InvoiceQty">发票数量。</param>
        /// <param name="UOMID">单位ID&lt;MMUOM.UOMID&gt;。采用的计量单位ID。</param>
        /// <param name="SndInvoiceQty">交货明细数量。</param>
        /// <param name="SndUOMID">单位ID&lt;MMUOM.UOMID&gt;。采用的计量单位(辅助)ID。</param>
        /// <param name="SndUOMRate">汇率。发票明细(M:C)的物料已经关联了交货明细(1:M)，汇率 = 该交货明细数量 / 发票明细数量。</param>
        /// <param name="IsLockRate">是否锁定单位换算率。=1，当折算> 物料物品信息表的 交货单位换算率。</param>
        /// <param name="OriginalBillPrice"></param>
        /// <param name="OriginalTotalAmount"></param>
        /// <param name="DiscountRate">折扣率。&lt;0。</param>
        /// <param name="Description">续行描述。描述采用详细摘要信息。</param>
        /// <param name="DetailIndex">明细排列顺序&lt;所在的表：2&gt;。明细表中记录的排序序号。每个记录会强制一个排序号。按照这个排序号从小到大依次排列所有的明细记录。</param>
        /// <param name="AllCube">物料总体积&lt;所在的表：5&gt;。销售单各项物料的体积合计。m.m.m。</param>
        /// <param name="MateriaPrice">面材加工单价&lt;所在的表：5&gt;。元。</param>
        /// <param name="MateriaAmount">面材加工金额&lt;所在的表：5&gt;。元。</param>
        /// <param name="MachiningPrice">材料加工单价&lt;所在的表：5&gt;。元。</param>
        /// <param name="MachiningAmount">材料加工金额&lt;所在的表：5&gt;。元。</param>
        /// <param name="ClassifyNum">阶段号&lt;所在的表：5&gt;。属于第几批安装的物料。</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALSMInvoiceMaterialDetail_Insert(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID,  out CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, CYSAREX.DWPUB.BLL.t_Qty InvoiceQty, CYSAREX.DWPUB.BLL.t_ID UOMID, CYSAREX.DWPUB.BLL.t_Qty SndInvoiceQty, CYSAREX.DWPUB.BLL.t_ID SndUOMID, CYSAREX.DWPUB.BLL.t_Float SndUOMRate, CYSAREX.DWPUB.BLL.t_Bool IsLockRate, CYSAREX.DWPUB.BLL.t_Price OriginalBillPrice, CYSAREX.DWPUB.BLL.t_Amount OriginalTotalAmount, CYSAREX.DWPUB.BLL.t_Float DiscountRate, CYSAREX.DWPUB.BLL.t_BigDesc Description, CYSAREX.DWPUB.BLL.t_ID DetailIndex, CYSAREX.DWPUB.BLL.t_Qty AllCube, CYSAREX.DWPUB.BLL.t_Price MateriaPrice, CYSAREX.DWPUB.BLL.t_Amount MateriaAmount, CYSAREX.DWPUB.BLL.t_Price MachiningPrice, CYSAREX.DWPUB.BLL.t_Amount MachiningAmount, CYSAREX.DWPUB.BLL.t_ID ClassifyNum)
        {
            TSDbParameterCollection dbParameters =null;
            string sql = "";
            // Runs before ClassifyNum is added to the collection, so whatever this call does to
            // the value is what gets bound to @ClassifyNum; Update does the same.
            ClassifyNum.IsNullToZero();
            // The out argument must be assigned before it is wrapped in a parameter below. This
            // placeholder is what the caller gets back if the read at the end of the method is
            // never reached.
            InvoiceDetailID = default(t_BigID);
            #region 装配参数列表

				dbParameters = new TSDbParameterCollection();

				// The extra true argument pairs with the read of this parameter's Value after
				// execution. The batch assigns @InvoiceDetailID from scope_identity(), so the
				// value passed in here is never used as a key.
				dbParameters.Add(new TSDbParameter("InvoiceDetailID",InvoiceDetailID,true));

				dbParameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

				dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

				dbParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));

				dbParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));

				dbParameters.Add(new TSDbParameter("InvoiceQty", InvoiceQty));

				dbParameters.Add(new TSDbParameter("UOMID", UOMID));

				dbParameters.Add(new TSDbParameter("SndInvoiceQty", SndInvoiceQty));

				dbParameters.Add(new TSDbParameter("SndUOMID", SndUOMID));

				dbParameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));

				dbParameters.Add(new TSDbParameter("IsLockRate", IsLockRate));

				dbParameters.Add(new TSDbParameter("OriginalBillPrice", OriginalBillPrice));

				dbParameters.Add(new TSDbParameter("OriginalTotalAmount", OriginalTotalAmount));

				dbParameters.Add(new TSDbParameter("DiscountRate", DiscountRate));

				dbParameters.Add(new TSDbParameter("Description", Description));

				// The changer's name comes from the execution context, not from an argument. The
				// batch writes it to ChangedBy, with getdate() in ChangeTime.
				dbParameters.Add(new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
				dbParameters.Add(new TSDbParameter("DetailIndex", DetailIndex));
				dbParameters.Add(new TSDbParameter("AllCube", AllCube));
				dbParameters.Add(new TSDbParameter("MateriaPrice", MateriaPrice));
				dbParameters.Add(new TSDbParameter("MateriaAmount", MateriaAmount));
				dbParameters.Add(new TSDbParameter("MachiningPrice", MachiningPrice));
				dbParameters.Add(new TSDbParameter("MachiningAmount", MachiningAmount));
				dbParameters.Add(new TSDbParameter("ClassifyNum", ClassifyNum));

			#endregion

			#region 插入语句

				// Every derived money column comes from three inputs and tax is forced to zero.
				// Example: OriginalBillPrice 10, DiscountRate 0.1 and OriginalTotalAmount 200 give
				// RealBillPrice4Tax 9, OriginalDiscountAmount and DiscountAmount 20, and
				// TotalAmount, TotalAmount4Tax and their Original and Real copies all 200. The
				// totals are not reduced by the discount. The insert also sets CommonQty and
				// InvoiceQtyReal to InvoiceQty, InStockStatus to 0, MeterialDiscountRate to 100
				// and BOMDoorStructHeaderID to 0.
				sql = @"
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
	@DiscountAmount				t_Amount,
    @OriginalDiscountAmount     t_Amount

set	@BillPrice= @OriginalBillPrice
set	@BillPrice4Tax =  @OriginalBillPrice
set	@OriginalBillPrice4Tax =  @OriginalBillPrice
set	@RealBillPrice4Tax =  @OriginalBillPrice*(1-@DiscountRate)
set	@OriginalRealBillPrice4Tax =  @OriginalBillPrice*(1-@DiscountRate)
set @OriginalDiscountAmount= @OriginalTotalAmount*@DiscountRate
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

select  @BillCoding = rtrim(isnull(h.BillCoding,''))
from    dbo.SMInvoiceHeader h
where	h.InvoiceNo = @InvoiceNo

insert	dbo.SMInvoiceDetail
	(	InvoiceNo, ItemNCodeID,ItemAttrib1,ItemAttrib4,
		InvoiceQty, SndInvoiceQty, CommonQty,InvoiceQtyReal, UOMID, SndUOMID,SndUOMRate,IsLockRate, 
		BillPrice, OriginalBillPrice, BasePrice, BillPrice4Tax, OriginalBillPrice4Tax, RealBillPrice4Tax, OriginalRealBillPrice4Tax, 
		TaxRate, TaxAmount, OriginalTaxAmount, 
		TotalAmount, TotalAmountReal, OriginalTotalAmount, OriginalTotalAmountReal, 
		DiscountRate, DiscountAmount, OriginalDiscountAmount, 
		TotalAmount4Tax, TotalAmount4TaxReal, OriginalTotalAmount4Tax, OriginalTotalAmount4TaxReal,Description, 
		ChangedBy, ChangeTime, InStockStatus, MeterialDiscountRate,
        BOMDoorStructHeaderID,DetailIndex, AllCube,
        MateriaPrice, MateriaAmount, MachiningPrice, MachiningAmount, ClassifyNum )
values
(	@InvoiceNo, @ItemNCodeID, @ItemAttrib1, @ItemAttrib4,
	@InvoiceQty, @SndInvoiceQty, @InvoiceQty, @InvoiceQtyReal, @UOMID, @SndUOMID,@SndUOMRate, @IsLockRate,
	@BillPrice, @OriginalBillPrice, @BasePrice, @BillPrice4Tax, @OriginalBillPrice4Tax, @RealBillPrice4Tax, @OriginalRealBillPrice4Tax, 
	(@TaxRate), @TaxAmount, @OriginalTaxAmount, 
	@TotalAmount, @TotalAmountReal, @OriginalTotalAmount, @OriginalTotalAmountReal, 
	(@DiscountRate), @DiscountAmount, @OriginalDiscountAmount, 
	@TotalAmount4Tax, @TotalAmount4TaxReal, @OriginalTotalAmount4Tax, @OriginalTotalAmount4TaxReal,	@Description, 
	@LoginName, getdate(), 0, 100,
    0,@DetailIndex, @AllCube,
    @MateriaPrice, @MateriaAmount, @MachiningPrice, @MachiningAmount, @ClassifyNum )

set	@InvoiceDetailID = scope_identity()
";

			#endregion

            // The parameter and variable names in the batch must match the names added above
            // exactly, because values are bound by name. The true flag is passed the same way by
            // every write in this class.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParameters, true);

            // Copies the identity assigned in the batch into the caller's out argument. This must
            // run after the execute call, because only then does the parameter hold the new id.
            InvoiceDetailID.SetValueWithObject(((TSDbParameter)dbParameters["InvoiceDetailID"]).Value);
        }
        
        /// <summary>
		/// 在指定句柄执行上下文上 向数据库投寄一个SMInvoiceMaterialDetail数据更改对象 - 修改一条记录。
        /// </summary>
        /// <param name="args">执行数据库操作的句柄上下文对象。</param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceDetailID">唯一标识：SMInvoiceMaterialDetail.InvoiceDetailID。记录的唯一流水号(保留，顺序号)。</param>
        /// <param name="ItemNCodeID">MMItemBase.NCodeItemID。物料外码ID。</param>
        /// <param name="ItemAttrib1"></param>
        /// <param name="ItemAttrib4"></param>
        /// <param name="InvoiceQty">发票数量。</param>
        /// <param name="UOMID">单位ID&lt;MMUOM.UOMID&gt;。采用的计量单位ID。</param>
        /// <param name="SndInvoiceQty">交货明细数量。</param>
        /// <param name="SndUOMID">单位ID&lt;MMUOM.UOMID&gt;。采用的计量单位(辅助)ID。</param>
        /// <param name="SndUOMRate">汇率。发票明细(M:C)的物料已经关联了交货明细(1:M)，汇率 = 该交货明细数量 / 发票明细数量。</param>
        /// <param name="IsLockRate">是否锁定单位换算率。=1，当折算> 物料物品信息表的 交货单位换算率。</param>
        /// <param name="OriginalBillPrice"></param>
        /// <param name="OriginalTotalAmount"></param>
        /// <param name="DiscountRate">折扣率。&lt;0。</param>
        /// <param name="Description">续行描述。描述采用详细摘要信息。</param>
        /// <param name="DetailIndex">明细排列顺序&lt;所在的表：2&gt;。明细表中记录的排序序号。每个记录会强制一个排序号。按照这个排序号从小到大依次排列所有的明细记录。</param>
        /// <param name="AllCube">物料总体积&lt;所在的表：5&gt;。销售单各项物料的体积合计。m.m.m。</param>
        /// <param name="MateriaPrice">面材加工单价&lt;所在的表：5&gt;。元。</param>
        /// <param name="MateriaAmount">面材加工金额&lt;所在的表：5&gt;。元。</param>
        /// <param name="MachiningPrice">材料加工单价&lt;所在的表：5&gt;。元。</param>
        /// <param name="MachiningAmount">材料加工金额&lt;所在的表：5&gt;。元。</param>
        /// <param name="ClassifyNum">阶段号&lt;所在的表：5&gt;。属于第几批安装的物料。</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALSMInvoiceMaterialDetail_Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID,  CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, CYSAREX.DWPUB.BLL.t_Qty InvoiceQty, CYSAREX.DWPUB.BLL.t_ID UOMID, CYSAREX.DWPUB.BLL.t_Qty SndInvoiceQty, CYSAREX.DWPUB.BLL.t_ID SndUOMID, CYSAREX.DWPUB.BLL.t_Float SndUOMRate, CYSAREX.DWPUB.BLL.t_Bool IsLockRate, CYSAREX.DWPUB.BLL.t_Price OriginalBillPrice, CYSAREX.DWPUB.BLL.t_Amount OriginalTotalAmount, CYSAREX.DWPUB.BLL.t_Float DiscountRate, CYSAREX.DWPUB.BLL.t_BigDesc Description, CYSAREX.DWPUB.BLL.t_ID DetailIndex, CYSAREX.DWPUB.BLL.t_Qty AllCube, CYSAREX.DWPUB.BLL.t_Price MateriaPrice, CYSAREX.DWPUB.BLL.t_Amount MateriaAmount, CYSAREX.DWPUB.BLL.t_Price MachiningPrice, CYSAREX.DWPUB.BLL.t_Amount MachiningAmount, CYSAREX.DWPUB.BLL.t_ID ClassifyNum)
        {
			TSDbParameterCollection dbParameters=null;
            string sql = "";
            // Same call as in Insert, made before ClassifyNum is bound.
            ClassifyNum.IsNullToZero();
            #region 装配参数列表



				dbParameters = new TSDbParameterCollection();

				// Here InvoiceDetailID is a plain input that selects the row. InvoiceNo is not
				// bound, so an update never moves a detail row to another invoice.
				dbParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

				dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

				dbParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));

				dbParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));

				dbParameters.Add(new TSDbParameter("InvoiceQty", InvoiceQty));

				dbParameters.Add(new TSDbParameter("UOMID", UOMID));

				dbParameters.Add(new TSDbParameter("SndInvoiceQty", SndInvoiceQty));

				dbParameters.Add(new TSDbParameter("SndUOMID", SndUOMID));

				dbParameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));

				dbParameters.Add(new TSDbParameter("IsLockRate", IsLockRate));

				dbParameters.Add(new TSDbParameter("OriginalBillPrice", OriginalBillPrice));

				dbParameters.Add(new TSDbParameter("OriginalTotalAmount", OriginalTotalAmount));

				dbParameters.Add(new TSDbParameter("DiscountRate", DiscountRate));

				dbParameters.Add(new TSDbParameter("Description", Description));

				// As in Insert, ChangedBy is taken from the execution context on every update.
				dbParameters.Add(new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
				dbParameters.Add(new TSDbParameter("DetailIndex", DetailIndex));
				dbParameters.Add(new TSDbParameter("AllCube", AllCube));
				dbParameters.Add(new TSDbParameter("MateriaPrice", MateriaPrice));
				dbParameters.Add(new TSDbParameter("MateriaAmount", MateriaAmount));
				dbParameters.Add(new TSDbParameter("MachiningPrice", MachiningPrice));
				dbParameters.Add(new TSDbParameter("MachiningAmount", MachiningAmount));
				dbParameters.Add(new TSDbParameter("ClassifyNum", ClassifyNum));

				#endregion

				#region 修改语句

				// Uses the same derivation as Insert, so a row updated with the same inputs ends
				// up with the same price, discount and total columns. Example: price 10, rate 0.1
				// and total 200 give a real price of 9, a discount amount of 20 and all totals
				// 200. CommonQty, InvoiceQtyReal, InStockStatus, MeterialDiscountRate and
				// BOMDoorStructHeaderID are not in the SET list, so they keep the values written
				// at insert or by UpdateFittingItemIn. If no row has this InvoiceDetailID, nothing
				// changes and the batch raises no error.
				sql = @"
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
    @CustomerNCodeID           t_BigID,
    @OriginalDiscountAmount     t_Amount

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
set @OriginalDiscountAmount= @OriginalTotalAmount*@DiscountRate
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


update	dbo.SMInvoiceDetail
	set	ItemNCodeID = @ItemNCodeID,
        Description = @Description,
		ItemAttrib1 = @ItemAttrib1,
		ItemAttrib4 = @ItemAttrib4,
		InvoiceQty = @InvoiceQty,
		SndInvoiceQty = @SndInvoiceQty,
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
        UOMID=@UOMID,
        SndUOMID=@SndUOMID,
        SndUOMRate=@SndUOMRate,
        IsLockRate=@IsLockRate,
		ChangedBy = @LoginName,
		ChangeTime = getdate(),
        DetailIndex = @DetailIndex,
        AllCube=@AllCube,
        MateriaPrice = @MateriaPrice,
        MateriaAmount=@MateriaAmount,
        MachiningPrice = @MachiningPrice,
        MachiningAmount=@MachiningAmount,
        ClassifyNum = @ClassifyNum
	where	InvoiceDetailID = @InvoiceDetailID
";
			#endregion

            // No result of the call is checked, so an update that matches no row still returns
            // normally.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParameters, true);
        }

        /// <summary>
        /// 在指定句柄执行上下文上 向数据库投寄一个SMInvoiceMaterialDetail数据更改对象 - 根据物料编码取得 外码ID、脚注解码类型，用于增加物料发票明细时使用。
        /// </summary>
        /// <param name="args">执行数据库操作的句柄上下文对象。</param>
        /// <param name="ItemNCode">物料编码。</param>
        /// <returns>表结构类型为：SMInvoiceMaterialDetail。</returns>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable DALSMInvoiceMaterialDetail_GetItemInfoByItemNCode(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_NumCode ItemNCode)
        {
            TSDbParameterCollection dbParameters = null;
            dbParameters = new TSDbParameterCollection();

            // The item code is the only filter input. The result depends on it alone plus the
            // fixed item type in the query.
            dbParameters.Add(new TSDbParameter("ItemNCode", ItemNCode));

            #region 查询语句

            // Only items with ItemType 1 are found, so an unknown code or a code of another type
            // gives an empty table. The secondary unit rate falls back to the ConvertRate of the
            // item's SndUOMID in MMUOM when the item's own ItemSndUOMRate is null. For example, a
            // null item rate with ConvertRate 12 returns 12. The left join keeps items whose unit
            // has no MMUOM row; their rate is null when their own rate is also null.
            string sql = @"
select NCodeItemID as ItemNCodeID, ItemIsLockRate as IsLockRate,
    isnull(ib.ItemSndUOMRate, m2.ConvertRate) as ItemSndUOMRate,IsCutoffMeterial
from dbo.MMItemBase ib 
left outer join dbo.MMUOM m2 on
	ib.SndUOMID = m2.UOMID
where ib.NCode = @ItemNCode and 
    ib.ItemType = 1
";

            #endregion

            // The returned object is cast straight to DataTable. Callers read its columns by the
            // aliases ItemNCodeID, IsLockRate, ItemSndUOMRate and IsCutoffMeterial.
            return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, dbParameters);

        }  

        /// <summary>
		/// 在指定句柄执行上下文上 向数据库投寄一个UpdateFittingItemIn数据更改对象。
        /// </summary>
        /// <param name="args">执行数据库操作的句柄上下文对象。</param>
        /// <param name="InvoiceNo"></param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateFittingItemIn(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo)
        {
			TSDbParameterCollection dbParameters=null;
            string sql="";
            #region 装配参数列表

				dbParameters = new TSDbParameterCollection();

				// The invoice number is the only input and selects which detail rows can change.
				dbParameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

				#endregion

				#region 修改语句

				// Sets InStockStatus to 2 on every detail row of the invoice whose item has
				// ItemType 3, replacing the 0 written at insert. Rows of other item types keep
				// their status. An invoice with no such rows is left unchanged.
				sql = @"
update d
set d.InStockStatus = 2
from SMInvoiceDetail d
	inner join dbo.MMitemBase i on i.NCodeItemID = d.ItemNCodeID
where   i.ItemType = 3 and d.InvoiceNo = @InvoiceNo
";
				#endregion

            // Runs as a plain text batch with the same true flag as the other writes, and returns
            // nothing to the caller.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParameters, true); 
        }
        
        // 取物料最新成本价。
        /// <summary>
		/// 在指定句柄执行上下文上 向数据库投寄一个GetBalItemPrice数据更改对象。
        /// </summary>
        /// <param name="args">执行数据库操作的句柄上下文对象。</param>
        /// <param name="StockPrice">*返回值。</param>
        /// <param name="ItemNCodeID">MMItemBase.NCodeItemID。物料外码ID。</param>
        /// <param name="ItemAttrib1"></param>
        /// <param name="ItemAttrib2"></param>
        /// <param name="ItemAttrib3"></param>
        /// <param name="ItemAttrib4"></param>
        /// <param name="ItemAttrib5"></param>
        /// <param name="ItemAttrib6"></param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetBalItemPrice(ZENROVIO.DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_Price StockPrice, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6)
        {
			TSDbParameterCollection dbParameters=null;
            string sql="";
            // Assigned first because it is an out argument and is wrapped as the output parameter
            // on the next added line.
            StockPrice = default(t_Price);
            #region 装配参数列表

				dbParameters = new TSDbParameterCollection();

                // The batch writes @StockPrice through a select assignment, and the method reads
                // it back after execution.
                dbParameters.Add(new TSDbParameter("StockPrice", StockPrice, true));

				dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

				dbParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));

				dbParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));

				dbParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));

				dbParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));

				dbParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));

				dbParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));

				#endregion

			#region 查询语句

				// isnull on both sides lets a null attribute match a stored 0 for the numeric
				// attributes 1 to 3, or an empty string for the text attributes 4 to 6. For
				// example, a null ItemAttrib1 matches rows where ItemAttrib1 is null or 0. If
				// several balance rows match, the variable ends with the value of one of them. If
				// none match, the select assigns nothing and @StockPrice keeps the value it was
				// bound with.
				sql = @"
select @StockPrice = StockPrice
from IMBalItem
where ItemNCodeID = @ItemNCodeID and 
    isnull( ItemAttrib1,0) = isnull(@ItemAttrib1,0) and
    isnull( ItemAttrib2,0) = isnull(@ItemAttrib2,0) and isnull(ItemAttrib3,0) = isnull(@ItemAttrib3,0) and
    isnull( ItemAttrib4,'') = isnull(@ItemAttrib4,'') and isnull( ItemAttrib5,'') = isnull(@ItemAttrib5,'') and
    isnull( ItemAttrib6,'') = isnull(@ItemAttrib6,'') 
";
			#endregion
			

				
				// The returned object is ignored; the price reaches the method only through the
				// output parameter.
				DBHelper.ExecuteQueryUnCommitted(args, sql, dbParameters);
			// Reads the output value only after the query has run. Before that it is still the
			// default assigned at the top.
			StockPrice.SetValueWithObject(((TSDbParameter)dbParameters["StockPrice"]).Value);
			// Applied before rounding so that the Convert.ToDecimal call on the next line works on
			// the value as it stands after this call.
			StockPrice.IsNullToZero();
			// Math.Round on a decimal with two places uses banker's rounding: 12.3456 becomes
			// 12.35, 2.345 becomes 2.34 and 2.355 becomes 2.36. The rounded value replaces
			// StockPrice, which is what the caller receives.
			StockPrice.SetValueWithObject(Math.Round(Convert.ToDecimal(StockPrice.Value), 2));
				
        }
        
    }//end of class
}//end of namespace
