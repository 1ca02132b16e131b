/*
 * Holds one assembly's cached PMC tables together with the version numbers they were loaded at,
 * for the synchronizer to compare.
 */
using System.Data;

namespace ZENROVIO.BLLIM.PMC
{
    public class PMCManager
    {
        #region 变量公共属性
        internal long StockVersion;
        internal long PurchaseVersion;
        internal long SmBillVersion;
        internal DataTable StockTable;
        internal DataTable ItemTable;
        internal DataTable ChildTable;
        internal DataTable PurchaseTable;
        #endregion
    }
}
