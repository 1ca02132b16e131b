// Work-process progress (page 30027, SMInvoiceHeader4WorkProcess_q, its page in one file): the page's (StringDict)
// constructor, which hooks its page-ready handler (the query menus) and its toolbar's resize handler, and the lost
// fields its code uses, typed from their use as its siblings hold them (SMInvoiceHeader4InStockPage.cs); the result's
// constructor the page calls, which takes the page's customer list view as the result's own list; CanModify, which
// the delete and submit handlers read as "no selected order is approved yet" (ApproveStatus empty or 0, as the
// all-orders result reads it); the designer's button styles (ButtonOnly 0, SmallButton 1: the numbers its sibling
// pages give the same buttons); and the parameter-display dialog its settings button opens, whose layout is in no
// file: a blank dialog that saves nothing.
using System.Collections.Generic;
using System.Data;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4WorkProcess_q
    {
        private System.ComponentModel.IContainer components;

        /// <summary>The page's customer list view, handed to its result.</summary>
        private Controls.CustomerListView customerListView = new Controls.CustomerListView();

        private Presentation.SMInvoiceHeader4WorkProcess_Query presentation;
        private Adapter.SMInvoiceHeader4WorkProcess_Result result;
        private Adapter.SMInvoiceHeader4WorkProcess_Criteria adapterCriteria;
        private ZalveZa.Adapter.AdapterButtonToolStripPerm adapterButton;

        /// <summary>The report buttons under each print/preview/fax/template button, by that button's action name.</summary>
        private Dictionary<string, List<IERPButton>> mainMenuButtonList = new Dictionary<string, List<IERPButton>>();

        /// <summary>Whether hidden toolbar buttons count when the toolbar is laid out.</summary>
        private bool includeHiddenButtons;

        /// <summary>The gap between the toolbar's buttons.</summary>
        private int Margin_Button;

        private string customActionName1 = "";
        private string customActionName2 = "";
        private string customActionName3 = "";

        public SMInvoiceHeader4WorkProcess_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.PageReady += InitPage;
            this.pnlButtonNew.SizeChanged += pnlMaintain_SizeChanged;
        }
    }

    /// <summary>The work-process parameter display settings, opened by the page's settings button.</summary>
    public class frmWorkProcessShowParms : UIBase.UIPageBase
    {
        /// <summary>True once the settings were saved; the page then queries again.</summary>
        public bool SaveSuccess;
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4WorkProcess_Result
    {
        public SMInvoiceHeader4WorkProcess_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, Controls.CustomerListView customerListView, SMInvoiceHeader4WorkProcess_q page)
            : this(dataGrid)
        {
            this.CustomerListView = customerListView;
            this.CustomerListView.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.ProductProcess);
        }

        /// <summary>True when no selected order (ticked, else the current ones) is approved.</summary>
        internal bool CanModify()
        {
            List<DataRow> rows = ReadSelectedCheckBox();
            if (rows.Count <= 0)
                rows = ReadSelectedLine();
            foreach (DataRow dr in rows)
            {
                string status = dr["ApproveStatus"].ToString().Trim();
                if (status != "" && status != "0")
                    return false;
            }
            return true;
        }
    }
}

namespace ZalveZa.Controls
{
    /// <summary>The styles of TSImageButtonNew (its ButtonStyle number).</summary>
    public static class ButtonStyle
    {
        public const int ButtonOnly = 0;
        public const int SmallButton = 1;
    }
}
