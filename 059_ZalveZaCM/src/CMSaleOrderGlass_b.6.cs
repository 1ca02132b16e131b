using System;
using ZalveZa.UIBase;
using System.Windows.Forms;
using ZalveZa.CM.Controls;

namespace ZalveZa.CM
{
    /// <summary>
    /// CMSaleOrderGlass_b 的摘要说明。
    /// </summary>
    public partial class CMSaleOrderGlass_b : UIPageBase
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private System.Windows.Forms.DataGridViewTextBoxColumn BaseSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubItemNo;
        private ZalveZa.CM.Controls.TSCMButton btnAdd;
        private System.Windows.Forms.ToolStripMenuItem btnClearImg;
        private ZalveZa.CM.Controls.TSCMButton btnContinueAdd;
        private ZalveZa.CM.Controls.TSCMButton btnDel;
        private ZalveZa.CM.Controls.TSCMButton btnDrawCommonGass;
        private ZalveZa.CM.Controls.TSCMBlueButton btnDrawGlass;
        private ZalveZa.CM.Controls.TSCMButton btnMaterial;
        private ZalveZa.CM.Controls.TSCMButton btnMeterial;
        private ZalveZa.CM.Controls.TSCMBlueButton btnProductImg;
        private ZalveZa.CM.Controls.TSCMButton btnSave;
        private System.Windows.Forms.ToolStripMenuItem btnShowMax;
        private ZalveZa.Controls.TSDataGridViewExt grdList;
        private System.Windows.Forms.DataGridView grdSize;
        private System.Windows.Forms.PictureBox pbProduct;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.Panel pnlBaseInfo;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlPicProduct;
        private System.Windows.Forms.Panel pnlProductImg;
        private System.Windows.Forms.Panel pnlProductImgTop;
        private System.Windows.Forms.Panel pnlProductInfo;
        private System.Windows.Forms.Panel pnlReport;
        private System.Windows.Forms.Panel pnlTopButton;
        private System.Windows.Forms.SplitContainer scLR;
        private System.Windows.Forms.SplitContainer scUD;
        private System.Windows.Forms.ContextMenuStrip tmTVProgram;
        private ZalveZa.CM.Controls.TSCMParmPanel tscmParmPanel;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtBillDate;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtCustomer;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtInvoiceName;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtInvoiceQty;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtItemNCodeName;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlAll = new System.Windows.Forms.Panel();
            this.scLR = new System.Windows.Forms.SplitContainer();
            this.scUD = new System.Windows.Forms.SplitContainer();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.pnlProductInfo = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grdList = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tscmParmPanel = new ZalveZa.CM.Controls.TSCMParmPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grdSize = new System.Windows.Forms.DataGridView();
            this.SubItemNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BaseSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlPicProduct = new System.Windows.Forms.Panel();
            this.pnlProductImg = new System.Windows.Forms.Panel();
            this.pbProduct = new System.Windows.Forms.PictureBox();
            this.pnlProductImgTop = new System.Windows.Forms.Panel();
            this.btnDrawGlass = new ZalveZa.CM.Controls.TSCMBlueButton();
            this.btnProductImg = new ZalveZa.CM.Controls.TSCMBlueButton();
            this.pnlBaseInfo = new System.Windows.Forms.Panel();
            this.txtBillDate = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtInvoiceName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtInvoiceQty = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtItemNCodeName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.pnlTopButton = new System.Windows.Forms.Panel();
            this.btnContinueAdd = new ZalveZa.CM.Controls.TSCMButton();
            this.btnDrawCommonGass = new ZalveZa.CM.Controls.TSCMButton();
            this.btnMeterial = new ZalveZa.CM.Controls.TSCMButton();
            this.btnAdd = new ZalveZa.CM.Controls.TSCMButton();
            this.btnMaterial = new ZalveZa.CM.Controls.TSCMButton();
            this.btnCopy = new ZalveZa.CM.Controls.TSCMButton();
            this.btnDel = new ZalveZa.CM.Controls.TSCMButton();
            this.btnSave = new ZalveZa.CM.Controls.TSCMButton();
            this.pnlList = new System.Windows.Forms.Panel();
            this.pnlReport = new System.Windows.Forms.Panel();
            this.tmTVProgram = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnClearImg = new System.Windows.Forms.ToolStripMenuItem();
            this.btnShowMax = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlAll.SuspendLayout();
            this.scLR.Panel1.SuspendLayout();
            this.scLR.Panel2.SuspendLayout();
            this.scLR.SuspendLayout();
            this.scUD.Panel1.SuspendLayout();
            this.scUD.Panel2.SuspendLayout();
            this.scUD.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlProductInfo.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSize)).BeginInit();
            this.pnlPicProduct.SuspendLayout();
            this.pnlProductImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbProduct)).BeginInit();
            this.pnlProductImgTop.SuspendLayout();
            this.pnlBaseInfo.SuspendLayout();
            this.pnlTopButton.SuspendLayout();
            this.tmTVProgram.SuspendLayout();
            this.SuspendLayout();

            this.pnlAll.Controls.Add(this.scLR);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(1300, 800);
            this.pnlAll.TabIndex = 0;

            this.scLR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scLR.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scLR.Location = new System.Drawing.Point(0, 0);
            this.scLR.Name = "scLR";
            this.scLR.Panel1.Controls.Add(this.scUD);
            this.scLR.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scLR.Panel1MinSize = 0;
            this.scLR.Panel2.Controls.Add(this.pnlReport);
            this.scLR.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scLR.Panel2MinSize = 0;
            this.scLR.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scLR.Size = new System.Drawing.Size(1300, 800);
            this.scLR.SplitterDistance = 800;
            this.scLR.SplitterWidth = 2;
            this.scLR.TabIndex = 4;

            this.scUD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scUD.Location = new System.Drawing.Point(0, 0);
            this.scUD.Name = "scUD";
            this.scUD.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scUD.Panel1.Controls.Add(this.pnlMain);
            this.scUD.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scUD.Panel1MinSize = 0;
            this.scUD.Panel2.Controls.Add(this.pnlList);
            this.scUD.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scUD.Panel2MinSize = 0;
            this.scUD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scUD.Size = new System.Drawing.Size(800, 800);
            this.scUD.SplitterDistance = 501;
            this.scUD.SplitterWidth = 2;
            this.scUD.TabIndex = 0;

            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.pnlInfo);
            this.pnlMain.Controls.Add(this.pnlTopButton);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(800, 501);
            this.pnlMain.TabIndex = 2;

            this.pnlInfo.Controls.Add(this.pnlProductInfo);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(0, 33);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(800, 468);
            this.pnlInfo.TabIndex = 1;

            this.pnlProductInfo.Controls.Add(this.groupBox3);
            this.pnlProductInfo.Controls.Add(this.panel1);
            this.pnlProductInfo.Controls.Add(this.pnlPicProduct);
            this.pnlProductInfo.Controls.Add(this.pnlBaseInfo);
            this.pnlProductInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProductInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlProductInfo.Name = "pnlProductInfo";
            this.pnlProductInfo.Size = new System.Drawing.Size(800, 468);
            this.pnlProductInfo.TabIndex = 1;

            this.groupBox3.Controls.Add(this.grdList);
            this.groupBox3.Controls.Add(this.panel2);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(423, 220);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(377, 248);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "";

            this.grdList.AllowUserToDeleteRows = false;
            this.grdList.AllowUserToOrderColumns = true;
            this.grdList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdList.EnableHeadersVisualStyles = false;
            this.grdList.Location = new System.Drawing.Point(3, 17);
            this.grdList.Name = "grdList";
            this.grdList.ReadOnly = true;
            this.grdList.RowTemplate.Height = 23;
            this.grdList.Size = new System.Drawing.Size(371, 218);
            this.grdList.TabIndex = 6;

            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(3, 235);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(371, 10);
            this.panel2.TabIndex = 7;

            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(423, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(377, 185);
            this.panel1.TabIndex = 8;

            this.groupBox2.Controls.Add(this.tscmParmPanel);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(116, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(261, 185);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";

            this.tscmParmPanel.AutoScroll = true;
            this.tscmParmPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscmParmPanel.Location = new System.Drawing.Point(3, 17);
            this.tscmParmPanel.Name = "tscmParmPanel";
            this.tscmParmPanel.Size = new System.Drawing.Size(255, 165);
            this.tscmParmPanel.TabIndex = 3;

            this.groupBox1.Controls.Add(this.grdSize);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(116, 185);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";

            this.grdSize.AllowUserToAddRows = false;
            this.grdSize.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSize.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SubItemNo,
            this.BaseSize});
            this.grdSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSize.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdSize.Location = new System.Drawing.Point(3, 17);
            this.grdSize.Name = "grdSize";
            this.grdSize.RowHeadersVisible = false;
            this.grdSize.RowTemplate.Height = 23;
            this.grdSize.Size = new System.Drawing.Size(110, 165);
            this.grdSize.TabIndex = 6;

            this.SubItemNo.HeaderText = "板块序号";
            this.SubItemNo.Name = "SubItemNo";
            this.SubItemNo.Width = 60;

            this.BaseSize.HeaderText = "板块尺寸(宽*高)";
            this.BaseSize.Name = "BaseSize";
            this.BaseSize.Width = 40;

            this.pnlPicProduct.Controls.Add(this.pnlProductImg);
            this.pnlPicProduct.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPicProduct.Location = new System.Drawing.Point(0, 35);
            this.pnlPicProduct.Name = "pnlPicProduct";
            this.pnlPicProduct.Size = new System.Drawing.Size(423, 433);
            this.pnlPicProduct.TabIndex = 4;

            this.pnlProductImg.Controls.Add(this.pbProduct);
            this.pnlProductImg.Controls.Add(this.pnlProductImgTop);
            this.pnlProductImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProductImg.Location = new System.Drawing.Point(0, 0);
            this.pnlProductImg.Name = "pnlProductImg";
            this.pnlProductImg.Size = new System.Drawing.Size(423, 433);
            this.pnlProductImg.TabIndex = 5;

            this.pbProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbProduct.Image = global::ZalveZa.CM.Properties.Resources.NoImage;
            this.pbProduct.Location = new System.Drawing.Point(0, 31);
            this.pbProduct.Name = "pbProduct";
            this.pbProduct.Size = new System.Drawing.Size(423, 402);
            this.pbProduct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbProduct.TabIndex = 5;
            this.pbProduct.TabStop = false;

            this.pnlProductImgTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProductImgTop.Controls.Add(this.btnDrawGlass);
            this.pnlProductImgTop.Controls.Add(this.btnProductImg);
            this.pnlProductImgTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProductImgTop.Location = new System.Drawing.Point(0, 0);
            this.pnlProductImgTop.Name = "pnlProductImgTop";
            this.pnlProductImgTop.Size = new System.Drawing.Size(423, 31);
            this.pnlProductImgTop.TabIndex = 5;

            this.btnDrawGlass.Caption = "";
            this.btnDrawGlass.Location = new System.Drawing.Point(131, 5);
            this.btnDrawGlass.Name = "btnDrawGlass";
            this.btnDrawGlass.Size = new System.Drawing.Size(100, 20);
            this.btnDrawGlass.TabIndex = 6;

            this.btnProductImg.Caption = "";
            this.btnProductImg.Location = new System.Drawing.Point(17, 6);
            this.btnProductImg.Name = "btnProductImg";
            this.btnProductImg.Size = new System.Drawing.Size(100, 20);
            this.btnProductImg.TabIndex = 5;

            this.pnlBaseInfo.Controls.Add(this.txtBillDate);
            this.pnlBaseInfo.Controls.Add(this.txtInvoiceName);
            this.pnlBaseInfo.Controls.Add(this.txtInvoiceQty);
            this.pnlBaseInfo.Controls.Add(this.txtCustomer);
            this.pnlBaseInfo.Controls.Add(this.txtItemNCodeName);
            this.pnlBaseInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBaseInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlBaseInfo.Name = "pnlBaseInfo";
            this.pnlBaseInfo.Size = new System.Drawing.Size(800, 35);
            this.pnlBaseInfo.TabIndex = 0;

            this.txtBillDate.AllowEmpty = false;
            this.txtBillDate.Caption = "";
            this.txtBillDate.CaptionColor = System.Drawing.Color.Black;
            this.txtBillDate.DateFormat = "yyyy-MM-dd";
            this.txtBillDate.EditorID = 0;
            this.txtBillDate.IsMustInput = false;
            this.txtBillDate.Location = new System.Drawing.Point(499, 6);
            this.txtBillDate.Name = "txtBillDate";
            this.txtBillDate.OrderIndex = 0;
            this.txtBillDate.PromptBillType = 0;
            this.txtBillDate.ReadOnly = false;
            this.txtBillDate.SelectedIndex = 0;
            this.txtBillDate.ShowButton = false;
            this.txtBillDate.Size = new System.Drawing.Size(143, 18);
            this.txtBillDate.TabIndex = 12;
            this.txtBillDate.Text = "";
            this.txtBillDate.TextStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtBillDate.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtBillDate.VisibleCaption = true;

            this.txtInvoiceName.AllowEmpty = false;
            this.txtInvoiceName.AutoSelect = true;
            this.txtInvoiceName.Caption = "";
            this.txtInvoiceName.CaptionColor = System.Drawing.Color.Black;
            this.txtInvoiceName.EditorID = 0;
            this.txtInvoiceName.IsMustInput = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(648, 6);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.OrderIndex = 0;
            this.txtInvoiceName.PromptBillType = 0;
            this.txtInvoiceName.ReadOnly = false;
            this.txtInvoiceName.SelectedIndex = 0;
            this.txtInvoiceName.ShowButton = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(152, 18);
            this.txtInvoiceName.TabIndex = 1;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.TextStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtInvoiceName.VisibleCaption = true;

            this.txtInvoiceQty.AllowEmpty = false;
            this.txtInvoiceQty.Caption = "";
            this.txtInvoiceQty.CaptionColor = System.Drawing.Color.Black;
            this.txtInvoiceQty.DateFormat = "";
            this.txtInvoiceQty.EditorID = 0;
            this.txtInvoiceQty.IsMustInput = false;
            this.txtInvoiceQty.Location = new System.Drawing.Point(416, 6);
            this.txtInvoiceQty.Name = "txtInvoiceQty";
            this.txtInvoiceQty.OrderIndex = 0;
            this.txtInvoiceQty.PromptBillType = 0;
            this.txtInvoiceQty.ReadOnly = false;
            this.txtInvoiceQty.SelectedIndex = 0;
            this.txtInvoiceQty.ShowButton = false;
            this.txtInvoiceQty.Size = new System.Drawing.Size(77, 18);
            this.txtInvoiceQty.TabIndex = 13;
            this.txtInvoiceQty.Text = "";
            this.txtInvoiceQty.TextStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtInvoiceQty.VisibleCaption = true;

            this.txtCustomer.AllowEmpty = false;
            this.txtCustomer.Caption = "";
            this.txtCustomer.CaptionColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeField = "NCode";
            this.txtCustomer.EditorID = 6;
            this.txtCustomer.IDField = "NCodeItemID";
            this.txtCustomer.IsMustInput = false;
            this.txtCustomer.Location = new System.Drawing.Point(13, 6);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.OrderIndex = 6;
            this.txtCustomer.PermEnabled = true;
            this.txtCustomer.PromptBillType = 11056;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DefEditor;
            this.txtCustomer.ReadOnly = false;
            this.txtCustomer.SelectedIndex = 0;
            this.txtCustomer.ShowButton = false;
            this.txtCustomer.Size = new System.Drawing.Size(202, 18);
            this.txtCustomer.TabIndex = 0;
            this.txtCustomer.Text = "";
            this.txtCustomer.NameField = "NCodeName";
            this.txtCustomer.TextStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtCustomer.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            this.txtCustomer.VisibleCaption = true;

            this.txtItemNCodeName.AllowEmpty = false;
            this.txtItemNCodeName.Caption = "";
            this.txtItemNCodeName.CaptionColor = System.Drawing.Color.Black;
            this.txtItemNCodeName.CodeField = "ItemNCode";
            this.txtItemNCodeName.EditorID = 1009;
            this.txtItemNCodeName.IDField = "ItemNCodeID";
            this.txtItemNCodeName.IsMustInput = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(221, 6);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.OrderIndex = 3;
            this.txtItemNCodeName.PermEnabled = true;
            this.txtItemNCodeName.PromptBillType = 10016;
            this.txtItemNCodeName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DefEditor;
            this.txtItemNCodeName.ReadOnly = false;
            this.txtItemNCodeName.SelectedIndex = 0;
            this.txtItemNCodeName.ShowButton = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(182, 18);
            this.txtItemNCodeName.TabIndex = 11;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.NameField = "ItemNCodeName";
            this.txtItemNCodeName.TextStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtItemNCodeName.VisibleCaption = true;

            this.pnlTopButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.pnlTopButton.Controls.Add(this.btnContinueAdd);
            this.pnlTopButton.Controls.Add(this.btnDrawCommonGass);
            this.pnlTopButton.Controls.Add(this.btnMeterial);
            this.pnlTopButton.Controls.Add(this.btnAdd);
            this.pnlTopButton.Controls.Add(this.btnMaterial);
            this.pnlTopButton.Controls.Add(this.btnCopy);
            this.pnlTopButton.Controls.Add(this.btnDel);
            this.pnlTopButton.Controls.Add(this.btnSave);
            this.pnlTopButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopButton.Location = new System.Drawing.Point(0, 0);
            this.pnlTopButton.Name = "pnlTopButton";
            this.pnlTopButton.Size = new System.Drawing.Size(800, 33);
            this.pnlTopButton.TabIndex = 0;

            this.btnContinueAdd.Caption = "";
            this.btnContinueAdd.Location = new System.Drawing.Point(85, 4);
            this.btnContinueAdd.Name = "btnContinueAdd";
            this.btnContinueAdd.Size = new System.Drawing.Size(70, 26);
            this.btnContinueAdd.TabIndex = 9;

            this.btnDrawCommonGass.Caption = "";
            this.btnDrawCommonGass.Location = new System.Drawing.Point(621, 4);
            this.btnDrawCommonGass.Name = "btnDrawCommonGass";
            this.btnDrawCommonGass.Size = new System.Drawing.Size(91, 26);
            this.btnDrawCommonGass.TabIndex = 8;

            this.btnMeterial.Caption = "";
            this.btnMeterial.Location = new System.Drawing.Point(499, 4);
            this.btnMeterial.Name = "btnMeterial";
            this.btnMeterial.Size = new System.Drawing.Size(116, 26);
            this.btnMeterial.TabIndex = 7;

            this.btnAdd.Caption = "";
            this.btnAdd.Location = new System.Drawing.Point(9, 4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 26);
            this.btnAdd.TabIndex = 6;

            this.btnMaterial.Caption = "";
            this.btnMaterial.Location = new System.Drawing.Point(402, 4);
            this.btnMaterial.Name = "btnMaterial";
            this.btnMaterial.Size = new System.Drawing.Size(91, 26);
            this.btnMaterial.TabIndex = 5;

            this.btnCopy.Caption = "";
            this.btnCopy.Location = new System.Drawing.Point(326, 4);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(70, 26);
            this.btnCopy.TabIndex = 2;

            this.btnDel.Caption = "";
            this.btnDel.Location = new System.Drawing.Point(250, 4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 26);
            this.btnDel.TabIndex = 1;

            this.btnSave.Caption = "";
            this.btnSave.Location = new System.Drawing.Point(161, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(83, 26);
            this.btnSave.TabIndex = 0;

            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(800, 297);
            this.pnlList.TabIndex = 3;

            this.pnlReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReport.Location = new System.Drawing.Point(0, 0);
            this.pnlReport.Name = "pnlReport";
            this.pnlReport.Size = new System.Drawing.Size(498, 800);
            this.pnlReport.TabIndex = 0;

            this.tmTVProgram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClearImg,
            this.btnShowMax});
            this.tmTVProgram.Name = "tmTVProgram";
            this.tmTVProgram.Size = new System.Drawing.Size(131, 48);

            this.btnClearImg.Name = "btnClearImg";
            this.btnClearImg.Size = new System.Drawing.Size(130, 22);
            this.btnClearImg.Text = "删除";

            this.btnShowMax.Name = "btnShowMax";
            this.btnShowMax.Size = new System.Drawing.Size(130, 22);
            this.btnShowMax.Text = "最大化显示";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Name = "CMSaleOrderGlass_b";
            this.Size = new System.Drawing.Size(1300, 800);
            this.pnlAll.ResumeLayout(false);
            this.scLR.Panel1.ResumeLayout(false);
            this.scLR.Panel2.ResumeLayout(false);
            this.scLR.ResumeLayout(false);
            this.scUD.Panel1.ResumeLayout(false);
            this.scUD.Panel2.ResumeLayout(false);
            this.scUD.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlProductInfo.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSize)).EndInit();
            this.pnlPicProduct.ResumeLayout(false);
            this.pnlProductImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbProduct)).EndInit();
            this.pnlProductImgTop.ResumeLayout(false);
            this.pnlBaseInfo.ResumeLayout(false);
            this.pnlTopButton.ResumeLayout(false);
            this.tmTVProgram.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
