/*
 * Runs the query form for a receivables summary report on top of UIQueryPerm. Toolbar buttons pass
 * fixed action names to the query object created in OnGetPresentationQuery. The More, Print and
 * Preview drop-downs are filled from the button configuration held in AdapterButton. On load,
 * FillButton, FillButtonClickEvent and FillConfigLine run in that order, each reading page
 * configuration and hiding, moving or filling toolbar controls. The size-changed handler lines the
 * visible panels up from the left and shows the scroll arrows when they no longer fit.
 */
using System;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.IAdapter;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using System.Collections.Generic;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.ConfigData;
using System.Data;


namespace ZalveZa.AM
{
    public partial class RPCustomerReceiveSummary_q : UIQueryPerm
    {
        public RPCustomerReceiveSummary_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        #region 布局

        /// <summary>
        /// Lays the toolbar panels out in a row from the left edge. It sums the widths of the
        /// visible controls (turn buttons excluded), adding a numInterval gap after each plus one
        /// more at the end, and finds the leftmost X among them. Every control except the turn
        /// buttons is then shifted by the same offset. That puts the leftmost one at numInterval,
        /// or just right of the left arrow when the row overflows. The shift is relative to the
        /// current leftmost X, so a repeat call with nothing else changed moves nothing.
        /// </summary>
        private void RPCustomerReceiveSummary_q_SizeChanged(object e, EventArgs o)
        {
            try
            {
                int widthPanelButton = 0;
                // 9999 starts above any real X, so the first visible control sets lastX.
                int lastX = 9999;
                foreach (System.Windows.Forms.Control control in this.pnlButtonNew.Controls)
                {
                    if ((control.Visible) && !(control.GetType() == typeof(TSTurnButton)))
                    {
                        // Example with designer sizes: panels of 256, 164 and 54 give 474 plus
                        // four gaps, counting the final one added below. In a 400-wide toolbar
                        // that overflows and the arrows appear.
                        widthPanelButton += control.Width + numInterval;
                        if (lastX > control.Location.X)
                        {
                            lastX = control.Location.X;
                        }
                    }
                }
                widthPanelButton = widthPanelButton + numInterval;
                if (widthPanelButton > this.pnlButtonNew.Width)  //当放不下时 显示左右翻页按钮
                {
                    this.btnTurnLeft.Visible = true;
                    this.btnTurnRight.Visible = true;
                    // Bringing the arrows to the front keeps them drawn above panels that slide
                    // underneath them.
                    this.btnTurnLeft.BringToFront();
                    this.btnTurnRight.BringToFront();
                    // The right arrow is pinned to the toolbar's right edge and is not moved with
                    // the panels.
                    this.btnTurnRight.Location = new Point(this.pnlButtonNew.Width - this.btnTurnRight.Width, 0);
                    // Example: a left arrow 12 wide and a leftmost panel at X 15 give an offset of
                    // 12 + numInterval - 15, so the first panel starts numInterval after the
                    // arrow. Hidden controls shift too and keep their place relative to the
                    // visible ones.
                    int offset = this.btnTurnLeft.Width + numInterval - lastX;
                    foreach (System.Windows.Forms.Control control in this.pnlButtonNew.Controls)
                    {
                        if (control.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        control.Location = new Point(control.Location.X + offset, control.Location.Y);
                    }
                }
                else
                {
                    this.btnTurnLeft.Visible = false;
                    this.btnTurnRight.Visible = false;
                    // Without arrows the leftmost visible panel goes to X = numInterval; from X 15
                    // the offset is numInterval - 15.
                    int offset = numInterval - lastX;
                    foreach (System.Windows.Forms.Control control in this.pnlButtonNew.Controls)
                    {
                        if (control.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        control.Location = new Point(control.Location.X + offset, control.Location.Y);
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void RPCustomerReceiveSummary_q_Load(object e, EventArgs o)
        {
            try
            {
                // The drop-downs are filled first, then FillConfigLine narrows pnlQuery and shifts
                // the other panels. An exception in any step skips the remaining steps and goes to
                // WinFunction.DealWithError.
                FillButton();
                FillButtonClickEvent();
                FillConfigLine();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 按钮

        private void btnFieldShow_Click(object e, EventArgs o)
        {
            try
            {
                // These handlers pass fixed action names to the query object. The same names are
                // filtered out of the More menu in FillButton, so these actions are not listed
                // twice.
                query.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void btnTaxis_Click(object e, EventArgs o)
        {
            try
            {
                query.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnClose_Click(object e, EventArgs o)
        {
            // Closes directly, without going through the query and without an error handler.
            this.Close();
        }

        private void btnReportTemplateConfig2_Click(object e, EventArgs o)
        {
            try
            {
                query.PerformAction("ReportTemplateConfig2");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void btnReportTemplateConfig1_Click(object e, EventArgs o)
        {
            try
            {
                query.PerformAction("ReportTemplateConfig1");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void btnGenReportTemp_Click(object e, EventArgs o)
        {
            try
            {
                query.PerformAction("GenReportTemp");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFilter_Click(object e, EventArgs o)
        {
            try
            {
                query.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnRefresh_Click(object e, EventArgs o)
        {
            try
            {
                // The log entry is written before the query runs, so a failure while logging stops
                // the refresh.
                CommonHelper.SysLog("查询分析", "操作", "查询分析_应收账款汇总表_刷新", "查询分析应收账款汇总表中界面进行刷新操作");
                query.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }


        private void btnPreview_Click(object e, EventArgs o)
        {
            try
            {
                // Attached to btnPreviewNew only when PreviewReport has no child buttons;
                // otherwise its drop-down items go through DynamicClick.
                query.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnDirectPrint_Click(object e, EventArgs o)
        {
            try
            {
                // Attached to btnPrintNew only when DirectPrint has no child buttons; otherwise
                // its drop-down items go through DynamicClick.
                query.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 栏位配置

        private void FillConfigLine()
        {
            // A missing or blank _BizObjID becomes 0, and the method returns without touching the
            // layout. A non-numeric value makes Convert.ToInt32 throw, which ends up in the Load
            // handler.
            string billObjID = "";

            if (((Dictionary<string, string>)this.PageParms).ContainsKey("_BizObjID"))
            {
                billObjID = ((Dictionary<string, string>)this.PageParms)["_BizObjID"].ToString().TrimEnd();
            }

            int bizObjID = Convert.ToInt32(billObjID == "" ? "0" : billObjID);
            if (bizObjID == 0)
            {
                return;
            }

            // Only the first row of the definition is read; with no rows the layout stays as
            // designed.
            DataTable billDefine = RequestBizObjData.Request(bizObjID, "_BizObj");

            if (billDefine.Rows.Count > 0)
            {
                int widthPanelBill = 0;
                // A nonzero CriteriaPageHideSort hides the sort button and a nonzero
                // CriteriaPageHideResult hides the field-display button, whatever the variable
                // names suggest.
                var showBillConfig = Convert.ToInt32(billDefine.Rows[0]["CriteriaPageHideSort"]);
                var showPrint = Convert.ToInt32(billDefine.Rows[0]["CriteriaPageHideResult"]);

                if (showBillConfig != 0 && showPrint != 0)
                {
                    //排序与栏位都隐藏时收起整列
                    this.btnBillTaxis.Visible = false;
                    this.btnFieldShow.Visible = false;
                    // With both hidden the whole column goes: widthPanelBill becomes
                    // btnBillTaxis.Width (85 in the designer) plus numButtonInterval.
                    widthPanelBill = this.btnBillTaxis.Width + numButtonInterval;
                }
                else if (showBillConfig != 0)
                {
                    //只隐藏排序时栏位按钮上移
                    this.btnBillTaxis.Visible = false;
                    // The field button moves up into the sort button's slot: from Y 27, minus
                    // height 22, minus numLineInterval.
                    this.btnFieldShow.Location = new Point(this.btnFieldShow.Location.X, this.btnFieldShow.Location.Y - this.btnBillTaxis.Height - numLineInterval);
                }
                else if (showPrint != 0)
                {
                    // When only the field button is hidden, the sort button stays where it is and
                    // the panel keeps its width.
                    this.btnFieldShow.Visible = false;
                }

                // widthPanelBill is 0 unless both buttons are hidden, so these lines then change
                // nothing. All moves are relative, so this method must run once per form or the
                // panels keep sliding left.
                this.pnlQuery.Width = this.pnlQuery.Width - widthPanelBill;
                this.pnlBillPrint.Location = new Point(this.pnlBillPrint.Location.X - widthPanelBill, this.pnlBillPrint.Location.Y);
                this.pnlMore.Location = new Point(this.pnlMore.Location.X - widthPanelBill, this.pnlMore.Location.Y);
            }
        }

        #endregion

        #region 为按钮赋值

        private void FillButton()
        {
            // Without an adapter the More panel keeps its designer state.
            if (AdapterButton == null)
            {
                return;
            }

            var btns = AdapterButton.ButtonConfigTable.DefaultView;  //原表
            // Keeps visible rows and drops a fixed list of actions, most of which have their own
            // button on this form. An action given a dedicated button must be added here as well,
            // or it also appears under More. The filter stays set on the table's shared
            // DefaultView after this method.
            btns.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'SetMSChart' ) ";
            var buttonDataTable = btns.ToTable();  //赋值后重构的表

            if (buttonDataTable.Rows.Count > 0)
            {
                var buttonToolStrip = new ToolStripButton[buttonDataTable.Rows.Count];
                for (int i = 0; i < buttonDataTable.Rows.Count; i++)
                {
                    string btn_text = buttonDataTable.Rows[i]["MTButtonText"].ToString().TrimEnd();
                    string btn_action = buttonDataTable.Rows[i]["MTButtonAction"].ToString().TrimEnd();

                    var btn = new ToolStripButton(btn_text);
                    // Each item is as wide as its measured text, truncated to whole pixels.
                    float textWidth = (this.CreateGraphics()).MeasureString(btn_text, btn.Font).Width;
                    btn.Width = (int)textWidth;
                    // The seven-character prefix lets btnMoreItem_Click recover the action name.
                    btn.Name = "Button_" + btn_action;
                    btn.Click += btnMoreItem_Click;
                    buttonToolStrip[i] = btn;
                }

                this.pnlMore.Visible = true;
                this.btnMoreNew.Items = buttonToolStrip;
            }
            else
            {
                // With no extra actions the whole More panel is hidden, and the size-changed
                // layout then leaves it out of its width sum.
                this.pnlMore.Visible = false;
            }
        }

        /// <summary>
        /// 更多按钮下拉项的事件处理，名称去掉"Button_"前缀后即为动作
        /// </summary>
        private void btnMoreItem_Click(object e, EventArgs o)
        {
            try
            {
                // Example: the item named "Button_Export" yields the action "Export".
                string actionName = (e as System.Windows.Forms.ToolStripButton).Name.Substring(7);
                query.PerformAction(actionName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 为打印、预览按钮生成子按钮下拉项并记录对应的子按钮
        /// 没有子按钮时直接绑定单击事件
        /// </summary>
        private void FillButtonClickEvent()
        {
            // dic maps a parent button to its child buttons. For DirectPrint and for
            // PreviewReport, the children become drop-down items on the matching toolbar button
            // and are stored in cntEvents under the action name for DynamicClick. Without children
            // the drop-down is turned off and a plain click handler is attached.
            var dic = this.AdapterButton.GetDictChildButtons;

            IERPButton directPrint = this.AdapterButton.GetButtonInAll("DirectPrint");

            // A missing DirectPrint button leaves btnPrintNew as designed, and processing moves on
            // to PreviewReport.
            if (directPrint != null)
            {
                if (dic.ContainsKey(directPrint))
                {
                    var directPrintBtns = dic[directPrint];
                    //记录事件处理
                    if (cntEvents.ContainsKey("DirectPrint"))
                    {
                        // Replacing rather than adding keeps a second call from throwing on an
                        // existing key.
                        cntEvents["DirectPrint"] = directPrintBtns;
                    }
                    else
                    {
                        cntEvents.Add("DirectPrint", directPrintBtns);
                    }
                    ToolStripButton[] dPrintStrip = new ToolStripButton[directPrintBtns.Count];
                    for (int i = 0; i < directPrintBtns.Count; i++)
                    {
                        string textDPrint = directPrintBtns[i].Text;
                        // The name is the category, an underscore, then the child text.
                        // DynamicClick splits it at the first underscore, so the category itself
                        // must contain none.
                        string btnName = "DirectPrint_" + textDPrint;
                        var dPrintToolStrip = new ToolStripButton(textDPrint);
                        dPrintToolStrip.Name = btnName;
                        float textWidth = (this.CreateGraphics()).MeasureString(textDPrint, dPrintToolStrip.Font).Width;
                        dPrintToolStrip.Width = (int)textWidth;
                        dPrintToolStrip.Click += DynamicClick;
                        dPrintStrip[i] = dPrintToolStrip;
                    }
                    this.btnPrintNew.Items = dPrintStrip;
                }
                else
                {
                    this.btnPrintNew.DropDown = false;
                    this.btnPrintNew.Click += btnDirectPrint_Click;
                }
            }

            IERPButton preview = this.AdapterButton.GetButtonInAll("PreviewReport");

            if (preview == null)
            {
                // Without a PreviewReport button the method ends and btnPreviewNew keeps its
                // designer settings.
                return;
            }

            if (dic.ContainsKey(preview))
            {
                var previewBtns = dic[preview];  //对应具体配置

                //记录事件处理
                if (cntEvents.ContainsKey("PreviewReport"))
                {
                    cntEvents["PreviewReport"] = previewBtns;
                }
                else
                {
                    cntEvents.Add("PreviewReport", previewBtns);
                }

                ToolStripButton[] previewStrip = new ToolStripButton[previewBtns.Count];

                for (int i = 0; i < previewBtns.Count; i++)
                {
                    string previewStr = previewBtns[i].Text;  //具体内容 文本
                    string btnName = "PreviewReport_" + previewStr;
                    var prevToolStrip = new ToolStripButton(previewStr);
                    prevToolStrip.Name = btnName;
                    float textWidth = (this.CreateGraphics()).MeasureString(previewStr, prevToolStrip.Font).Width;
                    prevToolStrip.Width = (int)textWidth;
                    prevToolStrip.Click += DynamicClick;
                    previewStrip[i] = prevToolStrip;
                }

                this.btnPreviewNew.Items = previewStrip;
            }
            else
            {
                this.btnPreviewNew.DropDown = false;
                this.btnPreviewNew.Click += btnPreview_Click;
            }
        }

        /// <summary>
        /// 动态生成按钮用的公共事件处理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void DynamicClick(object e, EventArgs o)
        {
            try
            {
                string btnName = (e as System.Windows.Forms.ToolStripButton).Name;

                // Example: "PreviewReport_A4_Wide" splits at the first underscore into
                // "PreviewReport" and "A4_Wide", so child texts may contain underscores. Names
                // without an underscore, or with an unknown category, do nothing.
                int index = btnName.IndexOf("_");
                if (index >= 0)
                {
                    string categoryName = btnName.Substring(0, index);
                    string actionName = btnName.Substring(index + 1);

                    if (cntEvents.ContainsKey(categoryName))
                    {
                        foreach (IERPButton button in cntEvents[categoryName])
                        {
                            // Matching is by text, so when child texts repeat only the first such
                            // child is clicked.
                            if (button.Text == actionName)
                            {
                                button.PerformClick();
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

        #endregion


        protected override Type PresentationQueryType => typeof(ZalveZa.AM.Presentation.RPCustomerReceiveSummary_Query);
        protected override Type AdapterCriteriaType => typeof(ZalveZa.AM.Adapter.RPCustomerReceiveSummary_Criteria);
        protected override Type AdapterResultType => typeof(ZalveZa.AM.Adapter.RPCustomerReceiveSummary_Result);
        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            // The query receives the page parameters and this form's controls, and is kept in the
            // query field that every button handler uses.
            query = new ZalveZa.AM.Presentation.RPCustomerReceiveSummary_Query((StringDict)this.PageParms, this.Controls);
            return query;
        }

        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The as cast leaves AdapterButton null when the base returns another type, which
            // FillButton checks for.
            AdapterButton = base.OnGetAdapterButton(e) as ZalveZa.Adapter.AdapterButtonToolStripPerm;
            return AdapterButton;
        }
        protected override void Dispose(bool disposing)
        {
            // _components is disposed only on explicit disposal, before the base releases its own
            // resources.
            if (disposing && _components != null)             // 清理所有正在使用的资源
                _components.Dispose();
            base.Dispose(disposing);  //调用基类方法来释放资源
        }



    }
}
