// The rights service the rights dialog (UserPermission) calls and no file holds: it runs a stored procedure
// of the server's SB rights tables through WSSynCaller.Execute, as the other SB pages run theirs, and reports a
// failure through WinFunction.ParseDBReturn.
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;

namespace ZalveZa.SBBase
{
    internal static class SecAdminService
    {
        public static void Execute(int iSPType, DataTable dtIN, out DataView dvResult, out DataSet dsResult)
        {
            DataView dvOutParm = null;
            dsResult = null;
            int errorDataBase = 0;
            enDataProxyError errorDataProxy = default(enDataProxyError);
            string errorDescription = "";
            int errorRowIndex = 0;
            dvResult = WSSynCaller.Execute(iSPType, dtIN, "", ref dvOutParm, ref dsResult,
                ref errorDataBase, ref errorDataProxy, ref errorDescription, ref errorRowIndex);
            WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, errorDescription);
        }
    }
}
