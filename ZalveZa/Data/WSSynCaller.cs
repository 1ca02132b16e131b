// The client end of the client-server call. Each call packs a request DataSet: table "Parms" (one row,
// a column a parameter) plus the caller's DataTable/DataSet tables; the request goes as bytes (the
// DataSet's binary remoting form, ParamHelper, as 016's WSHelper sends DataSets as bytes: values of any serializable type travel) through Transport, and the answer
// (bytes of a DataSet) is unpacked; the kinds of request are the server's WSType numbers: table "Result" is the returned view, "OutParm" the output parameters (where the whole answer is handed on, renamed "OUT", the name the pages read).
// Transport is the seam that 016's ZalveZa.Client.ClientHelper.RequestRemoteServer fills.
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using CYSAREX.DWPUB.ServiceBase.WSParam;

namespace ZalveZa.Data
{
    /// <summary>Sends packed request bytes of one kind (wsType) and returns the answer bytes and the error values.</summary>
    public delegate byte[] WSTransport(string sessionID, int wsType, byte[] commandBytes,
        out enDataProxyError errorDataProxy, out int errorDataBase, out string errorDescription, out int errorRowIndex);

    public static class WSSynCaller
    {
        /// <summary>The transport; unset, every call fails with a proxy error.</summary>
        public static WSTransport Transport;

        public static byte[] PackDataSet(DataSet ds)
        {
            return ParamHelper.Serialize(ds);
        }

        public static DataSet UnpackDataSet(byte[] bytes)
        {
            return ParamHelper.Deserialize(bytes);
        }

        /// <summary>Builds a request: "Parms" holds the named values in one row; tables are copied in.</summary>
        public static DataSet CreateRequest(object[] namesAndValues, params DataTable[] tables)
        {
            DataSet ds = new DataSet("IN");
            DataTable parms = ds.Tables.Add("Parms");
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                object v = namesAndValues[i + 1];
                parms.Columns.Add((string)namesAndValues[i], v == null || v == DBNull.Value ? typeof(string) : v.GetType());
            }
            DataRow row = parms.NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                row[i / 2] = namesAndValues[i + 1] ?? DBNull.Value;
            parms.Rows.Add(row);
            foreach (DataTable t in tables)
            {
                if (t == null) continue;
                DataTable copy = t.Copy();
                if (string.IsNullOrEmpty(copy.TableName) || ds.Tables.Contains(copy.TableName))
                    copy.TableName = "IN" + ds.Tables.Count;
                ds.Tables.Add(copy);
            }
            return ds;
        }

        /// <summary>Sends one request; returns the answer DataSet or null (the error values say why).</summary>
        public static DataSet Call(int wsType, DataSet request, out int errorDataBase, out enDataProxyError errorDataProxy,
            out string errorDescription, out int errorRowIndex)
        {
            errorDataBase = 0;
            errorRowIndex = 0;
            WSTransport transport = Transport;
            if (transport == null)
            {
                errorDataProxy = enDataProxyError.UnKnownError;
                errorDescription = "No transport to the server is set up.";
                return null;
            }
            byte[] answer = transport(Convert.ToString(AppConfig.Settings.SessionID), wsType, PackDataSet(request),
                out errorDataProxy, out errorDataBase, out errorDescription, out errorRowIndex);
            if (answer == null || errorDataBase != 0 || errorDataProxy != enDataProxyError.None)
                return null;
            return UnpackDataSet(answer);
        }

        private static DataView Table(DataSet ds, string name)
        {
            return ds != null && ds.Tables.Contains(name) ? ds.Tables[name].DefaultView : null;
        }

        /// <summary>An answer handed on whole (dsResult): the pages read its output values (a saved record's new key ...) from the table "OUT".</summary>
        private static DataView OutTable(DataSet ds)
        {
            if (ds != null && ds.Tables.Contains("OutParm") && !ds.Tables.Contains("OUT")) ds.Tables["OutParm"].TableName = "OUT";
            return Table(ds, "OUT");
        }

        public static DataView GetOnePage(bool bTryCache, int iViewType, string strFilter,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription)
        {
            return GetOnePage(bTryCache, iViewType, "", strFilter, ref errorDataBase, ref errorDataProxy, ref errorDescription);
        }

        public static DataView GetOnePage(bool bTryCache, int iViewType, string strSelectFields, string strFilter,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription)
        {
            int row;
            DataSet ds = Call(WSType.WS_GetOnePage, CreateRequest(new object[] { "TryCache", bTryCache, "ViewType", iViewType,
                "SelectFields", strSelectFields ?? "", "Filter", strFilter ?? "" }), out errorDataBase, out errorDataProxy, out errorDescription, out row);
            return Table(ds, "Result");
        }

        public static DataView Execute(int iSPType, DataTable dtIN, string strLogMoreInfo, ref DataView dvOutParm, ref DataSet dsResult,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription, ref int errorRowIndex)
        {
            DataSet ds = Call(WSType.WS_Execute, CreateRequest(new object[] { "SPType", iSPType, "LogMoreInfo", strLogMoreInfo ?? "" }, dtIN),
                out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
            dvOutParm = OutTable(ds);
            dsResult = ds;
            return Table(ds, "Result");
        }

        public static DataView DirectQuery(string strSQL, string strLogMoreInfo,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription, ref int rowsAffected)
        {
            DataSet ds = Call(WSType.WS_DirectQuery, CreateRequest(new object[] { "SQL", strSQL, "LogMoreInfo", strLogMoreInfo ?? "" }),
                out errorDataBase, out errorDataProxy, out errorDescription, out rowsAffected);
            return Table(ds, "Result");
        }

        public static DataView DirectCall(string strSQL, string strLogMoreInfo,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription, ref int errorRowIndex)
        {
            return Table(Call(WSType.WS_DirectCall, CreateRequest(new object[] { "SQL", strSQL, "LogMoreInfo", strLogMoreInfo ?? "" }),
                out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex), "Result");
        }

        public static DataView Execute_ByUIBase(int iBizObjID, int iNCodeClassID, string strRecordLogKey, bool bNotCheck, int iSPType,
            DataTable dtIN, long lLockerID, string strLogMoreInfo, ref DataView dvOutParm, ref DataSet dsResult,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription, ref int errorRowIndex)
        {
            return ExecuteByUIBase(iBizObjID, iNCodeClassID, strRecordLogKey, strLogMoreInfo, bNotCheck, iSPType, dtIN, false, lLockerID, "", "",
                out dvOutParm, out dsResult, out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
        }

        public static DataView Execute_ByUIBase(int iBizObjID, int iNCodeClassID, string strRecordLogKey, string strLogMoreInfo, bool bNotCheck, int iSPType,
            DataTable dtIN, long lLockerID, string strProgramName, ref DataView dvOutParm, ref DataSet dsResult,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription, ref int errorRowIndex)
        {
            return ExecuteByUIBase(iBizObjID, iNCodeClassID, strRecordLogKey, strLogMoreInfo, bNotCheck, iSPType, dtIN, false, lLockerID, strProgramName, "",
                out dvOutParm, out dsResult, out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
        }

        public static DataView Execute_ByUIBase(int iBizObjID, int iNCodeClassID, string strRecordLogKey, string strLogMoreInfo, bool bNotCheck, int iSPType,
            DataTable dtIN, bool bFlag, long lLockerID, string strProgramName, ref DataView dvOutParm, ref DataSet dsResult,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription, ref int errorRowIndex)
        {
            return ExecuteByUIBase(iBizObjID, iNCodeClassID, strRecordLogKey, strLogMoreInfo, bNotCheck, iSPType, dtIN, bFlag, lLockerID, strProgramName, "",
                out dvOutParm, out dsResult, out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
        }

        /// <summary>The form ERPBizObjBase saves a record with: also names the table the server saves into.</summary>
        public static DataView Execute_ByUIBase(int iBizObjID, int iNCodeClassID, string strRecordLogKey, string strLogMoreInfo, bool bNotCheck, int iSPType,
            DataTable dtIN, bool bFlag, long lLockerID, string strProgramName, string strSaveTableName, out DataView dvOutParm, out DataSet dsResult,
            out int errorDataBase, out enDataProxyError errorDataProxy, out string errorDescription, out int errorRowIndex)
        {
            return ExecuteByUIBase(iBizObjID, iNCodeClassID, strRecordLogKey, strLogMoreInfo, bNotCheck, iSPType, dtIN, bFlag, lLockerID, strProgramName, strSaveTableName,
                out dvOutParm, out dsResult, out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
        }

        private static DataView ExecuteByUIBase(int iBizObjID, int iNCodeClassID, string strRecordLogKey, string strLogMoreInfo, bool bNotCheck, int iSPType,
            DataTable dtIN, bool bFlag, long lLockerID, string strProgramName, string strSaveTableName, out DataView dvOutParm, out DataSet dsResult,
            out int errorDataBase, out enDataProxyError errorDataProxy, out string errorDescription, out int errorRowIndex)
        {
            DataSet ds = Call(WSType.WS_ExecuteByUIBase, CreateRequest(new object[] { "BizObjID", iBizObjID, "NCodeClassID", iNCodeClassID,
                "RecordLogKey", strRecordLogKey ?? "", "LogMoreInfo", strLogMoreInfo ?? "", "NotCheck", bNotCheck, "SPType", iSPType,
                "Flag", bFlag, "LockerID", lLockerID, "ProgramName", strProgramName ?? "", "SaveTableName", strSaveTableName ?? "" }, dtIN),
                out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
            dvOutParm = OutTable(ds);
            dsResult = ds;
            return Table(ds, "Result");
        }

        /// <summary>An empty DataSet that MultiSubmit sends, one table a submitted table.</summary>
        public static DataSet CreateMultiSubmitDS()
        {
            return new DataSet("MultiSubmit");
        }

        public static DataView MultiSubmit(int iBizObjID, int iNCodeClassID, string strRecordLogKey, bool bNotCheck,
            int iSPType, DataSet dsIN, long lLockerID, string strProgramName, ref DataView dvOutParm, ref DataSet dsResult,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription, ref int errorRowIndex)
        {
            return Submit(iBizObjID, iNCodeClassID, strRecordLogKey, "", bNotCheck, iSPType, dsIN, lLockerID, strProgramName, "",
                out dvOutParm, out dsResult, out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
        }

        public static DataView MultiSubmit(int iBizObjID, int iNCodeClassID, string strRecordLogKey, string strLogMoreInfo, bool bNotCheck,
            int iSPType, DataSet dsIN, long lLockerID, string strProgramName, ref DataView dvOutParm, ref DataSet dsResult,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription, ref int errorRowIndex)
        {
            return Submit(iBizObjID, iNCodeClassID, strRecordLogKey, strLogMoreInfo, bNotCheck, iSPType, dsIN, lLockerID, strProgramName, "",
                out dvOutParm, out dsResult, out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
        }

        public static DataView MultiSubmit(int iBizObjID, int iNCodeClassID, string strRecordLogKey, string strLogMoreInfo, bool bNotCheck,
            int iSPType, DataSet dsIN, long lLockerID, string strProgramName, string strSaveTableName, out DataView dvOutParm, out DataSet dsResult,
            out int errorDataBase, out enDataProxyError errorDataProxy, out string errorDescription, out int errorRowIndex)
        {
            return Submit(iBizObjID, iNCodeClassID, strRecordLogKey, strLogMoreInfo, bNotCheck, iSPType, dsIN, lLockerID, strProgramName, strSaveTableName,
                out dvOutParm, out dsResult, out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
        }

        private static DataTable[] TablesOf(DataSet dsIN)
        {
            DataTable[] tables = new DataTable[dsIN == null ? 0 : dsIN.Tables.Count];
            for (int i = 0; i < tables.Length; i++) tables[i] = dsIN.Tables[i];
            return tables;
        }

        private static DataView Submit(int iBizObjID, int iNCodeClassID, string strRecordLogKey, string strLogMoreInfo, bool bNotCheck,
            int iSPType, DataSet dsIN, long lLockerID, string strProgramName, string strSaveTableName, out DataView dvOutParm, out DataSet dsResult,
            out int errorDataBase, out enDataProxyError errorDataProxy, out string errorDescription, out int errorRowIndex)
        {
            DataSet ds = Call(WSType.WS_MultiSubmit, CreateRequest(new object[] { "BizObjID", iBizObjID, "NCodeClassID", iNCodeClassID,
                "RecordLogKey", strRecordLogKey ?? "", "LogMoreInfo", strLogMoreInfo ?? "", "NotCheck", bNotCheck, "SPType", iSPType,
                "LockerID", lLockerID, "ProgramName", strProgramName ?? "", "SaveTableName", strSaveTableName ?? "" }, TablesOf(dsIN)),
                out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
            dvOutParm = OutTable(ds);
            dsResult = ds;
            return Table(ds, "Result");
        }

        /// <summary>Two SP types run over the multi-input DataSet in one server transaction.</summary>
        public static void MultiInputTransaction(int iBizObjID, int iNCodeClassID, string strRecordLogKey, string strLogMoreInfo, bool bNotCheck,
            int iSPType, int iSPTypeSnd, DataSet dsIN, long lLockerID, string strProgramName, string strSaveTableName, out bool bFatalError,
            out DataView dvOutParm, out DataView dvJumpMT, out DataSet dsResult, out DataView dvResult, out DataView dvResultSnd,
            out int errorDataBase, out enDataProxyError errorDataProxy, out string errorDescription, out int errorRowIndex)
        {
            DataSet ds = Call(WSType.WS_MultiInputTransaction, CreateRequest(new object[] { "BizObjID", iBizObjID, "NCodeClassID", iNCodeClassID,
                "RecordLogKey", strRecordLogKey ?? "", "LogMoreInfo", strLogMoreInfo ?? "", "NotCheck", bNotCheck, "SPType", iSPType,
                "SPTypeSnd", iSPTypeSnd, "LockerID", lLockerID, "ProgramName", strProgramName ?? "", "SaveTableName", strSaveTableName ?? "" },
                TablesOf(dsIN)), out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
            DataView outParm = OutTable(ds);
            bFatalError = ds == null || (outParm != null && outParm.Count > 0 && outParm.Table.Columns.Contains("FatalError")
                && Convert.ToBoolean(outParm[0]["FatalError"]));
            dvOutParm = outParm;
            dvJumpMT = Table(ds, "JumpMT");
            dsResult = ds;
            dvResult = Table(ds, "Result");
            dvResultSnd = Table(ds, "ResultSnd");
        }

        /// <summary>Reads one record of a business object by its key (locked for editing when asked).</summary>
        public static DataView GetRecord(int iBizObjID, int iNCodeClassID, string strRecordLogKey, int iSelectType, string strPKeyValue, bool bWithLock,
            string strProgramName, out long lLockerID, out string strLoginNameOut,
            out int errorDataBase, out enDataProxyError errorDataProxy, out string errorDescription)
        {
            int row;
            DataSet ds = Call(WSType.WS_GetRecord, CreateRequest(new object[] { "BizObjID", iBizObjID, "NCodeClassID", iNCodeClassID,
                "RecordLogKey", strRecordLogKey ?? "", "SelectType", iSelectType, "PKeyValue", strPKeyValue ?? "", "WithLock", bWithLock,
                "ProgramName", strProgramName ?? "" }), out errorDataBase, out errorDataProxy, out errorDescription, out row);
            DataView outParm = Table(ds, "OutParm");
            bool has = outParm != null && outParm.Count > 0;
            lLockerID = has && outParm.Table.Columns.Contains("LockerID") ? Convert.ToInt64(outParm[0]["LockerID"]) : 0L;
            strLoginNameOut = has && outParm.Table.Columns.Contains("LoginName") ? Convert.ToString(outParm[0]["LoginName"]) : "";
            return Table(ds, "Result");
        }

        /// <summary>Reads a business object's record by its key, showing a failed call's error.</summary>
        public static DataView GetBillByID(int iBizObjID, string strPKeyValue)
        {
            long lLockerID;
            string strLoginName, errorDescription;
            int errorDataBase;
            enDataProxyError errorDataProxy;
            DataView dv = GetRecord(iBizObjID, 0, "", 0, strPKeyValue, false, "", out lLockerID, out strLoginName,
                out errorDataBase, out errorDataProxy, out errorDescription);
            ShowProxyError(errorDataBase, errorDataProxy, errorDescription);
            return dv;
        }

        /// <summary>Grouped totals of a query (group fields with their actions, aggregate fields with their types).</summary>
        public static DataView Aggregate(int iSelectType, DataSet dsListPage, string strCriteria, DataTable dtCriteria, ref string[] orderBy,
            string strProgramName, string[] strGroupFields, byte[] bytGroupActions, string[] strAggregateFields, string[] strAggregateTypes,
            int iNCodeLayerFrom, int iNCodeLayerTo, string strNCodeIDField, string strNCodeField, string strNCodeNameField, int iNCodeClassID,
            out int errorDataBase, out enDataProxyError errorDataProxy, out string errorDescription)
        {
            int row;
            string actions = bytGroupActions == null ? "" : string.Join(",", Array.ConvertAll(bytGroupActions, b => b.ToString()));
            DataSet ds = Call(WSType.WS_Aggregate, CreateRequest(new object[] { "SelectType", iSelectType, "Criteria", strCriteria ?? "",
                "OrderBy", string.Join(",", orderBy ?? new string[0]), "ProgramName", strProgramName ?? "",
                "GroupFields", string.Join(",", strGroupFields ?? new string[0]), "GroupActions", actions,
                "AggregateFields", string.Join(",", strAggregateFields ?? new string[0]), "AggregateTypes", string.Join(",", strAggregateTypes ?? new string[0]),
                "NCodeLayerFrom", iNCodeLayerFrom, "NCodeLayerTo", iNCodeLayerTo, "NCodeIDField", strNCodeIDField ?? "",
                "NCodeField", strNCodeField ?? "", "NCodeNameField", strNCodeNameField ?? "", "NCodeClassID", iNCodeClassID },
                dtCriteria), out errorDataBase, out errorDataProxy, out errorDescription, out row);
            DataView outParm = Table(ds, "OutParm");
            if (outParm != null && outParm.Count > 0 && outParm.Table.Columns.Contains("OrderBy"))
                orderBy = Convert.ToString(outParm[0]["OrderBy"]).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return Table(ds, "Result");
        }

        /// <summary>Runs a record's accept/reject action on the server; the answer's "Result" table comes back in dtOut.</summary>
        public static void ExecuteSQL(int iBizObjID, string strPKeyValue, bool bNotCheck, string strAction, ref DataTable dtIN, ref DataTable dtOut,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription, ref int rowsAffected)
        {
            DataSet ds = Call(WSType.WS_ExecuteSQL, CreateRequest(new object[] { "BizObjID", iBizObjID, "PKeyValue", strPKeyValue ?? "",
                "NotCheck", bNotCheck, "Action", strAction ?? "" }, dtIN),
                out errorDataBase, out errorDataProxy, out errorDescription, out rowsAffected);
            DataView result = Table(ds, "Result");
            dtOut = result == null ? null : result.Table;
        }

        public static DataView GetPage(int iBizObjID, int iNCodeClassID, bool bNotCheck, bool bTryCache, int iSelectType, string strSelectFields,
            DataSet dsListPage, string strFieldsCriteria, DataTable dtCriteria, int iTopRowCount, string[] orderBy, int iRecordCountPerPage,
            int iToPageIndex, bool bFromFirstPage, bool bFromLastPage, string strProgramName, out string strPKey, out int iTotalRecordCount,
            out int errorDataBase, out enDataProxyError errorDataProxy, out string errorDescription)
        {
            int row;
            DataSet ds = Call(WSType.WS_GetPage, CreateRequest(new object[] { "BizObjID", iBizObjID, "NCodeClassID", iNCodeClassID,
                "NotCheck", bNotCheck, "TryCache", bTryCache, "SelectType", iSelectType, "SelectFields", strSelectFields ?? "",
                "FieldsCriteria", strFieldsCriteria ?? "", "TopRowCount", iTopRowCount, "OrderBy", string.Join(",", orderBy ?? new string[0]),
                "RecordCountPerPage", iRecordCountPerPage, "ToPageIndex", iToPageIndex, "FromFirstPage", bFromFirstPage,
                "FromLastPage", bFromLastPage, "ProgramName", strProgramName ?? "" }, dtCriteria),
                out errorDataBase, out errorDataProxy, out errorDescription, out row);
            DataView outParm = Table(ds, "OutParm");
            strPKey = outParm != null && outParm.Count > 0 && outParm.Table.Columns.Contains("PKey") ? Convert.ToString(outParm[0]["PKey"]) : "";
            iTotalRecordCount = outParm != null && outParm.Count > 0 && outParm.Table.Columns.Contains("TotalRecordCount") ? Convert.ToInt32(outParm[0]["TotalRecordCount"]) : 0;
            return Table(ds, "Result");
        }

        public static DataTable QueryDataTable(string strSQL, bool bShowError)
        {
            int db = 0, rows = 0;
            enDataProxyError proxy = enDataProxyError.None;
            string msg = "";
            DataView dv = DirectQuery(strSQL, "", ref db, ref proxy, ref msg, ref rows);
            if (bShowError) ShowProxyError(db, proxy, msg);
            return dv == null ? null : dv.Table;
        }

        /// <summary>True when the call succeeded.</summary>
        public static bool CheckError(int errorDataBase, enDataProxyError errorDataProxy, string errorDescription)
        {
            return errorDataBase == 0 && errorDataProxy == enDataProxyError.None;
        }

        /// <summary>Shows a failed call's error; returns true when the call succeeded.</summary>
        public static bool ShowProxyError(int errorDataBase, enDataProxyError errorDataProxy, string errorDescription)
        {
            if (CheckError(errorDataBase, errorDataProxy, errorDescription))
                return true;
            MessageBox.Show(errorDescription, errorDataProxy.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        // 063 CommonHelper.2/.6: calls by a data-provider name (CYSAREX.WebService.enDataProviderID), the
        // result check, and an item's picture read from the configured image folder.
        public static object GetData(CYSAREX.WebService.enDataProviderID eProvider, string strFilter)
        {
            int db = 0;
            enDataProxyError proxy = enDataProxyError.None;
            string msg = "";
            DataView dv = GetOnePage(false, (int)eProvider, strFilter, ref db, ref proxy, ref msg);
            ShowProxyError(db, proxy, msg);
            return dv;
        }

        public static DataView GetOnePage(bool bTryCache, CYSAREX.WebService.enDataProviderID eProvider, string strFilter,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription)
        {
            return GetOnePage(bTryCache, (int)eProvider, strFilter, ref errorDataBase, ref errorDataProxy, ref errorDescription);
        }

        public static DataView Execute(CYSAREX.WebService.enDataProviderID eProvider, DataTable dtIN, string strLogMoreInfo, ref DataView dvOutParm, ref DataSet dsResult,
            ref int errorDataBase, ref enDataProxyError errorDataProxy, ref string errorDescription, ref int errorRowIndex)
        {
            return Execute((int)eProvider, dtIN, strLogMoreInfo, ref dvOutParm, ref dsResult, ref errorDataBase, ref errorDataProxy, ref errorDescription, ref errorRowIndex);
        }

        /// <summary>Shows a failed call's error; returns true when the call succeeded.</summary>
        public static bool CheckResult(int errorDataBase, enDataProxyError errorDataProxy, string errorDescription)
        {
            return ShowProxyError(errorDataBase, errorDataProxy, errorDescription);
        }

        /// <summary>The bytes of the item's picture: the first file in strImagePath named after the item code; null when none.</summary>
        public static byte[] ReadItemImage(string strItemNCode, string strImagePath, out int iSize, out enDataProxyError errorDataProxy, out string errorDescription)
        {
            iSize = 0;
            errorDataProxy = enDataProxyError.None;
            errorDescription = "";
            if (string.IsNullOrEmpty(strItemNCode) || string.IsNullOrEmpty(strImagePath) || !Directory.Exists(strImagePath))
                return null;
            string[] files = Directory.GetFiles(strImagePath, strItemNCode + ".*");
            if (files.Length == 0)
                return null;
            byte[] bytes = File.ReadAllBytes(files[0]);
            iSize = bytes.Length;
            return bytes;
        }
    }
}
