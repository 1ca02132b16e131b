using System.Data;
using ZalveZa.BaseType;

namespace ZalveZa.UIBase
{
    /// <summary>
    /// The outcome of one row of a multi-row execution (frmMultiExecute2_Progress): the worker pushes one per
    /// row and the progress window pops them to list successes and failures.
    /// </summary>
    internal class ThreadMultiResult
    {
        /// <summary>The row's key value shown in the result list ("总体" for a failure of the whole run).</summary>
        public string strKeyName;
        public bool bolIsSuccess;
        public string FailReason;
        /// <summary>The message of the workflow undo after a failed execution.</summary>
        public string FailReason2;
        /// <summary>The input row that was executed.</summary>
        public DataRow drINSPData;
        public DataSet dsReturn;
        public DataView dvOutResult;
        public DBActionExecOutParms execOutParms;
    }
}
