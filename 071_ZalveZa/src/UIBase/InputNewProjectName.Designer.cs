namespace ZalveZa.UIBase
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using ZalveZa.Helper;

    public class InputNewProjectName : UIPageBase
    {
        private List<string> returnData;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private TextBox txtNewName;
        private Label label1;
        private Button btnCancel;
        private Button btnConfirm;

        /// <summary>
        /// 录入方案名：新方案(bIsNew)或以strCaption为原名
        /// </summary>
        public InputNewProjectName(bool bIsNew, string strCaption)
        {
            this.InitializeComponent();
            this.txtNewName.Text = strCaption;
            if (!bIsNew)
            {
                this.txtNewName.SelectAll();
            }
        }

        public List<string> ReturnData
        {
            get
            {
                return this.returnData;
            }
            set
            {
                this.returnData = value;
            }
        }


        #region 窗体渲染逻辑

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            base.OnPageReady(e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.ReturnData.Clear();
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                string strNewName = this.txtNewName.Text.Trim();
                if (strNewName == "")
                {
                    WinFunction.ShowErrorMessage("请输入方案名。");
                    return;
                }
                this.ReturnData.Add(strNewName);
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.txtNewName = new TextBox();
            this.label1 = new Label();
            this.btnCancel = new Button();
            this.btnConfirm = new Button();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.txtNewName);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(5, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x17e, 0x42);
            this.panel1.TabIndex = 3;
            this.txtNewName.Location = new Point(0x1c, 0x22);
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.Size = new Size(0x14c, 0x15);
            this.txtNewName.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 0x0c);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x7d, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请录入方案名";
            this.btnCancel.Location = new Point(0x112, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x15);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnConfirm.Location = new Point(0xab, 80);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(0x4b, 0x15);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.btnConfirm);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.panel1);
            base.Name = "InputNewProjectName";
            base.Size = new Size(0x188, 110);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }
        #endregion
    }
}
