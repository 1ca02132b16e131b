/*
 * Reads and writes rows of dbo.WPFactorySeriesBindDetail on SQL Server. It supports five
 * operations: insert returning the new identity, full-row update, copy of one row into a series,
 * delete by key, and a bulk delete driven by a comma-separated ID list. Each method builds a
 * TSDbParameterCollection of named parameters and runs an inline T-SQL text command through
 * DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. Insert, update and copy stamp
 * ChangedBy with the LoginName from args and ChangeTime with getdate(). Only the bulk delete
 * splices values into the SQL text, and only integers it has parsed and re-formatted itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data;

using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Holds no fields, so each method depends only on its arguments and the table contents, and
    /// calls can be made in any order.
    /// </summary>
    public class DALWPFactorySeriesBindDetail : IDALWPFactorySeriesBindDetail
    {
        /// <summary>
        /// Inserts one detail row and returns its database-generated key through the ref parameter.
        /// The incoming value of FactorySeriesBindDetailID is never stored, because the INSERT
        /// column list omits that column and the key comes from scope_identity().
        /// </summary>
        public void WPFactorySeriesBindDetail_Insert( DALExecuteArgs args, ref t_BigID FactorySeriesBindDetailID,
            t_BigID FactorySeriesID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, 
            t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, 
            t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula,
            t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection, 
            t_Status BindType, t_Formula EffectFormula, t_Status UseLocation, t_Status MaterialColorType, 
            t_nDesc InnerMaterial, t_nDesc OuterMaterial, t_Bool IsRelateProductionTask, t_Status MaterialClassType, t_Status UseQtyFormulaType,
            t_nDesc SeriesMaterialName,t_Desc ProduceRemarks,t_Bool NotMerge
            
            )
        {
            // Both calls run before the parameters are built, so the values bound below are
            // whatever these calls leave. Update makes the same two calls, so both paths treat
            // these columns alike.
            Description.IsNullToEmpty();
            MaterialColorType.IsNullToZero();

            TSDbParameterCollection dbParms = new TSDbParameterCollection();
            // This parameter carries the key back out. The SQL ends with set
            // @FactorySeriesBindDetailID = scope_identity(), which returns the identity produced
            // by this INSERT in the same scope, not one made by a trigger or another session.
            dbParms.Add(new TSDbParameter("FactorySeriesBindDetailID", FactorySeriesBindDetailID,
                true));
            dbParms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParms.Add(new TSDbParameter("BOMDoorStructNCodeID",
                BOMDoorStructNCodeID));
            dbParms.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
            dbParms.Add(new TSDbParameter("ItemAttrib1Formula", ItemAttrib1Formula));
            dbParms.Add(new TSDbParameter("ItemAttrib2Formula", ItemAttrib2Formula));
            dbParms.Add(new TSDbParameter("ItemAttrib3Formula", ItemAttrib3Formula));
            dbParms.Add(new TSDbParameter("ItemAttrib4Formula", ItemAttrib4Formula));
            dbParms.Add(new TSDbParameter("ItemAttrib5Formula", ItemAttrib5Formula));
            dbParms.Add(new TSDbParameter("ItemAttrib6Formula", ItemAttrib6Formula));
            dbParms.Add(new TSDbParameter("UseQtyFormulaType", UseQtyFormulaType));
            dbParms.Add(new TSDbParameter("ChildItemQtyFormula", ChildItemQtyFormula));
            dbParms.Add(new TSDbParameter("ChildItemSndQtyFormula", ChildItemSndQtyFormula));
            dbParms.Add(new TSDbParameter("DoorIncisionFormula", DoorIncisionFormula));
            dbParms.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
            dbParms.Add(new TSDbParameter("Description", Description));
            dbParms.Add(new TSDbParameter("DetailIndex", DetailIndex));
            dbParms.Add(new TSDbParameter("IsNotGenToChild", IsNotGenToChild));
            dbParms.Add(new TSDbParameter("InStallDirection", InStallDirection));
            // The audit user comes from the execution arguments rather than from the row values;
            // it fills ChangedBy, while ChangeTime is taken from the server clock.
            dbParms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            dbParms.Add(new TSDbParameter("BindType", BindType));
            dbParms.Add(new TSDbParameter("EffectFormula", EffectFormula));
            dbParms.Add(new TSDbParameter("UseLocation", UseLocation));
            dbParms.Add(new TSDbParameter("MaterialColorType", MaterialColorType));
            dbParms.Add(new TSDbParameter("InnerMaterial", InnerMaterial));
            dbParms.Add(new TSDbParameter("OuterMaterial", OuterMaterial));
            dbParms.Add(new TSDbParameter("IsRelateProductionTask", IsRelateProductionTask));
            dbParms.Add(new TSDbParameter("MaterialClassType", MaterialClassType));
            dbParms.Add(new TSDbParameter("SeriesMaterialName", SeriesMaterialName));
            dbParms.Add(new TSDbParameter("ProduceRemarks", ProduceRemarks));
            dbParms.Add(new TSDbParameter("NotMerge", NotMerge));

            // The VALUES list must keep the same column order as the column list. The parameters
            // are referenced by name, so the order of the Add calls above does not have to match.
            string sqlCmd =
                        @"
insert	dbo.WPFactorySeriesBindDetail
(	FactorySeriesID, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula,
    ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, UseQtyFormulaType, ChildItemQtyFormula,
    ChildItemSndQtyFormula, DoorIncisionFormula, BOMDoorFormulaType, Description, DetailIndex,
    IsNotGenToChild, InStallDirection, ChangedBy, ChangeTime, BindType, EffectFormula, UseLocation,
    MaterialColorType, InnerMaterial, OuterMaterial, IsRelateProductionTask, MaterialClassType, SeriesMaterialName,ProduceRemarks,NotMerge )
values
(	@FactorySeriesID, @BOMDoorStructNCodeID, @ChildItemNCodeID, @ItemAttrib1Formula, @ItemAttrib2Formula,
    @ItemAttrib3Formula, @ItemAttrib4Formula, @ItemAttrib5Formula, @ItemAttrib6Formula, @UseQtyFormulaType, @ChildItemQtyFormula,
    @ChildItemSndQtyFormula, @DoorIncisionFormula, @BOMDoorFormulaType, @Description, @DetailIndex,
    @IsNotGenToChild, @InStallDirection, @LoginName, getdate(), @BindType, @EffectFormula, @UseLocation,
    @MaterialColorType, @InnerMaterial, @OuterMaterial, @IsRelateProductionTask, @MaterialClassType, @SeriesMaterialName ,@ProduceRemarks,@NotMerge)

set	@FactorySeriesBindDetailID = scope_identity()
";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlCmd, dbParms, false);

            // Read only after execution, once the SQL has assigned the output value. For example,
            // if the server gives the new row 1205, the ref argument holds 1205 when the method
            // returns.
            FactorySeriesBindDetailID.SetValueWithObject(
                ((TSDbParameter)(dbParms["FactorySeriesBindDetailID"]))
                .Value);
        }

        /// <summary>
        /// Overwrites the editable columns of the row named by FactorySeriesBindDetailID with the
        /// given values, so a caller that wants to keep a column must pass its current value. An ID
        /// with no matching row updates nothing.
        /// </summary>
        public void WPFactorySeriesBindDetail_Update(DALExecuteArgs args, t_BigID FactorySeriesBindDetailID,
            t_BigID FactorySeriesID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula,
            t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula,
            t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula,
            t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection,
            t_Status BindType, t_Formula EffectFormula, t_Status UseLocation, t_Status MaterialColorType,
            t_nDesc InnerMaterial, t_nDesc OuterMaterial, t_Bool IsRelateProductionTask, t_Status MaterialClassType, t_Status UseQtyFormulaType,
            t_nDesc SeriesMaterialName, t_Desc ProduceRemarks, t_Bool NotMerge)
        {
            Description.IsNullToEmpty();
            MaterialColorType.IsNullToZero();

            TSDbParameterCollection dbParms = new TSDbParameterCollection();
            // Here the key is an ordinary input that selects the row to change, unlike Insert
            // where the same parameter receives the new key.
            dbParms.Add(new TSDbParameter("FactorySeriesBindDetailID", FactorySeriesBindDetailID));
            dbParms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParms.Add(new TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID));
            dbParms.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
            dbParms.Add(new TSDbParameter("ItemAttrib1Formula", ItemAttrib1Formula));
            dbParms.Add(new TSDbParameter("ItemAttrib2Formula", ItemAttrib2Formula));
            dbParms.Add(new TSDbParameter("ItemAttrib3Formula", ItemAttrib3Formula));
            dbParms.Add(new TSDbParameter("ItemAttrib4Formula", ItemAttrib4Formula));
            dbParms.Add(new TSDbParameter("ItemAttrib5Formula", ItemAttrib5Formula));
            dbParms.Add(new TSDbParameter("ItemAttrib6Formula", ItemAttrib6Formula));
            dbParms.Add(new TSDbParameter("UseQtyFormulaType", UseQtyFormulaType));
            dbParms.Add(new TSDbParameter("ChildItemQtyFormula", ChildItemQtyFormula));
            dbParms.Add(new TSDbParameter("ChildItemSndQtyFormula", ChildItemSndQtyFormula));
            dbParms.Add(new TSDbParameter("DoorIncisionFormula", DoorIncisionFormula));
            dbParms.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
            dbParms.Add(new TSDbParameter("Description", Description));
            dbParms.Add(new TSDbParameter("DetailIndex", DetailIndex));
            dbParms.Add(new TSDbParameter("IsNotGenToChild", IsNotGenToChild));
            dbParms.Add(new TSDbParameter("InStallDirection", InStallDirection));
            dbParms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            dbParms.Add(new TSDbParameter("BindType", BindType));
            dbParms.Add(new TSDbParameter("EffectFormula", EffectFormula));
            dbParms.Add(new TSDbParameter("UseLocation", UseLocation));
            dbParms.Add(new TSDbParameter("MaterialColorType", MaterialColorType));
            dbParms.Add(new TSDbParameter("InnerMaterial", InnerMaterial));
            dbParms.Add(new TSDbParameter("OuterMaterial", OuterMaterial));
            dbParms.Add(new TSDbParameter("IsRelateProductionTask", IsRelateProductionTask));
            dbParms.Add(new TSDbParameter("MaterialClassType", MaterialClassType));
            dbParms.Add(new TSDbParameter("SeriesMaterialName", SeriesMaterialName));
            dbParms.Add(new TSDbParameter("ProduceRemarks", ProduceRemarks));
            dbParms.Add(new TSDbParameter("NotMerge", NotMerge));

            // FactorySeriesID is not in the SET list, so a detail stays in the series it was
            // inserted or copied into. IsRelateProductionTask is the one column wrapped in isnull:
            // passing null keeps the stored value, while null for any other column writes null.
            string sqlCmd =
                @"
update	dbo.WPFactorySeriesBindDetail
set	--FactorySeriesID = @FactorySeriesID,
	BOMDoorStructNCodeID = @BOMDoorStructNCodeID,
	ChildItemNCodeID = @ChildItemNCodeID,
	ItemAttrib1Formula = @ItemAttrib1Formula,
	ItemAttrib2Formula = @ItemAttrib2Formula,
	ItemAttrib3Formula = @ItemAttrib3Formula,
	ItemAttrib4Formula = @ItemAttrib4Formula,
	ItemAttrib5Formula = @ItemAttrib5Formula,
	ItemAttrib6Formula = @ItemAttrib6Formula,
    UseQtyFormulaType = @UseQtyFormulaType,
	ChildItemQtyFormula = @ChildItemQtyFormula,
	ChildItemSndQtyFormula = @ChildItemSndQtyFormula,
	DoorIncisionFormula = @DoorIncisionFormula,
	BOMDoorFormulaType = @BOMDoorFormulaType,
	Description = @Description,
	DetailIndex = @DetailIndex,
	IsNotGenToChild = @IsNotGenToChild,
	InStallDirection = @InStallDirection,
	ChangedBy = @LoginName,
	ChangeTime = getdate(),
	BindType = @BindType,
	EffectFormula = @EffectFormula,
	UseLocation = @UseLocation,
    MaterialColorType = @MaterialColorType,
    InnerMaterial = @InnerMaterial,
    OuterMaterial = @OuterMaterial,
    IsRelateProductionTask = isnull(@IsRelateProductionTask, IsRelateProductionTask),
    MaterialClassType = @MaterialClassType,
    SeriesMaterialName = @SeriesMaterialName,
    ProduceRemarks=@ProduceRemarks,
    NotMerge=@NotMerge
where	FactorySeriesBindDetailID = @FactorySeriesBindDetailID
";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlCmd, dbParms, false);
        }

        #region +WPFactorySeriesBindDetail_Copy 复制系列绑定明细 +void WPFactorySeriesBindDetail_Copy(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesBindDetailID)
        /// <summary>
        /// 复制系列绑定明细
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID"></param>
        /// <param name="FactorySeriesBindDetailID"></param>
        public void WPFactorySeriesBindDetail_Copy(DALExecuteArgs args, t_BigID FactorySeriesID,
    t_BigID FactorySeriesBindDetailID)
        {
            // Only the source key, the target series and the audit user are bound; every other
            // value comes from the source row itself.
            TSDbParameterCollection dbParms = new TSDbParameterCollection();
            dbParms.Add(new TSDbParameter("FactorySeriesBindDetailID", FactorySeriesBindDetailID));
            dbParms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // Copies the source row into the series given by FactorySeriesID with a single INSERT
            // ... SELECT. The column list is wider than Insert's: ScrapPercent, IsBackFlush, the
            // price, evaluate and work-procedure columns and the other extra columns are carried
            // over unchanged, although Insert and Update never set them. FactorySeriesID,
            // ChangedBy and ChangeTime are the only values replaced.
            string sqlCmd =
                @"
insert	dbo.WPFactorySeriesBindDetail
(	FactorySeriesID, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula, DoorIncisionFormula, BOMDoorFormulaType, Description, DetailIndex, IsNotGenToChild, InStallDirection, ChangedBy, ChangeTime, BindType, EffectFormula, UseLocation, MaterialColorType, InnerMaterial, OuterMaterial,
    ChildItemFormulaType, ScrapPercent, IsBackFlush, WorkProcedureNCodeID, BOMDoorUnitPrice,
    BOMDoorAddPriceFormula, ChildItemEvaluatePrice, ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID,
    DoorExplainFormula, IsRelateProductionTask, SeriesMaterialName, UseQtyFormulaType, MaterialClassType, ProduceRemarks, NotMerge )
select @FactorySeriesID, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula, DoorIncisionFormula, BOMDoorFormulaType, Description, DetailIndex, IsNotGenToChild, InStallDirection, @LoginName, getdate(), BindType, EffectFormula, UseLocation, MaterialColorType, InnerMaterial, OuterMaterial,
    ChildItemFormulaType, ScrapPercent, IsBackFlush, WorkProcedureNCodeID, BOMDoorUnitPrice,
    BOMDoorAddPriceFormula, ChildItemEvaluatePrice, ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID,
    DoorExplainFormula, IsRelateProductionTask, SeriesMaterialName, UseQtyFormulaType, MaterialClassType, ProduceRemarks, NotMerge
from dbo.WPFactorySeriesBindDetail
where FactorySeriesBindDetailID = @FactorySeriesBindDetailID
";

            // An unknown source ID selects no rows and inserts none. The new row's key is not read
            // back, so a caller that needs it must query for it. Passing the source row's own
            // series creates a second, identical detail within that series.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlCmd, dbParms, true);
        }
        #endregion


        /// <summary>
        /// Removes at most the one row identified by the key; a key with no matching row deletes
        /// nothing.
        /// </summary>
        public void WPFactorySeriesBindDetail_Delete(DALExecuteArgs args, t_BigID FactorySeriesBindDetailID)
        {
            TSDbParameterCollection dbParms = new TSDbParameterCollection();
            dbParms.Add(new TSDbParameter("FactorySeriesBindDetailID", FactorySeriesBindDetailID));

            string sqlCmd =
                       @"
delete	dbo.WPFactorySeriesBindDetail
where	FactorySeriesBindDetailID = @FactorySeriesBindDetailID
";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlCmd, dbParms, false);
        }


        /// <summary>
        /// Deletes, within one series, every detail whose BOMDoorStructNCodeID matches that of any
        /// listed detail and whose BindType equals UnitOrWindow. This can remove more rows than
        /// were listed, and listed rows with a different BindType remain.
        /// </summary>
        public void WPFactorySeriesBindDetail_DeleteByFactorySeriesBindDetailIDStr(DALExecuteArgs args,
        t_BigID FactorySeriesID, t_nLongDesc FactorySeriesBindDetailIDStr, t_Status UnitOrWindow)
        {
            // Null, empty or whitespace-only input returns before any parameter is built or any
            // database work is done.
            string FactorySeriesBindDetailIDStrIn = FactorySeriesBindDetailIDStr.Value;
            if (string.IsNullOrEmpty(FactorySeriesBindDetailIDStrIn))
                return;
            if (FactorySeriesBindDetailIDStrIn.Trim() == string.Empty)
                return;

            TSDbParameterCollection dbParms = new TSDbParameterCollection();
            // UnitOrWindow is bound as a parameter and compared with BindType, so it is never
            // spliced into the SQL text.
            dbParms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParms.Add(new TSDbParameter("UnitOrWindow", UnitOrWindow));

            List<string> idList = new List<string>();
            // Each comma-separated part is trimmed of spaces and single quotes and then parsed as
            // a 64-bit integer. Parts that fail, including values beyond the long range, are
            // dropped without error. For example, " 12,'34',abc" yields 12 and 34.
            foreach (string idPart in FactorySeriesBindDetailIDStrIn.Split(','))
            {
                long id;
                // Re-formatting the parsed number with the invariant culture means only digits and
                // a possible minus sign reach the SQL text. For example, "+5" becomes "5". This is
                // why the list can be spliced in with string.Format.
                if (long.TryParse(idPart.Trim().Trim('\''), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    idList.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            // If no part parsed, the method returns instead of sending an empty IN list, which SQL
            // Server rejects as a syntax error.
            if (idList.Count == 0)
                return;

            // The subquery does not filter by series, so the listed IDs may belong to any series,
            // but only rows of @FactorySeriesID are deleted. Duplicate IDs are harmless inside IN.
            // For example, if IDs 12 and 34 point at structure codes 7 and 9, every row of the
            // series with code 7 or 9 and the given BindType is removed.
            string sqlCmd =
                        string.Format(
                        @"
delete  dbo.WPFactorySeriesBindDetail
where   FactorySeriesID = @FactorySeriesID and 
        BOMDoorStructNCodeID in (
            select BOMDoorStructNCodeID 
            from dbo.WPFactorySeriesBindDetail
            where FactorySeriesBindDetailID in ({0}))
        and BindType = @UnitOrWindow",
                        string.Join(",", idList));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlCmd, dbParms, true);
        }

    }
}
