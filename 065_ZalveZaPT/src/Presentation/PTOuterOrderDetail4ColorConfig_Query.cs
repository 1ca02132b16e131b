/*
 * Puts the color query results in display order, with rows found in the result adapter's color
 * data first, in their configured order, and all other rows numbered after them. OnPerformQuery
 * passes the criteria and paging values through to the base query. OnHandleQueryResult lets the
 * base handle the result first, then adds Visible and ManualSeq columns, fills them, and sorts the
 * view on them.
 */
using System;
using System.Linq;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using System.Windows.Forms;
using System.Data;
using ZalveZa.PT.Adapter;



namespace ZalveZa.PT.Presentation
{
    public partial class PTOuterOrderDetail4ColorConfig_Query : PresentationQuery
    {
        /// <summary>
        /// Copies the criteria, ordering clause and paging flags into a new args object unchanged.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strQueryCriteria = (string)e.FieldsCriteria; 
            string strOrderByClause = (string)e.GridCriteria;
            int iRetPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;
            base.OnPerformQuery(new PerformQueryEventArgs(strQueryCriteria, strOrderByClause, iRetPageIndex, bToFirstPage, bToLastPage));
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            const string ManualSeq = "ManualSeq";
            const string ShowSeq = "ShowSeq";
            const string Visible = "Visible";

            base.OnHandleQueryResult(args);

            DataView queryData = args.ResultData;
            DataView spOutData = args.SPOutData;
            int ToPageIndex_ = args.ToPageIndex;
            int PageTotalCount_ = args.PageTotalCount;

            // Columns go on the underlying table so the view and its sort can see them.
            DataTable dt_Query = queryData.Table;

            if (!dt_Query.Columns.Contains(Visible))
            {
                dt_Query.Columns.Add(Visible, typeof(int));
            }

            if (!dt_Query.Columns.Contains(ManualSeq))
            {
                dt_Query.Columns.Add(ManualSeq, typeof(int));
            }

            // The adapter is fetched from base.AdapterResult only while cbz is null and is then
            // reused.
            if (cbz == null)
            {
                cbz = base.AdapterResult as PTOuterOrderDetail4ColorConfig_Result;
            }

            int currentSeq = 0;
            DataView dv_Result = cbz.GetColorDataView();

            if (dv_Result != null)
            {
                int maxSeq = 0;
                foreach (DataRowView drv in dv_Result)
                {
                    string NCodeItemID = drv["NCodeItemID"].ToString().TrimEnd(new char[] { });
                    // A null or blank ShowSeq counts as 0, so Convert.ToInt32 gets a number.
                    string ShowSeq1 = (drv[ShowSeq] == DBNull.Value || drv[ShowSeq].ToString().TrimEnd(new char[] { }) == "" ? "0" : drv[ShowSeq].ToString().TrimEnd(new char[] { }));
                    int curSeq = Convert.ToInt32(ShowSeq1);
                    if (curSeq > maxSeq)
                    {
                        maxSeq = curSeq;
                    }
                    // Only the first query row with a matching NCodeItemID is marked, because of
                    // the break.
                    foreach (DataRowView drvEquals in queryData)
                    {
                        if (drvEquals["NCodeItemID"].ToString().TrimEnd(new char[] { }) == NCodeItemID)
                        {
                            drvEquals[Visible] = 1;
                            drvEquals[ManualSeq] = curSeq;
                            break;
                        }
                    }
                }
                // Configured sequences 3, 1 and 5 give maxSeq 5, so unmatched rows are numbered 6,
                // 7 and so on; with no color view they start at 0.
                currentSeq = maxSeq + 1;
            }

            for (int i = 0; i < queryData.Count; i++)
            {
                DataRowView drvEquals = queryData[i];
                // Rows that matched nothing still hold DBNull in Visible, which counts as 0.
                string visibleValue = (drvEquals[Visible] == DBNull.Value || drvEquals[Visible].ToString().TrimEnd(new char[] { }) == "" ? "0" : drvEquals[Visible].ToString().TrimEnd(new char[] { }));
                if (Convert.ToInt32(visibleValue) != 0)
                {
                    continue;
                }
                drvEquals[ManualSeq] = currentSeq;
                currentSeq++;
            }

            // AcceptChanges clears the pending edits made to the new columns.
            dt_Query.AcceptChanges();
            // Matched rows come first, and each group is ordered by ManualSeq.
            queryData.Sort = "Visible Desc,ManualSeq";

            args.ResultData = queryData;
            args.SPOutData = spOutData;
            args.ToPageIndex = ToPageIndex_;
            args.PageTotalCount = PageTotalCount_;
        }
    }
}
