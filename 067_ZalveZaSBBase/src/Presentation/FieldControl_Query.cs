/*
 * Restricts each query on this page to one operation group. Before the request goes to the base
 * query, an equality condition on OperationGroupCode is appended to the grid criteria. The code
 * comes from the class's field or, if that is empty, from the page parameters. Paging arguments
 * pass through unchanged.
 */
namespace ZalveZa.SBBase.Presentation
{
    using System;
    using ZalveZa.Presentation;

    public partial class FieldControl_Query : PresentationQuery
    {
        #region 事件和处理

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strFieldsCriteria = e.FieldsCriteria;
            string strGridCriteria = e.GridCriteria;
            int intQueryFirstPageNo = e.ToPageIndex;
            bool boolIsQueryFirstPage = e.ToFirstPage;
            bool boolIsQueryLastPage = e.ToLastPage;
            // The page parameter is read only while the field is empty and is then kept in the
            // field, so later queries reuse it.
            if (strOperationGroupCode == "" && PageParms.ContainsKey("OperationGroupCode"))
                strOperationGroupCode = Convert.ToString(PageParms["OperationGroupCode"]);
            if (strOperationGroupCode != "") {
                if (strGridCriteria != "") {
                    strGridCriteria += " And ";
                }
                // Single quotes are doubled to keep the code inside the SQL string literal, so O'K
                // becomes 'O''K'.
                strGridCriteria += "OperationGroupCode ='" + (strOperationGroupCode ?? "").Replace("'", "''") + "'";
            
            }
            base.OnPerformQuery(new PerformQueryEventArgs(
                strFieldsCriteria,
                strGridCriteria,
                intQueryFirstPageNo,
                boolIsQueryFirstPage,
                boolIsQueryLastPage
                ));
        }
        public void RefreshQuery( string strOperationGroupCode) { 
        
        }
        #endregion

    }
}
