/*
 * Carries the outcome of an execute call to its handlers: a message, an output view, a returned
 * data set, success and display flags, and one data row. Every value can be replaced after
 * construction.
 */
using System.Data;

namespace ZalveZa.PageCommon.IArgs
{
    public class GetExecuteReturnDataEventArgs
    {
        private string _ReturnMessage = "";
        private DataView _DVOutResult;
        private DataSet _DSReturn = null;
        private bool _IsDisplay;
        private bool _IsSuccess;
        private DataRow _INSPData;

        /// <summary>
        /// Callers passing arguments by position must follow this order, in which the success flag
        /// comes before the data set and the row comes last.
        /// </summary>
        public GetExecuteReturnDataEventArgs(string strReturnMessage, DataView dvOutResult, bool bolIsDisplay, bool bolSuccess, DataSet dsReturn, DataRow drINSPData)
        {
            _ReturnMessage = strReturnMessage;
            _DVOutResult = dvOutResult;
            // Unlike the other assignments, this goes through the property. The setter only stores
            // the value, so the effect is the same.
            IsDisplay = bolIsDisplay;
            _DSReturn = dsReturn;
            _IsSuccess = bolSuccess;
            _INSPData = drINSPData;
        }

        public string ReturnMessage { get { return _ReturnMessage; } set { _ReturnMessage = value; } }

        public DataView DVOutResult { get { return _DVOutResult; } set { _DVOutResult = value; } }

        public DataSet DSReturn { get { return _DSReturn; } set { _DSReturn = value; } }

        public bool IsDisplay { get { return _IsDisplay; } set { _IsDisplay = value; } }

        public bool IsSuccess { get { return _IsSuccess; } set { _IsSuccess = value; } }

        public DataRow INSPData { get { return _INSPData; } set { _INSPData = value; } }
    }
}
