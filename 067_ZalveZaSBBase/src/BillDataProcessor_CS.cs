/*
 * Calls a synchronous web service either to fetch one page of data or to execute a table against a
 * service, then turns the returned code, proxy error and message into a result or a failure.
 * GetOnePage passes the outcome to ParseReturn and returns null on any failure signal, while
 * Execute throws an exception carrying the text built by ParseDBReturn. Small static helpers cast
 * their object arguments to DataTable or string, so callers can pass them untyped.
 */
namespace ZalveZa.SBBase
{
    internal partial class BillDataProcessor
    {
        public static System.Data.DataView GetOnePage(int serviceId, object query)
        {
            int returnCode = 0;
            CYSAREX.Data.Contants.enDataProxyError proxyError = 0;
            string message = "";
            System.Data.DataView view = ZalveZa.Data.WSSynCaller.GetOnePage(false, serviceId, (string)query, ref returnCode, ref proxyError, ref message);
            // ParseReturn runs before the checks, so whatever it does with the outcome happens
            // even when null is returned.
            ParseReturn(returnCode, proxyError, message);
            // A nonzero code, a nonzero proxy error or a non-empty message each count as failure
            // on their own.
            if (returnCode != 0)
                return null;
            if (proxyError != 0)
                return null;
            if (!StringEquals(message, ""))
                return null;
            return view;
        }

        public static void Execute(int serviceId, object table, out System.Data.DataView view, out System.Data.DataSet dataSet)
        {
            int returnCode = 0;
            CYSAREX.Data.Contants.enDataProxyError proxyError = 0;
            string message = "";
            int affected = 0;
            System.Data.DataView resultView = null;
            string errorText = "";
            int errorCode = 0;
            SetTableName(table, "IN");
            // AcceptChanges commits every pending row edit, leaving each row in the Unchanged
            // state before the table is sent.
            AcceptChanges(table);
            dataSet = null;
            // dataSet must be definitely assigned before it can be passed by ref, hence the null
            // above.
            view = ZalveZa.Data.WSSynCaller.Execute(serviceId, (System.Data.DataTable)table, "", ref resultView, ref dataSet, ref returnCode, ref proxyError, ref message, ref affected);
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnCode, proxyError, message, affected, ref errorText, out errorCode);
            if (returnCode != 0)
                throw new System.Exception(errorText);
            if (proxyError != 0)
                throw new System.Exception(errorText);
            if (StringNotEquals(message, ""))
                throw new System.Exception(errorText);
        }

        public BillDataProcessor()
        {
            InitializeRuntime();
            at(this);
        }

        internal static void ParseReturn(int returnCode, CYSAREX.Data.Contants.enDataProxyError proxyError, object message)
        {
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnCode, proxyError, (string)message);
        }

        internal static bool StringEquals(object left, object right)
        {
            // Strings compare by value here, and a null message does not equal "", so GetOnePage
            // returns null for it.
            return (string)left == (string)right;
        }

        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        internal static void SetTableName(object table, object name)
        {
            ((System.Data.DataTable)table).TableName = (string)name;
        }

        internal static void AcceptChanges(object table)
        {
            ((System.Data.DataTable)table).AcceptChanges();
        }

        internal static bool StringNotEquals(object left, object right)
        {
            return (string)left != (string)right;
        }

        internal static void InitializeRuntime()
        {
            k.z.jtl();
        }
    }
}
