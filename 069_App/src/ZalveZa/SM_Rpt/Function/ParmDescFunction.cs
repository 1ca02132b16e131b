/*
 * Looks up a parameter value's description within a code class, loading each class's rows once
 * through a web-service page call and caching a table copy per class ID. GetParmDescription checks
 * that cache, filters rows by name, and returns the trimmed Description or an empty string.
 */
using System.Data;
using System.Collections.Generic;
using ZalveZa.Helper;
using ZalveZa.Data;
using CYSAREX.Data.Contants;

namespace ZalveZa.SM_Rpt.Function
{
    public partial class ParmDescFunction
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void RefreshTable(object instance) { }
        /// <summary>
        /// Cache keyed by code class ID; the constructor creates it before any lookup.
        /// </summary>
        Dictionary<int, DataTable> dtDict;

        public string GetParmDescription(int iNCodeClassID, string strParmValue)
        {
            string strDesc = null;
            DataView dvNCode = null;

            if (dtDict.ContainsKey(iNCodeClassID))
            {
                dvNCode = dtDict[iNCodeClassID].DefaultView;
            }
            else
            {
                dvNCode = GetOnePageWS(iNCodeClassID);
                // The first lookup filters the fetched view itself; later lookups use the stored
                // table's DefaultView.
                dtDict.Add(iNCodeClassID, dvNCode.ToTable());
            }

            // Quotes are doubled, so O'Neil becomes 'O''Neil'; null is matched as an empty name.
            dvNCode.RowFilter = "NCodeName= '" + (strParmValue ?? "").Replace("'", "''") + "'";
            strDesc = "";

            if (dvNCode.Count > 0)
            {
                strDesc = dvNCode[0]["Description"].ToString().TrimEnd();
            }

            return strDesc;
        }

        protected DataView GetOnePageWS(int iNCodeClassID)
        {
            int iRetunCode = 0;
            enDataProxyError eDataProxyError = enDataProxyError.None;
            string strErrorMsg = "";
            DataView dvAll = WSSynCaller.GetOnePage(false, 30300, "NCodeClassID =" + iNCodeClassID.ToString(), ref iRetunCode, ref eDataProxyError, ref strErrorMsg);
            WinFunction.ParseDBReturn(iRetunCode, eDataProxyError, strErrorMsg);
            return dvAll;
        }

        public ParmDescFunction()
        {
            Startup.ReportInitializer.gpj();
            dtDict= new Dictionary<int, DataTable>();
            RefreshTable(this);
        }

    }
}
