/*
 * A page where the user picks a supplier, tests the connection to that supplier's web address, and
 * sends the purchase order named in the page parameters. The supplier list is loaded at
 * construction. The WebURL of the chosen row builds a MaterialSaleHelper, which both buttons reuse
 * until the selection changes and the helper is dropped. Confirm first checks the order's item
 * codes and sends the order only if that check passes. It then records the result through a stored
 * procedure and closes the page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.ServiceHelp;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.JointMaterialSale
{
    public class BDPushOrder2MTV : UIPageBase
    {

        #region  -----   私有变量（成员变量）-----

        //   私有变量（成员变量）
        private MaterialSaleHelper mshelper = null;
        /// <summary>
        /// Confirm returns without a message unless this holds a PurchaseOrderNo that parses as a
        /// long.
        /// </summary>
        private StringDict PageParms = null;

        private IContainer components = null;
        private ComboBox cbSupplier;
        private Label label1;
        private ProgressBar prgBar;
        private Button btnConfirm;
        private Button btnConnect;
        private Label lblPush;

        #endregion  -----   私有变量（成员变量）-----

        #region  -----   公共变量（属性）-----
        /// <summary>
        /// Set as an out value by the item-code check during confirm. When the check fails, it is
        /// also copied into Tag.
        /// </summary>
        public string ItemNCodeStr = string.Empty;
        #endregion  -----   公共变量（属性）-----


        #region   -----  构造方法 -----

        public BDPushOrder2MTV(StringDict pageParms)
        {
            InitializeComponent();
            DialogSizeAuto = true;
            PageTitle = "";
            // Must follow InitializeComponent, because it binds the combo box and sets the
            // progress bar range on controls created there.
            LoadSupplierList();
            // Dropping the cached helper makes the next button click connect to the newly selected
            // supplier rather than the old one.
            cbSupplier.SelectedIndexChanged += delegate { mshelper = null; };

            PageParms = pageParms;
        }

        #endregion   -----  构造方法 -----

        #region  -----   重载方法-----

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            OnPageReady(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion  -----   重载方法-----


        #region   -----  事件 -----

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // A helper is created here only when none is cached. Both branches then run the
                // same connection test and report the result.
                if (mshelper == null)
                {
                    string txt = ((DataRowView)cbSupplier.SelectedItem)["WebURL"].ToString();
                    if (txt == null)
                    {
                        txt = "";
                    }
                    string uri = txt;
                    mshelper = new MaterialSaleHelper(uri);

                    if (mshelper.TestConnect())
                    {
                        WinFunction.ShowNormalMessage("连接成功！");
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("连接失败！");
                    }
                }
                else
                {
                    if (mshelper.TestConnect())
                    {
                        WinFunction.ShowNormalMessage("连接成功！");
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("连接失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            DataTable dtHead = null;
            DataRow dr = null;
            DataView nullView = null;
            DataSet nullSet = null;
            string ErrorInfo = string.Empty;

            try
            {
                if (!PageParms.ContainsKey("PurchaseOrderNo"))
                {
                    return;
                }
                if (mshelper == null)
                {
                    string text1 = ((DataRowView)cbSupplier.SelectedItem)["WebURL"].ToString();
                    if (text1 == null)
                    {
                        text1 = "";
                    }
                    string uri = text1;
                    mshelper = new MaterialSaleHelper(uri);
                }

                long purchaseOrderNo;
                // An order number that does not parse ends the method with no message. The parsed
                // value goes into the view filter below.
                if (!long.TryParse(PageParms["PurchaseOrderNo"], out purchaseOrderNo))
                {
                    return;
                }
                // Loads the order's rows from view 60200. The same table feeds both the item-code
                // check and the send.
                DataTable UomData = (DataTable)ClientExcuteSQL.ExecuteViewQuery(60200, "", string.Format("PurchaseOrderNo = {0}", purchaseOrderNo)).Table;
                // The send runs only if the check passes. Whichever call fails leaves its reason
                // in ErrorInfo, which is then shown.
                if (mshelper.IfNCodeExist(UomData, out ErrorInfo, out ItemNCodeStr))
                {
                    if (mshelper.PushOrder2MTV(UomData, out ErrorInfo))
                    {
                        btnConfirm.Enabled = false;
                        lblPush.Text = "成功下单到型材厂";
                        // The bar's maximum is 1, so this value shows it as full.
                        prgBar.Value = 1;

                        // Builds a single row holding the order number and CheckStatus true, then
                        // passes it to stored procedure 1016903 after a successful send.
                        dtHead = new DataTable();
                        dtHead.Columns.Add("PurchaseOrderNo", typeof(long));
                        dtHead.Columns.Add("CheckStatus", typeof(bool));
                        dr = dtHead.NewRow();
                        dr["PurchaseOrderNo"] = PageParms["PurchaseOrderNo"];
                        dr["CheckStatus"] = true;
                        dtHead.Rows.Add(dr);
                        dtHead.AcceptChanges();
                        ClientExcuteSQL.ExecuteSP(1016903, dtHead, ref nullView, ref nullSet);

                        lblPush.ForeColor = Color.Red;
                        WinFunction.ShowNormalMessage("成功下单到型材厂");
                        this.Close();
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage(ErrorInfo);
                    }
                }
                else
                {
                    WinFunction.ShowErrorMessage(ErrorInfo);
                    // When the check fails, the same string stays in ItemNCodeStr and is also
                    // stored in Tag.
                    this.Tag = ItemNCodeStr;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        #endregion   -----  事件 -----

        #region  -----   私有方法 -----

        private void LoadSupplierList()
        {
            // Fetches the supplier ID, display name and WebURL. The buttons read WebURL from the
            // selected row.
            DataTable supplierTable = (DataTable)ClientExcuteSQL.ExecuteViewQuery(31200, "NCodeItemID,NCodeName,WebURL", "").Table;

            cbSupplier.DataSource = new DataView(supplierTable);
            cbSupplier.ValueMember = "NCodeItemID";
            cbSupplier.DisplayMember = "NCodeName";
            cbSupplier.Text = "";
            // Selects the first supplier, so SelectedItem is already set before either button
            // reads WebURL from it.
            cbSupplier.SelectedIndex = 0;

            prgBar.Minimum = 0;
            // A range of 0 to 1 makes the bar a done-or-not indicator, which confirm sets to 1.
            prgBar.Maximum = 1;
        }

        /// <summary>
        /// Creates and places the controls and wires both button Click handlers. Their captions are
        /// left empty here.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbSupplier = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblPush = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbSupplier
            // 
            this.cbSupplier.FormattingEnabled = true;
            this.cbSupplier.Location = new System.Drawing.Point(119, 20);
            this.cbSupplier.Name = "cbSupplier";
            this.cbSupplier.Size = new System.Drawing.Size(121, 20);
            this.cbSupplier.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "";
            // 
            // prgBar
            // 
            this.prgBar.Location = new System.Drawing.Point(119, 55);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(304, 23);
            this.prgBar.TabIndex = 2;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.Location = new System.Drawing.Point(267, 18);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 3;
            this.btnConfirm.Text = "";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConnect.Location = new System.Drawing.Point(348, 18);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 4;
            this.btnConnect.Text = "";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblPush
            // 
            this.lblPush.AutoSize = true;
            this.lblPush.Location = new System.Drawing.Point(48, 62);
            this.lblPush.Name = "lblPush";
            this.lblPush.Size = new System.Drawing.Size(65, 12);
            this.lblPush.TabIndex = 5;
            this.lblPush.Text = "";
            // 
            // BDPushOrder2MTV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPush);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.prgBar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbSupplier);
            this.Name = "BDPushOrder2MTV";
            this.Size = new System.Drawing.Size(452, 104);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion  -----   私有方法 -----
    }
}
