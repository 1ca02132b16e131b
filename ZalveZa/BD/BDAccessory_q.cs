// Pages 1067/1068 (bill attachments: the list of a bill's attachments and one attachment's edit page), which BD's
// coding, customer and supplier pages open with AccessoryBillID and AccessorySourceType: the framework's query and
// define pages over BDAccessory_Query and BDAccessory_Edit/BDAccessory_Field, built as the other pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class BDAccessory_q : UIQuery
    {
        public BDAccessory_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(BDAccessory_Query); }
        }
    }

    public class BDAccessory_d : UIDefine
    {
        public BDAccessory_d(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationEditType
        {
            get { return typeof(BDAccessory_Edit); }
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(BDAccessory_Field); }
        }
    }
}
