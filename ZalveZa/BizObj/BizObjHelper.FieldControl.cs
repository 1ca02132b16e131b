// The field-control data of a business object (which fields a page shows, locks or hides, per NCode class and
// for the query or the edit page), asked of the server through WSSynCaller; ERPBizObjBase.GetFieldControlData keeps it.
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;

namespace ZalveZa.BizObj
{
    public partial class BizObjHelper
    {
        internal static DataView GetFieldControlData(int iBizObjID, int iNCodeClassID, bool bIsQueryPage)
        {
            int errorDataBase, errorRowIndex;
            enDataProxyError errorDataProxy;
            string errorDescription;
            DataSet answer = WSSynCaller.Call(CYSAREX.DWPUB.ServiceBase.WSParam.WSType.WS_FieldControl, WSSynCaller.CreateRequest(new object[] {
                "BizObjID", iBizObjID, "NCodeClassID", iNCodeClassID, "IsQueryPage", bIsQueryPage }),
                out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
            Helper.WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, errorDescription);
            return answer != null && answer.Tables.Contains("Result") ? answer.Tables["Result"].DefaultView : null;
        }
    }
}
