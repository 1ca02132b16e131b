/*
 * Builds the controls of a sale-order page: a 33-pixel top strip of action buttons above an info
 * area, which holds a 55-pixel row of field editors over a product image column. Each control is
 * created first and layout is suspended on each container. Properties and parent links are then
 * set, and layout is resumed at the end so docking is worked out once. The customer and item
 * editors open dialog prompts that map ID, code and text fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.ServiceModel;

using ZalveZa.UIBase;
using ZalveZa.WP;
using ZalveZa.CM.Properties;

using Attachment = ZalveZa.Attachment;
using UIBase_Perm = ZalveZa.UIBase_Perm;
using CYSAREX.DWPUB.Contants;

using WFStep = ZalveZa.UIBase.Business.WFStep;
using WorkFlow = ZalveZa.UIBase.Business.WorkFlow;
using ZalveZa.UIBase_Perm;
using System.Data.SqlClient;
namespace ZalveZa.CM
{
    public partial class CMSaleOrder_b : UIPageBase
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private ZalveZa.CM.Controls.TSCMButton btnAdd;
        private ZalveZa.CM.Controls.TSCMButton btnCalPrice;
        private ZalveZa.CM.Controls.TSCMButton btnContinueAdd;
        private ZalveZa.CM.Controls.TSCMButton btnCopy;
        private ZalveZa.CM.Controls.TSCMButton btnDel;
        /// <summary>
        /// A picture box used as a button: it shows an embedded image, takes a hand cursor and
        /// sizes itself to that image.
        /// </summary>
        private System.Windows.Forms.PictureBox btnEditProduct;
        private ZalveZa.CM.Controls.TSCMButton btnMaterial;
        private ZalveZa.CM.Controls.TSCMButton btnPrintRpt;
        private ZalveZa.CM.Controls.TSCMBlueButton btnProductImg;
        private ZalveZa.CM.Controls.TSCMButton btnSave;
        private ZalveZa.CM.Controls.TSCMButton btnSaveAndCal;
        private System.Windows.Forms.ToolStripMenuItem btnShowMax;
        private System.Windows.Forms.PictureBox pbProduct;
        private System.Windows.Forms.Panel pnlBaseInfo;
        private ZalveZa.CM.Controls.AutoPanel pnlEditProduct;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlPic;
        private System.Windows.Forms.Panel pnlPicProduct;
        private System.Windows.Forms.Panel pnlProductImg;
        private System.Windows.Forms.Panel pnlProductImgTop;
        private System.Windows.Forms.Panel pnlProductInfo;
        private System.Windows.Forms.Panel pnlTopButton;
        private System.Windows.Forms.ContextMenuStrip tmTVProgram;
        private ZalveZa.CM.Controls.TSCMPicturePanel tscmPicturePanel;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtBillDate;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtCustomerPhoneNumber;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtDescriptionLong;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtInvoiceName;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtInvoiceQty;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtInvoiceQtyReal;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtItemNCodeName;
        /// <summary>
        /// Read-only and hidden at start; the "#0.####" format shows at most four decimals, so
        /// 3.14159 displays as 3.1416.
        /// </summary>
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtSinglePrice;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtTotalPrice;
        /// <summary>
        /// Docking runs in reverse of the order children are added. pnlTopButton is added after
        /// pnlInfo, so it takes the top 33 pixels first and the filled pnlInfo gets 800 - 33 = 767.
        /// Inside that, pnlBaseInfo takes 55 at the top, pnlPic takes 10 at the bottom, and
        /// pnlEditProduct fills 767 - 55 - 10 = 702. Reordering these Controls.Add calls changes
        /// the split.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMSaleOrder_b));
            this.tmTVProgram = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnShowMax = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.pnlProductInfo = new System.Windows.Forms.Panel();
            this.pnlEditProduct = new ZalveZa.CM.Controls.AutoPanel();
            this.pnlPicProduct = new System.Windows.Forms.Panel();
            this.pnlProductImg = new System.Windows.Forms.Panel();
            this.pbProduct = new System.Windows.Forms.PictureBox();
            this.pnlProductImgTop = new System.Windows.Forms.Panel();
            this.btnEditProduct = new System.Windows.Forms.PictureBox();
            this.pnlPic = new System.Windows.Forms.Panel();
            this.pnlBaseInfo = new System.Windows.Forms.Panel();
            this.txtTotalPrice = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtInvoiceQtyReal = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtSinglePrice = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtDescriptionLong = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtInvoiceQty = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtCustomerPhoneNumber = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtBillDate = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtItemNCodeName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtInvoiceName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.pnlTopButton = new System.Windows.Forms.Panel();
            this.btnCalPrice = new ZalveZa.CM.Controls.TSCMButton();
            this.btnPrintRpt = new ZalveZa.CM.Controls.TSCMButton();
            this.btnContinueAdd = new ZalveZa.CM.Controls.TSCMButton();
            this.btnAdd = new ZalveZa.CM.Controls.TSCMButton();
            this.btnMaterial = new ZalveZa.CM.Controls.TSCMButton();
            this.btnCopy = new ZalveZa.CM.Controls.TSCMButton();
            this.btnDel = new ZalveZa.CM.Controls.TSCMButton();
            this.btnSaveAndCal = new ZalveZa.CM.Controls.TSCMButton();
            this.tscmPicturePanel = new ZalveZa.CM.Controls.TSCMPicturePanel();
            this.btnProductImg = new ZalveZa.CM.Controls.TSCMBlueButton();
            this.btnSave = new ZalveZa.CM.Controls.TSCMButton();
            this.tmTVProgram.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlProductInfo.SuspendLayout();
            this.pnlEditProduct.SuspendLayout();
            this.pnlPicProduct.SuspendLayout();
            this.pnlProductImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbProduct)).BeginInit();
            this.pnlProductImgTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditProduct)).BeginInit();
            this.pnlBaseInfo.SuspendLayout();
            this.pnlTopButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmTVProgram
            // 
            this.tmTVProgram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnShowMax});
            this.tmTVProgram.Name = "tmTVProgram";
            this.tmTVProgram.Size = new System.Drawing.Size(131, 26);
            // 
            // btnShowMax
            // 
            this.btnShowMax.Name = "btnShowMax";
            this.btnShowMax.Size = new System.Drawing.Size(130, 22);
            this.btnShowMax.Text = "";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.pnlInfo);
            this.pnlMain.Controls.Add(this.pnlTopButton);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1300, 800);
            this.pnlMain.TabIndex = 3;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.pnlProductInfo);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(0, 33);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(1300, 767);
            this.pnlInfo.TabIndex = 1;
            // 
            // pnlProductInfo
            // 
            this.pnlProductInfo.Controls.Add(this.pnlEditProduct);
            this.pnlProductInfo.Controls.Add(this.pnlPic);
            this.pnlProductInfo.Controls.Add(this.pnlBaseInfo);
            this.pnlProductInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProductInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlProductInfo.Name = "pnlProductInfo";
            this.pnlProductInfo.Size = new System.Drawing.Size(1300, 767);
            this.pnlProductInfo.TabIndex = 1;
            // 
            // pnlEditProduct
            // 
            this.pnlEditProduct.Controls.Add(this.pnlPicProduct);
            this.pnlEditProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEditProduct.Location = new System.Drawing.Point(0, 55);
            this.pnlEditProduct.Name = "pnlEditProduct";
            this.pnlEditProduct.Size = new System.Drawing.Size(1300, 702);
            this.pnlEditProduct.TabIndex = 6;
            // 
            // pnlPicProduct
            // 
            this.pnlPicProduct.Controls.Add(this.pnlProductImg);
            this.pnlPicProduct.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPicProduct.Location = new System.Drawing.Point(0, 0);
            this.pnlPicProduct.Name = "pnlPicProduct";
            this.pnlPicProduct.Size = new System.Drawing.Size(252, 702);
            this.pnlPicProduct.TabIndex = 5;
            // 
            // pnlProductImg
            // 
            this.pnlProductImg.Controls.Add(this.pbProduct);
            this.pnlProductImg.Controls.Add(this.pnlProductImgTop);
            this.pnlProductImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProductImg.Location = new System.Drawing.Point(0, 0);
            this.pnlProductImg.Margin = new System.Windows.Forms.Padding(0);
            this.pnlProductImg.Name = "pnlProductImg";
            this.pnlProductImg.Padding = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.pnlProductImg.Size = new System.Drawing.Size(252, 702);
            this.pnlProductImg.TabIndex = 5;
            // 
            // pbProduct
            // 
            this.pbProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbProduct.Location = new System.Drawing.Point(3, 38);
            this.pbProduct.Name = "pbProduct";
            this.pbProduct.Size = new System.Drawing.Size(246, 661);
            this.pbProduct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbProduct.TabIndex = 5;
            this.pbProduct.TabStop = false;
            // 
            // pnlProductImgTop
            // 
            this.pnlProductImgTop.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.pnlProductImgTop.Controls.Add(this.btnEditProduct);
            this.pnlProductImgTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProductImgTop.Location = new System.Drawing.Point(3, 6);
            this.pnlProductImgTop.Name = "pnlProductImgTop";
            this.pnlProductImgTop.Size = new System.Drawing.Size(246, 32);
            this.pnlProductImgTop.TabIndex = 5;
            // 
            // btnEditProduct
            // 
            this.btnEditProduct.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditProduct.Image = (System.Drawing.Image)resources.GetObject("btnEditProduct.Image");
            this.btnEditProduct.Location = new System.Drawing.Point(148, 13);
            this.btnEditProduct.Name = "btnEditProduct";
            this.btnEditProduct.Size = new System.Drawing.Size(12, 7);
            this.btnEditProduct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnEditProduct.TabIndex = 6;
            this.btnEditProduct.TabStop = false;
            // 
            // pnlPic
            // 
            this.pnlPic.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPic.Location = new System.Drawing.Point(0, 757);
            this.pnlPic.Name = "pnlPic";
            this.pnlPic.Size = new System.Drawing.Size(1300, 10);
            this.pnlPic.TabIndex = 5;
            this.pnlPic.Visible = false;
            // 
            // pnlBaseInfo
            // 
            this.pnlBaseInfo.Controls.Add(this.txtTotalPrice);
            this.pnlBaseInfo.Controls.Add(this.txtInvoiceQtyReal);
            this.pnlBaseInfo.Controls.Add(this.txtSinglePrice);
            this.pnlBaseInfo.Controls.Add(this.txtDescriptionLong);
            this.pnlBaseInfo.Controls.Add(this.txtInvoiceQty);
            this.pnlBaseInfo.Controls.Add(this.txtCustomerPhoneNumber);
            this.pnlBaseInfo.Controls.Add(this.txtBillDate);
            this.pnlBaseInfo.Controls.Add(this.txtItemNCodeName);
            this.pnlBaseInfo.Controls.Add(this.txtInvoiceName);
            this.pnlBaseInfo.Controls.Add(this.txtCustomer);
            this.pnlBaseInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBaseInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlBaseInfo.Name = "pnlBaseInfo";
            this.pnlBaseInfo.Size = new System.Drawing.Size(1300, 55);
            this.pnlBaseInfo.TabIndex = 0;
            // 
            // txtTotalPrice
            // 
            this.txtTotalPrice.AllowEmpty = false;
            this.txtTotalPrice.BoldCaption = false;
            this.txtTotalPrice.CaptionAutoSize = true;
            this.txtTotalPrice.Caption = "";
            this.txtTotalPrice.CaptionForeColor = System.Drawing.Color.Black;
            this.txtTotalPrice.Format = "#0.####";
            this.txtTotalPrice.PromptDataType = 0;
            this.txtTotalPrice.IsMustInput = false;
            this.txtTotalPrice.Location = new System.Drawing.Point(371, 56);
            this.txtTotalPrice.Name = "txtTotalPrice";
            this.txtTotalPrice.PromptColumnCount = 0;
            this.txtTotalPrice.PromptID = 0;
            this.txtTotalPrice.ReadOnly = true;
            this.txtTotalPrice.ShowBorder = false;
            this.txtTotalPrice.MaxLength = 0;
            this.txtTotalPrice.ShowClearButton = false;
            this.txtTotalPrice.Size = new System.Drawing.Size(150, 18);
            this.txtTotalPrice.TabIndex = 15;
            this.txtTotalPrice.Text = "";
            this.txtTotalPrice.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtTotalPrice.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Number;
            this.txtTotalPrice.Visible = false;
            this.txtTotalPrice.CaptionVisible = true;
            // 
            // txtInvoiceQtyReal
            // 
            this.txtInvoiceQtyReal.AllowEmpty = false;
            this.txtInvoiceQtyReal.BoldCaption = false;
            this.txtInvoiceQtyReal.CaptionAutoSize = true;
            this.txtInvoiceQtyReal.Caption = "";
            this.txtInvoiceQtyReal.CaptionForeColor = System.Drawing.Color.Black;
            this.txtInvoiceQtyReal.Format = "";
            this.txtInvoiceQtyReal.PromptDataType = 0;
            this.txtInvoiceQtyReal.IsMustInput = false;
            this.txtInvoiceQtyReal.Location = new System.Drawing.Point(222, 56);
            this.txtInvoiceQtyReal.Name = "txtInvoiceQtyReal";
            this.txtInvoiceQtyReal.PromptColumnCount = 0;
            this.txtInvoiceQtyReal.PromptID = 0;
            this.txtInvoiceQtyReal.ReadOnly = true;
            this.txtInvoiceQtyReal.ShowBorder = false;
            this.txtInvoiceQtyReal.MaxLength = 0;
            this.txtInvoiceQtyReal.ShowClearButton = false;
            this.txtInvoiceQtyReal.Size = new System.Drawing.Size(88, 18);
            this.txtInvoiceQtyReal.TabIndex = 15;
            this.txtInvoiceQtyReal.Text = "";
            this.txtInvoiceQtyReal.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtInvoiceQtyReal.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Number;
            this.txtInvoiceQtyReal.Visible = false;
            this.txtInvoiceQtyReal.CaptionVisible = true;
            // 
            // txtSinglePrice
            // 
            this.txtSinglePrice.AllowEmpty = false;
            this.txtSinglePrice.BoldCaption = false;
            this.txtSinglePrice.CaptionAutoSize = true;
            this.txtSinglePrice.Caption = "";
            this.txtSinglePrice.CaptionForeColor = System.Drawing.Color.Black;
            this.txtSinglePrice.Format = "#0.####";
            this.txtSinglePrice.PromptDataType = 0;
            this.txtSinglePrice.IsMustInput = false;
            this.txtSinglePrice.Location = new System.Drawing.Point(11, 56);
            this.txtSinglePrice.Name = "txtSinglePrice";
            this.txtSinglePrice.PromptColumnCount = 0;
            this.txtSinglePrice.PromptID = 0;
            this.txtSinglePrice.ReadOnly = true;
            this.txtSinglePrice.ShowBorder = false;
            this.txtSinglePrice.MaxLength = 0;
            this.txtSinglePrice.ShowClearButton = false;
            this.txtSinglePrice.Size = new System.Drawing.Size(150, 18);
            this.txtSinglePrice.TabIndex = 15;
            this.txtSinglePrice.Text = "";
            this.txtSinglePrice.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtSinglePrice.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Number;
            this.txtSinglePrice.Visible = false;
            this.txtSinglePrice.CaptionVisible = true;
            // 
            // txtDescriptionLong
            // 
            this.txtDescriptionLong.AllowEmpty = false;
            this.txtDescriptionLong.BoldCaption = false;
            this.txtDescriptionLong.CaptionAutoSize = true;
            this.txtDescriptionLong.Caption = "";
            this.txtDescriptionLong.CaptionForeColor = System.Drawing.Color.Black;
            this.txtDescriptionLong.PromptDataType = 0;
            this.txtDescriptionLong.IsMustInput = false;
            this.txtDescriptionLong.Location = new System.Drawing.Point(439, 32);
            this.txtDescriptionLong.Name = "txtDescriptionLong";
            this.txtDescriptionLong.PromptColumnCount = 0;
            this.txtDescriptionLong.PromptID = 0;
            this.txtDescriptionLong.ShowBorder = false;
            this.txtDescriptionLong.MaxLength = 0;
            this.txtDescriptionLong.ShowClearButton = false;
            this.txtDescriptionLong.Size = new System.Drawing.Size(328, 18);
            this.txtDescriptionLong.TabIndex = 14;
            this.txtDescriptionLong.Text = "";
            this.txtDescriptionLong.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtDescriptionLong.CaptionVisible = true;
            // 
            // txtInvoiceQty
            // 
            this.txtInvoiceQty.AllowEmpty = false;
            this.txtInvoiceQty.BoldCaption = false;
            this.txtInvoiceQty.Caption = "";
            this.txtInvoiceQty.CaptionForeColor = System.Drawing.Color.Black;
            this.txtInvoiceQty.Format = "";
            this.txtInvoiceQty.PromptDataType = 0;
            this.txtInvoiceQty.IsMustInput = false;
            this.txtInvoiceQty.Location = new System.Drawing.Point(311, 30);
            this.txtInvoiceQty.Name = "txtInvoiceQty";
            this.txtInvoiceQty.PromptColumnCount = 0;
            this.txtInvoiceQty.PromptID = 0;
            this.txtInvoiceQty.ShowBorder = false;
            this.txtInvoiceQty.MaxLength = 0;
            this.txtInvoiceQty.ShowClearButton = false;
            this.txtInvoiceQty.Size = new System.Drawing.Size(111, 18);
            this.txtInvoiceQty.TabIndex = 13;
            this.txtInvoiceQty.Text = "";
            this.txtInvoiceQty.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtInvoiceQty.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Number;
            this.txtInvoiceQty.CaptionVisible = true;
            // 
            // txtCustomerPhoneNumber
            // 
            this.txtCustomerPhoneNumber.AllowEmpty = false;
            this.txtCustomerPhoneNumber.BoldCaption = false;
            this.txtCustomerPhoneNumber.CaptionAutoSize = true;
            this.txtCustomerPhoneNumber.Caption = "";
            this.txtCustomerPhoneNumber.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomerPhoneNumber.PromptDataType = 0;
            this.txtCustomerPhoneNumber.IsMustInput = false;
            this.txtCustomerPhoneNumber.Location = new System.Drawing.Point(439, 6);
            this.txtCustomerPhoneNumber.Name = "txtCustomerPhoneNumber";
            this.txtCustomerPhoneNumber.PromptColumnCount = 0;
            this.txtCustomerPhoneNumber.PromptID = 0;
            this.txtCustomerPhoneNumber.ReadOnly = true;
            this.txtCustomerPhoneNumber.ShowBorder = false;
            this.txtCustomerPhoneNumber.MaxLength = 0;
            this.txtCustomerPhoneNumber.ShowClearButton = false;
            this.txtCustomerPhoneNumber.Size = new System.Drawing.Size(152, 18);
            this.txtCustomerPhoneNumber.TabIndex = 13;
            this.txtCustomerPhoneNumber.Text = "";
            this.txtCustomerPhoneNumber.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtCustomerPhoneNumber.CaptionVisible = true;
            // 
            // txtBillDate
            // 
            this.txtBillDate.AllowEmpty = false;
            this.txtBillDate.BoldCaption = false;
            this.txtBillDate.Caption = "";
            this.txtBillDate.CaptionForeColor = System.Drawing.Color.Black;
            this.txtBillDate.Format = "yyyy-MM-dd";
            this.txtBillDate.PromptDataType = 0;
            this.txtBillDate.IsMustInput = false;
            this.txtBillDate.Location = new System.Drawing.Point(252, 6);
            this.txtBillDate.Name = "txtBillDate";
            this.txtBillDate.PromptColumnCount = 0;
            this.txtBillDate.PromptID = 0;
            this.txtBillDate.ShowBorder = false;
            this.txtBillDate.MaxLength = 0;
            this.txtBillDate.ShowClearButton = false;
            this.txtBillDate.Size = new System.Drawing.Size(170, 18);
            this.txtBillDate.TabIndex = 12;
            this.txtBillDate.Text = "";
            this.txtBillDate.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtBillDate.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtBillDate.CaptionVisible = true;
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.AllowEmpty = false;
            this.txtItemNCodeName.BoldCaption = false;
            this.txtItemNCodeName.Caption = "";
            this.txtItemNCodeName.CaptionForeColor = System.Drawing.Color.Black;
            this.txtItemNCodeName.CodeField = "ItemNCode";
            this.txtItemNCodeName.PromptDataType = 1009;
            this.txtItemNCodeName.IDField = "ItemNCodeID";
            this.txtItemNCodeName.IsMustInput = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(11, 32);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.PromptColumnCount = 3;
            this.txtItemNCodeName.PromptEnabled = true;
            this.txtItemNCodeName.PromptID = 10283;
            this.txtItemNCodeName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Dialog;
            this.txtItemNCodeName.ValueField = "ItemNCode";
            this.txtItemNCodeName.ShowBorder = false;
            this.txtItemNCodeName.MaxLength = 0;
            this.txtItemNCodeName.ShowClearButton = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(294, 18);
            this.txtItemNCodeName.TabIndex = 11;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.TextField = "ItemNCodeName";
            this.txtItemNCodeName.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtItemNCodeName.CaptionVisible = true;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.AllowEmpty = false;
            this.txtInvoiceName.BoldCaption = false;
            this.txtInvoiceName.CaptionAutoSize = true;
            this.txtInvoiceName.Caption = "";
            this.txtInvoiceName.CaptionForeColor = System.Drawing.Color.Black;
            this.txtInvoiceName.PromptDataType = 0;
            this.txtInvoiceName.IsMustInput = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(615, 6);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.PromptColumnCount = 0;
            this.txtInvoiceName.PromptID = 0;
            this.txtInvoiceName.ShowBorder = false;
            this.txtInvoiceName.MaxLength = 0;
            this.txtInvoiceName.ShowClearButton = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(152, 18);
            this.txtInvoiceName.TabIndex = 1;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtInvoiceName.CaptionVisible = true;
            // 
            // txtCustomer
            // 
            this.txtCustomer.AllowEmpty = false;
            this.txtCustomer.BoldCaption = false;
            this.txtCustomer.Caption = "";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeField = "NCode";
            this.txtCustomer.PromptDataType = 0;
            this.txtCustomer.IDField = "NCodeItemID";
            this.txtCustomer.IsMustInput = false;
            this.txtCustomer.Location = new System.Drawing.Point(11, 6);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.PromptColumnCount = 6;
            this.txtCustomer.PromptEnabled = true;
            this.txtCustomer.PromptID = 11056;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Dialog;
            this.txtCustomer.ShowBorder = false;
            this.txtCustomer.MaxLength = 0;
            this.txtCustomer.ShowClearButton = false;
            this.txtCustomer.Size = new System.Drawing.Size(225, 18);
            this.txtCustomer.TabIndex = 0;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextField = "NCodeName";
            this.txtCustomer.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtCustomer.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Number;
            this.txtCustomer.CaptionVisible = true;
            // 
            // pnlTopButton
            // 
            this.pnlTopButton.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.pnlTopButton.Controls.Add(this.btnSave);
            this.pnlTopButton.Controls.Add(this.btnCalPrice);
            this.pnlTopButton.Controls.Add(this.btnPrintRpt);
            this.pnlTopButton.Controls.Add(this.btnContinueAdd);
            this.pnlTopButton.Controls.Add(this.btnAdd);
            this.pnlTopButton.Controls.Add(this.btnMaterial);
            this.pnlTopButton.Controls.Add(this.btnCopy);
            this.pnlTopButton.Controls.Add(this.btnDel);
            this.pnlTopButton.Controls.Add(this.btnSaveAndCal);
            this.pnlTopButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopButton.Location = new System.Drawing.Point(0, 0);
            this.pnlTopButton.Name = "pnlTopButton";
            this.pnlTopButton.Size = new System.Drawing.Size(1300, 33);
            this.pnlTopButton.TabIndex = 0;
            // 
            // btnCalPrice
            // 
            this.btnCalPrice.ButtonText = "";
            this.btnCalPrice.Location = new System.Drawing.Point(646, 3);
            this.btnCalPrice.Name = "btnCalPrice";
            this.btnCalPrice.Size = new System.Drawing.Size(70, 26);
            this.btnCalPrice.TabIndex = 9;
            this.btnCalPrice.Visible = false;
            // 
            // btnPrintRpt
            // 
            this.btnPrintRpt.ButtonText = "";
            this.btnPrintRpt.Location = new System.Drawing.Point(570, 3);
            this.btnPrintRpt.Name = "btnPrintRpt";
            this.btnPrintRpt.Size = new System.Drawing.Size(70, 26);
            this.btnPrintRpt.TabIndex = 8;
            // 
            // btnContinueAdd
            // 
            this.btnContinueAdd.ButtonText = "";
            this.btnContinueAdd.Location = new System.Drawing.Point(85, 3);
            this.btnContinueAdd.Name = "btnContinueAdd";
            this.btnContinueAdd.Size = new System.Drawing.Size(70, 26);
            this.btnContinueAdd.TabIndex = 7;
            // 
            // btnAdd
            // 
            this.btnAdd.ButtonText = "";
            this.btnAdd.Location = new System.Drawing.Point(9, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 26);
            this.btnAdd.TabIndex = 6;
            // 
            // btnMaterial
            // 
            this.btnMaterial.ButtonText = "";
            this.btnMaterial.Location = new System.Drawing.Point(473, 3);
            this.btnMaterial.Name = "btnMaterial";
            this.btnMaterial.Size = new System.Drawing.Size(91, 26);
            this.btnMaterial.TabIndex = 5;
            // 
            // btnCopy
            // 
            this.btnCopy.ButtonText = "";
            this.btnCopy.Location = new System.Drawing.Point(397, 3);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(70, 26);
            this.btnCopy.TabIndex = 2;
            // 
            // btnDel
            // 
            this.btnDel.ButtonText = "";
            this.btnDel.Location = new System.Drawing.Point(321, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 26);
            this.btnDel.TabIndex = 1;
            // 
            // btnSaveAndCal
            // 
            this.btnSaveAndCal.ButtonText = "";
            this.btnSaveAndCal.Location = new System.Drawing.Point(237, 3);
            this.btnSaveAndCal.Name = "btnSaveAndCal";
            this.btnSaveAndCal.Size = new System.Drawing.Size(78, 26);
            this.btnSaveAndCal.TabIndex = 0;
            // 
            // tscmPicturePanel
            // 
            this.tscmPicturePanel.BillID = 0L;
            this.tscmPicturePanel.BillImages = null;
            this.tscmPicturePanel.Location = new System.Drawing.Point(0, 0);
            this.tscmPicturePanel.Name = "tscmPicturePanel";
            this.tscmPicturePanel.ProductID = 0L;
            this.tscmPicturePanel.ProductImages = null;
            this.tscmPicturePanel.SaleOrderID = 0L;
            this.tscmPicturePanel.SaleOrderImages = null;
            this.tscmPicturePanel.Size = new System.Drawing.Size(528, 175);
            this.tscmPicturePanel.TabIndex = 0;
            // 
            // btnProductImg
            // 
            this.btnProductImg.ButtonText = "";
            this.btnProductImg.Location = new System.Drawing.Point(17, 6);
            this.btnProductImg.Name = "btnProductImg";
            this.btnProductImg.Size = new System.Drawing.Size(100, 20);
            this.btnProductImg.TabIndex = 5;
            // 
            // btnSave
            // 
            this.btnSave.ButtonText = "";
            this.btnSave.Location = new System.Drawing.Point(161, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(70, 26);
            this.btnSave.TabIndex = 10;
            // 
            // CMSaleOrder_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "CMSaleOrder_b";
            this.Size = new System.Drawing.Size(1300, 800);
            this.tmTVProgram.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlProductInfo.ResumeLayout(false);
            this.pnlEditProduct.ResumeLayout(false);
            this.pnlPicProduct.ResumeLayout(false);
            this.pnlProductImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbProduct)).EndInit();
            this.pnlProductImgTop.ResumeLayout(false);
            this.pnlProductImgTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditProduct)).EndInit();
            this.pnlBaseInfo.ResumeLayout(false);
            this.pnlTopButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
