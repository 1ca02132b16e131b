/*
 * Shows one order modification request and lets stock, production and finance reviewers approve or
 * reject it, optionally recalculating materials when they approve. The constructor stores the
 * detail ID, header ID and item type, then shortens the layout by 130 pixels unless the type is 30
 * or 40. It records the shifted group positions, loads the bill info, button states and remarks,
 * and hooks bottom-line painting onto a set of labels. Each agree handler reads the
 * ModifyApplyBill setting, disables its command, asks for confirmation, may run CalculateMaterial
 * on iInvoiceDetailID, and only then saves and reloads. Each reject handler saves straight away,
 * and every handler passes exceptions to NotHandlerException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using System.Windows.Forms;
using ZalveZa.BLSteel;

namespace ZalveZa.SM.ModifyBill
{
    /// <summary>
    /// 改单申请审批
    /// </summary>
    public partial class ModifyApplyBill : UIPageBase
    {

        #region private field
        /// <summary>
        /// Backing delegate for the ModifyBillFinish event. It is read and replaced only through
        /// the compare-and-swap loops in the event accessors, so concurrent subscribers do not
        /// overwrite each other.
        /// </summary>
        private EventHandler m_lCalculateFinished;
        /// <summary>
        /// 订单明细ID
        /// </summary>
        private long iInvoiceDetailID = 0;
        /// <summary>
        /// 改单单头ID
        /// </summary>
        private long iModifyBillHeaderID = 0;
        /// <summary>
        /// 布局初始角坐标点
        /// </summary>
        private Point pntStart;
        /// <summary>
        /// 初始GrpInvoiceModif坐标点
        /// </summary>
        private Point pntGrpInvoiceModif;
        /// <summary>
        /// 初始GrpInvoice坐标点
        /// </summary>
        private Point grpInvoice;
        /// <summary>
        /// Set once in the constructor to PageHeight after any 130-pixel reduction. A 30/40 item
        /// type keeps the designer height, and any other type gets that height minus 130.
        /// </summary>
        private int splitDistance;
        /// <summary>
        /// Height of pnlMain captured in the constructor after the optional 130-pixel reduction.
        /// </summary>
        private int tempheight;
        private string m_strResultMsg;
        private int iClosedType;
        private bool bIsFromPackage;
        private bool IsHaveChassis;
        private bool iChanged;
        #endregion

        #region controls
        private System.ComponentModel.IContainer components;
        private Panel pnlMain;
        private Label lblHead1;
        private Label lblHead2;
        private Label lblHead3;
        private Label lblHead4;
        private Label lblHead5;
        private Label lblHead6;
        private Label lblHead7;
        private Label lblHead8;
        private Label lblHead9;
        private Label lblHead10;
        private Label lblHead11;
        private GroupBox grpModifyContent;
        private FlowLayoutPanel flpModifyItems;
        private GroupBox grpMain;
        private Panel pnlMainBody;
        private Panel pnlMainAudit;
        private TextBox txtMainAuditMan;
        private Label lblMainAuditMan;
        private Label lblMainAuditReason;
        private RichTextBox rtbMainAuditReason;
        private TextBox txtMainAuditTime;
        private Label lblMainAuditTime;
        private Button btnMainAgree;
        private Button btnMainReject;
        private GroupBox GrpInvoiceModif;
        private Panel pnlInvoiceModifBody;
        private RichTextBox rtbInvoiceModifReason;
        private Panel pnlInvoiceModifAudit;
        private Button btnInvoiceModifAgree;
        private TextBox txtInvoiceModifAuditMan;
        private Button btnInvoiceModifReject;
        private Label lblInvoiceModifAuditMan;
        private TextBox txtInvoiceModifAuditTime;
        private Label lblInvoiceModifAuditTime;
        private TextBox txtInvoiceModifResult;
        private Label lblInvoiceModifResult;
        private PictureBox picInvoiceModifPass;
        private PictureBox picInvoiceModifFail;
        private Label lblInfo1;
        private Label lblInfo2;
        private Label lblInfo3;
        private Label lblInfo4;
        private Label lblInfo5;
        private Label lblInfo6;
        private Label lblInfo7;
        private Label lblInfo8;
        private Label lblInfo9;
        private Label lblInfo10;
        private Label lblInfo11;
        private Label lblInfo12;
        private Label lblInfo13;
        private Label lblInfo14;
        private TextBox txtApplyMan;
        private Label lblApplyMan;
        private TextBox txtApplyTime;
        private Label lblApplyTime;
        private TextBox txtApplyReason;
        private Label lblApplyReason;
        private TextBox txtModifyItem;
        private Label lblLine1;
        private Label lblLine2;
        private Label lblLine3;
        private Label lblLine4;
        private Label lblLine5;
        private Label lblLine6;
        private Label lblLine7;
        private Label lblLine8;
        private Panel pnlApplyInfo;
        private GroupBox grpApply;
        private GroupBox grpRemark;
        private TSPicture picStatePass;
        private TSPicture picStateFail;
        private Panel pnlRemark;
        private GroupBox GrpInvoice;
        private Panel pnlInvoiceBody;
        private TextBox txtInvoiceAuditMan;
        private Label lblInvoiceAuditMan;
        private TextBox txtInvoiceAuditTime;
        private Label lblInvoiceAuditTime;
        private RichTextBox rtbInvoiceReason;
        private Panel pnlInvoiceAudit;
        private PictureBox picInvoiceState;
        private Button btnInvoiceAgree;
        private Button btnInvoiceReject;
        private TextBox txtInvoiceResult;
        private Label lblInvoiceResult;
        private TextBox txtInvoiceRemark;
        private Label lblInvoiceRemark;
        private Splitter splitter1;
        private Splitter splitter2;
        private Splitter splitter3;
        private Splitter splitter4;
        #endregion

        #region EventMethods
        /// <summary>
        /// 改单处理完毕事件
        /// </summary>
        public event EventHandler ModifyBillFinish {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add {
                // Lock-free subscribe: take a snapshot of the current delegate, build a new
                // combined delegate, and swap it in only if the field still holds the snapshot. If
                // another thread changed it in between, CompareExchange returns a different value
                // and the loop retries with the fresh one.
                EventHandler saved, orig, newv;
                do {
                    saved = m_lCalculateFinished;
                    orig = saved;
                    newv = (EventHandler)Delegate.Combine(orig, value);
                    saved = System.Threading.Interlocked.CompareExchange(ref m_lCalculateFinished, newv, orig);
                }
                while (saved != orig);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove {
                // Same retry pattern as add, using Delegate.Remove. Removing a handler that was
                // never added leaves the combined delegate equal in content, and the swap still
                // succeeds.
                EventHandler saved, orig, newv;
                do {
                    saved = m_lCalculateFinished;
                    orig = saved;
                    newv = (EventHandler)Delegate.Remove(orig, value);
                    saved = System.Threading.Interlocked.CompareExchange(ref m_lCalculateFinished, newv, orig);
                }
                while (saved != orig);
            }
        }
        #endregion

        #region costructor

        /// <summary>
        /// Order matters here: InitControls runs between SuspendLayout and ResumeLayout so layout
        /// is computed once, and the IDs are stored before LoadModifyBillInfo, InitButtonStatus and
        /// LoadModifyRemark run. For example, with item type 10 and a pnlMain 600 pixels high,
        /// tempValue is 130, pnlMain becomes 470, and grpMain, GrpInvoiceModif and GrpInvoice each
        /// move up 130 pixels. pntStart, pntGrpInvoiceModif and grpInvoice record the positions
        /// after that move, not the designer positions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModifyApplyBill(long lInvoiceDetailID, long lModifyBillHeaderID, int iItemType) {
            int tempValue;
            this.InitializeComponent();
            m_strResultMsg = "";
            this.SuspendLayout();
            this.InitControls();
            this.ResumeLayout();

            iModifyBillHeaderID = lModifyBillHeaderID;
            iInvoiceDetailID = lInvoiceDetailID;
            this.iClosedType = iItemType;
            this.AutoScroll = true;
            this.BackColor = Color.White;

            tempValue = 0;
            // Only types 30 and 40 keep the apply-info panel and call InitTabTitleStatus. Every
            // other type hides pnlApplyInfo and reclaims its 130 pixels of height.
            if (iClosedType == 30 || iClosedType == 40) {
                this.InitTabTitleStatus();
            } else {
                this.pnlApplyInfo.Visible = false;
                tempValue = 130;
            }

            this.grpModifyContent.Height = this.grpModifyContent.Height - tempValue;
            this.pnlMain.Height = this.pnlMain.Height - tempValue;
            this.PageHeight = this.PageHeight - tempValue;
            tempheight = this.pnlMain.Height;
            splitDistance = this.PageHeight;

            this.grpMain.Location = new Point(this.grpMain.Location.X, this.grpMain.Location.Y - tempValue);
            GrpInvoiceModif.Location = new Point(GrpInvoiceModif.Location.X, GrpInvoiceModif.Location.Y - tempValue);
            this.GrpInvoice.Location = new Point(this.GrpInvoice.Location.X, this.GrpInvoice.Location.Y - tempValue);
            pntStart = grpMain.Location;
            pntGrpInvoiceModif = GrpInvoiceModif.Location;
            grpInvoice = GrpInvoice.Location;

            this.LoadModifyBillInfo();
            this.InitButtonStatus();
            this.LoadModifyRemark();

            // Each call adds another Paint subscription, so a label passed more than once runs
            // DrawLabelBottomLine once per subscription on every repaint.
            this.DrawLineOnLabel(this.lblInfo3);
            this.DrawLineOnLabel(this.lblHead3);
            this.DrawLineOnLabel(this.lblInfo13);
            this.DrawLineOnLabel(this.lblHead5);
            this.DrawLineOnLabel(this.lblInfo11);
            this.DrawLineOnLabel(this.lblHead2);
            this.DrawLineOnLabel(this.lblInfo6);
            this.DrawLineOnLabel(this.lblInfo14);
            this.DrawLineOnLabel(this.lblHead8);
            this.DrawLineOnLabel(this.lblHead10);
            this.DrawLineOnLabel(this.lblInfo1);
            this.DrawLineOnLabel(this.lblInfo5);
            this.DrawLineOnLabel(this.lblHead7);
            this.DrawLineOnLabel(this.lblLine2);
            this.DrawLineOnLabel(this.lblLine4);
            this.DrawLineOnLabel(this.lblInfo3);
            this.DrawLineOnLabel(this.lblInfo3);
            this.DrawLineOnLabel(this.lblLine8);
        }

        /// <summary>
        /// Attaches DrawLabelBottomLine to the label's Paint event so the line is redrawn whenever
        /// the label repaints, not drawn once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawLineOnLabel(Label lbl) {
            lbl.Paint += new PaintEventHandler(this.DrawLabelBottomLine);
        }

        /// <summary>
        /// Draws a horizontal line in StyleManager.LineColor along the label's last pixel row. A
        /// label 20 pixels high and 80 wide gets a line from (0,19) to (80,19). Any exception
        /// during painting goes to NotHandlerException instead of escaping the paint event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawLabelBottomLine(object sender, PaintEventArgs e) {
            try {
                Label lbl = sender as Label;
                e.Graphics.DrawLine(new Pen(StyleManager.LineColor), new Point(0, lbl.Height - 1), new Point(lbl.Width, lbl.Height - 1));
            } catch (Exception err) {
                NotHandlerException(err);
            }
        }

        #endregion

        #region Overrided Methods

        /// <summary>
        /// Runs the base style update first, then replaces the White background set in the
        /// constructor with the current page background colour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void TSStyleChanged() {
            Color bklColor;
            base.TSStyleChanged();
            bklColor = StyleManager.PageBackColor;
            this.BackColor = bklColor;
        }

        /// <summary>
        /// After the base preparation, raises the UIReady notification through base.OnUIReady with
        /// a fresh UIReadyEventArgs each time the page is about to be shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void PreShowPage() {
            UIReadyEventArgs oEvent;
            base.PreShowPage();
            oEvent = new UIReadyEventArgs();
            base.OnUIReady(oEvent);
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Stock approval. NeedCalculateMaterial decides whether recalculation applies, and the
        /// ModifyApplyBill setting, read into bAudit starting from 0, decides how. A value of 0
        /// makes the prompt mention automatic recalculation and runs CalculateMaterial. Any other
        /// value only changes the prompt wording and skips the calculation. The command is disabled
        /// before the Yes/No prompt, and answering No returns without saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnStockAgree_Click(object sender, EventArgs e) {
            long bAudit;
            string strCalcute;
            string strASKCalculateMaterial;
            string strResultMsg;
            try {
                bool bCalculate = this.NeedCalculateMaterial(ModifyAuditType.Stock);
                bAudit = 0;
                Settings.GetConfigValue("ModifyApplyBill", ref bAudit);
                if (bAudit == 0) {
                    strASKCalculateMaterial = "，并重新算料？(系统选项设定:改单审批时自动重新算料)";
                } else {
                    strASKCalculateMaterial = "，不重新算料？(系统选项设定:订单审批时提示但不重新算料)";
                }
                DisableUICommand("D10099_StockApprove");
                if (DialogResult.Yes !=
                    Msgbox.ShowYesNo("是否确认同意改单" + (bCalculate ? strASKCalculateMaterial : "？"))) {
                    return;
                }
                strResultMsg = "审批操作成功！";
                // The recalculation runs before SaveAuditResult, so a non-empty return from
                // CalculateMaterial is shown as the failure reason and the approval is not saved.
                if (bCalculate && bAudit == 0) {
                    strCalcute = this.CalculateMaterial(iInvoiceDetailID);
                    if (strCalcute != "" && !string.Equals(strCalcute, "")) {
                        Msgbox.Show("算料失败！失败原因：" + strCalcute + "。");
                        return;
                    }
                }
                // Stage code 0 marks the stock stage, and true records approval. Button states are
                // refreshed before the bill info is reloaded.
                this.SaveAuditResult(0, true);
                this.InitButtonStatus();
                this.LoadModifyBillInfo();
                // The success message names the recalculation only when it actually ran, that is,
                // when recalculation applied and bAudit was 0.
                if (bCalculate && bAudit == 0) {
                    strResultMsg = "审批并成功算料！";
                }
                Msgbox.Show(strResultMsg);
            }
            catch (Exception ex)
            {
                NotHandlerException(ex);
            }
        }

        /// <summary>
        /// Stock rejection skips confirmation and calculation entirely: it disables the command,
        /// saves stage 0 as rejected, refreshes the buttons, and shows the message before reloading
        /// the bill info.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnStockReject_Click(object sender, EventArgs e) {
            try {
                DisableUICommand("D10099_StockApprove");
                this.SaveAuditResult(0, false);
                this.InitButtonStatus();
                Msgbox.Show("审批操作成功！");
                this.LoadModifyBillInfo();
            }
            catch (Exception ex)
            {
                NotHandlerException(ex);
            }
        }

        /// <summary>
        /// Production approval follows the same steps as stock approval: setting lookup, command
        /// disable, confirmation, optional CalculateMaterial before saving. The differences are the
        /// ModifyAuditType.Produce check, the D10099_ProduceApprove command and stage code 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnProduceAgree_Click(object sender, EventArgs e) {
            long bAudit;
            string strCalcute;
            string strASKCalculateMaterial;
            string strResultMsg;
            try {
                bool bCalculate = this.NeedCalculateMaterial(ModifyAuditType.Produce);
                bAudit = 0;
                Settings.GetConfigValue("ModifyApplyBill", ref bAudit);
                if (bAudit == 0) {
                    strASKCalculateMaterial = "，并重新算料？(系统选项设定:改单审批时自动重新算料)";
                } else {
                    strASKCalculateMaterial = "，不重新算料？(系统选项设定:订单审批时提示但不重新算料)";
                }
                DisableUICommand("D10099_ProduceApprove");
                if (DialogResult.Yes !=
                    Msgbox.ShowYesNo("是否确认同意改单" + (bCalculate ? strASKCalculateMaterial : "？"))) {
                    return;
                }
                strResultMsg = "审批操作成功！";
                // With bAudit 0 and recalculation needed, a non-empty CalculateMaterial result
                // aborts before SaveAuditResult, leaving the production stage unsaved.
                if (bCalculate && bAudit == 0) {
                    strCalcute = this.CalculateMaterial(iInvoiceDetailID);
                    if (strCalcute != "" && !string.Equals(strCalcute, "")) {
                        Msgbox.Show("算料失败！失败原因：" + strCalcute + "。");
                        return;
                    }
                }
                this.SaveAuditResult(1, true);
                this.InitButtonStatus();
                this.LoadModifyBillInfo();
                if (bCalculate && bAudit == 0) {
                    strResultMsg = "审批并成功算料！";
                }
                Msgbox.Show(strResultMsg);
            }
            catch (Exception ex)
            {
                NotHandlerException(ex);
            }
        }

        /// <summary>
        /// Production rejection saves stage code 1 as false with no prompt, then refreshes buttons,
        /// shows the message and reloads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnProduceReject_Click(object sender, EventArgs e) {
            try {
                DisableUICommand("D10099_ProduceApprove");
                this.SaveAuditResult(1, false);
                this.InitButtonStatus();
                Msgbox.Show("审批操作成功！");
                this.LoadModifyBillInfo();
            }
            catch (Exception ex)
            {
                NotHandlerException(ex);
            }
        }

        /// <summary>
        /// Finance approval adds two steps to the stock and production flow. CheckFinanceAudit must
        /// pass before the user is asked anything, and recalculation depends on the assessment head
        /// rows for the detail. After saving stage code 2 it also calls NotifyDataChanged, which
        /// neither of the other agree handlers does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnFinanceAgree_Click(object sender, EventArgs e) {
            long bAudit;
            string strCalcute;
            string strASKCalculateMaterial;
            string strResultMsg;
            DataView dv;
            try {
                bool bCalculate = this.NeedCalculateMaterial(ModifyAuditType.Finance);
                bAudit = 0;
                Settings.GetConfigValue("ModifyApplyBill", ref bAudit);
                if (bAudit == 0) {
                    strASKCalculateMaterial = "，并重新算料？(系统选项设定:改单审批时自动重新算料)";
                } else {
                    strASKCalculateMaterial = "，不重新算料？(系统选项设定:订单审批时提示但不重新算料)";
                }
                DisableUICommand("D10099_FinanceApprove");
                // A false result from CheckFinanceAudit ends the handler after the command has
                // been disabled and before any prompt or save.
                if (!this.CheckFinanceAudit()) {
                    return;
                }
                if (DialogResult.Yes !=
                    Msgbox.ShowYesNo("是否确认同意改单" + (bCalculate ? strASKCalculateMaterial : "？"))) {
                    return;
                }
                strResultMsg = "审批操作成功！";
                if (bCalculate && bAudit == 0) {
                    // When GetAccessmentHead returns no rows, CalculateMaterial is not called and
                    // the handler goes on to save the approval.
                    dv = this.GetAccessmentHead(iInvoiceDetailID);
                    if (dv.Count > 0) {
                        if (dv[0]["IsCalculateMeterial"] != DBNull.Value) {
                            Convert.ToInt32(dv[0]["IsCalculateMeterial"]);
                        }
                        // A non-empty result is shown as the failure reason and returns before
                        // SaveAuditResult, so the finance stage stays unsaved.
                        strCalcute = this.CalculateMaterial(iInvoiceDetailID);
                        if (strCalcute != "" && !string.Equals(strCalcute, "")) {
                            Msgbox.Show("算料失败！失败原因：" + strCalcute + "。");
                            return;
                        }
                    }
                }
                // Stage code 2 with true records finance approval. NotifyDataChanged is raised
                // after the button refresh and before the bill info is reloaded.
                this.SaveAuditResult(2, true);
                this.InitButtonStatus();
                base.NotifyDataChanged();
                this.LoadModifyBillInfo();
                if (bCalculate && bAudit == 0) {
                    strResultMsg = "审批并成功算料！";
                }
                Msgbox.Show(strResultMsg);
            }
            catch (Exception ex)
            {
                NotHandlerException(ex);
            }
        }

        /// <summary>
        /// Finance rejection mirrors the other rejections: it disables D10099_FinanceApprove, saves
        /// stage 2 as false without any prompt or CheckFinanceAudit gate, then refreshes, reports
        /// and reloads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnFinanceReject_Click(object sender, EventArgs e) {
            try {
                DisableUICommand("D10099_FinanceApprove");
                this.SaveAuditResult(2, false);
                this.InitButtonStatus();
                Msgbox.Show("审批操作成功！");
                this.LoadModifyBillInfo();
            }
            catch (Exception ex)
            {
                NotHandlerException(ex);
            }
        }
        #endregion

    }
}
