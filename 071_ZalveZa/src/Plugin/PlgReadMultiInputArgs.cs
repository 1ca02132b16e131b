/*
 * Extends the multi-input reading arguments, meaning the DataSet, the insert, update and delete
 * table names and the code class ID, with the adapter method currently in place and a Handled
 * flag. All data values go to the base constructor unchanged.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgReadMultiInputArgs : ReadMultiInputArgs  
    {
        public PlgReadMultiInputArgs(System.Data.DataSet dsMultiInput, string strInsertTableName, string strUpdateTableName, string strDeleteTableName, int iNCodeClassID, ReadMultiInputMethod baseMethod)
            : base(dsMultiInput, strInsertTableName, strUpdateTableName, strDeleteTableName, iNCodeClassID)
        {
            this.baseMethod = baseMethod;
        }

        private ReadMultiInputMethod baseMethod;
        /// <summary>
        /// 当前适配器方法
        /// </summary>
        public ReadMultiInputMethod BaseMethod
        {
            get { return this.baseMethod; }
        }

        /// <summary>
        /// Starts as false. A handler sets it to true to report that it handled the multi-input
        /// read.
        /// </summary>
        private bool handled;
        /// <summary>
        /// 是否已经处理
        /// </summary>
        public bool Handled
        {
            get { return this.handled; }
            set { this.handled = value; }
        }
    }
}
