namespace ZalveZa.BD
{
    public partial class ImageOutPage_d
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.tsImageName = new ZalveZa.Controls.TSEditor();
            this.gbImage = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.tsImageFile = new ZalveZa.Controls.TSEditor();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.pbImage = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.gbImage.SuspendLayout();
            this.SuspendLayout();
            //
            // tsImageName
            //
            this.tsImageName.Caption = "";
            this.tsImageName.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsImageName.Location = new System.Drawing.Point(16, 18);
            this.tsImageName.Name = "tsImageName";
            this.tsImageName.NCodeClassID = 0;
            this.tsImageName.PromptBizObjID = 0;
            this.tsImageName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.SimpleListPrompt;
            this.tsImageName.PromptReturnField = "NCodeName";
            this.tsImageName.ResetInputPromptDataNextTime = false;
            this.tsImageName.Size = new System.Drawing.Size(217, 23);
            this.tsImageName.TabIndex = 4;
            this.tsImageName.Text = "";
            this.tsImageName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Name;
            //
            // gbImage
            //
            this.gbImage.Controls.Add(this.btnClose);
            this.gbImage.Controls.Add(this.btnCancel);
            this.gbImage.Controls.Add(this.btnSure);
            this.gbImage.Controls.Add(this.tsImageFile);
            this.gbImage.Controls.Add(this.tsImageName);
            this.gbImage.Location = new System.Drawing.Point(20, 4);
            this.gbImage.Name = "gbImage";
            this.gbImage.Size = new System.Drawing.Size(282, 111);
            this.gbImage.TabIndex = 5;
            this.gbImage.TabStop = false;
            this.gbImage.Text = "";
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(212, 75);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(64, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(142, 75);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnSure
            //
            this.btnSure.Location = new System.Drawing.Point(68, 75);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(64, 23);
            this.btnSure.TabIndex = 5;
            this.btnSure.Text = "确定(N)";
            this.btnSure.UseVisualStyleBackColor = true;
            //
            // tsImageFile
            //
            this.tsImageFile.Caption = "";
            this.tsImageFile.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsImageFile.Location = new System.Drawing.Point(16, 47);
            this.tsImageFile.Name = "tsImageFile";
            this.tsImageFile.NCodeClassID = 0;
            this.tsImageFile.PromptBizObjID = 0;
            this.tsImageFile.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.FolderBrowseDialog;
            this.tsImageFile.ResetInputPromptDataNextTime = false;
            this.tsImageFile.Size = new System.Drawing.Size(217, 23);
            this.tsImageFile.TabIndex = 4;
            this.tsImageFile.Text = "";
            this.tsImageFile.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Name;
            //
            // txtMsg
            //
            this.txtMsg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtMsg.Location = new System.Drawing.Point(0, 186);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.Size = new System.Drawing.Size(323, 85);
            this.txtMsg.TabIndex = 6;
            //
            // pbImage
            //
            this.pbImage.Location = new System.Drawing.Point(20, 150);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(282, 23);
            this.pbImage.TabIndex = 0;
            //
            // lblMsg
            //
            this.lblMsg.Location = new System.Drawing.Point(18, 118);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(284, 27);
            this.lblMsg.TabIndex = 7;
            //
            // ImageOutPage_d
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.gbImage);
            this.Name = "ImageOutPage_d";
            this.Size = new System.Drawing.Size(323, 271);
            this.gbImage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.TextBox txtMsg;
        private System.Windows.Forms.ProgressBar pbImage;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.GroupBox gbImage;
        private ZalveZa.Controls.TSEditor tsImageFile;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnClose;
        private ZalveZa.Controls.TSEditor tsImageName;

        #endregion
    }
}
