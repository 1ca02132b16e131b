/*
 * Extends the adapter's prompt-return arguments with two things: the adapter method currently in
 * place and a Handled flag. The grid, cell arguments, relation and destination views, the fields
 * not to copy and the result config all go unchanged to the base class. A plugin handler can read
 * these values and call BaseMethod, then set Handled to report that it dealt with the prompt
 * return.
 */
using System.Collections.Generic;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using System.Windows.Forms;
using System.Data;

namespace ZalveZa.Plugin
{
    /// <summary>
    /// 适配器返回结果配置 事件参数类
    /// </summary>
    public class PlgAdapterResultPromptReturnArgs : AdapterResultPromptReturnArgs
    {
        private AdapterResultPromptReturnMethod baseMethod;
        /// <summary>
        /// 当前适配器方法
        /// </summary>
        public AdapterResultPromptReturnMethod BaseMethod
        {
            get { return baseMethod; }
        }

        /// <summary>
        /// Starts as false. Only a handler sets it to true.
        /// </summary>
        private bool handled;
        /// <summary>
        /// 是否已经处理
        /// </summary>
        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }

        /// <summary>
        /// 初始化适配器的"返回结果配置"事件参数类
        /// </summary>
        public PlgAdapterResultPromptReturnArgs(TSDataGridViewExt grdMain, CellPromptReturnArgs e,
            DataView dvPromptFieldRelation, DataView dvPromptDst, List<string> lstNotCopyFields, DataTable dtResultConfig,
            AdapterResultPromptReturnMethod method)
            : base(grdMain, e, dvPromptFieldRelation, dvPromptDst, lstNotCopyFields, dtResultConfig)
        {
            // The method is stored as given, so BaseMethod is null if null was passed.
            baseMethod = method;
        }

    }
}
