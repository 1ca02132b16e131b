// The universal field editor of the client's pages: a caption and a TSTextBox (look-up text box).
// Written from its callers; the value logic lives in TSTextBox.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.Controls
{
    public class TSEditor : TSEditorCaption, ITSEditor, ICreatePromptPageControl
    {
        private readonly TSTextBox m_Box;
        private string m_ErrorMessage = "";

        public event EventHandler ValueChangedByEdit;
        public event EventHandler ReadOnlyChanged;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler CheckedChanged;
        public event EventHandler PopupGetDataSource;
        public event PromptClickEventHandler PromptClick;
        public event PromptReturnEventHandler PromptReturn;
        public event PromptPageCreatedEventHandler PromptPageCreated;
        public event PromptParmsNeedEventHandler PromptParmsNeed;
        public event PromptBizObjCreatedEventHandler PromptBizObjCreated;

        public TSEditor() : this(new TSTextBox())
        {
        }

        private TSEditor(TSTextBox box) : base(box)
        {
            m_Box = box;
            Caption = "";
            Height = box.Height;
            box.ValueChangedByEdit += (s, e) => { ResolvePromptText(); ValueChangedByEdit?.Invoke(this, e); };
            box.ReadOnlyChanged += (s, e) => ReadOnlyChanged?.Invoke(this, e);
            box.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            box.TextChanged += (s, e) => OnTextChanged(e);
            box.PromptClick += (s, e) => OnPromptClick(e);
            box.PromptReturn += (s, e) => PromptReturn?.Invoke(this, e);
            box.hir().KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape && m_List != null && m_List.Visible) { m_List.Hide(); e.Handled = true; } };
            box.hir().KeyPress += (s, e) => OnKeyPress(e);
        }

        internal TSTextBox TextBox { get { return m_Box; } }

        /// <summary>The caption and the box are laid out by the editor on its own size (TSEditorCaption), a page's scaling
        /// scaled with it: scaled again, the box would reach past the editor and its button lie under the next control.</summary>
        protected override bool ScaleChildren { get { return false; } }

        [Browsable(true)]
        public override string Text { get { return m_Box.Text; } set { m_Box.Text = value; } }
        public object Value4DB { get { return m_Box.Value4DB; } set { m_Box.Value4DB = value; } }
        public string FieldName { get { return m_Box.FieldName; } set { m_Box.FieldName = value; } }
        public string JFieldName { get { return Name; } set { Name = value; } }
        public object SelectedID { get { return m_Box.SelectedID; } set { m_Box.Value4DB = value; } }
        public object SelectedCode { get { return m_Box.SelectedCode; } set { m_Box.SelectedCode = value; } }
        public string SelectedText { get { return m_Box.SelectedText; } set { m_Box.SelectedText = value; } }
        public int SelectedIndex { get { return m_Box.SelectedIndex; } set { m_Box.SelectedIndex = value; } }
        public bool ReadOnly { get { return m_Box.ReadOnly; } set { m_Box.ReadOnly = value; } }
        public bool TextBoxReadOnly { get { return m_Box.TextBoxReadOnly; } set { m_Box.TextBoxReadOnly = value; } }
        public bool CanBeEmpty { get { return m_Box.CanBeEmpty; } set { m_Box.CanBeEmpty = value; } }
        public string CaptionValidation { get { return m_Box.CaptionValidation; } set { m_Box.CaptionValidation = value; } }
        public bool Checked { get { return Convert.ToString(Value4DB) == "1" || Convert.ToString(Value4DB).ToLower() == "true"; } set { Value4DB = value ? 1 : 0; CheckedChanged?.Invoke(this, EventArgs.Empty); } }
        public bool Multiline { get { return m_Box.Multiline; } set { m_Box.Multiline = value; } }
        public bool WordWrap { get { return m_Box.WordWrap; } set { m_Box.WordWrap = value; } }
        public bool ShowImageBox { get; set; }
        /// <summary>The image of the chosen value (CM's parameter panels show a parameter value's picture).</summary>
        public Image Image { get; set; }
        public bool InitByMethod { get { return false; } }
        public char PasswordChar { get { return m_Box.PasswordChar; } set { m_Box.PasswordChar = value; } }
        public CharacterCasing CharacterCasing { get { return m_Box.CharacterCasing; } set { m_Box.CharacterCasing = value; } }
        public HorizontalAlignment TextAlign { get { return m_Box.TextAlign; } set { m_Box.TextAlign = value; } }
        public int MaxLength { get { return m_Box.MaxLength; } set { m_Box.MaxLength = value; } }
        public int SelectionStart { get { return m_Box.SelectionStart; } set { m_Box.SelectionStart = value; } }
        public List<string> ListColumns { get { return m_Box.ListColumns; } }
        public string IDColumnName { get { return m_Box.IDColumnName; } set { m_Box.IDColumnName = value; } }
        public string CodeColumnName { get { return m_Box.CodeColumnName; } set { m_Box.CodeColumnName = value; } }
        public string TextColumnName { get { return m_Box.TextColumnName; } set { m_Box.TextColumnName = value; } }
        public string PromptReturnField { get { return m_Box.PromptReturnField; } set { m_Box.PromptReturnField = value; } }
        public object DataSource { get { return m_Box.DataSource; } set { m_Box.DataSource = value; DataSourceChanged?.Invoke(this, EventArgs.Empty); } }
        public int PromptBizObjID { get { return m_Box.PromptBizObjID; } set { m_Box.PromptBizObjID = value; } }
        public int NCodeClassID { get { return m_Box.NCodeClassID; } set { m_Box.NCodeClassID = value; } }
        public bool IncludeNCodeForbidden { get { return m_Box.IncludeNCodeForbidden; } set { m_Box.IncludeNCodeForbidden = value; } }
        public bool ResetInputPromptDataNextTime { get { return m_Box.ResetInputPromptDataNextTime; } set { m_Box.ResetInputPromptDataNextTime = value; } }
        public bool AlwaysPromptItemModel { get { return m_Box.AlwaysPromptItemModel; } set { m_Box.AlwaysPromptItemModel = value; } }
        public bool PromptStepAllowNotExists { get { return m_Box.PromptStepAllowNotExists; } set { m_Box.PromptStepAllowNotExists = value; } }
        public enPromptButtonType PromptButtonType { get { return m_Box.PromptButtonType; } set { m_Box.PromptButtonType = value; } }
        public enTSTextBoxMemberType ValueMember { get { return m_Box.ValueMember; } set { m_Box.ValueMember = value; } }
        public enTSTextBoxMemberType GetFocusMember { get { return m_Box.GetFocusMember; } set { m_Box.GetFocusMember = value; } }
        public enTSTextBoxMemberType LostFocusMember { get { return m_Box.LostFocusMember; } set { m_Box.LostFocusMember = value; } }
        public enTSTextBoxValueType TSValueType { get { return m_Box.TSValueType; } set { m_Box.TSValueType = value; } }
        public string FormatString { get { return m_Box.FormatString; } set { m_Box.FormatString = value; } }
        public string MinValue { get { return m_Box.MinValue; } set { m_Box.MinValue = value; } }
        public string MaxValue { get { return m_Box.MaxValue; } set { m_Box.MaxValue = value; } }
        public bool IsPercent { get { return m_Box.IsPercent; } set { m_Box.IsPercent = value; } }
        public bool IsNChar { get { return m_Box.IsNChar; } set { m_Box.IsNChar = value; } }
        public bool IsCode { get { return m_Box.IsCode; } set { m_Box.IsCode = value; } }
        public string ErrorMessage { get { return m_ErrorMessage; } }

        public int GetMinWidth()
        {
            return TSEditorLeft + 120;
        }

        public void InitSelectedValue(object objSelectedID, object objSelectedCode, object objSelectedText)
        {
            m_Box.InitSelectedValue(objSelectedID, objSelectedCode, objSelectedText);
        }

        public bool Validation(out string strErrorMsg)
        {
            bool ok = m_Box.Validation(out strErrorMsg);
            SetErrorMessage(strErrorMsg);
            return ok;
        }

        public bool ValidationCode(out string strErrorMsg)
        {
            return Validation(out strErrorMsg);
        }

        public void SetErrorMessage(string strErrorMsg)
        {
            m_ErrorMessage = strErrorMsg ?? "";
            CaptionForeColor = m_ErrorMessage.Length == 0 ? SystemColors.ControlText : Color.Red;
        }

        public void SetReadMode(bool readOnly)
        {
            ReadOnly = readOnly;
        }

        public void FirePromptReturn4NCodeOrList()
        {
            System.Data.DataView dv = m_Box.DataSource as System.Data.DataView ?? (m_Box.DataSource as System.Data.DataTable)?.DefaultView;
            int i = m_Box.SelectedIndex;
            if (dv != null && i >= 0)
                m_Box.FirePromptReturn(new PromptReturnArgs(dv[i].Row, dv.Table));
        }

        /// <summary>Reads the bound value again, so the editor shows what its data source now holds.</summary>
        public void RefreshValue()
        {
            foreach (Binding b in DataBindings) b.ReadValue();
        }

        public void FirePromptClick()
        {
            m_Box.FirePromptClick();
        }

        public void FireValueChangedByEdit()
        {
            m_Box.FireValueChangedByEdit();
        }

        /// <summary>Text typed into an editor of a prompt object (PromptBizObjID): the object's row of that code (or
        /// name), its criteria those the page's PromptBizObjCreated gives, is chosen and returned as the prompt's return;
        /// text no row has leaves the editor without a value.</summary>
        private void ResolvePromptText()
        {
            if (PromptBizObjID <= 0 || m_Box.PromptButtonType == enPromptButtonType.None)
                return;
            try
            {
                string text = m_Box.Text.Trim();
                m_Box.InitSelectedValue(DBNull.Value, DBNull.Value, text);
                if (text == "")
                    return;
                ZalveZa.BizObj.ERPBizObjBase promptBizObj = new ZalveZa.BizObj.ERPBizObjBase(PromptBizObjID);
                PromptBizObjCreatedArgs args = new PromptBizObjCreatedArgs(promptBizObj, enPromptBizObjCreatedAction.InputPromptValidating, "");
                OnPromptBizObjCreated(args);
                int errorDataBase = 0;
                CYSAREX.Data.Contants.enDataProxyError errorDataProxy = CYSAREX.Data.Contants.enDataProxyError.None;
                string errorDescription = "";
                System.Data.DataView rows = ZalveZa.Data.WSSynCaller.GetOnePage(false, promptBizObj.QuerySelectType, args.Filter,
                    ref errorDataBase, ref errorDataProxy, ref errorDescription);
                if (errorDescription != "")
                    throw new Exception(errorDescription);
                foreach (System.Data.DataRowView row in rows)
                {
                    if ((CodeColumnName == "" || Convert.ToString(row[CodeColumnName]).Trim() != text)
                        && (TextColumnName == "" || Convert.ToString(row[TextColumnName]).Trim() != text))
                        continue;
                    m_Box.InitSelectedValue(row[IDColumnName], CodeColumnName == "" ? DBNull.Value : row[CodeColumnName],
                        TextColumnName == "" ? "" : row[TextColumnName]);
                    // the rows kept as its list (as a prompt click loads them), so a return that sets the ID again shows the row
                    if (m_Box.DataSource == null)
                        m_Box.DataSource = rows;
                    m_Box.FirePromptReturn(new PromptReturnArgs(row.Row, rows.Table));
                    return;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        protected virtual void OnPromptClick(PromptClickEventArgs e)
        {
            LoadList();
            PromptClick?.Invoke(this, e);
            if (!e.Handled && e.ShowPopup)
                ShowList();
        }

        private void LoadList()
        {
            if (m_Box.DataSource == null)
                PopupGetDataSource?.Invoke(this, EventArgs.Empty);
            // no list of its own: the prompt object's rows (its criteria those the page's PromptBizObjCreated gives), the
            // picker's list to choose from
            if (m_Box.DataSource == null && PromptBizObjID > 0)
            {
                ZalveZa.BizObj.ERPBizObjBase prompt = new ZalveZa.BizObj.ERPBizObjBase(PromptBizObjID);
                PromptBizObjCreatedArgs args = new PromptBizObjCreatedArgs(prompt, enPromptBizObjCreatedAction.GetListData, "");
                OnPromptBizObjCreated(args);
                int total, error = 0; string key, message = ""; List<System.Data.DataColumn> added; CYSAREX.Data.Contants.enDataProxyError proxy = 0;
                m_Box.DataSource = prompt.GetPage(PromptBizObjID, 0, false, false, prompt.QuerySelectType, -1, -1, 1, true, false, "", "", args.Filter, false, "",
                    null, out total, out key, out added, ref error, ref proxy, ref message);
            }
        }

        private global::Controls.BindableListControl m_List;

        /// <summary>The editor's rows in the list under its box: their columns those of ListColumns (or the prompt object's
        /// shown result columns) under the captions of the prompt object's result configuration, the constants the page's
        /// PromptConstData leaves.</summary>
        private void ShowList()
        {
            System.Data.DataView rows = m_Box.DataSource as System.Data.DataView ?? (m_Box.DataSource as System.Data.DataTable)?.DefaultView;
            if (rows == null)
                return;
            if (m_List == null)
            {
                m_List = new global::Controls.BindableListControl(m_Box.hir(), m_Box.Width);
                m_List.PromptReturn += (s, e) => ChooseListRow(e.SelectedDataRow);
                m_List.AddClicked += (s, e) => OnListButtonClick(PopupAddClicked);
                m_List.ManageClicked += (s, e) => OnListButtonClick(PopupManageClicked);
                // closed with the box's form: a page's criteria editors are shown again in a new 过滤 dialog, and a list made
                // before that modal dialog was disabled by it; the next prompt makes the list anew
                m_Box.FindForm().FormClosed += (s, e) => { m_List?.Dispose(); m_List = null; };
            }
            if (PromptConstData != null)
            {
                PromptConstDataArgs constArgs = new PromptConstDataArgs(FieldName, "");
                PromptConstData(this, constArgs);
                rows.RowFilter = constArgs.CustomerCriteria;
            }
            List<string> shown = SetListCaptions(rows.Table, PromptBizObjID);
            m_List.ManageButtonVisible = PopupManageButtonVisible;
            m_List.Width = Math.Max(m_Box.Width, 120);
            m_List.ListColumns = ListColumns.Count == 0 ? shown : new List<string>(ListColumns);
            m_List.ItemList = rows;
            // under the box, above it where the screen ends below
            Rectangle area = Screen.FromControl(m_Box).WorkingArea;
            Point at = m_Box.PointToScreen(new Point(0, m_Box.Height));
            if (at.Y + m_List.Height > area.Bottom)
                at.Y -= m_List.Height + m_Box.Height;
            if (at.X + m_List.Width > area.Right)
                at.X = area.Right - m_List.Width;
            m_List.Location = at;
            m_List.Show();
            m_List.BringToFront();
        }

        /// <summary>Heads the list's columns with the captions of the prompt object's result configuration; its shown
        /// (Visible) columns among them, in their order (the grid's cell list takes the captions too).</summary>
        internal static List<string> SetListCaptions(System.Data.DataTable rows, int promptBizObjID)
        {
            List<string> shown = new List<string>();
            System.Data.DataTable config = promptBizObjID > 0 ? ZalveZa.ConfigData.RequestBizObjData.Request(promptBizObjID, "_BizResult") : null;
            if (config != null)
                foreach (System.Data.DataRow field in config.Select("", "ShowSeq"))
                {
                    string name = Convert.ToString(field["FieldName"]).Trim();
                    if (!rows.Columns.Contains(name))
                        continue;
                    rows.Columns[name].Caption = Convert.ToString(field["FieldCaption"]).Trim();
                    if (Convert.ToInt32(field["Visible"]) != 0)
                        shown.Add(name);
                }
            return shown;
        }

        /// <summary>A row chosen in the list: the editor's row (SelectedIndex), returned as the prompt's return, a change by
        /// the user's edit as a typed code is (ValueChangedByEdit).</summary>
        private void ChooseListRow(System.Data.DataRow row)
        {
            System.Data.DataView rows = m_Box.DataSource as System.Data.DataView ?? (m_Box.DataSource as System.Data.DataTable)?.DefaultView;
            for (int i = 0; rows != null && i < rows.Count; i++)
                if (rows[i].Row == row)
                {
                    m_Box.SelectedIndex = i;
                    m_Box.ResetValueChangedByEdit();
                    m_Box.FirePromptReturn(new PromptReturnArgs(row, rows.Table));
                    ValueChangedByEdit?.Invoke(this, EventArgs.Empty);
                    return;
                }
        }

        /// <summary>The list's add or manage button: the page's handler (an add page opened as a dialog); the prompt object's
        /// rows read again after it, so the list holds a code it added and the editor shows its chosen row.</summary>
        private void OnListButtonClick(HandledEventHandler handler)
        {
            m_List.Hide();
            handler?.Invoke(this, new HandledEventArgs());
            if (PromptBizObjID <= 0)
                return;
            object id = SelectedID;
            m_Box.DataSource = null;
            LoadList();
            if (id != DBNull.Value)
                SelectedID = id;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_List != null)
                m_List.Dispose();
            base.Dispose(disposing);
        }

        public virtual void OnPromptPageCreated(PromptPageCreatedArgs args)
        {
            PromptPageCreated?.Invoke(this, args);
        }

        protected virtual void OnPromptParmsNeed(PromptParmsNeedArgs e)
        {
            PromptParmsNeed?.Invoke(this, e);
        }

        protected internal virtual void OnPromptBizObjCreated(PromptBizObjCreatedArgs e)
        {
            PromptBizObjCreated?.Invoke(this, e);
        }
    
        /// <summary>Raised by the add button of the editor's drop-down list (063 BillCodingPage_Field subscribes).</summary>
        public event System.ComponentModel.HandledEventHandler PopupAddClicked;

        /// <summary>Raised by the manage button of the editor's drop-down list.</summary>
        public event System.ComponentModel.HandledEventHandler PopupManageClicked;
    
        /// <summary>The editor's look-up text box, as pages reach it with a (TSTextBox) cast (its ListColumns ...).</summary>
        public static explicit operator TSTextBox(TSEditor editor) { return editor == null ? null : editor.m_Box; }

        /// <summary>Whether the look-up shows its button to maintain the codes (SM fields hide it).</summary>
        public bool PopupManageButtonVisible { get { return m_Box.PopupManageButtonVisible; } set { m_Box.PopupManageButtonVisible = value; } }

        /// <summary>Asks for the filter of the editor's constant list (AM criteria limit their choices by it).</summary>
        public event PromptConstDataEventHandler PromptConstData;

        // Members 074's WPBillPutMode sets in its designer: the key prompt it starts with (none), how an error is
        // marked (its image and whether it shows), whether text typed where data is required clears the data,
        // the key-prompt state and the editor's index among its page's editors.
        public object DbKeyPrompt { get; set; }
        public ZalveZa.UIBase.enUIBorderImageType ErrorImageType { get; set; }
        public bool ErrorVisible { get; set; }
        public bool IsClearDataWhenWriteNotNullText { get; set; }
        public bool isKeyPromptSelecting { get; set; }
        public int nIndex { get; set; }

        /// <summary>The editor's value, as Value4DB.</summary>
        public object Value { get { return Value4DB; } set { Value4DB = value; } }

        /// <summary>The value type, as TSValueType.</summary>
        public enTSTextBoxValueType ValueType { get { return TSValueType; } set { TSValueType = value; } }

        /// <summary>A choice returned from the look-up (by key or button): the prompt's return.</summary>
        public event TSTextBoxPromptReturnHandler KeyPromptSelecting
        {
            add { PromptReturn += new PromptReturnEventHandler(value); }
            remove { PromptReturn -= new PromptReturnEventHandler(value); }
        }

        /// <summary>The value changed by the user's edit.</summary>
        public event EventHandler ValueChanged
        {
            add { ValueChangedByEdit += value; }
            remove { ValueChangedByEdit -= value; }
        }

        private ToolTip m_ToolTip;

        // the editor's tip, shown over its caption and its box (058's door parameter panel shows the caption so)
        public void SetToolTip(string text)
        {
            if (m_ToolTip == null)
                m_ToolTip = new ToolTip();
            m_ToolTip.SetToolTip(this, text);
            m_ToolTip.SetToolTip(m_Box, text);
        }
        // Set by SM's (068) bill designers: which sides of the editor's border are drawn and their colour; the
        // editor keeps them.
        public ZalveZa.UIControl.enBorderSides BorderSides { get; set; }
        public Color BorderColor { get; set; }
    

        /// <summary>The chosen value of a list editor (AM's chart settings set and read it): its value for the database.</summary>
        public object SelectedValue { get { return Value4DB; } set { Value4DB = value; } }

        /// <summary>The editor's list was replaced (the old stock manager filters its warehouse list by item kind on it).</summary>
        public event EventHandler DataSourceChanged;
    }
}
