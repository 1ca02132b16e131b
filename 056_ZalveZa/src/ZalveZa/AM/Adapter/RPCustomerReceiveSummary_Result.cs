/*
 * Customizes the result grid of the customer receipt summary report. Once the base class has built
 * the columns, the first column's cells are swapped for the current-account button cell. The
 * adapter also exposes its result configuration table and can show or hide every configured field
 * whose name contains "Original".
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.AppShop.Report;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.PaPro;
using CYSAREX.DWPUB.Contants.Permission;
using ZalveZa.Helper;
using ZalveZa.AppBase.Report;
using System.Windows.Forms.DataVisualization.Charting;
using ZalveZa.RPPUB.CommonHelper;

namespace ZalveZa.AM.Adapter
{
    /// <summary>
    /// 客户收款汇总表 - 结果
    /// </summary>
    public class RPCustomerReceiveSummary_Result : AdapterResultGrid
    {
        public RPCustomerReceiveSummary_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        #region [- overrides -]

        /// <summary>
        /// 当前创建列之后执行,是模板数据到视图的最后环节
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            // The base build has to run first so that grdMain.Columns[0] exists before its cell
            // template is replaced.
            base.OnGridColumnBuilt();

            //第一列采用现行帐按钮模板
            grdMain.Columns[0].CellTemplate = new RPCurrentAccountButtonCell();
        }

        #endregion

        #region [- external methods -]

        /// <summary>
        /// 结果配置表
        /// </summary>
        internal DataTable GetResultTable()
        {
            return this.ResultConfigTable;
        }

        /// <summary>
        /// 设置原币列的显示与否
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="bAmt">为true隐藏原币列,为false显示原币列.</param>
        internal void SetColumnVisibility(int type, bool bAmt)
        {
            // The rows are walked through the table's DefaultView, so the set visited follows any
            // row filter on that view.
            DataView dv = (DataView)this.ResultConfigTable.DefaultView;
            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView dr = (DataRowView)dv[i];
                // Trailing blanks are trimmed before the name test.
                string value = dr["FieldName"].ToString().TrimEnd();

                // The match is a case-sensitive substring test, so every field name that contains
                // "Original" is affected, wherever the text appears in the name.
                if (!value.Contains("Original"))
                {
                    continue;
                }

                // Visible is stored as 0 (hidden) when bAmt is true and 1 (shown) otherwise. The
                // type argument plays no part in this choice.
                dr["Visible"] = bAmt ? 0 : 1;
            }

            // Accepting the changes commits the edited rows, so the table holds no pending
            // modifications afterwards.
            dv.Table.AcceptChanges();
        }

        #endregion
    }
}
