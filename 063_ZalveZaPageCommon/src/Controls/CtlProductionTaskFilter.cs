/*
 * Provides a filter panel that docks to the left of a supplied grid and turns the user's entries
 * into a filter string for the page that hosts it. The constructor moves the grid, a collapsible
 * splitter and this control into a new fill panel. The condition editors are built only when the
 * splitter raises its visibility-changed callback and the panel does not yet exist. A search
 * copies the editor values into the shared objInfo object and passes objInfo.strFilter to
 * QueryFilterEvent. Search-all clears the editors, resets objInfo and raises the same event. The
 * two checkboxes preset a date range, and the make-known checkbox also raises
 * MakeKnownCheckedEvent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.PageCommon.Controls
{
    /// <summary>
    /// A user control hosted beside a TSDataGridViewExt. The editors it shows depend on the
    /// PriductionFilterCtrlType given to the constructor, and the actual query is left to whoever
    /// subscribes to QueryFilterEvent.
    /// </summary>
    public class CtlProductionTaskFilter : UserControl
    {
        #region 

        /// <summary>
        /// Signature of the handler told when the make-known checkbox changes; the event args carry
        /// the checkbox's new Checked value.
        /// </summary>
        public delegate void MakeKnownCheckedEventHandler(object sender, MakeKnownCheckEventArgs e);
        /// <summary>
        /// Signature of the query handler; ProductionCirterialArgs is built from objInfo.strFilter
        /// after the criteria have been gathered.
        /// </summary>
        public delegate void QueryFilterEventHandle(object sender, ProductionCirterialArgs e);

        /// <summary>
        /// Raised by both the search and the search-all buttons. The event is not raised when no
        /// handler is attached, so without a subscriber the criteria are built but nothing is
        /// queried.
        /// </summary>
        public event QueryFilterEventHandle QueryFilterEvent;
        public event MakeKnownCheckedEventHandler MakeKnownCheckedEvent;

        #endregion

        #region 

        /// <summary>
        /// Exposes the filter string last built by objInfo, so the host can re-run the current
        /// query without waiting for an event.
        /// </summary>
        public string FixedFilter
        {
            get { return objInfo.strFilter; }
        }

        #endregion

        #region 

        /// <summary>
        /// Number of days before today used to prefill the plan-start and allow-produce "from"
        /// editors. With the default 7, the from editor reads today minus 7 days.
        /// </summary>
        private int iAutoAddDay = 7;
        /// <summary>
        /// Holds every criterion gathered from the editors and produces strFilter. The search
        /// handlers, the checkbox handlers and GetTSEditorCtrlValue all write into this one shared
        /// instance.
        /// </summary>
        private ProductionTaskFilterCtrlInfo objInfo;
        /// <summary>
        /// Chooses which optional editors InitancePanel creates and which branch
        /// GetTSEditorCtrlValue reads.
        /// </summary>
        private PriductionFilterCtrlType eFilterCtrlType;
        /// <summary>
        /// Null until InitancePanel runs. The splitter callback uses this null test to build the
        /// editors only once.
        /// </summary>
        private TSAutoPanel pnlCondition;
        /// <summary>
        /// Fill-docked panel, created in InitControl, that replaces the grid in its parent and
        /// holds the splitter, this control and the grid.
        /// </summary>
        private TSAutoPanel pnlContainer;
        private TSSplitterExt splitterExt;
        private TSDataGridViewExt grdMain;
        private ITSEditorNew txtCustomer;
        private ITSEditorNew txtRegion;
        private ITSEditorNew txtDetailCoding;
        private ITSEditorNew txtInvoiceName;
        private ITSEditorNew txtProductionTaskName;
        private ITSEditorNew txtPlanStartWorkingDateFrom;
        private ITSEditorNew txtPlanStartWorkingDateTo;
        private ITSEditorNew txtAllowProduceFrom;
        private ITSEditorNew txtAllowProduceTo;
        private TSCheckBox cbMakeKnown;
        private TSCheckBox cbFactComplete;

        /// <summary>
        /// Set from the make-known or fact-complete checkbox during a search. It is reset to false
        /// by search-all, and it stays unchanged for the invoice production project type.
        /// </summary>
        public bool CanOperate;

        private IContainer components;
        private Splitter splitter1;
        private Panel pnlCriterial;

        #endregion

        #region

        /// <summary>
        /// The grid must already have a parent, because InitControl inserts the new container into
        /// grdMain.Parent. InitializeComponent runs first so that pnlCriterial exists before
        /// anything is added to it.
        /// </summary>
        public CtlProductionTaskFilter(PriductionFilterCtrlType Enum, TSDataGridViewExt grdMain, int AutoAddDay = 7)
        {
            InitializeComponent();
            this.grdMain = grdMain;
            this.eFilterCtrlType = Enum;
            this.objInfo = new ProductionTaskFilterCtrlInfo(Enum, 7);
            this.iAutoAddDay = AutoAddDay;
            InitControl();
        }

        /// <summary>
        /// Handler for the search button: it copies the current editor values into objInfo, then
        /// raises QueryFilterEvent with the rebuilt filter. Any exception is passed to
        /// WinFunction.DealWithError instead of escaping to the UI thread.
        /// </summary>
        private void FormSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Must run before strFilter is read. Otherwise the args would carry criteria from
                // the previous search.
                GetTSEditorCtrlValue();
                ProductionCirterialArgs args = new ProductionCirterialArgs(objInfo.strFilter);

                if (QueryFilterEvent != null)
                {
                    QueryFilterEvent(sender, args);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Handler for the search-all button: it empties every editor, resets objInfo and then
        /// queries with the resulting filter.
        /// </summary>
        private void btnSearchAll_Click(object sender, EventArgs e)
        {
            try
            {
                CanOperate = false;
                // Clearing the editors first keeps the screen consistent with the reset criteria.
                // Without it, a later search would rebuild the old filter from the leftover text.
                ClearEditorValues();
                // objInfo is reset through its own method before strFilter is read, so the filter
                // passed on reflects that reset rather than the last search.
                objInfo.SearchAllActionInitializationClass();
                ProductionCirterialArgs args = new ProductionCirterialArgs(objInfo.strFilter);

                if (QueryFilterEvent != null)
                {
                    QueryFilterEvent(sender, args);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Only the ProductionTaskWorkProcess type creates this checkbox. Checking it fills a
        /// ten-day window ending today. For example, on the 20th of a month the range becomes the
        /// 10th to the 20th.
        /// </summary>
        private void cbFactComplete_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbFactComplete.Checked == true)
                {
                    // The editor text is set as well as objInfo, because a search calls
                    // GetTSEditorCtrlValue, which re-parses these texts and overwrites the objInfo
                    // dates just set.
                    txtPlanStartWorkingDateFrom.Text = DateTime.Now.AddDays(-10).ToShortDateString();
                    objInfo.PlanStartWorkingDateFrom = DateTime.Now.AddDays(-10);
                    txtPlanStartWorkingDateTo.Text = DateTime.Now.ToShortDateString();
                    objInfo.PlanStartWorkingDateTo = DateTime.Now;
                }
                else
                {
                    // Unchecking empties both date editors. The next search then finds unparsable
                    // text and stores DateTime.MinValue for both bounds.
                    txtPlanStartWorkingDateFrom.Text = "";
                    objInfo.PlanStartWorkingDateFrom = DateTime.MinValue;
                    txtPlanStartWorkingDateTo.Text = "";
                    objInfo.PlanStartWorkingDateTo = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Only the ProductionTask type creates this checkbox. It presets the same ten-day
        /// plan-start window as the fact-complete box, then notifies MakeKnownCheckedEvent
        /// subscribers of the new state.
        /// </summary>
        private void cbMakeKnown_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbMakeKnown.Checked == true)
                {
                    txtPlanStartWorkingDateFrom.Text = DateTime.Now.AddDays(-10).ToShortDateString();
                    objInfo.PlanStartWorkingDateFrom = DateTime.Now.AddDays(-10);
                    txtPlanStartWorkingDateTo.Text = DateTime.Now.ToShortDateString();
                    objInfo.PlanStartWorkingDateTo = DateTime.Now;
                }
                else
                {
                    txtPlanStartWorkingDateFrom.Text = "";
                    objInfo.PlanStartWorkingDateFrom = DateTime.MinValue;
                    txtPlanStartWorkingDateTo.Text = "";
                    objInfo.PlanStartWorkingDateTo = DateTime.Now;
                }

                // The event is raised after the dates have been updated, so a subscriber that
                // reads the editors or objInfo sees the new range.
                MakeKnownCheckEventArgs args = new MakeKnownCheckEventArgs(cbMakeKnown.Checked);
                OnMakeKnownCheckedEvent(sender, args);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Virtual so a derived control can intercept or extend the notification. It does nothing
        /// when no handler is attached.
        /// </summary>
        protected virtual void OnMakeKnownCheckedEvent(object sender, MakeKnownCheckEventArgs args)
        {
            if (MakeKnownCheckedEvent != null)
            {
                MakeKnownCheckedEvent(sender, args);
            }
        }

        /// <summary>
        /// Rehosts the control. The order matters: the container is added to grdMain.Parent while
        /// that parent is still the original one, and only then is the grid moved into the
        /// container.
        /// </summary>
        private void InitControl()
        {
            // Both this control and the splitter dock left, so their position in the z-order
            // decides which of them sits against the edge.
            this.BringToFront();
            this.Dock = DockStyle.Left;
            this.splitterExt = new TSSplitterExt();
            this.splitterExt.Dock = DockStyle.Left;
            // The splitter is told which control it shows and hides, so collapsing it hides this
            // filter and leaves the grid.
            this.splitterExt.ShowControl = this;
            this.splitterExt.ButtonBackColor = Color.FromArgb(97, 166, 96);
            this.splitterExt.ButtonFont = new Font("SimSun", 9F, FontStyle.Bold);
            this.splitterExt.ButtonForeColor = Color.White;
            this.splitterExt.Width = 9;
            this.pnlContainer = new TSAutoPanel();
            this.pnlContainer.Dock = DockStyle.Fill;
            this.pnlContainer.Controls.Add(this.splitterExt);
            this.pnlContainer.Controls.Add(this);
            // This must run before the grid is moved. After the next line grdMain.Parent is
            // pnlContainer, so reading it then would add the container to itself.
            this.grdMain.Parent.Controls.Add(this.pnlContainer);
            this.pnlContainer.Controls.Add(this.grdMain);
            // Bringing the fill-docked grid to the front makes it the last control laid out, so it
            // takes only the space left by the left-docked filter and splitter.
            this.grdMain.BringToFront();
            this.pnlContainer.BringToFront();
            // The editors are not built here; the callback builds them later, keeping construction
            // cheap until the filter is actually shown.
            this.splitterExt.CtrlVisibleChangedEven += new TSSplitterExt.CtrlVisibleChanged(splitterExt_CtrlVisibleChangedEven);
            this.splitterExt.SetVisible(false);
        }

        /// <summary>
        /// Copies the editor contents into objInfo. Call this only after InitancePanel has created
        /// the editors: the date editors and the type-specific checkbox are read without a null
        /// check. The lookup and text editors are guarded because some of them exist only for
        /// certain types.
        /// </summary>
        public void GetTSEditorCtrlValue()
        {
            if (txtCustomer != null)
            {
                objInfo.CustomerNCodeID = txtCustomer.Value4DB.ToString();
            }
            if (txtRegion != null)
            {
                objInfo.CustomerRegionNCodeID = txtRegion.Value4DB.ToString();
            }
            if (txtInvoiceName != null)
            {
                objInfo.InvoiceName = txtInvoiceName.Value4DB.ToString();
            }
            if (txtDetailCoding != null)
            {
                objInfo.DetailCoding = txtDetailCoding.Value4DB.ToString();
            }
            if (txtProductionTaskName != null)
            {
                objInfo.ProductionTaskName = txtProductionTaskName.Value4DB.ToString();
            }

            DateTime dtFrom;
            // Text that is empty or cannot be parsed is stored as DateTime.MinValue rather than
            // left as it was. A cleared editor therefore replaces an earlier date.
            if (DateTime.TryParse(txtPlanStartWorkingDateFrom.Text, out dtFrom))
            {
                objInfo.PlanStartWorkingDateFrom = dtFrom;
            }
            else
            {
                objInfo.PlanStartWorkingDateFrom = DateTime.MinValue;
            }

            DateTime dtTo;
            // The "to" bound follows the same rule. When the editor is empty it becomes MinValue,
            // even though the checkbox handlers set it to DateTime.Now when unchecked.
            if (DateTime.TryParse(txtPlanStartWorkingDateTo.Text, out dtTo))
            {
                objInfo.PlanStartWorkingDateTo = dtTo;
            }
            else
            {
                objInfo.PlanStartWorkingDateTo = DateTime.MinValue;
            }

            // Only the branch for the current type reads its own controls. Those are the only ones
            // InitancePanel created for that type, so the other branches' controls are never
            // touched here.
            switch (eFilterCtrlType)
            {
                case PriductionFilterCtrlType.ProductionTask:
                    objInfo.MakeKnown = cbMakeKnown.Checked;
                    CanOperate = cbMakeKnown.Checked;
                    break;
                case PriductionFilterCtrlType.ProductionTaskWorkProcess:
                    objInfo.FactComplete = cbFactComplete.Checked;
                    CanOperate = cbFactComplete.Checked;
                    break;
                case PriductionFilterCtrlType.InvoiceProductionProject:
                    // The allow-produce editors exist only for InvoiceProductionProject. They
                    // follow the same parse-or-MinValue rule as the plan-start dates.
                    DateTime dtAllowFrom;
                    if (DateTime.TryParse(txtAllowProduceFrom.Text, out dtAllowFrom))
                    {
                        objInfo.AllowProduceFrom = dtAllowFrom;
                    }
                    else
                    {
                        objInfo.AllowProduceFrom = DateTime.MinValue;
                    }

                    DateTime dtAllowTo;
                    if (DateTime.TryParse(txtAllowProduceTo.Text, out dtAllowTo))
                    {
                        objInfo.AllowProduceTo = dtAllowTo;
                    }
                    else
                    {
                        objInfo.AllowProduceTo = DateTime.MinValue;
                    }
                    break;
            }
        }

        /// <summary>
        /// Each control is null-checked because InitancePanel creates some of them only for certain
        /// types, or not at all if the panel was never shown.
        /// </summary>
        private void ClearEditorValues()
        {
            if (txtCustomer != null)
            {
                txtCustomer.Value4DB = string.Empty;
            }
            if (txtRegion != null)
            {
                txtRegion.Value4DB = string.Empty;
            }
            if (txtInvoiceName != null)
            {
                txtInvoiceName.Value4DB = string.Empty;
            }
            if (txtDetailCoding != null)
            {
                txtDetailCoding.Value4DB = string.Empty;
            }
            if (txtProductionTaskName != null)
            {
                txtProductionTaskName.Value4DB = string.Empty;
            }
            if (txtPlanStartWorkingDateFrom != null)
            {
                txtPlanStartWorkingDateFrom.Text = "";
            }
            if (txtPlanStartWorkingDateTo != null)
            {
                txtPlanStartWorkingDateTo.Text = "";
            }
            if (txtAllowProduceFrom != null)
            {
                txtAllowProduceFrom.Text = "";
            }
            if (txtAllowProduceTo != null)
            {
                txtAllowProduceTo.Text = "";
            }
            // Changing Checked here can run the CheckedChanged handlers wired in InitancePanel.
            // Those handlers rewrite the date editors and objInfo dates, and the make-known one
            // also raises MakeKnownCheckedEvent.
            if (cbMakeKnown != null)
            {
                cbMakeKnown.Checked = false;
            }
            if (cbFactComplete != null)
            {
                cbFactComplete.Checked = false;
            }
        }

        /// <summary>
        /// Builds the condition editors into a grid-style TSAutoPanel. iRow is the next free row;
        /// each control spans two columns, and the two buttons share the last row. For
        /// ProductionTask the rows are: customer 0, region 1, invoice 2, detail coding 3, task name
        /// 4, dates 5–6, checkbox 7, buttons 8.
        /// </summary>
        private void InitancePanel()
        {
            this.pnlCondition = new TSAutoPanel();
            int iRow = 0;

            // Customer lookup: a tree-prompt editor. Its list shows the NCode and NCodeName
            // columns, and Value4DB is what GetTSEditorCtrlValue reads as CustomerNCodeID.
            this.txtCustomer = new ITSEditorNew();
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Caption = "";
            this.txtCustomer.Height = 20;
            this.txtCustomer.Value4DB = "";
            this.txtCustomer.CodeColumnName = "NCode";
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.fTVNCodeClassID = 6;
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.TSValueType = enTSTextBoxValueType.String;
            this.txtCustomer.AlwaysPromptItemModel = false;
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptButtonType = enPromptButtonType.RefTree;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Text = "";
            this.txtCustomer.TSEditorStyle = EditorStyle.Normal;
            this.txtCustomer.WordWrap = true;
            this.txtCustomer.ListColumns.Clear();
            this.txtCustomer.ListColumns.Add("NCode");
            this.txtCustomer.ListColumns.Add("NCodeName");
            this.pnlCondition.Controls.Add(this.txtCustomer);
            this.pnlCondition.SetControlPosition(this.txtCustomer, 0, iRow, 2, 1);
            iRow++;

            // Region lookup: same tree-prompt style, but the value comes from the fTVItemID
            // column, and the list shows NCode and fTVItemName.
            this.txtRegion = new ITSEditorNew();
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.Caption = "";
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.Height = 20;
            this.txtRegion.Value4DB = "";
            this.txtRegion.TSValueType = enTSTextBoxValueType.String;
            this.txtRegion.IDColumnName = "fTVItemID";
            this.txtRegion.CodeColumnName = "NCode";
            this.txtRegion.TextColumnName = "fTVItemName";
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.NCodeClassID = 0;
            this.txtRegion.fTVNCodeClassID = 1005;
            this.txtRegion.PromptButtonType = enPromptButtonType.RefTree;
            this.txtRegion.ListColumns.Clear();
            this.txtRegion.ListColumns.Add("NCode");
            this.txtRegion.ListColumns.Add("fTVItemName");
            this.txtRegion.CanBeEmpty = true;
            this.pnlCondition.Controls.Add(this.txtRegion);
            this.pnlCondition.SetControlPosition(this.txtRegion, 0, iRow, 2, 1);
            iRow++;

            // Plain text editor whose ValueMember is Text, so Value4DB returns what the user
            // typed.
            this.txtInvoiceName = new ITSEditorNew();
            this.txtInvoiceName.AlwaysPromptItemModel = false;
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "";
            this.txtInvoiceName.CaptionForeColor = Color.DarkGreen;
            this.txtInvoiceName.ForeColor = SystemColors.InfoText;
            this.txtInvoiceName.FormatString = "";
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.TabIndex = 19;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = enTSTextBoxMemberType.Text;
            this.txtInvoiceName.WordWrap = true;
            this.txtInvoiceName.Height = 20;
            this.pnlCondition.Controls.Add(this.txtInvoiceName);
            this.pnlCondition.SetControlPosition(this.txtInvoiceName, 0, iRow, 2, 1);
            iRow++;

            this.txtDetailCoding = new ITSEditorNew();
            this.txtDetailCoding.AlwaysPromptItemModel = false;
            this.txtDetailCoding.CanBeEmpty = true;
            this.txtDetailCoding.Caption = "";
            this.txtDetailCoding.CaptionForeColor = Color.DarkGreen;
            this.txtDetailCoding.ForeColor = SystemColors.InfoText;
            this.txtDetailCoding.FormatString = "";
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.TabIndex = 19;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = enTSTextBoxMemberType.Text;
            this.txtDetailCoding.WordWrap = true;
            this.txtDetailCoding.Height = 20;
            this.pnlCondition.Controls.Add(this.txtDetailCoding);
            this.pnlCondition.SetControlPosition(this.txtDetailCoding, 0, iRow, 2, 1);

            // Task name is added only for the two production-task types. iRow moves past the
            // detail-coding row only inside this block, so the layout has no empty row for other
            // types.
            if (eFilterCtrlType == PriductionFilterCtrlType.ProductionTaskWorkProcess
                || eFilterCtrlType == PriductionFilterCtrlType.ProductionTask)
            {
                iRow++;
                this.txtProductionTaskName = new ITSEditorNew();
                this.txtProductionTaskName.AlwaysPromptItemModel = false;
                this.txtProductionTaskName.CanBeEmpty = true;
                this.txtProductionTaskName.Caption = "";
                this.txtProductionTaskName.CaptionForeColor = Color.DarkGreen;
                this.txtProductionTaskName.ForeColor = SystemColors.InfoText;
                this.txtProductionTaskName.FormatString = "";
                this.txtProductionTaskName.IncludeNCodeForbidden = false;
                this.txtProductionTaskName.Name = "txtProductionTaskName";
                this.txtProductionTaskName.NCodeClassID = 0;
                this.txtProductionTaskName.PromptBizObjID = 0;
                this.txtProductionTaskName.ResetInputPromptDataNextTime = false;
                this.txtProductionTaskName.SelectionStart = 0;
                this.txtProductionTaskName.ShowImageBox = false;
                this.txtProductionTaskName.TabIndex = 20;
                this.txtProductionTaskName.Text = "";
                this.txtProductionTaskName.ValueMember = enTSTextBoxMemberType.Text;
                this.txtProductionTaskName.WordWrap = true;
                this.txtProductionTaskName.Height = 20;
                this.pnlCondition.Controls.Add(this.txtProductionTaskName);
                this.pnlCondition.SetControlPosition(this.txtProductionTaskName, 0, iRow, 2, 1);
            }
            // This increment moves past the last row used: detail coding, or task name when
            // present.
            iRow++;

            this.txtPlanStartWorkingDateFrom = new ITSEditorNew();
            this.txtPlanStartWorkingDateFrom.Name = "txtPlanStartWorkingDateFrom";
            this.txtPlanStartWorkingDateFrom.Caption = "";
            this.txtPlanStartWorkingDateFrom.Height = 20;
            this.txtPlanStartWorkingDateFrom.TSValueType = enTSTextBoxValueType.Date;
            this.txtPlanStartWorkingDateFrom.AlwaysPromptItemModel = false;
            this.txtPlanStartWorkingDateFrom.CanBeEmpty = true;
            this.txtPlanStartWorkingDateFrom.FormatString = "yyyy-MM-dd";
            this.txtPlanStartWorkingDateFrom.IncludeNCodeForbidden = false;
            this.txtPlanStartWorkingDateFrom.NCodeClassID = 0;
            this.txtPlanStartWorkingDateFrom.PromptBizObjID = 0;
            this.txtPlanStartWorkingDateFrom.ResetInputPromptDataNextTime = false;
            this.txtPlanStartWorkingDateFrom.ShowImageBox = false;
            this.txtPlanStartWorkingDateFrom.TabIndex = 8;
            this.txtPlanStartWorkingDateFrom.Text = "";
            this.txtPlanStartWorkingDateFrom.WordWrap = true;
            // The "from" date starts iAutoAddDay days back and the "to" date starts at today, so a
            // first search already covers a default window.
            this.txtPlanStartWorkingDateFrom.Text = DateTime.Now.AddDays(-iAutoAddDay).ToString("yyyy-MM-dd");
            this.pnlCondition.Controls.Add(this.txtPlanStartWorkingDateFrom);
            this.pnlCondition.SetControlPosition(this.txtPlanStartWorkingDateFrom, 0, iRow, 2, 1);
            iRow++;

            this.txtPlanStartWorkingDateTo = new ITSEditorNew();
            this.txtPlanStartWorkingDateTo.Name = "txtPlanStartWorkingDateTo";
            this.txtPlanStartWorkingDateTo.Caption = "";
            this.txtPlanStartWorkingDateTo.Height = 20;
            this.txtPlanStartWorkingDateTo.TSValueType = enTSTextBoxValueType.Date;
            this.txtPlanStartWorkingDateTo.AlwaysPromptItemModel = false;
            this.txtPlanStartWorkingDateTo.CanBeEmpty = true;
            this.txtPlanStartWorkingDateTo.FormatString = "yyyy-MM-dd";
            this.txtPlanStartWorkingDateTo.IncludeNCodeForbidden = false;
            this.txtPlanStartWorkingDateTo.NCodeClassID = 0;
            this.txtPlanStartWorkingDateTo.PromptBizObjID = 0;
            this.txtPlanStartWorkingDateTo.ResetInputPromptDataNextTime = false;
            this.txtPlanStartWorkingDateTo.ShowImageBox = false;
            this.txtPlanStartWorkingDateTo.TabIndex = 8;
            this.txtPlanStartWorkingDateTo.Text = "";
            this.txtPlanStartWorkingDateTo.WordWrap = true;
            this.txtPlanStartWorkingDateTo.Text = DateTime.Now.ToString("yyyy-MM-dd");
            this.pnlCondition.Controls.Add(this.txtPlanStartWorkingDateTo);
            this.pnlCondition.SetControlPosition(this.txtPlanStartWorkingDateTo, 0, iRow, 2, 1);

            // Only the invoice production project type gets the allow-produce range. Its default
            // window matches the plan-start one.
            if (eFilterCtrlType == PriductionFilterCtrlType.InvoiceProductionProject)
            {
                iRow++;
                this.txtAllowProduceFrom = new ITSEditorNew();
                this.txtAllowProduceFrom.Name = "txtAllowProduceFrom";
                this.txtAllowProduceFrom.Caption = "";
                this.txtAllowProduceFrom.Height = 20;
                this.txtAllowProduceFrom.TSValueType = enTSTextBoxValueType.Date;
                this.txtAllowProduceFrom.AlwaysPromptItemModel = false;
                this.txtAllowProduceFrom.CanBeEmpty = true;
                this.txtAllowProduceFrom.FormatString = "yyyy-MM-dd";
                this.txtAllowProduceFrom.IncludeNCodeForbidden = false;
                this.txtAllowProduceFrom.NCodeClassID = 0;
                this.txtAllowProduceFrom.PromptBizObjID = 0;
                this.txtAllowProduceFrom.ResetInputPromptDataNextTime = false;
                this.txtAllowProduceFrom.ShowImageBox = false;
                this.txtAllowProduceFrom.TabIndex = 8;
                this.txtAllowProduceFrom.Text = "";
                this.txtAllowProduceFrom.WordWrap = true;
                this.txtAllowProduceFrom.Text = DateTime.Now.AddDays(-iAutoAddDay).ToString("yyyy-MM-dd");
                this.pnlCondition.Controls.Add(this.txtAllowProduceFrom);
                this.pnlCondition.SetControlPosition(this.txtAllowProduceFrom, 0, iRow, 2, 1);
                iRow++;

                this.txtAllowProduceTo = new ITSEditorNew();
                this.txtAllowProduceTo.Name = "txtAllowProduceTo";
                this.txtAllowProduceTo.Caption = "";
                this.txtAllowProduceTo.Height = 20;
                this.txtAllowProduceTo.TSValueType = enTSTextBoxValueType.Date;
                this.txtAllowProduceTo.AlwaysPromptItemModel = false;
                this.txtAllowProduceTo.CanBeEmpty = true;
                this.txtAllowProduceTo.FormatString = "yyyy-MM-dd";
                this.txtAllowProduceTo.IncludeNCodeForbidden = false;
                this.txtAllowProduceTo.NCodeClassID = 0;
                this.txtAllowProduceTo.PromptBizObjID = 0;
                this.txtAllowProduceTo.ResetInputPromptDataNextTime = false;
                this.txtAllowProduceTo.ShowImageBox = false;
                this.txtAllowProduceTo.TabIndex = 8;
                this.txtAllowProduceTo.Text = "";
                this.txtAllowProduceTo.WordWrap = true;
                this.txtAllowProduceTo.Text = DateTime.Now.ToString("yyyy-MM-dd");
                this.pnlCondition.Controls.Add(this.txtAllowProduceTo);
                this.pnlCondition.SetControlPosition(this.txtAllowProduceTo, 0, iRow, 2, 1);
            }

            // At most one checkbox is created, matching the switch in GetTSEditorCtrlValue:
            // make-known for ProductionTask, fact-complete for ProductionTaskWorkProcess.
            PriductionFilterCtrlType eType = eFilterCtrlType;
            if (eType == PriductionFilterCtrlType.ProductionTask)
            {
                iRow++;
                this.cbMakeKnown = new TSCheckBox();
                this.cbMakeKnown.Name = "cbMakeKnown";
                this.cbMakeKnown.Caption = "";
                this.cbMakeKnown.Height = 20;
                this.cbMakeKnown.Checked = false;
                this.cbMakeKnown.CheckedChanged += new EventHandler(cbMakeKnown_CheckedChanged);
                this.pnlCondition.Controls.Add(this.cbMakeKnown);
                this.pnlCondition.SetControlPosition(this.cbMakeKnown, 0, iRow, 2, 1);
            }
            else if (eType == PriductionFilterCtrlType.ProductionTaskWorkProcess)
            {
                iRow++;
                this.cbFactComplete = new TSCheckBox();
                this.cbFactComplete.Name = "cbFactComplete";
                this.cbFactComplete.Caption = "";
                this.cbFactComplete.Height = 20;
                this.cbFactComplete.Checked = false;
                this.cbFactComplete.CheckedChanged += new EventHandler(cbFactComplete_CheckedChanged);
                this.pnlCondition.Controls.Add(this.cbFactComplete);
                this.pnlCondition.SetControlPosition(this.cbFactComplete, 0, iRow, 2, 1);
            }
            // The buttons go on the row after the last condition. Search takes column 0 and
            // search-all takes column 1.
            iRow++;

            Button btnSelect = new Button();
            btnSelect.Name = "btnSelect";
            btnSelect.Text = "";
            btnSelect.Click += new EventHandler(FormSearch_Click);
            this.pnlCondition.Controls.Add(btnSelect);
            this.pnlCondition.SetControlPosition(btnSelect, 0, iRow, 1, 1);

            Button btnSearchAll = new Button();
            btnSearchAll.Name = "btnSearchAll";
            btnSearchAll.Text = "";
            btnSearchAll.Click += new EventHandler(btnSearchAll_Click);
            this.pnlCondition.Controls.Add(btnSearchAll);
            this.pnlCondition.SetControlPosition(btnSearchAll, 1, iRow, 1, 1);

            this.pnlCondition.Dock = DockStyle.Fill;
            // The row count is advanced once more so the panel height covers the button row. For
            // the invoice type: DateTo on row 5, allow range on rows 6–7, buttons on row 8. iRow
            // becomes 9, giving 9 × 23 plus the button height, which is 230 with a standard
            // 23-pixel button.
            iRow++;
            int iRowHeight = 23;
            this.pnlCriterial.Size = new Size(this.pnlCriterial.Size.Width, iRow * iRowHeight + btnSelect.Height);
            this.pnlCriterial.Controls.Add(this.pnlCondition);
        }

        /// <summary>
        /// Called by the splitter whenever the filter's visibility changes. The null test means the
        /// editors are built on the first call only, and later toggles keep the user's entries.
        /// </summary>
        private void splitterExt_CtrlVisibleChangedEven()
        {
            try
            {
                if (this.pnlCondition == null)
                {
                    InitancePanel();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Frees the designer component container. The child controls are released by the base
        /// UserControl disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout. pnlCriterial is docked to the top with a placeholder height that
        /// InitancePanel later replaces with the computed height.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitter1 = new Splitter();
            this.pnlCriterial = new Panel();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Bottom;
            this.splitter1.Location = new Point(0, 344);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(180, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // pnlCriterial
            // 
            this.pnlCriterial.Dock = DockStyle.Top;
            this.pnlCriterial.Location = new Point(0, 0);
            this.pnlCriterial.Name = "pnlCriterial";
            this.pnlCriterial.Size = new Size(180, 150);
            this.pnlCriterial.TabIndex = 4;
            // 
            // CtlProductionTaskFilter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlCriterial);
            this.Name = "CtlProductionTaskFilter";
            this.Size = new Size(180, 497);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
