namespace ZalveZa.BD
{    
    partial class IMNCodePage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTV = new System.Windows.Forms.Panel();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.pnlSubPage = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.btnCloseMT = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbpOperate = new ZalveZa.Controls.TSButtonPanel();
            this.tvNCode = new System.Windows.Forms.TreeView();
            this.pnlTV.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.tsbpOperate.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTV
            // 
            this.pnlTV.Controls.Add(this.tvNCode);
            this.pnlTV.Controls.Add(this.pnlButton);
            this.pnlTV.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTV.Location = new System.Drawing.Point(0, 0);
            this.pnlTV.Name = "pnlTV";
            this.pnlTV.Size = new System.Drawing.Size(160, 443);
            this.pnlTV.TabIndex = 12;
            // 
            // pnlButton
            // 
            this.pnlButton.BackgroundImage = global::ZalveZa.Properties.Resources.pnlButtonNewBackgroundImage;
            this.pnlButton.Controls.Add(this.tsbpOperate);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(217, 80);
            this.pnlButton.TabIndex = 11;
            // 
            // pnlSubPage
            // 
            this.pnlSubPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSubPage.Location = new System.Drawing.Point(220, 0);
            this.pnlSubPage.Name = "pnlSubPage";
            this.pnlSubPage.Size = new System.Drawing.Size(430, 443);
            this.pnlSubPage.TabIndex = 11;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(217, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 443);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // btnCloseMT
            // 
            this.btnCloseMT.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseMT.ButtomText = "";
            this.btnCloseMT.ButtonStyle = 0;
            this.btnCloseMT.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCloseMT.DropDown = false;
            this.btnCloseMT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCloseMT.ItemCollection = null;
            this.btnCloseMT.Items = null;
            this.btnCloseMT.Location = new System.Drawing.Point(3, 3);
            this.btnCloseMT.MenuItems = null;
            this.btnCloseMT.Name = "btnClose";
            this.btnCloseMT.Size = new System.Drawing.Size(48, 58);
            this.btnCloseMT.TabIndex = 0;
            this.btnCloseMT.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCloseMT.UseVisualStyleBackColor = false;
            this.btnCloseMT.Click += new System.EventHandler(this.btnCloseMT_Click);
            // 
            // tsbpOperate
            // 
            this.tsbpOperate.BackColor = System.Drawing.Color.Transparent;
            this.tsbpOperate.Controls.Add(this.btnCloseMT);
            this.tsbpOperate.IsMouseEnter = false;
            this.tsbpOperate.Location = new System.Drawing.Point(0, 0);
            this.tsbpOperate.Name = "pnlOperate";
            this.tsbpOperate.PanelText = "";
            this.tsbpOperate.Size = new System.Drawing.Size(217, 80);
            this.tsbpOperate.TabIndex = 1;
            // 
            // tvNCode
            // 
            this.tvNCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvNCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvNCode.Location = new System.Drawing.Point(0, 80);
            this.tvNCode.Name = "tvNCode";
            this.tvNCode.Size = new System.Drawing.Size(217, 363);
            this.tvNCode.TabIndex = 2;
            // 
            // IMNCodePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSubPage);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlTV);
            this.Name = "IMNCodePage";
            this.Size = new System.Drawing.Size(650, 443);
            this.pnlTV.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.tsbpOperate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTV;
        protected System.Windows.Forms.Panel pnlSubPage;
        private System.Windows.Forms.Splitter splitter1;
        protected System.Windows.Forms.Panel pnlButton;
        protected System.Windows.Forms.TreeView tvNCode;
        private ZalveZa.Controls.TSButtonPanel tsbpOperate;
        private ZalveZa.Controls.TSImageButtonNew btnCloseMT;
    }
}
