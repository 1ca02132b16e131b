// Lost pieces of BLLBDUpdateFormulaFromServer (the series/formula update from the vendor's server data, main
// file): the data-access steps its WP and BOMDoor syncs call on IDALBDUpdateFormulaFromServer and
// IDALBDFormulaImport, which neither the interfaces nor DALBDUpdateFormulaFromServer/DALBDFormulaImport
// hold, and the helpers it calls that no file holds. Their SQL and bodies are in no file: each refuses,
// so a sync ends in its transaction's rollback with that message. Beside them, the members the pieces
// .2-.4 use under obfuscated or other names: the row insert/update that .3 holds as aqg/aqh (called
// InsertDataRow/AddData/AddTrimRowNewID and UpdateDataRow/UpdateData/UpdateTrimRowByID), the DAL
// objects (apr, aps), the UOM and UOM-group id maps (apt, apu), the code-item import of .4 (aqi).
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;

namespace ZENROVIO.BLLBD
{
    public partial class BLLBDUpdateFormulaFromServer
    {
        internal static Exception Lost(string name)
        {
            return new NotSupportedException("BLLBDUpdateFormulaFromServer: " + name + " is in no file.");
        }

        private object BLLBDUpdateFormulaFromServer_WP_WPFactorySeries(DALExecuteArgs args, DataRow drFactorySeries, t_BigID CurrentItemNCodeID, t_BigID CurrentFactorySeriesID, t_nDesc CurrentFactorySeriesName, DataRow[] ItemRows, t_DTSmall UpdateTime) { throw Lost("the series step (WP_WPFactorySeries)"); }
        private static object ConvertByStringMaxTime(object value) { throw Lost("ConvertByStringMaxTime"); }
        private static void MapColumnValue(string targetColumn, string sourceColumn, DataTable table) { throw Lost("MapColumnValue"); }
        private void InsertDataRow(DALExecuteArgs e, DataRow row, string strTableName, bool identityInsert, string varFitIDColumn, out long varFitIDValue) { aqg(e, row, strTableName, identityInsert, varFitIDColumn, out varFitIDValue); }
        private void AddData(DALExecuteArgs e, DataRow row, string strTableName, bool identityInsert, string varFitIDColumn, out long varFitIDValue) { aqg(e, row, strTableName, identityInsert, varFitIDColumn, out varFitIDValue); }
        private void AddTrimRowNewID(DALExecuteArgs e, DataRow row, string strTableName, bool identityInsert, string varFitIDColumn, out long varFitIDValue) { aqg(e, row, strTableName, identityInsert, varFitIDColumn, out varFitIDValue); }
        private void UpdateDataRow(DALExecuteArgs e, DataRow row, string strTableName, string varFitIDDescription, long varFitIDColumn) { aqh(e, row, strTableName, varFitIDDescription, varFitIDColumn); }
        private void UpdateData(DALExecuteArgs e, DataRow row, string strTableName, string varFitIDDescription, long varFitIDColumn) { aqh(e, row, strTableName, varFitIDDescription, varFitIDColumn); }
        private void UpdateTrimRowByID(DALExecuteArgs e, DataRow row, string strTableName, string varFitIDDescription, long varFitIDColumn) { aqh(e, row, strTableName, varFitIDDescription, varFitIDColumn); }

        private IDALBDUpdateFormulaFromServer apr { get { return dalUpdateFormulaFromServer; } }
        private IDALBDFormulaImport aps { get { return dalFormulaImport; } }
        private readonly Dictionary<long, long> apt = new Dictionary<long, long>();
        private readonly Dictionary<long, long> apu = new Dictionary<long, long>();
        private long aqi(DALExecuteArgs e, DataTable lv_dtBDNCode, long OrgNCodeItemID) { return AddNCodeItemRecursive(e, lv_dtBDNCode, OrgNCodeItemID); }
        private static object aqu(DataTable table) { return table; }
        private static object ara(IDALBDUpdateFormulaFromServer dal, DALExecuteArgs e, t_nDesc TableName, t_nDesc Filter) { return dal.ExistsData(e, TableName, Filter); }

        private static class DataTableHelper
        {
            internal static object get_initializeProductTemplate(DataTable table, int index) { throw Lost("DataTableHelper.get_initializeProductTemplate"); }
        }

        private static class MemBigData
        {
            internal static DataTable GetClientConfigFormulaData(DALExecuteArgs args, string serverName) { throw Lost("MemBigData.GetClientConfigFormulaData"); }
            internal static DataTable GetClientConfigFormulaView(DataTable data) { throw Lost("MemBigData.GetClientConfigFormulaView"); }
        }
    }

    /// <summary>The update steps the syncs call on the BD DAL objects (see the file's head).</summary>
    internal static class UpdateFormulaFromServerDALSteps
    {
        private static Exception Lost(string name) { return BLLBDUpdateFormulaFromServer.Lost("the DAL step " + name); }

        // The DAL's queries under the names .2 and .3 call them.
        internal static DataRow SearchData(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_nDesc TableName, t_nDesc Filter) { return dal.ExistsData(args, TableName, Filter); }
        internal static bool ExistsNCode(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_nDesc NCode, t_nDesc NCodeName) { return dal.VerifyExistsNCode(args, NCode, NCodeName); }
        internal static DataTable GetIDParam(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_nDesc TableName) { return dal.GetSysobjects(args, TableName); }

        internal static void BLLBDUpdateToBDClient_BDNCodeClass(this IDALBDFormulaImport dal, DALExecuteArgs args, long FactorySeriesID, DataTable BDNCodeClass) { throw Lost("BLLBDUpdateToBDClient_BDNCodeClass"); }

        internal static void BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesLevel(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable Levels) { throw Lost("WP_WPFactorySeriesLevel"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_ModelLevel(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, ref long ModelSysLevel) { throw Lost("WP_ModelLevel"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesBindDetail(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable BindDetail, long ModelSysLevel, ref DataRow FactorySeries) { throw Lost("WP_WPFactorySeriesBindDetail"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesParmValue(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable ParmValue, long ModelSysLevel) { throw Lost("WP_WPFactorySeriesParmValue"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesMaterial(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable Material, long ModelSysLevel, Dictionary<long, long> NCodeItemIDs, Dictionary<long, long> SeriesLevelIDs) { throw Lost("WP_WPFactorySeriesMaterial"); }
        internal static long BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesStruct(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable Struct, long ModelSysLevel) { throw Lost("WP_WPFactorySeriesStruct"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesStructDetail(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesStructID, DataTable StructDetail) { throw Lost("WP_WPFactorySeriesStructDetail"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesDefaultStruct(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable DefaultStruct) { throw Lost("WP_WPFactorySeriesDefaultStruct"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFactoryMaterialParmValue(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, Dictionary<long, long> NCodeItemIDs, Dictionary<long, long> SeriesLevelIDs, DataTable ParmValue, long ModelSysLevel) { throw Lost("WP_WPFactoryMaterialParmValue"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesUnitConfig(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable UnitConfig) { throw Lost("WP_WPFactorySeriesUnitConfig"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesForbidUnit(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable ForbidUnit) { throw Lost("WP_WPFactorySeriesForbidUnit"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesForbidCustomUnit(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable ForbidCustomUnit) { throw Lost("WP_WPFactorySeriesForbidCustomUnit"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesSpecialUnit(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable SpecialUnit) { throw Lost("WP_WPFactorySeriesSpecialUnit"); }
        internal static long BLLBDUpdateFormulaFromServer_WP_WPFactoryGlassFormula(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable GlassFormula, long ModelSysLevel) { throw Lost("WP_WPFactoryGlassFormula"); }
        internal static long BLLBDUpdateFormulaFromServer_WP_DicMMItemBaseID(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataRow Material, t_BigID CurrentItemNCodeID, DataTable MMItemBase, long ModelSysLevel) { throw Lost("WP_DicMMItemBaseID"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_MMBOMDoorHeader(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable MMBOMDoorHeader, t_BigID CurrentItemNCodeID, DataRow Material, Dictionary<long, long> NCodeItemIDs, Dictionary<long, long> SeriesLevelIDs, long ModelSysLevel) { throw Lost("WP_MMBOMDoorHeader"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_MMBOMDoorDetail(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorDetail, DataTable MMBOMDoorHeader, t_BigID CurrentItemNCodeID, Dictionary<long, long> NCodeItemIDs) { throw Lost("WP_MMBOMDoorDetail"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_MMBOMDoorDetailFormu(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorDetailFormu, Dictionary<long, long> SeriesLevelIDs) { throw Lost("WP_MMBOMDoorDetailFormu"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_MMBOMDoorHeaderParm(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorHeaderParm, DataTable MMBOMDoorHeader, t_DTSmall UpdateTime) { throw Lost("WP_MMBOMDoorHeaderParm"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_MMBOMDoorSNFormula(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorSNFormula, Dictionary<long, long> NCodeItemIDs, DataTable MMBOMDoorHeader, long MaterialID, t_BigID CurrentItemNCodeID, t_DTSmall UpdateTime) { throw Lost("WP_MMBOMDoorSNFormula"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_MMBOMDoorParmValueLimit(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable ParmValueLimit) { throw Lost("WP_MMBOMDoorParmValueLimit"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_WPFormula(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_BigID CurrentItemNCodeID, long FactorySeriesID, DataTable WPFormula) { throw Lost("BD_WPFormula"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFormulaSingleCondition(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable Formula, DataTable MMBOMDoorHeaderParm, long ModelSysLevel) { throw Lost("WP_WPFormulaSingleCondition"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFormulaMoreCondition(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, DataTable Formula, DataTable MMBOMDoorDetailFormu, long ModelSysLevel) { throw Lost("WP_WPFormulaMoreCondition"); }
        internal static void BLLBDUpdateFormulaFromServer_Common(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_BigID CurrentItemNCodeID, long FactorySeriesID, DataTable MoreVariableHeader, DataTable MoreVariableDetail, DataTable ParmConditon, DataTable Other, Dictionary<long, long> NCodeItemIDs, Dictionary<long, long> SeriesLevelIDs) { throw Lost("Common"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_BDAccessory4NCode(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataRow Material, DataTable BDAccessory4NCode, t_DTSmall UpdateTime) { throw Lost("WP_BDAccessory4NCode"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_BDAccessory4NCodeParam(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable BDAccessory4NCode, DataTable AllBDNCode, t_DTSmall UpdateTime) { throw Lost("WP_BDAccessory4NCodeParam"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_AssyPart(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataRow Material, long MaterialID, t_DTSmall UpdateTime) { throw Lost("WP_AssyPart"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_PMECore(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, long FactorySeriesID, ref long MasterGridViewID, DataTable AllMMItemBase, bool BomExist) { throw Lost("WP_PMECore"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_MMItemCategory(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMItemCategory) { throw Lost("WP_MMItemCategory"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_BDCategory(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_DTSmall UpdateTime) { throw Lost("WP_BDCategory"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_BDCategoryParam(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_DTSmall UpdateTime) { throw Lost("WP_BDCategoryParam"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_WPFormulaHide(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_DTSmall UpdateTime) { throw Lost("WP_WPFormulaHide"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_MMUOM(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMUOM) { throw Lost("WP_MMUOM"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_SynMMUOM(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args) { throw Lost("WP_SynMMUOM"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_MMUOMGroup(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMUOMGroup) { throw Lost("WP_MMUOMGroup"); }
        internal static void BLLBDUpdateFormulaFromServer_WP_SynMMUOMGroup(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args) { throw Lost("WP_SynMMUOMGroup"); }
        internal static long BLLBDUpdateFormulaFromServer_BOMDoor_AllMMItemBase(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataRow Item, DataTable MMItemBase) { throw Lost("BOMDoor_AllMMItemBase"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_MMBOMDoorHeader_MD5(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorHeader, t_DTSmall UpdateTime) { throw Lost("BD_MMBOMDoorHeader_MD5"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_MMBOMDoorDetail(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorDetail, DataTable MMBOMDoorHeader, t_BigID CurrentItemNCodeID, Dictionary<long, long> MMBOMDoorHeaderIDs) { throw Lost("BD_MMBOMDoorDetail"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_MMBOMDoorDetailFormu(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorDetailFormu, Dictionary<long, long> MMBOMDoorHeaderIDs, t_Object SeriesLevelIDs) { throw Lost("BD_MMBOMDoorDetailFormu"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_MMBOMDoorHeaderParm_MD5(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorHeaderParm, DataTable MMBOMDoorHeader, t_DTSmall UpdateTime) { throw Lost("BD_MMBOMDoorHeaderParm_MD5"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_MMBOMDoorHeaderParm(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorHeaderParm, Dictionary<long, long> MMBOMDoorHeaderIDs, t_Object SeriesLevelIDs) { throw Lost("BD_MMBOMDoorHeaderParm"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_MMBOMDoorSNFormula(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorSNFormula, DataTable MMBOMDoorHeader, long MaterialID, t_BigID CurrentItemNCodeID, t_DTSmall UpdateTime) { throw Lost("BD_MMBOMDoorSNFormula"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_BDNCodeClass(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable BDNCodeClass) { throw Lost("BD_BDNCodeClass"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_CONSPi(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_BigID CurrentFactorySeriesID, DataTable MMBOMDoorDetail) { throw Lost("BD_CONSPi"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_CONSMasterGridPiParam(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorDetail, DataTable MMBOMDoorHeaderParm, t_DTSmall UpdateTime) { throw Lost("BD_CONSMasterGridPiParam"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_BDAccessory4NCode(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable BDAccessory4NCode, t_DTSmall UpdateTime) { throw Lost("BD_BDAccessory4NCode"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_PMECore(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_Table AllMMItemBase, DataTable Other) { throw Lost("BD_PMECore"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_MMItemBase(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataRow Material, t_BigID CurrentItemNCodeID, DataTable MMItemBase, Dictionary<long, long> SeriesLevelIDs) { throw Lost("BD_MMItemBase"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_FormulaC(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorHeader) { throw Lost("BD_FormulaC"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_Formula(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_Table MMBOMDoorHeader, t_Table BDAccessory4NCode, t_DTSmall UpdateTime) { throw Lost("BD_Formula"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_FormulaSingleCondition(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable Formula) { throw Lost("BD_FormulaSingleCondition"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_FormulaMoreCondition(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable Formula) { throw Lost("BD_FormulaMoreCondition"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_SpecialFormulaMoreVariableHeader(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable Header) { throw Lost("BD_SpecialFormulaMoreVariableHeader"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_SpecialFormulaMoreVariableDetail(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable Detail) { throw Lost("BD_SpecialFormulaMoreVariableDetail"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_BDNCode(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataRow NCode, t_DTSmall UpdateTime) { throw Lost("BD_BDNCode"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_MMBOMDoorSNFormula(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable MMBOMDoorSNFormula, t_BigID CurrentItemNCodeID, t_Object SeriesLevelIDs) { throw Lost("BD_MMBOMDoorSNFormula"); }
        internal static void BLLBDUpdateFormulaFromServer_Common(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_BigID CurrentItemNCodeID, t_BigID CurrentFactorySeriesID, DataTable MoreVariableHeader, DataTable MoreVariableDetail, DataTable MMBOMDoorHeaderParm, DataTable Material, DataTable MoreCondition) { throw Lost("Common"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_WPFormula(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, t_BigID CurrentItemNCodeID, t_BigID CurrentFactorySeriesID, DataTable WPFormula) { throw Lost("BD_WPFormula"); }
        internal static void BLLBDUpdateFormulaFromServer_BD_BDAccessory4NCode(this IDALBDUpdateFormulaFromServer dal, DALExecuteArgs args, DataTable BDAccessory4NCode, DataTable Other, t_DTSmall UpdateTime) { throw Lost("BD_BDAccessory4NCode"); }
    }
}
