/*
 * Gives plugins typed access to the toolbar, title panel, title label, button panel and fields
 * panel of a custom window, found by control name in the collection given to the constructor. Each
 * property searches nested controls on its first read. It caches the first match if that match has
 * the expected type; otherwise it returns null and searches again next time.
 */
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.Plugin
{
    /// <summary>
    /// 高级自定义控件类
    /// </summary>
    public class AdvanceUIDefineControls
    {
        /// <summary>
        /// Searched afresh by any property whose field is still null. It is held by reference, so
        /// controls added after construction can still be found.
        /// </summary>
        private Control.ControlCollection _controls;
        private ERPToolStrip _strip;
        private TSTextPanel _titlePanel;
        private Panel _buttonPanel;
        private Label _titleLabel;
        private Panel _fieldsPanel;

        ///<summary>使用指定的集合实例化新对象</summary>
        ///<param name="controls">控件集合</param>
        internal AdvanceUIDefineControls(Control.ControlCollection controls)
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
                    // Searched under "tsButton", the same name the bill control set uses for its
                    // toolbar.
                    Control[] controls = _controls.Find("tsButton", true);
                    if (controls.Length > 0) _strip = controls[0] as ERPToolStrip;
                }
                return _strip;
            }
        }

        /// <summary>公共属性。标题面板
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
                    // The cast runs only when Find returned at least one control, so an absent
                    // control and one of the wrong type both leave the field null.
                    if (controls.Length > 0) _buttonPanel = controls[0] as Panel;
                }
                return _buttonPanel;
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

        ///<summary>域面板</summary>
        public Panel FieldsPanel
        {
            get
            {
                if (_fieldsPanel == null)
                {
                    Control[] controls = _controls.Find("pnlFields", true);
                    if (controls.Length > 0) _fieldsPanel = controls[0] as Panel;
                }
                return _fieldsPanel;
            }
        }

        #endregion
    }
}
