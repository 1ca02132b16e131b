// The editor contract every field editor of the client implements (TSEditor, TSCheckBox, TSRichTextBox).
// Written from its implementers and callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public interface ITSEditor : ICreatePromptPageControl
    {
        string Name { get; set; }
        string Text { get; set; }
        string Caption { get; set; }
        string CaptionValidation { get; set; }
        Color CaptionForeColor { get; set; }
        Color BackColor { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        bool ReadOnly { get; set; }
        bool TextBoxReadOnly { get; set; }
        bool Checked { get; set; }
        bool CanBeEmpty { get; set; }
        bool Multiline { get; set; }
        bool InitByMethod { get; }
        char PasswordChar { get; set; }
        CharacterCasing CharacterCasing { get; set; }
        int SelectedIndex { get; set; }
        object Value4DB { get; set; }
        string FieldName { get; }
        string JFieldName { get; set; }
        object SelectedID { get; }
        object SelectedCode { get; }
        string SelectedText { get; }
        int PromptBizObjID { get; }
        enPromptButtonType PromptButtonType { get; }

        bool Focus();
        int GetMinWidth();
        void InitSelectedValue(object objSelectedID, object objSelectedCode, object objSelectedText);
        bool Validation(out string strErrorMsg);
        bool ValidationCode(out string strErrorMsg);
        void SetErrorMessage(string strErrorMsg);
        void FirePromptReturn4NCodeOrList();
        void FirePromptClick();
        void FireValueChangedByEdit();
        void SetReadMode(bool readOnly);
        void RefreshValue();

        event EventHandler TextChanged;
        event EventHandler SelectedIndexChanged;
        event EventHandler CheckedChanged;
        event EventHandler ReadOnlyChanged;
        event EventHandler ValueChangedByEdit;
        event PromptClickEventHandler PromptClick;
        event KeyEventHandler KeyDown;
        event KeyPressEventHandler KeyPress;
        event EventHandler LostFocus;
        event EventHandler VisibleChanged;
    }
}
