// Page 1022 (units of measure: a unit and its conversions): the framework's bill page over MMUOM_Bill, its
// conversion lines in MMUOM_Result (which reads the unit from the bill's field panel), built as the other bill
// pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class MMUOM_b : UIBill
    {
        public MMUOM_b(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationEditType
        {
            get { return typeof(MMUOM_Bill); }
        }

        protected override Type OnGetChildAdapterResultType(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            return typeof(MMUOM_Result);
        }
    }
}
