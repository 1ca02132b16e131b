/*
 * Gives plugins typed access to the toolbar, title panel, button panel and main grid of a query
 * window by looking each one up by name in the given control collection. Lookups are lazy: the
 * first successful read caches the control. A read that finds nothing, or finds a control of
 * another type, returns null without caching.
 */
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.Plugin
{
    /// <summary>
    /// 高级查询控件
    /// </summary>
    public class AdvanceUIQueryControls
    {
        /// <summary>
        /// Held by reference. A cached control is returned even if it has since been removed from
        /// this collection.
        /// </summary>
        private Control.ControlCollection _controls;
        private ERPToolStrip _strip;
        private TSTextPanel _titlePanel;
        private Panel _buttonPanel;
        private TSDataGridViewExt _dataGrid;

        ///<summary>使用指定的集合实例化新对象</summary>
        ///<param name="controls">控件集合</param>
        internal AdvanceUIQueryControls(Control.ControlCollection controls)
        {
            _controls = controls;
        }

        #region 公共属性

        /// <summary>按钮栏
        /// </summary>
        public ERPToolStrip ToolStrip
        {
            get
            {
                if (_strip == null)
                {
                    // The query window's toolbar is named "tsCommand", unlike the "tsButton" name
                    // searched by the bill and custom-window control sets.
                    Control[] controls = _controls.Find("tsCommand", true);
                    if (controls.Length > 0)
                        _strip = controls[0] as ERPToolStrip;
                }
                return _strip;
            }
        }

        /// <summary>标题面板
        /// </summary>
        public TSTextPanel TitlePanel
        {
            get
            {
                if (_titlePanel == null)
                {
                    Control[] controls = _controls.Find("pnlTitle", true);
                    if (controls.Length > 0)
                        _titlePanel = controls[0] as TSTextPanel;
                }
                return _titlePanel;
            }
        }


        /// <summary>按钮面板
        /// </summary>
        public Panel ButtonPanel
        {
            get
            {
                if (_buttonPanel == null)
                {
                    Control[] controls = _controls.Find("pnlButton", true);
                    if (controls.Length > 0)
                        _buttonPanel = controls[0] as Panel;
                }
                return _buttonPanel;
            }
        }

        /// <summary>公共属性。数据表格
        /// </summary>
        public TSDataGridViewExt DataGridView
        {
            get
            {
                if (_dataGrid == null)
                {
                    // The main grid is searched as "grdMain", whereas the bill control set uses
                    // "grdChild" for its grid.
                    Control[] controls = _controls.Find("grdMain", true);
                    if (controls.Length > 0)
                        _dataGrid = controls[0] as TSDataGridViewExt;
                }
                return _dataGrid;
            }
        }

        #endregion
    }
}
