using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIControl;

namespace ZalveZa.BD
{
    public partial class ImageInPage_d: ZalveZa.UIBase.UIPageBase
    {
        private System.ComponentModel.IContainer components;
        private ZalveZa.Controls.TSEditor tsImageName;
        private System.Windows.Forms.GroupBox gbImage;
        private ZalveZa.Controls.TSEditor tsImageFile;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.TextBox txtMsg;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Button btnClose;
        #region Windows Form Designer generated code
        /// <summary>
        /// 组件布局入口
        /// </summary>
        private void Init()
        {
            this.tsImageName = new ZalveZa.Controls.TSEditor();
            this.gbImage = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.tsImageFile = new ZalveZa.Controls.TSEditor();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.gbImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsImageName
            // 
            this.tsImageName.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsImageName.Location = new System.Drawing.Point(16, 22);
            this.tsImageName.Size = new System.Drawing.Size(217, 23);
            this.tsImageName.Caption = "";
            this.tsImageName.Name = "tsImageName";
            this.tsImageName.PromptBizObjID = 0;
            this.tsImageName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Current;
            this.tsImageName.PromptReturnField = "NCodeName";
            this.tsImageName.ResetInputPromptDataNextTime = false;
            this.tsImageName.TabIndex = 4;
            this.tsImageName.NCodeClassID = 0;
            this.tsImageName.Text = "";
            this.tsImageName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            // 
            // gbImage
            // 
            this.gbImage.Controls.Add(this.btnClose);
            this.gbImage.Controls.Add(this.btnCancel);
            this.gbImage.Controls.Add(this.btnSure);
            this.gbImage.Controls.Add(this.tsImageFile);
            this.gbImage.Controls.Add(this.tsImageName);
            this.gbImage.Location = new System.Drawing.Point(20, 4);
            this.gbImage.Size = new System.Drawing.Size(282, 117);
            this.gbImage.Text = "";
            this.gbImage.TabIndex = 5;
            this.gbImage.TabStop = false;
            this.gbImage.Name = "gbImage";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(211, 83);
            this.btnClose.Size = new System.Drawing.Size(64, 23);
            this.btnClose.Text = "";
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 5;
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(141, 83);
            this.btnCancel.Size = new System.Drawing.Size(64, 23);
            this.btnCancel.Text = "";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 5;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(68, 83);
            this.btnSure.Size = new System.Drawing.Size(67, 23);
            this.btnSure.Text = "";
            this.btnSure.Name = "btnSure";
            this.btnSure.TabIndex = 5;
            this.btnSure.UseVisualStyleBackColor = true;
            // 
            // tsImageFile
            // 
            this.tsImageFile.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsImageFile.Location = new System.Drawing.Point(16, 51);
            this.tsImageFile.Size = new System.Drawing.Size(217, 23);
            this.tsImageFile.Caption = "";
            this.tsImageFile.Name = "tsImageFile";
            this.tsImageFile.NCodeClassID = 0;
            this.tsImageFile.PromptBizObjID = 0;
            this.tsImageFile.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Ellipse;
            this.tsImageFile.ResetInputPromptDataNextTime = false;
            this.tsImageFile.TabIndex = 4;
            this.tsImageFile.Text = "";
            this.tsImageFile.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            // 
            // txtMsg
            // 
            this.txtMsg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtMsg.Location = new System.Drawing.Point(0, 187);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.Size = new System.Drawing.Size(323, 84);
            this.txtMsg.TabIndex = 6;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 149);
            this.progressBar1.Name = "pbImage";
            this.progressBar1.Size = new System.Drawing.Size(282, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(18, 124);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(284, 20);
            this.lblMsg.TabIndex = 7;
            // 
            // ImageInPage_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.gbImage);
            this.Name = "ImageInPage_d";
            this.Size = new System.Drawing.Size(323, 271);
            this.gbImage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
