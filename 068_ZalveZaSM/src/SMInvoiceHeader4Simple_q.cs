/*
 * Handles the events of an invoice-header query page. A checkbox switches between two modes,
 * showing or hiding a row of status labels and locking or unlocking the order-status filter. A
 * strip of turn buttons is laid out, with scroll arrows when it is too wide for its panel, and
 * most other handlers pass a fixed key to queryToolBar.ImplOpenWindow. RestoreCustomizedValue
 * builds the floating selection panel and the query tool strip, and UIReady runs the three
 * initial-state steps. The payment and stock actions first check registration and a permission
 * flag, and a purchase prompt can stop them; most handlers catch exceptions and report them
 * through ShowMsg.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.WP;
using ZalveZa.SLDBAction;
using ZalveZa.WP.Adapter;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;
using ZalveZa.UIBase_Perm;

// ReSharper disable once CheckNamespace
namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4Simple_q : UIQueryPerm
    {
        /// <summary>
        /// Despite its name, this switches the page mode from cbshow.Checked. When checked, the
        /// twelve status labels appear in a highlight color, the order-status combo is locked and
        /// the date panel narrows. When cleared, the labels are hidden and get the default style
        /// again, the combo goes back to its first entry and is unlocked, and the panel widens.
        /// Both branches clear the invoice, batch and search boxes, so every mode switch drops
        /// typed criteria.
        /// </summary>
        private void KeyDown(object e, EventArgs o)
        {
            try
            {
                if (cbshow.Checked)
                {
                    lblOrderStatus.Visible = true;
                    lblGathering.Visible = true;
                    lblOutStock.Visible = true;
                    lblDelv.Visible = true;
                    lblDelvRequest.Visible = true;
                    lblOrderReceipt.Visible = true;
                    lblReceipt.Visible = true;
                    lblWebOrderStatus.Visible = true;
                    lblWareHouse.Visible = true;
                    lblSaleReturn.Visible = true;
                    lblProcessStatus.Visible = true;
                    lblExchange.Visible = true;
                    cboOrderStatus.Enabled = false;
                    // Only the width changes and the height stays at 84; the new width is taken
                    // from the current width, not from a stored value, so each toggle builds on
                    // the previous one.
                    pnlDate.Size = new Size(pnlDate.Width - 46, 84);
                    txtInvoiceNO.Text = "";
                    txtBatchNO.Text = "";
                    txtSearch.Text = "";
                    lblOrderStatus.BackColor = Color.FromArgb(23, 206, 255);
                    lblGathering.BackColor = Color.FromArgb(23, 206, 255);
                    lblOutStock.BackColor = Color.FromArgb(23, 206, 255);
                    lblDelv.BackColor = Color.FromArgb(23, 206, 255);
                    lblDelvRequest.BackColor = Color.FromArgb(23, 206, 255);
                    lblOrderReceipt.BackColor = Color.FromArgb(23, 206, 255);
                    lblReceipt.BackColor = Color.FromArgb(23, 206, 255);
                    lblWebOrderStatus.BackColor = Color.FromArgb(23, 206, 255);
                    lblWareHouse.BackColor = Color.FromArgb(23, 206, 255);
                    lblSaleReturn.BackColor = Color.FromArgb(23, 206, 255);
                    lblProcessStatus.BackColor = Color.FromArgb(23, 206, 255);
                    lblExchange.BackColor = Color.FromArgb(23, 206, 255);
                }
                else
                {
                    lblOrderStatus.Visible = false;
                    lblGathering.Visible = false;
                    lblOutStock.Visible = false;
                    lblDelv.Visible = false;
                    lblDelvRequest.Visible = false;
                    lblOrderReceipt.Visible = false;
                    lblReceipt.Visible = false;
                    lblWebOrderStatus.Visible = false;
                    lblWareHouse.Visible = false;
                    lblSaleReturn.Visible = false;
                    lblProcessStatus.Visible = false;
                    lblExchange.Visible = false;
                    if (cboOrderStatus.SelectedIndex != 0)
                    {
                        cboOrderStatus.SelectedIndex = 0;
                    }
                    cboOrderStatus.Enabled = true;
                    txtInvoiceNO.Text = "";
                    txtBatchNO.Text = "";
                    txtSearch.Text = "";
                    pnlDate.Size = new Size(pnlDate.Width + 45, 84);
                    // DefaultSetting replaces the highlight color set in the checked branch, so
                    // the labels no longer look selected.
                    lblOrderStatus.BackColor = CspUIStyleSetting.DefaultSetting;
                    lblGathering.BackColor = CspUIStyleSetting.DefaultSetting;
                    lblOutStock.BackColor = CspUIStyleSetting.DefaultSetting;
                    lblDelv.BackColor = CspUIStyleSetting.DefaultSetting;
                    lblDelvRequest.BackColor = CspUIStyleSetting.DefaultSetting;
                    lblOrderReceipt.BackColor = CspUIStyleSetting.DefaultSetting;
                    lblReceipt.BackColor = CspUIStyleSetting.DefaultSetting;
                    lblWebOrderStatus.BackColor = CspUIStyleSetting.DefaultSetting;
                    lblWareHouse.BackColor = CspUIStyleSetting.DefaultSetting;
                    lblSaleReturn.BackColor = CspUIStyleSetting.DefaultSetting;
                    lblProcessStatus.BackColor = CspUIStyleSetting.DefaultSetting;
                    lblExchange.BackColor = CspUIStyleSetting.DefaultSetting;
                }
            }
            catch (Exception ex) { ShowMsg(ex); }

        }

        private void RefreshToolBar(object e, EventArgs o)
        {
            queryToolBar.Refresh();
        }

        private void OrderStatusChanged(object e, EventArgs o)
        {
            // The as cast gives null when there is no query result or it is of another type, so
            // SetOrderStatus then receives null. SelectedValue must be set, because ToString is
            // called on it. Unlike most handlers here this has no catch, so an exception reaches
            // the caller.
            SetOrderStatus(this.QueryAdapter.Result as Adapter.SMInvoiceHeader4Simple_Result, cboOrderStatus.SelectedValue.ToString());
        }

        /// <summary>
        /// Creates the floating TSMovePanel, 320 by 320 at 900,256, puts gridSelect inside it to
        /// fill it, and sets the drop-down columns of the item-code and login-name boxes.
        /// BringToFront keeps the panel above the page's other controls. Each column list is
        /// cleared before it is filled, so it ends up with just the named columns: two for the
        /// item-code box and one for the login-name box.
        /// </summary>
        public void SMInvoiceHeader4Simpl()
        {
            movePanel = new TSMovePanel();
            movePanel.VisibleChanged += new EventHandler(movePanel_VisibleChanged);
            this.Controls.Add(movePanel);
            movePanel.Size = new Size(320, 320);
            movePanel.Location = new Point(900, 256);
            movePanel.BringToFront();
            gridSelect.Dock = DockStyle.Fill;
            // In WinForms, adding gridSelect to movePanel.Controls also removes it from its
            // previous parent.
            movePanel.Controls.Add(gridSelect);
            ((TSTextBox)txtItemNCode).ListColumns.Clear();
            ((TSTextBox)txtItemNCode).ListColumns.Add("ItemNCodeName");
            ((TSTextBox)txtItemNCode).ListColumns.Add("ItemNCodeID");
            ((TSTextBox)txtLoginName).ListColumns.Clear();
            ((TSTextBox)txtLoginName).ListColumns.Add("LoginNameCurr");
        }

        /// <summary>
        /// UIReady
        /// </summary>
        private void UIReady(object e, UIReadyEventArgs o)
        {
            try
            {
                // The three steps run in this order; if one throws, the later ones are skipped and
                // the error goes to ShowMsg.
                InitialStateInteractive();
                InitialStateControl();
                InitialDependencyToControl();
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void RestoreCustomizedValue(object e, EventArgs o)
        {
            try
            {
                // The two button strips are laid out first, then the selection panel and the query
                // tool strip are built; an exception stops the remaining steps.
                DragToResize2();
                DragToResize1();
                SMInvoiceHeader4Simpl();
                this.InitialQueryToolStrip();
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        /// <summary>
        /// Measures the visible TSTurnButton controls in flpButton, then shifts the TSTurnButton
        /// controls of pnlButton sideways. When the buttons overflow, the leftmost one moves to
        /// just past the left arrow; when they fit, it moves to buttonSpace. y adds up each visible
        /// button's width plus buttonSpace, plus one more buttonSpace at the end. Despite its name,
        /// maxY holds the smallest X among those buttons and starts at 9999.
        /// </summary>
        private void DragToResize(object e, EventArgs o)
        {
            try
            {
                int y = 0;
                int maxY = 9999;
                foreach (Control con in flpButton.Controls)
                {
                    // The type test is exact, so controls derived from TSTurnButton are neither
                    // counted nor moved.
                    if (con.Visible && con.GetType().Equals(typeof(TSTurnButton)))
                    {
                        y += con.Width + buttonSpace;
                        if (maxY > con.Location.X)
                        {
                            maxY = con.Location.X;
                        }
                    }
                }
                y += buttonSpace;
                // For example, with buttonSpace 4 and three visible buttons 80 wide, y is 3 × 84 +
                // 4 = 256. A 200-wide pnlButton overflows, so the arrows appear. With a 20-wide
                // left arrow and a leftmost X of 4, incr is 20 + 4 − 4 = 20, which puts that
                // button at X 24.
                if (y > this.pnlButton.Width)
                {
                    this.btnYtoLeft.Visible = true;
                    this.btnYtoRight.Visible = true;
                    this.btnYtoLeft.SendToBack();
                    this.btnYtoRight.SendToBack();
                    // The right arrow sits flush with the panel's right edge, and both arrows are
                    // put at the bottom of the z-order.
                    this.btnYtoRight.Location = new Point(pnlButton.Width - btnYtoRight.Width, 0);
                    int incr = btnYtoLeft.Width + buttonSpace - maxY;
                    // Every TSTurnButton in pnlButton moves by the same amount, visible or not, so
                    // the gaps between them stay the same.
                    foreach (Control con in pnlButton.Controls)
                    {
                        if (con.GetType().Equals(typeof(TSTurnButton)))
                        {
                            con.Location = new Point(con.Location.X + incr, con.Location.Y);
                        }
                    }
                }
                else
                {
                    this.btnYtoLeft.Visible = false;
                    this.btnYtoRight.Visible = false;
                    // When the buttons fit, incr moves the leftmost one to X = buttonSpace: a
                    // leftmost X of 10 with buttonSpace 4 gives −6. If no button is visible, maxY
                    // stays 9999 and every button moves by buttonSpace − 9999.
                    int incr = buttonSpace - maxY;
                    foreach (Control con in pnlButton.Controls)
                    {
                        if (con.GetType().Equals(typeof(TSTurnButton)))
                        {
                            con.Location = new Point(con.Location.X + incr, con.Location.Y);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        /// <summary>
        /// Like the other short handlers below, this passes one fixed key to
        /// queryToolBar.ImplOpenWindow; the key string decides which action runs, not the handler's
        /// name.
        /// </summary>
        private void feeListShow(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("btnFaxList");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void A7300_ViewOutStockList(object e, EventArgs o)
        {
            try
            {
                string itemType = "10281";
                string itemType1 = "1";
                // The named modal window opens first. Then a window opens with Arguments extended
                // by seven strings, which mix literal values with the names _BizObjID, ItemType
                // and StockInOutMode. The two locals exist only to fill this array.
                ImplOpenModalWindow("A7300_ViewOutStockList");

                ImplOpenWindow(Arguments.Append(new string[]{38004.ToString(), "_BizObjID", itemType, "ItemType",
                itemType1, "StockInOutMode", "2"}));
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void ReveiceDetail(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("btnReveiceAmount");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        /// <summary>
        /// 物料报表
        /// </summary>
        private void Meterial(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("btnMeterial");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void CanCelTurnPro(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("btnCanCelPro");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void CanCelApprove(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("btnCanCelApprove");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        /// <summary>
        /// The key names do not follow the handler names: TurnSubmitSell opens btnUnSubmit,
        /// TurnSubmit opens AllowProduce and TurnProduce opens btnSubmit.
        /// </summary>
        private void TurnSubmitSell(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("btnUnSubmit");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void TurnSubmit(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("AllowProduce");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void TurnApprove(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("btnApprove");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void TurnProduce(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("btnSubmit");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void Delete(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("btnDelete");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void Cancel(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("btnCancel");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        /// <summary>
        /// 收款明细
        /// </summary>
        private void ReveiceAmount(object e, EventArgs o)
        {
            // The prompt form is declared before the try and created only on the gated path.
            frmBuyPrompt frm = null;
            try
            {
                // In the checked mode this handler opens the factory-confirm action instead and
                // skips the permission gate.
                if (cbshow.Checked)
                {
                    queryToolBar.ImplOpenWindow("btnFactoryConfirm");
                    return;
                }
                // The gate applies only when web registration is required and the payment-manager
                // flag is off. A frmBuyPrompt is built and shown only if it reports mbExpire; when
                // mbExpire is false, the window opens without any prompt.
                if (AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_PaymentManager)
                {
                    frm = new frmBuyPrompt("", new List<DayOfWeek?> { null },
                        ApplicationPermission.RENVATORGreen_PaymentManager,
                        PageCommon.StartServer.eSoftWareType.Simple, -30, "");
                    if (frm.mbExpire)
                    {
                        frm.ShowDialog();
                        // The flag is read again after the dialog closes, so the action goes on
                        // only if the flag became true while the prompt was open.
                        if (!ApplicationPermission.RENVATORGreen_PaymentManager)
                        {
                            return;
                        }
                    }
                }
                queryToolBar.ImplOpenWindow("btnReveiceAmount");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void ShowReveiceAmount(object e, EventArgs o)
        {
            frmBuyPrompt frm = null;
            try
            {
                // This uses the same pattern as ReveiceAmount: the checked mode opens
                // btnUnWebOrderConfirm, and the gated normal path opens btnShowReceive.
                if (cbshow.Checked)
                {
                    queryToolBar.ImplOpenWindow("btnUnWebOrderConfirm");
                    return;
                }
                if (AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_PaymentManager)
                {
                    frm = new frmBuyPrompt("", new List<DayOfWeek?> { null },
                        ApplicationPermission.RENVATORGreen_PaymentManager,
                        PageCommon.StartServer.eSoftWareType.Simple, -30, "");
                    if (frm.mbExpire)
                    {
                        frm.ShowDialog();
                        if (!ApplicationPermission.RENVATORGreen_PaymentManager)
                        {
                            return;
                        }
                    }
                }
                queryToolBar.ImplOpenWindow("btnShowReceive");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void OrderReceipt(object e, EventArgs o)
        {
            try
            {
                // The order-receipt handler opens the toolbar's btnAdd action.
                queryToolBar.ImplOpenWindow("btnAdd");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void FieldShow(object e, EventArgs o)
        {
            try
            {
                // This opens the toolbar's field-display action, and Taxis below opens its sort
                // action.
                queryToolBar.ImplOpenWindow("btnFieldShow");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void Taxis(object e, EventArgs o)
        {
            try
            {
                queryToolBar.ImplOpenWindow("btnTaxis");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        /// <summary>
        /// 複製表頭
        /// </summary>
        private void CopyBill(object e, EventArgs o)
        {
            try
            {
                // The copy is run by the toolbar's btnCopyBill action.
                queryToolBar.ImplOpenWindow("btnCopyBill");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }

        private void OutsStock(object e, EventArgs o)
        {
            frmBuyPrompt frm = null;
            try
            {
                // This gate uses the stock-bill flag instead of the payment flag, and there is no
                // cbshow branch, so outbound stock works the same in both modes.
                if (AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_StockBillManager)
                {
                    frm = new frmBuyPrompt("", new List<DayOfWeek?> { null },
                        ApplicationPermission.RENVATORGreen_StockBillManager,
                        PageCommon.StartServer.eSoftWareType.Simple, -30, "");
                    if (frm.mbExpire)
                    {
                        frm.ShowDialog();
                        // As in the payment handlers, the flag is checked again after the prompt,
                        // and outbound stock opens only if it is now set.
                        if (!ApplicationPermission.RENVATORGreen_StockBillManager)
                        {
                            return;
                        }
                    }
                }
                queryToolBar.ImplOpenWindow("btnOutStock");
            }
            catch (Exception ex)
            {
                ShowMsg(ex);
            }
        }
    }
}
