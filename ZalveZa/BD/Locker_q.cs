// Page 31023 (locked records): the framework's query page whose toolbar Locker_Button builds (the shared lock
// helper button after the base buttons), built as the other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class Locker_q : UIQuery
    {
        public Locker_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(Locker_Button); }
        }
    }
}
