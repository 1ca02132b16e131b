/*
 * Builds the toolbar drop-downs for direct print, report preview and report templates from the
 * child buttons held by one of three button adapters, chosen by the toolbar mode and the caption
 * of the selected tab. Each generated ToolStripButton is named "Mark_Text" and wired to
 * OnCustomButtonClick, which splits that name and performs the click on the matching IERPButton
 * stored in dicCustomControlButtons, so InitCustomControlButton has to fill that dictionary before
 * a click can reach anything. When criteriaMode is 1, the criteria-changed handler stores the list
 * view's query criteria for the selected tab. It then pushes the filter string into that tab's
 * view model (and adapter, for some tabs), refreshes, and clears the model filter again. The
 * open-source handlers build each list's result model from a stored modal and miscParams and
 * return it through the event args; these are the models the criteria handler later filters.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.UIControl.Controls;
using ZalveZa.PageCommon.Controls;
using ZalveZa.Presentation;
using ZalveZa.WP.Controls;
namespace ZalveZa.SM
{
    ///<summary>
    ///出仓发货单头,查询
    ///</summary>
    public partial class SMInvoiceHeader4OutStock_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        ///<summary>
        ///加载控件自定义的Button
        ///</summary>
        private void InitCustomControlButton()
        {
            // Each branch below assigns all four locals from the same adapter, so the three
            // regions always work on one adapter's buttons and child map.
            Dictionary<IERPButton, List<IERPButton>> dictButtons;
            IERPButton btnDirectPrint;
            IERPButton btnPreviewReport;
            IERPButton btnGenReportTemp;

            // The adapter is picked by comparing the visible tab caption with fixed strings, so
            // changing a tab caption changes which adapter is used.
            TabPage activePage = this.tabOutStockReport.SelectedTab;
            // Mode 1 on the invoice list tab uses the invoice adapter, and mode 1 on the yard
            // receipt tab uses the fact adapter. Any other mode or tab falls back to the default
            // adapter.
            if (this.toolButtonMode == 1L && activePage.Text == "发货单清单")
            {
                // GetDictChildButtons maps a parent button to its child buttons. The cast requires
                // the adapter to derive from AdapterButtonBase, otherwise an InvalidCastException
                // is thrown.
                dictButtons = ((AdapterButtonBase)this.outStockInvoiceButtonAdapter).GetDictChildButtons;
                btnDirectPrint = this.outStockInvoiceButtonAdapter.GetButton("DirectPrint");
                btnPreviewReport = this.outStockInvoiceButtonAdapter.GetButton("PreviewReport");
                btnGenReportTemp = this.outStockInvoiceButtonAdapter.GetButton("GenReportTemp");
            }
            else if (this.toolButtonMode == 1L && activePage.Text == "货场收货确认")
            {
                dictButtons = ((AdapterButtonBase)this.outStockFactButtonAdapter).GetDictChildButtons;
                btnDirectPrint = this.outStockFactButtonAdapter.GetButton("DirectPrint");
                btnPreviewReport = this.outStockFactButtonAdapter.GetButton("PreviewReport");
                btnGenReportTemp = this.outStockFactButtonAdapter.GetButton("GenReportTemp");
            }
            else
            {
                dictButtons = ((AdapterButtonBase)this.defaultButtonAdapter).GetDictChildButtons;
                btnDirectPrint = this.defaultButtonAdapter.GetButton("DirectPrint");
                btnPreviewReport = this.defaultButtonAdapter.GetButton("PreviewReport");
                btnGenReportTemp = this.defaultButtonAdapter.GetButton("GenReportTemp");
            }

            #region 清单直接打印Button
            // If the adapter has no DirectPrint button, this region is skipped and the drop-down
            // keeps the children and visibility left by an earlier call.
            if (btnDirectPrint != null)
            {
                if (dictButtons.ContainsKey(btnDirectPrint))
                {
                    List<IERPButton> listButtons = dictButtons[btnDirectPrint];
                    // The entry is overwritten when it already exists, so calling this method
                    // again after a tab switch replaces the list that OnCustomButtonClick searches
                    // instead of throwing on a duplicate key.
                    if (this.dicCustomControlButtons.ContainsKey("DirectPrint"))
                        this.dicCustomControlButtons["DirectPrint"] = listButtons;
                    else
                        this.dicCustomControlButtons.Add("DirectPrint", listButtons);

                    // One ToolStripButton is made per child, in the same order; an empty child
                    // list gives an empty array.
                    ToolStripButton[] toolButtons = new ToolStripButton[listButtons.Count];
                    int counter = listButtons.Count;
                    for (int i = 0; i < counter; i++)
                    {
                        string takeCode = listButtons[i].Text;
                        ToolStripButton toolButton = new ToolStripButton(takeCode);
                        // OnCustomButtonClick splits this name at the first underscore. For
                        // example, child text "A4" gives the name "DirectPrint_A4", the key
                        // "DirectPrint" and the item "A4".
                        toolButton.Name = "DirectPrint_" + takeCode;
                        // The width comes from the measured width of the text in the button's
                        // font, truncated to an int.
                        SizeF textSize = this.CreateGraphics().MeasureString(takeCode, toolButton.Font);
                        toolButton.Width = (int)textSize.Width;
                        toolButton.Click += new EventHandler(this.OnCustomButtonClick);
                        toolButtons[i] = toolButton;
                    }

                    // Visible is left as it was here, whereas the preview region below sets it to
                    // true when children exist.
                    this.ERPToolStripDropDownButtonDirectPrint.ChildButtons = toolButtons;
                }
                else
                {
                    this.ERPToolStripDropDownButtonDirectPrint.ChildButtons = null;
                    this.ERPToolStripDropDownButtonDirectPrint.Visible = false;
                }
            }
            #endregion

            #region 清单预览报表
            if (btnPreviewReport != null)
            {
                if (dictButtons.ContainsKey(btnPreviewReport))
                {
                    List<IERPButton> listButtons = dictButtons[btnPreviewReport];
                    if (this.dicCustomControlButtons.ContainsKey("PreviewReport"))
                        this.dicCustomControlButtons["PreviewReport"] = listButtons;
                    else
                        this.dicCustomControlButtons.Add("PreviewReport", listButtons);

                    ToolStripButton[] toolButtons = new ToolStripButton[listButtons.Count];
                    int counter = listButtons.Count;
                    for (int i = 0; i < counter; i++)
                    {
                        string takeCode = listButtons[i].Text;
                        ToolStripButton toolButton = new ToolStripButton(takeCode);
                        toolButton.Name = "PreviewReport_" + takeCode;
                        SizeF textSize = this.CreateGraphics().MeasureString(takeCode, toolButton.Font);
                        toolButton.Width = (int)textSize.Width;
                        toolButton.Click += new EventHandler(this.OnCustomButtonClick);
                        toolButtons[i] = toolButton;
                    }

                    this.ERPToolStripDropDownButtonReport1.ChildButtons = toolButtons;
                    // The preview drop-down is shown when it has children and hidden when the
                    // adapter has no child list for the preview button.
                    this.ERPToolStripDropDownButtonReport1.Visible = true;
                }
                else
                {
                    this.ERPToolStripDropDownButtonReport1.ChildButtons = null;
                    this.ERPToolStripDropDownButtonReport1.Visible = false;
                }
            }
            #endregion

            #region 清单生成报表模板Button
            // A missing GenReportTemp button ends the method, so any code added after this point
            // would be skipped in that case.
            if (btnGenReportTemp == null)
                return;

            if (dictButtons.ContainsKey(btnGenReportTemp))
            {
                List<IERPButton> listButtons = dictButtons[btnGenReportTemp];
                if (this.dicCustomControlButtons.ContainsKey("GenReportTemp"))
                    this.dicCustomControlButtons["GenReportTemp"] = listButtons;
                else
                    this.dicCustomControlButtons.Add("GenReportTemp", listButtons);

                // An empty child list is still stored in the dictionary, but the method then
                // returns and the template drop-down's items stay as they were.
                if (listButtons.Count <= 0)
                    return;

                // The old children are cleared before ChildItems is replaced with the new nested
                // layout.
                this.ERPToolStripDropDownButtonGenReportTemp.ChildButtons = null;

                // This nested drop-down holds the generated template buttons as its own
                // DropDownItems. It is placed first, ahead of the shared allCurrentReportTemp and
                // manageReportTemp items.
                ERPToolStripDropDownButton generateReportTemp = new ERPToolStripDropDownButton();
                generateReportTemp.Name = "erpTSDDBGenReportTemp";
                generateReportTemp.Size = new Size(23, 23);
                generateReportTemp.Text = "";

                int counter = listButtons.Count;
                for (int i = 0; i < counter; i++)
                {
                    string takeCode = listButtons[i].Text;
                    ToolStripButton toolButton = new ToolStripButton(takeCode);
                    toolButton.Name = "GenReportTemp_" + takeCode;
                    SizeF textSize = this.CreateGraphics().MeasureString(takeCode, toolButton.Font);
                    toolButton.Width = (int)textSize.Width;
                    toolButton.Click += new EventHandler(this.OnCustomButtonClick);
                    generateReportTemp.DropDownItems.Add(toolButton);
                }

                // In both branches the template menu lists one first item, then
                // allCurrentReportTemp, then manageReportTemp.
                this.ERPToolStripDropDownButtonGenReportTemp.ChildItems = new ToolStripItemCollection(new ToolStrip(), new System.Windows.Forms.ToolStripItem[] {
                generateReportTemp,
                this.allCurrentReportTemp,
                this.manageReportTemp});
            }
            else
            {
                // When there are no template children, a single plain button is created on the
                // first call and reused afterwards, so OnGenerateReportClick is subscribed only
                // once.
                if (this.generateReport == null)
                {
                    this.generateReport = new ToolStripButton();
                    this.generateReport.Text = "";
                    this.generateReport.Click += new EventHandler(this.OnGenerateReportClick);
                }

                this.ERPToolStripDropDownButtonGenReportTemp.ChildItems = new ToolStripItemCollection(new ToolStrip(), new System.Windows.Forms.ToolStripItem[] {
                this.generateReport,
                this.allCurrentReportTemp,
                this.manageReportTemp});
            }
            #endregion
        }



        ///<summary>
        /// 小清单中的button，click时候执行代码段
        ///</summary>
        private void OnCustomButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a ToolStripButton gives null here; the
                // NullReferenceException that follows is caught and logged below.
                string btnText = (sender as ToolStripButton).Name;
                // Only the first underscore splits the name, so child texts that contain
                // underscores still match whole: "PreviewReport_A_B" gives key "PreviewReport" and
                // item "A_B".
                int indpos = btnText.IndexOf("_");
                if (indpos >= 0)
                {
                    string buttonMark = btnText.Substring(0, indpos);
                    string itemText = btnText.Substring(indpos + 1);
                    if (dicCustomControlButtons.ContainsKey(buttonMark))
                    {
                        // The first child whose Text equals the item is clicked and the search
                        // stops, so with duplicate texts only the first fires. A name with no
                        // underscore, or an unknown key, does nothing.
                        foreach (IERPButton btn in dicCustomControlButtons[buttonMark])
                        {
                            if (btn.Text == itemText)
                            {
                                btn.PerformClick();
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Exceptions are logged and not rethrown, so a failing child click does not reach
                // the caller of the event.
                this.WriteErrorLog(exp);
            }
        }
        ///<summary>
        ///查询小清单出现CirteriaChanged
        ///</summary>
        private void OnCustomControlCriteriaChanged(object sender, Controls.CustomerListViewModel.CirterialArgs args)
        {
            try
            {
                CustomerListView listView = sender as CustomerListView;
                // Only criteria mode 1 reacts; in any other mode, criteria changes are ignored and
                // nothing is stored or refreshed.
                if (this.criteriaMode != 1L)
                    return;

                // The target list is chosen by tab caption, the same way InitCustomControlButton
                // chooses its adapter.
                TabPage tb = this.tabOutStockReport.SelectedTab;
                // 订单可发货清单
                if (tb.Text == "订单可发货清单")
                {
                    if (listView != null)
                    {
                        // The cast requires QueryCriteria to be a QuertFilerValueObject; otherwise
                        // the exception is logged and nothing is refreshed. If the sender is not a
                        // CustomerListView, the previously stored criteria stay.
                        Order4OutStockListFilterValue =
                            (Controls.CustomerListViewModel.QuertFilerValueObject)listView.QueryCriteria;
                    }
                    // The filter is set on both the model and the adapter, applied by Refresh, and
                    // then cleared on the model only, so the model filter lasts for this one
                    // refresh while the adapter keeps its FilterString.
                    this.InvoiceLine4OutStockListViewModel.FilterValue = args.CirterialFilterString;
                    this.InvoiceLine4OutStockListViewAdapter.FilterString = args.CirterialFilterString;
                    this.InvoiceLine4OutStockListViewAdapter.Refresh();
                    this.InvoiceLine4OutStockListViewModel.FilterValue = "";
                }
                // 计划发货清单
                else if (tb.Text == "计划发货清单")
                {
                    if (listView != null)
                    {
                        OutStockPlanListFilterValue =
                            (Controls.CustomerListViewModel.QuertFilerValueObject)listView.QueryCriteria;
                    }
                    this.InvoiceLine4OutStockPlanCheckListViewModel.FilterValue = args.CirterialFilterString;
                    this.SMInvoiceHeader4OutStockPlanListViewAdapter.FilterString = args.CirterialFilterString;
                    this.SMInvoiceHeader4OutStockPlanListViewAdapter.Refresh();
                    this.InvoiceLine4OutStockPlanCheckListViewModel.FilterValue = "";
                }
                // 货场收货确认
                else if (tb.Text == "货场收货确认")
                {
                    if (listView != null)
                    {
                        OutStockFactListFilterValue =
                            (Controls.CustomerListViewModel.QuertFilerValueObject)listView.QueryCriteria;
                    }
                    // Within the yard receipt tab, the tab Name picks the list. An empty name uses
                    // the fact check list, "OutStockFactNew" uses the new list, and any other name
                    // stores the criteria but refreshes nothing.
                    if (tb.Name == "")
                    {
                        this.InvoiceLine4OutStockFactCheckListViewModel.FilterValue = args.CirterialFilterString;
                        this.InvoiceLine4OutStockFactCheckListViewAdapter.FilterString = args.CirterialFilterString;
                        this.InvoiceLine4OutStockFactCheckListViewAdapter.Refresh();
                        this.InvoiceLine4OutStockFactCheckListViewModel.FilterValue = "";
                    }
                    else if (tb.Name == "OutStockFactNew")
                    {
                        // The new yard list is filtered only through its view model; its adapter's
                        // FilterString is not set.
                        this.SMInvoiceHeader4OutStockFactNewListViewModel.FilterValue = args.CirterialFilterString;
                        this.SMInvoiceHeader4OutStockFactNewListViewAdapter.Refresh();
                        this.SMInvoiceHeader4OutStockFactNewListViewModel.FilterValue = "";
                    }
                }
                // 发货单清单
                else if (tb.Text == "发货单清单")
                {
                    if (listView != null)
                    {
                        // The invoice list tab stores its criteria in OutStockPlanListFilterValue,
                        // the same field the plan tab writes, so each of the two tabs overwrites
                        // the other's stored criteria.
                        OutStockPlanListFilterValue =
                            (Controls.CustomerListViewModel.QuertFilerValueObject)listView.QueryCriteria;
                    }
                    // As with the new yard list, only the model filter is set before Refresh, then
                    // reset to empty.
                    this.SMInvoiceHeader4OutStockListViewModel.FilterValue = args.CirterialFilterString;
                    this.SMInvoiceHeader4OutStockListViewAdapter.Refresh();
                    this.SMInvoiceHeader4OutStockListViewModel.FilterValue = "";
                }
            }
            catch (Exception exp)
            {
                this.WriteErrorLog(exp);
            }
        }


        ///<summary>
        /// 货场收货确认查询小清单
        ///</summary>
        private void CustomOutStockFactListOpenSource(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // A new result model replaces the field each time this list source is opened, and the
            // criteria handler filters whichever instance was stored last.
            this.InvoiceLine4OutStockFactCheckListViewModel = new SMInvoiceHeader4OutStockFact_Result(this.FactModal, this.miscParams);
            e.Result = this.InvoiceLine4OutStockFactCheckListViewModel;

        }
        ///<summary>
        /// 计划发货查询小清单
        ///</summary>
        private void CustomOutStockPlanListOpenSource(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // The plan list model is built from PlanModal and replaces the field that the plan
            // tab's criteria branch filters.
            this.InvoiceLine4OutStockPlanCheckListViewModel = new SMInvoiceHeader4OutStockPlan_Result(this.PlanModal, this.miscParams);
            e.Result = this.InvoiceLine4OutStockPlanCheckListViewModel;

        }
        ///<summary>
        /// 发货单查询小清单
        ///</summary>
        private void CustomOutStockInvoiceListOpenSource(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // The invoice list and the new yard list use the same result type and differ only in
            // the modal passed in: Modal here, FactNewModal below.
            this.SMInvoiceHeader4OutStockListViewModel = new SMInvoiceHeader4OutStockList_Result(this.Modal, this.miscParams);
            e.Result = this.SMInvoiceHeader4OutStockListViewModel;

        }
        ///<summary>
        /// 新货场收货确认查询小清单
        ///</summary>
        private void CustomOutStockFactNewListOpenSource(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // Stored in its own field so the "OutStockFactNew" branch of the criteria handler
            // filters this instance and not the invoice list model.
            this.SMInvoiceHeader4OutStockFactNewListViewModel = new SMInvoiceHeader4OutStockList_Result(this.FactNewModal, this.miscParams);
            e.Result = this.SMInvoiceHeader4OutStockFactNewListViewModel;

        }
    }
}
