// Members of 071's WinFunction that the cycle's files call under other names than the pieces WinFunction.2/.3/.6/.7
// declare them (those pieces come into the build with the cycle): the calculated-field run, the multi-input table
// name, the report-template rights, the plugin-right check, the list index.
using System;
using System.Collections.Generic;
using System.Data;

namespace ZalveZa.Helper
{
    public partial class WinFunction
    {
        /// <summary>The calculated columns of a grid: the grid's value/type/formula handlers take (row, grid), its
        /// setter (column, row, grid, value).</summary>
        internal static void eut(string strCauseByColFieldName, Dictionary<string, string> fields, Dictionary<string, List<string>> relateFields,
            object grid, object rowIndex, GetComputeValueHandler getValue, GetComputeTypeHandler getType,
            Action<string, object, object, object> setValue, GetFormulaHandler getFormula)
        {
            ComputeColValueForAll(strCauseByColFieldName, fields, relateFields, rowIndex, grid, getValue, getType,
                new SetComputeValueHandler(delegate(string name, object value, object row, object target) { setValue(name, row, target, value); }), getFormula);
        }

        /// <summary>The calculated fields of an edit page (no row, no grid).</summary>
        internal static void ExecuteUFCalIteratedItemFormulas(string strCauseByColFieldName, Dictionary<string, string> fields, Dictionary<string, List<string>> relateFields,
            object rowIndex, object sender, GetComputeValueHandler getValue, GetComputeTypeHandler getType, SetComputeValueHandler setValue, GetFormulaHandler getFormula)
        {
            ComputeColValueForAll(strCauseByColFieldName, fields, relateFields, rowIndex, sender, getValue, getType, setValue, getFormula);
        }

        // The multi-input table name under the names the callers use.
        public static string GetMultiInputName(int bizObjID, int spType, int iNCodeClassID, string strDPCustomTableName, enMultiInputType multiInputType) { return MakeMultiInputTableName(bizObjID, spType, iNCodeClassID, strDPCustomTableName, multiInputType); }
        public static string GetMultiInputTableName(int bizObjID, int spType, int iNCodeClassID, string strDPCustomTableName, enMultiInputType multiInputType) { return MakeMultiInputTableName(bizObjID, spType, iNCodeClassID, strDPCustomTableName, multiInputType); }
        public static string GetSpName(int bizObjID, int spType, int iNCodeClassID, string strDPCustomTableName, enMultiInputType multiInputType) { return MakeMultiInputTableName(bizObjID, spType, iNCodeClassID, strDPCustomTableName, multiInputType); }

        public static DataView GetBoolDataSource() { return GetNCodeTableBool(); }

        // Report templates: the business object's, those the login may use (query page: preview/print lists, else
        // submit/approve lists), whether one template is usable.
        public static DataTable GetReportTemplates(int iBizObjID, bool bIsQueryPage) { return ZalveZa.BizObj.BizObjHelper.GetReportTemplate(iBizObjID, bIsQueryPage); }
        public static DataTable FilterReportTemplate(DataTable dtReportTemplate, bool bForQueryHeader) { return GetTableReportRight(dtReportTemplate, bForQueryHeader); }
        public static DataTable SetReportTemplateConfig(DataTable dtReportTemplate, bool bForQueryHeader) { return GetTableReportRight(dtReportTemplate, bForQueryHeader); }
        public static bool IsReportTemplateUsable(DataTable dtReportTemplate, int iReportTemplateID, string strRightColumn) { return CheckRightReportTemplates(dtReportTemplate, iReportTemplateID, strRightColumn); }
        internal static bool CheckReportRequest(object table, int iReportTemplateID, object rightColumn) { return CheckRightReportTemplates(table, iReportTemplateID, rightColumn); }
        internal static bool evf(object table, int iReportTemplateID, object rightColumn) { return CheckRightReportTemplates(table, iReportTemplateID, rightColumn); }

        /// <summary>Changing report templates (plugins) is for the administrators' group.</summary>
        internal static bool HasPluginRight
        {
            get
            {
                bool isAdminGroup;
                string groupIDs;
                HaveSysPriv(out isAdminGroup, out groupIDs);
                return isAdminGroup;
            }
        }

        internal static void euv(long pkValue) { writeBizLog(pkValue); }
        internal static object euy() { return readRE(); }
        internal static void euz() { checkPluginRight(); }

        // Index of a text in a list (trimmed, case ignored), -1 when absent.
        public static int IndexOf(List<string> list, string key) { return findIndex(list, key); }
        public static int arrayIndexOf(List<string> list, string key) { return findIndex(list, key); }
    }
}

namespace ZalveZa.Helper
{
    public partial class WinFunction
    {
        /// <summary>Called after a grid column's prompt button type is set; the files show nothing more it does.</summary>
        private static void SetTSTextBoxConfig<T>(T ctl) where T : ZalveZa.UIControl.ITSDataGridViewCellColumn
        {
        }
    }
}
