/*
 * Gives the query base class the presentation, result and criteria types it works with, and builds
 * the concrete query and result objects when the base asks for them. Each factory call also stores
 * what it builds in headerQueryPage or headerResultPage, which the button handlers in the rest of
 * the class use to drive the header grid.
 */
using System;
using System.Windows.Forms;

using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.AppConfig;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;

using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.Adapter;
using CYSAREX.Data.Contants;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4ManagerApprove_q : UIQueryPerm
    {
        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceHeader4ManagerApprove_Query); }
        }
        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceHeader4ManagerApprove_Result); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceHeader4ManagerApprove_Criteria); }
        }

        /// <summary>
        /// A new adapter is built on every call and replaces the stored one; it is bound to grdMain
        /// and dataListView and gets a reference back to this control.
        /// </summary>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {

            headerResultPage = new ZalveZa.SM.Adapter.SMInvoiceHeader4ManagerApprove_Result(grdMain, dataListView, this);

            return headerResultPage;
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The query object receives the page parameters and this control's Controls
            // collection, and later serves the handlers' PerformQuery and PerformAction calls.
            headerQueryPage = new ZalveZa.SM.Presentation.SMInvoiceHeader4ManagerApprove_Query(this.PageParms, this.Controls, this);
            return headerQueryPage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
