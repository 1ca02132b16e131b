/*
 * Backs the page that books planned in-stock quantities against production orders. The query
 * always opens with an empty grid. On the save action it commits any pending grid edit and walks
 * the checked rows. For each checked order it sends a one-row table to the stored procedure
 * SP_OrderInStockPlan_INT. Orders that save are removed from the grid; those that fail keep an
 * error mark and are reported together in one message.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Presentation;
using System.Data;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using System.Windows.Forms;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 选择单据入库-生产订单 Query
    /// </summary>
    public class InStockFromHeader_Query : PresentationQuery
    {
        public InStockFromHeader_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="e">包装查询条件</param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // A condition that is never true replaces whatever the user entered, so the base query
            // loads no rows and the grid starts empty.
            e.FieldsCriteria = "0=1";

            base.OnPerformQuery(e);
        }

        /// <summary>
        /// 执行自定义方法
        /// </summary>
        /// <param name="strAction">自定义方法名</param>
        protected override void CustomAction(string strAction)
        {
            // With no result form attached there is no grid to read, so every action, save
            // included, goes to the base handling.
            if (AdapterResult == null)
            {
                base.CustomAction(strAction);
            }
            else if (strAction == "btnSave")
            {
                // The cast assumes the result form is InStockFromHeader_Result and throws if it is
                // any other type.
                DataGridView dataView = ((InStockFromHeader_Result)AdapterResult).__uiNamegrdMain;

                //提交表格数据的活动编辑  能影响底层结果集
                bool isSucess = dataView.EndEdit();

                //存储入库信息
                DataTable dtBook = new DataTable();
                dtBook.Columns.Add("InvoiceNo", typeof(long));
                dtBook.Columns.Add("InStockFan", typeof(int));
                dtBook.Columns.Add("InStockFrame", typeof(int));
                dtBook.Columns.Add("InStockGlass", typeof(int));
                dtBook.Columns.Add("InStockFitting", typeof(int));
                dtBook.Columns.Add("InStockWaist", typeof(int));
                dtBook.Columns.Add("InStockBoard", typeof(int));
                dtBook.Columns.Add("InStockOther", typeof(int));
                dtBook.Columns.Add("InStockDesc", typeof(string));

                // Collects one line per failed order, joined by newlines, for a single message
                // after the loop.
                string strDesc = "";
                // Rows are removed only after the loop, because removing them while enumerating
                // dataView.Rows would break the foreach.
                List<DataGridViewRow> sucRowList = new List<DataGridViewRow>();

                foreach (DataGridViewRow dr in dataView.Rows)
                {
                    // A checkbox that does not hold a bool (such as the new-row placeholder) counts
                    // as unchecked.
                    bool bo = dr.Cells["COL_CHX"].Value is bool && (bool)dr.Cells["COL_CHX"].Value;
                    if (bo == false) continue;
                    //根据工厂生产订单保存入库计划数据
                    if (dr.Cells["InvoiceNo"].Value != DBNull.Value)
                    {
                        // The order name is used only to label the error message.
                        string strInvoiceNo = dr.Cells["InvoiceName"].Value.ToString().TrimEnd(new char[] { ' ' });

                        long lngInvoiceNo = Convert.ToInt64(dr.Cells["InvoiceNo"].Value);
                        // An empty quantity cell (DBNull) books 0, so a row with only a glass
                        // quantity of 5 sends 5 for glass and 0 for the other six quantities.
                        int iInStockFrame = dr.Cells["CurrentFramInStockPlanQty"].Value == DBNull.Value
                            ? 0
                            : Convert.ToInt32(dr.Cells["CurrentFramInStockPlanQty"].Value);
                        int iInStockFan = dr.Cells["CurrentFanInStockPlanQty"].Value == DBNull.Value
                            ? 0
                            : Convert.ToInt32(dr.Cells["CurrentFanInStockPlanQty"].Value);
                        int iInStockGlass = dr.Cells["CurrentGlassInStockPlanQty"].Value == DBNull.Value
                            ? 0
                            : Convert.ToInt32(dr.Cells["CurrentGlassInStockPlanQty"].Value);
                        int iInStockFitting = dr.Cells["CurrentFittingInStockPlanQty"].Value == DBNull.Value
                            ? 0
                            : Convert.ToInt32(dr.Cells["CurrentFittingInStockPlanQty"].Value);
                        int iInStockWaist = dr.Cells["CurrentWaistInStockPlanQty"].Value == DBNull.Value
                            ? 0
                            : Convert.ToInt32(dr.Cells["CurrentWaistInStockPlanQty"].Value);
                        int iInStockBoard = dr.Cells["CurrentBoardInStockPlanQty"].Value == DBNull.Value
                            ? 0
                            : Convert.ToInt32(dr.Cells["CurrentBoardInStockPlanQty"].Value);
                        int iInStockOther = dr.Cells["CurrentOtherInStockPlanQty"].Value == DBNull.Value
                            ? 0
                            : Convert.ToInt32(dr.Cells["CurrentOtherInStockPlanQty"].Value);
                        string strInStockDesc = dr.Cells["InStockDesc"].Value.ToString().TrimEnd(new char[] { ' ' });

                        // Clearing before each order means every stored-procedure call sees
                        // exactly one row, the current order.
                        dtBook.Rows.Clear();

                        DataRow newRow = dtBook.NewRow();
                        newRow["InvoiceNo"] = lngInvoiceNo;
                        newRow["InStockFan"] = iInStockFan;
                        newRow["InStockFrame"] = iInStockFrame;
                        newRow["InStockGlass"] = iInStockGlass;
                        newRow["InStockFitting"] = iInStockFitting;
                        newRow["InStockWaist"] = iInStockWaist;
                        newRow["InStockBoard"] = iInStockBoard;
                        newRow["InStockOther"] = iInStockOther;
                        newRow["InStockDesc"] = strInStockDesc;
                        dtBook.Rows.Add(newRow);
                        // Marks the new row as unchanged before the table is handed to the stored
                        // procedure.
                        dtBook.AcceptChanges();

                        try
                        {
                            // Each order has its own try, so a failure on one order does not stop
                            // the others from being saved.
                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP("SP_OrderInStockPlan_INT", dtBook);
                            sucRowList.Add(dr);
                        }
                        catch (Exception ee)
                        {
                            // The failed row stays in the grid and shows the error, so the user
                            // can correct it and save again.
                            dr.ErrorText = ee.Message;

                            if (strDesc != "")
                                strDesc = strDesc + "\n";

                            // For example, two failing orders give two lines, each naming its
                            // order and the exception message.
                            strDesc = strDesc + "订单[" + strInvoiceNo + "]无法入库，原因：" + ee.Message;
                        }
                    }
                }

                if (strDesc != "")
                {
                    WinFunction.ShowNormalMessage(strDesc);
                }


                // Only orders whose stored-procedure call returned without an exception are taken
                // off the grid.
                foreach (DataGridViewRow dr in sucRowList)
                {
                    dataView.Rows.Remove(dr);
                }
            }
            else
            {
                base.CustomAction(strAction);
            }
        }
    }
}
