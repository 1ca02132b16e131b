namespace ZENROVIOWin.Register
{
    partial class frmSelectRegister
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectRegister));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnApplyTry = new System.Windows.Forms.Button();
            this.pnlMin = new System.Windows.Forms.Panel();
            this.pnlClose = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gbxTry = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbxReg = new System.Windows.Forms.GroupBox();
            this.btnEnterCode = new System.Windows.Forms.Button();
            this.gbxSoftDog = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnTryLogin = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.gbxTry.SuspendLayout();
            this.gbxReg.SuspendLayout();
            this.gbxSoftDog.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = true;
            this.pnlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlMain.BackgroundImage = global::ZENROVIOWin.Properties.Resources.RegisterBackground;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.gbxSoftDog);
            this.pnlMain.Controls.Add(this.gbxReg);
            this.pnlMain.Controls.Add(this.gbxTry);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.pnlMin);
            this.pnlMain.Controls.Add(this.pnlClose);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(598, 314);
            this.pnlMain.TabIndex = 0;
            // 
            // btnApplyTry
            // 
            this.btnApplyTry.BackgroundImage = global::ZENROVIOWin.Properties.Resources.ButtonBackground;
            this.btnApplyTry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApplyTry.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnApplyTry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyTry.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnApplyTry.ForeColor = System.Drawing.Color.White;
            this.btnApplyTry.Location = new System.Drawing.Point(6, 20);
            this.btnApplyTry.Name = "btnApplyTry";
            this.btnApplyTry.Size = new System.Drawing.Size(118, 27);
            this.btnApplyTry.TabIndex = 52;
            this.btnApplyTry.Text = "";
            this.btnApplyTry.UseVisualStyleBackColor = true;
            this.btnApplyTry.Click += new System.EventHandler(this.btnApplyTry_Click);
            // 
            // pnlMin
            // 
            this.pnlMin.BackgroundImage = global::ZENROVIOWin.Properties.Resources.ButtonBackground;
            this.pnlMin.Location = new System.Drawing.Point(528, -1);
            this.pnlMin.Name = "pnlMin";
            this.pnlMin.Size = new System.Drawing.Size(25, 26);
            this.pnlMin.TabIndex = 20;
            // 
            // pnlClose
            // 
            this.pnlClose.BackgroundImage = global::ZENROVIOWin.Properties.Resources.CloseButton;
            this.pnlClose.Location = new System.Drawing.Point(559, -1);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(25, 26);
            this.pnlClose.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("黑体", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(199, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(206, 56);
            this.label1.TabIndex = 54;
            this.label1.Text = "";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(133, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(423, 34);
            this.label2.TabIndex = 0;
            this.label2.Text = "";
            // 
            // gbxTry
            // 
            this.gbxTry.BackColor = System.Drawing.Color.Transparent;
            this.gbxTry.Controls.Add(this.label2);
            this.gbxTry.Controls.Add(this.btnApplyTry);
            this.gbxTry.Location = new System.Drawing.Point(12, 113);
            this.gbxTry.Name = "gbxTry";
            this.gbxTry.Size = new System.Drawing.Size(573, 63);
            this.gbxTry.TabIndex = 55;
            this.gbxTry.TabStop = false;
            this.gbxTry.Text = "";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(130, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(426, 34);
            this.label3.TabIndex = 0;
            this.label3.Text = "";
            // 
            // gbxReg
            // 
            this.gbxReg.BackColor = System.Drawing.Color.Transparent;
            this.gbxReg.Controls.Add(this.label3);
            this.gbxReg.Controls.Add(this.btnEnterCode);
            this.gbxReg.Location = new System.Drawing.Point(12, 249);
            this.gbxReg.Name = "gbxReg";
            this.gbxReg.Size = new System.Drawing.Size(573, 63);
            this.gbxReg.TabIndex = 56;
            this.gbxReg.TabStop = false;
            this.gbxReg.Text = "";
            this.gbxReg.Visible = false;
            // 
            // btnEnterCode
            // 
            this.btnEnterCode.BackgroundImage = global::ZENROVIOWin.Properties.Resources.ButtonBackground;
            this.btnEnterCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnterCode.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnEnterCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnterCode.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEnterCode.ForeColor = System.Drawing.Color.White;
            this.btnEnterCode.Location = new System.Drawing.Point(6, 20);
            this.btnEnterCode.Name = "btnEnterCode";
            this.btnEnterCode.Size = new System.Drawing.Size(118, 27);
            this.btnEnterCode.TabIndex = 52;
            this.btnEnterCode.Text = "";
            this.btnEnterCode.UseVisualStyleBackColor = true;
            this.btnEnterCode.Click += new System.EventHandler(this.btnEnterCode_Click);
            // 
            // gbxSoftDog
            // 
            this.gbxSoftDog.BackColor = System.Drawing.Color.Transparent;
            this.gbxSoftDog.Controls.Add(this.label4);
            this.gbxSoftDog.Controls.Add(this.btnTryLogin);
            this.gbxSoftDog.Location = new System.Drawing.Point(12, 181);
            this.gbxSoftDog.Name = "gbxSoftDog";
            this.gbxSoftDog.Size = new System.Drawing.Size(573, 63);
            this.gbxSoftDog.TabIndex = 57;
            this.gbxSoftDog.TabStop = false;
            this.gbxSoftDog.Text = "";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(130, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(426, 34);
            this.label4.TabIndex = 0;
            this.label4.Text = "";
            // 
            // btnTryLogin
            // 
            this.btnTryLogin.BackgroundImage = global::ZENROVIOWin.Properties.Resources.ButtonBackground;
            this.btnTryLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTryLogin.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnTryLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTryLogin.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTryLogin.ForeColor = System.Drawing.Color.White;
            this.btnTryLogin.Location = new System.Drawing.Point(6, 20);
            this.btnTryLogin.Name = "btnTryLogin";
            this.btnTryLogin.Size = new System.Drawing.Size(118, 27);
            this.btnTryLogin.TabIndex = 52;
            this.btnTryLogin.Text = "";
            this.btnTryLogin.UseVisualStyleBackColor = true;
            this.btnTryLogin.Click += new System.EventHandler(this.btnTryLogin_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("新宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.Location = new System.Drawing.Point(11, 86);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(576, 24);
            this.lblMsg.TabIndex = 53;
            this.lblMsg.Text = "";
            // 
            // frmSelectRegister
            // 
            this.AcceptButton = this.btnApplyTry;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(598, 314);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectRegister";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmSelectRegister";
            this.pnlMain.ResumeLayout(false);
            this.gbxTry.ResumeLayout(false);
            this.gbxReg.ResumeLayout(false);
            this.gbxSoftDog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlClose;
        private System.Windows.Forms.Button btnApplyTry;
        private System.Windows.Forms.Panel pnlMin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbxTry;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbxReg;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnEnterCode;
        private System.Windows.Forms.GroupBox gbxSoftDog;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnTryLogin;
        private System.Windows.Forms.Label lblMsg;

    }
}
