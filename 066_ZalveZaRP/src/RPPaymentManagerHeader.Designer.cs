using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.RP.Controls;

namespace ZalveZa.RP
{
    partial class RPPaymentManagerHeader
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPPaymentManagerHeader));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.pnlButtonOtherPayment = new ZalveZa.Controls.TSButtonPanel();
            this.btnOtherPaymentList = new ZalveZa.Controls.TSImageButtonNew();
            this.btnAddOtherPayment = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonRPInvoice = new ZalveZa.Controls.TSButtonPanel();
            this.tsDoubleLineShape2 = new ZalveZa.Controls.TSDoubleLineShape();
            this.tsDoubleLineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnRPInvoiceDelete = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRPInvoiceUnCancel = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRPInvoiceCancel = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRPInvoiceUnApprove = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRPInvoiceApprove = new ZalveZa.Controls.TSImageButtonNew();
            this.btnAddRPPayment = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonStock = new ZalveZa.Controls.TSButtonPanel();
            this.btnUnApprovePrice = new ZalveZa.Controls.TSImageButtonNew();
            this.btnApprovePrice = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnAddAdvancePayment = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPaymentList = new ZalveZa.Controls.TSImageButtonNew();
            this.btnAddPayment = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ctlPaymentFilter = new ZalveZa.RP.Controls.RPPaymentManagerFilter();
            this.btnGenAdvancePayment = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlButtonOtherPayment.SuspendLayout();
            this.pnlButtonRPInvoice.SuspendLayout();
            this.pnlButtonStock.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlButtonOtherPayment);
            this.pnlButtonNew.Controls.Add(this.pnlButtonRPInvoice);
            this.pnlButtonNew.Controls.Add(this.pnlButtonStock);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1045, 89);
            this.pnlButtonNew.TabIndex = 5;
            // 
            // pnlButtonOtherPayment
            // 
            this.pnlButtonOtherPayment.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonOtherPayment.Controls.Add(this.btnOtherPaymentList);
            this.pnlButtonOtherPayment.Controls.Add(this.btnAddOtherPayment);
            this.pnlButtonOtherPayment.IsMouseEnter = false;
            this.pnlButtonOtherPayment.Location = new System.Drawing.Point(598, 3);
            this.pnlButtonOtherPayment.Name = "pnlButtonOtherPayment";
            this.pnlButtonOtherPayment.PanelText = "";
            this.pnlButtonOtherPayment.Size = new System.Drawing.Size(199, 81);
            this.pnlButtonOtherPayment.TabIndex = 12;
            // 
            // btnOtherPaymentList
            // 
            this.btnOtherPaymentList.BackColor = System.Drawing.Color.Transparent;
            this.btnOtherPaymentList.ButtomText = "";
            this.btnOtherPaymentList.ButtonStyle = 0;
            this.btnOtherPaymentList.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnOtherPaymentList.DropDown = false;
            this.btnOtherPaymentList.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnOtherPaymentList.Image = ((System.Drawing.Image)(resources.GetObject("btnOtherPaymentList.Image")));
            this.btnOtherPaymentList.ItemCollection = null;
            this.btnOtherPaymentList.Items = null;
            this.btnOtherPaymentList.Location = new System.Drawing.Point(100, 1);
            this.btnOtherPaymentList.MenuItems = null;
            this.btnOtherPaymentList.Name = "btnOtherPaymentList";
            this.btnOtherPaymentList.Size = new System.Drawing.Size(95, 58);
            this.btnOtherPaymentList.TabIndex = 2;
            this.btnOtherPaymentList.UseVisualStyleBackColor = true;
            // 
            // btnAddOtherPayment
            // 
            this.btnAddOtherPayment.BackColor = System.Drawing.Color.Transparent;
            this.btnAddOtherPayment.ButtomText = "";
            this.btnAddOtherPayment.ButtonStyle = 0;
            this.btnAddOtherPayment.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnAddOtherPayment.DropDown = false;
            this.btnAddOtherPayment.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnAddOtherPayment.Image = ((System.Drawing.Image)(resources.GetObject("btnAddOtherPayment.Image")));
            this.btnAddOtherPayment.ItemCollection = null;
            this.btnAddOtherPayment.Items = null;
            this.btnAddOtherPayment.Location = new System.Drawing.Point(2, 2);
            this.btnAddOtherPayment.MenuItems = null;
            this.btnAddOtherPayment.Name = "btnAddOtherPayment";
            this.btnAddOtherPayment.Size = new System.Drawing.Size(95, 58);
            this.btnAddOtherPayment.TabIndex = 0;
            this.btnAddOtherPayment.UseVisualStyleBackColor = true;
            // 
            // pnlButtonRPInvoice
            // 
            this.pnlButtonRPInvoice.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonRPInvoice.Controls.Add(this.tsDoubleLineShape2);
            this.pnlButtonRPInvoice.Controls.Add(this.tsDoubleLineShape1);
            this.pnlButtonRPInvoice.Controls.Add(this.btnRPInvoiceDelete);
            this.pnlButtonRPInvoice.Controls.Add(this.btnRPInvoiceUnCancel);
            this.pnlButtonRPInvoice.Controls.Add(this.btnRPInvoiceCancel);
            this.pnlButtonRPInvoice.Controls.Add(this.btnRPInvoiceUnApprove);
            this.pnlButtonRPInvoice.Controls.Add(this.btnRPInvoiceApprove);
            this.pnlButtonRPInvoice.Controls.Add(this.btnAddRPPayment);
            this.pnlButtonRPInvoice.IsMouseEnter = false;
            this.pnlButtonRPInvoice.Location = new System.Drawing.Point(798, 3);
            this.pnlButtonRPInvoice.Name = "pnlButtonRPInvoice";
            this.pnlButtonRPInvoice.PanelText = "";
            this.pnlButtonRPInvoice.Size = new System.Drawing.Size(369, 81);
            this.pnlButtonRPInvoice.TabIndex = 11;
            // 
            // tsDoubleLineShape2
            // 
            this.tsDoubleLineShape2.Line1Color = System.Drawing.Color.White;
            this.tsDoubleLineShape2.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
            this.tsDoubleLineShape2.Location = new System.Drawing.Point(256, 4);
            this.tsDoubleLineShape2.Name = "tsDoubleLineShape2";
            this.tsDoubleLineShape2.Size = new System.Drawing.Size(2, 52);
            this.tsDoubleLineShape2.TabIndex = 8;
            this.tsDoubleLineShape2.Text = "tsDoubleLineShape2";
            // 
            // tsDoubleLineShape1
            // 
            this.tsDoubleLineShape1.Line1Color = System.Drawing.Color.White;
            this.tsDoubleLineShape1.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
            this.tsDoubleLineShape1.Location = new System.Drawing.Point(145, 4);
            this.tsDoubleLineShape1.Name = "tsDoubleLineShape1";
            this.tsDoubleLineShape1.Size = new System.Drawing.Size(2, 52);
            this.tsDoubleLineShape1.TabIndex = 7;
            this.tsDoubleLineShape1.Text = "tsDoubleLineShape1";
            // 
            // btnRPInvoiceDelete
            // 
            this.btnRPInvoiceDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnRPInvoiceDelete.ButtomText = "";
            this.btnRPInvoiceDelete.ButtonStyle = 0;
            this.btnRPInvoiceDelete.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnRPInvoiceDelete.DropDown = false;
            this.btnRPInvoiceDelete.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnRPInvoiceDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnRPInvoiceDelete.Image")));
            this.btnRPInvoiceDelete.ItemCollection = null;
            this.btnRPInvoiceDelete.Items = null;
            this.btnRPInvoiceDelete.Location = new System.Drawing.Point(92, 2);
            this.btnRPInvoiceDelete.MenuItems = null;
            this.btnRPInvoiceDelete.Name = "btnRPInvoiceDelete";
            this.btnRPInvoiceDelete.Size = new System.Drawing.Size(48, 58);
            this.btnRPInvoiceDelete.TabIndex = 6;
            this.btnRPInvoiceDelete.UseVisualStyleBackColor = true;
            // 
            // btnRPInvoiceUnCancel
            // 
            this.btnRPInvoiceUnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnRPInvoiceUnCancel.ButtomText = "";
            this.btnRPInvoiceUnCancel.ButtonStyle = 0;
            this.btnRPInvoiceUnCancel.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnRPInvoiceUnCancel.DropDown = false;
            this.btnRPInvoiceUnCancel.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnRPInvoiceUnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnRPInvoiceUnCancel.Image")));
            this.btnRPInvoiceUnCancel.ItemCollection = null;
            this.btnRPInvoiceUnCancel.Items = null;
            this.btnRPInvoiceUnCancel.Location = new System.Drawing.Point(316, 3);
            this.btnRPInvoiceUnCancel.MenuItems = null;
            this.btnRPInvoiceUnCancel.Name = "btnRPInvoiceUnCancel";
            this.btnRPInvoiceUnCancel.Size = new System.Drawing.Size(48, 58);
            this.btnRPInvoiceUnCancel.TabIndex = 5;
            this.btnRPInvoiceUnCancel.UseVisualStyleBackColor = true;
            // 
            // btnRPInvoiceCancel
            // 
            this.btnRPInvoiceCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnRPInvoiceCancel.ButtomText = "";
            this.btnRPInvoiceCancel.ButtonStyle = 0;
            this.btnRPInvoiceCancel.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnRPInvoiceCancel.DropDown = false;
            this.btnRPInvoiceCancel.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnRPInvoiceCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnRPInvoiceCancel.Image")));
            this.btnRPInvoiceCancel.ItemCollection = null;
            this.btnRPInvoiceCancel.Items = null;
            this.btnRPInvoiceCancel.Location = new System.Drawing.Point(264, 3);
            this.btnRPInvoiceCancel.MenuItems = null;
            this.btnRPInvoiceCancel.Name = "btnRPInvoiceCancel";
            this.btnRPInvoiceCancel.Size = new System.Drawing.Size(48, 58);
            this.btnRPInvoiceCancel.TabIndex = 4;
            this.btnRPInvoiceCancel.UseVisualStyleBackColor = true;
            // 
            // btnRPInvoiceUnApprove
            // 
            this.btnRPInvoiceUnApprove.BackColor = System.Drawing.Color.Transparent;
            this.btnRPInvoiceUnApprove.ButtomText = "";
            this.btnRPInvoiceUnApprove.ButtonStyle = 0;
            this.btnRPInvoiceUnApprove.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnRPInvoiceUnApprove.DropDown = false;
            this.btnRPInvoiceUnApprove.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnRPInvoiceUnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnRPInvoiceUnApprove.Image")));
            this.btnRPInvoiceUnApprove.ItemCollection = null;
            this.btnRPInvoiceUnApprove.Items = null;
            this.btnRPInvoiceUnApprove.Location = new System.Drawing.Point(204, 1);
            this.btnRPInvoiceUnApprove.MenuItems = null;
            this.btnRPInvoiceUnApprove.Name = "btnRPInvoiceUnApprove";
            this.btnRPInvoiceUnApprove.Size = new System.Drawing.Size(48, 58);
            this.btnRPInvoiceUnApprove.TabIndex = 1;
            this.btnRPInvoiceUnApprove.UseVisualStyleBackColor = true;
            // 
            // btnRPInvoiceApprove
            // 
            this.btnRPInvoiceApprove.BackColor = System.Drawing.Color.Transparent;
            this.btnRPInvoiceApprove.ButtomText = "";
            this.btnRPInvoiceApprove.ButtonStyle = 0;
            this.btnRPInvoiceApprove.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnRPInvoiceApprove.DropDown = false;
            this.btnRPInvoiceApprove.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnRPInvoiceApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnRPInvoiceApprove.Image")));
            this.btnRPInvoiceApprove.ItemCollection = null;
            this.btnRPInvoiceApprove.Items = null;
            this.btnRPInvoiceApprove.Location = new System.Drawing.Point(151, 2);
            this.btnRPInvoiceApprove.MenuItems = null;
            this.btnRPInvoiceApprove.Name = "btnRPInvoiceApprove";
            this.btnRPInvoiceApprove.Size = new System.Drawing.Size(48, 58);
            this.btnRPInvoiceApprove.TabIndex = 0;
            this.btnRPInvoiceApprove.UseVisualStyleBackColor = true;
            // 
            // btnAddRPPayment
            // 
            this.btnAddRPPayment.BackColor = System.Drawing.Color.Transparent;
            this.btnAddRPPayment.ButtomText = "";
            this.btnAddRPPayment.ButtonStyle = 0;
            this.btnAddRPPayment.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnAddRPPayment.DropDown = false;
            this.btnAddRPPayment.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnAddRPPayment.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRPPayment.Image")));
            this.btnAddRPPayment.ItemCollection = null;
            this.btnAddRPPayment.Items = null;
            this.btnAddRPPayment.Location = new System.Drawing.Point(16, 3);
            this.btnAddRPPayment.MenuItems = null;
            this.btnAddRPPayment.Name = "btnAddRPPayment";
            this.btnAddRPPayment.Size = new System.Drawing.Size(70, 58);
            this.btnAddRPPayment.TabIndex = 0;
            this.btnAddRPPayment.UseVisualStyleBackColor = true;
            // 
            // pnlButtonStock
            // 
            this.pnlButtonStock.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonStock.Controls.Add(this.btnUnApprovePrice);
            this.pnlButtonStock.Controls.Add(this.btnApprovePrice);
            this.pnlButtonStock.IsMouseEnter = false;
            this.pnlButtonStock.Location = new System.Drawing.Point(444, 3);
            this.pnlButtonStock.Name = "pnlButtonStock";
            this.pnlButtonStock.PanelText = "";
            this.pnlButtonStock.Size = new System.Drawing.Size(153, 81);
            this.pnlButtonStock.TabIndex = 10;
            // 
            // btnUnApprovePrice
            // 
            this.btnUnApprovePrice.BackColor = System.Drawing.Color.Transparent;
            this.btnUnApprovePrice.ButtomText = "";
            this.btnUnApprovePrice.ButtonStyle = 0;
            this.btnUnApprovePrice.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnUnApprovePrice.DropDown = false;
            this.btnUnApprovePrice.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnUnApprovePrice.Image = ((System.Drawing.Image)(resources.GetObject("btnUnApprovePrice.Image")));
            this.btnUnApprovePrice.ItemCollection = null;
            this.btnUnApprovePrice.Items = null;
            this.btnUnApprovePrice.Location = new System.Drawing.Point(68, 3);
            this.btnUnApprovePrice.MenuItems = null;
            this.btnUnApprovePrice.Name = "btnUnApprovePrice";
            this.btnUnApprovePrice.Size = new System.Drawing.Size(83, 58);
            this.btnUnApprovePrice.TabIndex = 0;
            this.btnUnApprovePrice.UseVisualStyleBackColor = true;
            // 
            // btnApprovePrice
            // 
            this.btnApprovePrice.BackColor = System.Drawing.Color.Transparent;
            this.btnApprovePrice.ButtomText = "";
            this.btnApprovePrice.ButtonStyle = 0;
            this.btnApprovePrice.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnApprovePrice.DropDown = false;
            this.btnApprovePrice.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnApprovePrice.Image = ((System.Drawing.Image)(resources.GetObject("btnApprovePrice.Image")));
            this.btnApprovePrice.ItemCollection = null;
            this.btnApprovePrice.Items = null;
            this.btnApprovePrice.Location = new System.Drawing.Point(4, 2);
            this.btnApprovePrice.MenuItems = null;
            this.btnApprovePrice.Name = "btnApprovePrice";
            this.btnApprovePrice.Size = new System.Drawing.Size(58, 58);
            this.btnApprovePrice.TabIndex = 0;
            this.btnApprovePrice.UseVisualStyleBackColor = true;
            // 
            // pnlBillOperate
            // 
            this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillOperate.Controls.Add(this.btnGenAdvancePayment);
            this.pnlBillOperate.Controls.Add(this.btnAddAdvancePayment);
            this.pnlBillOperate.Controls.Add(this.btnPaymentList);
            this.pnlBillOperate.Controls.Add(this.btnAddPayment);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(148, 3);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(294, 81);
            this.pnlBillOperate.TabIndex = 9;
            // 
            // btnAddAdvancePayment
            // 
            this.btnAddAdvancePayment.BackColor = System.Drawing.Color.Transparent;
            this.btnAddAdvancePayment.ButtomText = "";
            this.btnAddAdvancePayment.ButtonStyle = 0;
            this.btnAddAdvancePayment.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnAddAdvancePayment.DropDown = false;
            this.btnAddAdvancePayment.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnAddAdvancePayment.Image = ((System.Drawing.Image)(resources.GetObject("btnAddAdvancePayment.Image")));
            this.btnAddAdvancePayment.ItemCollection = null;
            this.btnAddAdvancePayment.Items = null;
            this.btnAddAdvancePayment.Location = new System.Drawing.Point(77, 3);
            this.btnAddAdvancePayment.MenuItems = null;
            this.btnAddAdvancePayment.Name = "btnAddAdvancePayment";
            this.btnAddAdvancePayment.Size = new System.Drawing.Size(70, 58);
            this.btnAddAdvancePayment.TabIndex = 2;
            this.btnAddAdvancePayment.UseVisualStyleBackColor = true;
            // 
            // btnPaymentList
            // 
            this.btnPaymentList.BackColor = System.Drawing.Color.Transparent;
            this.btnPaymentList.ButtomText = "";
            this.btnPaymentList.ButtonStyle = 0;
            this.btnPaymentList.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnPaymentList.DropDown = false;
            this.btnPaymentList.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnPaymentList.Image = ((System.Drawing.Image)(resources.GetObject("btnPaymentList.Image")));
            this.btnPaymentList.ItemCollection = null;
            this.btnPaymentList.Items = null;
            this.btnPaymentList.Location = new System.Drawing.Point(153, 3);
            this.btnPaymentList.MenuItems = null;
            this.btnPaymentList.Name = "btnPaymentList";
            this.btnPaymentList.Size = new System.Drawing.Size(70, 58);
            this.btnPaymentList.TabIndex = 1;
            this.btnPaymentList.UseVisualStyleBackColor = true;
            // 
            // btnAddPayment
            // 
            this.btnAddPayment.BackColor = System.Drawing.Color.Transparent;
            this.btnAddPayment.ButtomText = "";
            this.btnAddPayment.ButtonStyle = 0;
            this.btnAddPayment.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnAddPayment.DropDown = false;
            this.btnAddPayment.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnAddPayment.Image = ((System.Drawing.Image)(resources.GetObject("btnAddPayment.Image")));
            this.btnAddPayment.ItemCollection = null;
            this.btnAddPayment.Items = null;
            this.btnAddPayment.Location = new System.Drawing.Point(1, 3);
            this.btnAddPayment.MenuItems = null;
            this.btnAddPayment.Name = "btnAddPayment";
            this.btnAddPayment.Size = new System.Drawing.Size(70, 58);
            this.btnAddPayment.TabIndex = 0;
            this.btnAddPayment.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(3, 3);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(143, 81);
            this.pnlQuery.TabIndex = 1;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "";
            this.btnFieldShow.ButtonStyle = 1;
            this.btnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnFieldShow.DropDown = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.btnFieldShow.ItemCollection = null;
            this.btnFieldShow.Items = null;
            this.btnFieldShow.Location = new System.Drawing.Point(57, 30);
            this.btnFieldShow.MenuItems = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.btnFieldShow.TabIndex = 6;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;
            // 
            // btnBillTaxis
            // 
            this.btnBillTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnBillTaxis.ButtomText = "";
            this.btnBillTaxis.ButtonStyle = 1;
            this.btnBillTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnBillTaxis.DropDown = false;
            this.btnBillTaxis.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnBillTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.btnBillTaxis.ItemCollection = null;
            this.btnBillTaxis.Items = null;
            this.btnBillTaxis.Location = new System.Drawing.Point(57, 5);
            this.btnBillTaxis.MenuItems = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.Text = "tsImageButtonNew1";
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            // 
            // lineShape1
            // 
            this.lineShape1.Line1Color = System.Drawing.Color.White;
            this.lineShape1.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
            this.lineShape1.Location = new System.Drawing.Point(53, 5);
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Size = new System.Drawing.Size(2, 52);
            this.lineShape1.TabIndex = 4;
            this.lineShape1.Text = "tsDoubleLineShape1";
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 0;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(3, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ctlPaymentFilter);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 89);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1045, 457);
            this.panel1.TabIndex = 6;
            // 
            // ctlPaymentFilter
            // 
            this.ctlPaymentFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.ctlPaymentFilter.Location = new System.Drawing.Point(0, 0);
            this.ctlPaymentFilter.Name = "ctlPaymentFilter";
            this.ctlPaymentFilter.Size = new System.Drawing.Size(203, 457);
            this.ctlPaymentFilter.TabIndex = 0;
            // 
            // btnGenAdvancePayment
            // 
            this.btnGenAdvancePayment.BackColor = System.Drawing.Color.Transparent;
            this.btnGenAdvancePayment.ButtomText = "";
            this.btnGenAdvancePayment.ButtonStyle = 0;
            this.btnGenAdvancePayment.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnGenAdvancePayment.DropDown = false;
            this.btnGenAdvancePayment.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnGenAdvancePayment.Image = ((System.Drawing.Image)(resources.GetObject("btnGenAdvancePayment.Image")));
            this.btnGenAdvancePayment.ItemCollection = null;
            this.btnGenAdvancePayment.Items = null;
            this.btnGenAdvancePayment.Location = new System.Drawing.Point(230, 3);
            this.btnGenAdvancePayment.MenuItems = null;
            this.btnGenAdvancePayment.Name = "btnGenAdvancePayment";
            this.btnGenAdvancePayment.Size = new System.Drawing.Size(58, 58);
            this.btnGenAdvancePayment.TabIndex = 3;
            this.btnGenAdvancePayment.UseVisualStyleBackColor = false;
            // 
            // RPPaymentManagerHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "RPPaymentManagerHeader";
            this.Size = new System.Drawing.Size(1045, 546);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlButtonOtherPayment.ResumeLayout(false);
            this.pnlButtonRPInvoice.ResumeLayout(false);
            this.pnlButtonStock.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        private System.Windows.Forms.Panel panel1;
        private ZalveZa.RP.Controls.RPPaymentManagerFilter ctlPaymentFilter;
        private ZalveZa.Controls.TSButtonPanel pnlBillOperate;
        private ZalveZa.Controls.TSImageButtonNew btnAddPayment;
        private ZalveZa.Controls.TSButtonPanel pnlButtonStock;
        private ZalveZa.Controls.TSImageButtonNew btnApprovePrice;
        private ZalveZa.Controls.TSImageButtonNew btnUnApprovePrice;
        private ZalveZa.Controls.TSImageButtonNew btnPaymentList;
        private ZalveZa.Controls.TSButtonPanel pnlButtonRPInvoice;
        private ZalveZa.Controls.TSImageButtonNew btnRPInvoiceApprove;
        private ZalveZa.Controls.TSImageButtonNew btnAddRPPayment;
        private ZalveZa.Controls.TSImageButtonNew btnRPInvoiceUnApprove;
        private ZalveZa.Controls.TSImageButtonNew btnRPInvoiceCancel;
        private ZalveZa.Controls.TSImageButtonNew btnRPInvoiceUnCancel;
        private ZalveZa.Controls.TSImageButtonNew btnRPInvoiceDelete;
        private ZalveZa.Controls.TSDoubleLineShape tsDoubleLineShape2;
        private ZalveZa.Controls.TSDoubleLineShape tsDoubleLineShape1;
        private ZalveZa.Controls.TSButtonPanel pnlButtonOtherPayment;
        private ZalveZa.Controls.TSImageButtonNew btnAddOtherPayment;
        private ZalveZa.Controls.TSImageButtonNew btnOtherPaymentList;
        private ZalveZa.Controls.TSImageButtonNew btnAddAdvancePayment;
        private ZalveZa.Controls.TSImageButtonNew btnGenAdvancePayment;
    }
}
