/*
 * A popup user control for viewing and editing label quantities in seven categories for one
 * invoice-detail row of a host grid. The constructor reads default and actual quantities for that
 * row's InvoiceDetailID through ExecuteViewQuery and fills the labels and text boxes. Only after
 * that does it attach the handlers, so every later text change saves all seven values through
 * ExecuteSP. Each save also writes the new total back into the host grid cells and the total
 * label. Click and LostFocus handlers share a list of boxes, so the first click into a box selects
 * its whole text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm;
using ZalveZa.Common;
using ZalveZa.AppShop;

namespace ZalveZa.SM.SNForm
{
    /// <summary>
    /// 打印标签弹出界面
    /// </summary>
    public class SNPrintBill : UserControl
    {
        #region "私有变量"
        /// <summary>
        /// Backing DataRow of the grid row passed to the constructor; SaveBill reads InvoiceNo and
        /// InvoiceDetailID from it, and BillSet reads SNQty.
        /// </summary>
        private DataRow drInvoiceDetail; //当前选择的清单明细行
        /// <summary>
        /// The grid row itself, kept so txt_TextChanged can reach its DataGridView columns and
        /// write the recomputed total into its cells.
        /// </summary>
        private DataGridViewRow dgrInvoiceDetail; //当前正在编辑的发货通知单明细行
        public UIControl.TSPopupContainer mPopup; //弹出窗体
        public ZalveZa.Controls.TSDataGridViewExt mgrdMain; //主界面Grid
        /// <summary>
        /// Boxes clicked since they last lost focus; a box is added on its first click and removed
        /// on LostFocus.
        /// </summary>
        private List<TextBox> lstFocusTextBox; //已点击选中的输入框集合
        #endregion
        #region "构造函数"
        /// <summary>
        /// The row must be bound through a DataRowView, because its DataBoundItem is cast to one to
        /// reach the underlying DataRow.
        /// </summary>
        public SNPrintBill(DataGridViewRow dgvr)
        {
            InitializeComponent();

            lstFocusTextBox = new List<TextBox>();

            //获取选择的通知单行记录
            dgrInvoiceDetail = dgvr;
            // Must be set before BillSet runs, because BillSet reads SNQty from this row for the
            // total label.
            drInvoiceDetail = ((DataRowView)dgvr.DataBoundItem).Row;

            //获取标签配置信息
            long lngInvoiceDetailID = GetLongValue(drInvoiceDetail["InvoiceDetailID"]);
            // The seven boxes are filled here, before any TextChanged handler is attached, so
            // loading the stored values triggers no save.
            this.BillSet(lngInvoiceDetailID);

            //绑定外部方法
            this.txtBoard.TextChanged += new EventHandler(txt_TextChanged);
            this.txtFan.TextChanged += new EventHandler(txt_TextChanged);
            this.txtFram.TextChanged += new EventHandler(txt_TextChanged);
            this.txtGlass.TextChanged += new EventHandler(txt_TextChanged);
            this.txtWaist.TextChanged += new EventHandler(txt_TextChanged);
            this.txtFittingSN.TextChanged += new EventHandler(txt_TextChanged);
            this.txtOther.TextChanged += new EventHandler(txt_TextChanged);

            // Click and LostFocus are paired on each box so the select-all-on-first-click state
            // resets whenever the box loses focus.
            this.txtBoard.LostFocus += new EventHandler(txt_Leave);
            this.txtBoard.Click += new EventHandler(txt_Click);

            this.txtFan.LostFocus += new EventHandler(txt_Leave);
            this.txtFan.Click += new EventHandler(txt_Click);

            this.txtFram.LostFocus += new EventHandler(txt_Leave);
            this.txtFram.Click += new EventHandler(txt_Click);

            this.txtGlass.LostFocus += new EventHandler(txt_Leave);
            this.txtGlass.Click += new EventHandler(txt_Click);

            this.txtWaist.LostFocus += new EventHandler(txt_Leave);
            this.txtWaist.Click += new EventHandler(txt_Click);

            this.txtFittingSN.LostFocus += new EventHandler(txt_Leave);
            this.txtFittingSN.Click += new EventHandler(txt_Click);

            this.txtOther.LostFocus += new EventHandler(txt_Leave);
            this.txtOther.Click += new EventHandler(txt_Click);

            this.Disposed += new EventHandler(SNPrintBill_Disposed);

            // A height of 243 leaves room for lblMsg, which sits at y 214 with height 25. A height
            // of 216 cuts it off. SetBillIsEnable may still shrink the control to 216 when no
            // codes exist for the detail.
            if (ApplicationPermission.App_SNManager)
            {
                this.Height = 243;
                this.lblMsg.Visible = true;
                this.SetBillIsEnable(lngInvoiceDetailID);
            }
            else
            {
                // Without the permission, SetBillIsEnable is not called, so the boxes keep their
                // designer default and stay editable.
                this.Height = 216;
                this.lblMsg.Visible = false;
            }
        }

        #endregion

        #region "事件"
        /// <summary>
        /// 删除事件
        /// </summary>
        void SNPrintBill_Disposed(object sender, EventArgs e)
        { 
        
        }

        /// <summary>
        /// 离开文本框事件
        /// </summary>
        void txt_Leave(object sender, EventArgs e)
        {
            // Removing the box from the list means the next click into it is again treated as a
            // first click and selects all text.
            try
            {
                TextBox txtSNQty = (TextBox)sender;

                //如果在焦点名单中就移除
                if (lstFocusTextBox.Contains(txtSNQty))
                    lstFocusTextBox.Remove(txtSNQty);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 点击文本框事件
        /// </summary>
        void txt_Click(object sender, EventArgs e)
        {
            // Only the first click after gaining focus selects all text; later clicks in the same
            // box fall through, so the user can place the caret.
            try
            {
                TextBox txtSNQty = (TextBox)sender;

                //第一次点击时加入焦点名单并全选
                if (!lstFocusTextBox.Contains(txtSNQty))
                {
                    lstFocusTextBox.Add(txtSNQty);
                    txtSNQty.Select(0, txtSNQty.Text.Length);
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }


        /// <summary>
        /// 文本改变后保存标签配置信息
        /// </summary>
        void txt_TextChanged(object sender,EventArgs e)
        {
            // The permission check runs before SaveBill. An exception from either one goes to the
            // catch, and the grid cells and total label are then left unchanged.
            try
            {
                PerformVerifyPermission.VerifyPermissionByOptCode("Q10006_SaveSN");

                // Runs on every text change, so each typed character sends a full save of all
                // seven quantities.
                SaveBill();

                //单据已保存则回写标签按钮显示的标签总数
                if (dgrInvoiceDetail.DataGridView.Columns.Contains("ButtonAction"))
                {
                    UIControl.TSDataGridViewTextBoxCell sCell = dgrInvoiceDetail.Cells["ButtonAction"] as UIControl.TSDataGridViewTextBoxCell;
                    sCell.Value = GetSNQty();
                    sCell.CellButtonText = GetSNQty().ToString();
                }

                //送货通知单界面
                if (dgrInvoiceDetail.DataGridView.Columns.Contains("SNQty"))
                {
                    dgrInvoiceDetail.Cells["SNQty"].Value = GetSNQty();
                }

                //选择界面纳入数量总和
                lblTotalSNQty.Text = GetSNQty().ToString();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        #endregion      
        #region "方法"

        /// <summary>
        /// 配置信息根据当时发货通知确定
        /// </summary>
        private void BillSet(long InvoiceDetailID)
        {
            // The filter is built as "InvoiceDetailID=" followed by the number, and only the first
            // returned row is used.
            string sSQL = "InvoiceDetailID=" + InvoiceDetailID;
            DataView mInvoiceDetailView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1011800, sSQL);
            // Every label and box is set to "0" when no row is found, so GetIntValue-based sums
            // still work.
            if (mInvoiceDetailView.Count > 0)
            {
                DataRowView r = (DataRowView)mInvoiceDetailView[0];
                this.lblDefaultFram.Text = GetIntValue(r["DefaultFramSNQty"]).ToString();
                this.txtFram.Text = GetIntValue(r["FactFramSNQty"]).ToString();
                this.lblDefaultFan.Text = GetIntValue(r["DefaultFanSNQty"]).ToString();
                this.txtFan.Text = GetIntValue(r["FactFanSNQty"]).ToString();
                this.lblDefaultBoard.Text = GetIntValue(r["DefaultBoardSNQty"]).ToString();
                this.txtBoard.Text = GetIntValue(r["FactBoardSNQty"]).ToString();
                this.lblDefaultWaist.Text = GetIntValue(r["DefaultWaistSNQty"]).ToString();
                this.txtWaist.Text = GetIntValue(r["FactWaistSNQty"]).ToString();
                this.lblDefaultGlass.Text = GetIntValue(r["DefaultGlassSNQty"]).ToString();
                this.txtGlass.Text = GetIntValue(r["FactGlassSNQty"]).ToString();
                this.lblDefaultOther.Text = GetIntValue(r["DefaultOtherSNQty"]).ToString();
                this.txtOther.Text = GetIntValue(r["FactOtherSNQty"]).ToString();
                this.lblDefaultFitting.Text = GetIntValue(r["DefaultFittingSNQty"]).ToString();
                this.txtFittingSN.Text = GetIntValue(r["FactFittingSNQty"]).ToString();
            }
            else
            {
                this.lblDefaultFram.Text = "0";
                this.txtFram.Text = "0";
                this.lblDefaultFan.Text = "0";
                this.txtFan.Text = "0";
                this.lblDefaultBoard.Text = "0";
                this.txtBoard.Text = "0";
                this.lblDefaultWaist.Text = "0";
                this.txtWaist.Text = "0";
                this.lblDefaultGlass.Text = "0";
                this.txtGlass.Text = "0";
                this.lblDefaultOther.Text = "0";
                this.txtOther.Text = "0";
                this.lblDefaultFitting.Text = "0";
                this.txtFittingSN.Text = "0";
            }

            // The initial total comes from the grid row's SNQty, not from the sum of the loaded
            // actual quantities, so the two can differ until the first edit.
            lblTotalSNQty.Text = GetIntValue(drInvoiceDetail["SNQty"]).ToString();
        }

        /// <summary>
        /// 第一个空间获取焦点
        /// </summary>
        public void FocusFirstControl()
        {
            // Public so the host can put the caret in the first box with its text selected after
            // showing the popup.
            this.txtFram.Focus();
            this.txtFram.Select(0, this.txtFram.Text.Length);
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        private void SaveBill()
        {
            //保存第一步：生成BillTable
            DataTable dtSNManager = new DataTable();
            // The table holds exactly one row that mirrors the seven boxes plus the two keys; its
            // column names match the Fact fields read in BillSet.
            dtSNManager.Columns.Add("InvoiceNo", typeof(long));
            dtSNManager.Columns.Add("InvoiceDetailID", typeof(long));
            dtSNManager.Columns.Add("FactFramSNQty", typeof(int));
            dtSNManager.Columns.Add("FactFanSNQty", typeof(int));
            dtSNManager.Columns.Add("FactGlassSNQty", typeof(int));
            dtSNManager.Columns.Add("FactWaistSNQty", typeof(int));
            dtSNManager.Columns.Add("FactFittingSNQty", typeof(int));
            dtSNManager.Columns.Add("FactBoardSNQty", typeof(int));
            dtSNManager.Columns.Add("FactOtherSNQty", typeof(int));

            DataRow drSNManager = dtSNManager.NewRow();
            drSNManager["InvoiceNo"] = GetLongValue(drInvoiceDetail["InvoiceNo"]);
            drSNManager["InvoiceDetailID"] = GetLongValue(drInvoiceDetail["InvoiceDetailID"]);
            drSNManager["FactFramSNQty"] = GetIntValue(this.txtFram.Text);
            drSNManager["FactFanSNQty"] = GetIntValue(this.txtFan.Text);
            drSNManager["FactGlassSNQty"] = GetIntValue(this.txtGlass.Text);
            drSNManager["FactWaistSNQty"] = GetIntValue(this.txtWaist.Text);
            drSNManager["FactFittingSNQty"] = GetIntValue(this.txtFittingSN.Text);
            drSNManager["FactBoardSNQty"] = GetIntValue(this.txtBoard.Text);
            drSNManager["FactOtherSNQty"] = GetIntValue(this.txtOther.Text);

            dtSNManager.Rows.Add(drSNManager);
            // AcceptChanges marks the new row Unchanged before the table is handed to ExecuteSP.
            dtSNManager.AcceptChanges();

            //保存第二步：调用存储过程
            DataSet returnDataSet = null;
            DataView returnDataView = null;

            // The returned DataView and DataSet are not read afterwards; the total shown comes
            // from GetSNQty instead.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1011803, dtSNManager, ref returnDataView, ref returnDataSet);
        }

        /// <summary>
        /// 根据窗体中的信息计算出标签总数
        /// </summary>
        private int GetSNQty()
        {
            // Each box goes through GetIntValue, so empty or non-numeric text counts as 0. For
            // example, Fram "3", Fan "2.6" and the rest empty give 3 + 3 = 6.
            return GetIntValue(this.txtFram.Text) + GetIntValue(this.txtFan.Text) + GetIntValue(this.txtWaist.Text) +
                       GetIntValue(this.txtBoard.Text) + GetIntValue(this.txtGlass.Text)+ GetIntValue(this.txtFittingSN.Text) + GetIntValue(this.txtOther.Text);
        }


        /// <summary>
        /// 转换为inumber
        /// </summary>
        private int GetIntValue(object v)
        {
            // A failed TryParse leaves dec at 0, which is why text like "abc" yields 0 rather than
            // an exception.
            decimal dec; 
            if (v != null)
            {
                if (v != System.DBNull.Value)
                {
                    // An empty separator array makes TrimEnd strip trailing white space. Parsing
                    // uses the current culture's decimal format.
                    decimal.TryParse(v.ToString().TrimEnd(new char[0]), out dec);
                    // Formatting with "0" rounds to a whole number before conversion, so "2.6"
                    // becomes 3. A value outside int range makes Convert.ToInt32 throw
                    // OverflowException.
                    return Convert.ToInt32(dec.ToString("0"));
                    
                }
            }

            // Null and DBNull both map to 0.
            return 0;
        }


        /// <summary>
        /// Unlike GetIntValue, this parses only whole numbers, so "12.5" or any non-numeric text
        /// gives 0, as do null and DBNull.
        /// </summary>
        private long GetLongValue(object v)
        {
            if (v != null)
           if(v != System.DBNull.Value)
            {
                long lngValue;
                long.TryParse(v.ToString(), out lngValue);
                return lngValue;
            }
            return 0;
        }

        /// <summary>
        /// 设置信息是否能输入
        /// </summary>
        private void SetBillIsEnable(long InvoiceDetailID)
        {
            // If SNManagerHelper reports that codes already exist for the detail, all seven boxes
            // become read-only. The control keeps height 243 so lblMsg stays visible.
            if (SNManagerHelper.VerifyIfCreateSNCode(InvoiceDetailID))
            {
                //有条码信息
                txtBoard.ReadOnly = true;
                txtFan.ReadOnly = true;
                txtFittingSN.ReadOnly = true;
                txtFram.ReadOnly = true;
                txtGlass.ReadOnly = true;
                txtOther.ReadOnly = true;
                txtWaist.ReadOnly = true;
            }
            else
            {
                //没有条码信息
                this.Height = 216;
                this.lblMsg.Visible = false;
                txtBoard.ReadOnly = false;
                txtFan.ReadOnly = false;
                txtFittingSN.ReadOnly = false;
                txtFram.ReadOnly = false;
                txtGlass.ReadOnly = false;
                txtOther.ReadOnly = false;
                txtWaist.ReadOnly = false;
            }
        }

        #endregion
        #region "DISPOSE"
        /// <summary>
        /// Disposes the designer container when present, then lets UserControl dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTotalSNQty;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// The field is txtFittingSN, but its Name property is set to "txtFitting", so lookups by
        /// control name must use that string.
        /// </summary>
        private System.Windows.Forms.TextBox txtFittingSN;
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
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblMsg;

		/// <summary>
		/// Designer layout: each category row puts its caption at x 10, its default label at x 58
		/// and its input box at x 91, on a shared y.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblTotalSNQty = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFittingSN = new System.Windows.Forms.TextBox();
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
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTotalSNQty
            // 
            this.lblTotalSNQty.AutoSize = true;
            this.lblTotalSNQty.Location = new System.Drawing.Point(72, 6);
            this.lblTotalSNQty.Name = "lblTotalSNQty";
            this.lblTotalSNQty.Size = new System.Drawing.Size(11, 12);
            this.lblTotalSNQty.TabIndex = 42;
            this.lblTotalSNQty.Text = "0";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 41;
            this.label8.Text = "标签总数：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 171);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 37;
            this.label6.Text = "配件";
            // 
            // txtFittingSN
            // 
            this.txtFittingSN.Location = new System.Drawing.Point(91, 168);
            this.txtFittingSN.Name = "txtFitting";
            this.txtFittingSN.Size = new System.Drawing.Size(41, 21);
            this.txtFittingSN.TabIndex = 36;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 148);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 35;
            this.label5.Text = "板材";
            // 
            // txtBoard
            // 
            this.txtBoard.Location = new System.Drawing.Point(91, 145);
            this.txtBoard.Name = "txtBoard";
            this.txtBoard.Size = new System.Drawing.Size(41, 21);
            this.txtBoard.TabIndex = 34;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 124);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 33;
            this.label4.Text = "玻璃";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 32;
            this.label3.Text = "腰头";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 31;
            this.label2.Text = "门扇";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 30;
            this.label1.Text = "门框";
            // 
            // txtGlass
            // 
            this.txtGlass.Location = new System.Drawing.Point(91, 121);
            this.txtGlass.Name = "txtGlass";
            this.txtGlass.Size = new System.Drawing.Size(41, 21);
            this.txtGlass.TabIndex = 29;
            // 
            // txtWaist
            // 
            this.txtWaist.Location = new System.Drawing.Point(91, 99);
            this.txtWaist.Name = "txtWaist";
            this.txtWaist.Size = new System.Drawing.Size(41, 21);
            this.txtWaist.TabIndex = 28;
            // 
            // txtFan
            // 
            this.txtFan.Location = new System.Drawing.Point(91, 76);
            this.txtFan.Name = "txtFan";
            this.txtFan.Size = new System.Drawing.Size(41, 21);
            this.txtFan.TabIndex = 27;
            // 
            // txtFram
            // 
            this.txtFram.Location = new System.Drawing.Point(91, 53);
            this.txtFram.Name = "txtFram";
            this.txtFram.Size = new System.Drawing.Size(41, 21);
            this.txtFram.TabIndex = 26;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 193);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 46;
            this.label9.Text = "其他";
            // 
            // txtOther
            // 
            this.txtOther.Location = new System.Drawing.Point(91, 190);
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(41, 21);
            this.txtOther.TabIndex = 45;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(42, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 47;
            this.label7.Text = "| 缺省";
            // 
            // lblDefaultFram
            // 
            this.lblDefaultFram.AutoSize = true;
            this.lblDefaultFram.Location = new System.Drawing.Point(58, 56);
            this.lblDefaultFram.Name = "lblDefaultFram";
            this.lblDefaultFram.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFram.TabIndex = 48;
            this.lblDefaultFram.Text = "0";
            // 
            // lblDefaultFan
            // 
            this.lblDefaultFan.AutoSize = true;
            this.lblDefaultFan.Location = new System.Drawing.Point(58, 79);
            this.lblDefaultFan.Name = "lblDefaultFan";
            this.lblDefaultFan.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFan.TabIndex = 49;
            this.lblDefaultFan.Text = "0";
            // 
            // lblDefaultWaist
            // 
            this.lblDefaultWaist.AutoSize = true;
            this.lblDefaultWaist.Location = new System.Drawing.Point(58, 102);
            this.lblDefaultWaist.Name = "lblDefaultWaist";
            this.lblDefaultWaist.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultWaist.TabIndex = 50;
            this.lblDefaultWaist.Text = "0";
            // 
            // lblDefaultGlass
            // 
            this.lblDefaultGlass.AutoSize = true;
            this.lblDefaultGlass.Location = new System.Drawing.Point(58, 124);
            this.lblDefaultGlass.Name = "lblDefaultGlass";
            this.lblDefaultGlass.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultGlass.TabIndex = 51;
            this.lblDefaultGlass.Text = "0";
            // 
            // lblDefaultBoard
            // 
            this.lblDefaultBoard.AutoSize = true;
            this.lblDefaultBoard.Location = new System.Drawing.Point(58, 148);
            this.lblDefaultBoard.Name = "lblDefaultBoard";
            this.lblDefaultBoard.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultBoard.TabIndex = 52;
            this.lblDefaultBoard.Text = "0";
            // 
            // lblDefaultFitting
            // 
            this.lblDefaultFitting.AutoSize = true;
            this.lblDefaultFitting.Location = new System.Drawing.Point(58, 171);
            this.lblDefaultFitting.Name = "lblDefaultFitting";
            this.lblDefaultFitting.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFitting.TabIndex = 53;
            this.lblDefaultFitting.Text = "0";
            // 
            // lblDefaultOther
            // 
            this.lblDefaultOther.AutoSize = true;
            this.lblDefaultOther.Location = new System.Drawing.Point(58, 193);
            this.lblDefaultOther.Name = "lblDefaultOther";
            this.lblDefaultOther.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultOther.TabIndex = 54;
            this.lblDefaultOther.Text = "0";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 29);
            this.label10.TabIndex = 55;
            this.label10.Text = "标签类型";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(81, 28);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 56;
            this.label11.Text = "| 自定义";
            // 
            // lblMsg
            // 
            this.lblMsg.ForeColor = System.Drawing.Color.Maroon;
            this.lblMsg.Location = new System.Drawing.Point(0, 214);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(145, 25);
            this.lblMsg.TabIndex = 57;
            this.lblMsg.Text = "该明细已生成条码，无法直接修改";
            // 
            // SNPrintBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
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
            this.Controls.Add(this.lblTotalSNQty);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtFittingSN);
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
            this.Name = "SNPrintBill";
            this.Size = new System.Drawing.Size(148, 243);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
