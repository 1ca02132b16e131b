// BizObjHelper's members under the names 071's pages call them: a bill's print limit (GetBillPrintForbid,
// ResetBillPrint) and a query's rows (ParseDataViewReturn).
using System.Data;

namespace ZalveZa.BizObj
{
    public partial class BizObjHelper
    {
        /// <summary>False when the printed bill is locked against printing again.</summary>
        public static bool IsBillPrintable(long lBDBillNo, int iBDBillClassID) { return !GetBillPrintForbid(lBDBillNo, iBDBillClassID); }
        public static void UnlockBillPrint(long lBDBillNo, int iBDBillClassID) { ResetBillPrint(lBDBillNo, iBDBillClassID); }
        internal static DataView fct(string strSQLString) { return ParseDataViewReturn(strSQLString); }
    }
}
