/*
 * A query window for a supplier current-account statement. It plugs its own presentation, button,
 * criteria and result types into the UIQueryPerm base by overriding type properties. It keeps the
 * objects the base hands back in pq and adapterButton, and toolbar clicks become named
 * PerformAction calls on pq. On load it runs three steps in order: it builds the "more" dropdown
 * from the button configuration table, fills the print and preview dropdowns from child buttons
 * (recording them in dictMTButtons for btnT_Click), and hides or shifts the sort and field-show
 * buttons according to business-object settings. Every handler passes exceptions to
 * WinFunction.DealWithError instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.IAdapter;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.AM.Presentation;
using ZalveZa.AM.Adapter;
using ZalveZa.ConfigData;
using ZalveZa.Controls;

namespace ZalveZa.AM
{
    ///<summary>
    ///供应商往来对账单
    ///</summary>
    public partial class RPCurrentAccount4Supplier_q : UIQueryPerm
    {
        /// <summary>
        /// The page parameters go to the base class, and this form later reads them back through
        /// PageParms. PageParms supplies both the query object's construction and the _BizObjID
        /// lookup in GetOperator.
        /// </summary>
        public RPCurrentAccount4Supplier_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        #region override

        /// <summary>
        /// These four type overrides tell the base class which concrete query, button, criteria and
        /// result types to create for this report.
        /// </summary>
        protected override Type PresentationQueryType
        {
            get { return typeof(RPCurrentAccount4Supplier_Query); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(RPCurrentAccount4Supplier_Button); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(RPCurrentAccount4Supplier_Criteria); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(RPCurrentAccount4Supplier_Result); }
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The query object is kept in pq because every click handler below calls PerformAction
            // or PerformQuery on it. Those handlers therefore depend on this override having run
            // before any click.
            pq = new RPCurrentAccount4Supplier_Query(PageParms, this.Controls);
            return pq;
        }

        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The as-cast leaves adapterButton null if the base returns a different button type.
            // InitMoreButtons checks for that, but InitButtonInMenu dereferences adapterButton
            // directly.
            adapterButton = base.OnGetAdapterButton(e) as RPCurrentAccount4Supplier_Button;
            return adapterButton;
        }

        /// <summary>
        /// When disposing, the designer's component container is released first, and then the base
        /// form's own cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region touch

        private void ReportButton_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler sends ReportTemplateConfig2, while btnreportConfig_Click sends
                // ReportTemplateConfig1. The two names are distinct actions, so swapping them
                // changes which configuration opens.
                pq.PerformAction("ReportTemplateConfig2");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 报表配置点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnreportConfig_Click(object sender, EventArgs e)
        {
            try
            {
                pq.PerformAction("ReportTemplateConfig1");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 生成报表模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGenReportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                pq.PerformAction("GenReportTemp");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 字段显示点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                pq.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 单据排序点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBillTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                pq.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 条件配置点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                pq.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 关闭点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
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

        /// <summary>
        /// 刷新点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefreshNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The log entry is written before the query runs. If SysLog throws, PerformQuery
                // is skipped and the error goes to DealWithError.
                string sLogSysCode = "查询分析";
                string sLogOpType = "操作";
                string sLogFunctionCode = "查询分析_供应商往来对账单_刷新";
                string sLogContent = "查询分析供应商往来对账单中界面进行刷新操作";
                CommonHelper.SysLog(sLogSysCode, sLogOpType, sLogFunctionCode, sLogContent);

                pq.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 更多按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMore_Click(object sender, EventArgs e)
        {
            try
            {
                // Dropdown items built by InitMoreButtons are named "Button_" plus the action, and
                // that prefix is exactly seven characters. For example, "Button_Export" yields the
                // action "Export". A sender that is not a ToolStripButton, or a name shorter than
                // seven characters, throws, and the catch below reports it.
                string sAction = (sender as ToolStripButton).Name.Substring(7);
                pq.PerformAction(sAction);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 打印点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                pq.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 预览点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreviewNew_Click(object sender, EventArgs e)
        {
            try
            {
                pq.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnT_Click(object sender, EventArgs e)
        {
            try
            {
                string sName = (sender as ToolStripButton).Name;
                // Names come from InitButtonInMenu as parent action, underscore, child text.
                // Splitting at the first underscore lets the child text contain underscores:
                // "DirectPrint_A_B" gives parent "DirectPrint" and child "A_B".
                int index = sName.IndexOf("_");
                if (index >= 0)
                {
                    string pBtnText = sName.Substring(0, index);
                    string sBtnText = sName.Substring(index + 1);
                    // If the parent key is unknown, or no child text matches, the click does
                    // nothing. If several children share the same text, only the first one is
                    // clicked.
                    if (dictMTButtons.ContainsKey(pBtnText))
                    {
                        foreach (IERPButton b in dictMTButtons[pBtnText])
                        {
                            if (b.Text == sBtnText)
                            {
                                b.PerformClick();
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RPCurrentAccount4Supplier_q_Load(object sender, EventArgs e)
        {
            try
            {
                // The steps share one try block, so a failure in an earlier step skips the later
                // ones. The two menu builders need adapterButton, while GetOperator depends only
                // on the page parameters.
                InitMoreButtons();
                InitButtonInMenu();
                GetOperator();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region process

        /// <summary>
        /// 获取单据排序权限
        /// </summary>
        private void GetOperator()
        {
            string sBizObjID = "";
            if (PageParms.ContainsKey("_BizObjID"))
            {
                // The business-object id is trimmed before conversion, so trailing spaces do not
                // break the conversion. A non-numeric value makes Convert.ToInt32 throw, and the
                // Load handler's catch reports it.
                sBizObjID = PageParms["_BizObjID"].ToString().TrimEnd();
            }

            int PageOtherFlag = 0;
            if (sBizObjID != "")
            {
                PageOtherFlag = Convert.ToInt32(sBizObjID);
            }
            // A missing, empty or zero id leaves the toolbar layout exactly as the designer set
            // it.
            if (PageOtherFlag == 0)
            {
                return;
            }
            DataTable dtpageconfig = (DataTable)ZalveZa.ConfigData.RequestBizObjData.Request(PageOtherFlag, "_BizObj");
            if (dtpageconfig.Rows.Count <= 0)
            {
                return;
            }
            // Only the first configuration row is read. A nonzero value in either column means the
            // matching button is hidden.
            int iSort = Convert.ToInt32(dtpageconfig.Rows[0]["CriteriaPageHideSort"]);
            int iFieldShow = Convert.ToInt32(dtpageconfig.Rows[0]["CriteriaPageHideResult"]);

            int iMoveX = 0;
            // In the designer, both buttons sit in one column at X 168 and are 85 wide. Hiding
            // both removes that column, so later panels shift left by one button width plus
            // shapewidth.
            if (iSort != 0 && iFieldShow != 0)
            {
                btnBillTaxis.Visible = false;
                btnFieldShow.Visible = false;
                iMoveX = btnBillTaxis.Width + shapewidth;
            }
            else if (iSort != 0)
            {
                // 单据排序btnBillTaxis
                btnBillTaxis.Visible = false;
                // With only sorting hidden, field-show moves up into the freed slot. From the
                // designer's Y 27 with a sort height of 22, the new Y is 5 minus shapeheight.
                btnFieldShow.Location = new System.Drawing.Point(btnFieldShow.Location.X, btnFieldShow.Location.Y - btnBillTaxis.Height - shapeheight);
            }
            else if (iFieldShow != 0)
            {
                btnFieldShow.Visible = false;
            }

            // iMoveX is nonzero only when both buttons are hidden. In the other cases these three
            // assignments leave the sizes and positions unchanged.
            pnlQuery.Width = pnlQuery.Width - iMoveX;
            pnlBillPrint.Location = new System.Drawing.Point(pnlBillPrint.Location.X - iMoveX, pnlBillPrint.Location.Y);
            sbp.Location = new System.Drawing.Point(sbp.Location.X - iMoveX, sbp.Location.Y);
        }

        /// <summary>
        /// 初始化更多按钮
        /// </summary>
        private void InitMoreButtons()
        {
            // Returning here leaves sbp at its designer visibility, because the visibility is only
            // set further down.
            if (adapterButton == null)
            {
                return;
            }
            // The filter is set on the table's shared DefaultView, so it stays applied to that
            // view after this method returns.
            DataView dvButton = adapterButton.ButtonConfigTable.DefaultView;
            // Rows with a null or zero Visible value are dropped. A fixed list of actions is also
            // excluded, and several of those actions already have dedicated buttons or handlers on
            // this form.
            dvButton.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'SetMSChart' ) ";
            DataTable dtButton = dvButton.ToTable();
            if (dtButton.Rows.Count > 0)
            {
                ToolStripButton[] tools = new ToolStripButton[dtButton.Rows.Count];
                int icount = dtButton.Rows.Count;
                for (int index = 0; index < icount; index++)
                {
                    DataRow dr = dtButton.Rows[index];
                    string sText = dr["MTButtonText"].ToString().TrimEnd();
                    string sAction = dr["MTButtonAction"].ToString().TrimEnd();
                    ToolStripButton btn = new ToolStripButton(sText);
                    // The text is measured with the form's window handle. The cast truncates the
                    // width, so a measured 52.7 becomes a button width of 52.
                    SizeF sizef = Graphics.FromHwnd(this.Handle).MeasureString(sText, btn.Font);
                    btn.Width = (int)sizef.Width;
                    // The "Button_" prefix must stay seven characters, because btnMore_Click
                    // strips exactly seven characters to recover the action.
                    btn.Name = "Button_" + sAction;
                    btn.Click += new EventHandler(btnMore_Click);
                    tools[index] = btn;
                }
                // The more panel is shown only when at least one configured button survives the
                // filter. Otherwise it is hidden.
                sbp.Visible = true;
                btn_Field.Items = tools;
            }
            else
            {
                sbp.Visible = false;
            }
        }

        /// <summary>
        /// 初始化按钮
        /// </summary>
        private void InitButtonInMenu()
        {
            // There is no null check on adapterButton here. A null adapterButton throws, and
            // Load's catch reports it.
            Dictionary<IERPButton, List<IERPButton>> dictChildButtons = adapterButton.GetDictChildButtons;

            // If DirectPrint is not configured, the print button is left as designed and the
            // method continues to the preview button.
            IERPButton ieb2 = adapterButton.GetButtonInAll("DirectPrint");
            if (ieb2 != null)
            {
                if (dictChildButtons.ContainsKey(ieb2))
                {
                    List<IERPButton> lstPrint = dictChildButtons[ieb2];
                    // Replacing an existing entry, rather than calling Add, keeps a second call
                    // from throwing on a duplicate key.
                    if (dictMTButtons.ContainsKey("DirectPrint"))
                    {
                        dictMTButtons["DirectPrint"] = lstPrint;
                    }
                    else
                    {
                        dictMTButtons.Add("DirectPrint", lstPrint);
                    }
                    ToolStripButton[] tools = new ToolStripButton[lstPrint.Count];
                    int icount = lstPrint.Count;
                    for (int index = 0; index < icount; index++)
                    {
                        string sText = lstPrint[index].Text;
                        // Each item name is "DirectPrint_" plus the child text, which is the
                        // format btnT_Click splits to find the child button again.
                        string sName = "DirectPrint_" + sText;
                        ToolStripButton btn = new ToolStripButton(sText);
                        btn.Name = sName;
                        SizeF sizef = Graphics.FromHwnd(this.Handle).MeasureString(sText, btn.Font);
                        btn.Width = (int)sizef.Width;
                        btn.Click += new EventHandler(btnT_Click);
                        tools[index] = btn;
                    }
                    btnPrintNew.Items = tools;
                }
                else
                {
                    // Without child buttons, the print button becomes a plain button whose click
                    // sends the DirectPrint action directly.
                    btnPrintNew.DropDown = false;
                    btnPrintNew.Click += new EventHandler(btnPrintNew_Click);
                }
            }

            IERPButton ieb = adapterButton.GetButtonInAll("PreviewReport");
            if (ieb == null)
            {
                // A missing PreviewReport button ends the method, and since the print setup has
                // already run, nothing else is skipped.
                return;
            }
            if (dictChildButtons.ContainsKey(ieb))
            {
                List<IERPButton> lstPreview = dictChildButtons[ieb];
                if (dictMTButtons.ContainsKey("PreviewReport"))
                {
                    dictMTButtons["PreviewReport"] = lstPreview;
                }
                else
                {
                    dictMTButtons.Add("PreviewReport", lstPreview);
                }
                ToolStripButton[] tools = new ToolStripButton[lstPreview.Count];
                int icount = lstPreview.Count;
                for (int index = 0; index < icount; index++)
                {
                    string sText = lstPreview[index].Text;
                    // Preview items use the same parent-underscore-text naming as print items, so
                    // btnT_Click can route both kinds of item.
                    string sName = "PreviewReport_" + sText;
                    ToolStripButton btn = new ToolStripButton(sText);
                    btn.Name = sName;
                    SizeF sizef = Graphics.FromHwnd(this.Handle).MeasureString(sText, btn.Font);
                    btn.Width = (int)sizef.Width;
                    btn.Click += new EventHandler(btnT_Click);
                    tools[index] = btn;
                }
                btnPreviewNew.Items = tools;
            }
            else
            {
                // Without preview children, the button loses its dropdown and calls
                // btnPreviewNew_Click, which sends PreviewReport.
                btnPreviewNew.DropDown = false;
                btnPreviewNew.Click += new EventHandler(btnPreviewNew_Click);
            }
        }

        /// <summary>
        /// The method adds up the width plus SPACE of each visible control that is not a turn
        /// button, adds one trailing SPACE, and records the leftmost X. For example, visible panels
        /// of widths 256, 164 and 54 need 474 plus four SPACEs.
        /// </summary>
        private void SetButtonLocation(object sender, EventArgs e)
        {
            try
            {
                int left = 0;
                int minLeft = 9999;
                foreach (Control ctrl in pnlButtonNew.Controls)
                {
                    if (ctrl.Visible == true && ctrl.GetType() != typeof(ZalveZa.Controls.TSTurnButton))
                    {
                        left = left + ctrl.Width + SPACE;
                        if (minLeft > ctrl.Location.X)
                        {
                            minLeft = ctrl.Location.X;
                        }
                    }
                }
                left += SPACE;
                // On overflow, the turn buttons appear and the right one is pinned to the panel's
                // right edge. Every non-turn control shifts so the leftmost lands just past
                // btnLeft. With the designer's btnLeft width of 12 and a leftmost X of 15, the
                // shift is SPACE minus 3.
                if (left > pnlButtonNew.Width)
                {
                    btnLeft.Visible = true;
                    btnRight.Visible = true;
                    btnLeft.BringToFront();
                    btnRight.BringToFront();
                    btnRight.Location = new System.Drawing.Point(pnlButtonNew.Width - btnRight.Width, 0);
                    int iMove = btnLeft.Width + SPACE - minLeft;
                    // The shift also moves hidden controls, because this loop checks only the
                    // type, not Visible.
                    foreach (Control ctrl in pnlButtonNew.Controls)
                    {
                        if (ctrl.GetType() != typeof(ZalveZa.Controls.TSTurnButton))
                        {
                            ctrl.Location = new Point(ctrl.Location.X + iMove, ctrl.Location.Y);
                        }
                    }
                }
                else
                {
                    btnLeft.Visible = false;
                    btnRight.Visible = false;
                    // When everything fits, the turn buttons are hidden and the controls shift so
                    // the leftmost starts SPACE pixels from the panel's left edge.
                    int iMove = SPACE - minLeft;
                    foreach (Control ctrl in pnlButtonNew.Controls)
                    {
                        if (ctrl.GetType() != typeof(ZalveZa.Controls.TSTurnButton))
                        {
                            ctrl.Location = new Point(ctrl.Location.X + iMove, ctrl.Location.Y);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

    }
}
