/*
 * A rich-text editor control that plugs into forms written against ITSEditor and
 * ICreatePromptPageControl, so it can be handled like the other editors. The caption is kept in
 * the inherited CaptionLabel, and Validation uses it to build a "cannot be empty" message when
 * CanBeEmpty is false. Value4DB passes the Rtf markup through CommonFuntion.Zip for storage and
 * through UnZip when loading it back. Text changes reach subscribers through ValueChangedByEdit,
 * raised from OnTextChanged. The interface members for look-up lists, check state and prompt pages
 * are empty or return fixed values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ZalveZa.UIControl
{
    /// <summary>
    /// 用于录入共用的文本框4Editor 用于商品基本信息的录入
    /// </summary>
    public class TSRichTextBox : TSRichTextBoxBase, ITSEditor, ICreatePromptPageControl
    {
        /// <summary>
        /// 值发生修改的事件
        /// </summary>
        public event EventHandler ValueChangedByEdit;

        /// <summary>
        /// Starts as true to match the DefaultValue attribute, so a new editor accepts blank
        /// content until a designer or caller sets it to false.
        /// </summary>
        private bool _CanBeEmpty = true;
        /// <summary>
        /// 能否为空
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool CanBeEmpty
        {
            get { return _CanBeEmpty; }
            set { _CanBeEmpty = value; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string Caption
        {
            // The caption has no field of its own; it lives in the inherited CaptionLabel's Text,
            // and Validation falls back to it.
            get { return CaptionLabel.Text; }
            set
            {
                CaptionLabel.Text = value;
            }
        }

        /// <summary>
        /// 得到最小要求宽度
        /// </summary>
        /// <returns></returns>
        public int GetMinWidth()
        {
            // A fixed width, whatever the caption or content.
            return 200;
        }

        /// <summary>
        /// 标题颜色
        /// </summary>
        public Color CaptionForeColor
        {
            get { return CaptionLabel.ForeColor; }
            set { CaptionLabel.ForeColor = value; }
        }
        /// <summary>
        /// Empty by default, and then Validation uses Caption as the message prefix instead.
        /// </summary>
        private string _CaptionValidation = "";
        /// <summary>
        /// 验证时的前缀
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string CaptionValidation
        {
            get { return _CaptionValidation; }
            set { _CaptionValidation = value; }
        }

        /// <summary>
        /// 本次录入是否通过
        /// </summary>
        /// <param name="strErrorMsg">错误信息</param>
        /// <returns>如果不通过则返回 中文标题 + "不能为空！";</returns>
        public bool Validation(out string strErrorMsg)
        {
            // Each while (true) loop runs once and uses break to leave early. The first loop picks
            // the title and decides the result, and the second builds the message. Example:
            // CaptionValidation is "", Caption is "备注", CanBeEmpty is false and the Rtf trims to
            // "". The method returns false with the message "备注不能为空！".
            string strTitle;
            bool bCorrect;
            while (true)
            {
                bCorrect = true;
                strTitle = CaptionValidation;
                if ((strTitle == null) || (strTitle == ""))
                {
                    strTitle = Caption;
                }
                if ((this.CanBeEmpty == false))
                {
                    // The blank test is made on the trimmed Rtf string, not on Text.
                    if (this.Rtf.Trim() == "")
                    {
                        bCorrect = false;
                        break;
                    }


                }
                break;
            }
            while (true)
            {
                // On success the message is set to "" rather than left unassigned, so callers
                // always receive a non-null string.
                if ((bCorrect))
                {
                    strErrorMsg = "";
                }
                else
                {
                    strErrorMsg = String.Format("{0}不能为空！", strTitle);
                }
                break;
            }

            return bCorrect;

        }
        #region ITSEditor 成员
        /// <summary>
        /// 本次验证是否通过
        /// </summary>
        /// <param name="strErrorMsg"></param>
        /// <returns></returns>
        bool ITSEditor.ValidationCode(out string strErrorMsg)
        {
            // There is no code check for this editor, so this interface method always passes; the
            // emptiness rule lives only in the public Validation.
            strErrorMsg = "";
            return true;
        }

        /// <summary>
        /// 入库时,存储到数据库内的值
        /// </summary>
        /// <returns></returns>
        public Object Value4DB
        {
            get
            {
                // What is stored is the output of CommonFuntion.Zip applied to the full Rtf
                // markup, and the setter expects the same form back for UnZip.
                return CommonFuntion.Zip((string)Rtf);
            }
            set
            {
                // Any exception is swallowed, whether it comes from value.ToString() on a null
                // value, from UnZip or from assigning Rtf. The editor then keeps its previous
                // content with no error reported.
                try
                {
                    Rtf = CommonFuntion.UnZip(value.ToString());
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// 文本变化时，触发值变化事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(System.EventArgs e)
        {
            // The base call runs first, so ordinary TextChanged handlers run before
            // ValueChangedByEdit handlers.
            base.OnTextChanged(e);
            OnTSFireValue4DBChanged(e);
        }
       
        /// <summary>
        /// 值发生改变时触发
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTSFireValue4DBChanged(EventArgs e)
        {
            // Checked because the event is null while nothing has subscribed.
            if (ValueChangedByEdit != null)
            {

                this.ValueChangedByEdit(this, e);
            }
        }
        #endregion

        /// <summary>
        /// This and the explicit members after it forward straight to the inherited Control members
        /// of the same name.
        /// </summary>
        string ITSEditor.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        #region ITSEditor 成员

        bool ITSEditor.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        bool ITSEditor.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        bool ITSEditor.Focus()
        {
            return this.Focus();
        }

        /// <summary>
        /// Handlers added through the interface go onto the control's own TextChanged, so they fire
        /// on every text change, including programmatic ones.
        /// </summary>
        event EventHandler ITSEditor.TextChanged
        {
            add
            {
                this.TextChanged += value;
            }
            remove
            {
                this.TextChanged -= value;
            }
        }

        /// <summary>
        /// The add and remove bodies are empty, so handlers given here are dropped and never
        /// called; the same holds for CheckedChanged, PromptClick and both prompt-page events.
        /// </summary>
        event EventHandler ITSEditor.SelectedIndexChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        event EventHandler ITSEditor.CheckedChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        

       

        event PromptClickEventHandler ITSEditor.PromptClick
        {
            add
            {
            }
            remove
            {
            }
        }

        event KeyEventHandler ITSEditor.KeyDown
        {
            add
            {
                this.KeyDown += value;
            }
            remove
            {
                this.KeyDown -= value;
            }
        }

        event KeyPressEventHandler ITSEditor.KeyPress
        {
            add
            {
                this.KeyPress += value;
            }
            remove
            {
                this.KeyPress -= value;
            }
        }

        event EventHandler ITSEditor.LostFocus
        {
            add
            {
                this.LostFocus += value;
            }
            remove
            {
                this.LostFocus -= value;
            }
        }

        event EventHandler ITSEditor.VisibleChanged
        {
            add
            {
                this.VisibleChanged += value;
            }
            remove
            {
                this.VisibleChanged -= value;
            }
        }

        /// <summary>
        /// Nothing happens when a prompt page is created for this editor.
        /// </summary>
        void ICreatePromptPageControl.OnPromptPageCreated(PromptPageCreatedArgs args)
        {
            
        }
        event PromptPageCreatedEventHandler ICreatePromptPageControl.PromptPageCreated
        {
            add
            {
            }
            remove
            {
            }
        }

        event PromptReturnEventHandler ICreatePromptPageControl.PromptReturn
        {
            add
            {
            }
            remove
            {
            }
        }

        #endregion
        /// <summary>
        /// The setter ignores the value, so the getter always reports false; Multiline and
        /// CharacterCasing below behave the same way.
        /// </summary>
        bool ITSEditor.Checked
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        bool ITSEditor.Multiline
        {
            get
            {
                return false;
            }
            set
            {
            }
        }


        CharacterCasing ITSEditor.CharacterCasing
        {
            get
            {
                return CharacterCasing.Normal;
            }
            set
            {
            }
        }


        /// <summary>
        /// 是否通过Method初始化数据
        /// </summary>
        public bool InitByMethod
        {
            // Always false, so callers treat this editor as not initialised through a method.
            get
            {
                return false;
            }
        }
        /// <summary>
        /// A second name for the inherited ReadOnly; ITSEditor.SetReadMode writes the same
        /// property.
        /// </summary>
        public bool TextBoxReadOnly
        {
            get
            {
                return this.ReadOnly;
            }
            set
            {
                this.ReadOnly = value;
            }
        }
        /// <summary>
        /// Always -1, meaning no selection, and assignments are ignored.
        /// </summary>
        int ITSEditor.SelectedIndex
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        char ITSEditor.PasswordChar
        {
            get
            {
                return '\0';
            }
            set
            {
            }
        }

        /// <summary>
        /// Selection values are ignored because the editor has no list to select from.
        /// </summary>
        void ITSEditor.InitSelectedValue(object objSelectedID, object objSelectedCode, object objSelectedText)
        {
        }
        void ITSEditor.SetErrorMessage(string strErrorMsg)
        {
        }
        void ITSEditor.FirePromptReturn4NCodeOrList()
        {
        }
        void ITSEditor.FirePromptClick()
        {
        }
        /// <summary>
        /// Does nothing when called; ValueChangedByEdit is raised only from OnTextChanged.
        /// </summary>
        void ITSEditor.FireValueChangedByEdit()
        {
        }

        // The field names the criteria panel gives the editor, and the members of ITSEditor a check box / text box
        // without a look-up list answers with no selection.
        public string FieldName { get; set; } = "";
        /// <summary>
        /// Reads and writes the control's Name, so setting it also renames the control and changes
        /// what ITSEditor.Name returns.
        /// </summary>
        public string JFieldName { get { return Name; } set { Name = value; } }
        object ITSEditor.SelectedID { get { return null; } }
        object ITSEditor.SelectedCode { get { return null; } }
        string ITSEditor.SelectedText { get { return ""; } }
        int ITSEditor.PromptBizObjID { get { return 0; } }
        enPromptButtonType ITSEditor.PromptButtonType { get { return enPromptButtonType.None; } }
        /// <summary>
        /// Has the same effect as setting TextBoxReadOnly.
        /// </summary>
        void ITSEditor.SetReadMode(bool readOnly) { this.ReadOnly = readOnly; }
        void ITSEditor.RefreshValue()
        {
            // ReadValue pulls the current data-source value into the control for each binding;
            // with no bindings the call changes nothing.
            foreach (Binding b in this.DataBindings) b.ReadValue();
        }

        // The text without its formatting (the SMS templates are kept as plain text), and the editing toolbar's
        // settings that the designers of BD's SMS pages write: this editor shows no toolbar, so they are kept only.
        public string PlainText { get { return this.Text; } }
        /// <summary>
        /// A plain stored value that no code in this class reads.
        /// </summary>
        public System.Windows.Forms.AutoValidate AutoValidate { get; set; }
        public bool ToolbarVisible { get; set; }
        public bool ShowBold { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowCenterJustify { get; set; }
        public bool ShowColors { get; set; }
        public bool ShowCopy { get; set; }
        public bool ShowCut { get; set; }
        public bool ShowFont { get; set; }
        public bool ShowFontSize { get; set; }
        public bool ShowItalic { get; set; }
        public bool ShowLeftJustify { get; set; }
        public bool ShowPaste { get; set; }
        public bool ShowRedo { get; set; }
        public bool ShowRightJustify { get; set; }
        public bool ShowStrikeout { get; set; }
        public bool ShowUnderline { get; set; }
        public bool ShowUndo { get; set; }
    }
}
