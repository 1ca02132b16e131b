/*
 * A Windows Forms user control that offers subscribers two events and keeps a data grid and a tool
 * strip with two buttons as private fields.
 */
using System;
using System.Windows.Forms;
using ZalveZa.UIBase;

namespace ZalveZa.WP.Controls.NewFormulaModule
{
    /// <summary>
    /// 参数公式内置函数
    /// </summary>
    public class FormulaParmFunctionList : UserControl
    {
        /// <summary>
        /// Handlers must match the signature of the delegate type declared in IArgs.
        /// </summary>
        public event IArgs.FormulaCommonFunctionCloseHandle FormulaCommonFunctionReturn;
        public event EventHandler FormulaCommonFunctionClose;

        private System.ComponentModel.IContainer components;
        private global::ZalveZa.Controls.TSDataGridViewExt dgvFunction;
        private ToolStrip toolStripMain;
        private ToolStripButton btnReturn;
        private ToolStripButton btnClose;
    }
}
