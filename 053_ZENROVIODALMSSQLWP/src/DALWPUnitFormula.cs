/*
 * Writes and reads rows of the dbo.WPUnitFormula table through DBHelper, with one method each for
 * insert, update, delete and a filtered select. Each method builds a TSDbParameterCollection whose
 * names match the @ placeholders in its SQL text, then passes both to DBHelper along with the
 * caller's DALExecuteArgs. Insert lets the database generate the row key and reads it back. Update
 * and delete locate the row by UnitFormulaID. The select returns every row that matches both a
 * program and a door structure series.
 */
using System.Data;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPUnitFormula : IDALWPUnitFormula
    {
        /// <summary>
        /// Inserts one formula row. It runs the insert and the identity lookup as one text batch,
        /// so the new key comes back in the same round trip.
        /// </summary>
        public void WPUnitFormula_Insert(DALExecuteArgs args,
            t_BigID UnitFormulaID, t_Status UnitFormulaType, t_BigID UnitProgramID, t_ID DoorStructSeriesID,
            t_ID BOMDoorStructType, t_Formula HeightFormula, t_Formula WidthFormula, t_Formula ColorFormula,
            t_Formula NeedQtyFormula, t_Status HorizontalType, t_ID StartStructConnectType, t_ID EndStructConnectType,
            t_Formula CutAngleFormula, t_Formula EffectFormula, t_ID DetailIndex, t_Status InstallType)
        {
            TSDbParameterCollection parameters;
            string sql;

            // Only the height, width and color formulas and the three type or connect values go
            // through these normalizing calls; every other argument is bound exactly as passed.
            HeightFormula.IsNullToEmpty();
            WidthFormula.IsNullToEmpty();
            ColorFormula.IsNullToEmpty();
            HorizontalType.IsNullToZero();
            StartStructConnectType.IsNullToZero();
            EndStructConnectType.IsNullToZero();
            UnitFormulaID = default(t_BigID);

            parameters = new TSDbParameterCollection();
            // This is the only parameter given the third argument true, and it is the one the
            // batch assigns with set, so its value is read back after execution.
            parameters.Add(new TSDbParameter("UnitFormulaID", UnitFormulaID, true));
            parameters.Add(new TSDbParameter("UnitFormulaType", UnitFormulaType));
            parameters.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            parameters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            parameters.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));

            parameters.Add(new TSDbParameter("HeightFormula", HeightFormula));
            parameters.Add(new TSDbParameter("WidthFormula", WidthFormula));
            parameters.Add(new TSDbParameter("ColorFormula", ColorFormula));
            parameters.Add(new TSDbParameter("NeedQtyFormula", NeedQtyFormula));

            parameters.Add(new TSDbParameter("HorizontalType", HorizontalType));
            parameters.Add(new TSDbParameter("StartStructConnectType", StartStructConnectType));
            parameters.Add(new TSDbParameter("EndStructConnectType", EndStructConnectType));
            parameters.Add(new TSDbParameter("CutAngleFormula", CutAngleFormula));
            parameters.Add(new TSDbParameter("EffectFormula", EffectFormula));
            parameters.Add(new TSDbParameter("DetailIndex", DetailIndex));
            parameters.Add(new TSDbParameter("InstallType", InstallType));

            // UnitFormulaID is left out of the column list, so the table supplies the key.
            // scope_identity() returns the identity generated by this insert in the current scope,
            // and that value is written into @UnitFormulaID.
            sql = @"
insert dbo.WPUnitFormula(UnitFormulaType,UnitProgramID,DoorStructSeriesID,BOMDoorStructType,HeightFormula,WidthFormula,ColorFormula,
NeedQtyFormula,HorizontalType,StartStructConnectType,EndStructConnectType,CutAngleFormula,EffectFormula,DetailIndex,InstallType)

values(@UnitFormulaType,@UnitProgramID,@DoorStructSeriesID,@BOMDoorStructType,@HeightFormula,@WidthFormula,@ColorFormula,
@NeedQtyFormula,@HorizontalType,@StartStructConnectType,@EndStructConnectType,@CutAngleFormula,@EffectFormula, @DetailIndex,@InstallType)
set @UnitFormulaID = scope_identity()
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
            // Copies the key that the batch wrote into the UnitFormulaID parameter back onto the
            // UnitFormulaID value.
            UnitFormulaID.SetValueWithObject(parameters["UnitFormulaID"].Value);
        }

        /// <summary>
        /// Overwrites every non-key column of the row with the given UnitFormulaID. Callers must
        /// pass the current values of any fields they do not mean to change.
        /// </summary>
        public void WPUnitFormula_Update(DALExecuteArgs args,
            t_BigID UnitFormulaID, t_Status UnitFormulaType, t_BigID UnitProgramID, t_ID DoorStructSeriesID,
            t_ID BOMDoorStructType, t_Formula HeightFormula, t_Formula WidthFormula, t_Formula ColorFormula,
            t_Formula NeedQtyFormula, t_Status HorizontalType, t_ID StartStructConnectType, t_ID EndStructConnectType,
            t_Formula CutAngleFormula, t_Formula EffectFormula, t_ID DetailIndex, t_Status InstallType)
        {
            TSDbParameterCollection parameters;
            string sql;

            // ColorFormula is the only argument normalized here; all others are bound as given.
            ColorFormula.IsNullToEmpty();

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("UnitFormulaID", UnitFormulaID));
            parameters.Add(new TSDbParameter("UnitFormulaType", UnitFormulaType));
            parameters.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            parameters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            parameters.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));

            parameters.Add(new TSDbParameter("HeightFormula", HeightFormula));
            parameters.Add(new TSDbParameter("WidthFormula", WidthFormula));
            parameters.Add(new TSDbParameter("ColorFormula", ColorFormula));
            parameters.Add(new TSDbParameter("NeedQtyFormula", NeedQtyFormula));
            parameters.Add(new TSDbParameter("HorizontalType", HorizontalType));
            parameters.Add(new TSDbParameter("StartStructConnectType", StartStructConnectType));
            parameters.Add(new TSDbParameter("EndStructConnectType", EndStructConnectType));
            parameters.Add(new TSDbParameter("CutAngleFormula", CutAngleFormula));
            parameters.Add(new TSDbParameter("EffectFormula", EffectFormula));
            parameters.Add(new TSDbParameter("DetailIndex", DetailIndex));
            parameters.Add(new TSDbParameter("InstallType", InstallType));

            // If no row has the given UnitFormulaID, the statement affects zero rows. This method
            // ignores the result of ExecuteNonQuery, so that case raises no error here.
            sql = @"
update dbo.WPUnitFormula
set
UnitFormulaType=@UnitFormulaType,
UnitProgramID=@UnitProgramID,
DoorStructSeriesID=@DoorStructSeriesID,
BOMDoorStructType=@BOMDoorStructType,
HeightFormula=@HeightFormula,
WidthFormula=@WidthFormula,
NeedQtyFormula=@NeedQtyFormula,
HorizontalType=@HorizontalType,
StartStructConnectType=@StartStructConnectType,
EndStructConnectType=@EndStructConnectType,
CutAngleFormula=@CutAngleFormula,
EffectFormula=@EffectFormula,
DetailIndex = @DetailIndex,
ColorFormula = @ColorFormula,
InstallType = @InstallType
where UnitFormulaID=@UnitFormulaID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>
        /// Removes the row whose key equals UnitFormulaID. A key with no matching row deletes
        /// nothing and is not reported.
        /// </summary>
        public void WPUnitFormula_Delete(DALExecuteArgs args, t_BigID UnitFormulaID)
        {
            TSDbParameterCollection parameters;
            string sql;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("UnitFormulaID", UnitFormulaID));

            // Parameter and placeholder names must stay identical, because the parameter is
            // matched to @UnitFormulaID by name.
            sql = "delete dbo.WPUnitFormula where UnitFormulaID=@UnitFormulaID";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        public DataTable WPUnitFormula_Get(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID UnitProgramID)
        {
            TSDbParameterCollection parameters;
            string sql;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            parameters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

            // Both filters must match, so a row with the right program but another series is not
            // returned. select * returns every column, so the DataTable's columns follow the table
            // definition.
            sql = @"
select * 
from dbo.WPUnitFormula f
where f.UnitProgramID=@UnitProgramID and 
f.DoorStructSeriesID = @DoorStructSeriesID";

            // The cast throws InvalidCastException if ExecuteQueryUnCommitted returns anything
            // other than a DataTable.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }
    }
}
