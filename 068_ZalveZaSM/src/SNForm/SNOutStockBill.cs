/*
 * A pop-up panel for recording an out-stock plan against one invoice detail row of a grid. The
 * constructor takes the row's bound DataRow and loads three sets of per-part counts into labels:
 * label counts and shipped counts from view query 1000000, and received counts from view query
 * 1011800. The user types per-part quantities into seven text boxes. The confirm button checks
 * each quantity against the received count minus the shipped count, then sends a single-row plan
 * table to stored procedure 1000145. Afterwards it re-reads the totals, writes them back into the
 * grid row's cells and reloads the labels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIControl;

namespace ZalveZa.SM.SNForm
{
    public partial class SNOutStockBill : UserControl
    {
        /// <summary>
        /// Raised only through OnTSAutoQueryEventHandler, which does nothing when no handler is
        /// attached.
        /// </summary>
        public event EventHandler TSAutoQueryEventHandler;

        /// <summary>
        /// The DataRow behind the grid row. InvoiceDetailID, InStockedQty, SNQty and OutStockedQty
        /// are read from it every time the labels are reloaded.
        /// </summary>
        private DataRow m_drOutStock;
        /// <summary>
        /// The grid row whose OutStockedQty and OutStockProcess cells are overwritten after a plan
        /// is saved.
        /// </summary>
        private DataGridViewRow m_drCurrentDataGridViewRow;
        /// <summary>
        /// Must be assigned by the creator before the close link is used, because the link handler
        /// calls Close on it.
        /// </summary>
        public TSPopupContainer mPopup = null;
        public TSDataGridViewExt mgrdMain = null;
        /// <summary>
        /// Holds the text boxes that have been clicked since they last lost focus, so only the
        /// first click selects all of their text.
        /// </summary>
        private List<TextBox> m_lsFocusedTextBox = new List<TextBox>();
        public bool IsPerformInStock = false;
        /// <summary>
        /// The row's DataBoundItem must be a DataRowView, or the cast below throws before any
        /// control is wired.
        /// </summary>
        public SNOutStockBill(DataGridViewRow dgvr)
        {
            InitializeComponent();

            m_lsFocusedTextBox = new List<TextBox>();
            m_drCurrentDataGridViewRow = dgvr;
            m_drOutStock = ((DataRowView)dgvr.DataBoundItem).Row;
            // Runs before the TextChanged handlers are attached, so clearing the text boxes here
            // does not trigger the permission check or the total recalculation.
            InitialPageShow(ConvertObj2Int(m_drOutStock["InvoiceDetailID"]));

            // All seven boxes share a single handler, so any edit recomputes the running total
            // shown in the total label.
            txtBoard.TextChanged += new EventHandler(txtControl_TextChanged);
            txtFan.TextChanged += new EventHandler(txtControl_TextChanged);
            txtFram.TextChanged += new EventHandler(txtControl_TextChanged);
            txtGlass.TextChanged += new EventHandler(txtControl_TextChanged);
            txtWaist.TextChanged += new EventHandler(txtControl_TextChanged);
            txtFitting.TextChanged += new EventHandler(txtControl_TextChanged);
            txtOther.TextChanged += new EventHandler(txtControl_TextChanged);

            // Click and LostFocus work as a pair: Click selects everything once, and LostFocus
            // resets the box so the next visit selects everything again.
            txtBoard.LostFocus += new EventHandler(txtControl_LostFocus);
            txtBoard.Click += new EventHandler(txtControl_Click);
            txtFan.LostFocus += new EventHandler(txtControl_LostFocus);
            txtFan.Click += new EventHandler(txtControl_Click);
            txtFram.LostFocus += new EventHandler(txtControl_LostFocus);
            txtFram.Click += new EventHandler(txtControl_Click);
            txtGlass.LostFocus += new EventHandler(txtControl_LostFocus);
            txtGlass.Click += new EventHandler(txtControl_Click);
            txtWaist.LostFocus += new EventHandler(txtControl_LostFocus);
            txtWaist.Click += new EventHandler(txtControl_Click);
            txtFitting.LostFocus += new EventHandler(txtControl_LostFocus);
            txtFitting.Click += new EventHandler(txtControl_Click);
            txtOther.LostFocus += new EventHandler(txtControl_LostFocus);
            txtOther.Click += new EventHandler(txtControl_Click);

            // The attached handler has an empty body, so disposal currently does nothing extra.
            this.Disposed += new EventHandler(SNOutStockBill_Disposed);
        }

        protected void OnTSAutoQueryEventHandler(EventArgs args)
        {
            if (TSAutoQueryEventHandler != null)
                TSAutoQueryEventHandler(this, args);
        }
        void SNOutStockBill_Disposed(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Removes the box from the clicked list so that its next click selects all of its text
        /// again.
        /// </summary>
        void txtControl_LostFocus(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                if (m_lsFocusedTextBox.Contains(txt))
                {
                    m_lsFocusedTextBox.Remove(txt);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// The first click after focus arrives adds the box to the list and selects all of its
        /// text. Later clicks find it already listed and leave the caret where the user placed it.
        /// </summary>
        void txtControl_Click(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                if (!m_lsFocusedTextBox.Contains(txt))
                {
                    m_lsFocusedTextBox.Add(txt);
                    txt.Select(0, txt.Text.Length);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// The permission check runs on every edit. If it throws, the total label keeps its
        /// previous value and the error goes to DealWithError.
        /// </summary>
        void txtControl_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("Q10006_SaveSN");
                lblTotalCurrentOutStock.Text = TotalCurrentOutStockQty.ToString();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 加载入库的明细
        /// </summary>
        private void InitialPageShow(long invoiceDetailId)
        {
            // The filter is built by concatenating the numeric ID, so only the first row returned
            // is read.
            DataView dvInStock = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1011800, "InvoiceDetailID=" + invoiceDetailId);
            DataRowView dr;
            if (dvInStock.Count > 0)
            {
                dr = (DataRowView)dvInStock[0];
                // Each value passes through ConvertObject2Int, so a null, DBNull or non-numeric
                // column shows as 0.
                lblFramInStock.Text = ConvertObject2Int(dr["InStockedFramSNQty"]).ToString();
                lblFanInStock.Text = ConvertObject2Int(dr["InStockedFanSNQty"]).ToString();
                lblGlassInStock.Text = ConvertObject2Int(dr["InStockedGlassSNQty"]).ToString();
                lblBoardInStock.Text = ConvertObject2Int(dr["InStockedBoardSNQty"]).ToString();
                lblWaistInStock.Text = ConvertObject2Int(dr["InStockedWaistSNQty"]).ToString();
                lblFittingInStock.Text = ConvertObject2Int(dr["InStockedFittingSNQty"]).ToString();
                lblOtherInStock.Text = ConvertObject2Int(dr["InStockedOhterSNQty"]).ToString();
            }
            else
            {
                lblFramInStock.Text = "0";
                lblFanInStock.Text = "0";
                lblGlassInStock.Text = "0";
                lblBoardInStock.Text = "0";
                lblWaistInStock.Text = "0";
                lblFittingInStock.Text = "0";
                lblOtherInStock.Text = "0";
            }
            // The total received count comes from the grid's row, not from the view query above,
            // so it can differ from the sum of the per-part labels.
            lblTotalInStock.Text = ConvertObject2Int(this.m_drOutStock["InStockedQty"]).ToString();

            // The first row supplies both the label counts (Fact…SNQty) and the already-shipped
            // counts (…OutStockFactQty) for each part.
            DataView dvSum = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceDetailID=" + invoiceDetailId);
            if (dvSum.Count > 0)
            {
                dr = (DataRowView)dvSum[0];
                lblDefaultFram.Text = ConvertObject2Int(dr["FactFramSNQty"]).ToString();
                lblDefaultFan.Text = ConvertObject2Int(dr["FactFanSNQty"]).ToString();
                lblDefaultGlass.Text = ConvertObject2Int(dr["FactGlassSNQty"]).ToString();
                lblDefaultWaist.Text = ConvertObject2Int(dr["FactWaistSNQty"]).ToString();
                lblDefaultBoard.Text = ConvertObject2Int(dr["FactBoardSNQty"]).ToString();
                lblDefaultFitting.Text = ConvertObject2Int(dr["FactFittingSNQty"]).ToString();
                lblDefaultOther.Text = ConvertObject2Int(dr["FactOtherSNQty"]).ToString();

                lblFramOutStock.Text = ConvertObject2Int(dr["FramOutStockFactQty"]).ToString();
                lblFanOutStock.Text = ConvertObject2Int(dr["FanOutStockFactQty"]).ToString();
                lblGlassOutStock.Text = ConvertObject2Int(dr["GlassOutStockFactQty"]).ToString();
                lblBoardOutStock.Text = ConvertObject2Int(dr["BoardOutStockFactQty"]).ToString();
                lblWaistOutStock.Text = ConvertObject2Int(dr["WaistOutStockFactQty"]).ToString();
                lblFittingOutStock.Text = ConvertObject2Int(dr["FittingOutStockFactQty"]).ToString();
                lblOtherOutStock.Text = ConvertObject2Int(dr["OtherOutStockFactQty"]).ToString();

                // Entry boxes are cleared only when this query returns a row. The note box is
                // cleared only in the else branch.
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
                lblDefaultFram.Text = "0";
                lblDefaultFan.Text = "0";
                lblDefaultGlass.Text = "0";
                lblDefaultWaist.Text = "0";
                lblDefaultBoard.Text = "0";
                lblDefaultFitting.Text = "0";
                lblDefaultOther.Text = "0";

                lblFramOutStock.Text = "0";
                lblFanOutStock.Text = "0";
                lblGlassOutStock.Text = "0";
                lblBoardOutStock.Text = "0";
                lblWaistOutStock.Text = "0";
                lblFittingOutStock.Text = "0";
                lblOtherOutStock.Text = "0";

                rbInStockDescription.Text = "";
            }
            lblTotalSNQty.Text = ConvertObject2Int(this.m_drOutStock["SNQty"]).ToString();
            lblTotalOutStock.Text = ConvertObject2Int(this.m_drOutStock["OutStockedQty"]).ToString();
        }

        /// <summary>
        /// Gives focus to the first entry box and selects its text, so typing replaces the current
        /// value.
        /// </summary>
        public void FocusFirstControl()
        {
            txtFram.Focus();
            txtFram.Select(0, txtFram.Text.Length);
        }

        /// <summary>
        /// Any exception from the permission check or from GenerateOutStockPlan, including the
        /// over-quantity message, is shown through DealWithError.
        /// </summary>
        private void btnInStock_Click(object sender, EventArgs e)
        {
            try
            {
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("Q10007_InStock");
                GenerateOutStockPlan();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Chooses the per-part quantities, rejects any that exceed what is available, saves the
        /// plan and refreshes both the grid row and this panel.
        /// </summary>
        private void GenerateOutStockPlan()
        {
            int framQty = 0, fanQty = 0, glassQty = 0, fittingQty = 0, waistQty = 0, boardQty = 0, otherQty = 0;
            int totalQty = TotalCurrentOutStockQty;
            // The choice depends only on the sum. For example, boxes holding 3 and -3 sum to 0 and
            // fall through to the default path.
            if (totalQty != 0)
            {
                framQty = ConvertObject2Int(txtFram.Text);
                fanQty = ConvertObject2Int(txtFan.Text);
                glassQty = ConvertObject2Int(txtGlass.Text);
                fittingQty = ConvertObject2Int(txtFitting.Text);
                waistQty = ConvertObject2Int(txtWaist.Text);
                boardQty = ConvertObject2Int(txtBoard.Text);
                otherQty = ConvertObject2Int(txtOther.Text);
            }
            else
            {
                // When the user answers anything other than Yes, nothing is saved and the panel is
                // left unchanged.
                if (WinFunction.ShowConfirmMessage("是否按标签数进行全部入库？") != DialogResult.Yes)
                    return;
                // The default quantity is the label count minus the shipped count. For example, 10
                // labels with 4 already shipped gives framQty = 6.
                framQty = ConvertObject2Int(lblDefaultFram.Text) - ConvertObject2Int(lblFramOutStock.Text);
                fanQty = ConvertObject2Int(lblDefaultFan.Text) - ConvertObject2Int(lblFanOutStock.Text);
                glassQty = ConvertObject2Int(lblDefaultGlass.Text) - ConvertObject2Int(lblGlassOutStock.Text);
                waistQty = ConvertObject2Int(lblDefaultWaist.Text) - ConvertObject2Int(lblWaistOutStock.Text);
                fittingQty = ConvertObject2Int(lblDefaultFitting.Text) - ConvertObject2Int(lblFittingOutStock.Text);
                boardQty = ConvertObject2Int(lblDefaultBoard.Text) - ConvertObject2Int(lblBoardOutStock.Text);
                otherQty = ConvertObject2Int(lblDefaultOther.Text) - ConvertObject2Int(lblOtherOutStock.Text);
            }

            // The stock check below uses the plan quantities chosen above.
            int currentFram = framQty;
            int currentFan = fanQty;
            int currentGlass = glassQty;
            int currentFitting = fittingQty;
            int currentWaist = waistQty;
            int currentBoard = boardQty;
            int currentOther = otherQty;
            string strMessage = "";
            // The available amount is the received count minus the shipped count. For example, 5
            // received and 4 shipped leaves 1, so a plan of 6 adds a line to the message.
            if (currentFram > ConvertObject2Int(lblFramInStock.Text) - ConvertObject2Int(lblFramOutStock.Text))
            {
                strMessage = strMessage + "门框:已入库数:" + lblFramInStock.Text + ",已出货数:" + lblFramOutStock.Text + ",本次出货:" + currentFram.ToString();
            }
            if (currentFan > ConvertObject2Int(lblFanInStock.Text) - ConvertObject2Int(lblFanOutStock.Text))
            {
                strMessage = strMessage + "\n门扇:已入库数:" + lblFanInStock.Text + ",已出货数:" + lblFanOutStock.Text + ",本次出货:" + currentFan.ToString();
            }
            if (currentGlass > ConvertObject2Int(lblGlassInStock.Text) - ConvertObject2Int(lblGlassOutStock.Text))
            {
                strMessage = strMessage + "\n玻璃:已入库数:" + lblGlassInStock.Text + ",已出货数:" + lblGlassOutStock.Text + ",本次出货:" + currentGlass.ToString();
            }
            if (currentFitting > ConvertObject2Int(lblFittingInStock.Text) - ConvertObject2Int(lblFittingOutStock.Text))
            {
                strMessage = strMessage + "\n配件:已入库数:" + lblFittingInStock.Text + ",已出货数:" + lblFittingOutStock.Text + ",本次出货:" + currentFitting.ToString();
            }
            if (currentWaist > ConvertObject2Int(lblWaistInStock.Text) - ConvertObject2Int(lblWaistOutStock.Text))
            {
                strMessage = strMessage + "\n腰头:已入库数:" + lblWaistInStock.Text + ",已出货数:" + lblWaistOutStock.Text + ",本次出货:" + currentWaist.ToString();
            }
            if (currentBoard > ConvertObject2Int(lblBoardInStock.Text) - ConvertObject2Int(lblBoardOutStock.Text))
            {
                strMessage = strMessage + "\n板材:已入库数:" + lblBoardInStock.Text + ",已出货数:" + lblBoardOutStock.Text + ",本次出货:" + currentBoard.ToString();
            }
            if (currentOther > ConvertObject2Int(lblOtherInStock.Text) - ConvertObject2Int(lblOtherOutStock.Text))
            {
                strMessage = strMessage + "\n其他:已入库数:" + lblOtherInStock.Text + ",已出货数:" + lblOtherOutStock.Text + ",本次出货:" + currentOther.ToString();
            }
            // All failing parts are collected first, so one exception reports every part that is
            // over its limit at once.
            if (!string.IsNullOrEmpty(strMessage))
            {
                strMessage = "出库失败\n" + strMessage + "\n 以上项目，发货量超出可发数";
                throw new Exception(strMessage);
            }

            // The column names and types form the parameter shape that stored procedure 1000145
            // receives, and the table holds exactly one row.
            DataTable dtbl = new DataTable();
            dtbl.Columns.Add("InvoiceDetailID", typeof(Int64));
            dtbl.Columns.Add("FramOutStockPlanQty", typeof(Int32));
            dtbl.Columns.Add("FanOutStockPlanQty", typeof(Int32));
            dtbl.Columns.Add("GlassOutStockPlanQty", typeof(Int32));
            dtbl.Columns.Add("BoardOutStockPlanQty", typeof(Int32));
            dtbl.Columns.Add("WaistOutStockPlanQty", typeof(Int32));
            dtbl.Columns.Add("FittingOutStockPlanQty", typeof(Int32));
            dtbl.Columns.Add("OtherOutStockPlanQty", typeof(Int32));
            dtbl.Columns.Add("OutStockPlanQty", typeof(Int32));
            dtbl.Columns.Add("OutStockPlanTime", typeof(DateTime));

            DataRow drNew = dtbl.NewRow();
            drNew["InvoiceDetailID"] = ConvertObj2Int(m_drOutStock["InvoiceDetailID"]);//发货明细的ID
            drNew["FramOutStockPlanQty"] = framQty;
            drNew["FanOutStockPlanQty"] = fanQty;
            drNew["GlassOutStockPlanQty"] = glassQty;
            drNew["BoardOutStockPlanQty"] = boardQty;
            drNew["WaistOutStockPlanQty"] = waistQty;
            drNew["FittingOutStockPlanQty"] = fittingQty;
            drNew["OtherOutStockPlanQty"] = otherQty;
            // This is the total of the per-part plan quantities.
            drNew["OutStockPlanQty"] = framQty + fanQty + glassQty + boardQty + waistQty + fittingQty + otherQty;
            // Stamped with the local clock of the client machine.
            drNew["OutStockPlanTime"] = DateTime.Now;
            dtbl.Rows.Add(drNew);
            // Marks the row as unchanged before it is passed to the procedure.
            dtbl.AcceptChanges();

            DataView resulDv = null;
            DataSet resulDs = null;
            string errorMessage = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000145, dtbl, ref resulDv, ref resulDs, ref errorMessage);
            // Any error text other than the empty string is shown as a normal message, and the
            // grid and panel are not refreshed.
            if (errorMessage != "")
            {
                WinFunction.ShowNormalMessage(errorMessage);
                return;
            }

            // Re-reads the same view the panel loads from, so the grid cells and labels reflect
            // the totals after the save.
            DataView dvResult = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceDetailID=" + ConvertObj2Int(m_drOutStock["InvoiceDetailID"]));
            if (dvResult.Count > 0)
            {
                DataGridViewCellCollection cells = m_drCurrentDataGridViewRow.Cells;

                cells["OutStockedQty"].Value = dvResult[0]["OutStockedQty"];
                cells["OutStockProcess"].Value = dvResult[0]["OutStockProcess"];
                // Reloading clears the entry boxes, and because the handlers are now attached,
                // each cleared box triggers txtControl_TextChanged.
                InitialPageShow(Convert.ToInt64(m_drOutStock["InvoiceDetailID"]));
            }
        }

        #region Private methods
        /// <summary>
        /// Sum of the seven entry boxes, where blank or non-numeric text counts as 0. For example,
        /// "3", "" and "2.4" add up to 3 + 0 + 2 = 5.
        /// </summary>
        private int TotalCurrentOutStockQty
        {
            get
            {
                return ConvertObject2Int(txtFram.Text) + ConvertObject2Int(txtFan.Text) + ConvertObject2Int(txtGlass.Text) + ConvertObject2Int(txtBoard.Text) + ConvertObject2Int(txtWaist.Text) + ConvertObject2Int(txtFitting.Text) + ConvertObject2Int(txtOther.Text);
            }
        }

        /// <summary>
        /// Parses the text as a decimal and rounds it to a whole number through the "0" format, so
        /// "12.6" becomes 13. A failed parse leaves 0. A value beyond the Int32 range makes
        /// Convert.ToInt32 throw an OverflowException.
        /// </summary>
        private int ConvertObject2Int(Object obj)
        {
            decimal i = 0;
            if (obj != null && obj != System.DBNull.Value)
            {
                // Passing an empty array to TrimEnd trims trailing whitespace.
                decimal.TryParse(obj.ToString().TrimEnd(new char[] { }), out i);
                return Convert.ToInt32(i.ToString("0"));
            }

            return 0;
        }

        /// <summary>
        /// Accepts only integer text. For example, "12.5" fails Int64.TryParse and returns 0, as do
        /// null and DBNull.
        /// </summary>
        private Int64 ConvertObj2Int(Object obj)
        {
            Int64 i = 0;
            if (obj == null || obj == System.DBNull.Value)
                return 0;
            Int64.TryParse(obj.ToString(), out i);
            return i;
        }

        /// <summary>
        /// Closes the hosting pop-up. If mPopup was never assigned, the resulting exception is
        /// reported through DealWithError.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                mPopup.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
