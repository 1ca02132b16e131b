/*
 * Customizes an inventory receipt-and-issue summary grid built on ItemWithBatch_Result: it sets
 * column captions and visibility, edits the bound rows after binding, and opens a detail page when
 * a data row is double-clicked. The criteria field is filled from Presentation.AdapterCriteria by
 * OnGridColumnBuilt or OnGridSetDataSource, and the double-click handler reads its flags, so it
 * depends on one of those having run first. SetResultConfigData writes visibility, sum and
 * grouping settings into rows of ResultConfigTable through repeated SetResultConfig calls. Each of
 * those calls leaves a RowFilter on the shared default view, and SetResultConfigData clears it at
 * the end. OnGridSetDataSource hands the view to the base class first, then blanks selected values
 * in the underlying table and shows or hides the six ItemAttrib columns from configuration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IM;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIControl;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// Result adapter for the summary report. Its own state is limited to the cached criteria and
    /// the layout view used while writing configuration rows.
    /// </summary>
    public class ItemInOutCollectionNew_Result : ItemWithBatch_Result
    {
        /// <summary>
        /// Hooks double-clicks on grdMain once the base constructor has run, so any data cell can
        /// open the detail dialog.
        /// </summary>
        public ItemInOutCollectionNew_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
        }

        /// <summary>
        /// Cached report criteria. OnGridColumnBuilt assigns it only while it is still null, and
        /// every OnGridSetDataSource assigns it again. The double-click handler later reads its
        /// three flags.
        /// </summary>
        private ItemInOutCollectionNew_Criteria criteria;

        /// <summary>
        /// Holds ResultConfigTable.DefaultView while SetResultConfigData runs. It is passed by ref
        /// to SetResultConfig, so the RowFilter edits made there act on that shared default view.
        /// </summary>
        private DataView mResultConfigTable;

        /// <summary>
        /// Opens a detail dialog for the clicked row. The item code and the fiscal year and period
        /// are passed as both the lower and the upper bound, together with the batch, the six
        /// attributes and three 0/1 flags taken from criteria. Any exception, such as a missing
        /// column or a period without a dot, goes to WinFunction.DealWithError instead of escaping
        /// the event.
        /// </summary>
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // 点击网格内容区域，不是标题栏
                if (e.RowIndex > -1 && e.ColumnIndex > -1 && grdMain["ItemNCode", e.RowIndex].Value != DBNull.Value)
                {
                    // The flags are sent as the text "1" or "0". This one starts at 0 and is
                    // raised only when IMBookDivideAttribute is set, while the next two are
                    // assigned on both branches.
                    int iDisplayShareBookBatch = 0;
                    int iDisplayShareBookDivideBatch;
                    int iDisplaySndQty;
                    // Trailing blanks are trimmed so they are not carried into the page
                    // parameters.
                    string strItemNCode = grdMain["ItemNCode", e.RowIndex].Value.ToString().TrimEnd();
                    // FiscalYearPeriod is read as a year and a period joined by a dot. It is split
                    // further down.
                    string strTemp = grdMain["FiscalYearPeriod", e.RowIndex].Value.ToString().TrimEnd();
                    string[] strSegments = null;

                    // This value is sent to the dialog under the IMBookDivideAttribute name.
                    // IMBookDivideBatch and DisplaySndQty are passed on the same way.
                    if (criteria.IMBookDivideAttribute)
                    {
                        iDisplayShareBookBatch = 1;
                    }
                    if (criteria.IMBookDivideBatch)
                    {
                        iDisplayShareBookDivideBatch = 1;
                    }
                    else
                    {
                        iDisplayShareBookDivideBatch = 0;
                    }
                    if (criteria.DisplaySndQty)
                    {
                        iDisplaySndQty = 1;
                    }
                    else
                    {
                        iDisplaySndQty = 0;
                    }

                    // The first three attributes are treated as numbers. Each non-null value is
                    // formatted with two decimals, so 1.5 is sent as "1.50" and 3 as "3.00".
                    // DBNull gives an empty string, and a non-numeric value makes
                    // Convert.ToDecimal throw into the catch.
                    string strItemAttrib1 = "";
                    if (grdMain["ItemAttrib1", e.RowIndex].Value != DBNull.Value)
                        strItemAttrib1 = Convert.ToDecimal(grdMain["ItemAttrib1", e.RowIndex].Value).ToString("0.00").TrimEnd();

                    string strItemAttrib2 = "";
                    if (grdMain["ItemAttrib2", e.RowIndex].Value != DBNull.Value)
                        strItemAttrib2 = Convert.ToDecimal(grdMain["ItemAttrib2", e.RowIndex].Value).ToString("0.00").TrimEnd();

                    string strItemAttrib3 = "";
                    if (grdMain["ItemAttrib3", e.RowIndex].Value != DBNull.Value)
                        strItemAttrib3 = Convert.ToDecimal(grdMain["ItemAttrib3", e.RowIndex].Value).ToString("0.00").TrimEnd();

                    string strItemAttrib4 = "";
                    // The last three attributes are passed as text. They are checked against both
                    // DBNull and a plain null before ToString is called.
                    if (grdMain["ItemAttrib4", e.RowIndex].Value != DBNull.Value && grdMain["ItemAttrib4", e.RowIndex].Value != null)
                        strItemAttrib4 = grdMain["ItemAttrib4", e.RowIndex].Value.ToString().TrimEnd();

                    string strItemAttrib5 = "";
                    if (grdMain["ItemAttrib5", e.RowIndex].Value != DBNull.Value && grdMain["ItemAttrib5", e.RowIndex].Value != null)
                        strItemAttrib5 = grdMain["ItemAttrib5", e.RowIndex].Value.ToString().TrimEnd();

                    string strItemAttrib6 = "";
                    if (grdMain["ItemAttrib6", e.RowIndex].Value != DBNull.Value && grdMain["ItemAttrib6", e.RowIndex].Value != null)
                        strItemAttrib6 = grdMain["ItemAttrib6", e.RowIndex].Value.ToString().TrimEnd();

                    // Convert.ToString returns an empty string for both null and DBNull, so no
                    // separate null check is needed for the batch.
                    string strItemBatch = Convert.ToString(grdMain["ItemBatch", e.RowIndex].Value).TrimEnd();

                    // Segment 0 is sent as the year exactly as written. Segment 1 is parsed as an
                    // integer, so a period part "03" is sent as "3". A value without a dot yields
                    // a single segment, and indexing segment 1 then throws into the catch.
                    strSegments = strTemp.Split(new char[] { '.' });

                    // After the leading page code, the array alternates parameter names and
                    // values. The range bounds collapse to the clicked item and the clicked
                    // period, and FromPage_HiddenCriteria is always sent as "1".
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(
                                            new string[]{
                                                        "38006" + "","_BizObjID","420",
                                                        "ItemNCode", strItemNCode,
                                                        "ItemNCodeTO", strItemNCode,
                                                        "FiscalYear", strSegments[0],
                                                        "FiscalPeriod", Convert.ToInt32(strSegments[1]).ToString(),
                                                        "FiscalYearTo", strSegments[0],
                                                        "FiscalPeriodTo", Convert.ToInt32(strSegments[1]).ToString(),
                                                        "IMBookDivideAttribute", iDisplayShareBookBatch.ToString().TrimEnd(),
                                                        "IMBookDivideBatch", iDisplayShareBookDivideBatch.ToString().TrimEnd(),
                                                        "DisplaySndQty", iDisplaySndQty.ToString().TrimEnd(),
                                                        "ItemBatch", strItemBatch,
                                                        "ItemAttrib1", strItemAttrib1,
                                                        "ItemAttrib2", strItemAttrib2,
                                                        "ItemAttrib3", strItemAttrib3,
                                                        "ItemAttrib4", strItemAttrib4,
                                                        "ItemAttrib5", strItemAttrib5,
                                                        "ItemAttrib6", strItemAttrib6,
                                                        "FromPage_HiddenCriteria", "1"}));
                }

            }
            catch (Exception ex)
            {
                // Errors are reported through the shared handler and are not rethrown.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Refreshes criteria, optionally narrows the result to summary rows, binds through the
        /// base class, then edits the underlying DataTable in place according to the Type page
        /// parameter. Finally it sets the ItemAttrib column visibility. The row edits run after the
        /// base call and loop over every row of dvResult.Table, not only the rows visible through
        /// the view's filter.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {

            // Reassigned on every bind so the double-click handler and OnGridColumnBuilt see the
            // current criteria. The as-cast yields null if the criteria object is of another type.
            criteria = this.Presentation.AdapterCriteria as ItemInOutCollectionNew_Criteria;
            //是否汇总显示
            if (criteria.OnlyShowCollection)
            {
                try
                {
                    // Keeps only rows that have a _RowType, then copies them into a new table. The
                    // view passed on therefore holds just those rows, and the edits below touch
                    // the copy rather than the original table.
                    dvResult.RowFilter = "_RowType is not null";
                    dvResult = new DataView(dvResult.ToTable());
                }
                catch (Exception)
                {
                    // If filtering or copying throws, a message is shown. Binding still continues
                    // with dvResult in whatever state it had when the exception occurred.
                    WinFunction.ShowNormalMessage("没有汇总信息!");
                }
            }
            // Binding happens before the edits below, so those edits change data that has already
            // been handed to the base class.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            //是否显示零
            if (PageParms.ContainsKey("Type") && PageParms["Type"] != "XinXiFCollection")
            {

                // Runs when Type is present and differs from XinXiFCollection. Rows whose _RowType
                // trims to "9999" lose their StartTotalAmount and StartPureQty values; a DBNull
                // _RowType reads as empty text and is left alone.
                foreach (DataRow rItems in dvResult.Table.Rows)
                {
                    if (rItems["_RowType"].ToString().TrimEnd() == "9999")
                    {
                        rItems["StartTotalAmount"] = DBNull.Value;
                        rItems["StartPureQty"] = DBNull.Value;
                    }
                }
            }
            else
            {
                // The else branch is also reached when there is no Type key, so this repeated test
                // keeps that case from changing anything.
                if (PageParms.ContainsKey("Type") && PageParms["Type"] == "XinXiFCollection")
                {

                    // Runs only while the DisplayZero toolbar button is checked. Each of the
                    // eighteen start, in, out, difference and end columns below then gets the same
                    // zero-to-empty treatment.
                    if (((ERPToolButton)Presentation.AdapterButton.GetButtonInAll("DisplayZero")).Checked)
                    {
                        foreach (DataRow rItems in dvResult.Table.Rows)
                        {
                            // Blank text, including DBNull, counts as 0. A zero is replaced by
                            // DBNull so the cell shows empty, and any other value is written back
                            // as a decimal. For example, a stored "12.50" goes back as 12.50,
                            // while "0.000" becomes DBNull.
                            decimal decTempStartPureQty = rItems["StartPureQty"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["StartPureQty"].ToString().TrimEnd());
                            if (decTempStartPureQty == 0)
                            {
                                rItems["StartPureQty"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["StartPureQty"] = decTempStartPureQty;
                            }

                            decimal decTempStartPrice = rItems["StartPrice"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["StartPrice"].ToString().TrimEnd());
                            if (decTempStartPrice == 0)
                            {
                                rItems["StartPrice"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["StartPrice"] = decTempStartPrice;
                            }

                            decimal decTempStartTotalAmount = rItems["StartTotalAmount"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["StartTotalAmount"].ToString().TrimEnd());
                            if (decTempStartTotalAmount == 0)
                            {
                                rItems["StartTotalAmount"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["StartTotalAmount"] = decTempStartTotalAmount;
                            }

                            decimal decTempStartSndPureQty = rItems["StartSndPureQty"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["StartSndPureQty"].ToString().TrimEnd());
                            if (decTempStartSndPureQty == 0)
                            {
                                rItems["StartSndPureQty"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["StartSndPureQty"] = decTempStartSndPureQty;
                            }
                            // The incoming columns follow the same pattern: quantity, price,
                            // amount and secondary quantity.
                            decimal decTempSumInPureQty = rItems["SumInPureQty"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["SumInPureQty"].ToString().TrimEnd());
                            if (decTempSumInPureQty == 0)
                            {
                                rItems["SumInPureQty"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["SumInPureQty"] = decTempSumInPureQty;
                            }

                            decimal decTempSumInPrice = rItems["SumInPrice"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["SumInPrice"].ToString().TrimEnd());
                            if (decTempSumInPrice == 0)
                            {
                                rItems["SumInPrice"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["SumInPrice"] = decTempSumInPrice;
                            }

                            decimal decTempSumInTotalAmount = rItems["SumInTotalAmount"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["SumInTotalAmount"].ToString().TrimEnd());
                            if (decTempSumInTotalAmount == 0)
                            {
                                rItems["SumInTotalAmount"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["SumInTotalAmount"] = decTempSumInTotalAmount;
                            }


                            decimal decTempSumInSndPureQty = rItems["SumInSndPureQty"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["SumInSndPureQty"].ToString().TrimEnd());
                            if (decTempSumInSndPureQty == 0)
                            {
                                rItems["SumInSndPureQty"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["SumInSndPureQty"] = decTempSumInSndPureQty;
                            }
                            // The outgoing columns use the same pattern as the incoming ones.
                            decimal decTempSumOutPureQty = rItems["SumOutPureQty"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["SumOutPureQty"].ToString().TrimEnd());
                            if (decTempSumOutPureQty == 0)
                            {
                                rItems["SumOutPureQty"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["SumOutPureQty"] = decTempSumOutPureQty;
                            }

                            decimal decTempSumOutPrice = rItems["SumOutPrice"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["SumOutPrice"].ToString().TrimEnd());
                            if (decTempSumOutPrice == 0)
                            {
                                rItems["SumOutPrice"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["SumOutPrice"] = decTempSumOutPrice;
                            }

                            decimal decTempSumOutTotalAmount = rItems["SumOutTotalAmount"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["SumOutTotalAmount"].ToString().TrimEnd());
                            if (decTempSumOutTotalAmount == 0)
                            {
                                rItems["SumOutTotalAmount"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["SumOutTotalAmount"] = decTempSumOutTotalAmount;
                            }


                            decimal decTempSumOutSndPureQty = rItems["SumOutSndPureQty"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["SumOutSndPureQty"].ToString().TrimEnd());
                            if (decTempSumOutSndPureQty == 0)
                            {
                                rItems["SumOutSndPureQty"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["SumOutSndPureQty"] = decTempSumOutSndPureQty;
                            }

                            // The two difference columns have only a quantity and a secondary
                            // quantity, without a price or amount.
                            decimal decTempProfitAndLossQty = rItems["ProfitAndLossQty"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["ProfitAndLossQty"].ToString().TrimEnd());
                            if (decTempProfitAndLossQty == 0)
                            {
                                rItems["ProfitAndLossQty"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["ProfitAndLossQty"] = decTempProfitAndLossQty;
                            }

                            decimal decTempProfitAndLossSndQty = rItems["ProfitAndLossSndQty"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["ProfitAndLossSndQty"].ToString().TrimEnd());
                            if (decTempProfitAndLossSndQty == 0)
                            {
                                rItems["ProfitAndLossSndQty"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["ProfitAndLossSndQty"] = decTempProfitAndLossSndQty;
                            }


                            // The closing balance columns complete the set with the same
                            // blank-or-zero rule.
                            decimal decTempEndPureQty = rItems["EndPureQty"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["EndPureQty"].ToString().TrimEnd());
                            if (decTempEndPureQty == 0)
                            {
                                rItems["EndPureQty"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["EndPureQty"] = decTempEndPureQty;
                            }

                            decimal decTempEndPrice = rItems["EndPrice"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["EndPrice"].ToString().TrimEnd());
                            if (decTempEndPrice == 0)
                            {
                                rItems["EndPrice"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["EndPrice"] = decTempEndPrice;
                            }

                            decimal decTempEndTotalAmount = rItems["EndTotalAmount"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["EndTotalAmount"].ToString().TrimEnd());
                            if (decTempEndTotalAmount == 0)
                            {
                                rItems["EndTotalAmount"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["EndTotalAmount"] = decTempEndTotalAmount;
                            }

                            decimal decTempEndSndPureQty = rItems["EndSndPureQty"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(rItems["EndSndPureQty"].ToString().TrimEnd());
                            if (decTempEndSndPureQty == 0)
                            {
                                rItems["EndSndPureQty"] = DBNull.Value;
                            }
                            else
                            {
                                rItems["EndSndPureQty"] = decTempEndSndPureQty;
                            }

                        }
                    }

                }
            }
            // The attribute configuration is read on every bind. Each ItemAttrib column is shown
            // only when its entry has ItemAttribInUse set. A missing key makes the dictionary
            // indexer throw KeyNotFoundException, which this method does not catch.
            Dictionary<string, ItemAttribConfig> ItemAttribDictTemp = CommonHelper.ReadItemAttribConfig();
            this.grdMain.Columns["ItemAttrib1"].Visible = ItemAttribDictTemp["ItemAttrib1"].ItemAttribInUse;
            this.grdMain.Columns["ItemAttrib2"].Visible = ItemAttribDictTemp["ItemAttrib2"].ItemAttribInUse;
            this.grdMain.Columns["ItemAttrib3"].Visible = ItemAttribDictTemp["ItemAttrib3"].ItemAttribInUse;
            this.grdMain.Columns["ItemAttrib4"].Visible = ItemAttribDictTemp["ItemAttrib4"].ItemAttribInUse;
            this.grdMain.Columns["ItemAttrib5"].Visible = ItemAttribDictTemp["ItemAttrib5"].ItemAttribInUse;
            this.grdMain.Columns["ItemAttrib6"].Visible = ItemAttribDictTemp["ItemAttrib6"].ItemAttribInUse;
            
            
        }
        /// <summary>
        /// After the base class builds the columns, sets the upper header of the five
        /// secondary-quantity columns to their group captions when criteria.DisplaySndQty is set,
        /// and to empty text otherwise. Each column is touched only if the grid contains it, and
        /// each is cast to TSDataGridViewTextBoxColumn before its caption is set.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            // criteria is still null here if the columns are built before the first
            // OnGridSetDataSource, so it is read from the presentation on demand.
            if (criteria == null)
            {
                criteria = this.Presentation.AdapterCriteria as ItemInOutCollectionNew_Criteria;
            }

            if (criteria.DisplaySndQty)
            {
                // Each secondary column gets the group caption that matches the Start, SumIn,
                // SumOut, ProfitAndLoss or End prefix of its name.
                if (this.grdMain.Columns.Contains("StartSndPureQty"))
                {
                    ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["StartSndPureQty"]).UpperHeaderText = "期初结存";
                }

                if (this.grdMain.Columns.Contains("SumInSndPureQty"))
                {
                    ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["SumInSndPureQty"]).UpperHeaderText = "本期收入";
                }

                if (this.grdMain.Columns.Contains("SumOutSndPureQty"))
                {
                    ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["SumOutSndPureQty"]).UpperHeaderText = "本期发出";
                }

                if (this.grdMain.Columns.Contains("ProfitAndLossSndQty"))
                {
                    ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["ProfitAndLossSndQty"]).UpperHeaderText = "收发差异";
                }

                if (this.grdMain.Columns.Contains("EndSndPureQty"))
                {
                    ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["EndSndPureQty"]).UpperHeaderText = "期末结存";
                }
            }
            else
            {
                // With DisplaySndQty off, the captions are set to empty text, so the secondary
                // columns carry no group heading.
                if (this.grdMain.Columns.Contains("StartSndPureQty"))
                {
                    ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["StartSndPureQty"]).UpperHeaderText = "";
                }

                if (this.grdMain.Columns.Contains("SumInSndPureQty"))
                {
                    ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["SumInSndPureQty"]).UpperHeaderText = "";
                }

                if (this.grdMain.Columns.Contains("SumOutSndPureQty"))
                {
                    ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["SumOutSndPureQty"]).UpperHeaderText = "";
                }

                if (this.grdMain.Columns.Contains("ProfitAndLossSndQty"))
                {
                    ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["ProfitAndLossSndQty"]).UpperHeaderText = "";
                }

                if (this.grdMain.Columns.Contains("EndSndPureQty"))
                {
                    ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["EndSndPureQty"]).UpperHeaderText = "";
                }

            }
        }

        /// <summary>
        /// 往网格设置显示列＆数据
        /// </summary>
        /// <param name="iBizObjID"></param>
        /// <param name="iCollectionGistValue"></param>
        public virtual void SetResultConfigData(int iBizObjID, int iCollectionGistValue)
        {
            // Works on the table's DefaultView, so the RowFilter set by each SetResultConfig call
            // affects every user of that view until it is cleared at the end.
            mResultConfigTable = this.ResultConfigTable.DefaultView;
            // Only these two business object IDs get layout edits. For any other ID, the method
            // just clears the filter and accepts pending changes.
            if (iBizObjID == 492 || iBizObjID == 2172)
            {
                // Gist value 7 makes the fiscal period a subtotal group at sequence 20, and every
                // other value makes it a total group at sequence 5. The arguments after the field
                // name are, in order: visible, sum, total-text flag, group flag, group sequence,
                // aggregate text and aggregate text field.
                if (iCollectionGistValue == 7)
                {
                    SetResultConfig(ref mResultConfigTable, iBizObjID, "FiscalYearPeriod", 1, 0, 0, 1, 20, "小计", "FiscalYearPeriod");
                }
                else
                {
                    SetResultConfig(ref mResultConfigTable, iBizObjID, "FiscalYearPeriod", 1, 0, 0, 1, 5, "合计", "FiscalYearPeriod");
                }

                // The ten primary and secondary quantity columns are shown and summed but never
                // grouped, whatever the gist value.
                SetResultConfig(ref mResultConfigTable, iBizObjID, "StartPureQty", 1, 1, 0, 0, 0, "", "");

                SetResultConfig(ref mResultConfigTable, iBizObjID, "StartSndPureQty", 1, 1, 0, 0, 0, "", "");

                SetResultConfig(ref mResultConfigTable, iBizObjID, "SumInPureQty", 1, 1, 0, 0, 0, "", "");

                SetResultConfig(ref mResultConfigTable, iBizObjID, "SumInSndPureQty", 1, 1, 0, 0, 0, "", "");

                SetResultConfig(ref mResultConfigTable, iBizObjID, "SumOutPureQty", 1, 1, 0, 0, 0, "", "");

                SetResultConfig(ref mResultConfigTable, iBizObjID, "SumOutSndPureQty", 1, 1, 0, 0, 0, "", "");

                SetResultConfig(ref mResultConfigTable, iBizObjID, "ProfitAndLossQty", 1, 1, 0, 0, 0, "", "");

                SetResultConfig(ref mResultConfigTable, iBizObjID, "ProfitAndLossSndQty", 1, 1, 0, 0, 0, "", "");

                SetResultConfig(ref mResultConfigTable, iBizObjID, "EndPureQty", 1, 1, 0, 0, 0, "", "");

                SetResultConfig(ref mResultConfigTable, iBizObjID, "EndSndPureQty", 1, 1, 0, 0, 0, "", "");

                // The gist value decides which of the warehouse, material series, item and keeper
                // columns are shown and which are grouped. For example, gist 3 groups warehouse at
                // 10 and item at 20 with subtotal text, plus the period at 5 from above; gist 4
                // uses 20 and 30 instead.
                switch (iCollectionGistValue)
                {
                    case 1:
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "WarehouseNCodeName", 0, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "MeterialSeriesNCodeName", 0, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "ItemNCodeName", 1, 0, 0, 1, 20, "小计", "ItemNCode");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, 0, 0, "", "");
                        break;
                    case 2:
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "WarehouseNCodeName", 1, 0, 0, 1, 20, "小计", "WarehouseNCodeName");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "MeterialSeriesNCodeName", 1, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "ItemNCodeName", 1, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, 0, 0, "", "");
                        break;
                    case 3:
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "WarehouseNCodeName", 1, 0, 0, 1, 10, "小计", "WarehouseNCodeName");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "ItemNCodeName", 1, 0, 0, 1, 20, "小计", "ItemNCode");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "MeterialSeriesNCodeName", 0, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, 0, 0, "", "");
                        break;
                    case 4:
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "WarehouseNCodeName", 1, 0, 0, 1, 20, "小计", "WarehouseNCodeName");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "ItemNCodeName", 1, 0, 0, 1, 30, "小计", "ItemNCode");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "MeterialSeriesNCodeName", 0, 0, 0, 0, 0, "", "");
                        break;
                    case 5:
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "WarehouseNCodeName", 1, 0, 0, 1, 20, "小计", "WarehouseNCodeName");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "ItemNCodeName", 1, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "MeterialSeriesNCodeName", 1, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, 0, 0, "", "");
                        break;
                    case 6:
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "WarehouseNCodeName", 0, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "ItemNCodeName", 1, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "MeterialSeriesNCodeName", 1, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "HouseKeeperNCodeName", 1, 0, 0, 1, 30, "小计", "HouseKeeperNCodeName");
                        break;
                    // The period received sequence 20 above for this value, and the item becomes a
                    // total group at 10. Its aggregate text field is ItemNCodeName rather than
                    // ItemNCode.
                    case 7:
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "WarehouseNCodeName", 0, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "ItemNCodeName", 1, 0, 0, 1, 10, "合计", "ItemNCodeName");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "MeterialSeriesNCodeName", 0, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, 0, 0, "", "");
                        break;
                    // Any other value, including 0 or negatives, shows the material series and
                    // item columns without grouping and hides warehouse and keeper.
                    default:
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "WarehouseNCodeName", 0, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "MeterialSeriesNCodeName", 1, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "ItemNCodeName", 1, 0, 0, 0, 0, "", "");
                        SetResultConfig(ref mResultConfigTable, iBizObjID, "HouseKeeperNCodeName", 0, 0, 0, 0, 0, "", "");
                        break;
                }
            }

            // SetResultConfig leaves the view filtered to the last field it touched, so clearing
            // the filter restores the full layout table for later readers.
            mResultConfigTable.RowFilter = "";
            // Commits the edited rows, so their RowState returns to Unchanged and their current
            // values become the original values.
            mResultConfigTable.Table.AcceptChanges();
        }

        //设置结果列表的布局信息
        public void SetResultConfig(ref DataView dvResultConfigTable, int intBizObjID, string strFieldName, int intVisible, int intColumnNeedSum, int intIsTotalTextField, int intIsGroupField, int intGroupFieldSeq, string strAggregateText, string strAggregateTextField)
        {
            // Updates the layout row that matches both the business object ID and the field name.
            // When there are zero or several matches, the table is left unchanged. The RowFilter
            // stays set on the view after the method returns.
            DataRow drTemp;
            // The field name is quoted in the filter expression with each single quote doubled, so
            // O'X is filtered as 'O''X', and a null name is treated as empty. The integer ID is
            // concatenated without quotes.
            dvResultConfigTable.RowFilter = "BizObjID = " + intBizObjID + " And FieldName = '" + (strFieldName ?? string.Empty).Replace("'", "''") + "'";
            if (dvResultConfigTable.Count == 1)
            {
                drTemp = (DataRow)dvResultConfigTable[0].Row;
                drTemp["AggregateText"] = strAggregateText;
                drTemp["AggregateTextField"] = strAggregateTextField;
                drTemp["IsTotalTextField"] = intIsTotalTextField;
                drTemp["IsGroupField"] = intIsGroupField;
                // The group sequence is stored only for grouped fields. Non-group rows get DBNull,
                // so an earlier sequence value is not left in place.
                if (intIsGroupField != 0)
                {
                    drTemp["GroupFieldSeq"] = intGroupFieldSeq;
                }
                else
                {
                    drTemp["GroupFieldSeq"] = DBNull.Value;
                }
                // Visible and ColumnNeedSum take the integers supplied by the caller, which
                // SetResultConfigData always passes as 0 or 1.
                drTemp["Visible"] = intVisible;
                drTemp["ColumnNeedSum"] = intColumnNeedSum;
            }
        }
    }
}
