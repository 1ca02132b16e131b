// The presentation of IM's stock-check add page (StockCheckHeader_add, page 38011), by the name the page gives it
// beside StockCheckHeaderAdd_Field: 061's StockCheckPage, which asks about the warehouse's unapproved bills before the
// count is made and opens the saved count's page (38013) over the object of its kind.
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.IM.Presentation
{
    internal class StockCheckHeaderAdd_Define : Logistics.SCM.WarehouseMangement.Win.StockCheckPage
    {
        public StockCheckHeaderAdd_Define(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
