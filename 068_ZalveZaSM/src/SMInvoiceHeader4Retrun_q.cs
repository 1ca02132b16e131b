/*
 * Runs a query page for invoice headers with a customer list, builds its custom toolbar from the
 * adapter's button configuration, and sends toolbar clicks to the presentation query as named
 * actions. The base class calls OnGetPresentationQuery, OnGetAdapterResult and OnGetAdapterButton
 * to create the query, result and button objects, and each override stores its object in a field
 * that the click handlers use later. When the page is ready, the helper, more and child drop-downs
 * are filled from the adapter, and the report template actions fill the child drop-downs again.
 * Generated drop-down items keep their group or action in their Name, so a few shared click
 * handlers can route them back to the right configured button. On resize, the toolbar panels are
 * shifted and the scroll buttons are shown when the panels overflow.
 */
using System;
using System.Collections.Generic;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.Helper;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using ZalveZa.UIBase_Perm;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM
{   
    public partial class SMInvoiceHeader4Retrun_q : UIQueryPerm
    {
        #region 事件

        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Looks up a page by its URL key and opens it as a modal dialog; any failure goes to
            // WinFunction.DealWithError, the same error path that every handler here uses.
            try
            {
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL("49016"));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 客户目录查询方式改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uclCustomer_TSCustomerListViewCheckChanged(object sender, ZalveZa.SM.Controls.CustomerListViewModel.CustomerListViewArgs e)
        {
            try
            {
                // The flag from the customer list decides which date the range filters on, so both
                // range captions switch together between the confirmation-date and billing-date
                // wording.
                if (e.IsShowMoreBill)
                {
                    e.BillDateFrom.Caption = "确认起始日期";
                    e.BillDateTo.Caption = "确认结束日期";
                }
                else
                {
                    e.BillDateFrom.Caption = "开单起始日期";
                    e.BillDateTo.Caption = "开单结束日期";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 统一界面处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SMDeliveryHeader_q_PageReady(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            // The order matters: the helper and more drop-downs need only the adapter's
            // configuration, but InitChildButtons also writes dictButtonGroups and the continuous
            // action names that the later clicks depend on.
            try
            {
                //帮助按钮
                InitHelperButton();
                //更多按钮
                InitMoreButtons();
                //打印、预览、传真等子按钮
                InitChildButtons();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        

        /// <summary>
        /// 改变界面大小时执行，自适应操作工具栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SMDeliveryHeader_q_SizeChanged(object sender, EventArgs e)
        {            
            try
            {
                // Sums the widths of the visible panels, each followed by one gap, and finds the
                // leftmost visible panel. The two scroll buttons are left out because they are
                // placed separately.
                int iTotalButtonWidth = 0;
                // Starts high so that the first visible control sets the minimum. If nothing is
                // visible it stays 9999, and the shift below becomes the gap minus 9999.
                int iMinLeft = 9999;
                foreach (Control cltTemp in this.pnlButtonNew.Controls)
                {
                    if (!cltTemp.Visible)
                    {
                        continue;
                    }
                    if (cltTemp.GetType() == typeof(TSTurnButton))
                    {
                        continue;
                    }
                    iTotalButtonWidth += cltTemp.Width + pnlToolbarItemDistance;
                    if (iMinLeft > cltTemp.Location.X)
                    {
                        iMinLeft = cltTemp.Location.X;
                    }
                }
                // Adds one trailing gap, so the total is the gaps on both sides of every panel
                // plus the panel widths.
                iTotalButtonWidth += pnlToolbarItemDistance;
                // Overflow case: the scroll buttons are shown on top at both edges, and the
                // content is moved so the leftmost visible panel starts one gap to the right of
                // the left scroll button.
                if (iTotalButtonWidth > pnlButtonNew.Width)
                {
                    this.btnTurnLeft.Visible = true;
                    this.btnTurnRight.Visible = true;
                    this.btnTurnLeft.BringToFront();
                    this.btnTurnRight.BringToFront();
                    // Pins the right scroll button to the current right edge, because the designer
                    // placed it for the design-time width.
                    this.btnTurnRight.Location = new Point(pnlButtonNew.Width - btnTurnRight.Width, 0);
                    // Example with the designer's 12-pixel scroll button and a gap of 3: a
                    // leftmost panel at X=15 gives a shift of 12+3-15=0, and one at X=40 gives
                    // -25, which moves everything left by 25.
                    int move = this.btnTurnLeft.Width + pnlToolbarItemDistance - iMinLeft;
                    // Every non-scroll control is moved, hidden ones included, so the panels keep
                    // their spacing relative to each other.
                    foreach (Control cltTemp in this.pnlButtonNew.Controls)
                    {
                        if (cltTemp.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        cltTemp.Location = new Point(cltTemp.Location.X + move, cltTemp.Location.Y);
                    }
                }
                else
                {
                    // Fit case: the scroll buttons are hidden and the leftmost visible panel is
                    // moved back to one gap from the left edge. With a gap of 3, a panel at X=15
                    // gives a shift of -12.
                    this.btnTurnLeft.Visible = false;
                    this.btnTurnRight.Visible = false;
                    int move = pnlToolbarItemDistance - iMinLeft;
                    foreach (Control cltTemp in this.pnlButtonNew.Controls)
                    {
                        if (cltTemp.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        cltTemp.Location = new Point(cltTemp.Location.X + move, cltTemp.Location.Y);
                    }

                }
               
            }
            catch
            { }
        }

        /// <summary>
        /// 隐藏更多按钮区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HideMorePanel(object sender, EventArgs e)
        {
            // Hides the whole more-buttons panel, which affects the width sum the next time the
            // page is resized.
            try
            {
                this.pnlMore.Visible = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
                
        /// <summary>
        /// 审核回传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                // Only asks the query to perform the action when the result adapter says the
                // selected rows can still be confirmed; otherwise an error message is shown and
                // nothing runs.
                if (!this.adapterResult.CanConfirmSelected())
                {
                    WinFunction.ShowErrorMessage("所选订单已确认，无法再次回传确认！");
                    return;
                }
                this.query.PerformAction("btnApprove");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 取消审核当前单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same CanConfirmSelected check as the approve path before it sends the
                // cancel action.
                if (!this.adapterResult.CanConfirmSelected())
                {
                    WinFunction.ShowErrorMessage("所选订单已确认，无法进行取消审核！");
                    return;
                }
                this.query.PerformAction("btnUnSubmit");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 维护显示字段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                // Each of these handlers passes a fixed action name to the query; the name has to
                // match an action the query recognises, because the handler does no checking of
                // its own.
                this.query.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 维护报表顺序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                this.query.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 新增报表模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnReportTemplateConfig2_Click(object sender, EventArgs e)
        {            
            try
            {
                // The template action can change the report buttons, so setSubReportButton
                // rebuilds the child drop-downs afterwards. That step is skipped if the action
                // throws.
                this.query.PerformAction("ReportTemplateConfig2");
                setSubReportButton();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 维护报表模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnReportTemplateConfig1_Click(object sender, EventArgs e)
        {
            try
            {
                // Same sequence as the add-template handler: run the action, then rebuild the
                // report drop-downs.
                this.query.PerformAction("ReportTemplateConfig1");
                setSubReportButton();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        

        /// <summary>
        /// 生成报表的临时文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnGenReportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the report generation action, then rebuilds the drop-downs so any change to
                // the report buttons is shown.
                this.query.PerformAction("GenReportTemp");
                setSubReportButton();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 传真单子
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFaxList_Click(object sender, EventArgs e)
        {
            try
            {
                this.query.PerformAction("btnFaxList");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        
        /// <summary>
        /// 过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.query.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Refresh runs the query again directly instead of going through a named action.
                this.query.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        
        /// <summary>
        /// 连续传真
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFaxContinuouslyNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the stored action name instead of a literal, because InitChildButtons may
                // replace it with the name of a matching command item found on tsCommand.
                this.query.PerformAction(this.faxContinuouslyAction);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
                        
        /// <summary>
        /// 连续打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintContinuouslyNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The action name can be replaced by InitChildButtons in the same way as the
                // continuous fax action.
                this.query.PerformAction(this.printContinuouslyAction);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 连续预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreviewContinuouslyNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The action name can be replaced by InitChildButtons in the same way as the
                // continuous fax action.
                this.query.PerformAction(this.previewContinuouslyAction);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 直接发送传真
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DirectFax_Click(object sender, EventArgs e)
        {
            try
            {
                // Subscribed to the fax button by InitChildButtons only when DirectFax has no
                // child buttons.
                this.query.PerformAction("DirectFax");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 直接预览订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviewReport_Click(object sender, EventArgs e)
        {
            try
            {
                this.query.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 直接打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DirectPrint_Click(object sender, EventArgs e)
        {
            try
            {
                this.query.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 类方法

        /// <summary>
        /// 重新生成报表处理的按钮
        /// </summary>
        private void setSubReportButton()
        {
            // Builds new item arrays first, then ResetDropDownItem on the three single-action
            // buttons so their drop-downs show the new Items.
            InitChildButtons();
            this.btnPreviewNew.ResetDropDownItem();
            this.btnFaxNew.ResetDropDownItem();
            this.btnPrintNew.ResetDropDownItem();
        }

        /// <summary>
        /// 根据按钮配置生成更多按钮的下拉项
        /// </summary>
        private void InitMoreButtons()
        {
            // Returns early when OnGetAdapterButton could not cast the base adapter, so the more
            // panel keeps its designer state.
            if (this.adapter == null)
            {
                return;
            }
            DataView dvButtons = this.adapter.ButtonConfigTable.DefaultView;
            // Keeps visible configuration rows whose text is not a backslash and whose action is
            // not one of those handled by dedicated toolbar buttons or child drop-downs. Setting
            // RowFilter on DefaultView changes the filter of that shared view, not just a copy.
            dvButtons.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'btnUnSubmit' and MTButtonAction <> 'btnApprove' and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'PreviewContinuously' and MTButtonAction <> 'PrintContinuously' and MTButtonAction <> 'FaxContinuously' ) ";
            DataTable dtButtons = dvButtons.ToTable();
            // With no remaining rows, the more panel is hidden; otherwise it is shown with one
            // drop-down item per row, in view order.
            if (dtButtons.Rows.Count > 0)
            {
                ToolStripButton[] TsItems = new ToolStripButton[dtButtons.Rows.Count];
                for (int i = 0; i < dtButtons.Rows.Count; i++)
                {
                    DataRow drButton = dtButtons.Rows[i];
                    string strButtonText = drButton["MTButtonText"].ToString().TrimEnd();
                    string strButtonAction = drButton["MTButtonAction"].ToString().TrimEnd();
                    ToolStripButton TsbtnNew = new ToolStripButton(strButtonText);
                    // Sizes each item to the measured width of its text in the item's font,
                    // truncated to whole pixels.
                    SizeF sfContent = Graphics.FromHwnd(this.Handle).MeasureString(strButtonText, TsbtnNew.Font);
                    TsbtnNew.Width = (int)sfContent.Width;
                    // The seven-character prefix "Button_" is what SubReportButton_Click removes
                    // to get the action back. For example, "Button_Export" runs "Export".
                    TsbtnNew.Name = "Button_" + strButtonAction;
                    TsbtnNew.Click += new EventHandler(SubReportButton_Click);
                    TsItems[i] = TsbtnNew;
                }
                this.pnlMore.Visible = true;
                this.btnMoreNew.Items = TsItems;
            }
            else
            {
                this.pnlMore.Visible = false;
            }
        }

        /// <summary>
        /// 更多按钮的下拉项点击，执行对应的操作
        /// </summary>
        private void SubReportButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast assumes the sender is a ToolStripButton; anything else causes an
                // exception, which goes to DealWithError.
                string strItemText = (sender as ToolStripButton).Name;
                this.query.PerformAction(strItemText.Substring(7));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 生成打印、预览、传真、连续操作及报表生成按钮的下拉子按钮
        /// </summary>
        private void InitChildButtons()
        {
            // Maps each configured parent button to its child buttons. The adapter is cast and
            // used without a null check, so it must already be assigned.
            Dictionary<IERPButton, List<IERPButton>> dictChildButtons = ((AdapterButtonBase)this.adapter).GetDictChildButtons;

            //直接打印
            IERPButton erpPrint = this.adapter.GetButtonInAll("DirectPrint");
            // For each group, a missing configured button leaves the toolbar button as designed; a
            // button with children gets one drop-down item per child, and a button without
            // children has its drop-down turned off.
            if (erpPrint != null)
            {
                if (dictChildButtons.ContainsKey(erpPrint))
                {
                    List<IERPButton> listChildButtons = dictChildButtons[erpPrint];
                    // The key here must match the prefix put into the item names below, because
                    // ChildButton_Click uses that prefix to find this list.
                    this.dictButtonGroups["DirectPrint"] = listChildButtons;
                    ToolStripButton[] TsItems = new ToolStripButton[listChildButtons.Count];
                    for (int count = 0; count < listChildButtons.Count; count++)
                    {
                        string strItemText = listChildButtons[count].Text;
                        ToolStripButton TsbtnNew = new ToolStripButton(strItemText);
                        // The name is the group, an underscore, then the child's text. For
                        // example, "DirectPrint_Label" finds the child whose text is "Label".
                        TsbtnNew.Name = "DirectPrint_" + strItemText;
                        SizeF sfContent = Graphics.FromHwnd(this.Handle).MeasureString(strItemText, TsbtnNew.Font);
                        TsbtnNew.Width = (int)sfContent.Width;
                        TsbtnNew.Click += new EventHandler(ChildButton_Click);
                        TsItems[count] = TsbtnNew;
                    }
                    // The drop-down is filled in the order of the child list.
                    this.btnPrintNew.Items = TsItems;
                }
                else
                {
                    this.btnPrintNew.DropDown = false;
                }
            }

            //预览报表
            IERPButton erpPreview = this.adapter.GetButtonInAll("PreviewReport");
            // Preview follows the same pattern as direct print, using the "PreviewReport" group
            // key.
            if (erpPreview != null)
            {
                if (dictChildButtons.ContainsKey(erpPreview))
                {
                    List<IERPButton> listChildButtons = dictChildButtons[erpPreview];
                    this.dictButtonGroups["PreviewReport"] = listChildButtons;
                    ToolStripButton[] TsItems = new ToolStripButton[listChildButtons.Count];
                    for (int count = 0; count < listChildButtons.Count; count++)
                    {
                        string strItemText = listChildButtons[count].Text;
                        ToolStripButton TsbtnNew = new ToolStripButton(strItemText);
                        TsbtnNew.Name = "PreviewReport_" + strItemText;
                        SizeF sfContent = Graphics.FromHwnd(this.Handle).MeasureString(strItemText, TsbtnNew.Font);
                        TsbtnNew.Width = (int)sfContent.Width;
                        TsbtnNew.Click += new EventHandler(ChildButton_Click);
                        TsItems[count] = TsbtnNew;
                    }
                    this.btnPreviewNew.Items = TsItems;
                }
                else
                {
                    this.btnPreviewNew.DropDown = false;
                }
            }

            //直接发传真
            IERPButton erpFax = this.adapter.GetButtonInAll("DirectFax");
            // Fax follows the same pattern, but without children the button itself runs DirectFax.
            if (erpFax != null)
            {
                if (dictChildButtons.ContainsKey(erpFax))
                {
                    List<IERPButton> listChildButtons = dictChildButtons[erpFax];
                    this.dictButtonGroups["DirectFax"] = listChildButtons;
                    ToolStripButton[] TsItems = new ToolStripButton[listChildButtons.Count];
                    for (int count = 0; count < listChildButtons.Count; count++)
                    {
                        string strItemText = listChildButtons[count].Text;
                        ToolStripButton TsbtnNew = new ToolStripButton(strItemText);
                        TsbtnNew.Name = "DirectFax_" + strItemText;
                        SizeF sfContent = Graphics.FromHwnd(this.Handle).MeasureString(strItemText, TsbtnNew.Font);
                        TsbtnNew.Width = (int)sfContent.Width;
                        TsbtnNew.Click += new EventHandler(ChildButton_Click);
                        TsItems[count] = TsbtnNew;
                    }
                    this.btnFaxNew.Items = TsItems;
                }
                else
                {
                    this.btnFaxNew.DropDown = false;
                    // Removing before adding keeps exactly one DirectFax subscription, even though
                    // setSubReportButton calls this method again after each report action.
                    this.btnFaxNew.Click -= new EventHandler(DirectFax_Click);
                    this.btnFaxNew.Click += new EventHandler(DirectFax_Click);
                }
            }

            //连续预览
            IERPButton erpPreviewContinuously = this.adapter.GetButtonInAll("PreviewContinuously");
            // If the adapter has no button by the exact action name, the first command strip item
            // whose name contains it is used, and its full name becomes the action that the click
            // handler sends.
            if (erpPreviewContinuously == null)
            {
                foreach (ToolStripItem tsItem in this.adapter.tsCommand.Items)
                {
                    if (tsItem.Name.Contains("PreviewContinuously"))
                    {
                        // The as-cast gives null when the matching item is not an IERPButton, and
                        // then the block below is skipped even though the action name was already
                        // updated.
                        erpPreviewContinuously = tsItem as IERPButton;
                        this.previewContinuouslyAction = tsItem.Name;
                        break;
                    }
                }
            }
            if (erpPreviewContinuously != null)
            {
                if (dictChildButtons.ContainsKey(erpPreviewContinuously))
                {
                    List<IERPButton> listChildButtons = dictChildButtons[erpPreviewContinuously];
                    // The group key stays "PreviewContinuously" even when the button was found
                    // through the command strip under a longer name.
                    this.dictButtonGroups["PreviewContinuously"] = listChildButtons;
                    ToolStripButton[] TsItems = new ToolStripButton[listChildButtons.Count];
                    for (int count = 0; count < listChildButtons.Count; count++)
                    {
                        string strItemText = listChildButtons[count].Text;
                        ToolStripButton TsbtnNew = new ToolStripButton(strItemText);
                        TsbtnNew.Name = "PreviewContinuously_" + strItemText;
                        SizeF sfContent = Graphics.FromHwnd(this.Handle).MeasureString(strItemText, TsbtnNew.Font);
                        TsbtnNew.Width = (int)sfContent.Width;
                        TsbtnNew.Click += new EventHandler(ChildButton_Click);
                        TsItems[count] = TsbtnNew;
                    }
                    this.btnPreviewContinuouslyNew.Items = TsItems;
                }
                else
                {
                    this.btnPreviewContinuouslyNew.DropDown = false;
                    // The remove-then-add pair keeps a single click subscription across repeated
                    // rebuilds.
                    this.btnPreviewContinuouslyNew.Click -= new EventHandler(btnPreviewContinuouslyNew_Click);
                    this.btnPreviewContinuouslyNew.Click += new EventHandler(btnPreviewContinuouslyNew_Click);
                }
            }

            //连续打印
            IERPButton erpPrintContinuously = this.adapter.GetButtonInAll("PrintContinuously");
            // Same lookup as continuous preview: first the exact name, then a name-contains search
            // on the command strip that also updates printContinuouslyAction.
            if (erpPrintContinuously == null)
            {
                foreach (ToolStripItem tsItem in this.adapter.tsCommand.Items)
                {
                    if (tsItem.Name.Contains("PrintContinuously"))
                    {
                        erpPrintContinuously = tsItem as IERPButton;
                        this.printContinuouslyAction = tsItem.Name;
                        break;
                    }
                }
            }
            if (erpPrintContinuously != null)
            {
                if (dictChildButtons.ContainsKey(erpPrintContinuously))
                {
                    List<IERPButton> listChildButtons = dictChildButtons[erpPrintContinuously];
                    this.dictButtonGroups["PrintContinuously"] = listChildButtons;
                    ToolStripButton[] TsItems = new ToolStripButton[listChildButtons.Count];
                    for (int count = 0; count < listChildButtons.Count; count++)
                    {
                        string strItemText = listChildButtons[count].Text;
                        ToolStripButton TsbtnNew = new ToolStripButton(strItemText);
                        TsbtnNew.Name = "PrintContinuously_" + strItemText;
                        SizeF sfContent = Graphics.FromHwnd(this.Handle).MeasureString(strItemText, TsbtnNew.Font);
                        TsbtnNew.Width = (int)sfContent.Width;
                        TsbtnNew.Click += new EventHandler(ChildButton_Click);
                        TsItems[count] = TsbtnNew;
                    }
                    this.btnPrintContinuouslyNew.Items = TsItems;
                }
                else
                {
                    this.btnPrintContinuouslyNew.DropDown = false;
                    // The remove-then-add pair keeps a single click subscription across repeated
                    // rebuilds.
                    this.btnPrintContinuouslyNew.Click -= new EventHandler(btnPrintContinuouslyNew_Click);
                    this.btnPrintContinuouslyNew.Click += new EventHandler(btnPrintContinuouslyNew_Click);
                }
            }

            //连续传真
            IERPButton erpFaxContinuously = this.adapter.GetButtonInAll("FaxContinuously");
            // Same lookup as continuous preview, updating faxContinuouslyAction when a command
            // strip item matches.
            if (erpFaxContinuously == null)
            {
                foreach (ToolStripItem tsItem in this.adapter.tsCommand.Items)
                {
                    if (tsItem.Name.Contains("FaxContinuously"))
                    {
                        erpFaxContinuously = tsItem as IERPButton;
                        this.faxContinuouslyAction = tsItem.Name;
                        break;
                    }
                }
            }
            if (erpFaxContinuously != null)
            {
                if (dictChildButtons.ContainsKey(erpFaxContinuously))
                {
                    List<IERPButton> listChildButtons = dictChildButtons[erpFaxContinuously];
                    this.dictButtonGroups["FaxContinuously"] = listChildButtons;
                    ToolStripButton[] TsItems = new ToolStripButton[listChildButtons.Count];
                    for (int count = 0; count < listChildButtons.Count; count++)
                    {
                        string strItemText = listChildButtons[count].Text;
                        ToolStripButton TsbtnNew = new ToolStripButton(strItemText);
                        TsbtnNew.Name = "FaxContinuously_" + strItemText;
                        SizeF sfContent = Graphics.FromHwnd(this.Handle).MeasureString(strItemText, TsbtnNew.Font);
                        TsbtnNew.Width = (int)sfContent.Width;
                        TsbtnNew.Click += new EventHandler(ChildButton_Click);
                        TsItems[count] = TsbtnNew;
                    }
                    this.btnFaxContinuouslyNew.Items = TsItems;
                }
                else
                {
                    this.btnFaxContinuouslyNew.DropDown = false;
                    // The remove-then-add pair keeps a single click subscription across repeated
                    // rebuilds.
                    this.btnFaxContinuouslyNew.Click -= new EventHandler(btnFaxContinuouslyNew_Click);
                    this.btnFaxContinuouslyNew.Click += new EventHandler(btnFaxContinuouslyNew_Click);
                }
            }

            //生成报表按钮
            IERPButton erpGenReport = this.adapter.GetButtonInAll("GenReportTemp");
            // Report generation changes nothing unless the button exists, has an entry and has at
            // least one child; in that case its children go into a nested drop-down.
            if (erpGenReport != null && dictChildButtons.ContainsKey(erpGenReport))
            {
                List<IERPButton> listChildButtons = dictChildButtons[erpGenReport];
                this.dictButtonGroups["GenReportTemp"] = listChildButtons;
                if (listChildButtons.Count > 0)
                {
                    // Clears the flat Items array so that only the ItemCollection built below is
                    // used, with the nested generation drop-down first and the two template
                    // buttons after it.
                    this.btnReportConfigNew.Items = null;
                    ERPToolStripDropDownButton erpTSDDBGenReportTemp = new ERPToolStripDropDownButton();
                    erpTSDDBGenReportTemp.Name = "erpTSDDBGenReportTemp";
                    erpTSDDBGenReportTemp.Size = new Size(23, 23);
                    erpTSDDBGenReportTemp.Text = "";
                    for (int count = 0; count < listChildButtons.Count; count++)
                    {
                        string strItemText = listChildButtons[count].Text;
                        ToolStripButton TsbtnNew = new ToolStripButton(strItemText);
                        TsbtnNew.Name = "GenReportTemp_" + strItemText;
                        SizeF sfContent = Graphics.FromHwnd(this.Handle).MeasureString(strItemText, TsbtnNew.Font);
                        TsbtnNew.Width = (int)sfContent.Width;
                        TsbtnNew.Click += new EventHandler(ChildButton_Click);
                        erpTSDDBGenReportTemp.DropDownItems.Add(TsbtnNew);
                    }
                    ToolStripItem[] TsReportItems = new ToolStripItem[3];
                    TsReportItems[0] = erpTSDDBGenReportTemp;
                    TsReportItems[1] = this.tsbtnReportTemplateConfig1;
                    TsReportItems[2] = this.tsbtnReportTemplateConfig2;
                    // The collection is owned by a new, separate ToolStrip; it holds the three
                    // report items in a fixed order.
                    this.btnReportConfigNew.ItemCollection = new ToolStripItemCollection(new ToolStrip(), TsReportItems);
                }
            }
        }

        /// <summary>
        /// 子按钮点击，按名称找到对应的配置按钮并执行
        /// </summary>
        private void ChildButton_Click(object sender, EventArgs e)
        {
            try
            {
                string strItemName = (sender as ToolStripButton).Name;
                // Splits at the first underscore, so the group names must not contain one while
                // the child text may. For example, "PrintContinuously_A_B" gives group
                // "PrintContinuously" and text "A_B".
                int iIndex = strItemName.IndexOf("_");
                if (iIndex >= 0)
                {
                    string strGroup = strItemName.Substring(0, iIndex);
                    string strItemText = strItemName.Substring(iIndex + 1);
                    // An unknown group or text does nothing. If two children share the same text,
                    // only the first one is clicked.
                    if (this.dictButtonGroups.ContainsKey(strGroup))
                    {
                        foreach (IERPButton erpButton in this.dictButtonGroups[strGroup])
                        {
                            if (erpButton.Text == strItemText)
                            {
                                erpButton.PerformClick();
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
        /// 客户目录的过滤条件
        /// </summary>
        internal string CriterialFilterString
        {
            get
            {
                // Passes the customer list control's filter string through unchanged.
                return this.uclCustomer.CriterialFilterString;
            }
        }

        /// <summary>
        /// 只保留有未审核单据的客户
        /// </summary>
        /// <param name="dtCustomer"></param>
        /// <returns></returns>
        private DataTable FilterCustomerTable(DataTable dtCustomer)
        {
            int iReturn = 0;
            enDataProxyError eError = default(enDataProxyError);
            string strMessage = "";
            // Loads the bills that match BillVersionDone = 1 and ApproveStatus = 0, then keeps
            // only the customers those bills refer to.
            string strWhere = " BillVersionDone = 1 and ApproveStatus = 0 ";
            DataView dvBills = WSSynCaller.GetOnePage(false, 80301, strWhere, ref iReturn, ref eError, ref strMessage);
            // The return code, error and message are passed to ParseDBReturn before the returned
            // page is used.
            WinFunction.ParseDBReturn(iReturn, eError, strMessage);
            DataTable dtBills = dvBills.ToTable();
            DataView dvCustomer = dtCustomer.DefaultView;
            string strCustomerIDs = "";
            for (int i = 0; i < dtBills.Rows.Count; i++)
            {
                DataRow drBill = dtBills.Rows[i];
                if (drBill["CustomerNCodeID"] == DBNull.Value)
                {
                    continue;
                }
                // Null and blank customer IDs are skipped; repeated IDs are appended again, which
                // the IN list accepts.
                string strCustomerID = drBill["CustomerNCodeID"].ToString().TrimEnd();
                if (strCustomerID == "")
                {
                    continue;
                }
                if (strCustomerIDs != "")
                {
                    strCustomerIDs += ",";
                }
                strCustomerIDs += strCustomerID;
            }
            if (strCustomerIDs != "")
            {
                // The IDs are joined without quotes, so they are compared as literals. For
                // example, bills for customers 5 and 7 give "NCodeItemID in (5,7)".
                dvCustomer.RowFilter = "NCodeItemID in (" + strCustomerIDs + ")";
            }
            else
            {
                // With no qualifying bills, the condition 1=2 matches nothing, so an empty table
                // with the same columns is returned.
                dvCustomer.RowFilter = "1=2";
            }
            return dvCustomer.ToTable();
        }

        /// <summary>
        /// 读取客户并生成客户目录的列
        /// </summary>
        /// <param name="dtCustomer"></param>
        /// <returns></returns>
        private List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> GetCustomerColumns(out DataTable dtCustomer)
        {
            int iReturn = 0;
            enDataProxyError eError = default(enDataProxyError);
            string strMessage = "";
            string strWhere = "NCodeForbidden = 0";
            // Loads customers where NCodeForbidden = 0 into the out table, then checks the result
            // with ParseDBReturn before copying it.
            DataView dvCustomer = WSSynCaller.GetOnePage(false, 31100, strWhere, ref iReturn, ref eError, ref strMessage);
            WinFunction.ParseDBReturn(iReturn, eError, strMessage);
            dtCustomer = dvCustomer.ToTable();
            // Returns two left-aligned columns: the region name, 75 wide, followed by the customer
            // name, 100 wide.
            List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> listColumns = new List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns>();
            ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns column = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            column.ColumnName = "客户区域";
            column.Width = 75;
            column.Alignment = HorizontalAlignment.Left;
            listColumns.Add(column);
            column = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            column.ColumnName = "客户";
            column.Width = 100;
            column.Alignment = HorizontalAlignment.Left;
            listColumns.Add(column);
            return listColumns;
        }

        /// <summary>
        /// Tells the base class which presentation query type belongs to this page.
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(SMInvoiceHeader4Retrun_Query);
            }
        }

        /// <summary>
        /// Tells the base class which result adapter type belongs to this page.
        /// </summary>
        protected override Type AdapterResultType
        {
            get
            {
                return typeof(SMInvoiceHeader4Retrun_Result);
            }
        }

        /// <summary>
        /// Tells the base class which button adapter type belongs to this page.
        /// </summary>
        protected override Type AdapterButtonType
        {
            get
            {
                return typeof(SMInvoiceHeader4Retrun_Button);
            }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // Keeps the result adapter, which is built on the main grid and the customer list, so
            // the approve and cancel handlers can check CanConfirmSelected.
            this.adapterResult = new SMInvoiceHeader4Retrun_Result(this.grdMain, this.uclCustomer);
            return this.adapterResult;
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            // Keeps the query, built from the page parameters and this control's Controls, because
            // every toolbar action is sent through it.
            this.query = new SMInvoiceHeader4Retrun_Query(this.PageParms, this.Controls);
            return this.query;
        }

        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The as-cast gives null when the base returns another type; InitMoreButtons checks
            // for that, but InitChildButtons does not.
            this.adapter = base.OnGetAdapterButton(e) as SMInvoiceHeader4Retrun_Button;
            return this.adapter;
        }

        /// <summary>
        /// 初始化帮助按钮
        /// </summary>
        private void InitHelperButton()
        {
            // Gets the help menu entries for a fixed key, then ResetDropDownItem rebuilds the
            // helper drop-down from the new MenuItems.
            ERPToolStripMenuItem[] childFormMenu = ZalveZa.PageCommon.HelperCenter.VideoHelper.GetChildToolStripButton(110200);
            this.btnHelperButton.MenuItems = childFormMenu;
            this.btnHelperButton.ResetDropDownItem();
        }

        public void ShowMainPage(IPageApp ipage)
        {
            // PreShowPage runs before the page is shown. The control must be hosted directly in an
            // SMTab; otherwise parentForm is null and the next call throws.
            ipage.PreShowPage();
            SMTab parentForm = this.Parent as SMTab;
            parentForm.TSShowMainPage(ipage, true);
        }
        #endregion
    }
}
