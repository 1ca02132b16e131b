/*
 * Drives a fiscal-year query form. The constructors fill the year drop-down from a view query
 * before hooking its change handler, so binding the list does not trigger a query. A presentation
 * query object, created with the page parameters and control collection, is kept in
 * fiscalYearQuery. OnLoad reads its current fiscal period, selects that year and runs the first
 * query. Each later selection pushes the year ID and number into it and queries again. After
 * results bind, the period controls are set from its flags, and their state is copied back into
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.IM
{
    public partial class FDFiscalYear_q : UIQuery
    {
        private ZalveZa.IM.Presentation.FDFiscalYear_Query fiscalYearQuery;

        #region constructor

        public FDFiscalYear_q()
        {
            InitializeComponent();
            LoadFiscalYear();
            // The handler is attached only after LoadFiscalYear binds the data source, so
            // selection changes raised during binding never reach it.
            cbFiscalYear.SelectedIndexChanged += new EventHandler(cbFiscalYear_SelectedIndexChanged);
        }

        public FDFiscalYear_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            LoadFiscalYear();
            // Keeps the same order as the parameterless constructor, for the same reason.
            cbFiscalYear.SelectedIndexChanged += new EventHandler(cbFiscalYear_SelectedIndexChanged);
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // fiscalYearQuery is used without a null check, so OnGetPresentationQuery must already
            // have assigned it. Setting SelectedValue below can raise SelectedIndexChanged if the
            // index changes, which runs a query of its own before the explicit one.
            fiscalYearQuery.GetFiscalPeriod();
            cbFiscalYear.SelectedValue = fiscalYearQuery.FiscalYearID;

            fiscalYearQuery.PerformQuery();
        }

        private void cbFiscalYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any exception in this block, such as Convert.ToInt32 failing on non-numeric
                // text, goes to WinFunction.DealWithError instead of escaping the event.
                fiscalYearQuery.FiscalYearID = Convert.ToInt32(cbFiscalYear.SelectedValue);

                // The number comes from the displayed FiscalYear column text, not from the
                // selected value.
                fiscalYearQuery.FiscalYear = Convert.ToInt32(cbFiscalYear.Text);

                fiscalYearQuery.PerformQuery();
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        private void LoadFiscalYear()
        {
            DataTable dt;

            dt = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(32000, "").ToTable();
            cbFiscalYear.DataSource = dt;
            // The returned table must contain both the FiscalYearID and FiscalYear columns named
            // here for binding to succeed.
            cbFiscalYear.ValueMember = "FiscalYearID";
            cbFiscalYear.DisplayMember = "FiscalYear";
        }


        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(Presentation.FDFiscalYear_Query);
            }
        }

        private ZalveZa.IM.Presentation.FDFiscalYear_Query CreateFiscalYearQuery()
        {
            // The type named by PresentationQueryType needs a constructor taking the page
            // parameters and the control collection. The as cast yields null if the created object
            // is not an FDFiscalYear_Query.
            return Activator.CreateInstance(PresentationQueryType, new object[] { base.PageParms, this.Controls })
                as ZalveZa.IM.Presentation.FDFiscalYear_Query;
        }

        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            // Stores the instance in the field, so OnLoad and the handlers work on the same object
            // that is returned to the caller.
            fiscalYearQuery = CreateFiscalYearQuery();
            return fiscalYearQuery;
        }


        protected override Type AdapterButtonType
        {
            get { return (typeof(ZalveZa.IM.Adapter.FDFiscalYear_Button)); }
        }

        protected override Type AdapterResultType
        {
            get { return (typeof(ZalveZa.IM.Adapter.FDFiscalYear_Result)); }
        }


        protected override void presenter_UIResultBinded(object sender, EventArgs e)
        {
            base.presenter_UIResultBinded(sender, e);

            // Falls back to the base QueryPresentation when the field was never set.
            if (fiscalYearQuery == null)
            {
                fiscalYearQuery = this.QueryPresentation as ZalveZa.IM.Presentation.FDFiscalYear_Query;
            }

            // The panel is made visible only when neither FiscalPeriodOperation nor STPeriodClose
            // is present with a true value; otherwise Visible stays as it was. Convert.ToBoolean
            // throws if a present value is not a boolean string.
            if (!(((Dictionary<string, string>)base.PageParms).ContainsKey("FiscalPeriodOperation")
                && Convert.ToBoolean(((Dictionary<string, string>)base.PageParms)["FiscalPeriodOperation"])))
            {
                if (!(((Dictionary<string, string>)base.PageParms).ContainsKey("STPeriodClose")
                    && Convert.ToBoolean(((Dictionary<string, string>)base.PageParms)["STPeriodClose"])))
                {
                    pnlControls.Visible = true;
                }
            }

            chkNaturePeriod.Enabled = fiscalYearQuery.AllowModifyPeriodDate;
            chkNaturePeriod.Checked = fiscalYearQuery.NaturePeriod;
            lblPeriodCount.Enabled = fiscalYearQuery.AllowChoosePeriodCount;
            radTwelvePeriod.Enabled = fiscalYearQuery.AllowChoosePeriodCount;
            radThirteenPeriod.Enabled = fiscalYearQuery.AllowChoosePeriodCount;

            // Nature month forces twelve periods; otherwise FiscalPeriodCount picks the button.
            // With the box unchecked and a count of 13, thirteen is selected. Any count other than
            // 12 or 13 leaves both buttons unchanged.
            if (chkNaturePeriod.Checked)
            {
                radTwelvePeriod.Checked = true;
                radThirteenPeriod.Checked = false;
            }
            else if (fiscalYearQuery.FiscalPeriodCount == 12)
            {
                radTwelvePeriod.Checked = true;
                radThirteenPeriod.Checked = false;
            }
            else if (fiscalYearQuery.FiscalPeriodCount == 13)
            {
                radTwelvePeriod.Checked = false;
                radThirteenPeriod.Checked = true;
            }

            // Before the year is in use, the count controls are enabled exactly when nature month
            // is off, overriding the AllowChoosePeriodCount setting made above.
            if (!fiscalYearQuery.StartUse)
            {
                lblPeriodCount.Enabled = !chkNaturePeriod.Checked;
                radTwelvePeriod.Enabled = !chkNaturePeriod.Checked;
                radThirteenPeriod.Enabled = !chkNaturePeriod.Checked;
            }

            // Copies the resolved choices back, so the query holds the same values the controls
            // now show.
            ConvertFromUIToEntity();
        }
        private void ConvertFromUIToEntity()
        {
            fiscalYearQuery.NaturePeriod = chkNaturePeriod.Checked;
            fiscalYearQuery.TwelvePeriod = radTwelvePeriod.Checked;
            fiscalYearQuery.ThirteenPeriod = radThirteenPeriod.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
