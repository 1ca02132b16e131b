// Page 31002 (one code of a coding class: customer, employee, item ...; CommonPopupManager opens it to add an
// employee from an editor): the framework's define page over NCode_Edit with its field panel NCode_Field and
// toolbar NCode_Button, built as BD's other define pages are; and the pieces of those classes that their files
// use and no piece declares.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class NCode_d : UIDefine
    {
        public NCode_d(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationEditType
        {
            get { return typeof(NCode_Edit); }
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(NCode_Field); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(NCode_Button); }
        }
    }
}

namespace ZalveZa.BD.Adapter
{
    partial class NCode_Button
    {
        public NCode_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }
}

namespace ZalveZa.BD.Presentation
{
    partial class NCode_Edit
    {
        /// <summary>The business object of the page (10003 customers, 10011 employees), as the operation log tells them apart.</summary>
        private string pev
        {
            get { return this.PageParms.ContainsKey("_BizObjID") ? this.PageParms["_BizObjID"] : ""; }
        }
    }
}
