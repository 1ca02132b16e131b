/*
 * Reads and writes rows of the WPUnitProgramCustomDetail table in SQL Server: insert, update,
 * delete, fetch all rows of one parent UnitProgramCustomID, copy those rows to another parent, and
 * read the SeriesMaterialName column of one row. Each method builds a T-SQL text command, fills a
 * new TSDbParameterCollection whose names match the SQL placeholders without the @, and passes
 * both to DBHelper together with the caller's DALExecuteArgs. Writes go through
 * DBHelper.ExecuteNonQuery, and reads through DBHelper.ExecuteQueryUnCommitted, whose result is
 * cast to DataTable. Insert hands the new identity back through its ref argument. ChangedBy on
 * insert and update is taken from args.LoginName rather than from any method argument.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;


using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Holds no fields, so each call depends only on its arguments and on the connection context
    /// carried in args, and one instance can serve any number of calls.
    /// </summary>
    public class DALWPUnitProgramCustomDetail : IDALWPUnitProgramCustomDetail 
    {
        #region IDALWPUnitProgramCustomDetail 成员

        /// <summary>
        /// 工艺定制单明细表
        /// </summary>
        public void WPUnitProgramCustomDetail_Insert(DALExecuteArgs args, ref t_BigID UnitProgramCustomDetailID, t_BigID UnitProgramCustomID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection, t_Status MaterialColorType, t_Desc InnerMaterial, t_Desc OuterMaterial, t_Bool IsRelateProductionTask, t_BigID WorkProcedureNCodeID, t_Formula BOMDoorAddPriceFormula, t_Formula ChildItemEvaluateFormula, t_BigID PurchaseWorkProcedureNCodeID, t_Formula DoorExplainFormula, t_Status ChildItemFormulaType, t_Status MaterialClassType, t_Status GlassItemFormulaType, t_nDesc SeriesMaterialName, t_Status UseQtyFormulaType)
        {
            // Adds one detail row under the parent UnitProgramCustomID and writes the
            // database-generated key into UnitProgramCustomDetailID, so the caller's wrapper holds
            // the new id once the method returns.
            TSDbParameterCollection parameters;

            #region SQL
            
            // IsBackFlush is written as the literal 0 and ChangeTime as getdate(), so neither
            // comes from the caller. Columns missing from the list, such as UseLocation,
            // ScrapPercent, BOMDoorUnitPrice and ChildItemEvaluatePrice, take whatever the table
            // supplies. scope_identity() runs in the same batch as the insert, so it returns the
            // key of this row and not one produced by a trigger or by another session.
            string sql =
@"
insert	dbo.WPUnitProgramCustomDetail
(	UnitProgramCustomID, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, 
	ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula, DoorIncisionFormula, 
	BOMDoorFormulaType, Description, DetailIndex, IsNotGenToChild, InStallDirection, IsRelateProductionTask,IsBackFlush,
	WorkProcedureNCodeID,BOMDoorAddPriceFormula,ChildItemEvaluateFormula,PurchaseWorkProcedureNCodeID,DoorExplainFormula,
	ChangedBy, ChangeTime, MaterialColorType, InnerMaterial, OuterMaterial, ChildItemFormulaType, MaterialClassType,GlassItemFormulaType,
    SeriesMaterialName, UseQtyFormulaType)
values(	@UnitProgramCustomID, @BOMDoorStructNCodeID, @ChildItemNCodeID, @ItemAttrib1Formula, @ItemAttrib2Formula, @ItemAttrib3Formula, 
	@ItemAttrib4Formula, @ItemAttrib5Formula, @ItemAttrib6Formula, @ChildItemQtyFormula, @ChildItemSndQtyFormula, @DoorIncisionFormula, 
	@BOMDoorFormulaType, @Description, @DetailIndex, @IsNotGenToChild, @InStallDirection,@IsRelateProductionTask,0,
	@WorkProcedureNCodeID,@BOMDoorAddPriceFormula,@ChildItemEvaluateFormula,@PurchaseWorkProcedureNCodeID,@DoorExplainFormula,
	@ChangedBy, getdate(), @MaterialColorType, @InnerMaterial, @OuterMaterial, @ChildItemFormulaType, @MaterialClassType,@GlassItemFormulaType,
    @SeriesMaterialName, @UseQtyFormulaType)

set	@UnitProgramCustomDetailID = scope_identity()
"
;
            #endregion

            #region Parameters

            // These three calls run on the wrappers before they are bound, so any change they make
            // is what the insert stores. The update normalizes only Description.
            Description.IsNullToEmpty();
            IsNotGenToChild.IsNullToZero();
            IsRelateProductionTask.IsNullToZero();
            // Every name added below has to match a placeholder in the SQL text above. Adding a
            // column to the statement without adding its parameter here leaves that placeholder
            // unbound.
            parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("UnitProgramCustomID", UnitProgramCustomID));
			parameters.Add(new TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID));
			parameters.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
			parameters.Add(new TSDbParameter("ItemAttrib1Formula", ItemAttrib1Formula));
			parameters.Add(new TSDbParameter("ItemAttrib2Formula", ItemAttrib2Formula));
			parameters.Add(new TSDbParameter("ItemAttrib3Formula", ItemAttrib3Formula));
			parameters.Add(new TSDbParameter("ItemAttrib4Formula", ItemAttrib4Formula));
			parameters.Add(new TSDbParameter("ItemAttrib5Formula", ItemAttrib5Formula));
			parameters.Add(new TSDbParameter("ItemAttrib6Formula", ItemAttrib6Formula));
			parameters.Add(new TSDbParameter("ChildItemQtyFormula", ChildItemQtyFormula));
			parameters.Add(new TSDbParameter("ChildItemSndQtyFormula", ChildItemSndQtyFormula));
			parameters.Add(new TSDbParameter("DoorIncisionFormula", DoorIncisionFormula));
			parameters.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
			parameters.Add(new TSDbParameter("Description", Description));
			parameters.Add(new TSDbParameter("DetailIndex", DetailIndex));
            parameters.Add(new TSDbParameter("IsNotGenToChild", IsNotGenToChild));
			parameters.Add(new TSDbParameter("InStallDirection", InStallDirection));
			parameters.Add(new TSDbParameter("IsRelateProductionTask", IsRelateProductionTask)) ;
            // The modifying user comes from args.LoginName. Callers cannot set it through an
            // argument.
            parameters.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
			parameters.Add(new TSDbParameter("MaterialColorType", MaterialColorType) );
			parameters.Add(new TSDbParameter("InnerMaterial", InnerMaterial) );
			parameters.Add(new TSDbParameter("OuterMaterial", OuterMaterial) );
			parameters.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID) );
			parameters.Add(new TSDbParameter("BOMDoorAddPriceFormula", BOMDoorAddPriceFormula) );
			parameters.Add(new TSDbParameter("ChildItemEvaluateFormula", ChildItemEvaluateFormula) );
			parameters.Add(new TSDbParameter("PurchaseWorkProcedureNCodeID", PurchaseWorkProcedureNCodeID) );
			parameters.Add(new TSDbParameter("DoorExplainFormula", DoorExplainFormula) );
			parameters.Add(new TSDbParameter("ChildItemFormulaType", ChildItemFormulaType) );
			parameters.Add(new TSDbParameter("MaterialClassType", MaterialClassType) );
            parameters.Add(new TSDbParameter("GlassItemFormulaType", GlassItemFormulaType));
            parameters.Add(new TSDbParameter("SeriesMaterialName", SeriesMaterialName));
            parameters.Add(new TSDbParameter("UseQtyFormulaType", UseQtyFormulaType));
            // This is the only parameter created with the extra true flag. It carries the value
            // that the SQL assigns from scope_identity() and that is read back after execution.
            // The value passed in is the caller's wrapper before the insert.
            parameters.Add(new TSDbParameter("UnitProgramCustomDetailID", UnitProgramCustomDetailID, true )) ;

            #endregion

            // Insert and identity capture run as one text command. If this call throws, the
            // read-back below never runs and the caller's id wrapper keeps its earlier value.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);

            // The output value is looked up by name and copied into the ref wrapper with
            // SetValueWithObject. Changing this parameter's name means changing it here, in the
            // Add call and in the SQL together.
            UnitProgramCustomDetailID.SetValueWithObject(((TSDbParameter)parameters["UnitProgramCustomDetailID"]).Value);
        }

        /// <summary>
        /// 工艺定制单明细表
        /// </summary>
        public void WPUnitProgramCustomDetail_Update(DALExecuteArgs args, t_BigID UnitProgramCustomDetailID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection, t_Status MaterialColorType, t_Desc InnerMaterial, t_Desc OuterMaterial, t_Bool IsRelateProductionTask, t_BigID WorkProcedureNCodeID, t_Formula BOMDoorAddPriceFormula, t_Formula ChildItemEvaluateFormula, t_BigID PurchaseWorkProcedureNCodeID, t_Formula DoorExplainFormula, t_Status ChildItemFormulaType, t_Status MaterialClassType, t_Status GlassItemFormulaType, t_nDesc SeriesMaterialName, t_Status UseQtyFormulaType)
        {
            // Overwrites the editable columns of one detail row, chosen by
            // UnitProgramCustomDetailID. UnitProgramCustomID and IsBackFlush are not in the SET
            // list, so the row keeps its parent and its back-flush flag.
            TSDbParameterCollection parameters;

            #region SQL
            
            // Every column is assigned directly, so a null argument stores null, except
            // IsRelateProductionTask. For that column isnull keeps the stored value when the
            // argument is null. For example, a row holding 1 stays at 1 if null is passed and
            // becomes 0 if 0 is passed. An id that matches no row updates nothing, and the
            // statement itself raises no error.
            string sql =
@"
update	dbo.WPUnitProgramCustomDetail
set	BOMDoorStructNCodeID = @BOMDoorStructNCodeID,
	ChildItemNCodeID = @ChildItemNCodeID,
	ItemAttrib1Formula = @ItemAttrib1Formula,
	ItemAttrib2Formula = @ItemAttrib2Formula,
	ItemAttrib3Formula = @ItemAttrib3Formula,
	ItemAttrib4Formula = @ItemAttrib4Formula,
	ItemAttrib5Formula = @ItemAttrib5Formula,
	ItemAttrib6Formula = @ItemAttrib6Formula,
	ChildItemQtyFormula = @ChildItemQtyFormula,
	ChildItemSndQtyFormula = @ChildItemSndQtyFormula,
	DoorIncisionFormula = @DoorIncisionFormula,
	BOMDoorFormulaType = @BOMDoorFormulaType,
	Description = @Description,
	DetailIndex = @DetailIndex,
	IsNotGenToChild = @IsNotGenToChild,
	InStallDirection = @InStallDirection,
	WorkProcedureNCodeID = @WorkProcedureNCodeID,
	BOMDoorAddPriceFormula = @BOMDoorAddPriceFormula,
	ChildItemEvaluateFormula = @ChildItemEvaluateFormula,
	PurchaseWorkProcedureNCodeID = @PurchaseWorkProcedureNCodeID,
	DoorExplainFormula = @DoorExplainFormula,
    IsRelateProductionTask = isnull(@IsRelateProductionTask, IsRelateProductionTask),
	MaterialColorType = @MaterialColorType,
	InnerMaterial = @InnerMaterial,
	OuterMaterial = @OuterMaterial,
	ChildItemFormulaType = @ChildItemFormulaType,
	ChangedBy = @ChangedBy,
	ChangeTime = getdate(),
    MaterialClassType = @MaterialClassType,
	GlassItemFormulaType = @GlassItemFormulaType,
    SeriesMaterialName = @SeriesMaterialName,
    UseQtyFormulaType = @UseQtyFormulaType
where	UnitProgramCustomDetailID = @UnitProgramCustomDetailID
";

            #endregion

            #region Parameters

            // Only Description is normalized here, unlike the insert. IsRelateProductionTask
            // reaches the SQL as it arrived, which is what lets a null value fall through to the
            // isnull that keeps the old value.
            Description.IsNullToEmpty();
            parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("UnitProgramCustomDetailID", UnitProgramCustomDetailID));
			parameters.Add(new TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID));
			parameters.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
			parameters.Add(new TSDbParameter("ItemAttrib1Formula", ItemAttrib1Formula));
			parameters.Add(new TSDbParameter("ItemAttrib2Formula", ItemAttrib2Formula));
			parameters.Add(new TSDbParameter("ItemAttrib3Formula", ItemAttrib3Formula));
			parameters.Add(new TSDbParameter("ItemAttrib4Formula", ItemAttrib4Formula));
			parameters.Add(new TSDbParameter("ItemAttrib5Formula", ItemAttrib5Formula));
			parameters.Add(new TSDbParameter("ItemAttrib6Formula", ItemAttrib6Formula));
			parameters.Add(new TSDbParameter("ChildItemQtyFormula", ChildItemQtyFormula));
			parameters.Add(new TSDbParameter("ChildItemSndQtyFormula", ChildItemSndQtyFormula));
			parameters.Add(new TSDbParameter("DoorIncisionFormula", DoorIncisionFormula));
			parameters.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
			parameters.Add(new TSDbParameter("Description", Description));
			parameters.Add(new TSDbParameter("DetailIndex", DetailIndex));
			parameters.Add(new TSDbParameter("IsNotGenToChild", IsNotGenToChild));
			parameters.Add(new TSDbParameter("InStallDirection", InStallDirection));
			parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
			parameters.Add(new TSDbParameter("IsRelateProductionTask", IsRelateProductionTask));
			// ChangedBy is refreshed from the caller's login on every update, and ChangeTime is
			// set by getdate() in the SQL.
			parameters.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
			parameters.Add(new TSDbParameter("MaterialColorType", MaterialColorType));
			parameters.Add(new TSDbParameter("InnerMaterial", InnerMaterial));
			parameters.Add(new TSDbParameter("OuterMaterial", OuterMaterial));
			parameters.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
			parameters.Add(new TSDbParameter("BOMDoorAddPriceFormula", BOMDoorAddPriceFormula));
			parameters.Add(new TSDbParameter("ChildItemEvaluateFormula", ChildItemEvaluateFormula));
			parameters.Add(new TSDbParameter("PurchaseWorkProcedureNCodeID", PurchaseWorkProcedureNCodeID));
			parameters.Add(new TSDbParameter("DoorExplainFormula", DoorExplainFormula));
			parameters.Add(new TSDbParameter("ChildItemFormulaType", ChildItemFormulaType));
			parameters.Add(new TSDbParameter("MaterialClassType", MaterialClassType));
			parameters.Add(new TSDbParameter("GlassItemFormulaType", GlassItemFormulaType));
            parameters.Add(new TSDbParameter("SeriesMaterialName", SeriesMaterialName));
            parameters.Add(new TSDbParameter("UseQtyFormulaType", UseQtyFormulaType));
            
#endregion

            // Runs the update through the same DBHelper call that the insert and delete use.
            // Nothing is read back, so callers get no count of affected rows.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
                        
        }

        /// <summary>
        /// 工艺定制单明细表
        /// </summary>
        public void WPUnitProgramCustomDetail_Delete(DALExecuteArgs args, t_BigID UnitProgramCustomDetailID)
        {
            // Removes the single row whose key is UnitProgramCustomDetailID. An id that matches
            // nothing deletes nothing and does not fail in the SQL.
            TSDbParameterCollection parameters;

            #region SQL
            
            string sql =
@"

delete	dbo.WPUnitProgramCustomDetail
where	UnitProgramCustomDetailID = @UnitProgramCustomDetailID

";

            #endregion

            #region Parameters

            parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("UnitProgramCustomDetailID", UnitProgramCustomDetailID));

            #endregion

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
        }

        /// <summary>
        /// 工艺定制单明细表
        /// </summary>
        public DataTable WPUnitProgramCustomDetail_Get(DALExecuteArgs args, t_BigID UnitProgramCustomID)
        {
            // Returns every detail row of one parent, chosen by UnitProgramCustomID and not by the
            // detail key. Each row also gets a BOMDoorStructNCodeName column taken from BDNCode.
            TSDbParameterCollection parameters;

            #region SQL
            
            // Because the join is an inner join, a detail row whose BOMDoorStructNCodeID is null
            // or has no NCodeItemID match in BDNCode is left out of the result. There is no ORDER
            // BY, so callers needing DetailIndex order must sort the table themselves.
            string sql =
@"
select d.*, n.NCodeName as BOMDoorStructNCodeName
from dbo.WPUnitProgramCustomDetail d
	inner join dbo.BDNCode n on
		n.NCodeItemID = d.BOMDoorStructNCodeID
where UnitProgramCustomID = @UnitProgramCustomID
";

            #endregion

            #region Parameters

            parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("UnitProgramCustomID", UnitProgramCustomID));

            #endregion

            // The query result is cast straight to DataTable. When no row matches, the result is a
            // table with no rows.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

        /// <summary>
        /// 工艺定制单明细表
        /// </summary>
        public void WPUnitProgramCustomDetail_Copy(DALExecuteArgs args, t_BigID oldUnitProgramCustomID, t_BigID newUnitProgramCustomID)
        {
            // Duplicates every detail row of oldUnitProgramCustomID under newUnitProgramCustomID.
            // The table generates fresh detail keys for the copies. For example, an old parent
            // with three details yields three new rows under the new parent, with the same
            // DetailIndex values and new ids.
            TSDbParameterCollection parameters;

            #region SQL
            
            // The column list is wider than the insert's. It also carries UseLocation,
            // ScrapPercent, IsBackFlush, BOMDoorUnitPrice and ChildItemEvaluatePrice over.
            // ChangedBy and ChangeTime are copied from the source rows, not set to the current
            // user and time. Running the copy twice with the same pair of ids creates the rows
            // twice, and an old parent with no details inserts nothing.
            string sql =
@"
insert  dbo.WPUnitProgramCustomDetail 
        (UnitProgramCustomID,ChildItemNCodeID,ItemAttrib1Formula,ItemAttrib2Formula,ItemAttrib3Formula,ItemAttrib4Formula,ItemAttrib5Formula,ItemAttrib6Formula,
        ChildItemQtyFormula,ChildItemSndQtyFormula,DoorIncisionFormula,BOMDoorFormulaType,Description,DetailIndex,IsNotGenToChild,InStallDirection,
        UseLocation,ScrapPercent,IsBackFlush,WorkProcedureNCodeID,BOMDoorUnitPrice,BOMDoorAddPriceFormula,ChildItemEvaluatePrice,ChildItemEvaluateFormula,
        PurchaseWorkProcedureNCodeID,DoorExplainFormula,IsRelateProductionTask,BOMDoorStructNCodeID,ChangedBy,ChangeTime,MaterialColorType,
        InnerMaterial,OuterMaterial,ChildItemFormulaType,MaterialClassType ,GlassItemFormulaType, SeriesMaterialName, UseQtyFormulaType )
select  @newUnitProgramCustomID,ChildItemNCodeID,ItemAttrib1Formula,ItemAttrib2Formula,ItemAttrib3Formula,ItemAttrib4Formula,ItemAttrib5Formula,ItemAttrib6Formula,
        ChildItemQtyFormula,ChildItemSndQtyFormula,DoorIncisionFormula,BOMDoorFormulaType,Description,DetailIndex,IsNotGenToChild,InStallDirection,
        UseLocation,ScrapPercent,IsBackFlush,WorkProcedureNCodeID,BOMDoorUnitPrice,BOMDoorAddPriceFormula,ChildItemEvaluatePrice,ChildItemEvaluateFormula,
        PurchaseWorkProcedureNCodeID,DoorExplainFormula,IsRelateProductionTask,BOMDoorStructNCodeID,ChangedBy,ChangeTime,MaterialColorType,
        InnerMaterial,OuterMaterial,ChildItemFormulaType,MaterialClassType ,GlassItemFormulaType ,SeriesMaterialName ,UseQtyFormulaType
from    WPUnitProgramCustomDetail 
where   UnitProgramCustomID = @oldUnitProgramCustomID
";
            #endregion

            #region Parameters

            // Both ids are bound separately: the old one filters the SELECT and the new one is
            // written as the parent of each copied row.
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("oldUnitProgramCustomID", oldUnitProgramCustomID));
            parameters.Add(new TSDbParameter("newUnitProgramCustomID", newUnitProgramCustomID));

            #endregion

            // The INSERT ... SELECT runs as one statement, so the copies are written together and
            // not one at a time.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
        }
        #endregion

        #region IDALWPUnitProgramCustomDetail 成员


        /// <summary>
        /// Reads only the SeriesMaterialName column for one detail row, chosen by its key.
        /// </summary>
        public DataTable WPUnitProgramCustomDetail_GetSeriesMaterialName(DALExecuteArgs args, t_BigID UnitProgramCustomDetailID)
        {
            TSDbParameterCollection parameters;

            #region SQL

            string sql =
@"
select SeriesMaterialName
from WPUnitProgramCustomDetail
where UnitProgramCustomDetailID = @UnitProgramCustomDetailID
";

            #endregion

            #region Parameters

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("UnitProgramCustomDetailID", UnitProgramCustomDetailID)); //工艺定制单单明细ID
            #endregion

            // Returns a one-column table, which is empty when no row has the given id.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

        #endregion

    }
}
