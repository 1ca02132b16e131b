using ZalveZa.UIBase;
namespace ZalveZa.CM
{
    public partial class CMSaleOrderWindow_b : ZalveZa.UIBase.UIPageBase
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmTVProgram = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnClearImg = new System.Windows.Forms.ToolStripMenuItem();
            this.btnShowMax = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.pnlBaseInfo = new System.Windows.Forms.Panel();
            this.txtDescriptionLong = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtInvoiceQty = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtCustomerPhoneNumber = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtBillDate = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtItemNCodeName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtInvoiceName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.pnlTopButton = new System.Windows.Forms.Panel();
            this.btnPrintRpt = new ZalveZa.CM.Controls.TSCMButton();
            this.btnContinueAdd = new ZalveZa.CM.Controls.TSCMButton();
            this.btnAdd = new ZalveZa.CM.Controls.TSCMButton();
            this.btnMaterial = new ZalveZa.CM.Controls.TSCMButton();
            this.btnDel = new ZalveZa.CM.Controls.TSCMButton();
            this.btnSave = new ZalveZa.CM.Controls.TSCMButton();
            this.tmTVProgram.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlBaseInfo.SuspendLayout();
            this.pnlTopButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmTVProgram
            // 
            this.tmTVProgram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClearImg,
            this.btnShowMax});
            this.tmTVProgram.Name = "tmTVProgram";
            this.tmTVProgram.Size = new System.Drawing.Size(131, 48);
            // 
            // btnClearImg
            // 
            this.btnClearImg.Name = "btnClearImg";
            this.btnClearImg.Size = new System.Drawing.Size(130, 22);
            this.btnClearImg.Text = "清除图标";
            // 
            // btnShowMax
            // 
            this.btnShowMax.Name = "btnShowMax";
            this.btnShowMax.Size = new System.Drawing.Size(130, 22);
            this.btnShowMax.Text = "显示最大";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.pnlInfo);
            this.pnlMain.Controls.Add(this.pnlBaseInfo);
            this.pnlMain.Controls.Add(this.pnlTopButton);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1300, 800);
            this.pnlMain.TabIndex = 3;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(0, 90);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(1300, 710);
            this.pnlInfo.TabIndex = 1;
            // 
            // pnlBaseInfo
            // 
            this.pnlBaseInfo.Controls.Add(this.txtDescriptionLong);
            this.pnlBaseInfo.Controls.Add(this.txtInvoiceQty);
            this.pnlBaseInfo.Controls.Add(this.txtCustomerPhoneNumber);
            this.pnlBaseInfo.Controls.Add(this.txtBillDate);
            this.pnlBaseInfo.Controls.Add(this.txtItemNCodeName);
            this.pnlBaseInfo.Controls.Add(this.txtInvoiceName);
            this.pnlBaseInfo.Controls.Add(this.txtCustomer);
            this.pnlBaseInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBaseInfo.Location = new System.Drawing.Point(0, 33);
            this.pnlBaseInfo.Name = "pnlBaseInfo";
            this.pnlBaseInfo.Size = new System.Drawing.Size(1300, 57);
            this.pnlBaseInfo.TabIndex = 2;
            // 
            // txtDescriptionLong
            // 
            this.txtDescriptionLong.AutoSize = false;
            this.txtDescriptionLong.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.txtDescriptionLong.CanEmpty = false;
            this.txtDescriptionLong.CanInput = true;
            this.txtDescriptionLong.Caption = "";
            this.txtDescriptionLong.DisableBackColor = System.Drawing.SystemColors.Control;
            this.txtDescriptionLong.FunctionID = 0;
            this.txtDescriptionLong.IsKey = false;
            this.txtDescriptionLong.Location = new System.Drawing.Point(439, 32);
            this.txtDescriptionLong.Name = "txtDescriptionLong";
            this.txtDescriptionLong.PopupColumnCount = 0;
            this.txtDescriptionLong.PopupWindowID = 0;
            this.txtDescriptionLong.Required = false;
            this.txtDescriptionLong.RoundDigits = 0;
            this.txtDescriptionLong.ShowBorder = false;
            this.txtDescriptionLong.Size = new System.Drawing.Size(328, 18);
            this.txtDescriptionLong.TabIndex = 14;
            this.txtDescriptionLong.Tag = "descriptionlong";
            this.txtDescriptionLong.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtDescriptionLong.ShowCaption = true;
            // 
            // txtInvoiceQty
            // 
            this.txtInvoiceQty.AutoSize = false;
            this.txtInvoiceQty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.txtInvoiceQty.CanEmpty = false;
            this.txtInvoiceQty.Caption = "";
            this.txtInvoiceQty.DisableBackColor = System.Drawing.SystemColors.Control;
            this.txtInvoiceQty.EditMask = "";
            this.txtInvoiceQty.FunctionID = 0;
            this.txtInvoiceQty.IsKey = false;
            this.txtInvoiceQty.Location = new System.Drawing.Point(311, 30);
            this.txtInvoiceQty.Name = "txtInvoiceQty";
            this.txtInvoiceQty.PopupColumnCount = 0;
            this.txtInvoiceQty.PopupWindowID = 0;
            this.txtInvoiceQty.Required = false;
            this.txtInvoiceQty.RoundDigits = 0;
            this.txtInvoiceQty.ShowBorder = false;
            this.txtInvoiceQty.Size = new System.Drawing.Size(111, 18);
            this.txtInvoiceQty.TabIndex = 13;
            this.txtInvoiceQty.Tag = "InvoiceQty";
            this.txtInvoiceQty.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtInvoiceQty.EditorType = ZalveZa.UIControl.enTSTextBoxValueType.asString;
            this.txtInvoiceQty.ShowCaption = true;
            // 
            // txtCustomerPhoneNumber
            // 
            this.txtCustomerPhoneNumber.AutoSize = false;
            this.txtCustomerPhoneNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.txtCustomerPhoneNumber.CanEmpty = false;
            this.txtCustomerPhoneNumber.CanInput = true;
            this.txtCustomerPhoneNumber.Caption = "";
            this.txtCustomerPhoneNumber.DisableBackColor = System.Drawing.SystemColors.Control;
            this.txtCustomerPhoneNumber.FunctionID = 0;
            this.txtCustomerPhoneNumber.IsKey = false;
            this.txtCustomerPhoneNumber.Location = new System.Drawing.Point(439, 6);
            this.txtCustomerPhoneNumber.Name = "txtCustomerPhoneNumber";
            this.txtCustomerPhoneNumber.PopupColumnCount = 0;
            this.txtCustomerPhoneNumber.PopupWindowID = 0;
            this.txtCustomerPhoneNumber.ReadOnly = true;
            this.txtCustomerPhoneNumber.Required = false;
            this.txtCustomerPhoneNumber.RoundDigits = 0;
            this.txtCustomerPhoneNumber.ShowBorder = false;
            this.txtCustomerPhoneNumber.Size = new System.Drawing.Size(152, 18);
            this.txtCustomerPhoneNumber.TabIndex = 13;
            this.txtCustomerPhoneNumber.Tag = "customerphonenumber";
            this.txtCustomerPhoneNumber.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtCustomerPhoneNumber.ShowCaption = true;
            // 
            // txtBillDate
            // 
            this.txtBillDate.AutoSize = false;
            this.txtBillDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.txtBillDate.CanEmpty = false;
            this.txtBillDate.Caption = "";
            this.txtBillDate.DisableBackColor = System.Drawing.SystemColors.Control;
            this.txtBillDate.EditMask = "yyyy-MM-dd";
            this.txtBillDate.FunctionID = 0;
            this.txtBillDate.IsKey = false;
            this.txtBillDate.Location = new System.Drawing.Point(252, 6);
            this.txtBillDate.Name = "txtBillDate";
            this.txtBillDate.PopupColumnCount = 0;
            this.txtBillDate.PopupWindowID = 0;
            this.txtBillDate.Required = false;
            this.txtBillDate.RoundDigits = 0;
            this.txtBillDate.ShowBorder = false;
            this.txtBillDate.Size = new System.Drawing.Size(170, 18);
            this.txtBillDate.TabIndex = 12;
            this.txtBillDate.Tag = "billdate";
            this.txtBillDate.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtBillDate.EditorType = ZalveZa.UIControl.enTSTextBoxValueType.asInteger;
            this.txtBillDate.ShowCaption = true;
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.AutoSize = false;
            this.txtItemNCodeName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.txtItemNCodeName.CanEmpty = false;
            this.txtItemNCodeName.Caption = "";
            this.txtItemNCodeName.DisableBackColor = System.Drawing.SystemColors.Control;
            this.txtItemNCodeName.EntityName = "ItemNCode";
            this.txtItemNCodeName.FunctionID = 1009;
            this.txtItemNCodeName.IDField = "ItemNCodeID";
            this.txtItemNCodeName.IsKey = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(11, 32);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.PopupColumnCount = 3;
            this.txtItemNCodeName.PopupMultiSelect = true;
            this.txtItemNCodeName.PopupWindowID = 11107;
            this.txtItemNCodeName.PromotButtonType = ZalveZa.UIControl.enPromptButtonType.btnTalbe;
            this.txtItemNCodeName.Required = false;
            this.txtItemNCodeName.RoundDigits = 0;
            this.txtItemNCodeName.ShowBorder = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(294, 18);
            this.txtItemNCodeName.TabIndex = 11;
            this.txtItemNCodeName.Tag = "itemncodename";
            this.txtItemNCodeName.TextField = "ItemNCodeName";
            this.txtItemNCodeName.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtItemNCodeName.ShowCaption = true;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.AutoSize = false;
            this.txtInvoiceName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.txtInvoiceName.CanEmpty = false;
            this.txtInvoiceName.CanInput = true;
            this.txtInvoiceName.Caption = "";
            this.txtInvoiceName.DisableBackColor = System.Drawing.SystemColors.Control;
            this.txtInvoiceName.FunctionID = 0;
            this.txtInvoiceName.IsKey = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(615, 6);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.PopupColumnCount = 0;
            this.txtInvoiceName.PopupWindowID = 0;
            this.txtInvoiceName.Required = false;
            this.txtInvoiceName.RoundDigits = 0;
            this.txtInvoiceName.ShowBorder = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(152, 18);
            this.txtInvoiceName.TabIndex = 1;
            this.txtInvoiceName.Tag = "invoicename";
            this.txtInvoiceName.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtInvoiceName.ShowCaption = true;
            // 
            // txtCustomer
            // 
            this.txtCustomer.AutoSize = false;
            this.txtCustomer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.txtCustomer.CanEmpty = false;
            this.txtCustomer.Caption = "";
            this.txtCustomer.DisableBackColor = System.Drawing.SystemColors.Control;
            this.txtCustomer.EntityName = "NCode";
            this.txtCustomer.FunctionID = 0;
            this.txtCustomer.IDField = "NCodeItemID";
            this.txtCustomer.IsKey = false;
            this.txtCustomer.Location = new System.Drawing.Point(11, 6);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.PopupColumnCount = 6;
            this.txtCustomer.PopupMultiSelect = true;
            this.txtCustomer.PopupWindowID = 11056;
            this.txtCustomer.PromotButtonType = ZalveZa.UIControl.enPromptButtonType.btnTalbe;
            this.txtCustomer.Required = false;
            this.txtCustomer.RoundDigits = 0;
            this.txtCustomer.ShowBorder = false;
            this.txtCustomer.Size = new System.Drawing.Size(225, 18);
            this.txtCustomer.TabIndex = 0;
            this.txtCustomer.Tag = "customer";
            this.txtCustomer.TextField = "NCodeName";
            this.txtCustomer.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtCustomer.EditorType = ZalveZa.UIControl.enTSTextBoxValueType.asString;
            this.txtCustomer.ShowCaption = true;
            // 
            // pnlTopButton
            // 
            this.pnlTopButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.pnlTopButton.Controls.Add(this.btnPrintRpt);
            this.pnlTopButton.Controls.Add(this.btnContinueAdd);
            this.pnlTopButton.Controls.Add(this.btnAdd);
            this.pnlTopButton.Controls.Add(this.btnMaterial);
            this.pnlTopButton.Controls.Add(this.btnDel);
            this.pnlTopButton.Controls.Add(this.btnSave);
            this.pnlTopButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopButton.Location = new System.Drawing.Point(0, 0);
            this.pnlTopButton.Name = "pnlTopButton";
            this.pnlTopButton.Size = new System.Drawing.Size(1300, 33);
            this.pnlTopButton.TabIndex = 0;
            // 
            // btnPrintRpt
            // 
            this.btnPrintRpt.Text = "打印单据";
            this.btnPrintRpt.Location = new System.Drawing.Point(419, 3);
            this.btnPrintRpt.Name = "btnPrintRpt";
            this.btnPrintRpt.Size = new System.Drawing.Size(70, 26);
            this.btnPrintRpt.TabIndex = 14;
            // 
            // btnContinueAdd
            // 
            this.btnContinueAdd.Text = "连新";
            this.btnContinueAdd.Location = new System.Drawing.Point(86, 3);
            this.btnContinueAdd.Name = "btnContinueAdd";
            this.btnContinueAdd.Size = new System.Drawing.Size(70, 26);
            this.btnContinueAdd.TabIndex = 13;
            // 
            // btnAdd
            // 
            this.btnAdd.Text = "新建";
            this.btnAdd.Location = new System.Drawing.Point(10, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 26);
            this.btnAdd.TabIndex = 12;
            // 
            // btnMaterial
            // 
            this.btnMaterial.Text = "灯片材质表";
            this.btnMaterial.Location = new System.Drawing.Point(322, 3);
            this.btnMaterial.Name = "btnMaterial";
            this.btnMaterial.Size = new System.Drawing.Size(91, 26);
            this.btnMaterial.TabIndex = 11;
            // 
            // btnDel
            // 
            this.btnDel.Text = "删除";
            this.btnDel.Location = new System.Drawing.Point(246, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 26);
            this.btnDel.TabIndex = 9;
            // 
            // btnSave
            // 
            this.btnSave.Text = "保存基本信息";
            this.btnSave.Location = new System.Drawing.Point(162, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(78, 26);
            this.btnSave.TabIndex = 8;
            // 
            // CMSaleOrderWindow_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "CMSaleOrderWindow_b";
            this.ClientSize = new System.Drawing.Size(1300, 800);
            this.tmTVProgram.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlBaseInfo.ResumeLayout(false);
            this.pnlTopButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Panel pnlBaseInfo;
        private UIBase_Perm.Controls.ITSEditorNew txtInvoiceName;
        private UIBase_Perm.Controls.ITSEditorNew txtItemNCodeName;
        private UIBase_Perm.Controls.ITSEditorNew txtInvoiceQty;
        private UIBase_Perm.Controls.ITSEditorNew txtCustomer;
        private UIBase_Perm.Controls.ITSEditorNew txtCustomerPhoneNumber;
        private UIBase_Perm.Controls.ITSEditorNew txtBillDate;
        private System.Windows.Forms.Panel pnlTopButton;
        private Controls.TSCMButton btnContinueAdd;
        private Controls.TSCMButton btnAdd;
        private Controls.TSCMButton btnSave;
        private Controls.TSCMButton btnDel;
        private Controls.TSCMButton btnMaterial;
        private Controls.TSCMButton btnPrintRpt;
        private UIBase_Perm.Controls.ITSEditorNew txtDescriptionLong;
        private System.Windows.Forms.ContextMenuStrip tmTVProgram;
        private System.Windows.Forms.ToolStripMenuItem btnClearImg;
        private System.Windows.Forms.ToolStripMenuItem btnShowMax;
    }
}
