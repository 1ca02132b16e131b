/*
 * Data-access contract for the formulas of a unit program, each row holding height, width, colour,
 * needed-quantity, cut-angle and effect formulas, plus the structure series, connection types,
 * detail index and install type.
 */
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALWP
{
    public interface IDALWPUnitFormula
    {
        /// <summary>
        /// The key is a plain input here rather than out or ref, so the caller supplies it.
        /// </summary>
        void WPUnitFormula_Insert(DALExecuteArgs args, t_BigID UnitFormulaID, t_Status UnitFormulaType, t_BigID UnitProgramID, t_ID DoorStructSeriesID, t_ID BOMDoorStructType
            , t_Formula HeightFormula, t_Formula WidthFormula, t_Formula ColorFormula, t_Formula NeedQtyFormula, t_Status HorizontalType, t_ID StartStructConnectType
            , t_ID EndStructConnectType, t_Formula CutAngleFormula, t_Formula EffectFormula, t_ID DetailIndex, t_Status InstallType);
        void WPUnitFormula_Update(DALExecuteArgs args, t_BigID UnitFormulaID, t_Status UnitFormulaType, t_BigID UnitProgramID, t_ID DoorStructSeriesID, t_ID BOMDoorStructType
            , t_Formula HeightFormula, t_Formula WidthFormula, t_Formula ColorFormula, t_Formula NeedQtyFormula, t_Status HorizontalType, t_ID StartStructConnectType
            , t_ID EndStructConnectType, t_Formula CutAngleFormula, t_Formula EffectFormula, t_ID DetailIndex, t_Status InstallType);
        /// <summary>
        /// Delete is keyed by the unit program rather than by UnitFormulaID.
        /// </summary>
        void WPUnitFormula_Delete(DALExecuteArgs args, t_BigID UnitProgramID);
        DataTable WPUnitFormula_Get(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID UnitProgramID);
    }
}
