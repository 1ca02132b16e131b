namespace ZalveZa.PageCommon
{
    partial class frmBuyPrompt
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuyPrompt));
            this.lbllinkBuyURL = new System.Windows.Forms.LinkLabel();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lbllinkTryURL = new System.Windows.Forms.LinkLabel();
            this.lbllinkClose = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lbllinkBuyURL
            // 
            this.lbllinkBuyURL.AutoSize = true;
            this.lbllinkBuyURL.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lbllinkBuyURL.Location = new System.Drawing.Point(37, 58);
            this.lbllinkBuyURL.Name = "lbllinkBuyURL";
            this.lbllinkBuyURL.Size = new System.Drawing.Size(127, 16);
            this.lbllinkBuyURL.TabIndex = 0;
            this.lbllinkBuyURL.TabStop = true;
            this.lbllinkBuyURL.Text = "";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.Location = new System.Drawing.Point(37, 30);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(386, 16);
            this.lblMsg.TabIndex = 1;
            this.lblMsg.Text = "";
            // 
            // lbllinkTryURL
            // 
            this.lbllinkTryURL.AutoSize = true;
            this.lbllinkTryURL.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lbllinkTryURL.Location = new System.Drawing.Point(196, 59);
            this.lbllinkTryURL.Name = "lbllinkTryURL";
            this.lbllinkTryURL.Size = new System.Drawing.Size(127, 16);
            this.lbllinkTryURL.TabIndex = 0;
            this.lbllinkTryURL.TabStop = true;
            this.lbllinkTryURL.Text = "";
            this.lbllinkTryURL.Visible = false;
            this.lbllinkTryURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbllinkTryURL_LinkClicked);
            // 
            // lbllinkClose
            // 
            this.lbllinkClose.AutoSize = true;
            this.lbllinkClose.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lbllinkClose.LinkColor = System.Drawing.Color.RoyalBlue;
            this.lbllinkClose.Location = new System.Drawing.Point(194, 79);
            this.lbllinkClose.Name = "lbllinkClose";
            this.lbllinkClose.Size = new System.Drawing.Size(161, 16);
            this.lbllinkClose.TabIndex = 0;
            this.lbllinkClose.TabStop = true;
            this.lbllinkClose.Text = "";
            this.lbllinkClose.Visible = false;
            this.lbllinkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbllinkClose_LinkClicked);
            // 
            // frmBuyPrompt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 98);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lbllinkClose);
            this.Controls.Add(this.lbllinkTryURL);
            this.Controls.Add(this.lbllinkBuyURL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBuyPrompt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.LinkLabel lbllinkBuyURL;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.LinkLabel lbllinkTryURL;
        private System.Windows.Forms.LinkLabel lbllinkClose;
    }
}
