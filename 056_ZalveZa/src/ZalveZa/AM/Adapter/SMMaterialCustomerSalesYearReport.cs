/*
 * Builds a yearly report with one quantity column per month. Each time criteria are prepared, the
 * criteria adapter asks the result adapter to reshape its column configuration. The first call
 * renumbers the existing rows and clones the InvoiceQty row into twelve monthly columns. It then
 * moves the original InvoiceQty row to the last position, where it acts as the total. The
 * columnsConfigured flag makes every later call a no-op.
 */
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.RPPUB.CommonHelper;

namespace ZalveZa.AM.Adapter
{
    /// <summary>
    /// 物料客户年度销售报表-指标
    /// </summary>
    public class SMMaterialCustomerSalesYearReport_Criteria : AdapterCriteriaGrid
    {
        public SMMaterialCustomerSalesYearReport_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        #region [- overrides -]

        /// <summary>
        /// 准备查询条件
        /// </summary>
        /// <param name="strFieldsCriteria">表头条件(过滤条件)</param>
        /// <param name="strGridCriteria">表体条件(过滤条件)</param>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // Column shaping runs after the base criteria are prepared. It relies on
            // Presentation.AdapterResult being a SMMaterialCustomerSalesYearReport_Result.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);            
            (this.Presentation.AdapterResult as SMMaterialCustomerSalesYearReport_Result).ConfigureColumns();
        }      

        #endregion
    }

    /// <summary>
    /// 物料客户年度销售报表-结果
    /// </summary>
    public class SMMaterialCustomerSalesYearReport_Result : AdapterResultGrid
    {
        public SMMaterialCustomerSalesYearReport_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// 列是否已调整
        /// </summary>
        private bool columnsConfigured;

        #region [- internal methods -]

        /// <summary>
        /// 重新调整列数据格式和顺序
        /// </summary>
        internal void ConfigureColumns()
        {
            // PrepareCriteria calls this method on every query. Without this guard, a second query
            // would add another twelve month rows.
            if (this.columnsConfigured)
            {
                return;
            }

            DataTable dt = this.ResultConfigTable;

            // Visible rows sort before hidden ones, and each group keeps its existing ShowSeq
            // order. The loop then renumbers the rows consecutively from 0.
            dt.DefaultView.Sort = "Visible desc, ShowSeq";
            int iMaxSeq = 0;
            foreach (DataRowView drView in dt.DefaultView)
            {
                drView["ShowSeq"] = iMaxSeq++;
            }
            // For example, with 5 configured rows the renumbering assigns 0–4 and leaves iMaxSeq
            // at 5, so the month columns will start at 5.
            dt.AcceptChanges();

            int month = 0;
            string[] normalColumns = new string[] { "InvoiceQty" };
            // The loop runs for month values 0 to 11, adding one column per name in normalColumns
            // for each month.
            while (true)
            {
                if (month == 12)
                {
                    break;
                }
                foreach (string name in normalColumns)
                {
                    // The zero-based month is cast to the enum, and the enum value's name becomes
                    // the column caption.
                    AnalyseCommonHelper.enMonthText_Simple eMonth = (AnalyseCommonHelper.enMonthText_Simple)month;
                    // The field name is the one-based month number followed by the base name,
                    // giving 1InvoiceQty through 12InvoiceQty.
                    string fieldName = (month + 1).ToString() + name;

                    // The existing InvoiceQty row is the template. If it is missing, no month
                    // column is added.
                    DataRow[] dr = dt.Select(string.Format("FieldName = '{0}'", name));
                    if (dr.Length == 0)
                    {
                        continue;
                    }

                    DataRow newRow = dt.NewRow();
                    // Copying the whole ItemArray carries over the template's format settings. The
                    // lines below then override the sequence, caption, names and visibility.
                    newRow.ItemArray = dr[0].ItemArray;

                    string fieldCaption = eMonth.ToString();

                    newRow["ShowSeq"] = iMaxSeq++;
                    newRow["FieldCaption"] = fieldCaption;
                    newRow["FieldName"] = fieldName;
                    newRow["RealFieldName"] = fieldName;
                    newRow["Visible"] = 1;
                    dt.Rows.Add(newRow);
                }

                month++;
            }

            //修改合计列的序号为最后一个
            DataRow[] drTotal = dt.Select(string.Format("FieldName = '{0}'", "InvoiceQty"));
            // In the 5-row example, the months take ShowSeq 5–16 and iMaxSeq ends at 17. Setting
            // the template row to 17 places the total after December.
            if (drTotal.Length != 0)
            {
                drTotal[0]["ShowSeq"] = iMaxSeq;
            }

            this.columnsConfigured = true;
            dt.AcceptChanges();
        }

        #endregion
    }
}
