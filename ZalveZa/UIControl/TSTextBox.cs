// The client's look-up text box: an inner TextBox plus a prompt button, holding the chosen record's
// ID/code/text. Written from its callers (TSEditor, the grid and criteria adapters).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public partial class TSTextBox : UserControl, ITSEditor
    {
        /// <summary>Top offset of an editor caption and the spacing between caption and editor.</summary>
        internal static int hfv = 3;
        internal static int hfw = 4;

        private readonly TextBox m_TextBox;
        private readonly Button m_Button;
        private enPromptButtonType m_PromptButtonType = enPromptButtonType.None;
        private bool m_ReadOnly;
        private bool m_ValueChangedByEdit;
        private object m_SelectedID = DBNull.Value;
        private object m_SelectedCode = DBNull.Value;
        private string m_SelectedText = "";
        private readonly List<string> m_ListColumns = new List<string>();

        public event EventHandler ValueChangedByEdit;
        public event EventHandler ReadOnlyChanged;
        public event EventHandler SelectedIndexChanged;
        public event PromptClickEventHandler PromptClick;
        public event PromptReturnEventHandler PromptReturn;
        public event TabKeyPressEventHandler TabKeyPress;

        public TSTextBox()
        {
            m_TextBox = new TextBox { BorderStyle = BorderStyle.FixedSingle, Dock = DockStyle.Fill };
            m_Button = new Button { Dock = DockStyle.Right, Width = 20, Text = "...", Visible = false, TabStop = false };
            m_TextBox.TextChanged += (s, e) => { if (m_TextBox.Focused) m_ValueChangedByEdit = true; OnTextChanged(e); };
            m_TextBox.Leave += (s, e) => { if (m_ValueChangedByEdit) ValueChangedByEdit?.Invoke(this, EventArgs.Empty); };
            m_Button.Click += (s, e) => FirePromptClick();
            Controls.Add(m_TextBox);
            Controls.Add(m_Button);
            Height = m_TextBox.PreferredHeight;
        }

        /// <summary>The inner text box.</summary>
        internal TextBox hir() { return m_TextBox; }

        [DefaultValue("")]
        public string Caption { get; set; } = "";
        public string JFieldName { get { return Name; } set { Name = value; } }
        public string FieldName { get; set; } = "";
        public List<string> ListColumns { get { return m_ListColumns; } }
        public string IDColumnName { get; set; } = "";
        public string CodeColumnName { get; set; } = "";
        public string TextColumnName { get; set; } = "";
        public string PromptReturnField { get; set; } = "";
        public object DataSource { get; set; }
        public object PromptDataSource { get; set; }
        public object PromptBizObj { get; set; }
        public int PromptBizObjID { get; set; }
        public int NCodeClassID { get; set; }
        public bool IncludeNCodeForbidden { get; set; }
        public bool ResetInputPromptDataNextTime { get; set; }
        public bool AlwaysPromptItemModel { get; set; } = true;
        public bool PromptStepAllowNotExists { get; set; }
        public bool CanBeEmpty { get; set; } = true;
        public string CaptionValidation { get; set; } = "";
        public enTSTextBoxMemberType ValueMember { get; set; } = enTSTextBoxMemberType.ID;
        public enTSTextBoxMemberType GetFocusMember { get; set; } = enTSTextBoxMemberType.Code;
        public enTSTextBoxMemberType LostFocusMember { get; set; } = enTSTextBoxMemberType.Text;
        public enTSTextBoxValueType TSValueType { get; set; } = enTSTextBoxValueType.String;
        public string FormatString { get; set; } = "";
        public string MinValue { get; set; } = "";
        public string MaxValue { get; set; } = "";
        public bool IsPercent { get; set; }
        public bool IsNChar { get; set; }
        public bool IsCode { get; set; }

        public enPromptButtonType PromptButtonType
        {
            get { return m_PromptButtonType; }
            set { m_PromptButtonType = value; m_Button.Visible = value != enPromptButtonType.None; }
        }

        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set
            {
                if (m_ReadOnly == value) return;
                m_ReadOnly = value;
                m_TextBox.ReadOnly = value;
                m_Button.Enabled = !value;
                ReadOnlyChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool TextBoxReadOnly { get { return m_TextBox.ReadOnly; } set { m_TextBox.ReadOnly = value; } }
        public bool Multiline { get { return m_TextBox.Multiline; } set { m_TextBox.Multiline = value; } }
        public bool WordWrap { get { return m_TextBox.WordWrap; } set { m_TextBox.WordWrap = value; } }
        public int MaxLength { get { return m_TextBox.MaxLength; } set { m_TextBox.MaxLength = value; } }
        public int SelectionStart { get { return m_TextBox.SelectionStart; } set { m_TextBox.SelectionStart = value; } }
        public char PasswordChar { get { return m_TextBox.PasswordChar; } set { m_TextBox.PasswordChar = value; } }
        public CharacterCasing CharacterCasing { get { return m_TextBox.CharacterCasing; } set { m_TextBox.CharacterCasing = value; } }
        public HorizontalAlignment TextAlign { get { return m_TextBox.TextAlign; } set { m_TextBox.TextAlign = value; } }

        [Browsable(true)]
        public override string Text { get { return m_TextBox.Text; } set { m_TextBox.Text = value; } }

        public object SelectedID { get { return m_SelectedID; } set { m_SelectedID = value ?? DBNull.Value; } }
        public object SelectedCode { get { return m_SelectedCode; } set { m_SelectedCode = value ?? DBNull.Value; } }
        public string SelectedText { get { return m_SelectedText; } set { m_SelectedText = value ?? ""; } }

        public int SelectedIndex
        {
            get
            {
                System.Data.DataView dv = DataView;
                if (dv == null) return -1;
                for (int i = 0; i < dv.Count; i++)
                    if (IDColumnName != "" && Equals(dv[i][IDColumnName], m_SelectedID)) return i;
                return -1;
            }
            set
            {
                System.Data.DataView dv = DataView;
                if (dv == null || value < 0 || value >= dv.Count) { InitSelectedValue(DBNull.Value, DBNull.Value, ""); }
                else
                {
                    System.Data.DataRowView r = dv[value];
                    InitSelectedValue(IDColumnName == "" ? DBNull.Value : r[IDColumnName], CodeColumnName == "" ? DBNull.Value : r[CodeColumnName],
                        TextColumnName == "" ? "" : Convert.ToString(r[TextColumnName]));
                }
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private System.Data.DataView DataView
        {
            get
            {
                if (DataSource is System.Data.DataView) return (System.Data.DataView)DataSource;
                if (DataSource is System.Data.DataTable) return ((System.Data.DataTable)DataSource).DefaultView;
                return null;
            }
        }

        /// <summary>The value stored to the database: the ID, code or text after ValueMember; DBNull when empty.</summary>
        public object Value4DB
        {
            get
            {
                DateTime date;
                if (PromptButtonType == enPromptButtonType.None)
                    return m_TextBox.Text.Length == 0 ? (object)DBNull.Value
                        // A date editor's value is the date its text holds (its callers cast it to DateTime).
                        : (TSValueType == enTSTextBoxValueType.Date || TSValueType == enTSTextBoxValueType.DateTime) && DateTime.TryParse(m_TextBox.Text, out date) ? (object)date
                        : m_TextBox.Text;
                switch (ValueMember)
                {
                    case enTSTextBoxMemberType.ID: return m_SelectedID;
                    case enTSTextBoxMemberType.Code: return m_SelectedCode;
                    default: return m_SelectedText.Length == 0 ? (object)DBNull.Value : m_SelectedText;
                }
            }
            set
            {
                // an empty text given to a look-up (a page parameter sent empty) chooses nothing
                object v = value == null || PromptButtonType != enPromptButtonType.None && "".Equals(value) ? DBNull.Value : value;
                if (PromptButtonType == enPromptButtonType.None)
                    m_TextBox.Text = v == DBNull.Value ? "" : v.ToString();
                else if (ValueMember == enTSTextBoxMemberType.ID)
                {
                    System.Data.DataView dv = DataView;
                    int found = -1;
                    if (dv != null && IDColumnName != "")
                        for (int i = 0; i < dv.Count && found < 0; i++)
                            if (Convert.ToString(dv[i][IDColumnName]) == Convert.ToString(v)) found = i;
                    if (found >= 0) SelectedIndex = found;
                    else InitSelectedValue(v, DBNull.Value, v == DBNull.Value ? "" : v.ToString());
                }
                else
                    InitSelectedValue(DBNull.Value, ValueMember == enTSTextBoxMemberType.Code ? v : DBNull.Value, v == DBNull.Value ? "" : v.ToString());
                m_ValueChangedByEdit = false;
            }
        }

        public void InitSelectedValue(object id, object code, object text)
        {
            m_SelectedID = id ?? DBNull.Value;
            m_SelectedCode = code ?? DBNull.Value;
            m_SelectedText = text == null || text == DBNull.Value ? "" : text.ToString();
            ShowMember(LostFocusMember);
        }

        private void ShowMember(enTSTextBoxMemberType member)
        {
            object shown = member == enTSTextBoxMemberType.ID ? m_SelectedID : member == enTSTextBoxMemberType.Code ? m_SelectedCode : (object)m_SelectedText;
            m_TextBox.Text = shown == null || shown == DBNull.Value ? "" : shown.ToString();
        }

        public void ResetValueChangedByEdit() { m_ValueChangedByEdit = false; }

        public void FireValueChangedByEdit() { ValueChangedByEdit?.Invoke(this, EventArgs.Empty); }

        public void FirePromptClick()
        {
            if (ReadOnly) return;
            PromptClick?.Invoke(this, new PromptClickEventArgs(enPromptButtonClickType.Popup, true, null));
        }

        public void FirePromptReturn(PromptReturnArgs e) { PromptReturn?.Invoke(this, e); }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Tab && TabKeyPress != null)
            {
                TabKeyPressEventArgs e = new TabKeyPressEventArgs();
                TabKeyPress(this, e);
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>Checks the input: an editor that must not be empty reports its caption.</summary>
        public bool Validation(out string strErrorMsg)
        {
            strErrorMsg = "";
            if (!CanBeEmpty && (Value4DB == DBNull.Value || Convert.ToString(Value4DB).Trim().Length == 0))
            {
                strErrorMsg = (CaptionValidation != "" ? CaptionValidation : Caption) + " 不能为空";
                return false;
            }
            return true;
        }

        /// <summary>Whether the look-up shows its button to maintain the codes (IM criteria hide it).</summary>
        public bool PopupManageButtonVisible { get; set; }

        // Set by SM's (068) order lines and bill designers on their look-up boxes: whether the box shows the
        // chosen item's image, and its border colour (the caption colour is the ITSEditor one below); the box keeps them for its owner.
        public bool ShowImageBox { get; set; }
        public System.Drawing.Color BorderColor { get; set; }
    

        // The ITSEditor members the box answers itself, as TSEditor does for its box (the first commit's own
        // pages keep TSTextBox placeholders in ITSEditor fields): the caption colour an error sets, the check
        // state read from its value, the list pick handed back as a prompt return.
        public event EventHandler CheckedChanged;
        public event PromptPageCreatedEventHandler PromptPageCreated;
        public Color CaptionForeColor { get; set; } = SystemColors.ControlText;
        public bool Checked { get { return Convert.ToString(Value4DB) == "1" || Convert.ToString(Value4DB).ToLower() == "true"; } set { Value4DB = value ? 1 : 0; CheckedChanged?.Invoke(this, EventArgs.Empty); } }
        public bool InitByMethod { get { return false; } }
        public int GetMinWidth() { return 40; }
        public bool ValidationCode(out string strErrorMsg) { return Validation(out strErrorMsg); }
        public void SetErrorMessage(string strErrorMsg) { CaptionForeColor = string.IsNullOrEmpty(strErrorMsg) ? SystemColors.ControlText : Color.Red; }
        public void SetReadMode(bool readOnly) { ReadOnly = readOnly; }
        public void RefreshValue() { foreach (Binding b in DataBindings) b.ReadValue(); }
        public void OnPromptPageCreated(PromptPageCreatedArgs args) { PromptPageCreated?.Invoke(this, args); }
        public void FirePromptReturn4NCodeOrList()
        {
            System.Data.DataView dv = DataSource as System.Data.DataView ?? (DataSource as System.Data.DataTable)?.DefaultView;
            if (dv != null && SelectedIndex >= 0)
                FirePromptReturn(new PromptReturnArgs(dv[SelectedIndex].Row, dv.Table));
        }
    }
}
