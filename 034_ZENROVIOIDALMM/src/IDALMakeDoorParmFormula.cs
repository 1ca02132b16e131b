/*
 * Declares operations on door BOM parameters and formulas, mostly keyed by a BOMDoorHeaderID. They
 * read headers, parameters, values and formulas as DataTables, build SQL text as strings, and
 * create or drop stored procedures from that text. GetSPHeader is the only member that takes no
 * DALExecuteArgs.
 */
using System;
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    public interface IDALMakeDoorParmFormula
    {
        void MakeDoorParmFormula(DALExecuteArgs args,t_BigID BOMDoorHeaderID,t_Bool IsGenByBOMDoor);
        DataTable GetAllParm(DALExecuteArgs args);
        DataTable GetMMBOMDoorParmValueByID(DALExecuteArgs args,t_BigID BOMDoorHeaderID);
        DataTable GetMMBOMDoorHeaderByID(DALExecuteArgs args,t_BigID BOMDoorHeaderID);
        string GetParmValueSQL(DALExecuteArgs args, string BOMParmName, Int64 ID, int iIndex);
        DataTable GetMMBOMDoorFormula(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID);
        string GetParmSetValueAllSQL(DALExecuteArgs args, Int64 iBOMDoorParmID, string strBOMParmCode, int iIndex);
        /// <summary>
        /// Takes a plain Boolean and a nullable Int64, where MakeDoorParmFormula takes a t_Bool and
        /// a t_BigID for the matching values.
        /// </summary>
        string GetSPHeader(Boolean mbIsGenByBOMDoor, Nullable<Int64> lBOMDoorHeaderID);
        void CreateSP(DALExecuteArgs args, string strSPValue);
        /// <summary>
        /// The header ID is passed as a string here, not as the t_BigID used elsewhere.
        /// </summary>
        void DropSP(DALExecuteArgs args, string strSPName, string strBOMDoorHeaderID);
        DataTable GetParmFormula(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_BigID CurrentBOMDoorParmID);
        DataTable GetFormulaValue(DALExecuteArgs args,string strSQL);
    }
}
