/*
 * Hosts a selection page for invoice material rows: the user queries, ticks rows in the grid and
 * returns them to whoever subscribes to OnReturnSelectRow. The base query page obtains the
 * presentation, result adapter and button adapter through the overrides, which store them in
 * fields that the click handlers and LoadMoreButtons read later. On load the page fills the helper
 * menu, builds the overflow "more" buttons from the button configuration, lays out the toolbar and
 * then hides buttons according to the business object's settings. The return handler enriches the
 * selected rows before raising the event and closing the page. Every handler sends its exceptions
 * to WinFunction.DealWithError, so failures show as error handling instead of escaping the UI
 * thread.
 */
namespace ZalveZa.SM
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.IAdapter;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Adapter;
    using ZalveZa.SM.Args;
    using ZalveZa.SM.Presentation;
    using ZalveZa.UIBase;
    using ZalveZa.UIBase_Perm;

    public partial class SMInvoiceMeterialList4Replenish_q : global::ZalveZa.UIBase_Perm.UIQueryPerm
    {
        /// <summary>
        /// Raised at most once per return click, after the selected rows have been enriched and
        /// just before the page closes; the args wrap the enriched table.
        /// </summary>
        public event BOMDoorDetailCustomerEventHandle OnReturnSelectRow;

        /// <summary>
        /// Assigned in OnGetPresentationQuery; the button handlers and the return handler use it,
        /// so they rely on the base page having called that override first.
        /// </summary>
        private SMInvoiceMeterialList_Query presentationQuery;
        /// <summary>
        /// Assigned in OnGetAdapterButton; stays null if the base adapter is not an
        /// AdapterButtonToolStrip, in which case LoadMoreButtons does nothing.
        /// </summary>
        private AdapterButtonToolStrip adapterButton;

        private global::System.ComponentModel.IContainer components = null;
        private global::System.Windows.Forms.Panel pnlTV;
        private global::System.Windows.Forms.TreeView tvNCode;
        private global::System.Windows.Forms.Splitter splitter1;
        private global::System.Windows.Forms.Panel pnlButtonNew;
        private global::ZalveZa.Controls.TSButtonPanel pnlHelper;
        private global::ZalveZa.Controls.TSImageButtonNew btnHelperButton;
        private global::ZalveZa.Controls.TSButtonPanel pnlMore;
        private global::ZalveZa.Controls.TSImageButtonNew btnMoreNew;
        private global::ZalveZa.Controls.TSTurnButton btnTurnRight;
        private global::ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private global::ZalveZa.Controls.TSButtonPanel pnlQuery;
        private global::ZalveZa.Controls.TSImageButtonNew btnCloseNew;
        private global::ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private global::ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private global::ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private global::ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private global::ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        private global::ZalveZa.Controls.TSImageButtonNew btnReturn;

        private void btnDetailClosePageEventhandle(object sender, EventArgs e)
        {
            // Enriches the multi-selected rows in place and hands that table to the subscriber; an
            // empty selection shows an error and keeps the page open.
            try
            {
                System.Data.DataTable dataTable = (System.Data.DataTable)this.presentationQuery.AdapterResult.ReadMultiSelect();
                if (dataTable.Rows.Count == 0)
                {
                    WinFunction.ShowErrorMessage("请选择有效行");
                    return;
                }
                // Comma-joined list of the parsable BOMHeaderID values, for example "12,15", used
                // in a single IN filter so all parameters are fetched in one query.
                string bomHeaderIds = "";
                // The Source* columns are added only when missing, so a result table that already
                // carries them is reused and simply overwritten row by row.
                if (!dataTable.Columns.Contains("SourceInvoiceDetailID"))
                {
                    dataTable.Columns.Add("SourceInvoiceDetailID", typeof(long));
                }
                if (!dataTable.Columns.Contains("SourceCustomBrand"))
                {
                    dataTable.Columns.Add("SourceCustomBrand", typeof(string));
                }
                if (!dataTable.Columns.Contains("SourceInvoiceName"))
                {
                    dataTable.Columns.Add("SourceInvoiceName", typeof(string));
                }
                foreach (System.Data.DataRow dataRow in dataTable.Rows)
                {
                    dataRow["SourceInvoiceDetailID"] = dataRow["InvoiceDetailID"].ToString();
                    dataRow["SourceCustomBrand"] = dataRow["CustomBrand"].ToString();
                    dataRow["SourceInvoiceName"] = dataRow["InvoiceName"].ToString();
                    long bomHeaderId;
                    // Rows whose BOMHeaderID is not a valid long add nothing to the list and get
                    // no parameters fetched for them.
                    if (long.TryParse(dataRow["BOMHeaderID"].ToString(), out bomHeaderId))
                    {
                        if (bomHeaderIds != "")
                        {
                            bomHeaderIds += ",";
                        }
                        bomHeaderIds += bomHeaderId.ToString();
                    }
                }
                // Added even when no IDs were parsed; in that case the column stays empty for
                // every row.
                if (!dataTable.Columns.Contains("ParmDescription"))
                {
                    dataTable.Columns.Add("ParmDescription", typeof(string));
                }
                if (bomHeaderIds != "")
                {
                    // One query for every selected BOM header; the loop below then narrows this
                    // view per row instead of querying the server once per row.
                    global::System.Data.DataView dataView = (global::System.Data.DataView)global::ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(55201, "BOMHeaderID in (" + bomHeaderIds + ")");
                    foreach (global::System.Data.DataRow row in dataTable.Rows)
                    {
                        // Re-filtering and sorting the shared view per row gives each row only its
                        // own parameters, in EditorRow then EditorColumn order, so the description
                        // follows the editor layout.
                        dataView.RowFilter = "BOMHeaderID =" + row["BOMHeaderID"];
                        dataView.Sort = "EditorRow,EditorColumn";
                        string text2 = "";
                        foreach (global::System.Data.DataRow parmRow in dataView.ToTable().Rows)
                        {
                            // A null DoorParmDBType counts as 0, so it is treated like an ordinary
                            // value type.
                            int parmDbType = parmRow["DoorParmDBType"] != global::System.DBNull.Value ? Convert.ToInt32(parmRow["DoorParmDBType"]) : 0;
                            string text4 = parmRow["BOMDoorParmValue"].ToString().TrimEnd(new char[0]);
                            // Blank values are dropped except for type 1, which always appears
                            // because a blank becomes the "false" text below.
                            if (text4 == "" && parmDbType != 1)
                            {
                                continue;
                            }
                            if (parmDbType == 1)
                            {
                                // Type 1 values are rendered as one of two fixed texts: exactly
                                // "1" gives one text, anything else, including blank, gives the
                                // other.
                                text4 = text4 != "1" ? "否" : "是";
                            }
                            if (text2 != "")
                            {
                                text2 += ",";
                            }
                            // Builds pairs of the form "Name:Value" joined by commas, for example
                            // "Width:900,Glass:是".
                            text2 = text2 + parmRow["BOMParmName"].ToString() + ":" + text4;
                        }
                        row["ParmDescription"] = text2;
                    }
                }
                MMBOMDoorDetailCustomerArgs e2 = new MMBOMDoorDetailCustomerArgs(dataTable);
                if (this.OnReturnSelectRow != null)
                {
                    this.OnReturnSelectRow(sender, e2);
                }
                // The page closes whether or not anyone subscribed, so an unhandled return loses
                // the selection.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void Page_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Recomputes the toolbar layout on every resize so the scroll arrows appear only
                // while the buttons overflow.
                this.ArrangeQueryButtons();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void QueryPage_Load(object sender, EventArgs e)
        {
            try
            {
                // Order matters: the more buttons must exist before ArrangeQueryButtons measures
                // the toolbar, and ApplyHideSettings then moves panels that layout already placed.
                this.LoadHelperMenu();
                this.LoadMoreButtons();
                this.ArrangeQueryButtons();
                this.ApplyHideSettings();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void ApplyHideSettings()
        {
            // A missing or blank _BizObjID becomes 0 and skips all hiding; a non-numeric value
            // throws and is reported by the load handler.
            string bizObjId = "";
            if (this.PageParms.ContainsKey("_BizObjID"))
            {
                bizObjId = this.PageParms["_BizObjID"].ToString().TrimEnd(new char[0]);
            }
            int bizObjKey = Convert.ToInt32(bizObjId == "" ? "0" : bizObjId);
            if (bizObjKey == 0)
            {
                return;
            }
            System.Data.DataTable settings = (System.Data.DataTable)global::ZalveZa.ConfigData.RequestBizObjData.Request(bizObjKey, "_BizObj");
            if (settings.Rows.Count <= 0)
            {
                return;
            }
            // Each setting is read as an integer where any non-zero value means hide; a null in
            // these columns makes Convert.ToInt32 return 0.
            int hideSort = Convert.ToInt32(settings.Rows[0]["CriteriaPageHideSort"]);
            int hideResult = Convert.ToInt32(settings.Rows[0]["CriteriaPageHideResult"]);
            int hideQueryButton = Convert.ToInt32(settings.Rows[0]["HideQueryButton"]);
            int hideCriteriaPage = Convert.ToInt32(settings.Rows[0]["HideCriteriaPage"]);
            // Accumulates the width freed by hidden buttons, so pnlQuery shrinks and the panels to
            // its right slide left by the same amount.
            int num = 0;
            if (hideQueryButton != 0)
            {
                this.btnRefreshNew.Visible = false;
                this.lineShape1.Visible = false;
                // With the designer sizes this frees 48 + 2 plus two gaps.
                num = num + this.btnRefreshNew.Width + this.panelButtonGap + this.lineShape1.Width + this.panelButtonGap;
            }
            if (hideCriteriaPage != 0)
            {
                this.btnFilterNew.Visible = false;
                this.btnBillTaxis.Visible = false;
                this.btnFieldShow.Visible = false;
                // Hiding the criteria page also drops the sort and field buttons, which share one
                // column, so only the wider of the two is subtracted: 58 + 85 plus two gaps.
                num = num + this.btnFilterNew.Width + this.panelButtonGap + (this.btnBillTaxis.Width > this.btnFieldShow.Width ? this.btnBillTaxis.Width : this.btnFieldShow.Width) + this.panelButtonGap;
            }
            else if (hideSort != 0 && hideResult != 0)
            {
                this.btnBillTaxis.Visible = false;
                this.btnFieldShow.Visible = false;
                // Both stacked buttons gone frees their whole column; the filter button stays.
                num = num + (this.btnBillTaxis.Width > this.btnFieldShow.Width ? this.btnBillTaxis.Width : this.btnFieldShow.Width) + this.panelButtonGap;
            }
            else if (hideSort != 0)
            {
                this.btnBillTaxis.Visible = false;
                // Hiding only sort moves the field button up into the freed upper slot; the column
                // is still used, so no width is subtracted.
                this.btnFieldShow.Location = new global::System.Drawing.Point(this.btnFieldShow.Location.X, this.btnFieldShow.Location.Y - this.btnBillTaxis.Height - this.buttonRowGap);
            }
            else if (hideResult != 0)
            {
                this.btnFieldShow.Visible = false;
            }
            this.pnlQuery.Width = this.pnlQuery.Width - num;
            // Below 70 pixels the panel caption is cleared, presumably because it no longer fits.
            if (this.pnlQuery.Width <= 70)
            {
                this.pnlQuery.PanelText = "";
            }
            this.pnlHelper.Location = new global::System.Drawing.Point(this.pnlHelper.Location.X - num, this.pnlHelper.Location.Y);
            this.pnlMore.Location = new global::System.Drawing.Point(this.pnlMore.Location.X - num, this.pnlMore.Location.Y);
        }

        private void ArrangeQueryButtons()
        {
            // Sums the widths of the visible non-arrow controls, each with one margin, plus a
            // trailing margin, and finds the leftmost of them; the arrow buttons are left out of
            // both.
            try
            {
                int totalWidth = 0;
                // Stays 9999 when no control is visible, which then gives a large negative offset.
                int minLeft = 9999;
                foreach (Control control in this.pnlButtonNew.Controls)
                {
                    if (!control.Visible || control.GetType() == typeof(TSTurnButton))
                    {
                        continue;
                    }
                    totalWidth += control.Width + this.buttonMargin;
                    if (minLeft > control.Location.X)
                    {
                        minLeft = control.Location.X;
                    }
                }
                totalWidth += this.buttonMargin;
                // On overflow both arrows are shown and brought above the buttons, the right arrow
                // is pinned to the panel's right edge and the content is shifted so its leftmost
                // control sits one margin after the left arrow.
                if (totalWidth > this.pnlButtonNew.Width)
                {
                    this.btnTurnLeft.Visible = true;
                    this.btnTurnRight.Visible = true;
                    this.btnTurnLeft.BringToFront();
                    this.btnTurnRight.BringToFront();
                    this.btnTurnRight.Location = new global::System.Drawing.Point(this.pnlButtonNew.Width - this.btnTurnRight.Width, 0);
                    // For example, with a left arrow 12 wide, a margin of 3 and the leftmost
                    // control at 15, the offset is 0 and nothing moves.
                    int offset = this.btnTurnLeft.Width + this.buttonMargin - minLeft;
                    foreach (Control control in this.pnlButtonNew.Controls)
                    {
                        if (control.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        control.Location = new global::System.Drawing.Point(control.Location.X + offset, control.Location.Y);
                    }
                }
                else
                {
                    this.btnTurnLeft.Visible = false;
                    this.btnTurnRight.Visible = false;
                    // Without overflow the arrows are hidden and the content is shifted so its
                    // leftmost control sits exactly one margin from the panel's left edge.
                    int offset = this.buttonMargin - minLeft;
                    foreach (Control control in this.pnlButtonNew.Controls)
                    {
                        if (control.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        control.Location = new global::System.Drawing.Point(control.Location.X + offset, control.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void LoadMoreButtons()
        {
            if (this.adapterButton == null)
            {
                return;
            }
            System.Data.DataView configView = this.adapterButton.ButtonConfigTable.DefaultView;
            // Keeps only visible buttons whose action is not already one of the fixed toolbar
            // buttons, so no action appears twice.
            configView.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' ) ";
            System.Data.DataTable moreButtons = configView.ToTable();
            if (moreButtons.Rows.Count > 0)
            {
                System.Windows.Forms.ToolStripButton[] fis = new System.Windows.Forms.ToolStripButton[moreButtons.Rows.Count];
                int count = moreButtons.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    System.Data.DataRow item = moreButtons.Rows[i];
                    string buttonText = item["MTButtonText"].ToString().TrimEnd(new char[0]);
                    string buttonAction = item["MTButtonAction"].ToString().TrimEnd(new char[0]);
                    System.Windows.Forms.ToolStripButton button = new System.Windows.Forms.ToolStripButton(buttonText);
                    // Each item is sized to its measured text width in the button's font, which
                    // needs the page's window handle to exist.
                    System.Drawing.SizeF textSize = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(buttonText, button.Font);
                    button.Width = (int)textSize.Width;
                    // The "Button_" prefix is seven characters long; MoreButtonItem_Click strips
                    // exactly those seven to recover the action name.
                    button.Name = "Button_" + buttonAction;
                    button.Click += new EventHandler(this.MoreButtonItem_Click);
                    fis[i] = button;
                }
                // The more panel is shown only when at least one configured action remains after
                // filtering.
                this.pnlMore.Visible = true;
                this.btnMoreNew.Items = fis;
            }
            else
            {
                this.pnlMore.Visible = false;
            }
        }

        private void MoreButtonItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Reverses the naming done in LoadMoreButtons and passes the action name to the
                // presentation.
                string action = (sender as System.Windows.Forms.ToolStripButton).Name.Substring(7);
                this.presentationQuery.PerformAction(action);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCloseNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFilterNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnBillTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnRefreshNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Refresh runs the query directly rather than going through PerformAction, unlike
                // the other fixed buttons.
                this.presentationQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override global::System.Type PresentationQueryType
        {
            get
            {
                return typeof(global::ZalveZa.SM.Presentation.SMInvoiceMeterialList_Query);
            }
        }

        protected override System.Type AdapterResultType
        {
            get
            {
                return typeof(global::ZalveZa.SM.Adapter.SMInvoiceMeterialList_Result);
            }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // Binds the result adapter to both the code tree view and the base grid, so query
            // results and the multi-selection read on return come from these controls.
            return new global::ZalveZa.SM.Adapter.SMInvoiceMeterialList_Result(this.tvNCode, base.grdMain);
        }

        protected override global::ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            // Stores the presentation in the field as well as returning it, because the handlers
            // need it after the base page takes ownership.
            this.presentationQuery = new global::ZalveZa.SM.Presentation.SMInvoiceMeterialList_Query(base.PageParms, base.Controls);
            return this.presentationQuery;
        }

        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // Keeps the base-built button adapter so LoadMoreButtons can read its configuration
            // table.
            this.adapterButton = base.OnGetAdapterButton(e) as AdapterButtonToolStrip;
            return this.adapterButton;
        }

        private void LoadHelperMenu()
        {
            // Fills the helper drop-down from the video helper entries for the given key; the cast
            // requires that call to return an ERPToolStripMenuItem array.
            ERPToolStripMenuItem[] helperItems = (ERPToolStripMenuItem[])global::ZalveZa.PageCommon.HelperCenter.VideoHelper.GetChildToolStripButton(110000);
            this.btnHelperButton.MenuItems = helperItems;
            this.btnHelperButton.ResetDropDownItem();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components only on an explicit dispose, then lets the base
            // page release its own resources.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar panel with query, helper and more groups plus two arrows that start
        /// hidden behind the layout logic, and a checkbox tree docked left with a splitter; the
        /// SetChildIndex calls fix the docking order so the tree and splitter fill below the
        /// toolbar, button bar and title.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceMeterialList4Replenish_q));
            this.pnlTV = new global::System.Windows.Forms.Panel();
            this.tvNCode = new global::System.Windows.Forms.TreeView();
            this.splitter1 = new global::System.Windows.Forms.Splitter();
            this.pnlButtonNew = new global::System.Windows.Forms.Panel();
            this.pnlHelper = new global::ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new global::ZalveZa.Controls.TSImageButtonNew();
            this.pnlMore = new global::ZalveZa.Controls.TSButtonPanel();
            this.btnMoreNew = new global::ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnRight = new global::ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new global::ZalveZa.Controls.TSTurnButton();
            this.pnlQuery = new global::ZalveZa.Controls.TSButtonPanel();
            this.btnCloseNew = new global::ZalveZa.Controls.TSImageButtonNew();
            this.btnFieldShow = new global::ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new global::ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new global::ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new global::ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new global::ZalveZa.Controls.TSImageButtonNew();
            this.btnReturn = new global::ZalveZa.Controls.TSImageButtonNew();
            this.pnlTV.SuspendLayout();
            this.pnlButtonNew.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new global::System.Drawing.Point(0, 129);
            this.pnlTitle.Size = new global::System.Drawing.Size(708, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Location = new global::System.Drawing.Point(0, 89);
            this.pnlButton.Size = new global::System.Drawing.Size(708, 40);
            // 
            // pnlTV
            // 
            this.pnlTV.Controls.Add(this.tvNCode);
            this.pnlTV.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pnlTV.Location = new global::System.Drawing.Point(0, 173);
            this.pnlTV.Name = "pnlTV";
            this.pnlTV.Size = new global::System.Drawing.Size(200, 416);
            this.pnlTV.TabIndex = 12;
            // 
            // tvNCode
            // 
            this.tvNCode.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvNCode.CheckBoxes = true;
            this.tvNCode.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tvNCode.Location = new global::System.Drawing.Point(0, 0);
            this.tvNCode.Name = "tvNCode";
            this.tvNCode.Size = new global::System.Drawing.Size(200, 416);
            this.tvNCode.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Location = new global::System.Drawing.Point(200, 173);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new global::System.Drawing.Size(3, 416);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = (System.Drawing.Image)resources.GetObject("pnlButtonNew.BackgroundImage");
            this.pnlButtonNew.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new global::System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new global::System.Drawing.Size(708, 89);
            this.pnlButtonNew.TabIndex = 14;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new global::System.Drawing.Point(323, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new global::System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 9;
            // 
            // btnHelperButton
            // 
            this.btnHelperButton.BackColor = global::System.Drawing.Color.Transparent;
            this.btnHelperButton.ButtomText = "";
            this.btnHelperButton.ButtonStyle = 0;
            this.btnHelperButton.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnHelperButton.DropDown = true;
            this.btnHelperButton.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnHelperButton.Image = (System.Drawing.Image)resources.GetObject("btnHelperButton.Image");
            this.btnHelperButton.ItemCollection = null;
            this.btnHelperButton.Items = null;
            this.btnHelperButton.Location = new global::System.Drawing.Point(-1, 2);
            this.btnHelperButton.MenuItems = null;
            this.btnHelperButton.Name = "btnHelperButton";
            this.btnHelperButton.Size = new global::System.Drawing.Size(58, 58);
            this.btnHelperButton.TabIndex = 0;
            this.btnHelperButton.UseVisualStyleBackColor = true;
            // 
            // pnlMore
            // 
            this.pnlMore.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new global::System.Drawing.Point(380, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new global::System.Drawing.Size(54, 81);
            this.pnlMore.TabIndex = 8;
            // 
            // btnMoreNew
            // 
            this.btnMoreNew.BackColor = global::System.Drawing.Color.Transparent;
            this.btnMoreNew.ButtomText = "";
            this.btnMoreNew.ButtonStyle = 0;
            this.btnMoreNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnMoreNew.DropDown = true;
            this.btnMoreNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnMoreNew.Image = (System.Drawing.Image)resources.GetObject("btnMoreNew.Image");
            this.btnMoreNew.ItemCollection = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new global::System.Drawing.Point(3, 2);
            this.btnMoreNew.MenuItems = null;
            this.btnMoreNew.Name = "btnMoreNew";
            this.btnMoreNew.Size = new global::System.Drawing.Size(48, 58);
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new global::System.Drawing.Point(509, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new global::System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            this.btnTurnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new global::System.Drawing.Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new global::System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnReturn);
            this.pnlQuery.Controls.Add(this.btnCloseNew);
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new global::System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new global::System.Drawing.Size(303, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnCloseNew
            // 
            this.btnCloseNew.BackColor = global::System.Drawing.Color.Transparent;
            this.btnCloseNew.ButtomText = "";
            this.btnCloseNew.ButtonStyle = 0;
            this.btnCloseNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnCloseNew.DropDown = false;
            this.btnCloseNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnCloseNew.Image = (System.Drawing.Image)resources.GetObject("btnCloseNew.Image");
            this.btnCloseNew.ItemCollection = null;
            this.btnCloseNew.Items = null;
            this.btnCloseNew.Location = new global::System.Drawing.Point(3, 2);
            this.btnCloseNew.MenuItems = null;
            this.btnCloseNew.Name = "btnCloseNew";
            this.btnCloseNew.Size = new global::System.Drawing.Size(48, 58);
            this.btnCloseNew.TabIndex = 7;
            this.btnCloseNew.Text = "tsImageButtonNew1";
            this.btnCloseNew.UseVisualStyleBackColor = true;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = global::System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "";
            this.btnFieldShow.ButtonStyle = 1;
            this.btnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnFieldShow.DropDown = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnFieldShow.Image = (System.Drawing.Image)resources.GetObject("btnFieldShow.Image");
            this.btnFieldShow.ItemCollection = null;
            this.btnFieldShow.Items = null;
            this.btnFieldShow.Location = new global::System.Drawing.Point(168, 27);
            this.btnFieldShow.MenuItems = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new global::System.Drawing.Size(85, 22);
            this.btnFieldShow.TabIndex = 6;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;
            // 
            // btnBillTaxis
            // 
            this.btnBillTaxis.BackColor = global::System.Drawing.Color.Transparent;
            this.btnBillTaxis.ButtomText = "";
            this.btnBillTaxis.ButtonStyle = 1;
            this.btnBillTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnBillTaxis.DropDown = false;
            this.btnBillTaxis.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnBillTaxis.Image = (System.Drawing.Image)resources.GetObject("btnBillTaxis.Image");
            this.btnBillTaxis.ItemCollection = null;
            this.btnBillTaxis.Items = null;
            this.btnBillTaxis.Location = new global::System.Drawing.Point(168, 2);
            this.btnBillTaxis.MenuItems = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new global::System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.Text = "tsImageButtonNew1";
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            // 
            // lineShape1
            // 
            this.lineShape1.Line1Color = System.Drawing.Color.White;
            this.lineShape1.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
            this.lineShape1.Location = new global::System.Drawing.Point(103, 5);
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Size = new global::System.Drawing.Size(2, 52);
            this.lineShape1.TabIndex = 4;
            this.lineShape1.Text = "tsDoubleLineShape1";
            // 
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = global::System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtomText = "";
            this.btnFilterNew.ButtonStyle = 0;
            this.btnFilterNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnFilterNew.Image = (System.Drawing.Image)resources.GetObject("btnFilterNew.Image");
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new global::System.Drawing.Point(107, 2);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new global::System.Drawing.Size(58, 58);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = global::System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 0;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnRefreshNew.Image = (System.Drawing.Image)resources.GetObject("btnRefreshNew.Image");
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(53, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new global::System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // btnReturn
            // 
            this.btnReturn.BackColor = System.Drawing.Color.Transparent;
            this.btnReturn.ButtomText = "";
            this.btnReturn.ButtonStyle = 0;
            this.btnReturn.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnReturn.DropDown = false;
            this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnReturn.Image = (System.Drawing.Image)resources.GetObject("btnReturn.Image");
            this.btnReturn.ItemCollection = null;
            this.btnReturn.Items = null;
            this.btnReturn.Location = new global::System.Drawing.Point(247, 3);
            this.btnReturn.MenuItems = null;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new global::System.Drawing.Size(48, 58);
            this.btnReturn.TabIndex = 8;
            this.btnReturn.UseVisualStyleBackColor = true;
            // 
            // SMInvoiceMeterialList4Replenish_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlTV);
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceMeterialList4Replenish_q";
            this.Size = new global::System.Drawing.Size(708, 589);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlTV, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.pnlTV.ResumeLayout(false);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
