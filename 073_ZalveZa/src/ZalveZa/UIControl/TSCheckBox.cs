/*
 * Wraps a WinForms check box in the caption editor base so it can serve as a uniform editor
 * holding a 0/1 database value. The private constructor hands the inner box to the base and hooks
 * the box's CheckedChanged, KeyDown and EnabledChanged events. Those handlers re-raise
 * CheckedChanged, ValueChangedByEdit and ReadOnlyChanged on this control. Checked, ReadOnly and
 * Value4DB all read and write the inner box, which is the only store of the checked and read-only
 * state. Enter in the box, or on the outer control while the box is disabled, becomes a Tab
 * keystroke. ITSEditor and ICreatePromptPageControl members with no meaning for a check box return
 * fixed empty values or do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 檢查盒，作為TS2統一格式的編輯控制項
    /// </summary>
    public class TSCheckBox : ZalveZa.UIControl.TSEditorCaption, ITSEditor, ICreatePromptPageControl
    {
        /// <summary>
        /// Assigned in the private constructor right after the base constructor returns. The state
        /// properties and the event handlers in this class all go through it.
        /// </summary>
        private System.Windows.Forms.CheckBox chkValue4DB;
        private Color _clrForeColor;

        /// <summary>
        /// 發生當Checked屬性變更時
        /// </summary>
        public event System.EventHandler CheckedChanged;
        
        /// <summary>
        /// ReadOnly發生改變
        /// </summary>
        public event System.EventHandler ReadOnlyChanged;

        /// <summary>
        /// 值經由編輯發生改變
        /// </summary>
        public event System.EventHandler ValueChangedByEdit;

        /// <summary>
        /// KeyDown發生時
        /// </summary>
        private void chkValue4DB_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter is turned into a Tab by SendKeys, so focus moves to the next control in
                // tab order; other keys reach the box unchanged. SendKeys.Send throws without a
                // running message loop, and the catch reports that through ShowError.
                if (e.KeyCode == Keys.Return)
                    SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// KeyDown發生時處理Editor的Focus
        /// </summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Base runs first, so KeyDown subscribers, including those added through
            // ITSEditor.KeyDown, see the key before the Tab is sent.
            base.OnKeyDown(e);
            
            try
            {
                // This applies only while the box is disabled (ReadOnly true), because a disabled
                // box takes no keys and the outer control receives Enter itself. While the box is
                // enabled, its own KeyDown handler moves focus instead.
                if (!this.chkValue4DB.Enabled)
                {
                    if (e.KeyCode == Keys.Return)
                        SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// EnabledChanged發生時
        /// </summary>
        private void chkValue4DB_EnabledChanged(object sender, System.EventArgs e)
        {
            try
            {
                // ReadOnly is the inverse of the box's Enabled, so every change of Enabled is
                // reported as ReadOnlyChanged with the same event args.
                OnReadOnlyChanged(e);
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// ReadOnlyChanged
        /// </summary>
        protected virtual void OnReadOnlyChanged(System.EventArgs e)
        {
            if (ReadOnlyChanged != null)
                ReadOnlyChanged(this, e);
        }

        /// <summary>
        /// GotFocus發生時
        /// </summary>
        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            
            try
            {
                // Focus that reaches the outer control is passed on to the box so keyboard input
                // goes to it. If the box is disabled it cannot take focus, so focus stays here,
                // where OnKeyDown handles Enter.
                this.chkValue4DB.Focus();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// 檢查盒，作為Value4DB(固定會訪問DB欄位)，Get：取目前檢查盒Checked(1/0);Set：設定檢查盒Checked
        /// </summary>
        public object Value4DB
        {
            get
            {
                // Returns a boxed int rather than a bool, so the value written to a database field
                // is 1 or 0.
                return this.chkValue4DB.Checked ? 1 : 0;
            }

            set
            {
                // Null and DBNull both clear the box, so an empty database field reads back as 0.
                if (value == null || value == DBNull.Value)
                {
                    this.chkValue4DB.Checked = false;
                    return;
                }

                bool blnChecked;

                try
                {
                    // Numbers and numeric text go through Convert.ToInt32 first, and any non-zero
                    // result checks the box. For example, 1, "1", -3 and true check it, while 0
                    // and "0" clear it. A double 0.4 rounds to 0 and also clears it.
                    blnChecked = Convert.ToBoolean(Convert.ToInt32(value));
                }
                catch
                {
                    try
                    {
                        // Text that is not an integer makes ToInt32 throw. Then only text that
                        // trims to "true", in any case, checks the box: "True " checks it and
                        // "yes" clears it.
                        if (value.ToString().Trim().Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            blnChecked = true;
                        }
                        else
                        {
                            blnChecked = false;
                        }
                    }
                    catch
                    {
                        // If ToString itself throws, the box is cleared instead of the setter
                        // failing.
                        blnChecked = false;
                    }
                }

                // The box raises CheckedChanged only when its state actually changes. So this
                // control's CheckedChanged and ValueChangedByEdit also follow sets made from code
                // here, not only clicks.
                this.chkValue4DB.Checked = blnChecked;
            }
        }

        /// <summary>
        /// 檢查盒，作為是否ReadOnly，Get：取目前控制項是否Enabled;Set：設定控制項Enabled
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // Read-only is kept only as the inner box's Enabled flag. The outer control's own
                // Enabled is separate and is what ITSEditor.Enabled sets.
                return !this.chkValue4DB.Enabled;
            }
            set
            {
                this.chkValue4DB.Enabled = !value;
            }
        }

        /// <summary>
        /// Stored and returned by CaptionValidation; nothing else in this class reads it.
        /// </summary>
        private string _strCaptionValidation;
        /// <summary>
        /// 檢查盒，Get：取目前Caption，Set：設定Caption
        /// </summary>
        public string CaptionValidation
        {
            get
            {
                return _strCaptionValidation;
            }
            set
            {
                _strCaptionValidation = value;
            }
        }

        /// <summary>
        /// 檢查盒，Get：取目前Checked;Set：設定Checked
        /// </summary>
        public bool Checked
        {
            get
            {
                return this.chkValue4DB.Checked;
            }
            set
            {
                // Takes the same path as Value4DB: a real change raises CheckedChanged, then
                // ValueChangedByEdit.
                this.chkValue4DB.Checked = value;
            }
        }

        /// <summary>
        /// Value4DBChanged發生時
        /// </summary>
        private void chkValue4DB_Value4DBChanged(object sender, System.EventArgs e)
        {
            try
            {
                // 發生Checked事件
                OnTSCheckedChanged(e);

                // CheckedChanged subscribers run before ValueChangedByEdit ones. If a
                // CheckedChanged handler throws, ValueChangedByEdit is skipped and the error is
                // shown instead.
                OnTSFireValue4DBChanged(e);
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// Value4DBChanged
        /// </summary>
        protected virtual void OnTSFireValue4DBChanged(System.EventArgs e)
        {
            if (ValueChangedByEdit != null)
                ValueChangedByEdit(this, e);
        }

        /// <summary>
        /// Checked
        /// </summary>
        private void OnTSCheckedChanged(System.EventArgs e)
        {
            if (CheckedChanged != null)
                CheckedChanged(this, e);
        }

        public override string ToString()
        {
            // Gives, for example, "TSCheckBox { Name=chkActive }".
            return "TSCheckBox { Name=" + this.Name + " }";
        }

        /// <summary>
        /// 計算出最小寬度
        /// </summary>
        public int GetMinWidth()
        {
            // Adds 18 to the base's TSEditorLeft; with TSEditorLeft at 100 the result is 118.
            int iret = TSEditorLeft + 18;
            return iret;
        }

        #region ITSEditor
        // The field names the criteria panel gives the editor, and the members of ITSEditor a check box / text box
        // without a look-up list answers with no selection.
        public string FieldName { get; set; } = "";
        /// <summary>
        /// Another name for the control's Name, so setting it also changes ITSEditor.Name.
        /// </summary>
        public string JFieldName { get { return Name; } set { Name = value; } }
        /// <summary>
        /// A check box has no look-up list, so the selection members report nothing: null ID and
        /// code, empty text, zero object ID and no prompt button.
        /// </summary>
        object ITSEditor.SelectedID { get { return null; } }
        object ITSEditor.SelectedCode { get { return null; } }
        string ITSEditor.SelectedText { get { return ""; } }
        int ITSEditor.PromptBizObjID { get { return 0; } }
        enPromptButtonType ITSEditor.PromptButtonType { get { return enPromptButtonType.None; } }
        /// <summary>
        /// Goes through the ReadOnly property, so a real flip still raises ReadOnlyChanged.
        /// </summary>
        void ITSEditor.SetReadMode(bool readOnly) { this.ReadOnly = readOnly; }
        void ITSEditor.RefreshValue()
        {
            // Re-reads each binding from its data source into the bound property, such as
            // Value4DB. That can raise CheckedChanged and ValueChangedByEdit.
            foreach (Binding b in this.DataBindings) b.ReadValue();
        }

        /// <summary>
        /// 是否允許為空值
        /// </summary>
        bool ITSEditor.CanBeEmpty { get { return default(bool); } set { } }

        /// <summary>
        /// 是否多行
        /// </summary>
        bool ITSEditor.Multiline { get { return default(bool); } set { } }

        /// <summary>
        /// 是否由SetUICompent設定
        /// </summary>
        bool ITSEditor.InitByMethod { get { return default(bool); } }

        /// <summary>
        /// 密碼字元
        /// </summary>
        char ITSEditor.PasswordChar { get { return '\0'; } set { } }

        /// <summary>
        /// 字元大小寫
        /// </summary>
        CharacterCasing ITSEditor.CharacterCasing { get { return default(CharacterCasing); } set { } }

        /// <summary>
        /// 初始化需要顯示之資料
        /// </summary>
        void ITSEditor.InitSelectedValue(object objSelectedID, object objSelectedCode, object objSelectedText) { }

        /// <summary>
        /// 檢核輸入值是否為空值
        /// </summary>
        bool ITSEditor.Validation(out string strErrorMsg)
        {
            // Always passes with an empty message; unchecked is stored as 0 rather than as an
            // empty value.
            strErrorMsg = "";
            return true;
        }

        /// <summary>
        /// 檢核代碼
        /// </summary>
        bool ITSEditor.ValidationCode(out string strErrorMsg)
        {
            // Always passes with an empty message, since the box holds no code.
            strErrorMsg = "";
            return true;
        }

        /// <summary>
        /// 當Caption的QueryGroup發生錯誤訊息時，讓編輯控制項可以把錯誤訊息丟入
        /// </summary>
        public void SetErrorMessage(string strErrorMsg) { }
        #endregion

        #region ICreatePromptPageControl
        /// <summary>
        /// 當代碼表內嵌式Prompt頁面已經被Create時觸發
        /// </summary>
        void ICreatePromptPageControl.OnPromptPageCreated(PromptPageCreatedArgs args) { }
        #endregion

        #region ITSEditor 成員
        /// <summary>
        /// SelectedIndexChanged
        /// </summary>
        event EventHandler ITSEditor.SelectedIndexChanged{add { } remove { }}
        #endregion

        #region ICreatePromptPageControl 成員
        /// <summary>
        /// PromptPageCreated
        /// </summary>
        event PromptPageCreatedEventHandler ICreatePromptPageControl.PromptPageCreated{add { } remove { }}
        #endregion

        #region ITSEditor 成員
        /// <summary>
        /// PromptClick
        /// </summary>
        event PromptClickEventHandler ITSEditor.PromptClick{add { } remove { }}

        /// <summary>
        /// SelectedIndex
        /// </summary>
        int ITSEditor.SelectedIndex { get { return -1; } set { } }

        /// <summary>
        /// 如果是異動畫面，透過此編輯控制項來修改查詢值
        /// </summary>
        bool ITSEditor.TextBoxReadOnly { get { return default(bool); } set { } }
        #endregion

        #region ITSEditor 成員
        /// <summary>
        /// FirePromptReturn4NCodeOrList
        /// </summary>
        void ITSEditor.FirePromptReturn4NCodeOrList() { }
        #endregion

        #region ITSEditor 成員
        /// <summary>
        /// FirePromptClick
        /// </summary>
        void ITSEditor.FirePromptClick() { }
        #endregion

        #region ITSEditor 成員
        /// <summary>
        /// FireValueChangedByEdit
        /// </summary>
        void ITSEditor.FireValueChangedByEdit() { }
        #endregion

        #region ICreatePromptPageControl 成員
        /// <summary>
        /// PromptReturn
        /// </summary>
        event PromptReturnEventHandler ICreatePromptPageControl.PromptReturn{add { } remove { }}
        #endregion

        #region ITSEditor 成員
        /// <summary>
        /// Name
        /// </summary>
        string ITSEditor.Name { get { return (string)this.Name; }
        // Reads and writes the control's Name, the same value JFieldName uses.
        set { this.Name = (string)value; } }

        /// <summary>
        /// Visible
        /// </summary>
        bool ITSEditor.Visible { get { return this.Visible; }
        set { this.Visible = value; } }

        /// <summary>
        /// Enabled
        /// </summary>
        bool ITSEditor.Enabled { get { return this.Enabled; }
        // Enables or disables the outer control, unlike ReadOnly, which touches only the inner
        // box.
        set { this.Enabled = value; } }

        /// <summary>
        /// Focus
        /// </summary>
        bool ITSEditor.Focus() { return this.Focus(); }
        #endregion

        #region ITSEditor 成員

        /// <summary>
        /// TextChanged
        /// </summary>
        event EventHandler ITSEditor.TextChanged { add { this.TextChanged += value; } remove { this.TextChanged -= value; } }

        /// <summary>
        /// KeyDown
        /// </summary>
        event KeyEventHandler ITSEditor.KeyDown { add { this.KeyDown += value; } remove { this.KeyDown -= value; } }

        /// <summary>
        /// KeyPress
        /// </summary>
        event KeyPressEventHandler ITSEditor.KeyPress { add { this.KeyPress += value; } remove { this.KeyPress -= value; } }

        /// <summary>
        /// LostFocus
        /// </summary>
        event EventHandler ITSEditor.LostFocus { add { this.LostFocus += value; } remove { this.LostFocus -= value; } }

        /// <summary>
        /// VisibleChanged
        /// </summary>
        event EventHandler ITSEditor.VisibleChanged { add { this.VisibleChanged += value; } remove { this.VisibleChanged -= value; } }
        #endregion
        /// <summary>
        /// The inner check box's visual-style background (designers set it on the editor).
        /// </summary>
        public bool UseVisualStyleBackColor
        {
            // Passes through to the inner box, so a value set on the editor applies to the box
            // that is drawn.
            get { return this.chkValue4DB.UseVisualStyleBackColor; }
            set { this.chkValue4DB.UseVisualStyleBackColor = value; }
        }
    
        /// <summary>
        /// The editor with its inner check box (lost with the control's designer piece, which every page
        /// creating one relies on): the caption control hosts the box, whose handlers above take its events.
        /// </summary>
        public TSCheckBox()
            : this(new System.Windows.Forms.CheckBox())
        {
        }

        /// <summary>
        /// The public constructor creates the box in its argument, so this one instance goes both
        /// to the base constructor and into the field.
        /// </summary>
        private TSCheckBox(System.Windows.Forms.CheckBox box)
            : base(box)
        {
            this.chkValue4DB = box;
            // The hooks are attached after the base constructor returns, so the handlers receive
            // no box events during base construction.
            box.CheckedChanged += new System.EventHandler(this.chkValue4DB_Value4DBChanged);
            box.KeyDown += new KeyEventHandler(this.chkValue4DB_KeyDown);
            box.EnabledChanged += new System.EventHandler(this.chkValue4DB_EnabledChanged);
        }
    }
}
