/*
 * A mixed set of data-access members covers formulas, factory series, BOM door headers and item
 * codes. It includes checks that return a bool or a single DataRow, name lookups, deletes of
 * detail rows keyed by a parent ID, and a raw insert. The contract itself imposes no call order.
 */
namespace ZENROVIO.IDALBD
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALBDUpdateFormulaFromServer
    {
        /// <summary>
        /// ExistsData takes both a table name and a filter as text and returns one DataRow, so the
        /// caller decides which table is checked.
        /// </summary>
        DataRow ExistsData(DALExecuteArgs args, t_nDesc TableName, t_nDesc Filter);
        DataRow GetFactorySeriesLevelByName(DALExecuteArgs args, t_nDesc FactorySeriesLevelName, t_ID ParentLevelID, t_ID DoorStructSeriesID);
        int GetMaxBDNCodeClassID(DALExecuteArgs args);
        DataRow GetNCodeByName(DALExecuteArgs args, t_nDesc NCode, t_nDesc NCodeName, t_ID NCodeClassID);
        DataTable GetSysobjects(DALExecuteArgs args, t_nDesc TableName);
        void MMBOMDoorHeader_DeleteDetail(DALExecuteArgs args, t_BigID ItemNCodeID);
        /// <summary>
        /// Takes a whole SQL string and returns the generated key through out, so the statement
        /// text is built entirely by the caller.
        /// </summary>
        void TableCommonInsert(DALExecuteArgs args, t_BigDesc SQLString, out t_BigID KeyID);
        void UpdateBOMDoorDetailSpec(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        void UpdateMMItemBase(DALExecuteArgs args, t_BigID NCodeItemID);
        void VerifyItemExists(DALExecuteArgs args, t_BigID NCodeItemID, t_nDesc NCodeName, out t_Bool ExistName);
        bool VerifyExistsFactorySeriesLevel(DALExecuteArgs args, t_nDesc FactorySeriesLevelName, t_BigID DoorStructSeriesID);
        /// <summary>
        /// This overload also takes a FactorySeriesID, while the next one checks the name alone.
        /// </summary>
        bool VerifyExistsFactorySeriesName(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesName);
        bool VerifyExistsFactorySeriesName(DALExecuteArgs args, t_nDesc FactorySeriesName);
        bool VerifyExistsItemNCode(DALExecuteArgs args, t_nDesc NCode, t_ID NCodeClassID);
        bool VerifyExistsNCode(DALExecuteArgs args, t_nDesc NCode, t_nDesc NCodeName);
        void WPFactorySeries_DeleteDetail(DALExecuteArgs args, t_BigID FactorySeriesID);
        void WPFormulaMoreCondition_DeleteOnly(DALExecuteArgs args, t_BigID FormulaID);
        void WPFormulaMoreVariableDetail_Detele(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID);
        void WPFormulaParmConditon_Delete(DALExecuteArgs args, t_BigID FormulaID);
        void WPFormulaSingleCondition_DeleteOnly(DALExecuteArgs args, t_BigID FormulaID);
    }
}
