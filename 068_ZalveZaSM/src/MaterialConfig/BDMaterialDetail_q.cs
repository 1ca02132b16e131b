/*
 * Runs a query page for material items whose layout and behaviour depend on the "_PromptMode" page
 * parameter and on two cost permissions. On load it fills the series tree, shows the current ingot
 * price, and then either puts the grid straight into the split panel (prompt mode "1") or hosts it
 * in a dock container with three forms: the main grid pane, an image pane and an item company
 * pane. Changing the current grid cell flags the bound row and pushes it to the company control
 * and the image config. Editing certain cells pushes the row to the company control's rate update.
 * The adapter result made in OnGetAdapterResult is kept so TransferItemSeries can read the
 * selected rows and re-run the query afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.AppConfig;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.Jalnelia.Public.Docking;
using ZalveZa.Jalnelia.Public.Docking.Enums;
using ZalveZa.Jalnelia.Public.Docking.Helpers;
using ZalveZa.PageCommon;
using ZalveZa.Jalnelia.Public.Docking.IEventArgs;


namespace ZalveZa.SM.MaterialConfig
{
    public partial class BDMaterialDetail_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        /// <summary>
        /// Permission flags cached in q_Load; either one being true is enough to show the ingot
        /// price box.
        /// </summary>
        private bool SetMeterialCost;
        private bool QueryMeterialCost;
        /// <summary>
        /// Assigned only in OnGetAdapterResult, so it stays null until the base page asks for the
        /// adapter result; TransferItemSeries casts it to AdapterResultGrid.
        /// </summary>
        private IAdapterResult _AdapterResult;
        /// <summary>
        /// Set in OnGetPresentationQuery and used by TransferItemSeries to re-run the query after a
        /// move.
        /// </summary>
        public BDMaterialDetail_Query mBDMaterialDetail_Query;
        /// <summary>
        /// The three host forms are created only by InitDockerFormInfo outside prompt mode; in
        /// prompt mode they stay null, so the grid handlers return early before touching imageForm.
        /// </summary>
        private Form mainForm;
        private Form imageForm;
        private Form itemCompanyForm;
        /// <summary>
        /// Created with the page and hosted in imageForm; its NCodeItemID follows the current grid
        /// row.
        /// </summary>
        private ItemImageConfig itemImageConfig1 = new ItemImageConfig();

        /// <summary>
        /// Reads the row of the first selected cell, so at least one cell must be selected; a
        /// DBNull NCodeItemID is returned as 0.
        /// </summary>
        public long SelectNCodeItemID()
        {
            int rightrow = grdMain.SelectedCells[0].RowIndex;
            if( grdMain["NCodeItemID", rightrow].Value != DBNull.Value)
            {
                return Convert.ToInt64(grdMain["NCodeItemID", rightrow].Value);
            }
            else
            {
                return 0;
            }
        }
        private void loadData()
        {
            DataView dv = null;
            //查询
            this.tvList.TreeType = 4;
            this.tvList.RootName = "型材系列";
            this.tvList.SelectedItemTitle = "所属型材系列：";
            this.tvList.TVNCodeClassID = 2061;
            // The filter is built from TVNCodeClassID, so with the class ID set above it becomes
            // "NCodeClassID=2061".
            dv = this.tvList.GetNCodeTVDataByView(1006601, "NCodeClassID=" + this.tvList.TVNCodeClassID);
            this.tvList.TreeViewDataSource = dv;
            // The data source is assigned first, because the tree is rebuilt from it.
            this.tvList.ReBuldTreeView();
        }

        /// <summary>
        /// Permissions are read first because both branches below depend on them; the tree and
        /// price label are filled before the layout is chosen.
        /// </summary>
        private void q_Load(object sender, EventArgs e)
        {
            SetMeterialCost = ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("A4100_SetMeterialCost");
            QueryMeterialCost = ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("A4100_QueryMeterialCost");
            this.loadData();
            this.GetMeterialPrice();
            // Prompt mode puts the grid directly in Panel2 in place of the dock container, hides
            // the cost box and the company panel, and shows the button panel.
            if (PageParms.ContainsKey("_PromptMode") && PageParms["_PromptMode"] == "1")
            {
                this.gbCostSetting.Visible = false;
                this.pnlButton.Visible = true;
                this.splitContainer1.Panel2.Controls.Remove(this.dockContainer);
                this.splitContainer1.Panel2.Controls.Add(this.grdMain);
                this.queryItemCompany.Visible = false;
            }
            else
            {
                // Must run before the Controls.Add calls below, because it creates mainForm,
                // imageForm and itemCompanyForm.
                this.InitDockerFormInfo();
                this.pnlButton.Visible = false;
                this.gbCostSetting.BackColor = this.BackColor;
                // The ingot price box is only placed in the main pane when the user may set or
                // query material cost; otherwise it is hidden.
                if (SetMeterialCost || QueryMeterialCost)
                {
                    this.mainForm.Controls.Add(this.gbCostSetting);
                }
                this.mainForm.Controls.Add(this.grdMain);
                this.itemCompanyForm.Controls.Add(this.queryItemCompany);
                this.imageForm.Controls.Add(this.itemImageConfig1);
                this.gbCostSetting.Dock = DockStyle.Top;
                this.itemImageConfig1.Dock = DockStyle.Fill;
                this.queryItemCompany.Dock = DockStyle.Fill;
                // WinForms docks controls in reverse z-order, so bringing the Fill grid to the
                // front makes it docked last; it then takes only the space left below the
                // Top-docked cost box.
                this.grdMain.BringToFront();
                // For the ants client, visibility comes from the expiry check; the permission
                // check below runs after it and can still hide the box, e.g. in date but with
                // neither permission gives hidden.
                if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.ants)
                {
                    this.gbCostSetting.Visible = this.PageIsInDate("@ExpireDateCB", ZalveZa.AppShop.ApplicationPermission.App_SOLRELIACostBudget);
                }
                if (!SetMeterialCost && !QueryMeterialCost)
                {
                    this.gbCostSetting.Visible = false;
                }
            }
            // Attached after layout, so both handlers are active in either mode; CellValueChanged
            // is routed to a handler named for dirty state.
            grdMain.CurrentCellChanged += new EventHandler(q_CurrentCellChanged);
            grdMain.CellValueChanged += grdMain_CurrentCellDirtyStateChanged;
        }

        /// <summary>
        /// Reacts only to the ItemSndUOMRate and ChargeAmount columns, matched by DataPropertyName,
        /// not by column name.
        /// </summary>
        void grdMain_CurrentCellDirtyStateChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string cellName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                if (cellName.Equals("ItemSndUOMRate") || cellName.Equals("ChargeAmount"))
                {
                    // In prompt mode the company control is hidden, so no rate update is sent.
                    if (this.PageParms.ContainsKey("_PromptMode") && PageParms["_PromptMode"] == "1")
                    {
                        return;
                    }
                    queryItemCompany.UpdataItemCompanyRate(this.grdMain.Rows[e.RowIndex]);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown through DealWithError instead of escaping the grid event.
                WinFunction.DealWithError(ex);
            }
        }

        void q_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Prompt mode returns here because imageForm does not exist then; an empty
                // selection also returns before SelectedCells[0] is read.
                if ((PageParms.ContainsKey("_PromptMode") && PageParms["_PromptMode"] == "1") || grdMain.SelectedCells.Count == 0)
                {
                    return;
                }
                if (this.grdMain.SelectedCells.Count > 0)
                {
                    int rightrow = this.grdMain.SelectedCells[0].RowIndex;
                    int rightcolumn = this.grdMain.SelectedCells[0].ColumnIndex;
                    if (rightrow >= 0 && rightcolumn >= 0)
                    {
                        DataRowView drv = this.grdMain.Rows[rightrow].DataBoundItem as DataRowView;
                        // Both UseItemAttrib flags are set to 1 on the bound row while its table
                        // is locked.
                        lock (drv.DataView.Table)
                        {
                            drv["UseItemAttrib1"] = 1;
                            drv["UseItemAttrib4"] = 1;
                        }
                        // The company pane gets the whole grid row so it can load that item's cost
                        // settings.
                        this.queryItemCompany.GetItemCostSetting(this.grdMain.Rows[rightrow]);
                        // A DBNull NCodeItemID maps to 0, the same rule as SelectNCodeItemID.
                        long value = this.grdMain["NCodeItemID", rightrow].Value == DBNull.Value
                                     ? 0
                                     : Convert.ToInt64(this.grdMain["NCodeItemID", rightrow].Value);
                        // A non-empty name gives the image pane a title with the name in brackets;
                        // an empty name falls back to the default title.
                        string nCodeName = this.grdMain["NCodeName", rightrow].Value.ToString();
                        if (nCodeName != "")
                        {
                            this.imageForm.Text = "[" + nCodeName + "]图片";
                        }
                        else
                        {
                            this.imageForm.Text = "图片设置";
                        }
                        this.itemImageConfig1.NCodeItemID = value;
                    }
                    else
                    {
                        this.itemImageConfig1.NCodeItemID = 0;
                    }
                }
                else
                {
                    this.itemImageConfig1.NCodeItemID = 0;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
        }
        protected override Type PresentationQueryType
        {
            get { return typeof(BDMaterialDetail_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(BDMaterialDetail_Result); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // The result is built from the grid, tree and company control and stored so later
            // calls can read its selected lines.
            _AdapterResult = new BDMaterialDetail_Result(this.grdMain, this.tvList, this.queryItemCompany);
            return _AdapterResult;
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The "as" cast yields null if the base returns another query type.
            mBDMaterialDetail_Query = base.OnGetPresentationQuery() as BDMaterialDetail_Query;
            return mBDMaterialDetail_Query;
        }
        protected override Type AdapterButtonType
        {
            get { return typeof(BDMaterialDetail_Button); }
        }
        /// <summary>
        /// 移动型材
        /// </summary>
        public void TransferItemSeries()
        {
            string itemNCode = "";
            // Each selected row adds its ID to a comma list and its NCode plus "、" to the log
            // text; e.g. rows with IDs 5 and 9 give "5,9".
            List<DataRow> dataRows = ((AdapterResultGrid)this._AdapterResult).ReadSelectedLine();
            // With SelType at 2061, IDs are read from the NCodeItemID column.
            int SelType = 2061;
            string  nCodeItemIDStr = "";
            foreach (DataRow dr in dataRows)
            {
                string nCodeItemID = "";
                if (SelType == 3)
                {
                    nCodeItemID = dr["ItemNCodeID"].ToString().TrimEnd();
                }
                else
                {
                    nCodeItemID = dr["NCodeItemID"].ToString().TrimEnd();
                }
                if (nCodeItemIDStr != "")
                {
                    nCodeItemIDStr += ",";
                }
                nCodeItemIDStr += nCodeItemID;
                itemNCode += dr["NCode"].ToString() + "、";
            }
            // An empty ID list means nothing usable was selected, so no log entry is written and
            // no dialog opens.
            if (string.IsNullOrEmpty(nCodeItemIDStr))
            {
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }
            string opType = "原材料";
            string opText = "操作";
            string optPath = "系统管理_基础资料_原材料_移动（型材）";
            string recordItem = string.Format("对产品信息原材料型材界面中选中【铝材编码】为{0}数据行进行移动", itemNCode);
            CommonHelper.SysLog(opType, opText, optPath, recordItem);
            // The dialog is modal, so the query re-runs only after the move dialog closes,
            // refreshing the grid with the moved items.
            RequestPage.ShowDialogPage(new BDTransferMeterial(nCodeItemIDStr, SelType));
            mBDMaterialDetail_Query.PerformQuery();
        }

        #region dock控制
        private void q_FormRequestClose(object sender, FormEventArgs e)
        {
            e.Form.Close();
        }

        /// <summary>
        /// Closing is cancelled so the docked form and the controls it hosts stay alive.
        /// </summary>
        private void q_DockableFormClosing(object sender, DockableFormClosingEventArgs e)
        {
            dockContainer.GetFormInfo(e.Form);
            e.Cancel = true;
        }
        /// <summary>
        /// Builds the three hosted forms; mainForm is made non-top-level so it can be placed inside
        /// the dock container.
        /// </summary>
        private void InitDockerFormInfo()
        {
            mainForm = new Form();
            mainForm.ControlBox = false;
            imageForm = new Form();
            imageForm.Text = "图片设置";
            itemCompanyForm = new Form();
            itemCompanyForm.Text = "物料设置";
            itemCompanyForm.Bounds = new Rectangle(0, 0, 400, 400);
            mainForm.TopLevel = false;
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.ants)
            {
                // For the ants client the company form is hidden here and removed from the
                // container after docking.
                itemCompanyForm.Visible = false;
            }

            DockableFormInfo mainInfo = dockContainer.Add(mainForm, zAllowedDock.All, new Guid("096b52a7-5f4b-44ee-ab77-9830ec717002"));
            DockableFormInfo imageInfo = dockContainer.Add(imageForm, zAllowedDock.Top, new Guid("3d8466c1-e406-4e47-b744-6915afe6e003"));
            DockableFormInfo panelInfo = dockContainer.Add(itemCompanyForm, zAllowedDock.Top, new Guid("1da6e328-d158-47de-a4ea-14172c287006"));

            // The company pane is docked first because the image pane is docked below it; the main
            // form then fills the remaining space.
            dockContainer.DockForm(panelInfo, DockStyle.Right, zDockMode.Panel);
            dockContainer.DockForm(imageInfo, panelInfo, DockStyle.Bottom, zDockMode.Panel);
            dockContainer.DockForm(mainInfo, DockStyle.Fill, zDockMode.DockContainer);

            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.ants)
            {
                dockContainer.Remove(panelInfo);
            }
        }

        /// <summary>
        /// Builds a non-top-level sizable tool window with the given bounds and title.
        /// </summary>
        private static Form NewWindow(int left, int top, int width, int height, Color backColor, string text)
        {
            Form f = new Form();
            f.Bounds = new Rectangle(left, top, width, height);
            f.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            f.Text = text;
            f.TopLevel = false;
            return f;
        }

        /// <summary>
        /// Maps each known GUID to a fixed window; any other GUID throws InvalidOperationException.
        /// </summary>
        private static Form NewWindow(Guid Id)
        {
            if (Id == new Guid("a6402b80-2ebd-4fd3-8930-024a6201d001"))
                return NewWindow(200, 100, 150, 450, Color.LemonChiffon, "Form1");
            if (Id == new Guid("096b52a7-5f4b-44ee-ab77-9830ec717002"))
                return NewWindow(700, 100, 150, 450, Color.LightBlue, "入库记录");
            if (Id == new Guid("3d8466c1-e406-4e47-b744-6915afe6e003"))
                return NewWindow(700, 100, 100, 450, Color.LightBlue, "采购在途");
            if (Id == new Guid("0a3f4468-080b-404e-b012-997b93ed2005"))
                return NewWindow(700, 100, 200, 150, Color.LightBlue, "Form 5 - [close disabled]");
            if (Id == new Guid("1da6e328-d158-47de-a4ea-14172c287006"))
                return NewWindow(700, 100, 100, 150, Color.LightBlue, "出库记录");
            if (Id == new Guid("fe4d6143-1934-4df3-9fca-be8ddfe19008"))
                return NewWindow(700, 100, 300, 450, Color.LightGreen, "Form 7");

            throw new InvalidOperationException();
        }
        #endregion
        #region
        /// <summary>
        /// 显示铝锭价
        /// </summary>
        private void GetMeterialPrice()
        {
            decimal price = 0;
            string expireDateStr = null;
            string User = null;
            DataTable dtMeterialPriceUser = null;
            // Only the price out value is used here, shown with two decimals, e.g. 1234.5 becomes
            // "1234.50".
            CommonHelper.GetMeterialPrice(out price, out expireDateStr, out User, out dtMeterialPriceUser);
            this.lblMeterialPrice.Text = price.ToString("0.00");
        }
        private void llMeterialPriceSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The dialog is modal, so the price is reloaded only after it closes, and the
                // label shows any change.
                RequestPage.ShowDialogPage(new frmMeterialPriceSetting());
                GetMeterialPrice();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void lklColorAmount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the page for the URL as a modal dialog; failures go to DealWithError.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL("30046?_BizObjID=10255"));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        /// <summary>
        /// 计算当前模块是否仍在有效期内
        /// </summary>
        /// <returns></returns>
        private bool PageIsInDate(string fieldName, bool enabled)
        {
            DateTime dtSvr = DateTime.MinValue;
            int iReturn = 0;
            CYSAREX.Data.Contants.enDataProxyError result = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrorMessage = "";
            int timeOut = 0;
            DataView GetDateView = ZalveZa.Data.WSSynCaller.DirectQuery(" select getdate() as [DateTime] ", "", ref iReturn, ref result, ref strErrorMessage, ref timeOut);
            WinFunction.ParseDBReturn(iReturn, result, strErrorMessage);

            // A null or empty result means the server time is unknown, so an error is shown and
            // false is returned.
            if (GetDateView == null || GetDateView.Count == 0)
            {
                WinFunction.ShowErrorMessage("获取服务器时间失败。");
                return false;
            }
            else
            {
                dtSvr = Convert.ToDateTime(GetDateView[0]["DateTime"]);
            }

            DataRow dr = ZalveZa.AppConfig.Settings.GetModuleDisplay();
            DateTime dt = DateTime.MinValue;
            if (dr.Table.Columns.Contains(fieldName))
            {
                if (dr[fieldName] == System.DBNull.Value)
                {
                    dt = DateTime.MinValue;
                }
                else
                {
                    dt = System.Convert.ToDateTime(dr[fieldName]);
                }
            }
            if (dr.Table.Columns.Contains("@ExpireDate") && dt == DateTime.MinValue)
            {
                dt = dr["@ExpireDate"] == System.DBNull.Value ? System.DateTime.MinValue : Convert.ToDateTime(dr["@ExpireDate"]);
            }
            if (!enabled)
            {
                return false;
            }
            return dt >= dtSvr;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal; the base class cleans
            // up after.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
