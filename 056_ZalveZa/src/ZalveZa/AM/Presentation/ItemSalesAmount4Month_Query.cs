/*
 * Adds a grand-total row to each page of item sales results and narrows the query by a status
 * chosen in the criteria. OnPerformQuery appends a status clause to the grid criteria based on
 * StatisticsDateBy, then hands the request to the base class. After the base class handles the
 * result, OnHandleQueryResult sums every Decimal column into a new row labelled "合计" and tagged
 * "9999". Both overrides fill the shared criteria field on first use by casting AdapterCriteria.
 */
using System;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.AM.Adapter;

namespace ZalveZa.AM.Presentation
{
    /// <summary>
    /// Class of ItemSalesAmount4Month_Query.
    /// </summary>
    public class ItemSalesAmount4Month_Query : PresentationQuery
    {
        public ItemSalesAmount4Month_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Filled once by whichever override runs first; if AdapterCriteria is not this type, the
        /// cast gives null and later reads throw NullReferenceException.
        /// </summary>
        private ItemSalesAmount4Month_Criteria criteria;

        #region  function
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);

            if (this.criteria == null)
            {
                this.criteria = this.AdapterCriteria as ItemSalesAmount4Month_Criteria;
            }

            DataView dvRt = ((DataView)(args.ResultData));
            DataView dvOut = ((DataView)(args.SPOutData));
            const string cstColTag = "_RowType";
            int iToPageIndex = args.ToPageIndex;
            int iPageTotalCount = args.PageTotalCount;

            DataTable dtRt = dvRt.Table;

            // Added without a type, so the column is a string column and the Decimal summing loop
            // skips it.
            if (!dtRt.Columns.Contains(cstColTag))
            {
                dtRt.Columns.Add(cstColTag);
            }
            // An empty result gets one blank row, so the total row always has a data row above it;
            // the blank row's DBNull values count as 0.
            if (dtRt.Rows.Count == 0)
            {
                dtRt.Rows.Add(dtRt.NewRow());
            }

            //增加合计行--------------
            DataRow dr1 = dtRt.NewRow();
            decimal decTotal = 0;
            // Loops over the view's rows, not the table's rows; dr1 is not added yet, so it never
            // counts itself. Example: Amount values 10 and DBNull give a total of 10.
            for (int i = 0; i < dvRt.Count; i++)
            {
                for (int k = 0; k < dtRt.Columns.Count; k++)
                {
                    DataColumn dc = (DataColumn)dtRt.Columns[k];
                    if (dc.DataType != typeof(Decimal))
                        continue;
                    // The running total is read back from dr1 for each column, so each Decimal
                    // column keeps its own sum.
                    decTotal = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName]));
                    decimal d1 = (dvRt[i][dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dvRt[i][dc.ColumnName]));
                    dr1[dc.ColumnName] = decTotal + d1;
                }
            }

            string sClassContent = "ItemNCodeName";
            // A value of 3 puts the label in the property column; any other value puts it in the
            // item name column.
            int iItemMonthGist = this.criteria.ReadItemMonthGistValue();
            if (iItemMonthGist == 3) //按产品属性1统计
            {
                sClassContent = "ItemPropertyName01";
            }

            dr1[sClassContent] = "合计";
            // Only the total row gets this _RowType value; data rows leave it null.
            dr1[cstColTag] = "9999";
            dtRt.Rows.Add(dr1);

            args.ResultData = dvRt;
            args.SPOutData = dvOut;
            args.ToPageIndex = iToPageIndex;
            args.PageTotalCount = iPageTotalCount;
        }

        /// <summary>
        /// Perform Query action.
        /// </summary>
        /// <param name="e">Instance of PerformQueryEventArgs</param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string sFieldsCriteria = (string)e.FieldsCriteria;
            string sGridCriteria = (string)e.GridCriteria;
            int iToPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;

            if (this.criteria == null)
            {
                this.criteria = this.AdapterCriteria as ItemSalesAmount4Month_Criteria;
            }

            string sCondition = "";
            // Values outside 2–6 leave sCondition empty, so the grid criteria pass through
            // unchanged.
            switch (this.criteria.StatisticsDateBy)
            {
                case 2: //过账
                    sCondition = "BillVersionDone=1";
                    break;
                case 4: //审核
                    sCondition = "ApproveStatus=2";
                    break;
                case 6: //发货单状态
                    sCondition = "InvoiceDispatchStatus=2";
                    break;
                case 3: //可生产订货
                    sCondition = "IsAllowProduce=1";
                    break;
                case 5: //可出货
                    sCondition = "IsAllowOutStock=1";
                    break;
            }

            if (sCondition != "")
            {
                // Parentheses keep an existing OR from binding to the new clause: "A or B" becomes
                // "(A or B) and ApproveStatus=2".
                if (sGridCriteria != "")
                {
                    sGridCriteria = "(" + sGridCriteria + ") and ";
                }
                sGridCriteria = sGridCriteria + sCondition;
            }
            base.OnPerformQuery(new PerformQueryEventArgs(sFieldsCriteria, sGridCriteria, iToPageIndex, bToFirstPage, bToLastPage));
        }
        #endregion
    }
}
