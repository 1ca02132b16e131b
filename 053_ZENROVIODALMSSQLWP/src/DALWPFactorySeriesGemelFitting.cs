/*
 * Maintains dbo.WPFactorySeriesGemelFitting rows, each tying a factory series and a FanType to an
 * item code, an effect formula and a quantity formula. Insert, update and delete each send one
 * parameterised SQL batch through DBHelper.ExecuteNonQuery, and insert returns the new identity
 * through its ref argument. The copy method moves one FanType's fittings, plus the matching
 * settings columns on dbo.WPFactorySeries, from one series to another in a single batch. No state
 * is held between calls.
 */
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

using System.Data;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPFactorySeriesGemelFitting : IDALWPFactorySeriesGemelFitting
    {
        #region IDALWPFactorySeriesGemelFitting Members

        /// <summary>
        /// Stores the formulas and codes as given and returns the generated key in
        /// FactorySeriesGemelFittingID.
        /// </summary>
        public void WPFactorySeriesGemelFitting_Insert(DALExecuteArgs args, ref t_BigID FactorySeriesGemelFittingID, t_BigID FactorySeriesID, t_Formula EffectFormula, t_BigID ItemNCodeID, t_Formula ItemQtyFormula, t_Status FanType)
        {
            #region 参数设置
            TSDbParameterCollection parms = null;
            string sql;
            #endregion

            #region 执行语句
            if (parms == null)
                parms = new TSDbParameterCollection();

            // The key is the only parameter flagged true. Its Value is read back after execution,
            // by which point the batch has set it from scope_identity().
            parms.Add(new TSDbParameter("FactorySeriesGemelFittingID", FactorySeriesGemelFittingID, true));
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parms.Add(new TSDbParameter("EffectFormula", EffectFormula));
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parms.Add(new TSDbParameter("ItemQtyFormula", ItemQtyFormula));
            parms.Add(new TSDbParameter("FanType", FanType));

            sql = @"
insert	dbo.WPFactorySeriesGemelFitting
(	FactorySeriesID, EffectFormula, ItemNCodeID, ItemQtyFormula, FanType )
values(	@FactorySeriesID, @EffectFormula, @ItemNCodeID, @ItemQtyFormula, @FanType )

set	@FactorySeriesGemelFittingID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, false);
            #endregion

            #region 输出参数
            FactorySeriesGemelFittingID.SetValueWithObject(((TSDbParameter)parms["FactorySeriesGemelFittingID"]).Value);
            #endregion
        }

        /// <summary>
        /// Rewrites every data column for the row with this key, including FactorySeriesID and
        /// FanType, so the row can be moved to another series or fan type. A key with no match
        /// leaves the table unchanged.
        /// </summary>
        public void WPFactorySeriesGemelFitting_Update(DALExecuteArgs args, t_BigID FactorySeriesGemelFittingID, t_BigID FactorySeriesID, t_Formula EffectFormula, t_BigID ItemNCodeID, t_Formula ItemQtyFormula, t_Status FanType)
        {
            #region 参数设置
            TSDbParameterCollection parms = null;
            string sql;
            #endregion

            #region 执行语句
            if (parms == null)
                parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("FactorySeriesGemelFittingID", FactorySeriesGemelFittingID));
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parms.Add(new TSDbParameter("EffectFormula", EffectFormula));
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parms.Add(new TSDbParameter("ItemQtyFormula", ItemQtyFormula));
            parms.Add(new TSDbParameter("FanType", FanType));

            sql = @"
update	dbo.WPFactorySeriesGemelFitting
set	FactorySeriesID = @FactorySeriesID,
	EffectFormula = @EffectFormula,
	ItemNCodeID = @ItemNCodeID,
	ItemQtyFormula = @ItemQtyFormula,
	FanType = @FanType
where	FactorySeriesGemelFittingID = @FactorySeriesGemelFittingID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, false);
            #endregion
        }

        /// <summary>
        /// Deletes by key alone; a key that is not present deletes nothing.
        /// </summary>
        public void WPFactorySeriesGemelFitting_Delete(DALExecuteArgs args, t_BigID FactorySeriesGemelFittingID)
        {
            #region 参数设置
            TSDbParameterCollection parms = null;
            string sql;
            #endregion

            #region 执行语句
            if (parms == null)
                parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("FactorySeriesGemelFittingID", FactorySeriesGemelFittingID));

            sql = @"
delete	dbo.WPFactorySeriesGemelFitting
where	FactorySeriesGemelFittingID = @FactorySeriesGemelFittingID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, false);
            #endregion
        }

        /// <summary>
        /// Makes the target series FactorySeriesIDNew mirror the source series FactorySeriesID for
        /// one FanType. For example, with FanType 1 the target's UseScreenFittingSetting and
        /// DetaultUseScreenFittingSetting take the source's values. Then the target's FanType 1
        /// fittings are deleted, and copies of the source's FanType 1 fittings are inserted under
        /// new keys. Rows of other fan types on either series are left as they were.
        /// </summary>
        public void WPFactorySeriesGemelFitting_Copy(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesIDNew, t_ID FanType)
        {
            #region 参数设置
            TSDbParameterCollection parms = null;
            string sql;
            #endregion

            #region 执行语句
            if (parms == null)
                parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parms.Add(new TSDbParameter("FactorySeriesIDNew", FactorySeriesIDNew));
            parms.Add(new TSDbParameter("FanType", FanType));

            // If the source series does not exist, @@rowcount is 0 after the select and the batch
            // returns before changing anything, so the target keeps its settings and fittings. For
            // FanType 0 (glass) or 1 (screen) the matching setting pair is copied. Any other value
            // skips the settings update but still replaces the fittings. The delete runs before
            // the insert so the copied rows replace the target's old ones instead of being added
            // alongside them.
            sql = @"
declare @UseGlassFittingSetting t_Bool,
        @UseScreenFittingSetting    t_Bool,
        @DetaultUseGlassFittingSetting  t_ID,
        @DetaultUseScreenFittingSetting t_ID

select  @UseGlassFittingSetting = UseGlassFittingSetting,
        @UseScreenFittingSetting = UseScreenFittingSetting,
        @DetaultUseGlassFittingSetting = DetaultUseGlassFittingSetting,
        @DetaultUseScreenFittingSetting = DetaultUseScreenFittingSetting
from    dbo.WPFactorySeries
where   FactorySeriesID = @FactorySeriesID

if  @@rowcount = 0
    return

if  @FanType = 0 -- 玻璃扇
begin
    update  dbo.WPFactorySeries
    set UseGlassFittingSetting = @UseGlassFittingSetting,
        DetaultUseGlassFittingSetting = @DetaultUseGlassFittingSetting
    where   FactorySeriesID = @FactorySeriesIDNew
end

else if @FanType = 1 -- 纱扇
begin
    update  dbo.WPFactorySeries
    set UseScreenFittingSetting = @UseScreenFittingSetting,
        DetaultUseScreenFittingSetting = @DetaultUseScreenFittingSetting
    where   FactorySeriesID = @FactorySeriesIDNew
end
    
delete  dbo.WPFactorySeriesGemelFitting
where   FactorySeriesID = @FactorySeriesIDNew and FanType = @FanType

insert	dbo.WPFactorySeriesGemelFitting
(	FactorySeriesID, EffectFormula, ItemNCodeID, ItemQtyFormula, FanType )
select  @FactorySeriesIDNew, EffectFormula, ItemNCodeID, ItemQtyFormula, FanType 
from    dbo.WPFactorySeriesGemelFitting
where   FactorySeriesID = @FactorySeriesID and FanType = @FanType
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);
            #endregion
        }
        #endregion
    }
}
