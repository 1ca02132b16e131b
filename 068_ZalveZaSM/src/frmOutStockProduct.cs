/*
 * A selection page that runs a configured query into a read-only grid and hands one chosen row
 * back to its caller. The constructor flag picks one of two filters on WPFactorySeriesID before
 * the query action is built. The query action then calls UIOpenFilter, which supplies a default
 * criteria page, and UIOpenResult, which binds the result adapter to grdMain. Double-clicking a
 * cell or pressing the select button both go through DealDoubleClick. That method reads IDs and a
 * quantity from the first selected row, raises OnSelectOutStockProduct and closes the page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.Data;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.SM.Args;

namespace ZalveZa.SM
{
    public partial class frmOutStockProduct : UIPageBase
    {
        /// <summary>
        /// Raised at most once per selection, just before the page closes, with values from the
        /// first selected row; nothing is raised when no handler is attached.
        /// </summary>
        public event FinishProductEventHandle OnSelectOutStockProduct;

        /// <summary>
        /// Assigned in the UIOpenResult callback; DealDoubleClick reads the selection through it,
        /// so it must exist before a select or double-click happens.
        /// </summary>
        private AdapterResultGrid _AdpGridResult;
        /// <summary>
        /// Decides which filter text InitPracticalAction adds to the query.
        /// </summary>
        private bool isFromWP;

        public frmOutStockProduct(bool bIsFromWP, long CustomerNCodeID)
        {
            InitializeComponent();

            btnFilterForm.Image = Styles.Sheet.GetButtonImage("btnFilter");
            btnSelect.Image = Styles.Sheet.GetButtonImage("btnMultiPrompt");

            btnClose.Click += new EventHandler(btnClose_Click);
            btnFilterForm.Click += new EventHandler(btnFilterForm_Click);
            btnSelect.Click += btnSelect_Click;

            grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);           
            this.isFromWP = bIsFromWP;
            // Must run after isFromWP is set, because the filter text depends on it.
            InitPracticalAction();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            this.OnPageReady(args);
      
        }


        private void InitPracticalAction()
        {
            StringDict invokeInfo = new StringDict();
            invokeInfo.Add("_BizObjID", "20074");
            if (!isFromWP)
            {
                // isnull turns a null series ID into 0, so rows with no series ID land in this
                // branch together with rows whose ID is 0.
                invokeInfo.Add("CustomFilter", "isnull(WPFactorySeriesID,0) = 0");
            }
            else
            {
                // Only rows with a series ID above zero pass this filter, so a null ID is excluded
                // here.
                invokeInfo.Add("CustomFilter", "isnull(WPFactorySeriesID,0) > 0");
            }

            _QueryAction = new ZalveZa.SM.Presentation.frmOutStockProduct_Query(invokeInfo, this.Controls);
            _QueryAction.UIOpenFilter += new UIOpenFilterEventHandler(_QueryAction_UIOpenFilter);
            _QueryAction.UIOpenResult += new UIOpenResultEventHandler(_QueryAction_UIOpenResult);

            if (AppConfig.Settings.AllowDevConfig)
            {
                _QueryAction.CreateDevConfigMenu(new Control[] { grdMain });
            }
            _QueryAction.OpenByConfig();

        }

        void _QueryAction_UIOpenFilter(object sender, UIOpenFilterEventArgs uieArgs)
        {
            // A default criteria page is built only when the query action has no criteria adapter
            // yet, so an existing one is kept.
            if (_QueryAction.AdapterCriteria == null)
            {
                uieArgs.CriteriaPage = new UICriteria();
                uieArgs.CriteriaAdapter = uieArgs.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
            }
        }

        void _QueryAction_UIOpenResult(object sender, UIOpenResultEventArgs uieArgs)
        {
            try
            {
                // Each time the result opens, a new adapter over grdMain replaces the previous
                // one, so DealDoubleClick always reads through the latest adapter.
                this._AdpGridResult = new AdapterResultGrid(this.grdMain);
                uieArgs.ResultAdapter = this._AdpGridResult;
            }
            catch (System.Exception Exc)
            {

                WinFunction.DealWithError(Exc);
            }
        }

        #region Event of Button


        void btnClose_Click(object sender, EventArgs e)
        { 
            try
            {
                this.Close();
            }
            catch (System.Exception Exc)
            {
                WinFunction.DealWithError(Exc);                
            }
        }

        void btnFilterForm_Click(object sender, EventArgs e)
        {
            try
            {
                _QueryAction.PerformAction("btnFilter");
            }
            catch (System.Exception Exc)
            {
                WinFunction.DealWithError(Exc);
            }
        }

        void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                this.DealDoubleClick();
            }
            catch (System.Exception Exc)
            {
                WinFunction.DealWithError(Exc);
            }
        }

        void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try{
                // Shares the select button's path, so both actions produce the same event and
                // close.
                this.DealDoubleClick();
            }
            catch (System.Exception Exc)
            {
                WinFunction.DealWithError(Exc);
            }
        }
        private void DealDoubleClick()
        {
            // Only rows[0] is used even when several rows are selected.
            List<DataRow> rows = this._AdpGridResult.ReadSelectedLine();
            if (rows.Count <= 0)
            {
                WinFunction.ShowNormalMessage("请选择有效行");
                return;
            }
            // A row whose InvoiceDetailID is null gets the same message as an empty selection and
            // does not close the page.
            if (rows[0]["InvoiceDetailID"] == DBNull.Value)
            {
                WinFunction.ShowNormalMessage("请选择有效行");
                return;
            }
            long InvoiceDetailID = 0, BOMHeaderID = 0, BOMDoorHeaderID = 0;
            int InvoiceQty = 0;
            // Each value is read only when its column exists and is non-null; otherwise it stays
            // 0. For example, a row without BOMDoorHeaderID passes 0 for that ID.
            DataColumnCollection columns = rows[0].Table.Columns;
            if (columns.Contains("InvoiceDetailID") && rows[0]["InvoiceDetailID"] != DBNull.Value) InvoiceDetailID = Convert.ToInt64(rows[0]["InvoiceDetailID"]);
            if (columns.Contains("BOMHeaderID") && rows[0]["BOMHeaderID"] != DBNull.Value) BOMHeaderID = Convert.ToInt64(rows[0]["BOMHeaderID"]);
            if (columns.Contains("BOMDoorHeaderID") && rows[0]["BOMDoorHeaderID"] != DBNull.Value) BOMDoorHeaderID = Convert.ToInt64(rows[0]["BOMDoorHeaderID"]);
            if (columns.Contains("InvoiceQty") && rows[0]["InvoiceQty"] != DBNull.Value) InvoiceQty = Convert.ToInt32(rows[0]["InvoiceQty"]);
            // Argument order is invoice detail, door BOM header, then BOM header, which differs
            // from the order of the reads above.
            FinishProductArgs fArgs = new FinishProductArgs(InvoiceDetailID, BOMDoorHeaderID, BOMHeaderID);
            fArgs.InvoiceQty = InvoiceQty;
            if (OnSelectOutStockProduct != null)
            {
                OnSelectOutStockProduct(this, fArgs);
            }
            // The page closes whether or not a handler was subscribed.
            this.Close();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnFilterForm = new System.Windows.Forms.ToolStripButton();
            this.btnSelect = new System.Windows.Forms.ToolStripButton();
            this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnFilterForm,
            this.btnSelect});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(648, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnFilterForm
            // 
            this.btnFilterForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFilterForm.Name = "btnFilterForm";
            this.btnFilterForm.Size = new System.Drawing.Size(33, 32);
            this.btnFilterForm.Text = "";
            this.btnFilterForm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnSelect
            // 
            this.btnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(33, 32);
            this.btnSelect.Text = "";
            this.btnSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToOrderColumns = true;
            this.grdMain.CanPaste = true;
            this.grdMain.ColumnNotDisplayQuickFilter = null;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.IncludeNCodeForbidden = false;
            this.grdMain.Location = new System.Drawing.Point(0, 35);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(648, 458);
            this.grdMain.TabIndex = 7;
            this.grdMain.Tag = "";
            // 
            // btnClose
            // 
            this.btnClose.Image = ZalveZa.Properties.Resources.btnClose;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // frmOutStockProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmOutStockProduct";
            this.Size = new System.Drawing.Size(648, 493);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnFilterForm;
        private System.Windows.Forms.ToolStripButton btnSelect;
        private ZalveZa.Controls.TSDataGridViewExt grdMain;
    }
    
}
