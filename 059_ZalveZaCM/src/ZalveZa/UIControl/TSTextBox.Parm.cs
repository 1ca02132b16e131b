// The members CM's bill parameter panel (TSBillParmPanelEx) sets on the look-up boxes it creates for the
// parameters: the kind of value a box holds, the row it stands in, its bound value, its prompt events.
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;

namespace ZalveZa.UIControl
{
    public partial class TSTextBox
    {
        private enTSTextBoxMemberType m_MemberType = enTSTextBoxMemberType.String;

        public event PromptParmsNeedEventHandler PromptParmsNeed;

        public event PromptBizObjCreatedEventHandler PromptBizObjCreated;

        /// <summary>Text or number, editable or read-only.</summary>
        public enTSTextBoxMemberType MemberType
        {
            get { return m_MemberType; }
            set
            {
                m_MemberType = value;
                ReadOnly = value == enTSTextBoxMemberType.StringReadOnly || value == enTSTextBoxMemberType.DoubleReadonly;
                TSValueType = value == enTSTextBoxMemberType.Double || value == enTSTextBoxMemberType.DoubleReadonly
                    ? enTSTextBoxValueType.Number : enTSTextBoxValueType.String;
            }
        }

        /// <summary>The column of the picked row the box takes as its value.</summary>
        public string PromptValueItemMember
        {
            get { return PromptReturnField; }
            set { PromptReturnField = value; }
        }

        /// <summary>The row of the parameter layout the box stands in.</summary>
        public int EditorRow { get; set; }

        /// <summary>The value, as bound to the parameter's row.</summary>
        public object Value
        {
            get { return Value4DB; }
            set { Value4DB = value; }
        }

        public Image SelectedImage { get; set; }

        public enBorderSides BorderSides { get; set; }

        /// <summary>Words the box suggests while typing.</summary>
        public AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get
            {
                m_TextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                m_TextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                return m_TextBox.AutoCompleteCustomSource;
            }
        }

        public void OnPromptParmsNeed(PromptParmsNeedArgs e)
        {
            if (PromptParmsNeed != null)
                PromptParmsNeed(this, e);
        }

        public void OnPromptBizObjCreated(PromptBizObjCreatedArgs e)
        {
            if (PromptBizObjCreated != null)
                PromptBizObjCreated(this, e);
        }
    }
}
