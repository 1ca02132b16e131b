/*
 * Shows a borderless, centered window that animates a message while work runs: once the form
 * loads, a timer rewrites the label on each tick with a marker moving through eight dots. Errors
 * in either handler go to a shared error routine.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIBase
{
    public partial class frmProcess : Form
    {
        private int count;
        private string message;
        private IContainer components;
        private Label lblInfo;
        private Timer timer;
        private GroupBox groupBox1;

        public frmProcess(string strMsg)
        {
            q.bc.lke();
            vn(this);
            InitializeComponent();
            Icon = ZalveZa.Styles.Sheet.AppIcon;
            // Kept so every tick can rebuild the label from the same base text.
            message = strMsg;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                count++;
                // The count cycles 0 to 8 and the two dot runs always total eight; at count 3 the
                // text reads "msg ...。.....".
                if (count > 8)
                {
                    count = 0;
                }

                lblInfo.Text = string.Concat(new string[]
                {
                    message,
                    " ",
                    "".PadLeft(count, '.'),
                    "。",
                    "".PadLeft(8 - count, '.')
                });
                // Repaints at once instead of waiting for a queued paint message.
                Update();
                TopLevel = true;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void frmProcess_Load(object sender, EventArgs e)
        {
            try
            {
                // The timer only starts at load, and with no interval set it ticks every 100 ms.
                timer.Enabled = true;
                Update();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblInfo = new Label();
            timer = new Timer(components);
            groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();
            SuspendLayout();

            lblInfo.AutoSize = true;
            lblInfo.Font = new Font("SimSun", 10f, FontStyle.Regular, GraphicsUnit.Point, 134);
            lblInfo.Location = new Point(58, 22);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(161, 14);
            lblInfo.TabIndex = 0;
            lblInfo.Text = "";

            timer.Tick += timer_Tick;

            groupBox1.Controls.Add(lblInfo);
            groupBox1.Location = new Point(0, -6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(359, 53);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;

            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(359, 47);
            ControlBox = false;
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmProcess";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmProcess_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
