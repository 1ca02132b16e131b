// Event data of one record's result in a multi-record execution (frmMultiExecute2_Progress): whether it
// succeeded, its messages and output, and whether the progress form lists it. Written from its callers.
using System;
using System.Data;
using ZalveZa.BaseType;

namespace ZalveZa.UIBase
{
    public class GetMultiExecuteReturnDataEventArgs : EventArgs
    {
        public GetMultiExecuteReturnDataEventArgs(string returnMessage, DataView dvOutResult, bool isError, bool isSuccess, DataSet dsReturn, DataRow drInData)
        {
            ReturnMessage = returnMessage;
            OutResult = dvOutResult;
            IsError = isError;
            IsSuccess = isSuccess;
            ReturnData = dsReturn;
            InData = drInData;
            IsDisplay = true;
        }

        public string ReturnMessage { get; set; }
        public string ReturnMessage2 { get; set; }
        public DataView OutResult { get; private set; }
        public bool IsError { get; private set; }
        public bool IsSuccess { get; private set; }
        public DataSet ReturnData { get; private set; }
        public DataRow InData { get; private set; }
        public DBActionExecOutParms ExecOutParms { get; set; }
        /// <summary>Whether the progress form lists this record; a handler may hide it.</summary>
        public bool IsDisplay { get; set; }
    }
}
