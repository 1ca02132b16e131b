/*
 * Reports the outcome of a transaction back to its caller. It holds the returned DataSet, three
 * table names for inserts, updates and deletes, a flag saying whether changes should not be
 * accepted, and an error flag with its message. Handlers may change the error state and message,
 * while the data, table names and accept flag stay as built.
 */
using System.Data;

namespace ZalveZa.Presentation
{
    public class TransactReturnDataEventArgs
    {
        private DataSet _returnDataSet;
        private string _insertTableName;
        private string _updateTableName;
        private string _deleteTableName;
        private bool _bNotAcceptChanges;
        private bool _bHasError;
        private string _strErrorMsg;

        public TransactReturnDataEventArgs(DataSet dsReturn, string insertTableName, string updateTableName, string deleteTableName, bool bNotAcceptChanges, bool bHasError, string strErrorMsg)
        {
            this._deleteTableName = deleteTableName;
            this._updateTableName = updateTableName;
            this._returnDataSet = dsReturn;
            this._insertTableName = insertTableName;
            this._bNotAcceptChanges = bNotAcceptChanges;
            this._bHasError = bHasError;
            this._strErrorMsg = strErrorMsg;
        }

        public DataSet ReturnDataSet
        {
            get
            {
                return this._returnDataSet;
            }
        }

        public string InsertTableName
        {
            get
            {
                return this._insertTableName;
            }
        }

        public string UpdateTableName
        {
            get
            {
                return this._updateTableName;
            }
        }

        public string DeleteTableName
        {
            get
            {
                return this._deleteTableName;
            }
        }

        public bool NotAcceptChanges
        {
            get
            {
                return this._bNotAcceptChanges;
            }
        }

        public bool HasError
        {
            get
            {
                return this._bHasError;
            }
            set
            {
                this._bHasError = value;
            }
        }

        public string ErrorMsg
        {
            get
            {
                return this._strErrorMsg;
            }
            set
            {
                this._strErrorMsg = value;
            }
        }

        // Other names 061's stock bill detail result (StockBillDetail_Result) reads and writes: the returned
        // data, success (no error) and message; the two table names it sends (Params1/2) travel with the event.
        public object ReturnData { get { return this.ReturnDataSet; } }
        /// <summary>
        /// SuccessFlag is the inverse of HasError and shares its field, so setting SuccessFlag true
        /// clears HasError, and after HasError is set true SuccessFlag reads false.
        /// </summary>
        public bool SuccessFlag { get { return !this.HasError; } set { this.HasError = !value; } }
        /// <summary>
        /// Message casts on set, so assigning anything that is not a string or null throws
        /// InvalidCastException; reading returns ErrorMsg unchanged.
        /// </summary>
        public object Message { get { return this.ErrorMsg; } set { this.ErrorMsg = (string)value; } }
        /// <summary>
        /// Params1 and Params2 are plain public fields with no link to the other members, and they
        /// start as null.
        /// </summary>
        public object Params1;
        public object Params2;
    }
}
