/*
 * Runs the result grid of a price-history page: it flags rows as edited when key cells change,
 * narrows lookup prompts by column, places parameter columns, and submits each edited row as its
 * own stored-procedure call. Parameter columns are named by a numeric parameter key followed by
 * "_ID", and that key indexes mdictParmInfo on the BDInvoiceHistoryPrice_Query presentation held
 * in mQuery. Only OnGridColumnBuilt and the cell-change handler load mQuery when it is null. The
 * prompt handlers and HistoryPriceSubmit read it as already set, so one of those two must run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BD.Presentation;
using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.BD.Adapter
{
    public class BDInvoiceHistoryPrice_Result : AdapterResultGrid
    {
        public BDInvoiceHistoryPrice_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Cached presentation that supplies the parameter dictionaries; filled lazily from
        /// this.Presentation.
        /// </summary>
        private BDInvoiceHistoryPrice_Query mQuery;

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string sName;
                if (mQuery == null)
                {
                    mQuery = this.Presentation as BDInvoiceHistoryPrice_Query;
                }

                Dictionary<long, DataRow> dictParmInfoKey = mQuery.mdictParmInfo;

                // Header cells (row or column -1) have no data column, so the handler stops there.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    sName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                }
                else
                {
                    return;
                }

                // Item, customer, price and parameter ("_ID") columns mark the row.
                // HistoryPriceSubmit later selects rows by this flag.
                if (sName.Equals("ItemNCodeID") || sName.Equals("CustomerNCodeID") || sName.Equals("BasePrice") || sName.Contains("_ID"))
                {
                    // The flag is written only when the grid has an "_IsEdit" column. Otherwise
                    // the change goes unmarked.
                    if (this.grdMain.Columns.Contains("_IsEdit"))
                    {
                        this.grdMain["_IsEdit", e.RowIndex].Value = 1;
                    }
                }
            }
            catch (Exception e1)
            {
                WinFunction.DealWithError(e1);
            }
        }

        /// <summary>
        /// 价格表比较详细记录提交
        /// </summary>
        public void HistoryPriceSubmit()
        {
            DataTable dtPrice;
            Dictionary<long, string> dictParmInfo;
            DataTable dtParmValue;
            DataView dvReturnData = null;
            DataSet dsReturnData = null;

            string strErroMes = "";

            //创建DataTable并将grid的数据copy到datatable
            dtPrice = new DataTable();
            // dtPrice is the parameter shape sent to the stored procedure: one price row with its
            // parameter values nested as a DataTable in DTParmValue.
            dtPrice.Columns.Add("HistoryPriceID", typeof(System.Int64));
            dtPrice.Columns.Add("ItemNCodeID", typeof(System.Int64));
            dtPrice.Columns.Add("CustomerNCodeID", typeof(System.Int64));
            dtPrice.Columns.Add("BasePrice", typeof(decimal));
            dtPrice.Columns.Add("DTParmValue", typeof(DataTable));

            // mdictParmName keys decide which parameter columns are read. Each key k maps to grid
            // column "k_ID".
            dictParmInfo = mQuery.mdictParmName;

            dtParmValue = new DataTable();
            dtParmValue.Columns.Add("BOMDoorParmID", typeof(System.Int64));
            dtParmValue.Columns.Add("BOMDoorParmValue", typeof(System.String));


            foreach (DataGridViewRow oRow in grdMain.Rows)
            {
                // Only rows whose flag reads "True" and that have an item are sent. Rows without
                // an item are passed over even if flagged.
                if (oRow.Cells["_IsEdit"].Value.ToString() == "True" && oRow.Cells["ItemNCodeID"].Value != DBNull.Value)
                {
                    // Both tables are cleared and reused for every row, so each call carries
                    // exactly one price row and only that row's parameters.
                    dtPrice.Rows.Clear();
                    dtParmValue.Rows.Clear();
                    DataRow oPriceRow = dtPrice.NewRow();
                    oPriceRow["HistoryPriceID"] = oRow.Cells["HistoryPriceID"].Value;
                    oPriceRow["ItemNCodeID"] = oRow.Cells["ItemNCodeID"].Value;
                    oPriceRow["CustomerNCodeID"] = oRow.Cells["CustomerNCodeID"].Value;
                    oPriceRow["BasePrice"] = oRow.Cells["BasePrice"].Value;

                    foreach (long lngKey in dictParmInfo.Keys)
                    {
                        // Keys with no matching grid column add no parameter row, so the nested
                        // table lists only parameters shown in the grid.
                        if (!grdMain.Columns.Contains(lngKey + "_ID"))
                            continue;

                        DataRow oParmValueRow = dtParmValue.NewRow();
                        oParmValueRow["BOMDoorParmID"] = lngKey;
                        oParmValueRow["BOMDoorParmValue"] = oRow.Cells[lngKey + "_ID"].Value;
                        dtParmValue.Rows.Add(oParmValueRow);
                        dtParmValue.AcceptChanges();
                    }

                    // A copy is stored because dtParmValue is cleared for the next row. Without
                    // it, the earlier price row would point at a table that later gets emptied or
                    // refilled.
                    oPriceRow["DTParmValue"] = dtParmValue.Copy();

                    dtPrice.Rows.Add(oPriceRow);
                    dtPrice.AcceptChanges();

                    // A failing row does not stop the loop. Its message is collected and shown on
                    // the row, and the other rows are still sent.
                    try
                    {
                        ClientExcuteSQL.ExecuteSP(1006202, dtPrice, ref dvReturnData, ref dsReturnData);
                    }
                    catch (Exception e1)
                    {
                        // Messages are joined with "\r". For example, two failing rows with "A"
                        // and "B" give "A\rB".
                        if (strErroMes != "")
                            strErroMes = strErroMes + "\r";
                        strErroMes = strErroMes + e1.Message;

                        oRow.ErrorText = e1.Message;
                    }
                }
            }

            // One exception after the loop reports every failed row together. Rows that succeeded
            // have already been sent.
            if (strErroMes != "")
                throw new Exception(strErroMes);
        }

        /// <summary>
        /// 根据列设置参照的过滤条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                Dictionary<long, DataRow> dictParmInfoKey = mQuery.mdictParmInfo;
                // Sets the lookup filter for the item and customer columns. Other columns get no
                // CriteriaCustomer from here.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    string sName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    #region 物料名称\\
                    if (sName.Equals("ItemNCodeID") || sName.Equals("ItemNCodeName"))
                    {
                        // Item id and item name columns both filter on class 3, so either column
                        // limits the prompt to the same class.
                        e.CriteriaCustomer = "NCodeClassID=3";
                    }
                    #endregion
                    else if (sName.Equals("CustomerNCodeID"))
                    {
                        e.CriteriaCustomer = "NCodeClassID=6";
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 过滤参数参照的数据内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                string sName;
                Dictionary<long, DataRow> dictParmInfoKey = mQuery.mdictParmInfo;
                
                // Fills the prompt's page parameters by column. Header cells are skipped.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    sName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                }
                else
                {
                    return;
                }

                #region 参数规格
                if (sName.Contains("_ID"))
                {
                    // Removes the last three characters to get the key, e.g. "12_ID" gives 12. A
                    // non-numeric prefix makes Convert throw, and the catch reports it through
                    // DealWithError.
                    Int64 m_Need = Convert.ToInt64(sName.Substring(0, sName.Length - 3));
                    if (dictParmInfoKey.ContainsKey(m_Need))
                    {
                        // Only parameters whose ControlType is "2" or "4" get class and tree
                        // settings. Other parameter columns leave PageParms unchanged.
                        if (dictParmInfoKey[m_Need]["ControlType"].ToString() == "2" || dictParmInfoKey[m_Need]["ControlType"].ToString() == "4")
                        {
                            // Each entry is overwritten if present and added if not, so values
                            // left over from an earlier prompt are replaced. The same pattern
                            // repeats below.
                            if (e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms["NCodeClassID"] = dictParmInfoKey[m_Need]["NCodeClassID"].ToString();
                            }
                            else
                            {
                                e.PageParms.Add("NCodeClassID", dictParmInfoKey[m_Need]["NCodeClassID"].ToString());
                            }
                            if (e.PageParms.ContainsKey("TreeType"))
                            {
                                e.PageParms["TreeType"] = "5";
                            }
                            else
                            {
                                e.PageParms.Add("TreeType", "5");
                            }
                        }
                    }
                }

                #endregion


                #region 物料名称
                // The item and customer blocks run after the parameter block. Their fixed class
                // numbers replace whatever is already in PageParms.
                if (sName.Equals("ItemNCodeID") || sName.Equals("ItemNCodeName"))
                {
                    if (e.PageParms.ContainsKey("NCodeClassID"))
                    {
                        e.PageParms["NCodeClassID"] = "3";
                    }
                    else
                    {
                        e.PageParms.Add("NCodeClassID", "3");
                    }
                    if (e.PageParms.ContainsKey("TreeType"))
                    {
                        e.PageParms["TreeType"] = "0";
                    }
                    else
                    {
                        e.PageParms.Add("TreeType", "0");
                    }
                    // Only the item prompt also gets fTVNCodeClassID. The customer prompt does not
                    // set it.
                    if (e.PageParms.ContainsKey("fTVNCodeClassID"))
                    {
                        e.PageParms["fTVNCodeClassID"] = "3";
                    }
                    else
                    {
                        e.PageParms.Add("fTVNCodeClassID", "3");
                    }
                }
                #endregion

                #region 客户名称
                if (sName.Equals("CustomerNCodeID"))
                {
                    if (e.PageParms.ContainsKey("NCodeClassID"))
                    {
                        e.PageParms["NCodeClassID"] = "6";
                    }
                    else
                    {
                        e.PageParms.Add("NCodeClassID", "6");
                    }
                    if (e.PageParms.ContainsKey("TreeType"))
                    {
                        e.PageParms["TreeType"] = "0";
                    }
                    else
                    {
                        e.PageParms.Add("TreeType", "0");
                    }
                }
                #endregion
            }
            catch (Exception e1)
            {
                WinFunction.DealWithError(e1);
            }
        }

        #region WebGrid加载完成时(必须)\\
        protected override void OnGridColumnBuilt()
        {
            ZalveZa.UIControl.TSDataGridViewTextBoxColumn aColn = null;

            // The base builds the columns first. This override then adjusts the parameter columns
            // that already exist.
            base.OnGridColumnBuilt();

            if (mQuery == null)
            {
                mQuery = this.Presentation as BDInvoiceHistoryPrice_Query;
            }
            Dictionary<long, DataRow> dictParmInfoKey = mQuery.mdictParmInfo;

            //匹配Grid的列
            for (int i = 0; i < this.grdMain.Columns.Count; i++)
            {
                // Only text-box columns of the custom type are considered. Other column types are
                // left as the base built them.
                aColn = this.grdMain.Columns[i] as ZalveZa.UIControl.TSDataGridViewTextBoxColumn;
                if (aColn == null)
                    continue;
                string strName = (string)aColn.DataPropertyName;

                if (strName.Contains("_ID"))
                {
                    // A column whose key is not in mdictParmInfo keeps its default position and
                    // width.
                    if (!dictParmInfoKey.ContainsKey(long.Parse(strName.Substring(0, strName.Length-3))))
                        continue;

                    DataRow oRowParmInfo = dictParmInfoKey[long.Parse(strName.Substring(0, strName.Length - 3))];

                    // Every matched parameter column is given display index 5 in turn. Each later
                    // assignment shifts the earlier ones, so they all end up grouped from position
                    // 5 onward.
                    aColn.DisplayIndex = 5;
                    aColn.Width = 80;

                    //设置参数列控件类型
                    if (oRowParmInfo["ControlType"].ToString().Equals("2") 
                        || oRowParmInfo["ControlType"].ToString().Equals("4"))
                    {
                        //参数设置为枚举型,设置为注册码型
                        aColn.PromptStepAllowNotExists = true;
                    }
                }
            }
        }
        #endregion
        #region 表头载入完成后(必须)\\
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Only the base behaviour is used when binding data.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        #endregion

        #region 转入ReadMultiInput_Now(选填)\\
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base fills DSMultiInput first. The insert and update tables are then removed, so
            // new and changed grid rows are not carried in it.
            base.OnReadMultiInput(args);
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                args.DSMultiInput.Tables.Remove(args.InsertTableName);
            }
            // Each table is removed only if it is present, so a set without one of them passes
            // through unchanged.
            if (args.DSMultiInput.Tables.Contains(args.UpdateTableName))
            {
                args.DSMultiInput.Tables.Remove(args.UpdateTableName);
            }
        }

        #endregion
    }
}
