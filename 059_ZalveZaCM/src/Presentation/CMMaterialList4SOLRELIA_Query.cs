/*
 * Filters the material list by the header and invoice detail IDs in the page parameters. After the
 * first query it also filters by the formula types picked in the result page's tree, and by a
 * fixed formula type for the button named in Action. OnPerformQuery appends these clauses to the
 * grid criteria with and, and the bInitialized flag is the only state kept between queries. For
 * reports it fetches the view rows for the same ID lists and swaps them in as the report's data
 * table.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.UIControl;
using ZalveZa.PERef.PERefHelper;

using ZalveZa.StyleResource.Res;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.CM.Adapter;
using ZalveZa.PageCommon.PageCommonHelper;


namespace ZalveZa.CM.Presentation
{
    public partial class CMMaterialList4SOLRELIA_Query : ZalveZa.Presentation.PresentationQueryPerm
    {
        /// <summary>
        /// False until the first query runs. That first query skips the tree filter, and every
        /// later query applies it.
        /// </summary>
        private bool bInitialized;

        #region protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            string strFieldsCriteria = e.FieldsCriteria;
            string strWhere = e.GridCriteria;
            int iToPage = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;
            string strFormulaTypes = "";
            string headerIDs = "";
            string type = "";

            if (this.PageParms.ContainsKey("BOMHeaderIDStr"))
            {
                // TrimEnd with an empty array strips trailing whitespace.
                headerIDs = this.PageParms["BOMHeaderIDStr"].ToString().TrimEnd(new char[0]);
            }

            if (this.PageParms.ContainsKey("InvoiceDetailIDStr"))
            {
                type = this.PageParms["InvoiceDetailIDStr"].ToString().TrimEnd(new char[0]);
            }

            if (headerIDs != "")
            {
                if (strWhere != "")
                    strWhere = strWhere + " and ";
                strWhere = strWhere + " BOMHeaderID in (" + SafeIDList(headerIDs) + ") ";
            }

            if (type != "")
            {
                if (strWhere != "")
                    strWhere = strWhere + " and ";
                strWhere = strWhere + " InvoiceDetailID in (" + SafeIDList(type) + ") ";
            }

            if (!bInitialized)
            {
                bInitialized = true;
            }
            else
            {
                ((CMMaterialList4SOLRELIA_Result)this.AdapterResult).GetTreeValue(out strFormulaTypes);

                if (string.IsNullOrWhiteSpace(strFormulaTypes))
                {
                    if (strWhere != "")
                        strWhere = strWhere + " and ";
                    // 1>2 matches no row, so an empty tree selection shows an empty list rather
                    // than every formula type.
                    strWhere = strWhere + " 1>2";
                }
                else
                {
                    if (strWhere != "")
                        strWhere = strWhere + " and ";
                    strWhere = strWhere + " BOMDoorFormulaType in (" + SafeIDList(strFormulaTypes) + ")";
                }
            }

            // The button clause is added on top of the tree clause. For example, tree types 0,1
            // with btnGlassList give BOMDoorFormulaType in (0,1) and BOMDoorFormulaType =1, which
            // leaves only type 1.
            if (this.PageParms.ContainsKey("Action"))
            {
                if (this.PageParms["Action"].Equals("btnMaterialList"))
                {
                    if (strWhere != "")
                        strWhere = strWhere + " and ";
                    strWhere = strWhere + " BOMDoorFormulaType =0 ";
                }
                else if (this.PageParms["Action"].Equals("btnFittingList"))
                {
                    if (strWhere != "")
                        strWhere = strWhere + " and ";
                    strWhere = strWhere + " BOMDoorFormulaType =2 ";
                }
                else if (this.PageParms["Action"].Equals("btnGlassList"))
                {
                    if (strWhere != "")
                        strWhere = strWhere + " and ";
                    strWhere = strWhere + " BOMDoorFormulaType =1 ";
                }
            }

            // A new event args object carries the built criteria, while the fields criteria and
            // paging values are passed on as received.
            base.OnPerformQuery(new ZalveZa.Presentation.PerformQueryEventArgs(strFieldsCriteria, strWhere, iToPage, bToFirstPage, bToLastPage));
        }
        #endregion

        #region protected override void OnRequestReportArgsReady(ZalveZa.BaseType.RequestReportArgs args)
        protected override void OnRequestReportArgsReady(ZalveZa.BaseType.RequestReportArgs args)
        {
            // Template type 0 returns before the base call, so no report arguments are prepared
            // for it.
            if (args.ReportTemplateTypeID == 0)
            {
                return;
            }

            DataTable dt = new DataTable();
            
            string HeaderIDs="";
            string Sql="";
            string InvoicedDetaiIDs="";
            if (this.PageParms.ContainsKey("BOMHeaderIDStr"))
            {
                HeaderIDs = this.PageParms["BOMHeaderIDStr"].ToString().TrimEnd(new char[0]);
            }
            if (this.PageParms.ContainsKey("InvoiceDetailIDStr"))
            {
                InvoicedDetaiIDs = this.PageParms["InvoiceDetailIDStr"].ToString().TrimEnd(new char[0]);
            }

            // With neither list given, the view query with 1!=1 matches no rows, so the report
            // gets an empty result.
            if (string.IsNullOrWhiteSpace(HeaderIDs) && string.IsNullOrWhiteSpace(InvoicedDetaiIDs))
            {
                dt = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "1!=1").ToTable();
            }
            else
            {
                // Only the lists that are given go into in clauses, so no in list is empty.
                if (!string.IsNullOrWhiteSpace(HeaderIDs))
                    Sql = " BOMHeaderID in (" + SafeIDList(HeaderIDs) + ") ";
                if (!string.IsNullOrWhiteSpace(InvoicedDetaiIDs))
                    Sql = Sql + (Sql != "" ? " and " : "") + " InvoiceDetailID in (" + SafeIDList(InvoicedDetaiIDs) + ") ";

                dt = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000,  Sql).ToTable();
            }

            // The first table of the data source is replaced by the view rows under the name
            // 99999, matching the BizObjID set next. RemoveAt(0) needs at least one table already
            // there.
            dt.TableName = "99999";
            args.BizObjID = 99999;
            args.DataSource.Tables.RemoveAt(0);
            args.DataSource.Tables.Add(dt.Copy());

            base.OnRequestReportArgsReady(args);
        }
        #endregion

        /// <summary>
        /// Same filter as in the query method: digits, commas, minus signs and whitespace pass, and
        /// anything else makes the value NULL. An in (NULL) clause then matches no row.
        /// </summary>
        private static string SafeIDList(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return value;
            foreach (char c in value)
            {
                if (!char.IsDigit(c) && c != ',' && c != '-' && !char.IsWhiteSpace(c))
                    return "NULL";
            }
            return value;
        }
    }
}
