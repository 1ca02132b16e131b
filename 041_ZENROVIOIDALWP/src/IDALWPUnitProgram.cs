/*
 * Data-access contract for unit programs: named, typed and sequenced rows with three image
 * payloads. A separate call saves four formulas against an existing program, and several reads
 * return DataTables.
 */
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPUnitProgram
    {
        void Insert(DALExecuteArgs args, out t_BigID UnitProgramID,
            t_nDesc UnitProgramName, t_Status WPUnitProgramType, t_ID UnitProgramSeq, t_ID WPUnitType, t_Image UnitImageByte, t_Image EuropeUnitImageByte, t_Image UnitImageByte4Draw);
        void Update(DALExecuteArgs args, t_BigID UnitProgramID,
             t_nDesc UnitProgramName, t_Status WPUnitProgramType, t_ID UnitProgramSeq, t_ID WPUnitType, t_Image UnitImageByte, t_Image EuropeUnitImageByte, t_Image UnitImageByte4Draw);
        void Delete(DALExecuteArgs args, t_BigID UnitProgramID);
        /// <summary>
        /// Stores formulas apart from Insert and Update, whose parameter lists carry none of them.
        /// </summary>
        void SaveFormula(DALExecuteArgs args, t_BigID UnitProgramID, t_Formula WidthFormula, t_Formula HeightFormula, t_Formula GlassFanQtyFormula, t_Formula GauzeFanQtyFormula);
        DataTable WPUnitProgram_GetByType(DALExecuteArgs args, t_ID WPUnitType);
        DataTable WPUnitProgram_GetAll(DALExecuteArgs args);
        DataTable WPUniProgram_GetRefUnit(DALExecuteArgs args, t_nDesc ForbidUnitProgramIDStr, t_nDesc WPUnitProgramTypeStr, t_BigID DoorStructSeriesID, t_Bool IsEditMode);
        /// <summary>
        /// Filters by a condition passed as the text strCondition rather than by typed keys.
        /// </summary>
        DataTable WPUniProgram_Get(DALExecuteArgs args, t_nDesc strCondition);
    }
}
