/*
 * A warning dialog that shows a message beside the system exclamation icon, widens itself to fit
 * long text, and offers a checkbox next to a single confirm button. Confirming sends the login
 * name, the dialog's identifying name and the checkbox state as a one-row table to a remote call,
 * then closes. The button is re-anchored to the right edge whenever the bottom panel is resized.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;

using ZalveZa.Helper;
using ZalveZa.AppConfig;
using ZalveZa.Data;
namespace ZalveZa.PageCommon.PageCommonHelper
{
    public class TSMessageBox : Form
    {
        public TSMessageBox(string strText, string strMessageBoxOjbectName)
        {
            this.InitializeComponent();

            this.messageBoxOjbectName = strMessageBoxOjbectName;

            // The handler is attached after layout is built, so it runs on later resizes,
            // including the widening below, because the docked panel stretches with the form.
            this.pnlBottom.ClientSizeChanged += this.pnlBottom_ClientSizeChanged;

            this.Text = "";

            this.lblMessage.Text = strText;

            // The label auto-sizes, so its width is already measured from the new text here; for a
            // 300-pixel label the form becomes 250 + 300 - 170 = 380 wide, while labels narrower
            // than 170 keep the default width.
            if (this.lblMessage.Width >= priMinLblWidth)
            {
                this.Width = this.priFormWidth + this.lblMessage.Width - priMinLblWidth;
            }

            pnlIcon.Paint += this.pnlIcon_Paint;
        }

        private int priMinLblWidth = 170, priFormWidth = 250;

        private string messageBoxOjbectName;

        private System.ComponentModel.IContainer components = null;

        private void btnYes_Click(object sender, EventArgs e)
        {
            try
            {
                System.Data.DataTable dtIn = new System.Data.DataTable("IN");

                int iDBReturn;
                CYSAREX.Data.Contants.enDataProxyError edpeRutemType;

                string strFunctionAll;

                int iProcess;
                System.Data.DataView dvReturn;
                System.Data.DataSet dsReturn;

                dtIn.Columns.Add("LoginName", typeof(string));
                dtIn.Columns.Add("MessageBoxOjbectName", typeof(string));
                dtIn.Columns.Add("UnPromptNextTime", typeof(bool));

                DataRow dtrIn = dtIn.NewRow();
                dtrIn["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                dtrIn["MessageBoxOjbectName"] = this.messageBoxOjbectName.ToString();
                dtrIn["UnPromptNextTime"] = this.chbUnPrompt.Checked;
                dtIn.Rows.Add(dtrIn);
                // Accepting changes marks the row Unchanged before the table is sent.
                dtIn.AcceptChanges();
                // The ref arguments must be definitely assigned before the call, hence these
                // initial values.
                iDBReturn = 0;
                edpeRutemType = enDataProxyError.None;
                strFunctionAll = "";
                iProcess = 0;
                dvReturn = null;
                dsReturn = null;

                ZalveZa.Data.WSSynCaller.Execute(1011500, dtIn, "", ref dvReturn, ref dsReturn, ref iDBReturn, ref edpeRutemType,
                      ref strFunctionAll, ref iProcess);

                WinFunction.ParseDBReturn(iDBReturn, edpeRutemType, strFunctionAll);

                // Close is reached only if the call and the result parsing do not throw; otherwise
                // the error is handled and the dialog stays open.
                this.Close();
            }
            catch (Exception or)
            {
                WinFunction.DealWithError(or);
            }
        }
        private void InitializeComponent()
        {
            int pnlIconPosh, pnlIconPosv;
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnYes = new System.Windows.Forms.Button();
            this.chbUnPrompt = new System.Windows.Forms.CheckBox();
            this.pnlIcon = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();

            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();

            //
            // pnlBottom
            //
            this.pnlBottom.Controls.Add(this.btnYes);
            this.pnlBottom.Controls.Add(this.chbUnPrompt);
            //显示在最底部
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 63);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(242, 31);
            this.pnlBottom.TabIndex = 1;

            //
            // btnYes
            //
            this.btnYes.Location = new System.Drawing.Point(159, 5);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(71, 23);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += this.btnYes_Click;

            //
            // chbUnPrompt
            //
            this.chbUnPrompt.AutoSize = true;
            this.chbUnPrompt.Location = new System.Drawing.Point(3, 12);
            this.chbUnPrompt.Name = "chbUnPrompt";
            this.chbUnPrompt.Size = new System.Drawing.Size(144, 16);
            this.chbUnPrompt.TabIndex = 0;
            this.chbUnPrompt.Text = "";
            this.chbUnPrompt.UseVisualStyleBackColor = true;

            //
            // pnlIcon
            //
            pnlIconPosh = 12;
            pnlIconPosv = 12;
            this.pnlIcon.Location = new System.Drawing.Point(pnlIconPosh, pnlIconPosv);
            this.pnlIcon.Name = "pnlIcon";
            this.pnlIcon.Size = new System.Drawing.Size(32, 32);
            this.pnlIcon.TabIndex = 2;

            //
            // lblMessage
            //
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(57, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(53, 12);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = "";

            //
            // TSMessageBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(242, 94);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pnlIcon);
            this.Controls.Add(this.pnlBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TSMessageBox";
            this.ShowIcon = false;
            //设置窗体位置
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private Panel pnlIcon;
        private Panel pnlBottom;
        private CheckBox chbUnPrompt;
        private Button btnYes;
        private Label lblMessage;
        /// <summary>
        /// This offset from the panel's right edge covers the 71-pixel button plus an 11-pixel
        /// margin.
        /// </summary>
        private int priBtnYesWidth = 82;

        /// <summary>
        /// 按钮在pnlBottom的位置
        /// </summary>
        private int priButYesPosy = 5;

        #region "Form Methods"
        /// <summary>
        /// 设定窗体外观
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        private void pnlBottom_ClientSizeChanged(object sender, EventArgs e)
        {
            try
            {
                // For a 380-pixel panel the button sits at x = 380 - 82 = 298.
                this.btnYes.Location = new Point(this.pnlBottom.Width - priBtnYesWidth, priButYesPosy);

            }
            catch (Exception or)
            {
                WinFunction.DealWithError(or);
            }
        }
        private void pnlIcon_Paint(object sender, PaintEventArgs e)
        {
            // The icon fills the whole 32 by 32 panel from its origin.
            e.Graphics.DrawIcon(SystemIcons.Exclamation, new Rectangle(new Point(0, 0), new Size(32, 32)));
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }



        #endregion
    }
}
