// Page 31026 (bill coding rules: the bill classes, and beside them the coding rule of the selected class) and the
// rule page BDBillCodingRule_b it embeds for each class: the framework's bill page over BDBillCodingRule_Bill with
// its field panel, toolbar and coding segment lines (BDBillCodingRule_Result), built as BD's other bill pages are;
// and the members of those classes that their files use and no piece declares.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class BDBillCodingRule_b : UIBill
    {
        public BDBillCodingRule_b(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationEditType
        {
            get { return typeof(BDBillCodingRule_Bill); }
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(BDBillCodingRule_Field); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(BDBillCodingRule_Button); }
        }

        protected override Type OnGetChildAdapterResultType(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            return typeof(BDBillCodingRule_Result);
        }
    }

    partial class BDBillCodingRuleSetting_q
    {
        private BDBillCodingRuleSetting_Query ThePresentation;
        private BDBillCodingRuleSetting_Result resultAdapter;
        private BDBillCodingRule_b billCodingRule;
    }
}

namespace ZalveZa.BD.Adapter
{
    partial class BDBillCodingRule_Button
    {
        public BDBillCodingRule_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }

    partial class BDBillCodingRule_Result
    {
        /// <summary>Set when a coding segment is edited; IsInputChanged reports and clears it.</summary>
        internal bool mbolIsInputChange;

        /// <summary>The bill class whose rule the lines are (the page parameter BDBillClassID).</summary>
        internal int lngBDBillClassID;
    }
}

namespace ZalveZa.BD.Presentation
{
    partial class BDBillCodingRule_Bill
    {
        private BDBillCodingRule_Result mAdapterResult;
    }
}
