using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4InStock_q : UIQueryPerm
    {
        private void SMInvoiceHeader4InStock_q_UIReady(object sender, UIReadyEventArgs o)
        {
            try
            {
                InitHelperButton();
                CreateMoreButtons();
                CreateReportButtons();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void SMInvoiceHeader4InStock_q_SizeChanged(object sender, EventArgs o)
        {

        }

        private void pnlButton_SizeChanged(object sender, EventArgs o)
        {
            try
            {
                int pBtnWidth = 0;
                int pX = 9999;
                // 计算显示按钮的总宽度，并记录最小x值
                foreach (Control ctl in this.pnlButtonNew.Controls)
                {
                    if (!ctl.Visible)
                        continue;
                    if (ctl.GetType() == typeof(ZalveZa.Controls.TSTurnButton))
                        continue;
                    pBtnWidth += ctl.Width + Button_Interval;
                    if (ctl.Location.X < pX)
                        pX = ctl.Location.X;
                }
                pBtnWidth += Button_Interval;

                //如果总宽度大于面板宽度,则显示翻页按钮
                if (pBtnWidth > this.pnlButtonNew.Width)
                {
                    this.btnTurnLeft.Visible = true;
                    this.btnTurnRight.Visible = true;
                    this.btnTurnLeft.BringToFront();
                    this.btnTurnRight.BringToFront();

                    this.btnTurnRight.Location = new Point(this.pnlButtonNew.Width - this.btnTurnRight.Width, 0);

                    int iMaxX = this.btnTurnLeft.Width + Button_Interval - pX;
                    foreach (Control ctl in this.pnlButtonNew.Controls)
                    {
                        if (ctl.GetType() == typeof(ZalveZa.Controls.TSTurnButton))
                            continue;
                        ctl.Location = new Point(ctl.Location.X + iMaxX, ctl.Location.Y);
                    }
                }
                else
                {
                    this.btnTurnLeft.Visible = false;
                    this.btnTurnRight.Visible = false;

                    int MaxX = Button_Interval - pX;
                    foreach (Control ctl in this.pnlButtonNew.Controls)
                    {
                        if (ctl.GetType() == typeof(ZalveZa.Controls.TSTurnButton))
                            continue;
                        ctl.Location = new Point(ctl.Location.X + MaxX, ctl.Location.Y);
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        internal string CriterialFilterString
        {
            get { return this.CustomerEmp.CriterialFilterString; }
        }

        private void btnInStockAll_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnInStockAll");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnHeaderInStock_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnHeaderInStock");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnInStockByNo_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnInStockByNo");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCancelInStock_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnCancelInStock");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCancelPlan_Click(object sender, EventArgs e)
        {
            try
            {
                this.strMsg = "";
                //选中的记录
                List<DataRow> SelectedRow = ((ZalveZa.Adapter.AdapterResultGrid)adapterResult).ReadSelectedCheckBox();
                if (SelectedRow.Count <= 0)
                {
                    SelectedRow = ((ZalveZa.Adapter.AdapterResultGrid)adapterResult).ReadSelectedLine();
                }

                //存储订单、明细行对应关系
                Dictionary<string, List<string>> Invoice2InvoiceDetailSIDDct = new Dictionary<string, List<string>>();
                //遍历已入库的选中记录，获取【订单、明细行】对应关系
                foreach (DataRow dr in SelectedRow)
                {
                    if (dr["InStockStatus"].ToString().TrimEnd() == "0")
                        continue;
                    string strKey = dr["InvoiceName"].ToString().TrimEnd();
                    string strCurValue = dr["InvoiceDetailID"].ToString().TrimEnd();
                    List<string> strValue;
                    if (Invoice2InvoiceDetailSIDDct.ContainsKey(strKey))
                    {
                        strValue = Invoice2InvoiceDetailSIDDct[strKey];
                        if (!strValue.Contains(strCurValue))
                            strValue.Add(strCurValue);
                        Invoice2InvoiceDetailSIDDct[strKey] = strValue;
                    }
                    else
                    {
                        strValue = new List<string>();
                        strValue.Add(strCurValue);
                        Invoice2InvoiceDetailSIDDct.Add(strKey, strValue);
                    }
                }
                if (Invoice2InvoiceDetailSIDDct.Count <= 0)
                {
                    presentationQuery.PerformAction("btnCancelPlan");
                }
                else
                {
                    string strMessage = "";
                    foreach (string key in Invoice2InvoiceDetailSIDDct.Keys)
                    {
                        List<string> value = Invoice2InvoiceDetailSIDDct[key];
                        if (strMessage != "")
                            strMessage += "，";
                        strMessage = strMessage + "订单" + key + "的明细行";
                        foreach (string subID in value)
                        {
                            if (strMessage == "")
                                continue;
                            strMessage = strMessage + subID + "、";
                        }
                    }
                    if (strMessage != "")
                        strMessage = "所选的" + strMessage + "中，存在已入库的情况，如进行取消派单，将清空已入库的数及状态，是否继续进行取消派单？";
                    if (WinFunction.ShowConfirmMessage(strMessage) == DialogResult.Yes)
                        presentationQuery.PerformAction("btnCancelPlan");
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                //所选明细全部入库
                if (!adapterResult.awzo())
                {
                    presentationQuery.PerformAction("btnSendSMS");
                }
                else
                {
                    WinFunction.ShowConfirmMessage("所选订单的明细并未完全入库，无法发送短信！");
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void In_Stock_Click(object sender, EventArgs e)
        {
            try
            {
                //所选明细全部入库
                if (!adapterResult.awzo())
                {
                    WinFunction.ShowConfirmMessage("所选订单的明细已完全入库，无法再次入库！");
                    return;
                }
                presentationQuery.PerformAction("InStock");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnFieldShow");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnTaxis");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnReportTemplateConfig2_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("ReportTemplateConfig2");
                FromReportConfigCallGenTempButton();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnReportTemplateConfig1_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("ReportTemplateConfig1");
                FromReportConfigCallGenTempButton();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnGenReportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("GenReportTemp");
                FromReportConfigCallGenTempButton();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnFilter");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformQuery();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btn2Preview_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("PreviewReport");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btn2Print_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("DirectPrint");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnWorkProcess_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnWorkProcess");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void FromReportConfigCallGenTempButton()
        {
            CreateReportButtons();
            this.btnPreviewNew.ResetDropDownItem();
            this.btnPrintNew.ResetDropDownItem();
        }

        /// <summary>
        /// 生成"更多"按钮下的子按钮
        /// </summary>
        private void CreateMoreButtons()
        {
            if (this.adapterToolStrip1 == null)
                return;

            DataView pView = this.adapterToolStrip1.ButtonConfigTable.DefaultView;
            pView.RowFilter = "MTButtonParent = 'More'";
            DataTable pTable = pView.ToTable();
            if (pTable.Rows.Count > 0)
            {
                ToolStripButton[] pItems = new ToolStripButton[pTable.Rows.Count];
                for (int i = 0; i < pTable.Rows.Count; i++)
                {
                    DataRow dr = pTable.Rows[i];
                    string strText = dr["MTButtonText"].ToString().TrimEnd();
                    string strAction = dr["MTButtonAction"].ToString().TrimEnd();
                    ToolStripButton tsbtn = new ToolStripButton(strText);
                    SizeF pSize = Graphics.FromHwnd(this.Handle).MeasureString(strText, tsbtn.Font);
                    tsbtn.Width = (int)pSize.Width;
                    tsbtn.Name = "Button_" + strAction;
                    tsbtn.Click += MoreButtonClick;
                    pItems[i] = tsbtn;
                }
                this.pnlMore.Visible = true;
                this.btnMoreNew.Items = pItems;
            }
            else
            {
                this.btnMoreNew.Visible = false;
                this.btnWorkProcess.Location = new Point(0, 0);
                this.pnlMore.Width = this.btnWorkProcess.Width;
            }
        }

        private void MoreButtonClick(object sender, EventArgs e)
        {
            try
            {
                string strAction = (sender as ToolStripButton).Name.Substring(7);
                presentationQuery.PerformAction(strAction);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 生成打印、预览、报表模板按钮的子按钮
        /// </summary>
        private void CreateReportButtons()
        {
            // 得到所有子按钮
            Dictionary<IERPButton, List<IERPButton>> pdctChilds = ((ZalveZa.Adapter.AdapterButtonBase)this.adapterToolStrip1).GetDictChildButtons;

            // 打印报表按钮的子按钮
            IERPButton pPrintButton = (IERPButton)((ZalveZa.Adapter.AdapterButtonBase)this.adapterToolStrip1).GetButtonInAll("DirectPrint");
            if (pPrintButton != null)
            {
                if (pdctChilds.ContainsKey(pPrintButton))
                {
                    List<IERPButton> pLstPrint = pdctChilds[pPrintButton];
                    if (dctChildButtons.ContainsKey("DirectPrint"))
                        dctChildButtons["DirectPrint"] = pLstPrint;
                    else
                        dctChildButtons.Add("DirectPrint", pLstPrint);

                    ToolStripButton[] pPrintItems = new ToolStripButton[pLstPrint.Count];
                    for (int i = 0; i < pLstPrint.Count; i++)
                    {
                        string strText = pLstPrint[i].Text;
                        ToolStripButton tsbtn = new ToolStripButton(strText);
                        tsbtn.Name = "DirectPrint_" + strText;
                        SizeF pSize = Graphics.FromHwnd(this.Handle).MeasureString(strText, tsbtn.Font);
                        tsbtn.Width = (int)pSize.Width;
                        tsbtn.Click += ProcessChildButtonClick;
                        pPrintItems[i] = tsbtn;
                    }
                    this.btnPrintNew.Items = pPrintItems;
                }
                else
                {
                    this.btnPrintNew.DropDown = false;
                }
            }

            // 预览报表按钮的子按钮
            IERPButton pPreviewButton = (IERPButton)((ZalveZa.Adapter.AdapterButtonBase)this.adapterToolStrip1).GetButtonInAll("PreviewReport");
            if (pPreviewButton != null)
            {
                if (pdctChilds.ContainsKey(pPreviewButton))
                {
                    List<IERPButton> pLstPreview = pdctChilds[pPreviewButton];
                    if (dctChildButtons.ContainsKey("PreviewReport"))
                        dctChildButtons["PreviewReport"] = pLstPreview;
                    else
                        dctChildButtons.Add("PreviewReport", pLstPreview);

                    ToolStripButton[] pPreviewItems = new ToolStripButton[pLstPreview.Count];
                    for (int i = 0; i < pLstPreview.Count; i++)
                    {
                        string strText = pLstPreview[i].Text;
                        ToolStripButton tsbtn = new ToolStripButton(strText);
                        tsbtn.Name = "PreviewReport_" + strText;
                        SizeF pSize = Graphics.FromHwnd(this.Handle).MeasureString(strText, tsbtn.Font);
                        tsbtn.Width = (int)pSize.Width;
                        tsbtn.Click += ProcessChildButtonClick;
                        pPreviewItems[i] = tsbtn;
                    }
                    this.btnPreviewNew.Items = pPreviewItems;
                }
                else
                {
                    this.btnPreviewNew.DropDown = false;
                }
            }

            // 生成报表模板按钮的子按钮
            IERPButton pGenTempButton = (IERPButton)((ZalveZa.Adapter.AdapterButtonBase)this.adapterToolStrip1).GetButtonInAll("GenReportTemp");
            if (pGenTempButton == null)
                return;
            if (!pdctChilds.ContainsKey(pGenTempButton))
                return;

            List<IERPButton> pLstGenTmp = pdctChilds[pGenTempButton];
            if (dctChildButtons.ContainsKey("GenReportTemp"))
                dctChildButtons["GenReportTemp"] = pLstGenTmp;
            else
                dctChildButtons.Add("GenReportTemp", pLstGenTmp);

            if (pLstGenTmp.Count <= 0)
                return;

            this.btnReportConfigNew.Items = null;
            ZalveZa.Controls.ERPToolStripDropDownButton pDropDown = new ZalveZa.Controls.ERPToolStripDropDownButton();
            pDropDown.Name = "erpTSDDBGenReportTemp";
            pDropDown.Size = new Size(23, 23);
            pDropDown.Text = "";
            for (int i = 0; i < pLstGenTmp.Count; i++)
            {
                string strText = pLstGenTmp[i].Text;
                ToolStripButton tsbtn = new ToolStripButton(strText);
                tsbtn.Name = "GenReportTemp_" + strText;
                SizeF pSize = Graphics.FromHwnd(this.Handle).MeasureString(strText, tsbtn.Font);
                tsbtn.Width = (int)pSize.Width;
                tsbtn.Click += ProcessChildButtonClick;
                pDropDown.DropDownItems.Add(tsbtn);
            }

            ToolStripItem[] pConfigItems = new ToolStripItem[3];
            pConfigItems[0] = pDropDown;
            pConfigItems[1] = this.tsbtnReportTemplateConfig1;
            pConfigItems[2] = this.tsbtnReportTemplateConfig2;
            this.btnReportConfigNew.ItemCollection = new ToolStripItemCollection(new ToolStrip(), pConfigItems);
        }

        private void ProcessChildButtonClick(object sender, EventArgs e)
        {
            try
            {
                string strObjName = (sender as ToolStripButton).Name;
                int pIdx = strObjName.IndexOf("_");
                if (pIdx >= 0)
                {
                    string strObjName_1 = strObjName.Substring(0, pIdx);
                    string strObjName_2 = strObjName.Substring(pIdx + 1);

                    if (dctChildButtons.ContainsKey(strObjName_1))
                    {
                        foreach (IERPButton o in dctChildButtons[strObjName_1])
                        {
                            if (o.Text != strObjName_2)
                                continue;
                            o.PerformClick();
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        // 按已派单记录及数据权限过滤传入的客户记录
        private DataTable GetDefaultRecords(DataTable InputTable)
        {
            string strWhere_Other = "";

            // 应用程序是否开启客户数据权限
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
            {
                string emps = "";
                string strPermWhere = string.Empty;
                string regions = "";
                string customers = null;
                bool IsCustomerNull = false;
                bool IsPerNull = false;
                bool IsRegionNull = false;
                ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.QU, out customers, out IsCustomerNull);
                ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out emps, out IsPerNull);
                ZalveZa.UIBase_Perm.RegionDataPermission.CDP4RegionData_Get(out regions, out IsRegionNull);

                if (!IsCustomerNull && customers != "")
                {
                    if (strPermWhere != "")
                        strPermWhere = "(" + strPermWhere + ") and ";
                    strPermWhere = strPermWhere + "NCodeItemID in (" + customers + ")";
                }
                if (!IsPerNull && emps != "")
                {
                    if (strPermWhere != "")
                        strPermWhere += " and ";
                    strPermWhere = strPermWhere + " CustomerEmpNCodeID in (" + emps + ")";
                }
                if (!IsRegionNull && !string.IsNullOrWhiteSpace(regions))
                {
                    if (strPermWhere != "")
                        strPermWhere += " and ";
                    strPermWhere = strPermWhere + " RegionNCodeID in (" + regions + ")";
                }
                if (!string.IsNullOrWhiteSpace(strPermWhere))
                    strWhere_Other = strPermWhere;
            }

            int iRecordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError errState = CYSAREX.Data.Contants.enDataProxyError.None;
            string ExceptionString = "";
            string pWhere = " IsPlanned = 1 ";
            if (strWhere_Other != "")
            {
                if (pWhere != "")
                    pWhere += " and ";
                pWhere += strWhere_Other;
            }

            DataView pDataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1000000, pWhere, ref iRecordCount, ref errState, ref ExceptionString);
            WinFunction.ParseDBReturn(iRecordCount, errState, ExceptionString);
            DataTable pDataTable = pDataView.ToTable();

            DataView pView2Modify = InputTable.DefaultView;
            // 生成固定客户列表
            string strFileValues = "";
            for (int j = 0; j < pDataTable.Rows.Count; j++)
            {
                DataRow dr = pDataTable.Rows[j];
                if (dr["CustomerNCodeID"] == DBNull.Value)
                    continue;
                if (dr["CustomerNCodeID"].ToString().TrimEnd() == "")
                    continue;
                if (strFileValues != "")
                    strFileValues += ",";
                strFileValues += dr["CustomerNCodeID"].ToString().TrimEnd();
            }

            if (strFileValues != "")
            {
                pView2Modify.RowFilter = "NCodeItemID in (" + strFileValues + ")";
            }
            else
            {
                pView2Modify.RowFilter = "1=2";
            }

            InputTable = pView2Modify.ToTable();
            return InputTable;
        }

        private List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> InitCustomerListColumns(out DataTable GetTable)
        {
            int iRecordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError errorState = CYSAREX.Data.Contants.enDataProxyError.None;
            string exceptionString = "";
            string strFilter = "NCodeForbidden = 0";
            DataView myView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, strFilter, ref iRecordCount, ref errorState, ref exceptionString);
            WinFunction.ParseDBReturn(iRecordCount, errorState, exceptionString);//出错处理

            GetTable = myView.ToTable();
            List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> pDispLbl = new List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns>();

            ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns pLvColumn_1 = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            pLvColumn_1.ColumnName = "客户区域";
            pLvColumn_1.Width = 75;
            pLvColumn_1.Alignment = HorizontalAlignment.Left;
            pDispLbl.Add(pLvColumn_1);
            pLvColumn_1 = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            pLvColumn_1.ColumnName = "客户";
            pLvColumn_1.Width = 100;
            pLvColumn_1.Alignment = HorizontalAlignment.Left;
            pDispLbl.Add(pLvColumn_1);
            return pDispLbl;
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceHeader4InStock_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceHeader4InStock_Result); }
        }

        /// <summary>
        /// 获取设定结果适配器
        /// </summary>
        /// <param name="e">参数</param>
        /// <returns>返回值</returns>
        protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            this.adapterResult = new ZalveZa.SM.Adapter.SMInvoiceHeader4InStock_Result(base.grdMain, this.CustomerEmp, this);
            return adapterResult;
        }

        /// <summary>
        /// 获取设定查询展示逻辑
        /// </summary>
        /// <returns>返回值</returns>
        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            this.presentationQuery = new ZalveZa.SM.Presentation.SMInvoiceHeader4InStock_Query(this.PageParms, this.Controls);
            return presentationQuery;
        }

        /// <summary>
        /// 获取设定按钮适配器
        /// </summary>
        /// <param name="e">参数</param>
        /// <returns>返回值</returns>
        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            this.adapterToolStrip1 = base.OnGetAdapterButton(e) as ZalveZa.Adapter.AdapterButtonToolStrip;
            return adapterToolStrip1;
        }

        /// <summary>
        /// 初始化帮助按钮的子按钮
        /// </summary>
        private void InitHelperButton()
        {
            ZalveZa.Controls.ERPToolStripMenuItem[] MenuItems = (ZalveZa.Controls.ERPToolStripMenuItem[])ZalveZa.PageCommon.HelperCenter.VideoHelper.GetChildToolStripButton(120100);
            this.btnHelperButton.MenuItems = MenuItems;
            this.btnHelperButton.ResetDropDownItem();
        }

        public void ShowMainPage(ZalveZa.IUI.IPageApp ipage)
        {
            ipage.PreShowPage();
            SMTab tsTab = this.Parent.Parent as SMTab;
            tsTab.TSShowMainPage(ipage, true);
        }

        /// <summary>
        /// 资源清理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 加载本Page的组件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeader4InStock_q));
            this.pnlButtonNew = new ZalveZa.Controls.TSAutoButtonPanel(this.components);
            this.pnlHelper = new ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnWorkProcess = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMoreNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnInStockAll = new ZalveZa.Controls.TSImageButtonNew();
            this.btnHeaderInStock = new ZalveZa.Controls.TSImageButtonNew();
            this.btnInStock = new ZalveZa.Controls.TSImageButtonNew();
            this.btnCancelInStockNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnCancelPlanNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSendSMSNew = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape2 = new ZalveZa.Controls.TSDoubleLineShape();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            base.pnlTitle.Size = new System.Drawing.Size(1197, 44);
            // 
            // pnlButton
            // 
            base.pnlButton.Size = new System.Drawing.Size(1197, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1197, 89);
            this.pnlButtonNew.TabIndex = 12;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new System.Drawing.Point(852, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 9;
            // 
            // btnHelperButton
            // 
            this.btnHelperButton.BackColor = System.Drawing.Color.Transparent;
            this.btnHelperButton.ButtomText = "";
            this.btnHelperButton.ButtonStyle = 0;
            this.btnHelperButton.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnHelperButton.DropDown = true;
            this.btnHelperButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnHelperButton.Image = ((System.Drawing.Image)(resources.GetObject("btnHelperButton.Image")));
            this.btnHelperButton.ItemCollection = null;
            this.btnHelperButton.Items = null;
            this.btnHelperButton.Location = new System.Drawing.Point(0, 2);
            this.btnHelperButton.MenuItems = null;
            this.btnHelperButton.Name = "btnHelperButton";
            this.btnHelperButton.Size = new System.Drawing.Size(58, 58);
            this.btnHelperButton.TabIndex = 0;
            this.btnHelperButton.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(1179, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            this.btnTurnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // pnlMore
            // 
            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.btnWorkProcess);
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(909, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(146, 81);
            this.pnlMore.TabIndex = 5;
            // 
            // btnWorkProcess
            // 
            this.btnWorkProcess.BackColor = System.Drawing.Color.Transparent;
            this.btnWorkProcess.ButtomText = "";
            this.btnWorkProcess.ButtonStyle = 0;
            this.btnWorkProcess.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnWorkProcess.DropDown = false;
            this.btnWorkProcess.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnWorkProcess.Image = ((System.Drawing.Image)(resources.GetObject("btnWorkProcess.Image")));
            this.btnWorkProcess.ItemCollection = null;
            this.btnWorkProcess.Items = null;
            this.btnWorkProcess.Location = new System.Drawing.Point(57, 1);
            this.btnWorkProcess.MenuItems = null;
            this.btnWorkProcess.Name = "btnWorkProcess";
            this.btnWorkProcess.Size = new System.Drawing.Size(83, 58);
            this.btnWorkProcess.TabIndex = 1;
            this.btnWorkProcess.UseVisualStyleBackColor = false;
            // 
            // btnMoreNew
            // 
            this.btnMoreNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreNew.ButtomText = "";
            this.btnMoreNew.ButtonStyle = 0;
            this.btnMoreNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMoreNew.DropDown = true;
            this.btnMoreNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMoreNew.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.btnMoreNew.ItemCollection = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new System.Drawing.Point(3, 2);
            this.btnMoreNew.MenuItems = null;
            this.btnMoreNew.Name = "btnMoreNew";
            this.btnMoreNew.Size = new System.Drawing.Size(48, 58);
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillPrint
            // 
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(685, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(164, 81);
            this.pnlBillPrint.TabIndex = 3;
            // 
            // btnReportConfigNew
            // 
            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.ButtomText = "";
            this.btnReportConfigNew.ButtonStyle = 0;
            this.btnReportConfigNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReportConfigNew.DropDown = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReportConfigNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.btnReportConfigNew.ItemCollection = null;
            this.btnReportConfigNew.Items = new System.Windows.Forms.ToolStripButton[] {
        this.tsbtnGenReportTemp,
        this.tsbtnReportTemplateConfig1,
        this.tsbtnReportTemplateConfig2};
            this.btnReportConfigNew.Location = new System.Drawing.Point(103, 2);
            this.btnReportConfigNew.MenuItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new System.Drawing.Size(58, 58);
            this.btnReportConfigNew.TabIndex = 4;
            this.btnReportConfigNew.UseVisualStyleBackColor = true;
            // 
            // tsbtnGenReportTemp
            // 
            this.tsbtnGenReportTemp.Name = "tsbtnGenReportTemp";
            this.tsbtnGenReportTemp.Size = new System.Drawing.Size(23, 23);
            this.tsbtnGenReportTemp.Text = "";
            // 
            // tsbtnReportTemplateConfig1
            // 
            this.tsbtnReportTemplateConfig1.Name = "tsbtnReportTemplateConfig1";
            this.tsbtnReportTemplateConfig1.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig1.Text = "";
            // 
            // tsbtnReportTemplateConfig2
            // 
            this.tsbtnReportTemplateConfig2.Name = "tsbtnReportTemplateConfig2";
            this.tsbtnReportTemplateConfig2.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig2.Text = "";
            // 
            // btnPreviewNew
            // 
            this.btnPreviewNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewNew.ButtomText = "";
            this.btnPreviewNew.ButtonStyle = 0;
            this.btnPreviewNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewNew.DropDown = true;
            this.btnPreviewNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreviewNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.btnPreviewNew.ItemCollection = null;
            this.btnPreviewNew.Items = null;
            this.btnPreviewNew.Location = new System.Drawing.Point(53, 2);
            this.btnPreviewNew.MenuItems = null;
            this.btnPreviewNew.Name = "btnPreviewNew";
            this.btnPreviewNew.Size = new System.Drawing.Size(48, 58);
            this.btnPreviewNew.TabIndex = 1;
            this.btnPreviewNew.Text = "tsImageButtonNew1";
            this.btnPreviewNew.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintNew.ButtomText = "";
            this.btnPrintNew.ButtonStyle = 0;
            this.btnPrintNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintNew.DropDown = true;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.btnPrintNew.ItemCollection = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new System.Drawing.Point(3, 2);
            this.btnPrintNew.MenuItems = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(48, 58);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillOperate
            // 
            this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillOperate.Controls.Add(this.btnInStockAll);
            this.pnlBillOperate.Controls.Add(this.btnHeaderInStock);
            this.pnlBillOperate.Controls.Add(this.btnInStock);
            this.pnlBillOperate.Controls.Add(this.btnCancelInStockNew);
            this.pnlBillOperate.Controls.Add(this.btnCancelPlanNew);
            this.pnlBillOperate.Controls.Add(this.btnSendSMSNew);
            this.pnlBillOperate.Controls.Add(this.lineShape2);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(224, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(458, 81);
            this.pnlBillOperate.TabIndex = 2;
            // 
            // btnInStockAll
            // 
            this.btnInStockAll.BackColor = System.Drawing.Color.Transparent;
            this.btnInStockAll.ButtomText = "";
            this.btnInStockAll.ButtonStyle = 0;
            this.btnInStockAll.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnInStockAll.DropDown = false;
            this.btnInStockAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnInStockAll.Image = ((System.Drawing.Image)(resources.GetObject("btnInStockAll.Image")));
            this.btnInStockAll.ItemCollection = null;
            this.btnInStockAll.Items = null;
            this.btnInStockAll.Location = new System.Drawing.Point(3, 3);
            this.btnInStockAll.MenuItems = null;
            this.btnInStockAll.Name = "btnInStockAll";
            this.btnInStockAll.Size = new System.Drawing.Size(83, 58);
            this.btnInStockAll.TabIndex = 8;
            this.btnInStockAll.Text = "tsImageButtonNew1";
            this.btnInStockAll.UseVisualStyleBackColor = true;
            // 
            // btnHeaderInStock
            // 
            this.btnHeaderInStock.BackColor = System.Drawing.Color.Transparent;
            this.btnHeaderInStock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnHeaderInStock.ButtomText = "";
            this.btnHeaderInStock.ButtonStyle = 0;
            this.btnHeaderInStock.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnHeaderInStock.DropDown = false;
            this.btnHeaderInStock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnHeaderInStock.Image = ((System.Drawing.Image)(resources.GetObject("btnHeaderInStock.Image")));
            this.btnHeaderInStock.ItemCollection = null;
            this.btnHeaderInStock.Items = null;
            this.btnHeaderInStock.Location = new System.Drawing.Point(177, 3);
            this.btnHeaderInStock.MenuItems = null;
            this.btnHeaderInStock.Name = "btnHeaderInStock";
            this.btnHeaderInStock.Size = new System.Drawing.Size(70, 58);
            this.btnHeaderInStock.TabIndex = 7;
            this.btnHeaderInStock.Text = "按单入库";
            this.btnHeaderInStock.UseVisualStyleBackColor = true;
            // 
            // btnInStock
            // 
            this.btnInStock.BackColor = System.Drawing.Color.Transparent;
            this.btnInStock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnInStock.ButtomText = "";
            this.btnInStock.ButtonStyle = 0;
            this.btnInStock.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnInStock.DropDown = false;
            this.btnInStock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnInStock.Image = ((System.Drawing.Image)(resources.GetObject("btnInStock.Image")));
            this.btnInStock.ItemCollection = null;
            this.btnInStock.Items = null;
            this.btnInStock.Location = new System.Drawing.Point(93, 3);
            this.btnInStock.MenuItems = null;
            this.btnInStock.Name = "btnInStock";
            this.btnInStock.Size = new System.Drawing.Size(83, 58);
            this.btnInStock.TabIndex = 6;
            this.btnInStock.Text = "按单入库";
            this.btnInStock.UseVisualStyleBackColor = true;
            this.btnInStock.Click += new System.EventHandler(this.btnInStockByNo_Click);
            // 
            // btnCancelInStockNew
            // 
            this.btnCancelInStockNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelInStockNew.ButtomText = "";
            this.btnCancelInStockNew.ButtonStyle = 0;
            this.btnCancelInStockNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCancelInStockNew.DropDown = false;
            this.btnCancelInStockNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCancelInStockNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelInStockNew.Image")));
            this.btnCancelInStockNew.ItemCollection = null;
            this.btnCancelInStockNew.Items = null;
            this.btnCancelInStockNew.Location = new System.Drawing.Point(388, 3);
            this.btnCancelInStockNew.MenuItems = null;
            this.btnCancelInStockNew.Name = "btnCancelInStockNew";
            this.btnCancelInStockNew.Size = new System.Drawing.Size(58, 58);
            this.btnCancelInStockNew.TabIndex = 5;
            this.btnCancelInStockNew.Text = "tsImageButtonNew1";
            this.btnCancelInStockNew.UseVisualStyleBackColor = true;
            // 
            // btnCancelPlanNew
            // 
            this.btnCancelPlanNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelPlanNew.ButtomText = "";
            this.btnCancelPlanNew.ButtonStyle = 0;
            this.btnCancelPlanNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCancelPlanNew.DropDown = false;
            this.btnCancelPlanNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCancelPlanNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelPlanNew.Image")));
            this.btnCancelPlanNew.ItemCollection = null;
            this.btnCancelPlanNew.Items = null;
            this.btnCancelPlanNew.Location = new System.Drawing.Point(324, 3);
            this.btnCancelPlanNew.MenuItems = null;
            this.btnCancelPlanNew.Name = "btnCancelPlanNew";
            this.btnCancelPlanNew.Size = new System.Drawing.Size(58, 58);
            this.btnCancelPlanNew.TabIndex = 4;
            this.btnCancelPlanNew.Text = "tsImageButtonNew1";
            this.btnCancelPlanNew.UseVisualStyleBackColor = true;
            // 
            // btnSendSMSNew
            // 
            this.btnSendSMSNew.BackColor = System.Drawing.Color.Transparent;
            this.btnSendSMSNew.ButtomText = "";
            this.btnSendSMSNew.ButtonStyle = 0;
            this.btnSendSMSNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSendSMSNew.DropDown = false;
            this.btnSendSMSNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSendSMSNew.Image = ((System.Drawing.Image)(resources.GetObject("btnSendSMSNew.Image")));
            this.btnSendSMSNew.ItemCollection = null;
            this.btnSendSMSNew.Items = null;
            this.btnSendSMSNew.Location = new System.Drawing.Point(253, 3);
            this.btnSendSMSNew.MenuItems = null;
            this.btnSendSMSNew.Name = "btnSendSMSNew";
            this.btnSendSMSNew.Size = new System.Drawing.Size(70, 58);
            this.btnSendSMSNew.TabIndex = 2;
            this.btnSendSMSNew.Text = "tsImageButtonNew1";
            this.btnSendSMSNew.UseVisualStyleBackColor = true;
            // 
            // lineShape2
            // 
            this.lineShape2.Line1Color = System.Drawing.Color.White;
            this.lineShape2.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape2.Location = new System.Drawing.Point(247, 4);
            this.lineShape2.Name = "lineShape2";
            this.lineShape2.Size = new System.Drawing.Size(2, 52);
            this.lineShape2.TabIndex = 1;
            this.lineShape2.Text = "tsDoubleLineShape1";
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(206, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "";
            this.btnFieldShow.ButtonStyle = 1;
            this.btnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFieldShow.DropDown = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.btnFieldShow.ItemCollection = null;
            this.btnFieldShow.Items = null;
            this.btnFieldShow.Location = new System.Drawing.Point(118, 27);
            this.btnFieldShow.MenuItems = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.btnFieldShow.TabIndex = 6;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;
            // 
            // btnBillTaxis
            // 
            this.btnBillTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnBillTaxis.ButtomText = "";
            this.btnBillTaxis.ButtonStyle = 1;
            this.btnBillTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBillTaxis.DropDown = false;
            this.btnBillTaxis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBillTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.btnBillTaxis.ItemCollection = null;
            this.btnBillTaxis.Items = null;
            this.btnBillTaxis.Location = new System.Drawing.Point(118, 2);
            this.btnBillTaxis.MenuItems = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.Text = "tsImageButtonNew1";
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            // 
            // lineShape1
            // 
            this.lineShape1.Line1Color = System.Drawing.Color.White;
            this.lineShape1.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape1.Location = new System.Drawing.Point(53, 5);
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Size = new System.Drawing.Size(2, 52);
            this.lineShape1.TabIndex = 4;
            this.lineShape1.Text = "tsDoubleLineShape1";
            // 
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtomText = "";
            this.btnFilterNew.ButtonStyle = 0;
            this.btnFilterNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(57, 2);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(58, 58);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 0;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(3, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // SMInvoiceHeader4InStock_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeader4InStock_q";
            this.Size = new System.Drawing.Size(1197, 566);
            this.Controls.SetChildIndex(base.pnlButton, 0);
            this.Controls.SetChildIndex(base.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        // The declarations of the designer controls InitializeComponent creates (the designer piece that held them is lost).
        private ZalveZa.Controls.TSAutoButtonPanel pnlButtonNew;
        private ZalveZa.SM.Adapter.SMInvoiceHeader4InStock_Result adapterResult;
        private ZalveZa.Controls.TSButtonPanel pnlHelper;
        private ZalveZa.Controls.TSImageButtonNew btnHelperButton;
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSImageButtonNew btnWorkProcess;
        private ZalveZa.Controls.TSImageButtonNew btnMoreNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillOperate;
        private ZalveZa.Controls.TSImageButtonNew btnInStockAll;
        private ZalveZa.Controls.TSImageButtonNew btnHeaderInStock;
        private ZalveZa.Controls.TSImageButtonNew btnInStock;
        private ZalveZa.Controls.TSImageButtonNew btnCancelInStockNew;
        private ZalveZa.Controls.TSImageButtonNew btnCancelPlanNew;
        private ZalveZa.Controls.TSImageButtonNew btnSendSMSNew;
        private ZalveZa.Controls.TSDoubleLineShape lineShape2;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
    }
}
