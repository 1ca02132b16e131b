/*
 * Runs a result grid where users pick outer-order stock detail rows and enter quantities for each
 * pass: receive, discard and wanting. After each query, a detached copy of the results is kept in
 * dttbResult. The filter button merges grid entries back into that copy, then binds a filtered
 * view of it. The cell-change handler checks quantity entries against config flags, marks rows as
 * selected, and numbers them in entry order, using rowPosition to fill InputSeq.
 * SetFieldByDetailId lets callers write values by detail ID while switching that handler off
 * through isCellChanged. The refresh button rebuilds fixed criteria from dates and supplier and
 * reruns the query.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Adapter;
using System.Data;
using System.Drawing;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.PT.Adapter
{
    /// <summary>
    /// 页面适配器(PTOuterOrderInOutStock_Result)
    /// </summary>
    public partial class PTOuterOrderInOutStock_Result : ZalveZa.PageCommon.Adapter.ItemAttribQueryPage_Result
    {
        /// <summary>
        /// Detached copy of the current query result, taken by OnGridSetDataSource through ToTable,
        /// so grid edits do not reach it until btnFilter_Click merges them back in.
        /// </summary>
        private DataTable dttbResult;
        /// <summary>
        /// Next InputSeq number to hand out. A row that becomes selected with a blank InputSeq
        /// takes this value and it then goes up by one; unselecting the row holding the last number
        /// steps it back.
        /// </summary>
        private int rowPosition = 0;
        /// <summary>
        /// Set whenever the selection or the InputSeq of a row may have changed during a cell edit;
        /// this class only ever sets it to true.
        /// </summary>
        private bool inputSeqChanged = false;

        /// <summary>
        /// Returns the stored copy itself rather than a clone, so changes made by callers show up
        /// here.
        /// </summary>
        internal DataTable GetResultTable()
        {
            return this.dttbResult;
        }

        /// <summary>
        /// Replaces the stored copy; a later filter merges grid entries into whatever table is set
        /// here.
        /// </summary>
        internal void SetResultTable(DataTable value)
        {
            this.dttbResult = value;
        }

        /// <summary>
        /// 初始化InputSeq ,每次查询重置
        /// </summary>
        internal void ResetInputSeq()
        {
            // Numbering starts again from 0; InputSeq values already in rows are left as they are.
            this.rowPosition = 0;
        }

        /// <summary>
        /// Attaches the grid and control handlers; none of them run until this has been called, and
        /// optional controls that are null are skipped.
        /// </summary>
        private void RealOnLoad()
        {

            // CellFormatting, CellBeginEdit and CellValueChanged are always attached, so grdMain
            // must exist by this point.
            grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
            grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdMain_CellBeginEdit);
            grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);

            // The supplier prompt hooks only matter when the page includes that control.
            if (this.txtSupplierID != null)
            {
                txtSupplierID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(txtSupplierID_PromptBizObjCreated);
                txtSupplierID.PromptParmsNeed += new PromptParmsNeedEventHandler(txtSupplierID_PromptParmsNeed);
            }
            if (this.m_btnRefresh != null)
            {
                this.m_btnRefresh.Click += new EventHandler(m_btnRefresh_Click);
            }
            if (this.btnFilter != null)
            {
                this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            }
        }
        /// <summary>
        /// 过滤数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                #region 更新本次欠料支数等信息
                // On the first filter there is nothing to merge into, so the current data source
                // simply becomes the stored copy.
                if (dttbResult == null)
                {
                    // ToTable makes a detached table, so later grid edits do not flow into
                    // dttbResult on their own.
                    dttbResult = (DataTable)this.ReadDataSource().ToTable();
                }
                else
                {
                    // Snapshot of what the grid shows now; each stored row is matched to it by
                    // detail ID so entries survive the change of DataSource.
                    DataView dvTemp = new DataView((DataTable)this.ReadDataSource().ToTable());
                    foreach (DataRow info in dttbResult.Rows)
                    {
                        // TrimEnd with an empty char array trims trailing white space; this idiom
                        // is used for every string compare in the class.
                        string detailid = info["OuterOrdeInStockDetailID"].ToString().TrimEnd(new char[] { });
                        string strSelect = info["Z_Select"].ToString().TrimEnd(new char[] { });//是否选中

                        if (detailid != "")
                        {
                            // The ID is put in without quotes, so the filter compares it as a
                            // number; rows with a blank ID are skipped above because they would
                            // make an invalid filter.
                            dvTemp.RowFilter = "OuterOrdeInStockDetailID = " + detailid;
                            if (dvTemp.Count > 0)
                            {
                                // A row selected on the grid side copies its selection, sequence
                                // number, all current quantities and the machining price into the
                                // stored row.
                                if (dvTemp[0]["Z_Select"].ToString().TrimEnd(new char[] { }) == "1")
                                {
                                    info["Z_Select"] = 1;
                                    info["InputSeq"] = dvTemp[0]["InputSeq"];
                                    info["CurrentSndReceiveQty"] = dvTemp[0]["CurrentSndReceiveQty"];
                                    info["CurrentReceiveQty"] = dvTemp[0]["CurrentReceiveQty"];
                                    info["CurrentSndDiscardQty"] = dvTemp[0]["CurrentSndDiscardQty"];
                                    info["CurrentDiscardQty"] = dvTemp[0]["CurrentDiscardQty"];
                                    info["CurrentSndWantingQty"] = dvTemp[0]["CurrentSndWantingQty"];
                                    info["CurrentWantingQty"] = dvTemp[0]["CurrentWantingQty"];
                                    info["StockInMachiningPrice"] = dvTemp[0]["StockInMachiningPrice"];
                                }
                                else if (strSelect == "1")
                                {
                                    // Otherwise a stored row that was selected but is no longer
                                    // selected on the grid is unselected and loses its InputSeq;
                                    // stored rows missing from the grid view are left untouched.
                                    info["Z_Select"] = 0;
                                    info["InputSeq"] = DBNull.Value;
                                }
                            }
                        }
                    }
                }
                #endregion
                #region 保存过滤数据
                // Each filled-in box adds one clause joined with " and ". For example, order
                // number 123 and part A'B give: OuterOrderHeaderNo = 123 and StockInItemAttrib4 =
                // 'A''B'.
                string strFilter = "";
                if (this.txtOutOrderNo != null && this.txtOutOrderNo.Text.TrimEnd(new char[] { }) != "")
                {
                    if (!strFilter.Equals(""))
                        strFilter += " and ";
                    // Put in without quotes, so the text must be a number for the RowFilter to
                    // parse; a parse error ends up in DealWithError.
                    strFilter += "OuterOrderHeaderNo = " + this.txtOutOrderNo.Text.TrimEnd(new char[] { });
                }

                if (this.txtBodyID != null && this.txtBodyID.Text.TrimEnd(new char[] { }) != "")
                {
                    if (!strFilter.Equals(""))
                        strFilter += " and ";
                    // Substring match; single quotes are doubled so the text cannot end the
                    // literal early.
                    strFilter += "PTOuterOrderName like '%" + this.txtBodyID.Text.TrimEnd(new char[] { }).Replace("'", "''") + "%'";
                }
                //自动带出 StockInItemNCode_StockIn

                if (this.txtSupplierID != null && this.txtSupplierID.Text.TrimEnd(new char[] { }) != "")
                {
                    if (!strFilter.Equals(""))
                        strFilter += " and ";
                    // Filters on the control's Value4DB, the looked-up code, rather than on the
                    // displayed text, although it is the text that decides whether the clause is
                    // added.
                    strFilter += "StockInItemNCode = '" + this.txtSupplierID.Value4DB.ToString().TrimEnd(new char[] { }).Replace("'", "''") + "'";
                }
                if (this.txtModelID != null && this.txtModelID.Text.TrimEnd(new char[] { }) != "")
                {
                    if (!strFilter.Equals(""))
                        strFilter += " and ";
                    // Also put in without quotes, like the order number, so it must be numeric.
                    strFilter += "StockInItemAttrib1 = " + this.txtModelID.Text.TrimEnd(new char[] { });
                }
                if (this.txtPartID != null && this.txtPartID.Text.TrimEnd(new char[] { }) != "")
                {
                    if (!strFilter.Equals(""))
                        strFilter += " and ";
                    strFilter += "StockInItemAttrib4 = '" + this.txtPartID.Text.TrimEnd(new char[] { }).Replace("'", "''") + "'";
                }
                // The grid is bound to a view over the stored copy, so what the user edits next
                // are rows of dttbResult itself; an empty filter shows every row.
                DataView dv = new DataView(dttbResult);
                dv.RowFilter = strFilter;
                grdMain.DataSource = dv;
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure, including a bad RowFilter expression, is passed to DealWithError
                // and the grid keeps its previous source.
                WinFunction.DealWithError(ex);
            }
        }

        void txtSupplierID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
        }

        /// <summary>
        /// Makes sure the prompt's page parameters contain a CustomCriteria entry; when the key is
        /// missing it is added with an empty string.
        /// </summary>
        void txtSupplierID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                string strTemp = "";
                // When the key exists, the combined criteria are built only in the local
                // strCriteria and the stored parameter value is not changed.
                if (e.PageParms.ContainsKey("CustomCriteria"))
                {
                    string strCriteria = e.PageParms["CustomCriteria"].ToString().TrimEnd(new char[] { });
                    if (strCriteria != "")
                        strCriteria += " and ";
                    strCriteria += strTemp;
                }
                else
                {
                    e.PageParms.Add("CustomCriteria", strTemp);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 切换供应商后重新查询供应商对应数据，原已选料清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the fixed query criteria from the bill-date range and the supplier,
                // joining clauses with " and ", and leaves them empty when no control has a value.
                string strTemp = "";
                if (this.dtpBillDate != null && this.dtpBillDate.Value4DB != DBNull.Value)
                {
                    if (strTemp != "")
                        strTemp = strTemp + " and ";
                    // Both dates filter BillDate: the first control gives the lower bound and
                    // dtpDueDate gives the upper bound. Values are quoted with any single quotes
                    // doubled.
                    strTemp = strTemp + " BillDate >=  '" + Convert.ToString(this.dtpBillDate.Value4DB).Replace("'", "''") + "' ";
                }
                if (this.dtpDueDate != null && this.dtpDueDate.Value4DB != DBNull.Value)
                {
                    if (strTemp != "")
                        strTemp = strTemp + " and ";
                    strTemp = strTemp + " BillDate <='" + Convert.ToString(this.dtpDueDate.Value4DB).Replace("'", "''") + "'  ";
                }
                if (this.txtSupplierNCodeID != null && this.txtSupplierNCodeID.Value4DB != DBNull.Value)
                {
                    if (strTemp != "")
                        strTemp = strTemp + " and ";
                    // The supplier ID is put in without quotes, as a numeric compare.
                    strTemp = strTemp + " SupplierNCodeID = " + this.txtSupplierNCodeID.Value4DB;
                }

                // The counter makes the confirmation appear only once: it is 1 on the first click,
                // and saying No puts it back so the next click asks again; after a Yes, later
                // clicks skip the prompt.
                instockWin++;
                if (instockWin == 1)
                {
                    if (WinFunction.ShowConfirmMessage("以日期与供应商作为条件重新查询数据，界面录入会被清空。是否继续？") == DialogResult.No)
                    {
                        instockWin--;
                        return;
                    }
                }
                (this.Presentation as Presentation.PTOuterOrderInOutStock_Query).cny = true;
                // The criteria are stored before PerformQuery so the new query uses them; the
                // presentation flag is set just before that.
                this.mstrFixCriteria = strTemp;
                this.Presentation.PerformQuery();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // While SetFieldByDetailId writes cells, isCellChanged is false and this handler does
            // nothing.
            if (!isCellChanged) return;
            bool? selected = null;
            try
            {
                // Detaching itself stops its own cell writes below from re-entering this handler;
                // the finally block attaches it again on every path, including the early return
                // for header cells.
                this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

                string colName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName.TrimEnd(new char[] { });
                string strTemp;
                bool blOverStockInQty = false;
                // Over-entry flags come from configuration and default to false when no value is
                // read.
                ZalveZa.AppConfig.Settings.GetConfigValue("PTOuterInAllowOverQty", ref blOverStockInQty);

                bool blOverSndStockInQty = false;
                ZalveZa.AppConfig.Settings.GetConfigValue("PTOuterInAllowOverSndQty", ref blOverSndStockInQty);

                // Each quantity is read from the grid row, with DBNull counted as 0.
                // decGenedStockQty holds the SndStockInOrderQty column, the amount that has to be
                // received.
                decimal decGenedStockQty = this.grdMain.Rows[e.RowIndex].Cells["SndStockInOrderQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain.Rows[e.RowIndex].Cells["SndStockInOrderQty"].Value);
                decimal decStockInOrderQty = this.grdMain.Rows[e.RowIndex].Cells["StockInOrderQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain.Rows[e.RowIndex].Cells["StockInOrderQty"].Value);
                decimal decCurrentGenedSndStockInQty = this.grdMain.Rows[e.RowIndex].Cells["GenedSndInStockQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain.Rows[e.RowIndex].Cells["GenedSndInStockQty"].Value);
                decimal decGenedInStockQty = this.grdMain.Rows[e.RowIndex].Cells["GenedInStockQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain.Rows[e.RowIndex].Cells["GenedInStockQty"].Value);
                decimal decCurrentSndQty = this.grdMain.Rows[e.RowIndex].Cells["CurrentSndReceiveQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain.Rows[e.RowIndex].Cells["CurrentSndReceiveQty"].Value);
                decimal decCurrentQty = this.grdMain.Rows[e.RowIndex].Cells["CurrentReceiveQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain.Rows[e.RowIndex].Cells["CurrentReceiveQty"].Value);

                // Detail ID of the row, 0 when blank; it keys the selectList entry made by
                // mergeData.
                long detailid = this.grdMain.Rows[e.RowIndex].Cells["OuterOrdeInStockDetailID"].Value == DBNull.Value ? 0 : Convert.ToInt64(this.grdMain.Rows[e.RowIndex].Cells["OuterOrdeInStockDetailID"].Value);
                // The grid must be bound through a DataView, because the row's DataBoundItem is
                // cast to DataRowView here.
                DataRow row = (grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;
                //该数据行被选中
                selected = (this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value != null && this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value != DBNull.Value && Convert.ToBoolean(this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value));
                // Receive quantity for this pass: the row is rejected when, with over-entry off,
                // the amount to receive minus what was already received minus this entry drops
                // below 0.
                if (colName.Equals("CurrentSndReceiveQty"))
                {
                    mergeData(detailid, row);
                    // Example: SndStockInOrderQty 10, GenedSndInStockQty 6, entered 5 gives 10 - 6
                    // - 5 = -1, so the entry is cleared and the row unselected; entering 4 gives 0
                    // and is accepted.
                    if (!blOverSndStockInQty && (decGenedStockQty - decCurrentGenedSndStockInQty - decCurrentSndQty) < 0)
                    {
                        WinFunction.ShowNormalMessage("所输的本次收料支数不能大于需入库支数，请重新输入(系统设置未允许)！");
                        this.grdMain[e.ColumnIndex, e.RowIndex].Value = DBNull.Value;
                        this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value = 0;
                        // A rejected receive quantity also unselects the row and steps rowPosition
                        // back one when this row held the last number handed out.
                        object seqValue = this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value;
                        if (seqValue != null && seqValue != DBNull.Value && !seqValue.ToString().TrimEnd(new char[] { }).Equals("")
                            && Convert.ToInt32(seqValue) + 1 == rowPosition && rowPosition != 0)
                            rowPosition--;
                        this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value = DBNull.Value;
                        return;
                    }
                    else
                    {
                        this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value = 1;
                        // An accepted entry selects the row, and a row with no InputSeq yet takes
                        // the next number. With rowPosition 3, the row gets 3 and rowPosition
                        // becomes 4; a row that already has a number keeps it.
                        if (this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value == DBNull.Value || this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value.ToString().TrimEnd(new char[] { }).Equals(""))
                        {
                            this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value = rowPosition;
                            rowPosition++;
                        }
                    }

                }
                else if (colName.Equals("CurrentSndDiscardQty"))
                {
                    mergeData(detailid, row);
                    decimal decCurrentSndDiscardQty = this.grdMain.Rows[e.RowIndex].Cells["CurrentSndDiscardQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain.Rows[e.RowIndex].Cells["CurrentSndDiscardQty"].Value);
                    decimal decCurrentSndWantingQty = this.grdMain.Rows[e.RowIndex].Cells["CurrentSndWantingQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain.Rows[e.RowIndex].Cells["CurrentSndWantingQty"].Value);
                    // Discard check: receive, discard and wanting for this pass are all subtracted
                    // together. Example: 10 - 6 - 2 - 1 - 2 = -1 is rejected.
                    if (!blOverSndStockInQty && ((decGenedStockQty - decCurrentGenedSndStockInQty - decCurrentSndQty - decCurrentSndDiscardQty - decCurrentSndWantingQty) < 0))
                    {
                        WinFunction.ShowNormalMessage("所输的本次报废支数与本次收料支数、本次欠料支数及收料支数、报废支数、欠料支数之和不能大于需入库支数，请重新输入(系统设置未允许)！");
                        // Only the discard cell is cleared here; the selection and InputSeq of the
                        // row are left as they were.
                        this.grdMain[e.ColumnIndex, e.RowIndex].Value = DBNull.Value;
                        return;
                    }
                    else
                    {
                        this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value = 1;
                        if (this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value == DBNull.Value || this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value.ToString().TrimEnd(new char[] { }).Equals(""))
                        {
                            this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value = rowPosition;
                            rowPosition++;
                        }
                    }
                }
                else if (colName.Equals("CurrentSndWantingQty"))
                {
                    mergeData(detailid, row);
                    decimal decCurrentSndDiscardQty = this.grdMain.Rows[e.RowIndex].Cells["CurrentSndDiscardQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain.Rows[e.RowIndex].Cells["CurrentSndDiscardQty"].Value);
                    decimal decCurrentSndWantingQty = this.grdMain.Rows[e.RowIndex].Cells["CurrentSndWantingQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain.Rows[e.RowIndex].Cells["CurrentSndWantingQty"].Value);
                    // For the wanting quantity the over-limit entry is cleared with a message;
                    // object 2848 accepts it when the setting allows over-entry.
                    if (((decGenedStockQty - decCurrentGenedSndStockInQty - decCurrentSndQty - decCurrentSndDiscardQty - decCurrentSndWantingQty) < 0) && (!blOverSndStockInQty || this.BizObjID != 2848))
                    {
                        // Both message branches clear the cell the same way; only the wording
                        // differs by business object.
                        if (this.BizObjID == 2848)
                        {
                            if (!blOverSndStockInQty)
                                WinFunction.ShowNormalMessage("所输的本次欠料支数与本次收料支数、本次报废支数及收料支数、报废支数、欠料支数之和不能大于需入库支数，请重新输入！");
                        }
                        else
                        {
                            WinFunction.ShowNormalMessage("所输的本次欠料支数与收料支数、报废支数、欠料支数之和不能大于需入库支数，请重新输入！");
                        }
                        // On rejection only the wanting cell is cleared. Example: 10 - 6 - 2 - 1 -
                        // 3 = -2 is cleared for any other object even when the setting allows
                        // over-entry.
                        this.grdMain[e.ColumnIndex, e.RowIndex].Value = DBNull.Value;
                        return;
                    }
                    else
                    {
                        this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value = 1;
                        if (this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value == DBNull.Value || this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value.ToString().TrimEnd(new char[] { }).Equals(""))
                        {
                            this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value = rowPosition;
                            rowPosition++;
                        }
                    }
                }
                else if (colName.Equals("Z_Select"))
                {
                    // A null, DBNull or blank checkbox value counts as "0"; any other text counts
                    // as selected here.
                    if (this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value == null
                        || this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value == DBNull.Value
                        || this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value.ToString().TrimEnd(new char[] { }).Equals(""))
                        strTemp = "0";
                    else
                        strTemp = this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value.ToString().TrimEnd(new char[] { });
                    // Unselecting steps rowPosition back only when this row held the last number
                    // handed out. Example: InputSeq 4 with rowPosition 5 gives 4. Numbers given to
                    // other rows stay as they are, so gaps can remain.
                    if (strTemp.Equals("0"))
                    {
                        // A blank InputSeq is counted as 0 in this test, so with rowPosition 1
                        // unselecting an unnumbered row also brings rowPosition back to 0.
                        if ((this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value == DBNull.Value || this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value.ToString().TrimEnd(new char[] { }).Equals("") ? 0 : Convert.ToInt32(this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value)) + 1 == this.rowPosition
                            && this.rowPosition != 0)
                        {
                            rowPosition--;//最后一个选中的
                        }
                        this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value = DBNull.Value;
                    }
                    else if ((this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value == DBNull.Value || this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value.ToString().TrimEnd(new char[] { }).Equals("")))
                    {
                        // Selecting a row with no number gives it the next InputSeq; a row that
                        // already has one keeps it.
                        this.grdMain.Rows[e.RowIndex].Cells["InputSeq"].Value = rowPosition;
                        rowPosition++;
                    }
                    // Any change to the checkbox sets the flag, whether it selects or unselects.
                    inputSeqChanged = true;
                }
                else if (colName.Equals("InputSeq"))
                {
                    // An InputSeq typed by hand does not move rowPosition, so later automatic
                    // numbers can repeat it.
                    inputSeqChanged = true;
                }
                row = (grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                //selected = true 之前已是选中状态
                //selected = false  之前未选中
                bool blSelected = this.grdMain.RowCount > e.RowIndex
                    && e.RowIndex >= 0
                    && this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value != null
                    && this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value != DBNull.Value
                    && Convert.ToBoolean(this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value);
                // selected holds the checkbox as it was on entry, before this handler's own
                // writes; if the handler flipped it, for example a rejected receive quantity, the
                // flag is set. The bounds checks above guard against rows removed in the meantime.
                if (selected.HasValue && selected.Value != blSelected)
                    inputSeqChanged = true;
                // Re-attached here so the handler is active again even after an exception or an
                // early return.
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            }
        }

        ////格式控制
        void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {

                // Header cells have negative indexes and are ignored.
                if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
                string colName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName.TrimEnd(new char[] { });
                string strTemp;
                bool blCanEdit = false;
                //容差入库单参数
                ZalveZa.AppConfig.Settings.GetConfigValue("PTOuterInAllowEditQty", ref blCanEdit);
                // DBNull turns into an empty string through ToString, so both null and DBNull IDs
                // count as blank.
                if (this.grdMain.Rows[e.RowIndex].Cells["OuterOrdeInStockDetailID"].Value != null)
                    strTemp = this.grdMain.Rows[e.RowIndex].Cells["OuterOrdeInStockDetailID"].Value.ToString().TrimEnd(new char[] { });
                else
                    strTemp = "";
                // Rows without a detail ID cannot be edited in any column.
                if (strTemp.Equals(""))
                {
                    e.Cancel = true;
                }
                // This assignment runs after the blank-ID check, so for CurrentReceiveQty the
                // config flag alone decides whether editing is cancelled.
                if (colName.Equals("CurrentReceiveQty"))
                {
                    e.Cancel = !blCanEdit;
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        ////格式控制
        void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {

                // Header rows are skipped; only data cells of the two entry columns get the pale
                // yellow background, and only for these two business objects.
                if (e.RowIndex < 0) return;
                if (e.ColumnIndex >= 0)
                {
                    string colName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName.TrimEnd(new char[] { });
                    // Any other BizObjID keeps the default cell style.
                    if (this.BizObjID == 20042 || this.BizObjID == 2987)
                    {
                        if (colName.Equals("StockInMachiningPrice"))//最后加工单价
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                            return;
                        }
                        else if (colName.Equals("CurrentSndReceiveQty"))//本次收料支数
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                            return;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Runs after the base class builds the columns, so every column named here must exist; a
        /// missing one makes the indexer return null and the Visible assignment throw.
        /// </summary>
        protected override void OnGridColumnBuilt()//DataGridView构建完成时
        {
            base.OnGridColumnBuilt();

            // Object 2848 shows all three pass-quantity columns; 2849 shows only the wanting
            // column; other objects keep whatever the base class set.
            if (this.BizObjID == 2848)
            {
                base.grdMain.Columns["CurrentSndReceiveQty"].Visible = true;
                base.grdMain.Columns["CurrentSndDiscardQty"].Visible = true;
                base.grdMain.Columns["CurrentSndWantingQty"].Visible = true;
            }
            else if (this.BizObjID == 2849)
            {
                base.grdMain.Columns["CurrentSndReceiveQty"].Visible = false;
                base.grdMain.Columns["CurrentSndDiscardQty"].Visible = false;
                base.grdMain.Columns["CurrentSndWantingQty"].Visible = true;
            }

            // Attribute columns 2, 3, 5 and 6 are hidden for both the item and the stock-in item
            // on every object.
            base.grdMain.Columns["ItemAttrib2"].Visible = false;
            base.grdMain.Columns["ItemAttrib3"].Visible = false;
            base.grdMain.Columns["ItemAttrib5"].Visible = false;
            base.grdMain.Columns["ItemAttrib6"].Visible = false;
            base.grdMain.Columns["StockInItemAttrib2"].Visible = false;
            base.grdMain.Columns["StockInItemAttrib3"].Visible = false;
            base.grdMain.Columns["StockInItemAttrib5"].Visible = false;
            base.grdMain.Columns["StockInItemAttrib6"].Visible = false;
        }


        /// <summary>
        /// After the base class binds each new page of results, a fresh detached copy replaces
        /// dttbResult, so earlier merged entries are dropped.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // Taken after base binding so the copy matches the view just shown.
            dttbResult = dvResult.ToTable();
        }

        //切换DataSource时候，更新以选择的数据,以detailid取出Datarow，只允许选择一个detailid
        private void mergeData(long detailid, DataRow row)
        {
            // Only the first row recorded for a detail ID is kept; later calls with the same ID
            // leave the stored DataRow as it is.
            if (!selectList.ContainsKey(detailid))
            {
                selectList.Add(detailid, row);
            }
        }
        //切换DataSource时候，更新以选择的数据,一个detailid对应一行数据
        internal void SetFieldByDetailId(long detailid, string colName, object v, DataRow newrow)
        {
            // Switching the flag off makes grdMain_CellValueChanged ignore the cell writes below;
            // the finally block switches it back on even if a write throws.
            isCellChanged = false;
            try
            {
                bool blExist = false;
                // The first grid row whose detail ID matches gets the value; a blank ID counts as
                // 0, so detailid 0 matches rows without an ID.
                foreach (DataGridViewRow row in this.grdMain.Rows)
                {
                    // Convert.ToInt64 on a null cell value also gives 0.
                    long currentID = row.Cells["OuterOrdeInStockDetailID"].Value != DBNull.Value ? Convert.ToInt64(row.Cells["OuterOrdeInStockDetailID"].Value) : 0;
                    if (currentID != detailid) continue;
                    row.Cells[colName].Value = v;
                    blExist = true;
                    break;
                }
                // When no visible grid row matches, for example because it is filtered out, the
                // stored copy is updated instead, provided both it and newrow exist.
                if (!blExist && dttbResult != null && newrow != null)
                {
                    foreach (DataRow row in this.dttbResult.Rows)
                    {
                        long currentID = row["OuterOrdeInStockDetailID"] != DBNull.Value ? Convert.ToInt64(row["OuterOrdeInStockDetailID"]) : 0;
                        if (currentID != detailid) continue;
                        // The whole row is overwritten by position from newrow, so newrow must
                        // have the same column order as dttbResult; colName and v are not used on
                        // this path.
                        row.ItemArray = newrow.ItemArray;
                        break;
                    }
                }

            }
            finally
            {
                // Restored on every path so later user edits are validated again.
                isCellChanged = true;
            }
        }

    }
}
