/*
 * Reads and writes glass formula rows in dbo.WPFactoryGlassFormula, and sets the glass flags on
 * dbo.WPFactorySeries. Each method follows the same three steps: it builds a
 * TSDbParameterCollection whose names match the @ placeholders in its SQL text, sets the statement
 * text, and hands both, with the caller's DALExecuteArgs, to DBHelper.ExecuteNonQuery. The class
 * has no fields, so a call depends only on its arguments. Insert sends the table-generated key
 * back through an out parameter. Update and Delete find their row by that key, and
 * WPFactorySeries_UpdateGlassSet finds its row by FactorySeriesID.
 */
using System.Data;
using System.Runtime.CompilerServices;

using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

// 工厂材料玻璃配方表 
namespace ZENROVIO.DALMSSQLWP {
    /// <summary>
    /// Implements IDALWPFactoryGlassFormula with plain SQL text run as CommandType.Text, not stored
    /// procedures, so the column names in each statement must match the live table.
    /// </summary>
    public class DALWPFactoryGlassFormula : IDALWPFactoryGlassFormula {
        // 在玻璃配方中，新增成型玻璃配方 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, out t_BigID FactoryGlassFormulaID, t_BigID FactorySeriesID, t_Status GlassFormulaType, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemSndQtyFormula, t_ID ChildItemFormulaType, t_Float ScrapPercent, t_Bool IsBackFlush, t_BigID WorkProcedureNCodeID, t_Price BOMDoorUnitPrice, t_Formula BOMDoorAddPriceFormula, t_Price ChildItemEvaluatePrice, t_Formula ChildItemEvaluateFormula, t_BigID PurchaseWorkProcedureNCodeID, t_Formula DoorExplainFormula, t_Bool IsRelateProductionTask, t_Status IsNotGenToChild, t_Formula DoorIncisionFormula, t_Formula PurchaseWorkProcedureFormula) 
        { 
            // C# requires an out parameter to be assigned before the method returns, so an empty
            // t_BigID is created first and then registered as the parameter that the SQL writes
            // the new key into.
            FactoryGlassFormulaID = new t_BigID(); 
            TSDbParameterCollection pms = new TSDbParameterCollection(); 
            // The third argument, true, appears only on this parameter, the one the SQL assigns
            // rather than reads. The column list below leaves out FactoryGlassFormulaID, so the
            // table generates the key and the caller cannot choose it.
            pms.Add(new TSDbParameter("FactoryGlassFormulaID", FactoryGlassFormulaID, true));
            // Every name added here must equal a placeholder in the statement without its @. A
            // renamed or missing entry makes the SQL reference an undeclared variable and the
            // command fails.
            pms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID)); 
            pms.Add(new TSDbParameter("GlassFormulaType", GlassFormulaType)); 
            pms.Add(new TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID)); 
            pms.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID)); 
            pms.Add(new TSDbParameter("ItemAttrib1Formula", ItemAttrib1Formula)); 
            pms.Add(new TSDbParameter("ItemAttrib2Formula", ItemAttrib2Formula)); 
            pms.Add(new TSDbParameter("ItemAttrib3Formula", ItemAttrib3Formula)); 
            pms.Add(new TSDbParameter("ItemAttrib4Formula", ItemAttrib4Formula)); 
            pms.Add(new TSDbParameter("ItemAttrib5Formula", ItemAttrib5Formula)); 
            pms.Add(new TSDbParameter("ItemAttrib6Formula", ItemAttrib6Formula)); 
            pms.Add(new TSDbParameter("ChildItemSndQtyFormula", ChildItemSndQtyFormula)); 
            pms.Add(new TSDbParameter("ChildItemFormulaType", ChildItemFormulaType)); 
            pms.Add(new TSDbParameter("ScrapPercent", ScrapPercent)); 
            pms.Add(new TSDbParameter("IsBackFlush", IsBackFlush)); 
            pms.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID)); 
            pms.Add(new TSDbParameter("BOMDoorUnitPrice", BOMDoorUnitPrice)); 
            pms.Add(new TSDbParameter("BOMDoorAddPriceFormula", BOMDoorAddPriceFormula)); 
            pms.Add(new TSDbParameter("ChildItemEvaluatePrice", ChildItemEvaluatePrice)); 
            pms.Add(new TSDbParameter("ChildItemEvaluateFormula", ChildItemEvaluateFormula)); 
            pms.Add(new TSDbParameter("PurchaseWorkProcedureNCodeID", PurchaseWorkProcedureNCodeID)); 
            pms.Add(new TSDbParameter("DoorExplainFormula", DoorExplainFormula)); 
            pms.Add(new TSDbParameter("IsRelateProductionTask", IsRelateProductionTask)); 
            pms.Add(new TSDbParameter("IsNotGenToChild", IsNotGenToChild)); 
            pms.Add(new TSDbParameter("DoorIncisionFormula", DoorIncisionFormula)); 
            pms.Add(new TSDbParameter("PurchaseWorkProcedureFormula", PurchaseWorkProcedureFormula)); 
            // The insert and the identity read are one batch. scope_identity() returns the
            // identity from the last insert in the same scope, so rows that triggers add to other
            // tables do not change the key returned.
            string sql = @"
insert	dbo.WPFactoryGlassFormula
(	FactorySeriesID, GlassFormulaType, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, 
ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemSndQtyFormula, ChildItemFormulaType, ScrapPercent, IsBackFlush, 
WorkProcedureNCodeID, BOMDoorUnitPrice, BOMDoorAddPriceFormula, ChildItemEvaluatePrice, ChildItemEvaluateFormula, 
PurchaseWorkProcedureNCodeID, DoorExplainFormula, IsRelateProductionTask, IsNotGenToChild,DoorIncisionFormula, PurchaseWorkProcedureFormula )
values(	@FactorySeriesID, @GlassFormulaType, @BOMDoorStructNCodeID, @ChildItemNCodeID, @ItemAttrib1Formula, @ItemAttrib2Formula, @ItemAttrib3Formula, 
@ItemAttrib4Formula, @ItemAttrib5Formula, @ItemAttrib6Formula, @ChildItemSndQtyFormula, @ChildItemFormulaType, @ScrapPercent, 
@IsBackFlush, @WorkProcedureNCodeID, @BOMDoorUnitPrice, @BOMDoorAddPriceFormula, @ChildItemEvaluatePrice, @ChildItemEvaluateFormula, 
@PurchaseWorkProcedureNCodeID, @DoorExplainFormula, @IsRelateProductionTask, @IsNotGenToChild,@DoorIncisionFormula, @PurchaseWorkProcedureFormula )

set	@FactoryGlassFormulaID = scope_identity()

";
            // Only the out parameter reports a result. The affected-row count is not returned from
            // this method.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, pms, false);
        } 
        // 在玻璃配方中，修改成型玻璃配方 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID FactoryGlassFormulaID, t_BigID FactorySeriesID, t_Status GlassFormulaType, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemSndQtyFormula, t_ID ChildItemFormulaType, t_Float ScrapPercent, t_Bool IsBackFlush, t_BigID WorkProcedureNCodeID, t_Price BOMDoorUnitPrice, t_Formula BOMDoorAddPriceFormula, t_Price ChildItemEvaluatePrice, t_Formula ChildItemEvaluateFormula, t_BigID PurchaseWorkProcedureNCodeID, t_Formula DoorExplainFormula, t_Bool IsRelateProductionTask, t_Status IsNotGenToChild, t_Formula DoorIncisionFormula, t_Formula PurchaseWorkProcedureFormula) 
        { 
            // Here FactoryGlassFormulaID is an ordinary input, unlike in Insert, because it only
            // selects the row to change.
            TSDbParameterCollection pms = new TSDbParameterCollection(); 
            pms.Add(new TSDbParameter("FactoryGlassFormulaID", FactoryGlassFormulaID));
            pms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID)); 
            pms.Add(new TSDbParameter("GlassFormulaType", GlassFormulaType)); 
            pms.Add(new TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID)); 
            pms.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID)); 
            pms.Add(new TSDbParameter("ItemAttrib1Formula", ItemAttrib1Formula)); 
            pms.Add(new TSDbParameter("ItemAttrib2Formula", ItemAttrib2Formula)); 
            pms.Add(new TSDbParameter("ItemAttrib3Formula", ItemAttrib3Formula)); 
            pms.Add(new TSDbParameter("ItemAttrib4Formula", ItemAttrib4Formula)); 
            pms.Add(new TSDbParameter("ItemAttrib5Formula", ItemAttrib5Formula)); 
            pms.Add(new TSDbParameter("ItemAttrib6Formula", ItemAttrib6Formula)); 
            pms.Add(new TSDbParameter("ChildItemSndQtyFormula", ChildItemSndQtyFormula)); 
            pms.Add(new TSDbParameter("ChildItemFormulaType", ChildItemFormulaType)); 
            pms.Add(new TSDbParameter("ScrapPercent", ScrapPercent)); 
            pms.Add(new TSDbParameter("IsBackFlush", IsBackFlush)); 
            pms.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID)); 
            pms.Add(new TSDbParameter("BOMDoorUnitPrice", BOMDoorUnitPrice)); 
            pms.Add(new TSDbParameter("BOMDoorAddPriceFormula", BOMDoorAddPriceFormula)); 
            pms.Add(new TSDbParameter("ChildItemEvaluatePrice", ChildItemEvaluatePrice)); 
            pms.Add(new TSDbParameter("ChildItemEvaluateFormula", ChildItemEvaluateFormula)); 
            pms.Add(new TSDbParameter("PurchaseWorkProcedureNCodeID", PurchaseWorkProcedureNCodeID)); 
            pms.Add(new TSDbParameter("DoorExplainFormula", DoorExplainFormula)); 
            pms.Add(new TSDbParameter("IsRelateProductionTask", IsRelateProductionTask)); 
            pms.Add(new TSDbParameter("IsNotGenToChild", IsNotGenToChild)); 
            pms.Add(new TSDbParameter("DoorIncisionFormula", DoorIncisionFormula)); 
            pms.Add(new TSDbParameter("PurchaseWorkProcedureFormula", PurchaseWorkProcedureFormula)); 
            // Every data column is overwritten, so a caller who changes one field must still pass
            // the current values of all the others, or they are replaced. FactoryGlassFormulaID is
            // not in the set list, so the key never changes.
            string sql = @"
update	dbo.WPFactoryGlassFormula
set	FactorySeriesID = @FactorySeriesID,
	GlassFormulaType = @GlassFormulaType,
	BOMDoorStructNCodeID = @BOMDoorStructNCodeID,
	ChildItemNCodeID = @ChildItemNCodeID,
	ItemAttrib1Formula = @ItemAttrib1Formula,
	ItemAttrib2Formula = @ItemAttrib2Formula,
	ItemAttrib3Formula = @ItemAttrib3Formula,
	ItemAttrib4Formula = @ItemAttrib4Formula,
	ItemAttrib5Formula = @ItemAttrib5Formula,
	ItemAttrib6Formula = @ItemAttrib6Formula,
	ChildItemSndQtyFormula = @ChildItemSndQtyFormula,
	ChildItemFormulaType = @ChildItemFormulaType,
	ScrapPercent = @ScrapPercent,
	IsBackFlush = @IsBackFlush,
	WorkProcedureNCodeID = @WorkProcedureNCodeID,
	BOMDoorUnitPrice = @BOMDoorUnitPrice,
	BOMDoorAddPriceFormula = @BOMDoorAddPriceFormula,
	ChildItemEvaluatePrice = @ChildItemEvaluatePrice,
	ChildItemEvaluateFormula = @ChildItemEvaluateFormula,
	PurchaseWorkProcedureNCodeID = @PurchaseWorkProcedureNCodeID,
	DoorExplainFormula = @DoorExplainFormula,
	IsRelateProductionTask = @IsRelateProductionTask,
	IsNotGenToChild = @IsNotGenToChild,
    DoorIncisionFormula = @DoorIncisionFormula,
    PurchaseWorkProcedureFormula = @PurchaseWorkProcedureFormula
where	FactoryGlassFormulaID = @FactoryGlassFormulaID
";
            // If no row has the given ID, the update affects zero rows. This method returns
            // nothing, so the caller gets no sign that the ID was missing.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, pms, false);
        } 
        // 在玻璃配方中，删除成型玻璃配方 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID FactoryGlassFormulaID) 
        { 
            // Only the key is bound, so the delete depends on nothing else about the row's
            // contents.
            TSDbParameterCollection pms = new TSDbParameterCollection(); 

            pms.Add(new TSDbParameter("FactoryGlassFormulaID", FactoryGlassFormulaID));
            // The row is removed outright. An ID with no matching row deletes nothing, and nothing
            // here reports that.
            string sql = @"
delete	dbo.WPFactoryGlassFormula
where	FactoryGlassFormulaID = @FactoryGlassFormulaID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, pms, false);
        }
        // 修改工厂系列的玻璃设置 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateGlassSet(DALExecuteArgs args, t_BigID FactorySeriesID, t_Bool IsUseGlassSet, t_Bool IsUseSingleGlass, t_Bool IsUseDoubleGlass, t_Bool IsMergeDoubleGlass) 
        { 
            // Each of the four flags passes through IsNullToZero before it is bound, so whatever
            // normalization that call does is applied to the values sent to the database.
            // FactorySeriesID is not passed through it, because it only selects the row.
            IsUseGlassSet.IsNullToZero();
            IsUseSingleGlass.IsNullToZero();
            IsUseDoubleGlass.IsNullToZero();
            IsMergeDoubleGlass.IsNullToZero();
            // FactorySeriesID here names the same series that Insert and Update store in the
            // formula rows.
            TSDbParameterCollection pms = new TSDbParameterCollection(); 
            pms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID)); 
            pms.Add(new TSDbParameter("IsUseGlassSet", IsUseGlassSet)); 
            pms.Add(new TSDbParameter("IsUseSingleGlass", IsUseSingleGlass)); 
            pms.Add(new TSDbParameter("IsUseDoubleGlass", IsUseDoubleGlass)); 
            pms.Add(new TSDbParameter("IsMergeDoubleGlass", IsMergeDoubleGlass));
            // This statement targets the series table, not the formula table, and writes only
            // these four glass-setting columns; the series' other columns stay as they were. Like
            // Update, it writes all four at once, so the caller must pass every flag it wants
            // kept.
            string sql = @"
update	dbo.WPFactorySeries
set	IsUseGlassSet = @IsUseGlassSet,
	IsUseSingleGlass = @IsUseSingleGlass,
	IsUseDoubleGlass = @IsUseDoubleGlass,
	IsMergeDoubleGlass =  @IsMergeDoubleGlass
where	FactorySeriesID = @FactorySeriesID
";
            // Uses the same call as the other methods with the same final argument. A
            // FactorySeriesID with no matching row updates nothing and raises nothing here.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, pms, false);
        }
    }
}
