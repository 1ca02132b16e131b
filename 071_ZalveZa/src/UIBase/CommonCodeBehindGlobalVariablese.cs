/*
 * Wraps synchronous data-service calls. GetOnePage fetches one page of rows for a command id and
 * SQL text, and ExecuteTable sends a whole DataTable for a command id. GetOnePage passes any error
 * to WinFunction.ParseDBReturn and returns null on failure. ExecuteTable builds error text the
 * same way and throws it. The small helpers take object arguments and cast them, so anything other
 * than a string or DataTable throws InvalidCastException.
 */
using System;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using System.Windows.Forms;

namespace ZalveZa.UIBase
{
    /// <summary>
    /// 替代公共转入单元中的相关错误处理函数
    /// </summary>
    internal partial class CommonCodeBehindGlobalVariablese
    {
        public static DataView GetOnePage(int iCommandId, object oSql)
        {
            int iErrorDataBase = 0;
            enDataProxyError ErrorRemoting = enDataProxyError.None;
            string sErrorText = "";
            DataView _sResultDataView = WSSynCaller.GetOnePage(false, iCommandId, (string)oSql, ref iErrorDataBase, ref ErrorRemoting, ref sErrorText);
            ReportError(iErrorDataBase, ErrorRemoting, sErrorText);
            // A null error text also counts as failure, since null does not equal the empty
            // string; any nonzero database code or proxy error likewise yields null.
            if (iErrorDataBase == 0 && ErrorRemoting == enDataProxyError.None && IsEqual(sErrorText, ""))
            {
                return _sResultDataView;
            }
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ExecuteTable(int iCommandId, object oTable, out DataView oResultView, out DataSet oResultSet)
        {
            int iErrorProc = default;
            enDataProxyError ErrorRemoting = default;
            string sErrorProc = default;
            int iErrorDataBase = default;
            DataView sResultDataView = default;
            string sErrorText = default;
            int plngRowEffected;
            // The out parameter oResultSet must be definitely assigned before it is passed by ref
            // below, so it is set to null first.
            oResultSet = null;
            iErrorProc = 0;
            ErrorRemoting = enDataProxyError.None;
            sErrorProc = "";
            iErrorDataBase = 0;
            sResultDataView = null;
            // The table is renamed to "IN" and its changes are accepted before sending.
            // AcceptChanges marks every row Unchanged and drops rows marked Deleted, so row states
            // are not carried into the call.
            SetTableName(oTable, "IN");
            AcceptTableChanges(oTable);
            sErrorText = "";
            oResultView = WSSynCaller.Execute(iCommandId, (DataTable)oTable, "", ref sResultDataView, ref oResultSet, ref iErrorProc, ref ErrorRemoting, ref sErrorProc, ref iErrorDataBase);
            WinFunction.ParseDBReturn(iErrorProc, ErrorRemoting, sErrorProc,
                iErrorDataBase, ref sErrorText, out plngRowEffected);
            // Returns only when the procedure code is 0, there is no proxy error and the procedure
            // text is empty. Otherwise it throws with the text ParseDBReturn built, so a null
            // procedure text also throws.
            if (iErrorProc == 0 && ErrorRemoting == enDataProxyError.None && !IsNotEqual(sErrorProc, ""))
            {
                return;
            }
            throw new Exception(sErrorText);
        }
        public CommonCodeBehindGlobalVariablese()
        { //公共转入单元实例化
            InitializeRuntime();
            grz(this);
        }
        internal static void ReportError(int ErrorDataBase, enDataProxyError ErrorDataProxy, object oErrorText)
        {
            WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, (string)oErrorText);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsEqual(object oLeft, object oRight)
        {
            return (string)oLeft == (string)oRight;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTableName(object oTable, object oName)
        {
            ((DataTable)oTable).TableName = (string)oName;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AcceptTableChanges(object oTable)
        {
            ((DataTable)oTable).AcceptChanges();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNotEqual(object oLeft, object oRight)
        {
            return (string)oLeft != (string)oRight;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            q.bc.lke();
        }
    }
}
