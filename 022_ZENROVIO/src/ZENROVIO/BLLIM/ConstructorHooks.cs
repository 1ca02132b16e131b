// Construction hooks the IM business objects call first in their constructors; their bodies are in no
// file, so they do nothing here.
namespace Bootstrap
{
    internal static class Initializer
    {
        internal static void Warmup() { }
    }
}

namespace ZENROVIO.BLLIM
{
    internal static class BLLConfigCommon
    {
        internal static void InitializeFactoryGeneral(object instance) { }
    }
}

namespace c
{
    using System;
    using ZENROVIO.BLLIM.PMC;

    /// <summary>
    /// The PMC loader PmcSynchronizer reads an account database's PMC tables through (the version row, the
    /// barcode/stock-adjust/sales-import tables by number, the child rules, the purchase table). Its queries
    /// are in no file: every load refuses, which the synchronizer's own error handling meets.
    /// </summary>
    internal static class TableLoader
    {
        private static object Refuse() { throw new NotSupportedException("The PMC loader's queries are in no file."); }

        internal static object FetchTable(DBInfo di) { return Refuse(); }
        internal static object LoadDataTable(DBInfo di, int table) { return Refuse(); }
        internal static object LoadChildTable(DBInfo di) { return Refuse(); }
        internal static object LoadSecondaryTable(DBInfo di) { return Refuse(); }
    }
}
