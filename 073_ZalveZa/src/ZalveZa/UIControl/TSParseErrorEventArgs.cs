/*
 * Carries one data row through a parse-error event. The row is fixed when the object is built,
 * while handlers can set whether an error exists, set its message and mark it handled.
 */
using System;
using System.Data;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 数据行解析错误事件参数
    /// </summary>
    public class TSParseErrorEventArgs : EventArgs
    {
        #region 变量定义
        /// <summary>
        /// Set only by the constructor and exposed read-only, so every handler of one event sees
        /// the same row.
        /// </summary>
        private DataRow currentDataRow;
        private bool existsError;
        private string errorMessage;
        private bool handled;
        #endregion

        public TSParseErrorEventArgs(DataRow drRow)
        {
            // The message starts as an empty string rather than null; ExistsError and Handled
            // start false by field default.
            this.errorMessage = "";
            this.currentDataRow = drRow;
        }

        #region 属性
        /// <summary>
        /// 当前数据行
        /// </summary>
        public DataRow CurrentDataRow
        {
            get { return currentDataRow; }
        }
        /// <summary>
        /// 是否存在错误
        /// </summary>
        public bool ExistsError
        {
            get { return existsError; }
            set { existsError = value; }
        }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
        /// <summary>
        /// 是否已处理
        /// </summary>
        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }
        #endregion
    }
}
