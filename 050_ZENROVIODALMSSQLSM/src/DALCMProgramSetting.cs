/*
 * Stores and reads pricing settings kept one row per item code in CMProductionPrice, using
 * parameterized SQL run through DBHelper. Each method builds its own TSDbParameterCollection whose
 * names match the @ placeholders in its SQL text and hands it to DBHelper together with the
 * caller's DALExecuteArgs, so no state is shared between calls. A row's key is produced by the
 * database on insert and handed back to the caller, who then passes it to the update, delete and
 * duplicate-check methods. The duplicate check is meant to be called before saving, to keep an
 * item code from being used by two rows.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactorySM;

namespace ZENROVIO.DALMSSQLSM
{
	/// <summary>
	/// Summary description for DALCMProgramSetting.
	/// </summary>
	public class DALCMProgramSetting:IDALCMProgramSetting
	{
		/// <summary>
		/// Inserts one pricing row and returns its database-generated key in ProductionPriceID; the
		/// twenty value arguments map one-to-one, by name, to the table's columns.
		/// </summary>
		public void CMProgramSetting_Insert(	
			DALExecuteArgs args,
			out t_BigID ProductionPriceID,
			t_BigID ItemNCodeID,
			t_Bool IsUseTotalAreaMLYAreaPrice,
			t_Price TotalAreaPrice,
			t_Qty MinTotalArea,
			t_Bool IsUseActiveFanQtyMLYSingleFanPrice,
			t_Price SingleFanPrice,
			t_Bool IsUseActiveFanAreaMLYAreaPrice,
			t_Price SingleActiveFanAreaPrice,
			t_Qty MinSingleActiveFanArea,
			t_Bool IsUseActiveAreaMLYAreaPrice,
			t_Price TotalActiveFanAreaPrice,
			t_Qty MinTotalActiveFanArea,
			t_Bool IsUseFixedFanMLYFanPrice,
			t_Price SingleFixedFanPrice,
			t_Bool IsUseFixedFanAreaMLYAreaPrice,
			t_Price SingleFixedFanAreaPrice,
			t_Qty MinSingleFixedFanArea,
			t_Bool IsUseFixedAreaMLYAreaPrice,
			t_Price TotalFixedFanAreaPrice,
			t_Qty MinTotalFixedFanArea)
		{
			// The insert and the key capture run in one batch, so scope_identity returns the
			// identity produced by this insert in this scope rather than one from another session
			// or from a trigger.
			string SQLString = @"
insert CMProductionPrice
    (ItemNCodeID,IsUseTotalAreaMLYAreaPrice,TotalAreaPrice,MinTotalArea,IsUseActiveFanQtyMLYSingleFanPrice,
    SingleFanPrice,IsUseActiveFanAreaMLYAreaPrice,SingleActiveFanAreaPrice,MinSingleActiveFanArea,IsUseActiveAreaMLYAreaPrice,
    TotalActiveFanAreaPrice,MinTotalActiveFanArea,IsUseFixedFanMLYFanPrice,SingleFixedFanPrice,IsUseFixedFanAreaMLYAreaPrice,
    SingleFixedFanAreaPrice,MinSingleFixedFanArea,IsUseFixedAreaMLYAreaPrice,TotalFixedFanAreaPrice,MinTotalFixedFanArea) 
values(@ItemNCodeID, @IsUseTotalAreaMLYAreaPrice, @TotalAreaPrice, @MinTotalArea, @IsUseActiveFanQtyMLYSingleFanPrice,
    @SingleFanPrice, @IsUseActiveFanAreaMLYAreaPrice, @SingleActiveFanAreaPrice, @MinSingleActiveFanArea, @IsUseActiveAreaMLYAreaPrice,
    @TotalActiveFanAreaPrice, @MinTotalActiveFanArea, @IsUseFixedFanMLYFanPrice, @SingleFixedFanPrice, @IsUseFixedFanAreaMLYAreaPrice,
    @SingleFixedFanAreaPrice, @MinSingleFixedFanArea, @IsUseFixedAreaMLYAreaPrice, @TotalFixedFanAreaPrice, @MinTotalFixedFanArea)

set @ProductionPriceID=scope_identity()
";
			TSDbParameterCollection paramCollection = new TSDbParameterCollection(); 
			// The out argument is assigned a fresh t_BigID inline, which C# requires before it can
			// be used, and this same parameter object is read back after execution to obtain the
			// new key.
			paramCollection.Add(new TSDbParameter("ProductionPriceID",ProductionPriceID=new t_BigID(),true));		
			paramCollection.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
			paramCollection.Add(new TSDbParameter("IsUseTotalAreaMLYAreaPrice",IsUseTotalAreaMLYAreaPrice));
			paramCollection.Add(new TSDbParameter("TotalAreaPrice",TotalAreaPrice));
			paramCollection.Add(new TSDbParameter("MinTotalArea",MinTotalArea));
			paramCollection.Add(new TSDbParameter("IsUseActiveFanQtyMLYSingleFanPrice",IsUseActiveFanQtyMLYSingleFanPrice));
			paramCollection.Add(new TSDbParameter("SingleFanPrice",SingleFanPrice));
			paramCollection.Add(new TSDbParameter("IsUseActiveFanAreaMLYAreaPrice",IsUseActiveFanAreaMLYAreaPrice));
			paramCollection.Add(new TSDbParameter("SingleActiveFanAreaPrice",SingleActiveFanAreaPrice));
			paramCollection.Add(new TSDbParameter("MinSingleActiveFanArea",MinSingleActiveFanArea));
			paramCollection.Add(new TSDbParameter("IsUseActiveAreaMLYAreaPrice",IsUseActiveAreaMLYAreaPrice));
			paramCollection.Add(new TSDbParameter("TotalActiveFanAreaPrice",TotalActiveFanAreaPrice));
			paramCollection.Add(new TSDbParameter("MinTotalActiveFanArea",MinTotalActiveFanArea));
			paramCollection.Add(new TSDbParameter("IsUseFixedFanMLYFanPrice",IsUseFixedFanMLYFanPrice));
			paramCollection.Add(new TSDbParameter("SingleFixedFanPrice",SingleFixedFanPrice));
			paramCollection.Add(new TSDbParameter("IsUseFixedFanAreaMLYAreaPrice",IsUseFixedFanAreaMLYAreaPrice));
			paramCollection.Add(new TSDbParameter("SingleFixedFanAreaPrice",SingleFixedFanAreaPrice));
			paramCollection.Add(new TSDbParameter("MinSingleFixedFanArea",MinSingleFixedFanArea));
			paramCollection.Add(new TSDbParameter("IsUseFixedAreaMLYAreaPrice",IsUseFixedAreaMLYAreaPrice));
			paramCollection.Add(new TSDbParameter("TotalFixedFanAreaPrice",TotalFixedFanAreaPrice));
			paramCollection.Add(new TSDbParameter("MinTotalFixedFanArea",MinTotalFixedFanArea));
			
			DBHelper.ExecuteNonQuery( args,System.Data.CommandType.Text,SQLString,paramCollection,false);	
			// Copies the value that the batch set through scope_identity into the caller's out
			// variable; if ExecuteNonQuery throws, this line is not reached and the caller gets no
			// key.
			ProductionPriceID.SetValueWithObject(((TSDbParameter)paramCollection["ProductionPriceID"]).Value);
		}

		/// <summary>
		/// Overwrites every value column of the row whose key is ProductionPriceID, so callers must
		/// pass all twenty values, not just the changed ones; a key that matches no row updates
		/// nothing, and the shown code raises no error in that case.
		/// </summary>
		public void CMProgramSetting_Update(	
			DALExecuteArgs args,
			t_BigID ProductionPriceID,
			t_BigID ItemNCodeID,
			t_Bool IsUseTotalAreaMLYAreaPrice,
			t_Price TotalAreaPrice,
			t_Qty MinTotalArea,
			t_Bool IsUseActiveFanQtyMLYSingleFanPrice,
			t_Price SingleFanPrice,
			t_Bool IsUseActiveFanAreaMLYAreaPrice,
			t_Price SingleActiveFanAreaPrice,
			t_Qty MinSingleActiveFanArea,
			t_Bool IsUseActiveAreaMLYAreaPrice,
			t_Price TotalActiveFanAreaPrice,
			t_Qty MinTotalActiveFanArea,
			t_Bool IsUseFixedFanMLYFanPrice,
			t_Price SingleFixedFanPrice,
			t_Bool IsUseFixedFanAreaMLYAreaPrice,
			t_Price SingleFixedFanAreaPrice,
			t_Qty MinSingleFixedFanArea,
			t_Bool IsUseFixedAreaMLYAreaPrice,
			t_Price TotalFixedFanAreaPrice,
			t_Qty MinTotalFixedFanArea)
		{
			string SQLString = @"
update CMProductionPrice
set ItemNCodeID = @ItemNCodeID, 
    IsUseTotalAreaMLYAreaPrice = @IsUseTotalAreaMLYAreaPrice,
    TotalAreaPrice = @TotalAreaPrice,
    MinTotalArea = @MinTotalArea,
    IsUseActiveFanQtyMLYSingleFanPrice = @IsUseActiveFanQtyMLYSingleFanPrice,
    SingleFanPrice = @SingleFanPrice,
    IsUseActiveFanAreaMLYAreaPrice = @IsUseActiveFanAreaMLYAreaPrice,
    SingleActiveFanAreaPrice = @SingleActiveFanAreaPrice,
    MinSingleActiveFanArea = @MinSingleActiveFanArea,
    IsUseActiveAreaMLYAreaPrice = @IsUseActiveAreaMLYAreaPrice,
    TotalActiveFanAreaPrice = @TotalActiveFanAreaPrice,
    MinTotalActiveFanArea = @MinTotalActiveFanArea,
    IsUseFixedFanMLYFanPrice = @IsUseFixedFanMLYFanPrice,
    SingleFixedFanPrice = @SingleFixedFanPrice,
    IsUseFixedFanAreaMLYAreaPrice = @IsUseFixedFanAreaMLYAreaPrice,
    SingleFixedFanAreaPrice = @SingleFixedFanAreaPrice,
    MinSingleFixedFanArea = @MinSingleFixedFanArea,
    IsUseFixedAreaMLYAreaPrice = @IsUseFixedAreaMLYAreaPrice,
    TotalFixedFanAreaPrice = @TotalFixedFanAreaPrice,
    MinTotalFixedFanArea = @MinTotalFixedFanArea
where ProductionPriceID = @ProductionPriceID
";
			TSDbParameterCollection paramCollection = new TSDbParameterCollection(); 
			paramCollection.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
			paramCollection.Add(new TSDbParameter("IsUseTotalAreaMLYAreaPrice",IsUseTotalAreaMLYAreaPrice));
			paramCollection.Add(new TSDbParameter("TotalAreaPrice",TotalAreaPrice));
			paramCollection.Add(new TSDbParameter("MinTotalArea",MinTotalArea));
			paramCollection.Add(new TSDbParameter("IsUseActiveFanQtyMLYSingleFanPrice",IsUseActiveFanQtyMLYSingleFanPrice));
			paramCollection.Add(new TSDbParameter("SingleFanPrice",SingleFanPrice));
			paramCollection.Add(new TSDbParameter("IsUseActiveFanAreaMLYAreaPrice",IsUseActiveFanAreaMLYAreaPrice));
			paramCollection.Add(new TSDbParameter("SingleActiveFanAreaPrice",SingleActiveFanAreaPrice));
			paramCollection.Add(new TSDbParameter("MinSingleActiveFanArea",MinSingleActiveFanArea));
			paramCollection.Add(new TSDbParameter("IsUseActiveAreaMLYAreaPrice",IsUseActiveAreaMLYAreaPrice));
			paramCollection.Add(new TSDbParameter("TotalActiveFanAreaPrice",TotalActiveFanAreaPrice));
			paramCollection.Add(new TSDbParameter("MinTotalActiveFanArea",MinTotalActiveFanArea));
			paramCollection.Add(new TSDbParameter("IsUseFixedFanMLYFanPrice",IsUseFixedFanMLYFanPrice));
			paramCollection.Add(new TSDbParameter("SingleFixedFanPrice",SingleFixedFanPrice));
			paramCollection.Add(new TSDbParameter("IsUseFixedFanAreaMLYAreaPrice",IsUseFixedFanAreaMLYAreaPrice));
			paramCollection.Add(new TSDbParameter("SingleFixedFanAreaPrice",SingleFixedFanAreaPrice));
			paramCollection.Add(new TSDbParameter("MinSingleFixedFanArea",MinSingleFixedFanArea));
			paramCollection.Add(new TSDbParameter("IsUseFixedAreaMLYAreaPrice",IsUseFixedAreaMLYAreaPrice));
			paramCollection.Add(new TSDbParameter("TotalFixedFanAreaPrice",TotalFixedFanAreaPrice));
			paramCollection.Add(new TSDbParameter("MinTotalFixedFanArea",MinTotalFixedFanArea));
			// The key is bound only for the WHERE clause; the key column itself is never changed
			// by this update.
			paramCollection.Add(new TSDbParameter("ProductionPriceID",ProductionPriceID));						

			DBHelper.ExecuteNonQuery( args,System.Data.CommandType.Text,SQLString,paramCollection,false);	
		}

		/// <summary>
		/// Deletes one pricing row together with its related rows in CMProductionAddPriceConfig.
		/// </summary>
		public void Delete(	
			DALExecuteArgs args,
			t_BigID ProductionPriceID)
		{
			// The related config rows are deleted before the price row so that none of them is
			// left pointing at a key that no longer exists; both statements share the single
			// @ProductionPriceID parameter.
			string SQLString = @"
delete CMProductionAddPriceConfig
where ProductionPriceID = @ProductionPriceID

delete CMProductionPrice 
where ProductionPriceID = @ProductionPriceID
";
			TSDbParameterCollection paramCollection = new TSDbParameterCollection(); 
			paramCollection.Add(new TSDbParameter("ProductionPriceID",ProductionPriceID));						

			DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text,SQLString,paramCollection,false);
		}

		/// <summary>
		/// Returns true when some other row, one with a different key, already uses ItemNCodeID,
		/// meaning the code is taken. For example, if the row with key 3 holds item 7, then calling
		/// with key 3 and item 7 returns false, because that row is the caller's own, while calling
		/// with key 5 and item 7 returns true.
		/// </summary>
		public bool VerifyItemNCodeID(
			DALExecuteArgs args,
			t_BigID ProductionPriceID,
			t_BigID ItemNCodeID)
		{
			// The query below compares keys with <>, and in SQL that comparison is never true
			// against NULL, so a null key would match no row and hide duplicates. This call is
			// made on the key before it is bound, so that a record not yet saved can also be
			// checked.
			ProductionPriceID.IsNullToZero();

			string SQLString = @"
select 1 from CMProductionPrice 
where ItemNCodeID=@ItemNCodeID and
      ProductionPriceID<>@ProductionPriceID
";
			TSDbParameterCollection paramCollection = new TSDbParameterCollection(); 
			paramCollection.Add(new TSDbParameter("ProductionPriceID",ProductionPriceID));
			paramCollection.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));

			
			// Any matching row means a conflict; only the row count matters, which is why the
			// query selects a constant.
			return DBHelper.ExecuteQueryUnCommitted(args,SQLString,paramCollection).Rows.Count > 0;
		}

		/// <summary>
		/// Returns the pricing row for one item code, with the code's name and number from BDNCode
		/// added in front of all CMProductionPrice columns.
		/// </summary>
		public System.Data.DataTable CMProgramSetting_GetInfo(DALExecuteArgs args,t_BigID ItemNCodeID)
		{
			TSDbParameterCollection paramCollection = new TSDbParameterCollection(); 
			paramCollection.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));

			// The WHERE clause tests a column from the left-joined table, so BDNCode rows that
			// have no pricing row are filtered out. An item code without settings therefore yields
			// an empty table rather than a row of nulls.
			string SQLString = @"
select b.NCodeName as ItemNCodeName,b.NCode as ItemNCode, c.*
from BDNCode b
    left join CMProductionPrice c on 
        b.NCodeItemID = c.ItemNCodeID
where c.ItemNCodeID = @ItemNCodeID
";
			// The query result is cast to DataTable for callers, which check whether it has a row
			// before reading the settings.
			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args,SQLString,paramCollection);
		}
	}
}
