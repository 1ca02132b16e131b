// The presentation of IM's stock-check add page (StockCheckHeader_add, page 38011), lost: the page names it as
// its edit presentation beside StockCheckHeaderAdd_Field; the framework's edit presentation does its work
// (the business object's fields and save), created as UIDefine creates it.
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.IM.Presentation
{
    public class StockCheckHeaderAdd_Define : ZalveZa.Presentation.PresentationEdit
    {
        public StockCheckHeaderAdd_Define(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
