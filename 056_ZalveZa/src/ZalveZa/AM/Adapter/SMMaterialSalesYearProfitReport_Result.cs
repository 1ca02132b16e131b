/*
 * Adds twelve months of amount, cost and profit columns to a result grid's column configuration
 * table, once per instance. Existing rows are first renumbered so that visible columns come first.
 * Then each month's columns are cloned from the three template field rows and appended after them.
 */
using System.Data;

using ZalveZa.Adapter;


namespace ZalveZa.AM.Adapter
{
    /// <summary>
    /// 功能:物料销售利润月份分析结果集
    /// </summary>
    public partial class SMMaterialSalesYearProfitReport_Result : AdapterResultGrid
    {
        /// <summary>
        /// Set after the 36 month columns are added. The criteria call ArrangeColumns on every
        /// prepare, so this flag stops the columns from being added again.
        /// </summary>
        private bool monthFieldsAdded;

        internal void ArrangeColumns()
        {
            if (monthFieldsAdded)
            {
                return;
            }

            DataTable dtConfig = this.ResultConfigTable;
            DataView dvConfig = dtConfig.DefaultView;
            // Sorting by Visible descending, then by ShowSeq, renumbers the visible columns 0, 1,
            // 2 and so on ahead of the hidden ones. The new columns then continue from the last
            // number.
            dvConfig.Sort = "Visible desc, ShowSeq";
            int iShowSeq = 0;
            foreach (DataRowView drv in dvConfig)
            {
                drv["ShowSeq"] = iShowSeq++;
            }
            dtConfig.AcceptChanges();

            //每月增加金额、成本、利润列
            string[] amountFields = new string[] { "OriginalTotalAmount", "CostAmount", "ProfitAmount" };
            for (int iMonth = 0; iMonth < 12; iMonth++)
            {
                for (int i = 0; i < amountFields.Length; i++)
                {
                    string strField = amountFields[i];
                    DataRow[] drTemplates = dtConfig.Select(string.Format("FieldName = '{0}'", strField));
                    AnalyseCommonHelper.enMonthText_Simple month = (AnalyseCommonHelper.enMonthText_Simple)iMonth;
                    string strMonthText = month.ToString();
                    // For example, iMonth 0 with OriginalTotalAmount gives "1OriginalTotalAmount",
                    // and iMonth 11 with ProfitAmount gives "12ProfitAmount".
                    string strFieldName = (iMonth + 1).ToString() + strField;

                    DataRow drNew = dtConfig.NewRow();
                    // Each new row copies all config values from its template row, then overrides
                    // the name, visibility, order and month header.
                    drNew.ItemArray = drTemplates[0].ItemArray;
                    drNew["FieldName"] = strFieldName;
                    drNew["RealFieldName"] = strFieldName;
                    drNew["Visible"] = 1;
                    drNew["ShowSeq"] = iShowSeq++;
                    drNew["UpperHeaderText"] = strMonthText;
                    dtConfig.Rows.Add(drNew);
                }
            }

            monthFieldsAdded = true;
            dtConfig.AcceptChanges();
        }
    }
}
