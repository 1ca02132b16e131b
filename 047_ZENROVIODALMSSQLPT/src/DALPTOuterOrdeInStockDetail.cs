/*
 * Reads and writes rows of dbo.PTOuterOrdeInStockDetail on SQL Server. It can insert a row, update
 * or delete a row by its OuterOrdeInStockDetailID key, and fetch the rows that point at a given
 * ReOuterOrdeOutStockDetailID. Each method builds fixed parameterized T-SQL, fills a new
 * TSDbParameterCollection with named values, and passes both along with args to DBHelper. Insert
 * and update both stamp ChangedBy with args.LoginName and ChangeTime with the server's getdate().
 * The class has no fields, so calls share no state and can run in any order.
 */
using System.Data;

using ZENROVIO.DALProfile;
namespace ZENROVIO.DALMSSQLPT
{
    /// <summary>
    /// Implements the IDALPT interface for this table; the three write methods return nothing and
    /// report only through the out key on insert.
    /// </summary>
    public class DALPTOuterOrdeInStockDetail : ZENROVIO.IDALPT.IDALPTOuterOrdeInStockDetail
    {  
		#region Insert
		/// <summary>
		/// Columns such as GenedInStockQty, InStockQty, PTVerifiedQty, ReOuterOrdeOutStockDetailID
		/// and the line-closing columns are not written here, although the select below returns
		/// them. ChangedBy and ChangeTime come from args and the server, not from the caller.
		/// </summary>
		public  void DALPTOuterOrdeInStockDetail_Insert(DALExecuteArgs args,out CYSAREX.DWPUB.BLL.t_BigID OuterOrdeInStockDetailID,CYSAREX.DWPUB.BLL.t_BigID OuterOrderHeaderNo,CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,CYSAREX.DWPUB.BLL.t_ID UOMID,
			CYSAREX.DWPUB.BLL.t_Qty OrderQty,CYSAREX.DWPUB.BLL.t_ID SndUOMID,CYSAREX.DWPUB.BLL.t_Float SndUOMRate,CYSAREX.DWPUB.BLL.t_Qty SndOrderQty,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3,
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6,CYSAREX.DWPUB.BLL.t_DTSmall CustomerRequireDate,CYSAREX.DWPUB.BLL.t_nDesc Description,CYSAREX.DWPUB.BLL.t_Bool IsLockRate,CYSAREX.DWPUB.BLL.t_Qty CommonQty,
			CYSAREX.DWPUB.BLL.t_BigID StockBillUOMID,CYSAREX.DWPUB.BLL.t_Price MachiningPrice,CYSAREX.DWPUB.BLL.t_Amount MachiningAmount,CYSAREX.DWPUB.BLL.t_ID InputIndex,CYSAREX.DWPUB.BLL.t_Status InputMode,CYSAREX.DWPUB.BLL.t_nDesc ChildAItemColor,CYSAREX.DWPUB.BLL.t_nDesc ChildBItemColor)
        {
            TSDbParameterCollection parms = null;
            string sql;
            // C# requires the out value to be assigned before it is read, and it is read when the
            // output parameter is built below.
            OuterOrdeInStockDetailID = default(CYSAREX.DWPUB.BLL.t_BigID);
            // One batch runs the insert and then copies scope_identity() into
            // @OuterOrdeInStockDetailID. scope_identity() gives the identity created in this scope
            // only, so an identity made by a trigger on another table does not replace it.
            sql = @"
insert into dbo.PTOuterOrdeInStockDetail(
		OuterOrderHeaderNo, ItemNCodeID, UOMID, OrderQty, SndUOMID, SndUOMRate, SndOrderQty, 
		ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, 
		CustomerRequireDate,
		Description, ChangedBy, ChangeTime, IsLockRate, CommonQty, StockBillUOMID, 
		MachiningPrice, MachiningAmount, InputIndex, InputMode, ChildAItemColor, ChildBItemColor)
values (@OuterOrderHeaderNo, @ItemNCodeID, @UOMID, @OrderQty, @SndUOMID, @SndUOMRate, @SndOrderQty, 
		@ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6, 
		@CustomerRequireDate, @Description, @LoginName, getdate(), @IsLockRate, @CommonQty, @StockBillUOMID,
        @MachiningPrice, @MachiningAmount, @InputIndex, @InputMode, @ChildAItemColor, @ChildBItemColor )
set	@OuterOrdeInStockDetailID = scope_identity()
";


            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parms.Add(new TSDbParameter("UOMID", UOMID));
            parms.Add(new TSDbParameter("OrderQty", OrderQty));
            parms.Add(new TSDbParameter("SndUOMID", SndUOMID));
            parms.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            parms.Add(new TSDbParameter("SndOrderQty", SndOrderQty));
            parms.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            parms.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            parms.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            parms.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            parms.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            parms.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            parms.Add(new TSDbParameter("CustomerRequireDate", CustomerRequireDate));
            parms.Add(new TSDbParameter("Description", Description));
            // The raw login string from args is wrapped in t_nUser so it is bound like the other
            // typed values, and it lands in ChangedBy.
            parms.Add(new TSDbParameter("LoginName", new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName))); 
            parms.Add(new TSDbParameter("IsLockRate", IsLockRate));
            parms.Add(new TSDbParameter("CommonQty", CommonQty));
            parms.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
            // Unlike the other parameters, this one is built with a third argument of true. Its
            // Value is read back after execution, which is how the identity set inside the batch
            // reaches the caller.
            parms.Add(new TSDbParameter("OuterOrdeInStockDetailID",OuterOrdeInStockDetailID,true));
            parms.Add(new TSDbParameter("MachiningPrice", MachiningPrice));
            parms.Add(new TSDbParameter("MachiningAmount", MachiningAmount));
            parms.Add(new TSDbParameter("InputIndex", InputIndex));
            parms.Add(new TSDbParameter("InputMode", InputMode));
            parms.Add(new TSDbParameter("ChildAItemColor", ChildAItemColor));
            parms.Add(new TSDbParameter("ChildBItemColor", ChildBItemColor));
            
            // The insert and the identity assignment travel as a single command text, so
            // scope_identity() sees the row this call just inserted.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);
            // Copies the identity value held by the parameter after execution into the out
            // argument the caller receives.
            OuterOrdeInStockDetailID.SetValueWithObject(parms[@"OuterOrdeInStockDetailID"].Value);
            
            return;
        } 
		#endregion

		#region Update
		/// <summary>
		/// Every listed column is overwritten. A caller that means to change one field must still
		/// pass the current values of all the others, or they will be replaced with whatever is
		/// passed.
		/// </summary>
		public  void DALPTOuterOrdeInStockDetail_Update(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID OuterOrdeInStockDetailID,CYSAREX.DWPUB.BLL.t_BigID OuterOrderHeaderNo,CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,CYSAREX.DWPUB.BLL.t_ID UOMID,
			CYSAREX.DWPUB.BLL.t_Qty OrderQty,CYSAREX.DWPUB.BLL.t_ID SndUOMID,CYSAREX.DWPUB.BLL.t_Float SndUOMRate,CYSAREX.DWPUB.BLL.t_Qty SndOrderQty,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3,
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6,CYSAREX.DWPUB.BLL.t_DTSmall CustomerRequireDate,CYSAREX.DWPUB.BLL.t_nDesc Description,CYSAREX.DWPUB.BLL.t_Bool IsLockRate,CYSAREX.DWPUB.BLL.t_Qty CommonQty,
			CYSAREX.DWPUB.BLL.t_BigID StockBillUOMID,CYSAREX.DWPUB.BLL.t_Price MachiningPrice,CYSAREX.DWPUB.BLL.t_Amount MachiningAmount,CYSAREX.DWPUB.BLL.t_ID InputIndex,CYSAREX.DWPUB.BLL.t_Status InputMode,CYSAREX.DWPUB.BLL.t_nDesc ChildAItemColor,CYSAREX.DWPUB.BLL.t_nDesc ChildBItemColor)
        {
            // The SET list matches the insert's column list, so a column added to one statement
            // normally needs adding to the other and to both parameter lists.
            TSDbParameterCollection parms = null;
            string sql;
            sql = @"
update dbo.PTOuterOrdeInStockDetail
set OuterOrderHeaderNo=@OuterOrderHeaderNo,
    ItemNCodeID = @ItemNCodeID,
    UOMID = @UOMID,
    OrderQty = @OrderQty,
    SndUOMID = @SndUOMID,
    SndUOMRate = @SndUOMRate,
    SndOrderQty = @SndOrderQty,
    ItemAttrib1 = @ItemAttrib1,
    ItemAttrib2 = @ItemAttrib2,
    ItemAttrib3 = @ItemAttrib3,
    ItemAttrib4 = @ItemAttrib4,
    ItemAttrib5 = @ItemAttrib5,
    ItemAttrib6 = @ItemAttrib6,
    CustomerRequireDate= @CustomerRequireDate,
    Description  = @Description,
    ChangedBy = @LoginName,
    ChangeTime = getdate(),
    IsLockRate = @IsLockRate,
    CommonQty = @CommonQty,
    StockBillUOMID = @StockBillUOMID,
    MachiningPrice = @MachiningPrice,
    MachiningAmount = @MachiningAmount,
    InputIndex = @InputIndex,
    InputMode = @InputMode,
    ChildAItemColor = @ChildAItemColor,
    ChildBItemColor = @ChildBItemColor
where OuterOrdeInStockDetailID=@OuterOrdeInStockDetailID
";


            parms = new TSDbParameterCollection();
            // The key is bound only for the WHERE clause; the key column itself is not in the SET
            // list, so it cannot be changed through this method.
            parms.Add(new TSDbParameter("OuterOrdeInStockDetailID", OuterOrdeInStockDetailID));
            parms.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parms.Add(new TSDbParameter("UOMID", UOMID));
            parms.Add(new TSDbParameter("OrderQty", OrderQty));
            parms.Add(new TSDbParameter("SndUOMID", SndUOMID));
            parms.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            parms.Add(new TSDbParameter("SndOrderQty", SndOrderQty));
            parms.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            parms.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            parms.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            parms.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            parms.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            parms.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            parms.Add(new TSDbParameter("CustomerRequireDate", CustomerRequireDate));
            parms.Add(new TSDbParameter("Description", Description));
            // The login name is written to ChangedBy and ChangeTime takes the server's getdate(),
            // so an update refreshes both audit columns.
            parms.Add(new TSDbParameter("LoginName", new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName))); 
            parms.Add(new TSDbParameter("IsLockRate", IsLockRate));
            parms.Add(new TSDbParameter("CommonQty", CommonQty));
            parms.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
            parms.Add(new TSDbParameter("MachiningPrice", MachiningPrice));
            parms.Add(new TSDbParameter("MachiningAmount", MachiningAmount));
            parms.Add(new TSDbParameter("InputIndex", InputIndex));
            parms.Add(new TSDbParameter("InputMode", InputMode));
            parms.Add(new TSDbParameter("ChildAItemColor", ChildAItemColor));
            parms.Add(new TSDbParameter("ChildBItemColor", ChildBItemColor));

            // The value returned by ExecuteNonQuery is not used, so this method does not itself
            // check whether any row matched the key.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);

            // Writes the parameter's value back into the key argument the caller passed in.
            OuterOrdeInStockDetailID.SetValueWithObject(parms[@"OuterOrdeInStockDetailID"].Value);

            return;
        } 
		#endregion

		#region Delete
		/// <summary>
		/// Removes at most the row with this key, since the match is on the key column alone; other
		/// tables are not touched by this statement.
		/// </summary>
		public  void DALPTOuterOrdeInStockDetail_Delete(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID OuterOrdeInStockDetailID)
        {
            TSDbParameterCollection parms = null;
            string sql;

            sql = @"
Delete dbo.PTOuterOrdeInStockDetail
where OuterOrdeInStockDetailID = @OuterOrdeInStockDetailID
";

            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("OuterOrdeInStockDetailID", OuterOrdeInStockDetailID));
            // As in update, the affected-row count is not inspected here, so a key with no row
            // does not raise anything from this method.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);

            return;
        } 
		#endregion

		#region Commands
		/// <summary>
		/// Returns the in-stock detail rows whose ReOuterOrdeOutStockDetailID equals the argument,
		/// which may be several rows for one out-stock detail. The columns include the generated,
		/// in-stock and verified quantities and the closing fields that the write methods here
		/// never set.
		/// </summary>
		public  DataTable GetOuterOrdeInStockDetailByOut(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID ReOuterOrdeOutStockDetailID)
        {
            TSDbParameterCollection parms = null;
            string sql;

			sql = @"
select	OuterOrdeInStockDetailID, OuterOrderHeaderNo, ItemNCodeID, UOMID, OrderQty, SndUOMID, SndUOMRate, SndOrderQty, 
		ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, CustomerRequireDate, GenedInStockQty, GenedSndInStockQty, 
		InStockQty, SndInStockQty, PTVerifiedQty, SndPTVerifiedQty, Description, ChangedBy, ChangeTime, IsLockRate, CommonQty, StockBillUOMID, 
		ReOuterOrdeOutStockDetailID, PTVerifiedStatus, IsLineClosed, LineClosedBy, LineClosedReason, LineClosedTime
from	dbo.PTOuterOrdeInStockDetail
where	ReOuterOrdeOutStockDetailID = @ReOuterOrdeOutStockDetailID
";
            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ReOuterOrdeOutStockDetailID", ReOuterOrdeOutStockDetailID));
            // Unlike the write methods, this read goes through DBHelper.ExecuteQueryUnCommitted,
            // and its object result is cast directly to DataTable.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parms);

        } 
		#endregion
    }
}
