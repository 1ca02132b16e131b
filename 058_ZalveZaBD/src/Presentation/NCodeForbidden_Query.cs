/*
 * Lists NCode items that are marked forbidden and lets the user un-forbid checked rows.
 * OnPerformQuery narrows the grid criteria with the forbidden flag, optional page parameters and
 * an optional data-permission list, then hands the rewritten criteria to the base query.
 * CustomAction reads the current grid through AdapterResult: it checks or unchecks all rows, or
 * sends the checked IDs to a web-service call and re-runs the query.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Presentation;
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.AppShop;
using ZalveZa.BD.Adapter;

using ZalveZa.UIBase_Perm;


namespace ZalveZa.BD.Presentation
{
    public class NCodeForbidden_Query : PresentationQuery
    {
        public NCodeForbidden_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Rebuilds the grid criteria before paging. For example, empty criteria with
        /// fTVParentItemID "5" becomes " NCodeForbidden = 1 and   fTVParentItemID = 5".
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = e.FieldsCriteria;
            string gridCriteria = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            string dt = "";
            bool flag = false;


            // With no incoming criteria the forbidden filter stands alone, because a leading "and"
            // would make the expression invalid.
            if (gridCriteria == "")
            {
                gridCriteria = " NCodeForbidden = 1";
            }
            else
            {
                gridCriteria = gridCriteria + " and  " + " NCodeForbidden = 1";
            }

            if (this.PageParms.ContainsKey("fTVParentItemID") && this.PageParms["fTVParentItemID"] != "")
            {
                // The parameter goes through ToIntegerLiteral, so only integer text reaches the
                // criteria string. A value such as "12abc" throws before the query runs.
                gridCriteria = gridCriteria + " and  " + " fTVParentItemID = " + ToIntegerLiteral(this.PageParms["fTVParentItemID"]);
            }

            if (this.PageParms.ContainsKey("NCodeClassID") && this.PageParms["NCodeClassID"] != "")
            {
                gridCriteria = gridCriteria + " and " + " NCodeClassID = " + ToIntegerLiteral(this.PageParms["NCodeClassID"]);

            }

            // Like the two checks above, an empty ItemType is skipped.
            if (this.PageParms.ContainsKey("ItemType") && this.PageParms["ItemType"] != "")
            {
                gridCriteria = gridCriteria + " and  " + " ItemType = " + ToIntegerLiteral(this.PageParms["ItemType"]);

            }

            if (ApplicationPermission.APP_PermissionDataSetting)
            {
                dt = "";
                // Fills dt with a permitted-ID list and flag with a value that, when true, skips
                // the restriction.
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.BD_NCode, out dt, out flag);
                // The ID restriction is added only for business object "10003", when flag is false
                // and the list is non-empty.
                if (this.PageParms["_BizObjID"].Equals("10003") && !flag && dt != "")
                {
                    // The parentheses keep the IN clause applied to the whole existing expression,
                    // even if the incoming grid criteria contains an "or".
                    gridCriteria = "(" + gridCriteria + ") and ";
                    gridCriteria = gridCriteria + "NCodeItemID in (" + dt + ")";
                }
            }

            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));

        }

        /// <summary>
        /// long.Parse with NumberStyles.Integer accepts surrounding whitespace and a sign, so " +42
        /// " becomes "42". Text outside the long range throws OverflowException.
        /// </summary>
        private static string ToIntegerLiteral(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        protected override void CustomAction(string strAction)
        {
            NCodeForbidden_Result oResult = null;
            string strNCodeItemID;
            DataTable dt;
            DataRow dr;
            int nResult = 0;
            enDataProxyError nDPAError = enDataProxyError.None;
            DataSet dSResult = null;
            string errMsg="";
            int errNo = 0;
            DataView odT = null;

            base.CustomAction(strAction);

            // The "as" cast gives null when the result is not an NCodeForbidden_Result. Each
            // action below then returns without doing anything.
            oResult = this.AdapterResult as NCodeForbidden_Result;

            if (strAction == "btnSelectAll")
            {
                if (null == oResult)
                {
                    return;
                }
                oResult.CheckedOrUnChecked(true);
                return;
            }

            if (strAction == "btnUnSelectAll")
            {
                if (null == oResult)
                {
                    return;
                }
                oResult.CheckedOrUnChecked(false);
                return;
            }

            if (strAction == "btnUnForbid")
            {
                if (null == oResult)
                {
                    return;
                }
                // An empty string means no row is checked, which leads to the message in the else
                // branch.
                strNCodeItemID = oResult.GetNCodeItemID();

                if (strNCodeItemID != "")
                {
                    dt = new DataTable("IN");
                    // SessionID is declared but never set on the row, so it stays DBNull.
                    dt.Columns.Add("SessionID", typeof(long));
                    dt.Columns.Add("LoginName", typeof(string));
                    dt.Columns.Add("NCodeItemIDStr", typeof(string));
                    dr = dt.NewRow();
                    dr["LoginName"] = Settings.LoginName;
                    dr["NCodeItemIDStr"] = strNCodeItemID;
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                    // The ref values are reset before each call, so results from an earlier click
                    // cannot leak into this one.
                    nResult = 0;
                    nDPAError = enDataProxyError.None;
                    errMsg = "";
                    errNo = 0;
                    odT = null;
                    dSResult = null;
                    WSSynCaller.Execute(1001707, dt, "", ref odT, ref dSResult, ref nResult, ref nDPAError, ref errMsg, ref errNo);

                    WinFunction.ParseDBReturn(nResult, nDPAError, errMsg);
                    // Re-querying refreshes the grid. Rows that were un-forbidden no longer match
                    // NCodeForbidden = 1 and drop out of the list.
                    this.PerformQuery();
                }
                else
                {
                    // Shown when nothing is checked; no service call is made.
                    WinFunction.ShowNormalMessage("请选择其中的一条信息反禁用！");
                }
            }
        }
    }
}
