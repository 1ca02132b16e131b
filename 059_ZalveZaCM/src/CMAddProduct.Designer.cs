namespace ZalveZa.CM
{
    partial class CMAddProduct
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtDoorParmGroup = new ZalveZa.Controls.TSEditor();
            this.txtItemNCodeName = new ZalveZa.Controls.TSEditor();
            this.btnCancel = new ZalveZa.CM.Controls.TSCMButton();
            this.btnOK = new ZalveZa.CM.Controls.TSCMButton();
            this.SuspendLayout();
            // 
            // txtDoorParmGroup
            // 
            this.txtDoorParmGroup.Caption = "参数组";
            this.txtDoorParmGroup.CodeColumnName = "DoorParmGroupHeaderCode";
            this.txtDoorParmGroup.IDColumnName = "DoorParmGroupHeaderID";
            this.txtDoorParmGroup.IncludeNCodeForbidden = false;
            this.txtDoorParmGroup.Location = new System.Drawing.Point(23, 61);
            this.txtDoorParmGroup.Name = "txtDoorParmGroup";
            this.txtDoorParmGroup.NCodeClassID = 0;
            this.txtDoorParmGroup.PromptBizObjID = 397;
            this.txtDoorParmGroup.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.示例;
            this.txtDoorParmGroup.ResetInputPromptDataNextTime = false;
            this.txtDoorParmGroup.SelectionStart = 0;
            this.txtDoorParmGroup.ShowImageBox = false;
            this.txtDoorParmGroup.Size = new System.Drawing.Size(232, 25);
            this.txtDoorParmGroup.TabIndex = 1;
            this.txtDoorParmGroup.Text = "";
            this.txtDoorParmGroup.TextColumnName = "DoorParmGroupHeaderName";
            this.txtDoorParmGroup.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.编号控件;
            this.txtDoorParmGroup.WordWrap = true;
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.Caption = "";
            this.txtItemNCodeName.IncludeNCodeForbidden = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(23, 16);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.NCodeClassID = 0;
            this.txtItemNCodeName.PromptBizObjID = 0;
            this.txtItemNCodeName.ResetInputPromptDataNextTime = false;
            this.txtItemNCodeName.SelectionStart = 0;
            this.txtItemNCodeName.ShowImageBox = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(232, 25);
            this.txtItemNCodeName.TabIndex = 0;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.编号;
            this.txtItemNCodeName.WordWrap = true;
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.Location = new System.Drawing.Point(174, 102);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 26);
            this.btnCancel.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.ButtonText = "确定";
            this.btnOK.Location = new System.Drawing.Point(39, 102);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 26);
            this.btnOK.TabIndex = 2;
            // 
            // CMAddProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtItemNCodeName);
            this.Controls.Add(this.txtDoorParmGroup);
            this.DialogSizeAuto = true;
            this.Name = "CMAddProduct";
            this.PageTitle = "新建产品";
            this.Size = new System.Drawing.Size(283, 150);
            this.ResumeLayout(false);
        }

        #endregion

        #region variable

        private ZalveZa.Controls.TSEditor txtDoorParmGroup;
        private ZalveZa.Controls.TSEditor txtItemNCodeName;
        private ZalveZa.CM.Controls.TSCMButton btnCancel;
        private ZalveZa.CM.Controls.TSCMButton btnOK;

        #endregion


    }
}
