/*
 * Query page setup for a permission-based screen. When permissions are initialised it titles the
 * page, builds the print menu, grid columns, query controls and buttons, loads defaults and
 * finishes initialisation. The overrides give the base class the result, query and button types
 * and build those objects. The button adapter and query presentation are kept in fields for later
 * use.
 */
namespace ZalveZa.BD
{
    using System;
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.IAdapter;
    using ZalveZa.Presentation;
    using ZalveZa.UIBase;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.BD.Adapter;
    using ZalveZa.BD.Presentation;

    public partial class BDNCodePage : UIQueryPerm
    {
        /// <summary>
        /// Setup runs in a fixed order. An exception at any step skips the remaining steps,
        /// including InitFinished, and is only reported through showErrMessage.
        /// </summary>
        private void BDNCodePage_PermInited(object sender, EventArgs e)
        {
            try
            {
                lblTitle.Text = this.Text.Trim();
                InitPrintMenu();
                InitGridColumns();
                InitQueryControls();
                InitButtons();
                LoadDefaultValues();
                InitFinished();
            }
            catch (Exception ex){
                showErrMessage(ex);
            }
        }

        /// <summary>
        /// These three type overrides must match the objects built in the OnGet methods below.
        /// </summary>
        protected override Type AdapterResultType
        {
            get { return typeof(BDNCodePage_Result); }
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(BDNCodePage_Query); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(BDNCodePage_Button); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // The result adapter gets the main grid, the list view, the sub grid and the toolbar
            // buttons it works with.
            return new BDNCodePage_Result(((UIQuery)this).grdMain, mtvList, grdSub, tsbNew, tsbEdit, tsbDelete, tsbSave, tsbExport);
        }

        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The base class builds the adapter. The as-cast leaves the field null if it is not a
            // BDNCodePage_Button.
            buttonAdapter = base.OnGetAdapterButton(e) as BDNCodePage_Button;
            return buttonAdapter;
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            queryPresentation = new BDNCodePage_Query(this.Params, this.Controls);
            return queryPresentation;
        }

        private void InitPrintMenu()
        {
            // The report type stays 0 when _BizObjID is missing or not one of the IDs below.
            int reportType = 0;
            string bizObjId = "";
            if (this.Params.ContainsKey("_BizObjID"))
            {
                bizObjId = this.Params["_BizObjID"].ToString().Trim();
            }

            if (bizObjId == "303")
            {
                reportType = 130100;
            }
            else if (bizObjId == "10110")
            {
                reportType = 130200;
            }
            else if (bizObjId == "10013")
            {
                // Shares the same report type as 10110.
                reportType = 130200;
            }
            else if (bizObjId == "10003")
            {
                reportType = 130400;
            }
            else if (bizObjId == "10011")
            {
                reportType = 130500;
            }
            else if (bizObjId == "10016")
            {
                reportType = 130000;
            }

            // Menu items are built from the report type, attached to tsbPrint, and the menu is
            // then refreshed.
            ERPToolStripMenuItem[] menuItems = PrintMenuHelper.CreatePrintMenuItems(reportType);
            PrintMenuHelper.AddMenuItems(tsbPrint, menuItems);
            PrintMenuHelper.RefreshMenu(tsbPrint);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
