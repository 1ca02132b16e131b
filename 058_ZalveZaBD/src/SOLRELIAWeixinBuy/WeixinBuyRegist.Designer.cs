namespace ZalveZa.BD.SOLRELIAWeixinBuy
{
    partial class WeixinBuyRegist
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
            this.tscmButton1 = new ZalveZa.CM.Controls.TSCMButton();
            this.lblCouldBeNull4 = new System.Windows.Forms.Label();
            this.lblCouldBeNull5 = new System.Windows.Forms.Label();
            this.lblCouldBeNull12 = new System.Windows.Forms.Label();
            this.lblCouldBeNull1 = new System.Windows.Forms.Label();
            this.textContacts = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textPhone = new System.Windows.Forms.TextBox();
            this.textZipCode = new System.Windows.Forms.TextBox();
            this.textAddress = new System.Windows.Forms.TextBox();
            this.textCompany = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnConfirm = new ZalveZa.CM.Controls.TSCMButton();
            this.lblMessage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tscmButton1
            // 
            this.tscmButton1.ButtonText = "";
            this.tscmButton1.Location = new System.Drawing.Point(357, 187);
            this.tscmButton1.Name = "tscmButton1";
            this.tscmButton1.Size = new System.Drawing.Size(61, 21);
            this.tscmButton1.TabIndex = 46;
            // 
            // lblCouldBeNull4
            // 
            this.lblCouldBeNull4.AutoSize = true;
            this.lblCouldBeNull4.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblCouldBeNull4.Location = new System.Drawing.Point(340, 163);
            this.lblCouldBeNull4.Name = "lblCouldBeNull4";
            this.lblCouldBeNull4.Size = new System.Drawing.Size(11, 12);
            this.lblCouldBeNull4.TabIndex = 45;
            this.lblCouldBeNull4.Text = "";
            // 
            // lblCouldBeNull5
            // 
            this.lblCouldBeNull5.AutoSize = true;
            this.lblCouldBeNull5.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblCouldBeNull5.Location = new System.Drawing.Point(340, 189);
            this.lblCouldBeNull5.Name = "lblCouldBeNull5";
            this.lblCouldBeNull5.Size = new System.Drawing.Size(11, 12);
            this.lblCouldBeNull5.TabIndex = 44;
            this.lblCouldBeNull5.Text = "";
            // 
            // lblCouldBeNull12
            // 
            this.lblCouldBeNull12.AutoSize = true;
            this.lblCouldBeNull12.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblCouldBeNull12.Location = new System.Drawing.Point(340, 110);
            this.lblCouldBeNull12.Name = "lblCouldBeNull12";
            this.lblCouldBeNull12.Size = new System.Drawing.Size(11, 12);
            this.lblCouldBeNull12.TabIndex = 42;
            this.lblCouldBeNull12.Text = "";
            // 
            // lblCouldBeNull1
            // 
            this.lblCouldBeNull1.AutoSize = true;
            this.lblCouldBeNull1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblCouldBeNull1.Location = new System.Drawing.Point(340, 83);
            this.lblCouldBeNull1.Name = "lblCouldBeNull1";
            this.lblCouldBeNull1.Size = new System.Drawing.Size(11, 12);
            this.lblCouldBeNull1.TabIndex = 41;
            this.lblCouldBeNull1.Text = "";
            // 
            // textContacts
            // 
            this.textContacts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textContacts.Location = new System.Drawing.Point(106, 161);
            this.textContacts.Name = "textContacts";
            this.textContacts.Size = new System.Drawing.Size(232, 21);
            this.textContacts.TabIndex = 40;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(42, 136);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 12);
            this.label10.TabIndex = 39;
            this.label10.Text = "";
            // 
            // textPhone
            // 
            this.textPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textPhone.Location = new System.Drawing.Point(106, 187);
            this.textPhone.Name = "textPhone";
            this.textPhone.Size = new System.Drawing.Size(232, 21);
            this.textPhone.TabIndex = 38;
            // 
            // textZipCode
            // 
            this.textZipCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textZipCode.Location = new System.Drawing.Point(106, 134);
            this.textZipCode.Name = "textZipCode";
            this.textZipCode.Size = new System.Drawing.Size(232, 21);
            this.textZipCode.TabIndex = 37;
            // 
            // textAddress
            // 
            this.textAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textAddress.Location = new System.Drawing.Point(106, 107);
            this.textAddress.Name = "textAddress";
            this.textAddress.Size = new System.Drawing.Size(232, 21);
            this.textAddress.TabIndex = 36;
            // 
            // textCompany
            // 
            this.textCompany.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textCompany.Location = new System.Drawing.Point(106, 80);
            this.textCompany.Name = "textCompany";
            this.textCompany.Size = new System.Drawing.Size(232, 21);
            this.textCompany.TabIndex = 35;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(42, 189);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 34;
            this.label5.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(42, 163);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 33;
            this.label4.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 32;
            this.label3.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(42, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 31;
            this.label2.Text = "";
            // 
            // btnConfirm
            // 
            this.btnConfirm.ButtonText = "";
            this.btnConfirm.Location = new System.Drawing.Point(106, 256);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(211, 26);
            this.btnConfirm.TabIndex = 47;
            this.btnConfirm.Click += new System.EventHandler(this.SubmitBuy);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("黑体", 12F);
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(114, 325);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(240, 32);
            this.lblMessage.TabIndex = 48;
            this.lblMessage.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("黑体", 12F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(77, 177, 226);
            this.label1.Location = new System.Drawing.Point(149, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 16);
            this.label1.TabIndex = 49;
            this.label1.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnConfirm);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.tscmButton1);
            this.panel1.Controls.Add(this.lblMessage);
            this.panel1.Controls.Add(this.lblCouldBeNull4);
            this.panel1.Controls.Add(this.textContacts);
            this.panel1.Controls.Add(this.lblCouldBeNull5);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCouldBeNull12);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblCouldBeNull1);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.textCompany);
            this.panel1.Controls.Add(this.textPhone);
            this.panel1.Controls.Add(this.textAddress);
            this.panel1.Controls.Add(this.textZipCode);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(467, 405);
            this.panel1.TabIndex = 50;
            // 
            // WeixinBuyRegist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "WeixinBuyRegist";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(473, 411);
            this.Load += new System.EventHandler(this.WeixinBuyRegist_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private ZalveZa.CM.Controls.TSCMButton tscmButton1;
        private System.Windows.Forms.Label lblCouldBeNull4;
        private System.Windows.Forms.Label lblCouldBeNull5;
        private System.Windows.Forms.Label lblCouldBeNull12;
        private System.Windows.Forms.Label lblCouldBeNull1;
        private System.Windows.Forms.TextBox textContacts;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textPhone;
        private System.Windows.Forms.TextBox textZipCode;
        private System.Windows.Forms.TextBox textAddress;
        private System.Windows.Forms.TextBox textCompany;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private ZalveZa.CM.Controls.TSCMButton btnConfirm;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
    }
}
