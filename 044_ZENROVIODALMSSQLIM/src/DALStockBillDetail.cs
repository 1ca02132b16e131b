/*
 * Reads and writes stock bill detail rows in SQL Server through DBHelper. It inserts a row and
 * returns its identity, overwrites a whole row or only its price columns, deletes rows by detail
 * ID or by bill number, and reads detail, warehouse and location rows. It also stamps one stock
 * bill number onto a list of invoice detail rows. Each method builds fixed T-SQL text and a
 * TSDbParameterCollection whose names match the @ placeholders, then passes both with the caller's
 * DALExecuteArgs. The class keeps no fields, so calls share no state and need no order; the login
 * name in args feeds the ChangedBy audit column on every insert and update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.IDALIM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLIM
{
    /// <summary>
    ///	IMStockBillDetail 业务逻辑类 表达【IMStockBillDetail】的数据操作和管理
    /// </summary>
    public class DALStockBillDetail : IDALStockBillDetail
    {
        #region IMStockBillDetail
        /// <summary>
        /// Inserts one detail line under the bill identified by StockBillNo and hands back the new
        /// row's identity through StockBillDetailID. ChangedBy is taken from args.LoginName, and
        /// ChangeTime comes from the database server's clock rather than the caller's.
        /// </summary>
        public void IMStockBillDetail_Insert(DALExecuteArgs args,
            out t_BigID StockBillDetailID,
            t_BigID StockBillNo,
            t_BigID WarehouseNCodeID,
            t_BigID LocationNCodeID,
            t_BigID ItemNCodeID,
            t_Qty ItemAttrib1,
            t_Qty ItemAttrib2,
            t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6,
            t_ID UOMID,
            t_Qty PureQty,
            t_Qty PureQtyReal,
            t_ID SndUOMID,
            t_Float SndUOMRate,
            t_Qty SndPureQty,
            t_Qty SndPureQtyReal,
            t_Status SalePriceType,
            t_Price SalePrice,
            t_Price CostPrice,
            t_Price BasePrice,
            t_Price PurchasePrice,
            t_Amount TotalAmount,
            t_Amount TotalAmountReal,
            t_nDesc Description,
            t_BigID PurchaseOrderNo,
            t_BigID PurchaseOrderDetailID,
            t_nDesc ItemBatch,
            t_Bool IsIgnoreItemBatch,
            t_Bool IsLockRate,
            t_ID StockBillUOMID,
            t_Qty CommonQty,
            t_Status GenType,
            t_Price MateriaPrice,
            t_Amount MateriaAmount,
            t_ID DetailIndex,
            t_Qty WallThickness,
            t_Amount SaleAmount,
            t_Qty MeterLong,
            t_Qty Weight,
            t_nDesc SMDetailCustomBrand,
            t_Qty CustomerTare,
            t_Price MachiningPrice,
            t_Amount MachiningAmount,
			t_BigID InvoiceDetailID,
            t_BigID InvoiceNo,
            t_BigID BOMCustomerAutoID,
            t_BigID OuterOrderHeaderNo,
            t_BigID OuterOrdeOutStockDetailID,
            t_BigID OuterOrdeInStockDetailID
)
        {
            #region SQL语句

			// isnull maps a null LocationNCodeID to 0, so a line saved without a location gets
			// location 0. scope_identity() returns the identity created by this insert in the
			// current scope, which keeps identities produced by other scopes, such as triggers,
			// out of the returned ID.
			const string sql = @"
insert dbo.IMStockBillDetail(
    StockBillNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6 , 
    UOMID, PureQty, SndUOMID, SndUOMRate, SndPureQty, SalePriceType, SalePrice, CostPrice, BasePrice, PurchasePrice, TotalAmount, 
    Description, PurchaseOrderNo, PurchaseOrderDetailID, ItemBatch, IsLockRate, StockBillUOMID, CommonQty,ChangedBy, ChangeTime,GenType,PureQtyReal,SndPureQtyReal,
    MateriaPrice,MateriaAmount,DetailIndex,WallThickness,SaleAmount,MeterLong,Weight,SMDetailCustomBrand, CustomerTare, MachiningPrice, InvoiceDetailID, InvoiceNo, BOMCustomerAutoID ,
    OuterOrderHeaderNo, OuterOrdeOutStockDetailID, OuterOrdeInStockDetailID, MachiningAmount
)
values(
    @StockBillNo, @WarehouseNCodeID, isnull(@LocationNCodeID,0), @ItemNCodeID, @ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6 , 
    @UOMID, @PureQty, @SndUOMID, @SndUOMRate, @SndPureQty, @SalePriceType,@SalePrice, @CostPrice, @BasePrice, @PurchasePrice, @TotalAmount, 
    @Description, @PurchaseOrderNo, @PurchaseOrderDetailID, @ItemBatch, @IsLockRate, @StockBillUOMID, @CommonQty, @LoginName, getdate(),@GenType,@PureQtyReal,@SndPureQtyReal,
    @MateriaPrice,@MateriaAmount,@DetailIndex,@WallThickness,@SaleAmount,@MeterLong,@Weight,@SMDetailCustomBrand, @CustomerTare, @MachiningPrice, @InvoiceDetailID, @InvoiceNo, @BOMCustomerAutoID ,
    @OuterOrderHeaderNo, @OuterOrdeOutStockDetailID, @OuterOrdeInStockDetailID, @MachiningAmount
)
set	@StockBillDetailID = scope_identity()


";

			#endregion

            #region 设置参数

            // An out parameter must be assigned before it can be read, and the next lines read it
            // to build the parameter. This default is only a placeholder until the database fills
            // the output value.
            StockBillDetailID = default(t_BigID);
            // Runs on SalePriceType before it is bound, so @SalePriceType receives the value as
            // left by this call.
            SalePriceType.IsNullToZero();
            // Wraps the login name as a t_nUser so it can be bound to @LoginName, which the insert
            // writes into ChangedBy.
            t_nUser nl_LoginName = new t_nUser(args.LoginName);

            TSDbParameterCollection prams = new TSDbParameterCollection();
            // This is the one parameter built with the extra true argument. It is also the one
            // whose Value is read back after execution, once the statement's set
            // @StockBillDetailID = scope_identity() has filled it.
            prams.Add(new TSDbParameter("StockBillDetailID", StockBillDetailID, true));
            prams.Add(new TSDbParameter("LoginName", nl_LoginName));
            // Each name here must match a placeholder in the insert text letter for letter.
            // Renaming a column means changing both the SQL and this name.
            prams.Add(new TSDbParameter("StockBillNo", StockBillNo));
            prams.Add(new TSDbParameter("LocationNCodeID", LocationNCodeID));
            prams.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            prams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            prams.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            prams.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            prams.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            prams.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            prams.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            prams.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            prams.Add(new TSDbParameter("UOMID", UOMID));
            prams.Add(new TSDbParameter("SndUOMID", SndUOMID));
            prams.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            prams.Add(new TSDbParameter("PureQty", PureQty));
            prams.Add(new TSDbParameter("SndPureQty", SndPureQty));
            prams.Add(new TSDbParameter("PureQtyReal", PureQtyReal));
            prams.Add(new TSDbParameter("SndPureQtyReal", SndPureQtyReal));
            prams.Add(new TSDbParameter("SalePriceType", SalePriceType));
            prams.Add(new TSDbParameter("SalePrice", SalePrice));
            prams.Add(new TSDbParameter("CostPrice", CostPrice));
            prams.Add(new TSDbParameter("BasePrice", BasePrice));
            prams.Add(new TSDbParameter("PurchasePrice", PurchasePrice));
            prams.Add(new TSDbParameter("TotalAmount", TotalAmount));
            prams.Add(new TSDbParameter("TotalAmountReal", TotalAmountReal));
            prams.Add(new TSDbParameter("Description", Description));
            prams.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
            prams.Add(new TSDbParameter("PurchaseOrderDetailID", PurchaseOrderDetailID));
            prams.Add(new TSDbParameter("ItemBatch", ItemBatch));
            prams.Add(new TSDbParameter("IsIgnoreItemBatch", IsIgnoreItemBatch));
            prams.Add(new TSDbParameter("IsLockRate", IsLockRate));
            prams.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
            prams.Add(new TSDbParameter("CommonQty", CommonQty));
            prams.Add(new TSDbParameter("GenType", GenType));
            prams.Add(new TSDbParameter("MateriaPrice", MateriaPrice));
            prams.Add(new TSDbParameter("MateriaAmount", MateriaAmount));
            prams.Add(new TSDbParameter("DetailIndex", DetailIndex));
            prams.Add(new TSDbParameter("WallThickness", WallThickness));
            prams.Add(new TSDbParameter("SaleAmount", SaleAmount));
            prams.Add(new TSDbParameter("MeterLong", MeterLong));
            prams.Add(new TSDbParameter("Weight", Weight));
            prams.Add(new TSDbParameter("SMDetailCustomBrand", SMDetailCustomBrand));
            prams.Add(new TSDbParameter("CustomerTare", CustomerTare));
            prams.Add(new TSDbParameter("MachiningPrice", MachiningPrice));
            prams.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            prams.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            prams.Add(new TSDbParameter("BOMCustomerAutoID", BOMCustomerAutoID));
            prams.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));
            prams.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID));
            prams.Add(new TSDbParameter("OuterOrdeInStockDetailID", OuterOrdeInStockDetailID));
            prams.Add(new TSDbParameter("MachiningAmount", MachiningAmount));

            #endregion

            // The insert and the identity assignment run as a single batch in one call, so the
            // identity is read in the same scope that created the row.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prams, true);
            // Copies the database-assigned identity from the output parameter into the caller's
            // out argument. If the execute call throws, this line is never reached and the caller
            // never receives an ID.
            StockBillDetailID.SetValueWithObject(((TSDbParameter)prams["StockBillDetailID"]).Value);

        }

        /// <summary>
        /// Overwrites the editable columns of the row whose StockBillDetailID matches. StockBillNo,
        /// GenType, OuterOrderHeaderNo, OuterOrdeOutStockDetailID and OuterOrdeInStockDetailID are
        /// absent from the set list, so they keep their insert-time values. Unlike the insert,
        /// LocationNCodeID is written as given, with no isnull fallback to 0.
        /// </summary>
        public void IMStockBillDetail_Update
		(DALExecuteArgs args, 
			t_BigID StockBillDetailID,
			t_BigID WarehouseNCodeID,
			t_BigID LocationNCodeID,
			t_BigID ItemNCodeID,
			t_Qty ItemAttrib1,
			t_Qty ItemAttrib2,
			t_Qty ItemAttrib3,
			t_nDesc ItemAttrib4,
			t_nDesc ItemAttrib5,
			t_nDesc ItemAttrib6,
			t_ID UOMID,
			t_Qty PureQty,
			t_Qty PureQtyReal,
			t_ID SndUOMID,
			t_Float SndUOMRate,
			t_Qty SndPureQty,
			t_Qty SndPureQtyReal,
			t_Status SalePriceType,
			t_Price SalePrice,
			t_Price CostPrice,
			t_Price BasePrice,
			t_Price PurchasePrice,
			t_Amount TotalAmount,
			t_Amount TotalAmountReal,
			t_nDesc Description,
			t_BigID PurchaseOrderNo,
			t_BigID PurchaseOrderDetailID,
			t_nDesc ItemBatch,
			t_Bool IsIgnoreItemBatch,
			t_Bool IsLockRate,
			t_ID StockBillUOMID,
			t_Qty CommonQty,
			t_Price MateriaPrice,
			t_Amount MateriaAmount,
			t_ID DetailIndex,
			t_Qty WallThickness,
			t_Amount SaleAmount,
			t_Qty MeterLong,
			t_Qty Weight,
			t_nDesc SMDetailCustomBrand,
			t_Qty CustomerTare,
			t_Price MachiningPrice,
			t_Amount MachiningAmount,
			t_BigID InvoiceDetailID,
            t_BigID InvoiceNo,
            t_BigID BOMCustomerAutoID)
		{
			#region SQL语句

			// Every update also refreshes ChangedBy and ChangeTime, so the row records the last
			// user and the server time of the last save. If no row has this StockBillDetailID, the
			// statement changes nothing.
			const string sql = @"
update dbo.IMStockBillDetail
set WarehouseNCodeID = @WarehouseNCodeID,
    LocationNCodeID=@LocationNCodeID,
    ItemNCodeID=@ItemNCodeID,
    ItemAttrib1=@ItemAttrib1,
    ItemAttrib2=@ItemAttrib2,
    ItemAttrib3=@ItemAttrib3,
    ItemAttrib4=@ItemAttrib4,
    ItemAttrib5=@ItemAttrib5,
    ItemAttrib6=@ItemAttrib6,
    UOMID=@UOMID,
    PureQty=@PureQty,
    SndUOMID=@SndUOMID,
    SndUOMRate=@SndUOMRate,
    SndPureQty=@SndPureQty,
    SalePriceType=@SalePriceType,
    SalePrice=@SalePrice,
    CostPrice=@CostPrice,
    BasePrice=@BasePrice,
    PurchasePrice=@PurchasePrice,
    TotalAmount=@TotalAmount,
    Description=@Description,
    PurchaseOrderNo=@PurchaseOrderNo,
    PurchaseOrderDetailID=@PurchaseOrderDetailID,
    ItemBatch=@ItemBatch,
    IsLockRate=@IsLockRate,
    StockBillUOMID=@StockBillUOMID,
    CommonQty=@CommonQty,
    ChangedBy = @LoginName,
    ChangeTime = getdate(),
    MateriaPrice = @MateriaPrice,
    MateriaAmount = @MateriaAmount,
    DetailIndex=@DetailIndex,
    WallThickness=@WallThickness,
    SaleAmount = @SaleAmount,
    MeterLong = @MeterLong,
    Weight = @Weight,
    SMDetailCustomBrand = @SMDetailCustomBrand,
    CustomerTare = @CustomerTare,
    MachiningPrice = @MachiningPrice,
    PureQtyReal = @PureQtyReal,
    SndPureQtyReal = @SndPureQtyReal,
    InvoiceDetailID = @InvoiceDetailID,
    InvoiceNo = @InvoiceNo,
    BOMCustomerAutoID = @BOMCustomerAutoID,
    MachiningAmount = @MachiningAmount
where StockBillDetailID = @StockBillDetailID
    
";

			#endregion
			#region 设置参数
			// Wraps the caller's login name for the ChangedBy assignment, as the insert does.
			t_nUser LoginName = new t_nUser(args.LoginName);
            TSDbParameterCollection prams = new TSDbParameterCollection();
			prams.Add(new TSDbParameter("LoginName",LoginName));
			// StockBillDetailID is used only in the where clause and selects the row to change; it
			// is never assigned.
			prams.Add(new TSDbParameter("StockBillDetailID",StockBillDetailID));
            prams.Add(new TSDbParameter("WarehouseNCodeID",WarehouseNCodeID));
			prams.Add(new TSDbParameter("LocationNCodeID",LocationNCodeID));
			prams.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
			prams.Add(new TSDbParameter("ItemAttrib1",ItemAttrib1));
			prams.Add(new TSDbParameter("ItemAttrib2",ItemAttrib2));
			prams.Add(new TSDbParameter("ItemAttrib3",ItemAttrib3));
			prams.Add(new TSDbParameter("ItemAttrib4",ItemAttrib4));
			prams.Add(new TSDbParameter("ItemAttrib5",ItemAttrib5));
            prams.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
			prams.Add(new TSDbParameter("UOMID",UOMID));
            prams.Add(new TSDbParameter("PureQty", PureQty));
			prams.Add(new TSDbParameter("SndUOMID",SndUOMID));
			prams.Add(new TSDbParameter("SndUOMRate",SndUOMRate));
			prams.Add(new TSDbParameter("SndPureQty",SndPureQty));
			prams.Add(new TSDbParameter("SalePriceType",SalePriceType));
			prams.Add(new TSDbParameter("SalePrice",SalePrice));
			prams.Add(new TSDbParameter("CostPrice",CostPrice));
			prams.Add(new TSDbParameter("BasePrice",BasePrice));
			prams.Add(new TSDbParameter("PurchasePrice",PurchasePrice));
			prams.Add(new TSDbParameter("TotalAmount",TotalAmount));
			prams.Add(new TSDbParameter("Description",Description));
			prams.Add(new TSDbParameter("PurchaseOrderNo",PurchaseOrderNo));
			prams.Add(new TSDbParameter("PurchaseOrderDetailID",PurchaseOrderDetailID));
			prams.Add(new TSDbParameter("ItemBatch",ItemBatch));
			prams.Add(new TSDbParameter("IsIgnoreItemBatch",IsIgnoreItemBatch));
			prams.Add(new TSDbParameter("IsLockRate",IsLockRate));
			prams.Add(new TSDbParameter("StockBillUOMID",StockBillUOMID));
			prams.Add(new TSDbParameter("CommonQty",CommonQty));
			prams.Add(new TSDbParameter("MateriaPrice",MateriaPrice));
			prams.Add(new TSDbParameter("MateriaAmount",MateriaAmount));
            prams.Add(new TSDbParameter("DetailIndex", DetailIndex));
			prams.Add(new TSDbParameter("WallThickness",WallThickness));
            prams.Add(new TSDbParameter("SaleAmount", SaleAmount));
			prams.Add(new TSDbParameter("MeterLong",MeterLong));
			prams.Add(new TSDbParameter("Weight",Weight));
			prams.Add(new TSDbParameter("SMDetailCustomBrand",SMDetailCustomBrand));
			prams.Add(new TSDbParameter("CustomerTare", CustomerTare));
			prams.Add(new TSDbParameter("MachiningPrice",MachiningPrice));
			prams.Add(new TSDbParameter("PureQtyReal",PureQtyReal));
			prams.Add(new TSDbParameter("SndPureQtyReal",SndPureQtyReal));
			prams.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            prams.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            prams.Add(new TSDbParameter("BOMCustomerAutoID", BOMCustomerAutoID));
		    prams.Add(new TSDbParameter("MachiningAmount",MachiningAmount));

			#endregion

            // The affected-row count is not passed back to the caller, so an update that matches
            // no row returns normally.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prams, true);
		}

        /// <summary>
        /// Changes only the pricing columns of one detail line: SalePrice, CostPrice, BasePrice and
        /// TotalAmount, written exactly as passed, plus the audit pair. Quantities, units and links
        /// are left as they are, so any total that depends on them must be worked out by the caller
        /// first.
        /// </summary>
        public void UpdatePrice(DALExecuteArgs args,
			t_BigID StockBillDetailID,
			t_Price SalePrice,
			ref t_Price CostPrice,
			ref t_Price BasePrice,
			ref t_Amount TotalAmount)
		{
			#region SQL语句

			// No arithmetic happens in SQL. For example, SalePrice 12.50 and TotalAmount 125.00
			// are stored as those two numbers, even if the stored quantity would give a different
			// product.
			const string sql = @"
update dbo.IMStockBillDetail
set SalePrice=@SalePrice,
    CostPrice=@CostPrice,
    BasePrice=@BasePrice,
    TotalAmount=@TotalAmount,
    ChangedBy = @LoginName,
    ChangeTime = getdate()
where StockBillDetailID = @StockBillDetailID
    
";

			#endregion
			#region 设置参数

			t_nUser LoginName = new t_nUser(args.LoginName);
			TSDbParameterCollection prams = new TSDbParameterCollection();
			prams.Add(new TSDbParameter("LoginName",LoginName));
			prams.Add(new TSDbParameter("StockBillDetailID",StockBillDetailID));
			prams.Add(new TSDbParameter("SalePrice",SalePrice));
			prams.Add(new TSDbParameter("CostPrice",CostPrice));
			prams.Add(new TSDbParameter("BasePrice",BasePrice));
			prams.Add(new TSDbParameter("TotalAmount",TotalAmount));

			#endregion

			// Runs the price update. As with the full update, a StockBillDetailID that matches
			// nothing completes without an error.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prams, true);

		}

		/// <summary>
		/// Removes a single detail line by its ID. Other lines of the same bill and the bill header
		/// are left untouched.
		/// </summary>
		public void Delete(DALExecuteArgs args, 
			t_BigID StockBillDetailID)
		{
			#region SQL语句

			const string sql = @"
delete
from dbo.IMStockBillDetail
where StockBillDetailID = @StockBillDetailID
";

			#endregion
			#region 设置参数
			TSDbParameterCollection prams = new TSDbParameterCollection();
			prams.Add(new TSDbParameter("StockBillDetailID",StockBillDetailID));

			#endregion

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prams, true);
		}

		/// <summary>
		/// Removes every detail line whose StockBillNo matches, which empties a bill's lines in one
		/// statement. A bill with no lines deletes zero rows and completes normally.
		/// </summary>
		public void DeleteByHeader(DALExecuteArgs args,
			t_BigID StockBillNo)
		{
			#region SQL语句

			const string sql = @"
delete
from dbo.IMStockBillDetail
where StockBillNo = @StockBillNo
";

			#endregion
			#region 设置参数
			TSDbParameterCollection prams = new TSDbParameterCollection();
			prams.Add(new TSDbParameter("StockBillNo",StockBillNo));

			#endregion

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prams, true);
		}

        /// <summary>
        /// Returns all columns of the detail row with this ID. The table is empty when no row
        /// matches, so callers should check Rows.Count before reading the first row.
        /// </summary>
        public DataTable GetStockBillDetail(DALExecuteArgs args, t_BigID StockBillDetailID)
        {
            #region SQL语句

            // select * ties the returned table's columns to the table's current column set. Code
            // that reads columns by name keeps working when columns are added.
            const string sql = @"
select *
from dbo.IMStockBillDetail
where StockBillDetailID = @StockBillDetailID
";

            #endregion

            #region 设置参数

            TSDbParameterCollection prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("StockBillDetailID", StockBillDetailID));

            #endregion

            // The query result is cast to DataTable, so the helper's return value must be a
            // DataTable for this cast to succeed.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, prams);
        }

		/// <summary>
		/// Returns all detail lines of one bill. There is no order by clause, so SQL Server does
		/// not guarantee the row order; callers needing a stable sequence must sort the table
		/// themselves.
		/// </summary>
		public DataTable GetStockBillDetailByHeader(DALExecuteArgs args,
			t_BigID StockBillNo)
		{
			#region SQL语句

			const string sql = @"
select *
from dbo.IMStockBillDetail
where StockBillNo = @StockBillNo
";

			#endregion

			#region 设置参数

			TSDbParameterCollection prams = new TSDbParameterCollection();
			prams.Add(new TSDbParameter("StockBillNo",StockBillNo));

			#endregion

			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, prams);
 
		}

        /// <summary>
        /// Looks up warehouse rows by NCodeItemID, the same ID value that detail rows store in
        /// WarehouseNCodeID. This lets a caller move from a detail line to its warehouse record.
        /// </summary>
        public DataTable GetIMWarehouse(DALExecuteArgs args,
            t_BigID WarehouseNCodeID)
        {
            #region SQL语句

            const string sql = @"
select *
from dbo.IMWarehouse
where NCodeItemID = @WarehouseNCodeID
";

            #endregion

            #region 设置参数

            TSDbParameterCollection prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));

            #endregion

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, prams);

        }

        /// <summary>
        /// Despite taking a warehouse ID, this returns every location row whose WarehouseItemID
        /// matches. The result lists a warehouse's locations, not a single location, and is empty
        /// for a warehouse with none.
        /// </summary>
        public DataTable GetIMLocation(DALExecuteArgs args,
            t_BigID WarehouseNCodeID)
        {
            #region SQL语句

            const string sql = @"
select *
from dbo.IMLocation
where WarehouseItemID = @WarehouseNCodeID
";

            #endregion

            #region 设置参数

            TSDbParameterCollection prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));

            #endregion

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, prams);

        }

        /// <summary>
        /// Sets SMInvoiceDetail.OptimizeToStockBillNo to a single stock bill number on every
        /// invoice detail row whose ID appears in the comma-separated InvoiceDetailIDStr. This
        /// links those invoice lines to the given stock bill.
        /// </summary>
        public void UpdateOptimizeToStockBillNo(DALExecuteArgs args,
            t_BigDesc InvoiceDetailIDStr,
            t_BigID OptimizeToStockBillNo)
        {
            #region SQL语句

            List<string> ids = new List<string>();
            // A null Value is treated as an empty string, so it yields one empty piece that fails
            // to parse. For example, " 12, x,34 ,," splits into " 12", " x", "34 ", "" and "".
            foreach (string part in (InvoiceDetailIDStr.Value ?? "").ToString().Split(','))
            {
                long id;
                // Each piece is trimmed and must parse as a long. The number is then written back
                // out with ToString, so only digits and a possible minus sign reach the SQL text.
                // Continuing the example, "x" and the empty pieces are dropped silently, "12" and
                // "34" are kept, and "007" would become "7".
                if (long.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }

            // An empty list would produce "in ()", which T-SQL rejects as a syntax error.
            // Duplicate IDs such as "5,5" stay in the list, which is harmless because each
            // matching row is still updated once.
            if (ids.Count == 0)
            {
                return;
            }

            // The ID list is built into the statement text, because a single parameter cannot
            // expand into an IN list. If no piece parses, the method returns before any
            // statement is built.
            string sql = string.Format(@"
update  dbo.SMInvoiceDetail
set OptimizeToStockBillNo = @OptimizeToStockBillNo
where   InvoiceDetailID in ({0})", string.Join(",", ids.ToArray()));

            #endregion

            #region 设置参数

            // Only the bill number is bound as a parameter, because the IDs are already part of
            // the statement text.
            TSDbParameterCollection prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("OptimizeToStockBillNo", OptimizeToStockBillNo));

            #endregion

            // Unlike every other write in the class, this call passes false as the final argument.
            // The affected-row count is not passed back, so IDs that match no invoice detail row
            // are ignored without notice.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prams, false);
        }
        #endregion
    }
}
