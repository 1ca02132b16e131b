/*
 * Code for a query page over shipping (out-stock) records. It arranges the operation buttons and
 * header labels for a numbered layout state, and turns each button click into a named command run
 * through sysPers, sysPersAudit or sysPersApply. Many commands first pass ifUpdatesIsCorrect on
 * dgvQueryResult and show a message instead when it fails. pageMode, openMode and invoiceMark pick
 * which command or look applies, and mintType keeps the last layout state so the SMS command can
 * read it. Closing the submit-option panel first adjusts btnSave and then rebuilds the whole
 * layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using CYSAREX.DWPUB.Contants;
using System.Data.SQLite;
using ZalveZa.Controls;
using ZalveZa.PERef;
using ZalveZa.UIBase_Perm;
using ZalveZa.SLDBAction;
using ZalveZa.ConfigData;
using ZalveZa.AppShop;
using ZalveZa.DoorDesign;
using ZalveZa.StyleResource;
using ZalveZa.PageCommon;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4OutStock_q : UIQueryPerm
    {
        /// <summary>
        /// The tag stored on moduleKeyControl, cast directly; a null tag gives null, and a tag that
        /// is not a string throws InvalidCastException.
        /// </summary>
        internal string ModuleKey
        {
            get
            {
                return (string)moduleKeyControl.Tag;
            }
        }

        #region 执行相关事件

        /// <summary>
        /// Runs the three setup steps in order, and any exception from them is shown to the user
        /// rather than thrown.
        /// </summary>
        private void eventThis_UIReady(object sender, UIReadyEventArgs e)
        {
            try
            {
                base.SetLogOnType();
                this.SetButtonEvents();
                SetOperStrcture();
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }
        }

        /// <summary>
        /// Shows, hides and lines up the buttons for one layout state (-1, 0, 1, 2 or 3), then
        /// places the header labels to the right of panelOperButtons. Within a row each button's X
        /// is taken from the button placed just before it, so the order of assignments matters.
        /// Panel width is the sum of SpaceX margins at both ends, the widths of the buttons in the
        /// row, and a SpaceY gap between each pair; any other value changes no buttons but still
        /// moves the labels.
        /// </summary>
        private void DicQueryPanelPosition(int situation)
        {
            // Kept so btnSMS_Click can pass the current layout state on to sysPers.
            mintType = situation;
            switch (situation)
            {
                case 1:
                    btnSendOutStock.Visible = false;
                    btnSubmit.Visible = true;
                    // In pageMode 1 a label is put in front of the row and Submit and Delete
                    // become 48-pixel icon buttons, so the width formula below also counts
                    // labelButton. Example with SpaceX 4, SpaceY 2, label 60 and current stock 80:
                    // 4+60+2+48+2+80+2+48+4 = 250.
                    if (pageMode == 1)
                    {
                        labelButton.Visible = true;
                        labelButton.Location = new Point(3, 2);
                        btnSubmit.Text = "";
                        btnSubmit.Width = 48;
                        btnSubmit.Image = GetButtonImage("btnSubmitNew");
                        btnSubmit.Location = new Point(labelButton.Location.X + labelButton.Width + SpaceY, btnSubmit.Location.Y);
                        btnDelete.Text = "";
                        btnDelete.Image = GetButtonImage("btnDeleteNew");
                        btnDelete.Width = 48;
                    }
                    btnAllowOutStock.Visible = false;
                    btnCancelOutStock.Visible = false;
                    btnDelete.Visible = true;
                    btnSMS.Visible = false;
                    btnCurrentStock.Visible = true;
                    btnCurrentStock.Location = new Point(btnSubmit.Location.X + btnSubmit.Width + SpaceY, btnCurrentStock.Location.Y);
                    btnDelete.Location = new Point(btnCurrentStock.Location.X + btnCurrentStock.Width + SpaceY, btnDelete.Location.Y);
                    if (pageMode == 1)
                    {
                        panelOperButtons.Width = SpaceX + labelButton.Width + SpaceY + btnSubmit.Width + SpaceY + btnCurrentStock.Width + SpaceY + btnDelete.Width + SpaceX;
                    }
                    else
                    {
                        panelOperButtons.Width = SpaceX + btnSubmit.Width + SpaceY + btnCurrentStock.Width + SpaceY + btnDelete.Width + SpaceX;
                    }
                    break;
                // Only Cancel Out Stock is visible; btnCurrentStock is still moved after it, but
                // the panel width counts Cancel alone.
                case 3:
                    btnSendOutStock.Visible = false;
                    btnSubmit.Visible = false;
                    btnAllowOutStock.Visible = false;
                    btnCancelOutStock.Visible = true;
                    btnDelete.Visible = false;
                    btnSMS.Visible = false;
                    btnCurrentStock.Visible = false;
                    btnCancelOutStock.Location = new Point(SpaceX, btnCancelOutStock.Location.Y);
                    btnCurrentStock.Location = new Point(btnCancelOutStock.Location.X + btnCancelOutStock.Width + SpaceY, btnCurrentStock.Location.Y);
                    panelOperButtons.Width = SpaceX + btnCancelOutStock.Width + SpaceX;
                    break;
                case 2:
                    btnSendOutStock.Visible = false;
                    btnSubmit.Visible = false;
                    btnAllowOutStock.Visible = true;
                    labelButton.Visible = false;
                    btnCancelOutStock.Visible = true;
                    btnDelete.Visible = true;
                    btnSMS.Visible = false;
                    btnCurrentStock.Visible = true;
                    // In pageMode 1 Delete shows the unsubmit icon; btnDelete_Click then runs
                    // btnUnSubmit when invoiceMark is 2.
                    if (pageMode == 1)
                    {
                        btnAllowOutStock.Text = "";
                        btnDelete.Text = "";
                        btnDelete.Image = GetButtonImage("btnUnSubmitNew");
                        btnDelete.Width = 48;
                    }
                    // btnAllowOutStock keeps its current position; the other three buttons are
                    // chained after it.
                    btnCurrentStock.Location = new Point(btnAllowOutStock.Location.X + btnAllowOutStock.Width + SpaceY, btnCurrentStock.Location.Y);
                    btnDelete.Location = new Point(btnCurrentStock.Location.X + btnCurrentStock.Width + SpaceY, btnDelete.Location.Y);
                    btnCancelOutStock.Location = new Point(btnDelete.Location.X + btnDelete.Width + SpaceY, btnCancelOutStock.Location.Y);
                    panelOperButtons.Width = SpaceX + btnAllowOutStock.Width + SpaceY + btnCurrentStock.Width + SpaceY + btnDelete.Width + SpaceY + btnCancelOutStock.Width + SpaceX;
                    break;
                case 0:
                    btnSendOutStock.Visible = true;
                    btnSubmit.Visible = false;
                    btnAllowOutStock.Visible = false;
                    btnCancelOutStock.Visible = false;
                    btnDelete.Visible = false;
                    btnSMS.Visible = false;
                    labelButton.Visible = false;
                    btnCurrentStock.Visible = true;
                    // btnSave is placed and counted in the width here, but its visibility is left
                    // to DicConfigPanelsByButtonClickEvent.
                    btnCurrentStock.Location = new Point(btnSendOutStock.Location.X + btnSendOutStock.Width + SpaceY, btnCurrentStock.Location.Y);
                    btnSave.Location = new Point(btnCurrentStock.Location.X + btnCurrentStock.Width + SpaceY, btnSave.Location.Y);
                    panelOperButtons.Width = SpaceX + btnSendOutStock.Width + SpaceY + btnCurrentStock.Width + SpaceY + btnSave.Width + SpaceX;
                    break;
                case -1:
                    btnSendOutStock.Visible = false;
                    btnSubmit.Visible = false;
                    btnAllowOutStock.Visible = true;
                    btnCancelOutStock.Visible = true;
                    btnSMS.Visible = true;
                    btnDelete.Visible = false;
                    btnCurrentStock.Visible = true;
                    // btnSMS is made visible but is not placed or counted here;
                    // DicConfigPanelsByButtonClickEvent moves it when btnSave is shown or hidden.
                    btnCancelOutStock.Location = new Point(btnAllowOutStock.Location.X + btnAllowOutStock.Width + SpaceY, btnAllowOutStock.Location.Y);
                    btnCurrentStock.Location = new Point(btnCancelOutStock.Location.X + btnCancelOutStock.Width + SpaceY, btnCurrentStock.Location.Y);
                    btnSave.Location = new Point(btnCurrentStock.Location.X + btnCurrentStock.Width + SpaceY, btnSave.Location.Y);
                    panelOperButtons.Width = SpaceX + btnAllowOutStock.Width + SpaceY + btnCancelOutStock.Width + SpaceY + btnCurrentStock.Width + SpaceY + btnSave.Width + SpaceX;
                    break;
            }
            if (ApplicationPermission.App_SNManager)
            {
                lbcSerialNo.Location = new Point(panelOperButtons.Location.X + panelOperButtons.Width + SpaceX, lbcQueryInfo.Location.Y);
            }
            else
            {
                // lbcQueryInfo below is placed at lbcSerialNo.Width + SpaceX past the panel's
                // right edge plus SpaceX. If the width reads back as -SpaceX, that term is zero
                // and the query label takes the serial label's place.
                lbcSerialNo.Width = -SpaceX;
            }
            // Example with panel X 0, width 200, SpaceX 5 and serial label width 80: the serial
            // label starts at 205 and the query label at 80+5+205 = 290.
            lbcQueryInfo.Location = new Point(lbcSerialNo.Width + SpaceX + (panelOperButtons.Location.X + panelOperButtons.Width + SpaceX), lbcQueryInfo.Location.Y);
            // The remaining labels and the submit-option panel follow one after another, each
            // SpaceX after the right edge of the one before it.
            lbcCompany.Location = new Point(lbcQueryInfo.Location.X + lbcQueryInfo.Width + SpaceX, lbcCompany.Location.Y);
            lbcOutStockTime.Location = new Point(lbcCompany.Location.X + lbcCompany.Width + SpaceX, lbcOutStockTime.Location.Y);
            panelSubmitOption.Location = new Point(lbcOutStockTime.Location.X + lbcOutStockTime.Width + SpaceX, panelSubmitOption.Location.Y);
        }
        #region  按钮事件
        /// <summary>
        /// Shows btnSave and shifts the controls after it, then rebuilds the layout for openMode
        /// (state 0 when openMode is 1, else -1). The rebuild sets the panel width and label
        /// positions again, so only the btnSMS shift from the first call is kept.
        /// </summary>
        private void btnCloseSubmitOption_Click(object sender, System.EventArgs e)
        {
            try
            {
                panelSubmitOption.Visible = false;
                DicConfigPanelsByButtonClickEvent(true, true);
                if (openMode == 1)
                {
                    DicQueryPanelPosition(0);
                }
                else
                {
                    DicQueryPanelPosition(-1);
                }
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }
        }

        private void btnCurrentStock_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each of these handlers only names a command; the command text and its message
                // come from sysPers.
                sysPers.RunPerSqlTextWithMsg("btnCurrentStock");
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }

        }

        private void btnProductStock_Click(object sender, System.EventArgs e)
        {
            try
            {
                sysPers.RunPerSqlTextWithMsg("btnProductStock");
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }
        }

        private void btnDelete_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // In pageMode 1 the command depends on invoiceMark: 2 undoes a submit through the
                // audit runner, and anything else deletes through the apply runner.
                // Convert.ToInt32 gives 0 for null, and a non-numeric value throws and is shown by
                // the catch.
                if (pageMode == 1)
                {
                    if (Convert.ToInt32(invoiceMark) == 2)
                    {
                        sysPersAudit.RunPerSqlTextWithMsg("btnUnSubmit");
                    }
                    else
                    {
                        sysPersApply.RunPerSqlTextWithMsg("btnDelete");
                    }
                }
                else
                {
                    // Cancelling the planned shipment is allowed only when ifUpdatesIsCorrect
                    // accepts the grid; otherwise a message says the selected detail rows are
                    // already shipped.
                    if (ifUpdatesIsCorrect(dgvQueryResult))
                    {
                        sysPers.RunPerSqlTextWithMsg("CancelOutStockPlan");
                    }
                    else
                    {
                        ShowMsg("所选明细行已发货，无法取消计划发货！");
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }

        }

        //确认发货
        private void btnSubmit_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (pageMode == 1)
                {
                    // In pageMode 1 this approves through the audit runner.
                    sysPersAudit.RunPerSqlTextWithMsg("btnApprove");
                }
                else
                {
                    // Unlike the other guarded handlers, OutStock runs before the check, so a
                    // failed check only adds the already-shipped message.
                    sysPers.RunPerSqlTextWithMsg("OutStock");
                    if (!ifUpdatesIsCorrect(dgvQueryResult))
                    {
                        ShowMsg("所选明细行已发货，无需确认发货！");
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }


        }
        //保存实际发货数
        private void btnSubmitNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                // In pageMode 1 this submits through the apply runner without the grid check;
                // otherwise it saves the actual shipped quantity only when the check passes.
                if (pageMode == 1)
                {
                    sysPersApply.RunPerSqlTextWithMsg("btnSubmit");
                }
                else
                {
                    if (ifUpdatesIsCorrect(dgvQueryResult))
                    {
                        sysPers.RunPerSqlTextWithMsg("OutStockFact");
                    }
                    else
                    {
                        ShowMsg("所选明细行已发货，无法保存实际发货数！");
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }


        }
        //保存计划发货数
        private void btnSendOutStock_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The grid check is done once for all page modes, before a command is chosen:
                // pageMode 2 runs btnDirectOutStock, 1 runs btnGenInvoiceOutStock, and any other
                // value runs OutStockPlan.
                if (ifUpdatesIsCorrect(dgvQueryResult))
                {
                    switch (pageMode)
                    {
                        case 2:
                            sysPers.RunPerSqlTextWithMsg("btnDirectOutStock");
                            break;
                        case 1:
                            sysPers.RunPerSqlTextWithMsg("btnGenInvoiceOutStock");
                            break;
                        default:
                            sysPers.RunPerSqlTextWithMsg("OutStockPlan");
                            break;

                    }
                }
                else
                {
                    ShowMsg("所选明细行已发货，无法保存计划发货数！");
                }
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }

        }


        private void btnAllowOutStock_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Runs btnUnAllowOutStock, which takes shipping permission back, and only when the
                // selected rows pass the check.
                if (ifUpdatesIsCorrect(dgvQueryResult))
                {
                    this.sysPers.RunPerSqlTextWithMsg("btnUnAllowOutStock");
                }
                else
                {
                    ShowMsg("所选明细行已发货，无法取消允许发货！");
                }
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }
        }

        private void btnCancelOutStock_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Runs without the grid check.
                sysPers.RunPerSqlTextWithMsg("btnCancelOutStock");
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }

        }

        private void btnSMS_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Copied before the command runs, so the command sees the layout state last set by
                // DicQueryPanelPosition.
                sysPers.mintType = mintType;
                sysPers.RunPerSqlTextWithMsg("btnSendSMS");
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }
        }

        #endregion

        #endregion

        #region 页面方法

        /// <summary>
        /// Shows or hides btnSave and moves btnSMS, the button panel's width, lbcCompany and
        /// panelSubmitOption by the same amount. With alsoChangeControlsPosition true, allowSave
        /// chooses show or hide; with it false btnSave is always hidden. The shift is set only when
        /// visibility actually changes, so repeating a call with the same arguments moves nothing.
        /// Example with btnSave width 60 and SpaceY 2: the shift is +62 on show and -62 on hide.
        /// </summary>
        private void DicConfigPanelsByButtonClickEvent(bool allowSave, bool alsoChangeControlsPosition)
        {
            int intMoveWidth = default(int);
            intMoveWidth = 0;
            if (alsoChangeControlsPosition)
            {
                if (allowSave)
                {
                    if (!btnSave.Visible)
                    {
                        btnSave.Visible = true;
                        intMoveWidth = btnSave.Width + SpaceY;
                    }
                }
                else if (btnSave.Visible)
                {
                    btnSave.Visible = false;
                    intMoveWidth = -(btnSave.Width + SpaceY);
                }
            }
            else if (btnSave.Visible)
            {
                btnSave.Visible = false;
                intMoveWidth = -(btnSave.Width + SpaceY);
            }
            btnSMS.Location = new Point(btnSMS.Location.X + intMoveWidth, btnSMS.Location.Y);
            panelOperButtons.Width = panelOperButtons.Width + intMoveWidth;
            lbcCompany.Location = new Point(lbcCompany.Location.X + intMoveWidth, lbcCompany.Location.Y);
            panelSubmitOption.Location = new Point(panelSubmitOption.Location.X + intMoveWidth, panelSubmitOption.Location.Y);
        }

        /// <summary>
        /// Adds up the width of the visible buttons plus SpaceX for each one and once more at the
        /// end, and notes the smallest X among them. If the total is wider than
        /// panelButtons_Growing, pnlButtons_Growing_1 and the arrow label are shown and the buttons
        /// shift so the leftmost starts SpaceX after pnlButtons_Growing_1. Otherwise both are
        /// hidden and the leftmost starts at SpaceX.
        /// </summary>
        private void RePositionPnlButtons_Growing(object sender, EventArgs e)
        {
            try
            {
                int SumWidth = 0;
                int DefaultWidth = 9999;
                //计算按钮总宽度及最左侧按钮的X坐标
                foreach (Control item in this.panelButtons_Growing.Controls)
                {
                    if (!item.Visible)
                    {
                        continue;
                    }
                    // Exact type comparison, so other controls and any subclass of TSTurnButton
                    // are neither counted nor moved.
                    if (item.GetType() != typeof(TSTurnButton))
                    {
                        continue;
                    }
                    SumWidth = SumWidth + item.Width + SpaceX;
                    if (DefaultWidth > item.Location.X)
                    {
                        DefaultWidth = item.Location.X;
                    }
                }
                SumWidth = SumWidth + SpaceX;
                //判断是否超出显示范围，是将pnlButtons_Growing_1横盘也显示出来，否则，隐藏起来
                if (SumWidth > this.panelButtons_Growing.Width)
                {
                    this.pnlButtons_Growing_1.Visible = true;
                    this.lecPnlShowArrow.Visible = true;
                    // Brought to the front so the overflow panel and arrow are drawn over the
                    // buttons they overlap.
                    this.pnlButtons_Growing_1.BringToFront();
                    this.lecPnlShowArrow.BringToFront();
                    lecPnlShowArrow.Location = new Point(panelButtons_Growing.Width - lecPnlShowArrow.Width, 0);
                    // Example with pnlButtons_Growing_1 width 20, SpaceX 5 and leftmost X 30:
                    // shift is 20+5-30 = -5, so the leftmost button moves to 25.
                    int tempMiddle = pnlButtons_Growing_1.Width + SpaceX - DefaultWidth;
                    // This loop and the one below do not check Visible, so hidden TSTurnButtons
                    // shift along with the visible ones.
                    foreach (Control item in this.panelButtons_Growing.Controls)
                    {
                        if (item.GetType() != typeof(TSTurnButton))
                        {
                            continue;
                        }
                        item.Location = new Point(item.Location.X + tempMiddle, item.Location.Y);
                    }
                }
                else
                {
                    this.pnlButtons_Growing_1.Visible = false;
                    this.lecPnlShowArrow.Visible = false;
                    // Example with SpaceX 5 and leftmost X 30: shift is -25, so the leftmost
                    // button moves to 5.
                    int tempMiddle = SpaceX - DefaultWidth;
                    foreach (Control item in this.panelButtons_Growing.Controls)
                    {
                        if (item.GetType() != typeof(TSTurnButton))
                        {
                            continue;
                        }
                        item.Location = new Point(item.Location.X + tempMiddle, item.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex);
            }
        }

        #endregion
    }

}
