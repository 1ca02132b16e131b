/*
 * Adds a finish-percentage range and a route editor to the item attribute criteria page. Once the
 * base class has created its editors, the three are cached, so GetFinishPercentRange can return
 * the range's database values as strings.
 */
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;
using ZalveZa.PageCommon.Controls;
namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4WorkProcess_Criteria : ItemAttribQueryPage_Criteria
    {
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            this.txtFinishPercent = (TSEditor)GetEditor("FinishPercent");
            this.txtFinishPercentTO = (TSEditor)GetEditor("FinishPercentTO");
            this.txtRouteNCodeID = (TSEditor)GetEditor("RouteNCodeID");
        }


        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // Adds nothing to the base criteria; the finish range is exposed only through
            // GetFinishPercentRange.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);
        }

        public void GetFinishPercentRange(out string strFinishPercent, out string strFinishPercentTO)
        {
            // Relies on OnEditorCreated having run first, since the editor fields are unset before
            // then.
            strFinishPercent = this.txtFinishPercent.Value4DB.ToString();
            strFinishPercentTO = this.txtFinishPercentTO.Value4DB.ToString();
        }
    }
}
