/*
 * Drives the result grid for a project's price adjustment items. Each row's AdjustPriceItemID
 * decides its state: a DBNull or 0 key means a new, unsaved row, and a positive key means a saved
 * one. Saved rows show a delete button; confirming a click deletes the row through a stored
 * procedure call and then re-runs the presentation's query. The item name and code columns get
 * fixed lookup parameters. Multi-row input gets the adapter's ProjectID written into every row it
 * inserts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.SM.Adapter
{
    public class MMAdjustPriceItem_Result : AdapterResultGrid
    {
        public MMAdjustPriceItem_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// OnReadMultiInput writes this value into each inserted row, so set it before input is
        /// read; if it is never set, 0 is written.
        /// </summary>
        public long ProjectID { get; set; }

        /// <summary>
        /// 控制DataGridViewExt上按钮作用
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void grdMain_TSGridCellButtonClick(object e, DataGridViewCellEventArgs o)
        {
            try
            {
                // Clicks on header cells arrive with index -1 and are ignored.
                if (o.RowIndex > -1 && o.ColumnIndex > -1)
                {
                    string ColumnName = grdMain.Columns[o.ColumnIndex].DataPropertyName;
                    // A blank new row holds DBNull and is treated as unsaved, so the click is skipped.
                    long iAdjustPriceItemID = grdMain["AdjustPriceItemID", o.RowIndex].Value == DBNull.Value
                        ? 0L
                        : Convert.ToInt64(grdMain["AdjustPriceItemID", o.RowIndex].Value);

                    //只有已保存的行才能删除
                    if (ColumnName == "ButtonAction" && iAdjustPriceItemID > 0)
                    {
                        // Only a Yes answer goes on; any other answer deletes nothing and leaves
                        // the grid unqueried.
                        if (WinFunction.ShowConfirmMessage("确认删除参数？") == DialogResult.Yes)
                        {
                            // The stored procedure gets the key as a table with one
                            // AdjustPriceItemID column and one row; for example, clicking the row
                            // with key 42 sends a single row holding 42.
                            DataTable dtDelete = new DataTable();
                            dtDelete.Columns.Add("AdjustPriceItemID", typeof(long));
                            DataRow dr = dtDelete.NewRow();
                            dr["AdjustPriceItemID"] = iAdjustPriceItemID;
                            dtDelete.Rows.Add(dr);

                            DataView dviewResult = null;
                            DataSet dsClientResult = null;
                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1106102, dtDelete, ref dviewResult, ref dsClientResult);
                            // The requery reloads the grid so the deleted row drops out, and it
                            // runs only if ExecuteSP returns without throwing.
                            this.Presentation.PerformQuery();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // A failed conversion, stored procedure call or requery is reported here instead
                // of being passed back to the grid event.
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// 控制DataGridViewExt上按钮显示
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void grdMain_CellFormatting(object e, DataGridViewCellFormattingEventArgs o)
        {
            try
            {
                if (o.RowIndex > -1 && o.ColumnIndex > -1)
                {
                    if (grdMain.Columns[o.ColumnIndex].DataPropertyName == "ButtonAction")
                    {
                        //空行是DBNull，按新建的行处理
                        long iAdjustPriceItemID = grdMain["AdjustPriceItemID", o.RowIndex].Value == DBNull.Value
                            ? 0L
                            : Convert.ToInt64(grdMain["AdjustPriceItemID", o.RowIndex].Value);

                        TSDataGridViewTextBoxCell tsc = grdMain[o.ColumnIndex, o.RowIndex] as TSDataGridViewTextBoxCell;
                        // This read-only rule matches the key > 0 check in the click handler, so a
                        // new row can neither show nor fire a delete.
                        if (iAdjustPriceItemID <= 0)    //如果是新建的行，删除按钮设为不可点击
                        {
                            tsc.ReadOnly = true;
                        }
                        else
                        {
                            // Only saved rows get a button caption.
                            tsc.CellButtonText = "×";
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    string ColumnName = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // A column bound to no data property is skipped.
                    if (ColumnName != null)
                    {
                        // The name and code columns open the same lookup, so both get identical
                        // parameters.
                        if (ColumnName.Equals("AdjustPriceItemName") || ColumnName.Equals("AdjustNCodeItemID"))
                        {
                            // The ContainsKey branch overwrites an earlier value rather than
                            // adding the key a second time, so repeated prompts end with the same
                            // single entry.
                            if (e.PageParms.ContainsKey("NCodeClassID") == false)
                            {
                                e.PageParms.Add("NCodeClassID", "2009");    //价格调整项的NCodeClassId是2009
                            }
                            else
                            {
                                e.PageParms["NCodeClassID"] = "2009";    //价格调整项的NCodeClassId是2009
                            }

                            //TreeType：5——价格调整项
                            if (e.PageParms.ContainsKey("TreeType") == false)
                            {
                                e.PageParms.Add("TreeType", "5");
                            }
                            else
                            {
                                e.PageParms["TreeType"] = "5";
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base call runs first, so ProjectID is stamped on the tables as the base leaves
            // them.
            base.OnReadMultiInput(args);

            // If the input has no insert table, no row is changed.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                DataTable dt = args.DSMultiInput.Tables[args.InsertTableName];

                for (int i = 0; i < dt.Rows.Count; i++) //为插入的每一行设置ProjectID
                {
                    dt.Rows[i]["ProjectID"] = ProjectID;
                }
            }
        }
    }
}
