/*
 * A pop-up WinForms control for confirming the stock-in of one invoice detail row, split over
 * seven categories of quantities. The constructor takes the grid row, loads any earlier
 * confirmation through view query 1011800 and shows the label counts and the already-stocked
 * counts. The user then types this round's quantities into seven text boxes. The OK button checks
 * permission and runs PerformInStock, which sends a one-row DataTable to procedure 1011805. It
 * then re-reads the detail, writes the progress back into the grid row and reloads the labels.
 * TSAutoQueryEventHandler is raised only when the procedure reports the detail fully stocked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.SNForm
{
    /// <summary>
    /// 进行入库确认录入的界面
    /// </summary>
    public class SNInStockBill : UserControl
    {
        /// <summary>
        /// Raised through OnTSAutoQueryEventHandler after a stock-in that the procedure reports as
        /// complete, so the host can requery its list.
        /// </summary>
        public event EventHandler TSAutoQueryEventHandler;
        /// <summary>
        /// The data row behind mdgvr; it supplies InvoiceNo, InvoiceDetailID, SNQty and
        /// InStockedQty.
        /// </summary>
        private DataRow mrowCurrent;
        /// <summary>
        /// The grid row this control was opened for; its InStockedQty and InStockProcess cells are
        /// overwritten after each successful stock-in.
        /// </summary>
        private DataGridViewRow mdgvr;
        /// <summary>
        /// Closed by the close link; the host must assign it, otherwise lkClosed_LinkClicked fails
        /// and the exception goes to DealWithError.
        /// </summary>
        public ZalveZa.UIControl.TSPopupContainer mPopup;

        public ZalveZa.Controls.TSDataGridViewExt mgrdMain;
        /// <summary>
        /// Text boxes that were clicked and have not lost focus yet, so only the first click into a
        /// box selects all of its text.
        /// </summary>
        private List<TextBox> rtxts;
        public bool IsPerformInStock;

        /// <summary>
        /// DataBoundItem must be a DataRowView, or the cast yields null and reading Row throws.
        /// FillSNQty runs before the TextChanged handlers are attached, so the initial load does no
        /// permission checks.
        /// </summary>
        public SNInStockBill(DataGridViewRow dgvr)
        {
            InitializeComponent();
            rtxts = new List<TextBox>();
            mdgvr = dgvr;
            mrowCurrent = (dgvr.DataBoundItem as DataRowView).Row;
            // NVL maps null, DBNull and unparseable values to 0, so a missing id queries for
            // InvoiceDetailID=0.
            long intInvoiceDetailID = NVL(mrowCurrent["InvoiceDetailID"]);
            FillSNQty(intInvoiceDetailID);
            txtBoard.TextChanged += new EventHandler(txt_TextChanged);
            txtFan.TextChanged += new EventHandler(txt_TextChanged);
            txtFram.TextChanged += new EventHandler(txt_TextChanged);
            txtGlass.TextChanged += new EventHandler(txt_TextChanged);
            txtWaist.TextChanged += new EventHandler(txt_TextChanged);
            txtFitting.TextChanged += new EventHandler(txt_TextChanged);
            txtOther.TextChanged += new EventHandler(txt_TextChanged);
            txtBoard.LostFocus += new EventHandler(txt_LostFocus);
            txtBoard.Click += new EventHandler(txt_Click);
            txtFan.LostFocus += new EventHandler(txt_LostFocus);
            txtFan.Click += new EventHandler(txt_Click);
            txtFram.LostFocus += new EventHandler(txt_LostFocus);
            txtFram.Click += new EventHandler(txt_Click);
            txtGlass.LostFocus += new EventHandler(txt_LostFocus);
            txtGlass.Click += new EventHandler(txt_Click);
            txtWaist.LostFocus += new EventHandler(txt_LostFocus);
            txtWaist.Click += new EventHandler(txt_Click);
            txtFitting.LostFocus += new EventHandler(txt_LostFocus);
            txtFitting.Click += new EventHandler(txt_Click);
            txtOther.LostFocus += new EventHandler(txt_LostFocus);
            txtOther.Click += new EventHandler(txt_Click);

            this.Disposed += new EventHandler(SNInStockBill_Disposed);
        }

        protected void OnTSAutoQueryEventHandler(EventArgs args)
        {
            if (TSAutoQueryEventHandler != null)
                TSAutoQueryEventHandler(this, args);
        }

        private void SNInStockBill_Disposed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removing the box from rtxts re-arms select-all for the next click into it.
        /// </summary>
        private void txt_LostFocus(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;

                if (rtxts.Contains(txt)) rtxts.Remove(txt);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// A click while the box is already in rtxts leaves the caret where the user clicked.
        /// </summary>
        private void txt_Click(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;

                if (!rtxts.Contains(txt))
                {
                    rtxts.Add(txt);
                    txt.Select(0, txt.Text.Length);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Every edit in any of the seven boxes rechecks permission Q10006_SaveSN. If that call
        /// throws, the running total is left as it was. Example: "5" in frame and "abc" in fan
        /// shows 5.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                PerformVerifyPermission.VerifyPermissionByOptCode("Q10006_SaveSN");
                lblTotalCurrentInStock.Text = NVLSNQty.ToString();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 获得已入库数量（一般为空）
        /// </summary>
        /// <param name="intDetailID"></param>
        private void FillSNQty(long intDetailID)
        {
            // The filter string is built from the numeric id; only the first matching row is used.
            DataView dataView = ClientExcuteSQL.ExecuteViewQuery(1011800, "InvoiceDetailID=" + intDetailID);
            //如果之前有入库确认，则可以编辑此确认
            if (dataView.Count > 0)
            {
                DataRowView drv = dataView[0];
                //填充默认的本次入库
                lblDefaultFram.Text = NVLInt(drv["FactFramSNQty"]).ToString();
                lblDefaultFan.Text = NVLInt(drv["FactFanSNQty"]).ToString();
                lblDefaultGlass.Text = NVLInt(drv["FactGlassSNQty"]).ToString();
                lblDefaultWaist.Text = NVLInt(drv["FactWaistSNQty"]).ToString();
                lblDefaultBoard.Text = NVLInt(drv["FactBoardSNQty"]).ToString();
                lblDefaultFitting.Text = NVLInt(drv["FactFittingSNQty"]).ToString();
                lblDefaultOther.Text = NVLInt(drv["FactOtherSNQty"]).ToString();
                //填充已经完成入库的项
                lblFramInStock.Text = NVLInt(drv["InStockedFramSNQty"]).ToString();
                lblFanInStock.Text = NVLInt(drv["InStockedFanSNQty"]).ToString();
                lblGlassInStock.Text = NVLInt(drv["InStockedGlassSNQty"]).ToString();
                lblBoardInStock.Text = NVLInt(drv["InStockedBoardSNQty"]).ToString();
                lblWaistInStock.Text = NVLInt(drv["InStockedWaistSNQty"]).ToString();
                lblFittingInStock.Text = NVLInt(drv["InStockedFittingSNQty"]).ToString();
                lblOtherInStock.Text = NVLInt(drv["InStockedOhterSNQty"]).ToString();
                rbInStockDescription.Text = drv["InStockDescription"].ToString().TrimEnd();
                // When called again from PerformInStock, the handlers are attached, so each box
                // that held text fires txt_TextChanged here, which resets the total to 0.
                txtFram.Text = "";
                txtFan.Text = "";
                txtGlass.Text = "";
                txtWaist.Text = "";
                txtFitting.Text = "";
                txtBoard.Text = "";
                txtOther.Text = "";
            }
            else
            {
                // With no earlier confirmation, every count shows zero and the remark is emptied,
                // but the text boxes are left untouched.
                lblDefaultFram.Text = "0";
                lblDefaultFan.Text = "0";
                lblDefaultGlass.Text = "0";
                lblDefaultWaist.Text = "0";
                lblDefaultBoard.Text = "0";
                lblDefaultFitting.Text = "0";
                lblDefaultOther.Text = "0";
                lblFramInStock.Text = "0";
                lblFanInStock.Text = "0";
                lblGlassInStock.Text = "0";
                lblBoardInStock.Text = "0";
                lblWaistInStock.Text = "0";
                lblFittingInStock.Text = "0";
                lblOtherInStock.Text = "0";
                rbInStockDescription.Text = "";
            }
            // Overall totals come from the bound row rather than from the query, so they show
            // whatever that row holds at call time.
            lblTotalSNQty.Text = NVLInt(mrowCurrent["SNQty"]).ToString();
            lblTotalInStock.Text = NVLInt(mrowCurrent["InStockedQty"]).ToString();
        }

        /// <summary>
        /// 聚焦第一个控件
        /// </summary>
        public void FocusFirstControl()
        {
            // Public so the host can place the caret in the first entry box, with its text
            // selected, after showing the pop-up.
            txtFram.Focus();
            txtFram.Select(0, txtFram.Text.Length);
        }

        private void PerformInStock()
        {
            int intFramInStock = 0;
            int intFanInStock = 0;
            int intGlassInStock = 0;
            int intFittingInStock = 0;
            int intWaistInStock = 0;
            int intBoardInStock = 0;
            int intOtherInStock = 0;
            bool isAllInStocked;
            //全部入库，则自动填充全部入库数，再进行入库
            if (NVLSNQty == 0)
            {
                if (WinFunction.ShowConfirmMessage("是否按标签数进行全部入库？") == DialogResult.Yes)
                {
                    intFramInStock = NVLInt(lblDefaultFram.Text) - NVLInt(lblFramInStock.Text);
                    intFanInStock = NVLInt(lblDefaultFan.Text) - NVLInt(lblFanInStock.Text);
                    intGlassInStock = NVLInt(lblDefaultGlass.Text) - NVLInt(lblGlassInStock.Text);
                    intWaistInStock = NVLInt(lblDefaultWaist.Text) - NVLInt(lblWaistInStock.Text);
                    intFittingInStock = NVLInt(lblDefaultFitting.Text) - NVLInt(lblFittingInStock.Text);
                    intBoardInStock = NVLInt(lblDefaultBoard.Text) - NVLInt(lblBoardInStock.Text);
                    intOtherInStock = NVLInt(lblDefaultOther.Text) - NVLInt(lblOtherInStock.Text);
                }
                else
                {
                    // Declining ends the method without calling the procedure or touching the
                    // grid.
                    return;
                }
            }
            else
            {
                // Entered values are sent as typed; nothing here compares them with the remaining
                // counts.
                intFramInStock = NVLInt(txtFram.Text);
                intFanInStock = NVLInt(txtFan.Text);
                intGlassInStock = NVLInt(txtGlass.Text);
                intFittingInStock = NVLInt(txtFitting.Text);
                intWaistInStock = NVLInt(txtWaist.Text);
                intBoardInStock = NVLInt(txtBoard.Text);
                intOtherInStock = NVLInt(txtOther.Text);
            }
            // Only a procedure result can turn this to true; a failed or empty result keeps the
            // event from being raised.
            isAllInStocked = false;

            DataTable dt = new DataTable();
            dt.Columns.Add("InvoiceNo", typeof(long));
            dt.Columns.Add("InvoiceDetailID", typeof(long));
            dt.Columns.Add("InStockFramSNQty", typeof(int));
            dt.Columns.Add("InStockFanSNQty", typeof(int));
            dt.Columns.Add("InStockGlassSNQty", typeof(int));
            dt.Columns.Add("InStockWaistSNQty", typeof(int));
            dt.Columns.Add("InStockFittingSNQty", typeof(int));
            dt.Columns.Add("InStockBoardSNQty", typeof(int));
            dt.Columns.Add("InStockOtherSNQty", typeof(int));
            dt.Columns.Add("IsAllInStocked", typeof(Boolean));
            dt.Columns.Add("InStockDescription", typeof(string));
            DataRow newRow = dt.NewRow();
            newRow["InvoiceNo"] = NVL(mrowCurrent["InvoiceNo"]);
            newRow["InvoiceDetailID"] = NVL(mrowCurrent["InvoiceDetailID"]);
            newRow["InStockFramSNQty"] = intFramInStock;
            newRow["InStockFanSNQty"] = intFanInStock;
            newRow["InStockGlassSNQty"] = intGlassInStock;
            newRow["InStockWaistSNQty"] = intWaistInStock;
            newRow["InStockFittingSNQty"] = intFittingInStock;
            newRow["InStockBoardSNQty"] = intBoardInStock;
            newRow["InStockOtherSNQty"] = intOtherInStock;
            newRow["InStockDescription"] = rbInStockDescription.Text;
            dt.Rows.Add(newRow);
            // The row becomes Unchanged before the table is handed to ExecuteSP.
            dt.AcceptChanges();

            DataView dataView = null;
            DataSet dataSet = null;
            string strMsg = null;
            ClientExcuteSQL.ExecuteSP(1011805, dt, ref dataView, ref dataSet, ref strMsg);
            // Any message other than an empty string is shown, and the refresh is skipped, so the
            // grid and labels keep their old values.
            if (strMsg != "")
            {
                WinFunction.ShowNormalMessage(strMsg);
                return;
            }
            if (dataSet != null)
            {
                if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    // Reads the first row of the first returned table. A DBNull here makes
                    // Convert.ToBoolean throw, which reaches DealWithError through btnOK_Click.
                    isAllInStocked = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["@IsAllInStocked"]);
                }
            }
            // Query 1000000 re-reads the detail so the grid row shows the new progress. FillSNQty
            // then clears the boxes, so a second OK with empty boxes falls into the
            // remaining-amount mode.
            DataView dvDetail = ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceDetailID=" + mrowCurrent["InvoiceDetailID"].ToString());
            if (dvDetail.Count > 0)
            {
                mdgvr.Cells["InStockedQty"].Value = dvDetail[0]["InStockedQty"];
                mdgvr.Cells["InStockProcess"].Value = dvDetail[0]["InStockProcess"];
                FillSNQty(Convert.ToInt64(mrowCurrent["InvoiceDetailID"]));
            }
            if (isAllInStocked)
            {
                // The message is looked up by key before the host is told to requery.
                TSShowMessageBox.Show("", "MB_AllInStocked");
                OnTSAutoQueryEventHandler(new EventArgs());
            }
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Permission Q10007_InStock is checked before any stock-in work. Its exceptions
                // and those of PerformInStock are all routed to DealWithError.
                PerformVerifyPermission.VerifyPermissionByOptCode("Q10007_InStock");
                this.PerformInStock();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sum of the seven entry boxes, each read through NVLInt. It drives both the running total
        /// label and the choice of mode in PerformInStock.
        /// </summary>
        private int NVLSNQty
        {
            get
            {
                return NVLInt(txtFram.Text) + NVLInt(txtFan.Text) + NVLInt(txtGlass.Text) + NVLInt(txtBoard.Text) + NVLInt(txtWaist.Text) + NVLInt(txtFitting.Text) + NVLInt(txtOther.Text);
            }
        }

        /// <summary>
        /// Parses the trailing-trimmed text as decimal; unparseable text stays 0. The "0" format
        /// rounds to a whole number, so "4.6" gives 5. Values outside int range make
        /// Convert.ToInt32 throw.
        /// </summary>
        private int NVLInt(object rVar)
        {
            decimal d = 0;
            if (rVar == null)
                return 0;
            if (rVar == DBNull.Value)
                return 0;
            decimal.TryParse(rVar.ToString().TrimEnd(), out d);
            return Convert.ToInt32(d.ToString("0"));
        }

        /// <summary>
        /// Parses as long only, so text with a decimal part such as "12.0" gives 0.
        /// </summary>
        private long NVL(object rVar)
        {
            long r = 0;
            if (rVar == null)
                return 0;
            if (rVar == DBNull.Value)
                return 0;
            long.TryParse(rVar.ToString(), out r);
            return r;
        }

        void lkClosed_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Only closes the popup; nothing entered is saved by this.
                mPopup.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only the base disposal does work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three columns per category: label count at x=64, already stocked at 100 and the
        /// entry box at 136. Only the OK button and close link get handlers here; the text box
        /// handlers are attached in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFitting = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBoard = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtGlass = new System.Windows.Forms.TextBox();
            this.txtWaist = new System.Windows.Forms.TextBox();
            this.txtFan = new System.Windows.Forms.TextBox();
            this.txtFram = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblDefaultFram = new System.Windows.Forms.Label();
            this.lblDefaultFan = new System.Windows.Forms.Label();
            this.lblDefaultWaist = new System.Windows.Forms.Label();
            this.lblDefaultGlass = new System.Windows.Forms.Label();
            this.lblDefaultBoard = new System.Windows.Forms.Label();
            this.lblDefaultFitting = new System.Windows.Forms.Label();
            this.lblDefaultOther = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblOtherInStock = new System.Windows.Forms.Label();
            this.lblFittingInStock = new System.Windows.Forms.Label();
            this.lblBoardInStock = new System.Windows.Forms.Label();
            this.lblGlassInStock = new System.Windows.Forms.Label();
            this.lblWaistInStock = new System.Windows.Forms.Label();
            this.lblFanInStock = new System.Windows.Forms.Label();
            this.lblFramInStock = new System.Windows.Forms.Label();
            this.lblTotalInStock = new System.Windows.Forms.Label();
            this.lblTotalSNQty = new System.Windows.Forms.Label();
            this.lblTotalCurrentInStock = new System.Windows.Forms.Label();
            this.lkClosed = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.rbInStockDescription = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 191);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 41;
            this.label8.Text = "合计：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 148);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 37;
            this.label6.Text = "配件";
            // 
            // txtFitting
            // 
            this.txtFitting.Location = new System.Drawing.Point(136, 145);
            this.txtFitting.Name = "txtFitting";
            this.txtFitting.Size = new System.Drawing.Size(41, 21);
            this.txtFitting.TabIndex = 36;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 35;
            this.label5.Text = "板材";
            // 
            // txtBoard
            // 
            this.txtBoard.Location = new System.Drawing.Point(136, 122);
            this.txtBoard.Name = "txtBoard";
            this.txtBoard.Size = new System.Drawing.Size(41, 21);
            this.txtBoard.TabIndex = 34;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 33;
            this.label4.Text = "玻璃";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 32;
            this.label3.Text = "腰头";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 31;
            this.label2.Text = "门扇";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 30;
            this.label1.Text = "门框";
            // 
            // txtGlass
            // 
            this.txtGlass.Location = new System.Drawing.Point(136, 98);
            this.txtGlass.Name = "txtGlass";
            this.txtGlass.Size = new System.Drawing.Size(41, 21);
            this.txtGlass.TabIndex = 29;
            // 
            // txtWaist
            // 
            this.txtWaist.Location = new System.Drawing.Point(136, 76);
            this.txtWaist.Name = "txtWaist";
            this.txtWaist.Size = new System.Drawing.Size(41, 21);
            this.txtWaist.TabIndex = 28;
            // 
            // txtFan
            // 
            this.txtFan.Location = new System.Drawing.Point(136, 53);
            this.txtFan.Name = "txtFan";
            this.txtFan.Size = new System.Drawing.Size(41, 21);
            this.txtFan.TabIndex = 27;
            // 
            // txtFram
            // 
            this.txtFram.Location = new System.Drawing.Point(136, 30);
            this.txtFram.Name = "txtFram";
            this.txtFram.Size = new System.Drawing.Size(41, 21);
            this.txtFram.TabIndex = 26;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 170);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 46;
            this.label9.Text = "其他";
            // 
            // txtOther
            // 
            this.txtOther.Location = new System.Drawing.Point(136, 167);
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(41, 21);
            this.txtOther.TabIndex = 45;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(179, 12);
            this.label7.TabIndex = 47;
            this.label7.Text = "标签类型|标签数|已入|本次入库";
            // 
            // lblDefaultFram
            // 
            this.lblDefaultFram.AutoSize = true;
            this.lblDefaultFram.Location = new System.Drawing.Point(64, 33);
            this.lblDefaultFram.Name = "lblDefaultFram";
            this.lblDefaultFram.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFram.TabIndex = 48;
            this.lblDefaultFram.Text = "0";
            // 
            // lblDefaultFan
            // 
            this.lblDefaultFan.AutoSize = true;
            this.lblDefaultFan.Location = new System.Drawing.Point(64, 56);
            this.lblDefaultFan.Name = "lblDefaultFan";
            this.lblDefaultFan.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFan.TabIndex = 49;
            this.lblDefaultFan.Text = "0";
            // 
            // lblDefaultWaist
            // 
            this.lblDefaultWaist.AutoSize = true;
            this.lblDefaultWaist.Location = new System.Drawing.Point(64, 79);
            this.lblDefaultWaist.Name = "lblDefaultWaist";
            this.lblDefaultWaist.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultWaist.TabIndex = 50;
            this.lblDefaultWaist.Text = "0";
            // 
            // lblDefaultGlass
            // 
            this.lblDefaultGlass.AutoSize = true;
            this.lblDefaultGlass.Location = new System.Drawing.Point(64, 101);
            this.lblDefaultGlass.Name = "lblDefaultGlass";
            this.lblDefaultGlass.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultGlass.TabIndex = 51;
            this.lblDefaultGlass.Text = "0";
            // 
            // lblDefaultBoard
            // 
            this.lblDefaultBoard.AutoSize = true;
            this.lblDefaultBoard.Location = new System.Drawing.Point(64, 125);
            this.lblDefaultBoard.Name = "lblDefaultBoard";
            this.lblDefaultBoard.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultBoard.TabIndex = 52;
            this.lblDefaultBoard.Text = "0";
            // 
            // lblDefaultFitting
            // 
            this.lblDefaultFitting.AutoSize = true;
            this.lblDefaultFitting.Location = new System.Drawing.Point(64, 148);
            this.lblDefaultFitting.Name = "lblDefaultFitting";
            this.lblDefaultFitting.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFitting.TabIndex = 53;
            this.lblDefaultFitting.Text = "0";
            // 
            // lblDefaultOther
            // 
            this.lblDefaultOther.AutoSize = true;
            this.lblDefaultOther.Location = new System.Drawing.Point(64, 170);
            this.lblDefaultOther.Name = "lblDefaultOther";
            this.lblDefaultOther.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultOther.TabIndex = 54;
            this.lblDefaultOther.Text = "0";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(56, 344);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 23);
            this.button1.TabIndex = 55;
            this.button1.Text = "确认入库";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblOtherInStock
            // 
            this.lblOtherInStock.AutoSize = true;
            this.lblOtherInStock.Location = new System.Drawing.Point(100, 170);
            this.lblOtherInStock.Name = "lblOtherInStock";
            this.lblOtherInStock.Size = new System.Drawing.Size(11, 12);
            this.lblOtherInStock.TabIndex = 62;
            this.lblOtherInStock.Text = "0";
            // 
            // lblFittingInStock
            // 
            this.lblFittingInStock.AutoSize = true;
            this.lblFittingInStock.Location = new System.Drawing.Point(100, 148);
            this.lblFittingInStock.Name = "lblFittingInStock";
            this.lblFittingInStock.Size = new System.Drawing.Size(11, 12);
            this.lblFittingInStock.TabIndex = 61;
            this.lblFittingInStock.Text = "0";
            // 
            // lblBoardInStock
            // 
            this.lblBoardInStock.AutoSize = true;
            this.lblBoardInStock.Location = new System.Drawing.Point(100, 125);
            this.lblBoardInStock.Name = "lblBoardInStock";
            this.lblBoardInStock.Size = new System.Drawing.Size(11, 12);
            this.lblBoardInStock.TabIndex = 60;
            this.lblBoardInStock.Text = "0";
            // 
            // lblGlassInStock
            // 
            this.lblGlassInStock.AutoSize = true;
            this.lblGlassInStock.Location = new System.Drawing.Point(100, 101);
            this.lblGlassInStock.Name = "lblGlassInStock";
            this.lblGlassInStock.Size = new System.Drawing.Size(11, 12);
            this.lblGlassInStock.TabIndex = 59;
            this.lblGlassInStock.Text = "0";
            // 
            // lblWaistInStock
            // 
            this.lblWaistInStock.AutoSize = true;
            this.lblWaistInStock.Location = new System.Drawing.Point(100, 79);
            this.lblWaistInStock.Name = "lblWaistInStock";
            this.lblWaistInStock.Size = new System.Drawing.Size(11, 12);
            this.lblWaistInStock.TabIndex = 58;
            this.lblWaistInStock.Text = "0";
            // 
            // lblFanInStock
            // 
            this.lblFanInStock.AutoSize = true;
            this.lblFanInStock.Location = new System.Drawing.Point(100, 56);
            this.lblFanInStock.Name = "lblFanInStock";
            this.lblFanInStock.Size = new System.Drawing.Size(11, 12);
            this.lblFanInStock.TabIndex = 57;
            this.lblFanInStock.Text = "0";
            // 
            // lblFramInStock
            // 
            this.lblFramInStock.AutoSize = true;
            this.lblFramInStock.Location = new System.Drawing.Point(100, 33);
            this.lblFramInStock.Name = "lblFramInStock";
            this.lblFramInStock.Size = new System.Drawing.Size(11, 12);
            this.lblFramInStock.TabIndex = 56;
            this.lblFramInStock.Text = "0";
            // 
            // lblTotalInStock
            // 
            this.lblTotalInStock.AutoSize = true;
            this.lblTotalInStock.Location = new System.Drawing.Point(100, 191);
            this.lblTotalInStock.Name = "lblTotalInStock";
            this.lblTotalInStock.Size = new System.Drawing.Size(11, 12);
            this.lblTotalInStock.TabIndex = 64;
            this.lblTotalInStock.Text = "0";
            // 
            // lblTotalSNQty
            // 
            this.lblTotalSNQty.AutoSize = true;
            this.lblTotalSNQty.Location = new System.Drawing.Point(64, 191);
            this.lblTotalSNQty.Name = "lblTotalSNQty";
            this.lblTotalSNQty.Size = new System.Drawing.Size(11, 12);
            this.lblTotalSNQty.TabIndex = 65;
            this.lblTotalSNQty.Text = "0";
            // 
            // lblTotalCurrentInStock
            // 
            this.lblTotalCurrentInStock.AutoSize = true;
            this.lblTotalCurrentInStock.Location = new System.Drawing.Point(134, 191);
            this.lblTotalCurrentInStock.Name = "lblTotalCurrentInStock";
            this.lblTotalCurrentInStock.Size = new System.Drawing.Size(11, 12);
            this.lblTotalCurrentInStock.TabIndex = 66;
            this.lblTotalCurrentInStock.Text = "0";
            // 
            // lkClosed
            // 
            this.lkClosed.AutoSize = true;
            this.lkClosed.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lkClosed.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkClosed.LinkColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lkClosed.Location = new System.Drawing.Point(157, 1);
            this.lkClosed.Name = "lkClosed";
            this.lkClosed.Size = new System.Drawing.Size(27, 11);
            this.lkClosed.TabIndex = 67;
            this.lkClosed.TabStop = true;
            this.lkClosed.Text = "关闭";
            this.lkClosed.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkClosed_LinkClicked);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 213);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 68;
            this.label10.Text = "入库备注";
            // 
            // rbInStockDescription
            // 
            this.rbInStockDescription.Location = new System.Drawing.Point(13, 229);
            this.rbInStockDescription.Name = "rbInStockDescription";
            this.rbInStockDescription.Size = new System.Drawing.Size(171, 106);
            this.rbInStockDescription.TabIndex = 69;
            this.rbInStockDescription.Text = "";
            // 
            // SNInStockBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbInStockDescription);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lkClosed);
            this.Controls.Add(this.lblTotalCurrentInStock);
            this.Controls.Add(this.lblTotalSNQty);
            this.Controls.Add(this.lblTotalInStock);
            this.Controls.Add(this.lblOtherInStock);
            this.Controls.Add(this.lblFittingInStock);
            this.Controls.Add(this.lblBoardInStock);
            this.Controls.Add(this.lblGlassInStock);
            this.Controls.Add(this.lblWaistInStock);
            this.Controls.Add(this.lblFanInStock);
            this.Controls.Add(this.lblFramInStock);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblDefaultOther);
            this.Controls.Add(this.lblDefaultFitting);
            this.Controls.Add(this.lblDefaultBoard);
            this.Controls.Add(this.lblDefaultGlass);
            this.Controls.Add(this.lblDefaultWaist);
            this.Controls.Add(this.lblDefaultFan);
            this.Controls.Add(this.lblDefaultFram);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtOther);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtFitting);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtBoard);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtGlass);
            this.Controls.Add(this.txtWaist);
            this.Controls.Add(this.txtFan);
            this.Controls.Add(this.txtFram);
            this.Name = "SNInStockBill";
            this.Size = new System.Drawing.Size(198, 367);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null here, which makes the component branch in Dispose a no-op.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFitting;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtBoard;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtGlass;
        private System.Windows.Forms.TextBox txtWaist;
        private System.Windows.Forms.TextBox txtFan;
        private System.Windows.Forms.TextBox txtFram;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtOther;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblDefaultFram;
        private System.Windows.Forms.Label lblDefaultFan;
        private System.Windows.Forms.Label lblDefaultWaist;
        private System.Windows.Forms.Label lblDefaultGlass;
        private System.Windows.Forms.Label lblDefaultBoard;
        private System.Windows.Forms.Label lblDefaultFitting;
        private System.Windows.Forms.Label lblDefaultOther;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblOtherInStock;
        private System.Windows.Forms.Label lblFittingInStock;
        private System.Windows.Forms.Label lblBoardInStock;
        private System.Windows.Forms.Label lblGlassInStock;
        private System.Windows.Forms.Label lblWaistInStock;
        private System.Windows.Forms.Label lblFanInStock;
        private System.Windows.Forms.Label lblFramInStock;
        private System.Windows.Forms.Label lblTotalInStock;
        private System.Windows.Forms.Label lblTotalSNQty;
        private System.Windows.Forms.Label lblTotalCurrentInStock;
        private System.Windows.Forms.LinkLabel lkClosed;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RichTextBox rbInStockDescription;
    }
}
