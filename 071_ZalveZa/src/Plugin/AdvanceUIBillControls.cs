/*
 * Gives plugins typed access to the standard parts of a bill window by looking each one up by name
 * in a given control collection. Every property follows the same pattern. On its first read it
 * calls Find with searchAllChildren true, so controls nested inside panels are found. It then
 * takes the first match, casts it with as, and keeps the result in its field. A field that stays
 * null is searched again on the next read, while a found control is returned from the field
 * without another lookup.
 */
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.Plugin
{
    /// <summary>
    /// 高级单据控件
    /// </summary>
    public class AdvanceUIBillControls
    {
        /// <summary>
        /// Root collection that every property searches. It is held by reference, so controls added
        /// after construction can still be found by a property that has not yet found its target.
        /// </summary>
        private Control.ControlCollection _controls;
        private ERPToolStrip _strip;
        private TSTextPanel _titlePanel;
        private Panel _buttonPanel;
        private TSDataGridViewExt _dataGridView;
        private Label _titleLabel;
        private Panel _pagePanel;
        private Panel _fieldsPanel;
        private Label _fieldAndGridSepLabel;

        ///<summary>使用指定的集合实例化新对象</summary>
        ///<param name="controls">控件集合</param>
        internal AdvanceUIBillControls(Control.ControlCollection controls)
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
                    // If two controls named "tsButton" exist at different depths, only the first
                    // one Find returns is used. If that one is not an ERPToolStrip, as yields null
                    // and no other match is tried.
                    Control[] controls = _controls.Find("tsButton", true);
                    if (controls.Length > 0) _strip = controls[0] as ERPToolStrip;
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
        /// <summary>数据表格</summary>
        public TSDataGridViewExt DataGridView
        {
            get
            {
                if (_dataGridView == null)
                {
                    // If the control named "grdChild" is a plain DataGridView rather than a
                    // TSDataGridViewExt, the cast gives null and nothing is cached, so each read
                    // repeats the search and returns null.
                    Control[] controls = _controls.Find("grdChild", true);
                    if (controls.Length > 0) _dataGridView = controls[0] as TSDataGridViewExt;
                }
                return _dataGridView;
            }
        }

        ///<summary>标题文本标签</summary>
        public Label TitleLabel
        {
            get
            {
                if (_titleLabel == null)
                {
                    Control[] controls = _controls.Find("lblTitle", true);
                    if (controls.Length > 0)
                        _titleLabel = controls[0] as Label;
                }
                return _titleLabel;
            }
        }

        ///<summary>
        ///分页面板
        ///</summary>
        public Panel PagePanel
        {
            get
            {
                if (_pagePanel == null)
                {
                    Control[] controls = _controls.Find("pnlPage", true);
                    if (controls.Length > 0)
                        _pagePanel = controls[0] as Panel;
                }
                return _pagePanel;
            }
        }

        /// <summary>域面板
        /// </summary>
        public Panel FieldsPanel
        {
            get
            {
                if (_fieldsPanel == null)
                {
                    Control[] controls = _controls.Find("pnlFields", true);
                    if (controls.Length > 0)
                        _fieldsPanel = controls[0] as Panel;
                }
                return _fieldsPanel;
            }
        }

        ///<summary>域面板和表格的分隔标签</summary>
        public Label FieldAndGridSepLabel
        {
            get
            {
                if (_fieldAndGridSepLabel == null)
                {
                    // The separator is looked up under the name "lblMiddle", which does not match
                    // the property name.
                    Control[] controls = _controls.Find("lblMiddle", true);
                    if (controls.Length > 0)
                        _fieldAndGridSepLabel = controls[0] as Label;
                }
                return _fieldAndGridSepLabel;
            }
        }

        #endregion
    }
}
