/*
 * Builds a collapsible left-side filter panel for a sales grid and publishes the chosen criteria
 * as a filter string. The constructor docks this control and a splitter beside the grid inside the
 * grid's parent. The query editors are created lazily, the first time the splitter reports a
 * visibility change. When the search button is pressed, the editor values are copied into the
 * shared fixedFilter object, and its strFilter is raised through QueryFilterEvent. The show-all
 * button instead resets the editors and the filter object before raising the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using System.Windows.Forms;
using ZalveZa.PageCommon.Controls;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.SM.MaterialSell
{
    /// <summary>
    /// Filter side panel that shows a different set of check boxes for each MaterialSellType.
    /// </summary>
    public class _MaterialSellFilter : UserControl
    {
        /// <summary>
        /// Signature for QueryFilterEvent; the CirterialArgs argument carries the filter string
        /// built by fixedFilter.
        /// </summary>
        public delegate void QueryFilterEventHandle(object sender, CirterialArgs e);

        /// <summary>
        /// Raised by both buttons with the current filter string; it is not raised when no handler
        /// is attached.
        /// </summary>
        public event QueryFilterEventHandle QueryFilterEvent;

        /// <summary>
        /// Holds the criteria across queries; it is created in the constructor and filled in by
        /// GetTSEditorCtrlValue.
        /// </summary>
        private MaterialSellFilterCtrlValue fixedFilter;

        /// <summary>
        /// Exposes the filter object's current strFilter so callers can read it without waiting for
        /// the event.
        /// </summary>
        public string FixedFilter
        {
            get
            {
                return this.fixedFilter.strFilter;
            }
        }

        /// <summary>
        /// Number of days before today used for the default start date; the constructor overwrites
        /// this default.
        /// </summary>
        private int AutoAddDay = 7;

        /// <summary>
        /// Chooses which check boxes are built and which are read back into the filter.
        /// </summary>
        private MaterialSellType MaterialType;

        private TSAutoPanel tsAutoPanel1;
        private TSSplitterExt tSSplitterExt1;
        /// <summary>
        /// The grid this panel filters; it is supplied by the caller and must already have a parent
        /// control.
        /// </summary>
        private TSDataGridViewExt tsGrdMain;
        /// <summary>
        /// The editors and check boxes below stay null until loadQueryPanelForSpecMaterialType
        /// runs, and some check boxes stay null for good, depending on MaterialType.
        /// </summary>
        private ITSEditorNew ctrlNCodeCustomer;
        private ITSEditorNew ctrlRegion;
        private ITSEditorNew ctrlInvoiceName;
        private ITSEditorNew ctrlBillDateFrom;
        private ITSEditorNew ctrlBillDateTo;
        private TSCheckBox cbBillVersionDone;
        private TSCheckBox cbIsAllowOutStock;
        private TSCheckBox cbApproveStatus;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnlCriterial;

        /// <summary>
        /// The grid must already sit inside a parent, because setControlProperty adds this control
        /// to that parent's Controls.
        /// </summary>
        public _MaterialSellFilter(MaterialSellType materialEnum, TSDataGridViewExt grdMain, int AutoAddDay = 7)
        {
            // Creates the two fixed panels before setControlProperty resizes and fills them.
            this.InitializeComponent();
            this.tsGrdMain = grdMain;
            this.MaterialType = materialEnum;
            // The filter object gets the same day offset as the date editors, so its default range
            // matches the defaults shown on screen.
            this.fixedFilter = new MaterialSellFilterCtrlValue(materialEnum, AutoAddDay);
            this.AutoAddDay = AutoAddDay;
            this.setControlProperty();
        }


        /// <summary>
        /// Runs a query with whatever the user has entered; any exception is passed to
        /// DealWithError instead of escaping the click handler.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {

                // Copies the editor values into fixedFilter first, so the strFilter read on the
                // next line reflects them.
                this.GetTSEditorCtrlValue();

                CirterialArgs args = new CirterialArgs(this.fixedFilter.strFilter);

                if (this.QueryFilterEvent != null)
                {
                    this.QueryFilterEvent(sender, args);
                }

            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        /// <summary>
        /// Places this control, a splitter and the grid in the grid's parent so that WinForms
        /// docking lays them out from left to right.
        /// </summary>
        private void setControlProperty()
        {
            ((Control)this.tsGrdMain.Parent).Controls.Add(this);
            // BringToFront moves a control to the front of the z-order, and WinForms docks
            // controls in reverse z-order. Because this control is brought forward first, it is
            // docked first at the left edge.
            this.BringToFront();
            this.Dock = DockStyle.Left;  //过滤查询窗口固定在左侧

            this.tSSplitterExt1 = new TSSplitterExt();
            this.tSSplitterExt1.Dock = DockStyle.Left;
            this.tSSplitterExt1.ShowControl = this;
            this.tSSplitterExt1.ButtonBackColor = Color.FromArgb(97, 166, 96);
            this.tSSplitterExt1.ButtonFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold);
            this.tSSplitterExt1.ButtonForeColor = Color.White;
            this.tSSplitterExt1.Width = 9;
            ((Control)this.tsGrdMain.Parent).Controls.Add(this.tSSplitterExt1);
            // The splitter is brought forward after this control, so it is docked next, directly
            // to the right of the filter panel.
            this.tSSplitterExt1.BringToFront();

            // The grid is brought forward last, so it fills whatever space the left-docked filter
            // and splitter leave.
            this.tsGrdMain.Dock = DockStyle.Fill;
            this.tsGrdMain.BringToFront();

            // The query panel is built only when the splitter reports a visibility change, which
            // keeps editor creation off the constructor path.
            this.tSSplitterExt1.CtrlVisibleChangedEven += new TSSplitterExt.CtrlVisibleChanged(
                tSSplitterExt1_CtrlVisibleChangedEven);

            // Starts the splitter in its hidden state.
            this.tSSplitterExt1.SetVisible(false);
        }

        /// <summary>
        /// Public, but it reads the date editors without a null check, so it expects
        /// loadQueryPanelForSpecMaterialType to have run already.
        /// </summary>
        public void GetTSEditorCtrlValue()
        {
            DateTime btime, etime;

            if (this.ctrlNCodeCustomer != null)
            {
                // Value4DB is read through ToString, so an empty editor passes "" into the filter.
                fixedFilter.CustomerNCodeID = this.ctrlNCodeCustomer.Value4DB.ToString();
            }

            if (this.ctrlRegion != null)
            {
                fixedFilter.CustomerRegionNCodeID = this.ctrlRegion.Value4DB.ToString();
            }

            if (this.ctrlInvoiceName != null)
            {
                fixedFilter.InvoiceName = this.ctrlInvoiceName.Value4DB.ToString();
            }

            // If the date text does not parse, including when it is empty, BillDateFrom keeps its
            // previous value and is not cleared.
            if (DateTime.TryParse(this.ctrlBillDateFrom.Text, out btime))
            {
                fixedFilter.BillDateFrom = btime;
            }

            if (DateTime.TryParse(this.ctrlBillDateTo.Text, out etime))
            {
                fixedFilter.BillDateTo = etime;
            }

            // Only reads the check boxes that loadQueryPanelForSpecMaterialType created for this
            // type. The other types add no flags beyond the shared fields.
            switch (this.MaterialType)
            {
                case MaterialSellType.AddBill:
                    fixedFilter.BillVersionDone = this.cbBillVersionDone.Checked;
                    break;

                case MaterialSellType.BillVersionDone:
                    fixedFilter.ApproveStatus = this.cbApproveStatus.Checked;
                    fixedFilter.IsAllowOutStock = this.cbIsAllowOutStock.Checked;
                    break;

                case MaterialSellType.PlanOutStock:
                case MaterialSellType.OutStock:
                case MaterialSellType.GatheringList:
                    break;
                default:
                    break;
            }
            

            return;
        }
       

        /// <summary>
        /// The null check on tsAutoPanel1 makes sure the panel is built only once, however many
        /// times visibility changes.
        /// </summary>
        private void tSSplitterExt1_CtrlVisibleChangedEven()
        {
            try
            {
                if (this.tsAutoPanel1 == null)
                {
                    this.loadQueryPanelForSpecMaterialType();
                }
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        /// <summary>
        /// Returns the editors to their startup defaults. The null checks let it run for any
        /// MaterialType and before the panel exists.
        /// </summary>
        private void resetCtrlQueryTextValue()
        {
            if (this.ctrlNCodeCustomer != null)
            {
                this.ctrlNCodeCustomer.Value4DB = "";
            }

            if (this.ctrlRegion != null)
            {
                this.ctrlRegion.Value4DB = "";
            }

            if (this.ctrlInvoiceName != null)
            {
                this.ctrlInvoiceName.Value4DB = "";
            }

            if (this.ctrlBillDateFrom != null)
            {
                // With AutoAddDay = 7, the start date is seven days before today and the end date
                // below is today.
                this.ctrlBillDateFrom.Text = DateTime.Now.AddDays(-this.AutoAddDay).ToString("yyyy-MM-dd");
            }

            if (this.ctrlBillDateTo != null)
            {
                this.ctrlBillDateTo.Text = DateTime.Now.ToString("yyyy-MM-dd");
            }

            // Only the check boxes that exist for the current MaterialType are touched; the others
            // stay null.
            if (this.cbBillVersionDone != null)
            {

                this.cbBillVersionDone.Checked = false;
            }

            if (this.cbApproveStatus != null)
            {

                this.cbApproveStatus.Checked = false;
            }

            if (this.cbIsAllowOutStock != null)
            {
                this.cbIsAllowOutStock.Checked = false;
            }
        }

        /// <summary>
        /// Lays out the editors in tsAutoPanel1 one per row, using controlCount as the row index,
        /// and then sizes pnlCriterial to fit.
        /// </summary>
        private void loadQueryPanelForSpecMaterialType()
        {
            // Row index passed to SetControlPosition. The four shared editors above the end date
            // take rows 0 to 3.
            int controlCount = 0;

            Button btnSelect;
            Button btnSearchAll;
            int ctrlHeight;

            this.tsAutoPanel1 = new TSAutoPanel();
            controlCount = 0;

            #region 客户信息

            this.ctrlNCodeCustomer = new ITSEditorNew();
            this.ctrlNCodeCustomer.Name = "txtCustomer";
            this.ctrlNCodeCustomer.Caption = "客    户";
            this.ctrlNCodeCustomer.Height = 20;
            this.ctrlNCodeCustomer.Value4DB = "";
            this.ctrlNCodeCustomer.CodeColumnName = "NCode";
            this.ctrlNCodeCustomer.IDColumnName = "NCodeItemID";
            this.ctrlNCodeCustomer.TextColumnName = "NCodeName";
            this.ctrlNCodeCustomer.fTVNCodeClassID = 6;
            this.ctrlNCodeCustomer.NCodeClassID = 6;
            this.ctrlNCodeCustomer.IncludeNCodeForbidden = false;
            this.ctrlNCodeCustomer.PromptBizObjID = 10003;
            this.ctrlNCodeCustomer.TSValueType = enTSTextBoxValueType.Code;
            this.ctrlNCodeCustomer.AlwaysPromptItemModel = false;
            this.ctrlNCodeCustomer.CaculateCanEdit = false;
            this.ctrlNCodeCustomer.CanBeEmpty = true;
            this.ctrlNCodeCustomer.PopupManageButtonVisible = true;
            this.ctrlNCodeCustomer.PromptButtonType = enPromptButtonType.SecondSheet;
            this.ctrlNCodeCustomer.ResetInputPromptDataNextTime = false;
            this.ctrlNCodeCustomer.ShowImageBox = false;
            this.ctrlNCodeCustomer.Text = "";
            this.ctrlNCodeCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.Both;
            this.ctrlNCodeCustomer.WordWrap = true;

            this.ctrlNCodeCustomer.TextBox.ListColumns.Clear();
            this.ctrlNCodeCustomer.TextBox.ListColumns.Add("NCode");
            this.ctrlNCodeCustomer.TextBox.ListColumns.Add("NCodeName");

            this.tsAutoPanel1.Controls.Add(this.ctrlNCodeCustomer);
            // Arguments are column, row, column span and row span; each editor spans both columns
            // of its row.
            this.tsAutoPanel1.SetControlPosition(this.ctrlNCodeCustomer, 0, controlCount, 2, 1);
            controlCount++;

            #endregion 

            #region 客户区域

            this.ctrlRegion = new ITSEditorNew();
            this.ctrlRegion.Name = "txtRegion";
            this.ctrlRegion.Caption = "客户区域";
            this.ctrlRegion.PromptBizObjID = 10015;
            this.ctrlRegion.Height = 20;
            this.ctrlRegion.Value4DB = "";
            this.ctrlRegion.TSValueType = enTSTextBoxValueType.Code;
            this.ctrlRegion.IDColumnName = "fTVItemID";
            this.ctrlRegion.CodeColumnName = "NCode";
            this.ctrlRegion.TextColumnName = "fTVItemName";
            this.ctrlRegion.PromptBizObjID = 10015;
            this.ctrlRegion.NCodeClassID = 0;
            this.ctrlRegion.fTVNCodeClassID = 1005;
            this.ctrlRegion.PromptButtonType = enPromptButtonType.SecondSheet;

            this.ctrlRegion.TextBox.ListColumns.Clear();
            this.ctrlRegion.TextBox.ListColumns.Add("NCode");
            this.ctrlRegion.TextBox.ListColumns.Add("fTVItemName");

            this.ctrlRegion.CanBeEmpty = true;
            this.tsAutoPanel1.Controls.Add(this.ctrlRegion);
            this.tsAutoPanel1.SetControlPosition(this.ctrlRegion, 0, controlCount, 2, 1);
            controlCount++;

            #endregion 

            #region 发票名

            this.ctrlInvoiceName = new ITSEditorNew();
            this.ctrlInvoiceName.AlwaysPromptItemModel = false;
            this.ctrlInvoiceName.CanBeEmpty = true;
            this.ctrlInvoiceName.Caption = "订单编号";
            this.ctrlInvoiceName.CaptionForeColor = Color.DarkGreen;
            this.ctrlInvoiceName.ForeColor = SystemColors.InfoText;
            this.ctrlInvoiceName.FormatString = string.Empty;
            this.ctrlInvoiceName.IncludeNCodeForbidden = false;
            this.ctrlInvoiceName.Name = "txtInvoiceName";
            this.ctrlInvoiceName.NCodeClassID = 0;
            this.ctrlInvoiceName.PromptBizObjID = 0;
            this.ctrlInvoiceName.ResetInputPromptDataNextTime = false;
            this.ctrlInvoiceName.SelectionStart = 0;
            this.ctrlInvoiceName.ShowImageBox = false;
            this.ctrlInvoiceName.TabIndex = 19;
            this.ctrlInvoiceName.Text = "";
            this.ctrlInvoiceName.ValueMember = enTSTextBoxMemberType.Text;
            this.ctrlInvoiceName.WordWrap = true;
            this.ctrlInvoiceName.Height = 20;
            this.tsAutoPanel1.Controls.Add(this.ctrlInvoiceName);
            this.tsAutoPanel1.SetControlPosition(this.ctrlInvoiceName, 0, controlCount, 2, 1);
            controlCount++;

            #endregion

            #region 起始日期

            this.ctrlBillDateFrom = new ITSEditorNew();
            this.ctrlBillDateFrom.Name = "txtBillDateFrom";
            this.ctrlBillDateFrom.Caption = "起始日期 由";
            this.ctrlBillDateFrom.Height = 20;
            this.ctrlBillDateFrom.TSValueType = enTSTextBoxValueType.Date;
            this.ctrlBillDateFrom.AlwaysPromptItemModel = false;
            this.ctrlBillDateFrom.CanBeEmpty = true;
            this.ctrlBillDateFrom.FormatString = "yyyy-MM-dd";
            this.ctrlBillDateFrom.IncludeNCodeForbidden = false;
            this.ctrlBillDateFrom.NCodeClassID = 0;
            this.ctrlBillDateFrom.PromptBizObjID = 0;
            this.ctrlBillDateFrom.ResetInputPromptDataNextTime = false;
            this.ctrlBillDateFrom.ShowImageBox = false;
            this.ctrlBillDateFrom.Text = "";
            this.ctrlBillDateFrom.WordWrap = true;
            this.ctrlBillDateFrom.Text = DateTime.Now.AddDays(-this.AutoAddDay).ToString("yyyy-MM-dd");
            this.tsAutoPanel1.Controls.Add(this.ctrlBillDateFrom);
            this.tsAutoPanel1.SetControlPosition(this.ctrlBillDateFrom, 0, controlCount, 2, 1);
            controlCount++;

            #endregion 

            #region 终止日期

            this.ctrlBillDateTo = new ITSEditorNew();
            this.ctrlBillDateTo.Name = "txtBillDateTo";
            this.ctrlBillDateTo.Caption = "结束日期 至";
            this.ctrlBillDateTo.Height = 20;
            this.ctrlBillDateTo.TSValueType = enTSTextBoxValueType.Date;
            this.ctrlBillDateTo.AlwaysPromptItemModel = false;
            this.ctrlBillDateTo.CanBeEmpty = true;
            this.ctrlBillDateTo.FormatString = "yyyy-MM-dd";
            this.ctrlBillDateTo.IncludeNCodeForbidden = false;
            this.ctrlBillDateTo.NCodeClassID = 0;
            this.ctrlBillDateTo.PromptBizObjID = 0;
            this.ctrlBillDateTo.ResetInputPromptDataNextTime = false;
            this.ctrlBillDateTo.ShowImageBox = false;
            this.ctrlBillDateTo.TabIndex = 8;
            this.ctrlBillDateTo.Text = "";
            this.ctrlBillDateTo.WordWrap = true;
            this.ctrlBillDateTo.Text = DateTime.Now.ToString("yyyy-MM-dd");
            this.tsAutoPanel1.Controls.Add(this.ctrlBillDateTo);
            // The end date occupies row 4, and controlCount is not advanced after it. Each switch
            // branch advances it before using the next row.
            this.tsAutoPanel1.SetControlPosition(this.ctrlBillDateTo, 0, controlCount, 2, 1);

            #endregion

            // Adds the type-specific check boxes under the dates. Each branch leaves controlCount
            // pointing at the row for the buttons.
            switch (this.MaterialType)
            {
                case MaterialSellType.AddBill:
                    // Moves past the end-date row. The check box goes in row 5 and the buttons in
                    // row 6.
                    controlCount++;

                    #region 是否版本完成

                    this.cbBillVersionDone = new TSCheckBox();
                    this.cbBillVersionDone.Name = "cbBillVersionDone";
                    this.cbBillVersionDone.Caption = "只显示已磅码通知的单";
                    this.cbBillVersionDone.Height = 20;
                    this.cbBillVersionDone.Checked = false;
                    this.tsAutoPanel1.Controls.Add(this.cbBillVersionDone);
                    this.tsAutoPanel1.SetControlPosition(this.cbBillVersionDone, 0, controlCount, 2, 1);
                    controlCount++;

                    #endregion 
                    break;

                case MaterialSellType.BillVersionDone:
                    // Moves past the end-date row. The two check boxes take rows 5 and 6 and the
                    // buttons row 7.
                    controlCount++;

                    #region 是否审批

                    this.cbApproveStatus = new TSCheckBox();
                    this.cbApproveStatus.Name = "cbApproveStatus";
                    this.cbApproveStatus.Caption = "只显示已磅码确认的单";
                    this.cbApproveStatus.Height = 20;
                    this.cbApproveStatus.Checked = false;
                    this.tsAutoPanel1.Controls.Add(this.cbApproveStatus);
                    this.tsAutoPanel1.SetControlPosition(this.cbApproveStatus, 0, controlCount, 2, 1);
                    controlCount++;

                    #endregion 

                    this.cbIsAllowOutStock = new TSCheckBox();
                    this.cbIsAllowOutStock.Name = "cbIsAllowOutStock";
                    this.cbIsAllowOutStock.Caption = "只显示已允许发货的单";
                    this.cbIsAllowOutStock.Height = 20;
                    this.cbIsAllowOutStock.Checked = false;
                    this.tsAutoPanel1.Controls.Add(this.cbIsAllowOutStock);
                    this.tsAutoPanel1.SetControlPosition(this.cbIsAllowOutStock, 0, controlCount, 2, 1);
                    controlCount++;
                    break;

                // With no check boxes, the increment alone moves the buttons to row 5, directly
                // below the end date.
                case MaterialSellType.PlanOutStock:
                case MaterialSellType.OutStock:
                case MaterialSellType.GatheringList:
                default:
                    controlCount++;
                    break;
            }  
            

            // The search button shares the final row with the show-all button, each taking one of
            // the two columns.
            btnSelect = new Button();
            btnSelect.Name = "btnSelect";
            btnSelect.Text = "快速查询";
            btnSelect.Click += new EventHandler(btnSelect_Click);
            this.tsAutoPanel1.Controls.Add(btnSelect);
            this.tsAutoPanel1.SetControlPosition(btnSelect, 0, controlCount, 1, 1);

            btnSearchAll = new Button();
            btnSearchAll.Name = "btnSearchAll";
            btnSearchAll.Text = "显示全部";
            btnSearchAll.Click += new EventHandler(tsBtnSearchAll_Click);
            this.tsAutoPanel1.Controls.Add(btnSearchAll);
            this.tsAutoPanel1.SetControlPosition(btnSearchAll, 1, controlCount, 1, 1);

            this.tsAutoPanel1.Dock = DockStyle.Fill;
            // Turns the button row index into a row count. For AddBill, 6 becomes 7.
            controlCount++;

            ctrlHeight = 23;
            // Height is rows times 23 plus one button height. For AddBill, that is 7 × 23 plus a
            // default WinForms button height of 23, which gives 184.
            this.pnlCriterial.Size = new Size(this.pnlCriterial.Size.Width, controlCount * ctrlHeight + btnSelect.Height);

            this.pnlCriterial.Controls.Add(this.tsAutoPanel1);
        }

        /// <summary>
        /// Clears the criteria and raises QueryFilterEvent with the reset filter. Errors go to
        /// DealWithError.
        /// </summary>
        private void tsBtnSearchAll_Click(object sender, EventArgs e)
        {
            try
            {
                this.resetCtrlQueryTextValue();
                // GetTSEditorCtrlValue is not called here, so the filter comes from this reset of
                // the filter object rather than from the editors just cleared.
                this.fixedFilter.SearchAllActionInitializationClass();

                // Built after the reset, so subscribers receive the filter string for the show-all
                // state.
                CirterialArgs args = new CirterialArgs(this.fixedFilter.strFilter);

                if (this.QueryFilterEvent != null)
                {
                    this.QueryFilterEvent(sender, args);
                }
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        /// <summary>
        /// Creates pnlCriterial docked at the top and pnlList filling the rest. pnlCriterial is
        /// added last, so it is docked first and pnlList takes the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlList = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlCriterial = new System.Windows.Forms.Panel();
            this.pnlList.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.splitter1);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 150);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(180, 347);
            this.pnlList.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 344);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(180, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // pnlCriterial
            // 
            this.pnlCriterial.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCriterial.Location = new System.Drawing.Point(0, 0);
            this.pnlCriterial.Name = "pnlCriterial";
            this.pnlCriterial.Size = new System.Drawing.Size(180, 150);
            this.pnlCriterial.TabIndex = 4;
            // 
            // _MaterialSellFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlCriterial);
            this.Name = "MaterialSellFilter";
            this.Size = new System.Drawing.Size(180, 497);
            this.pnlList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes the components container only when it is not null, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
