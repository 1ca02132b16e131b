/*
 * Feeds query results into the invoice-detail subject grid. It lifts a single row whose
 * WPProgramSubjectType is 1 out of the grid and into the base price, quantity and discount boxes,
 * and totals SubjectAmount into txtTotalAmount. When no such row arrives, GetDoorComputePriceQty
 * asks the database and may zero those boxes instead. Copied grid rows and multi-row input rows
 * are marked IsManual = 1, and input rows are tied to gsHeadID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 项目清单生成结果网格Adapter
    /// </summary>
    public partial class SMInvoiceDetailWPSubjectNew_Result : AdapterResultGrid
    {
        public SMInvoiceDetailWPSubjectNew_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region 事件

        /// <summary>
        /// 复制行时将新行标记为手工录入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid_CopyRowEvent(object sender, TSDataGridViewCopyRowEventArgs e)
        {
            foreach (DataGridViewRow row in e.NewRows)
            {
                // Copied rows count as manual entries whatever the source row held.
                row.Cells["IsManual"].Value = 1;
            }
        }

        #endregion 事件

        #region 覆盖函数

        /// <summary>
        /// 设置网格数据源
        /// </summary>
        /// <param name="dvResult">返回查询结果</param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // 开门方案显示总价优惠
            DataTable dt = null;
            if (dvResult != null)
            {
                dt = dvResult.Table;
            }
            if (dvResult != null)
            {
                // 开门方案
                if (dt.Columns.Contains("WPProgramSubjectType"))
                {
                    // Only a count of exactly one is unpacked; with two or more matches the boxes
                    // are left untouched and every matching row stays in the grid.
                    DataRow[] dr = dt.Select("WPProgramSubjectType = 1");
                    if (dr.Length == 1)
                    {
                        // DBNull becomes zero, so a missing price shows as 0.00.
                        decimal dPrice = dr[0]["SubjectPrice"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr[0]["SubjectPrice"]);
                        decimal dPriceQty = dr[0]["SubjectPriceQty"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr[0]["SubjectPriceQty"]);
                        decimal ddiscount = dr[0]["SubjectDiscount"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr[0]["SubjectDiscount"]);
                        // Values show with two decimals, e.g. 12.5 becomes 12.50; the row is then
                        // removed, so it is neither displayed nor counted in the total below.
                        txtBasePrice.Text = dPrice.ToString("0.00");
                        txtBasePriceQty.Text = dPriceQty.ToString("0.00");
                        txtBaseDiscount.Text = ddiscount.ToString("0.00");

                        // 删除数据
                        dt.Rows.Remove(dr[0]);
                    }
                    else if (dr.Length < 1)
                    {
                        // No such row came back, so the database decides whether the boxes should
                        // read zero.
                        this.GetDoorComputePriceQty();
                    }
                }
                decimal dSubjectAmount = 0;
                // 合计
                if (dt.Columns.Contains("SubjectAmount"))
                {
                    // Summed after the removal above, so the subject row is excluded; rows of
                    // 100.5 and 20 give 120.5, shown with default formatting rather than two
                    // decimals.
                    dSubjectAmount = dt.Rows.OfType<DataRow>().Sum(x => Convert.ToDecimal(x["SubjectAmount"]));
                }
                txtTotalAmount.Text = dSubjectAmount.ToString();

              
            }
            // Runs whether or not dvResult is null, after the table has been trimmed.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// 读取多行输入后设置明细ID，未标记的行标记为手工录入
        /// </summary>
        /// <param name="args"></param>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            DataTable dt;

            // The base handling runs first; the loop below works on whatever table it left under
            // InsertTableName and stops if there is none.
            base.OnReadMultiInput(args);

            if (!args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                return;
            }

            dt = ((DataTable)(args.DSMultiInput.Tables[args.InsertTableName]));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["InvoiceDetailID"] = gsHeadID;
                if (dt.Rows[i]["IsManual"] == DBNull.Value)
                {
                    // Only empty flags are set, so a row that already carries 0 stays non-manual.
                    dt.Rows[i]["IsManual"] = 1;
                }
            }
        }

        /// <summary>
        /// 获取开门方案总价优惠
        /// </summary>
        public void GetDoorComputePriceQty()
        {
            string strSql = string.Format(@"
select 1
from SMInvoiceDetail d
left join WPProgramItem pi on
	pi.ItemNCodeID = d.ItemNCodeID
left join WPProgramSubject ps on
	ps.ProgramID = pi.ProgramID
where d.InvoiceDetailID = {0} and ps.WPProgramSubjectType = 1", gsHeadID);
            // Any returned row means the detail's item belongs to a program that has a type 1
            // subject; when nothing matches, the boxes keep their previous text.
            DataView dv = ClientExcuteSQL.ExecuteDirectQuery(strSql);
            if (dv.Count > 0)
            {
                txtBasePrice.Text = "0";
                txtBaseDiscount.Text = "0";
                txtBasePriceQty.Text = "0";
            }
        }
        #endregion 覆盖函数
    }
}
