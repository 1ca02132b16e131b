/*
 * A dialog page that loads one invoice detail row by its ID, shows its fields read-only, and lets
 * the user close that row with an adjustment amount and a reason. mdecTotalAmount is read once in
 * the Load handler and then used by both TextChanged handlers. Those handlers keep the adjustment
 * editor and the modified-total editor in step, so that modified = total + adjustment. Submitting
 * first asks for confirmation. It then posts a one-row table through ExecuteSP and sets
 * mbolIsClosed so the caller can tell the close went through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;

namespace ZalveZa.SM.ModifyBill
{
    public class SMBillClose_d : UIPageBase
     {
        /// <summary>
        /// The row's loaded TotalAmount, used as the base for the two-way sync. It stays 0 if no
        /// row is found or the column is DBNull.
        /// </summary>
        decimal mdecTotalAmount = 0;
        /// <summary>
        /// The invoice detail key. It is set in the constructor before anything else, because both
        /// the detail query filter and the posted row read it.
        /// </summary>
        private long ID;
        /// <summary>
        /// Set to true only after SaveData returns without throwing. It stays false on cancel or on
        /// error.
        /// </summary>
        public bool mbolIsClosed = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbBillInfo;
        private System.Windows.Forms.Label lblDetailCoding;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblSalesPrice;
        private System.Windows.Forms.Label lblInvoiceQty;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTotalAmount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblDoorPriceAdjust;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label7;
        private ZalveZa.Controls.TSEditor txtModifiedAmount;
        private ZalveZa.Controls.TSEditor txtCloseAdjustAmount;
        private System.Windows.Forms.Label lblTotalAmount1;
        private System.Windows.Forms.Label label9;
        private ZalveZa.Controls.TSEditor txtDescription;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnSubmit;

        public SMBillClose_d(long lInvoiceDetailID)
        {
            ID = lInvoiceDetailID;
            InitializeComponent();
            // Runs after InitializeComponent, because it sets colors on toolStrip1, which must
            // exist by then.
            TSStyleChanged();
            this.DialogSizeAuto = true;
            this.Load += new EventHandler(SMBillClose_d_Load);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            toolStrip1.BackColor = ZalveZa.Styles.CustomStyle.ColorAppBack;
            this.BackColor = ZalveZa.Styles.CustomStyle.ColorAppBack;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        private void SMBillClose_d_Load(object sender, EventArgs e)
        {
            try
            {
                // The handlers are attached before the controls are filled. mdecTotalAmount is
                // assigned before the adjustment editor is filled, so any handler run by that
                // assignment already sees the loaded total.
                txtCloseAdjustAmount.TextChanged += new EventHandler(txtCloseAdjustAmount_TextChanged);
                txtModifiedAmount.TextChanged += new EventHandler(txtModifiedAmount_TextChanged);

                DataView dataviewDetail = GetDetail();
                // Only the first row is used. With zero rows, every label stays empty and the
                // total stays 0.
                if (dataviewDetail.Count > 0)
                {
                    DataRowView drvDetail = (DataRowView)dataviewDetail[0];
                    lblDetailCoding.Text = drvDetail["CustomBrand"].ToString().TrimEnd();
                    lblItemName.Text = drvDetail["ItemNCodeName"].ToString().TrimEnd();
                    // lblTotalAmount1 repeats the same total beside the editors. GetDecimal rounds
                    // it to two places, so 12.344 shows as 12.34.
                    lblTotalAmount.Text =
                        GetDecimal(drvDetail["TotalAmount"], "0.00").ToString();
                    lblTotalAmount1.Text =
                        GetDecimal(drvDetail["TotalAmount"], "0.00").ToString();
                    lblSalesPrice.Text =
                        GetDecimal(drvDetail["BillPrice"], "0.00").ToString();
                    lblInvoiceQty.Text =
                       GetDecimal(drvDetail["InvoiceQty"], "0").ToString();

                    lblDoorPriceAdjust.Text =
                       GetDecimal(drvDetail["DoorPriceAdjust"], "0.00").ToString();
                    if (drvDetail["TotalAmount"] != DBNull.Value)
                    {
                        mdecTotalAmount = Convert.ToDecimal(drvDetail["TotalAmount"]);
                    }
                    txtCloseAdjustAmount.Value4DB = GetDecimal(drvDetail["CloseAdjustAmount"], "0.00").ToString();

                    txtDescription.Value4DB = drvDetail["CloseReason"].ToString().TrimEnd();


                }
            }
            catch (Exception ews)
            {
                WinFunction.DealWithError(ews);
            }
        }

        /// <summary>
        /// Derives the adjustment from the typed total. With a total of 100.00, typing 120 makes
        /// the adjustment 20.
        /// </summary>
        private void txtModifiedAmount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The partner handler is detached while this handler writes. Otherwise writing to
                // the other editor would fire its handler, which would write back here, and the
                // two would keep triggering each other.
                txtCloseAdjustAmount.TextChanged -= new EventHandler(txtCloseAdjustAmount_TextChanged);
                txtCloseAdjustAmount.Value4DB = (ModifiedAmount - mdecTotalAmount);
            }
            catch (Exception ews)
            {
                WinFunction.DealWithError(ews);
            }
            finally
            {
                // Reattached in finally, so the link is restored even when the assignment throws.
                txtCloseAdjustAmount.TextChanged += new EventHandler(txtCloseAdjustAmount_TextChanged);
            }
        }

        /// <summary>
        /// The reverse of the handler above. With a total of 100.00, typing -15 makes the modified
        /// total 85.
        /// </summary>
        private void txtCloseAdjustAmount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.txtModifiedAmount.TextChanged -= new EventHandler(txtModifiedAmount_TextChanged);
                this.txtModifiedAmount.Value4DB = (CloseAdjustAmount +
                    mdecTotalAmount);
            }
            catch (Exception ews)
            {
                WinFunction.DealWithError(ews);
            }
            finally
            {
                this.txtModifiedAmount.TextChanged += new EventHandler(txtModifiedAmount_TextChanged);
            }
        }

        /// <summary>
        /// An empty or unparsable editor reads as 0, so the sync arithmetic never throws on bad
        /// input.
        /// </summary>
        decimal CloseAdjustAmount
        {
            get
            {
                if (txtCloseAdjustAmount.Value4DB.ToString() == "")
                {
                    return 0;
                }

                decimal decOutResult;
                if (Decimal.TryParse(txtCloseAdjustAmount.Value4DB.ToString(), out decOutResult))
                {
                    return decOutResult;
                }
                else
                {
                    return 0;
                }
            }
        }


        decimal ModifiedAmount
        {
            get
            {
                if (txtModifiedAmount.Value4DB.ToString() == "")
                {
                    return 0;
                }

                decimal decOutResult;
                if (Decimal.TryParse(txtModifiedAmount.Value4DB.ToString(), out decOutResult))
                {
                    return decOutResult;
                }
                else
                {
                    return 0;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ews)
            {
                WinFunction.DealWithError(ews);
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveData and the flag run only when the user answers Yes. An exception from
                // SaveData skips the flag and goes to DealWithError.
                if (WinFunction.ShowConfirmMessage("是否确定关闭该生产单？") == DialogResult.Yes)
                {
                    this.SaveData();
                    mbolIsClosed = true;
                }
            }
            catch (Exception ews)
            {
                WinFunction.DealWithError(ews);
            }
        }

        /// <summary>
        /// Packs the close request into a one-row table with typed columns. The row holds the
        /// detail ID, the raw adjustment value, the reason, and the current login name. It is then
        /// sent to the stored procedure chosen by the numeric code.
        /// </summary>
        private void SaveData()
        {
            DataTable PostDT = new DataTable();
            PostDT.Columns.Add("InvoiceDetailID", typeof(Int64));
            PostDT.Columns.Add("CloseReason", typeof(string));
            PostDT.Columns.Add("ClosedBy", typeof(string));
            PostDT.Columns.Add("CloseAdjustAmount", typeof(decimal));
            DataRow r = PostDT.NewRow();
            r["InvoiceDetailID"] = ID;
            // This stores the editor's Value4DB as-is, not the parsed CloseAdjustAmount. The
            // decimal column converts it when the value is assigned.
            r["CloseAdjustAmount"] = txtCloseAdjustAmount.Value4DB;
            r["CloseReason"] = txtDescription.Value4DB;
            r["ClosedBy"] = ZalveZa.AppConfig.Settings.LoginName;
            PostDT.Rows.Add(r);
            PostDT.AcceptChanges();
            DataView dv = null;
            DataSet newDs = null;

            // dv and newDs are passed by ref for the call to fill. Nothing here reads them
            // afterward.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000133, PostDT, ref dv, ref newDs);
        }

        /// <summary>
        /// Queries the single detail row by key. ID is a long, so the filter string holds only
        /// digits. The count and error outputs are passed to ParseDBReturn before the view is
        /// returned.
        /// </summary>
        private DataView GetDetail()
        {
            int vCount = 0;
            CYSAREX.Data.Contants.enDataProxyError errCode = enDataProxyError.None;
            string errMessage = "";
            DataView dv = WSSynCaller.GetOnePage(false, 1000000, "InvoiceDetailID= " + ID, ref vCount, ref errCode, ref errMessage);
            WinFunction.ParseDBReturn(vCount, errCode, errMessage);
            return dv;
        }

        /// <summary>
        /// Parses any value through its string form and returns 0 for null, DBNull (whose string is
        /// empty) or text that does not parse. A non-empty format rounds through a format-and-parse
        /// round trip, so 3.6 with "0" becomes 4.
        /// </summary>
        private decimal GetDecimal(object o, string s)
        {
            decimal outdecimal;
            if (o != null)
            {
                if (Decimal.TryParse(o.ToString(), out outdecimal))
                {
                    if (s != "")
                    {
                        return Convert.ToDecimal(outdecimal.ToString(s));
                    }
                    return outdecimal;
                }
                else
                {
                    if (o.ToString() != "")
                        return 0;
                    return 0;
                }
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// toolStrip1 is added last, so it docks to the top first. gbBillInfo docks below it, and
        /// groupBox1 fills the rest. The two amount editors are decimal-typed and formatted "0.00".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMBillClose_d));
            this.gbBillInfo = new System.Windows.Forms.GroupBox();
            this.lblDoorPriceAdjust = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblTotalAmount = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblInvoiceQty = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSalesPrice = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDetailCoding = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtModifiedAmount = new ZalveZa.Controls.TSEditor();
            this.txtCloseAdjustAmount = new ZalveZa.Controls.TSEditor();
            this.label7 = new System.Windows.Forms.Label();
            this.lblTotalAmount1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDescription = new ZalveZa.Controls.TSEditor();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSubmit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.gbBillInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbBillInfo
            // 
            this.gbBillInfo.Controls.Add(this.lblDoorPriceAdjust);
            this.gbBillInfo.Controls.Add(this.label6);
            this.gbBillInfo.Controls.Add(this.lblTotalAmount);
            this.gbBillInfo.Controls.Add(this.label5);
            this.gbBillInfo.Controls.Add(this.lblInvoiceQty);
            this.gbBillInfo.Controls.Add(this.label4);
            this.gbBillInfo.Controls.Add(this.lblSalesPrice);
            this.gbBillInfo.Controls.Add(this.label3);
            this.gbBillInfo.Controls.Add(this.lblItemName);
            this.gbBillInfo.Controls.Add(this.label2);
            this.gbBillInfo.Controls.Add(this.lblDetailCoding);
            this.gbBillInfo.Controls.Add(this.label1);
            this.gbBillInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbBillInfo.Location = new System.Drawing.Point(5, 40);
            this.gbBillInfo.Margin = new System.Windows.Forms.Padding(8);
            this.gbBillInfo.Name = "gbBillInfo";
            this.gbBillInfo.Padding = new System.Windows.Forms.Padding(5);
            this.gbBillInfo.Size = new System.Drawing.Size(547, 67);
            this.gbBillInfo.TabIndex = 0;
            this.gbBillInfo.TabStop = false;
            this.gbBillInfo.Text = "";
            // 
            // lblDoorPriceAdjust
            // 
            this.lblDoorPriceAdjust.AutoSize = true;
            this.lblDoorPriceAdjust.Location = new System.Drawing.Point(336, 45);
            this.lblDoorPriceAdjust.Name = "lblDoorPriceAdjust";
            this.lblDoorPriceAdjust.Size = new System.Drawing.Size(35, 12);
            this.lblDoorPriceAdjust.TabIndex = 11;
            this.lblDoorPriceAdjust.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(267, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "";
            // 
            // lblTotalAmount
            // 
            this.lblTotalAmount.AutoSize = true;
            this.lblTotalAmount.Location = new System.Drawing.Point(469, 45);
            this.lblTotalAmount.Name = "lblTotalAmount";
            this.lblTotalAmount.Size = new System.Drawing.Size(35, 12);
            this.lblTotalAmount.TabIndex = 9;
            this.lblTotalAmount.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(398, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "";
            // 
            // lblInvoiceQty
            // 
            this.lblInvoiceQty.AutoSize = true;
            this.lblInvoiceQty.Location = new System.Drawing.Point(212, 45);
            this.lblInvoiceQty.Name = "lblInvoiceQty";
            this.lblInvoiceQty.Size = new System.Drawing.Size(35, 12);
            this.lblInvoiceQty.TabIndex = 7;
            this.lblInvoiceQty.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(143, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "";
            // 
            // lblSalesPrice
            // 
            this.lblSalesPrice.AutoSize = true;
            this.lblSalesPrice.Location = new System.Drawing.Point(86, 45);
            this.lblSalesPrice.Name = "lblSalesPrice";
            this.lblSalesPrice.Size = new System.Drawing.Size(35, 12);
            this.lblSalesPrice.TabIndex = 5;
            this.lblSalesPrice.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "";
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.Location = new System.Drawing.Point(338, 19);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(35, 12);
            this.lblItemName.TabIndex = 3;
            this.lblItemName.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(267, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "";
            // 
            // lblDetailCoding
            // 
            this.lblDetailCoding.AutoSize = true;
            this.lblDetailCoding.Location = new System.Drawing.Point(86, 19);
            this.lblDetailCoding.Name = "lblDetailCoding";
            this.lblDetailCoding.Size = new System.Drawing.Size(35, 12);
            this.lblDetailCoding.TabIndex = 1;
            this.lblDetailCoding.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtDescription);
            this.groupBox1.Controls.Add(this.lblTotalAmount1);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtModifiedAmount);
            this.groupBox1.Controls.Add(this.txtCloseAdjustAmount);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(5, 107);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(547, 200);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // txtModifiedAmount
            // 
            this.txtModifiedAmount.CanBeEmpty = true;
            this.txtModifiedAmount.Caption = "";
            this.txtModifiedAmount.FormatString = "0.00";
            this.txtModifiedAmount.IncludeNCodeForbidden = false;
            this.txtModifiedAmount.Location = new System.Drawing.Point(378, 29);
            this.txtModifiedAmount.Name = "txtModifiedAmount";
            this.txtModifiedAmount.NCodeClassID = 0;
            this.txtModifiedAmount.PromptBizObjID = 0;
            this.txtModifiedAmount.ResetInputPromptDataNextTime = false;
            this.txtModifiedAmount.SelectionStart = 0;
            this.txtModifiedAmount.Size = new System.Drawing.Size(160, 25);
            this.txtModifiedAmount.TabIndex = 27;
            this.txtModifiedAmount.Text = "";
            this.txtModifiedAmount.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Decimal;
            // 
            // txtCloseAdjustAmount
            // 
            this.txtCloseAdjustAmount.CanBeEmpty = true;
            this.txtCloseAdjustAmount.Caption = "";
            this.txtCloseAdjustAmount.FormatString = "0.00";
            this.txtCloseAdjustAmount.IncludeNCodeForbidden = false;
            this.txtCloseAdjustAmount.Location = new System.Drawing.Point(184, 29);
            this.txtCloseAdjustAmount.Name = "txtCloseAdjustAmount";
            this.txtCloseAdjustAmount.NCodeClassID = 0;
            this.txtCloseAdjustAmount.PromptBizObjID = 0;
            this.txtCloseAdjustAmount.ResetInputPromptDataNextTime = false;
            this.txtCloseAdjustAmount.SelectionStart = 0;
            this.txtCloseAdjustAmount.Size = new System.Drawing.Size(177, 25);
            this.txtCloseAdjustAmount.TabIndex = 26;
            this.txtCloseAdjustAmount.Text = "";
            this.txtCloseAdjustAmount.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Decimal;
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(3, 160);
            this.label7.Name = "label7";
            this.label7.Padding = new System.Windows.Forms.Padding(5);
            this.label7.Size = new System.Drawing.Size(541, 37);
            this.label7.TabIndex = 0;
            this.label7.Text = "";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalAmount1
            // 
            this.lblTotalAmount1.AutoSize = true;
            this.lblTotalAmount1.Location = new System.Drawing.Point(98, 31);
            this.lblTotalAmount1.Name = "lblTotalAmount1";
            this.lblTotalAmount1.Size = new System.Drawing.Size(35, 12);
            this.lblTotalAmount1.TabIndex = 29;
            this.lblTotalAmount1.Text = "";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(25, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 28;
            this.label9.Text = "";
            // 
            // txtDescription
            // 
            this.txtDescription.BorderSides = ZalveZa.UIControl.enBorderSides.None;
            this.txtDescription.CanBeEmpty = true;
            this.txtDescription.Caption = "";
            this.txtDescription.IncludeNCodeForbidden = false;
            this.txtDescription.Location = new System.Drawing.Point(24, 60);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.NCodeClassID = 0;
            this.txtDescription.PromptBizObjID = 0;
            this.txtDescription.ResetInputPromptDataNextTime = false;
            this.txtDescription.SelectionStart = 0;
            this.txtDescription.Size = new System.Drawing.Size(514, 86);
            this.txtDescription.TabIndex = 30;
            this.txtDescription.Text = "";
            this.txtDescription.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSubmit});
            this.toolStrip1.Location = new System.Drawing.Point(5, 5);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(547, 35);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.ButtonOperationCode = null;
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(33, 32);
            this.btnSubmit.Text = "";
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // SMBillClose_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbBillInfo);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SMBillClose_d";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(557, 312);
            this.gbBillInfo.ResumeLayout(false);
            this.gbBillInfo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
