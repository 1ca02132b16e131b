// The metadata of a business object (the configuration tables _BizObj, _BizCriteria, _BizResult, _BizMaintenance ...
// that drive the generic pages), asked of the server through WSSynCaller and kept per object, table and menu while
// Settings.PageConfigCache is on. Written from its callers (ERPBizObjBase.GetConfigTable, the AM/SM pages).
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;

namespace ZalveZa.ConfigData
{
    public static class RequestBizObjData
    {
        private static readonly Dictionary<string, DataTable> s_Cache = new Dictionary<string, DataTable>();

        public static DataTable Request(int iBizObjID, string strTableName)
        {
            return Request(iBizObjID, strTableName, null);
        }

        /// <summary>The table of the object (of the menu, when one is given); null when the server answers an error.</summary>
        public static DataTable Request(int iBizObjID, string strTableName, int? iMenuID)
        {
            string key = iBizObjID + "|" + strTableName + "|" + (iMenuID.HasValue ? iMenuID.Value.ToString() : "");
            DataTable table;
            if (AppConfig.Settings.PageConfigCache && s_Cache.TryGetValue(key, out table))
                return table.Copy();
            int errorDataBase, errorRowIndex;
            enDataProxyError errorDataProxy;
            string errorDescription;
            DataSet answer = WSSynCaller.Call(CYSAREX.DWPUB.ServiceBase.WSParam.WSType.WS_BizObjConfig, WSSynCaller.CreateRequest(new object[] {
                "BizObjID", iBizObjID, "TableName", strTableName ?? "", "MenuID", iMenuID.HasValue ? iMenuID.Value : 0 }),
                out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
            if (answer == null || !answer.Tables.Contains("Result"))
                return null;
            table = answer.Tables["Result"];
            answer.Tables.Remove(table);
            table.TableName = strTableName;
            if (AppConfig.Settings.PageConfigCache)
                s_Cache[key] = table.Copy();
            return table;
        }

        /// <summary>Forgets the kept tables (after the configuration changed).</summary>
        public static void ClearCache()
        {
            s_Cache.Clear();
        }
    }
}
