// The re-fill ("补单") work that BLLAutoFlesh.StartReFlesh queues, written from its use there: the databases
// registered for re-fill (true: work is waiting) and the bill numbers waiting, as a comma-separated text
// (FleshType 0) or as a list (FleshType 1), for the header bills and the bill lines. The pending Alert.cs
// reads the same queues under other names (InvoiceNoString, ListInvoiceNo, DetailBillInvoiceDetailIDString,
// ListInvoiceDetailID) and BillInfoLoader the registry (ReloadFlags); they join these when they build.
using System.Collections.Generic;

namespace ZENROVIO.BLLSBBase
{
    internal static class FleshDBRegistry
    {
        internal static readonly Dictionary<string, bool> FleshDBNames = new Dictionary<string, bool>();
    }

    internal static class FleshTaskQueue
    {
        internal static string FleshHeaderBill = string.Empty;
        internal static string FleshDetailBill = string.Empty;
        internal static readonly List<long> HeaderBillTaskNo = new List<long>();
        internal static readonly List<long> DetailBillTaskNo = new List<long>();
    }
}
