/*
 * Query page for report templates. OnPerformQuery narrows the grid criteria when the page is
 * opened as a prompt. OnHandleQueryResult adds a PrinterName column to the result and fills it
 * from the printer assignments looked up for the returned template IDs. ToIdList reduces page
 * parameters to comma-separated integers before they are placed in the criteria text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.Constants;
using ZalveZa.AppShop;

namespace ZalveZa.BD.Presentation
{
    public class ReportTemplate_Query : PresentationQuery
    {
        public ReportTemplate_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 当执行查询时，创建SPCriteria，SPInpData及SPOutData。重载此函数以定制屏幕。查询sp请参考存储过程设计文档
        /// </summary>
        /// <param name="e">执行查询事件参数</param>
        protected override void OnPerformQuery( PerformQueryEventArgs e )
        {
            string fieldsCriteria = e.FieldsCriteria;
            string gridCriteria = e.GridCriteria;
            int toPage = e.ToPageIndex;
            bool toFirst = e.ToFirstPage;
            bool toLast = e.ToLastPage;

            // 弹出窗口时加入WHERE语句
            if ( PageParms.ContainsKey( "IsPrompt" ) && PageParms[ "IsPrompt" ] == "1" )
            {
                // Joins the new conditions onto any existing grid criteria with "and".
                if ( gridCriteria != "" )
                    gridCriteria += " and ";
                // In prompt mode the list shows only templates of the given business object and
                // page kind that are not tied to a report info.
                gridCriteria += string.Format( " BizObjID = {0} and IsQueryPage={1} and ReportInfoID is NULL", ToIdList( PageParms[ "BizObjID" ] ), ToIdList( PageParms[ "IsQueryPage" ] ) );

                // Templates whose IDs are passed in ReportTemplateIDs are left out; for example,
                // "4,7" gives "not in(4,7)".
                if ( PageParms[ "ReportTemplateIDs" ] != "" )
                {
                    gridCriteria = gridCriteria + string.Format( " and ReportTemplateID not in({0})", ToIdList( PageParms[ "ReportTemplateIDs" ] ) );
                }
            }
            // A new argument object carries the changed criteria, and the paging values pass
            // through unchanged.
            base.OnPerformQuery( new PerformQueryEventArgs( fieldsCriteria, gridCriteria, toPage, toFirst, toLast ) );
        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as integers, trimmed and printed again,
        /// so " 3, x,05" becomes "3,5"; null input or no valid parts gives an empty string.
        /// </summary>
        private static string ToIdList( string value )
        {
            List<string> ids = new List<string>();
            foreach ( string part in ( value ?? "" ).Split( ',' ) )
            {
                int id;
                if ( int.TryParse( part.Trim(), out id ) )
                    ids.Add( id.ToString() );
            }
            return string.Join( ",", ids );
        }

        /// <summary>
        /// 查询执行结果。
        /// </summary>
        /// <param name="args"></param>
        protected override void OnHandleQueryResult( HandleQueryResultEventArgs args )
        {
            // Base handling runs first; the result values are read back afterwards and written
            // again at the end.
            base.OnHandleQueryResult( args );

            System.Data.DataView dvResult = (System.Data.DataView)args.ResultData;
            System.Data.DataView dvOut = (System.Data.DataView)args.SPOutData;
            int pageResult = args.ToPageIndex;
            int pageTotalCount = args.PageTotalCount;

            // The column is added to the underlying table if the query did not return it, so the
            // code below and the grid can rely on it.
            if ( dvResult.Table.Columns.Contains( "PrinterName" ) == false )
                dvResult.Table.Columns.Add( "PrinterName", typeof( string ) );

            if ( dvResult.Count > 0 )
            {
                //将每个ReportTemplate的PrinterName复制到对应的记录中
                //作为ReportTemplate的属性
                try
                {
                    List<int> mReportTemplateIds = new List<int>();
                    // IDs are taken from every row of the table, not only from the rows visible
                    // through the view.
                    foreach ( DataRow dr in dvResult.Table.Rows )
                    {
                        int reportTemplateId = int.Parse( dr[ "ReportTemplateID" ].ToString() );
                        mReportTemplateIds.Add( reportTemplateId );
                    }

                    // A single lookup covers all IDs, and each returned row supplies the printer
                    // for one template.
                    DataTable dataTable = global::BD.PrinterManager.Select( mReportTemplateIds );
                    System.Data.DataView dvCache = new DataView( dvResult.Table );
                    foreach ( DataRow drRt in dataTable.Rows )
                    {
                        int reportTemplateId = int.Parse( drRt[ "ReportTemplateID" ].ToString() );
                        // A separate view over the same table is filtered to the matching
                        // template, so writing to its first row changes the result row itself.
                        dvCache.RowFilter = string.Format( "ReportTemplateID={0}", reportTemplateId );
                        dvCache[ 0 ][ "PrinterName" ] = drRt[ "PrinterName" ];
                    }
                }
                catch ( Exception exp )
                {
                    // A parse or lookup error is reported, and the results are still returned,
                    // with PrinterName unset for the rows not filled yet.
                    WinFunction.DealWithError( exp );
                }
            }

            // The extended result and the values read earlier are handed back through the argument
            // object.
            args.ResultData = dvResult;
            args.SPOutData = dvOut;
            args.ToPageIndex = pageResult;
            args.PageTotalCount = pageTotalCount;
        }
    }
}
