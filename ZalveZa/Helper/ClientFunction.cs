// The parameter pages' data calls (SMParamDetail_d, SMItemParam_d, frmAllParam), written from their callers:
// a view read by its view type and filter, and a stored procedure run on a table of values whose output
// parameters ("@...") come back as the first table of the DataSet. A failed call is reported through
// WinFunction.ParseDBReturn, as the pages' other calls are.
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;

namespace ZalveZa.Helper
{
    public static class ClientFunction
    {
        public static DataView GetDataView(int iViewType, string strFilter)
        {
            int errorDataBase = 0;
            enDataProxyError errorDataProxy = enDataProxyError.None;
            string errorDescription = "";
            DataView dv = WSSynCaller.GetOnePage(false, iViewType, strFilter, ref errorDataBase, ref errorDataProxy, ref errorDescription);
            WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, errorDescription);
            return dv;
        }

        public static DataView GetDataView(int iSPType, DataTable dtIN, out DataView dvResult, out DataSet dsOutParm)
        {
            DataView dvOutParm = null;
            DataSet dsResult = null;
            int errorDataBase = 0, errorRowIndex = 0;
            enDataProxyError errorDataProxy = enDataProxyError.None;
            string errorDescription = "";
            dvResult = WSSynCaller.Execute(iSPType, dtIN, "", ref dvOutParm, ref dsResult, ref errorDataBase, ref errorDataProxy, ref errorDescription, ref errorRowIndex);
            WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, errorDescription, errorRowIndex);
            dsOutParm = new DataSet();
            if (dvOutParm != null)
            {
                dsOutParm.Tables.Add(dvOutParm.Table.Copy());
            }
            return dvResult;
        }
    }
}
