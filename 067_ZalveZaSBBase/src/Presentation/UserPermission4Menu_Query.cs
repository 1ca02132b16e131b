/*
 * Narrows a menu-permission query to menu rows and marks each one by the kinds of operation found
 * under it. Before the query runs, OnPerformQuery builds a filter that hides the menus of
 * switched-off application features and rows forbidden for the current client edition. After the
 * query returns, OnHandleQueryResult keeps only codes containing ".M" and tags each kept row "A",
 * "Q" or "A&Q". The tag depends on whether any ".A" or ".Q" code in the same result carries the
 * number of that row's parent code. Both methods hand their rewritten arguments on to the base
 * class.
 */
#region

using System.Collections.Generic;
using System.Data;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;

#endregion

namespace ZalveZa.SBBase.Presentation
{
    public partial class UserPermission4Menu_Query : PresentationQuery
    {
        /// <summary>
        ///     数据请求委托处理程序方法
        /// </summary>
        /// <param name="args"></param>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // ResultData must be a DataView here, or the cast throws; only its rows and its
            // Table's schema are used.
            var dataView = (DataView)args.ResultData;

            // Clone copies the columns but no rows, so the new table starts empty and is filled
            // only by ImportRow below. The extra column carries the tag and stays DBNull on rows
            // that match nothing.
            var OperationGroupFBTable = dataView.Table.Clone();
            OperationGroupFBTable.Columns.Add("OperationAQType", typeof(string));

            // KeyList gathers menu numbers taken from ".A" codes and KeyParentList those from ".Q"
            // codes. Both are read only after the first loop has seen every row.
            var KeyList = new List<string>();
            var KeyParentList = new List<string>();

            // The field keeps a separate copy of every returned row, taken before the ".M"
            // filtering narrows what is passed on.
            mdvOperationGroup = dataView.ToTable().DefaultView;

            foreach(DataRowView drvOperationGroup in dataView)
            {
                string Key;
                string KeyParent;

                // TrimEnd strips trailing padding so the Contains tests and the length-based
                // slicing below see only the code itself.
                Key = drvOperationGroup["OperationGroupCode"].ToString().TrimEnd();
                KeyParent = drvOperationGroup["ParentOperationGroupCode"].ToString().TrimEnd();

                // The three tests are independent, so a code that contains more than one marker
                // lands in every matching place.
                if (Key.Contains(".M"))
                {
                    OperationGroupFBTable.ImportRow(drvOperationGroup.Row);
                }
                if (Key.Contains(".A") && Key.Length >= 5)
                {
                    // This drops the first character and the last four (M6000.A.1 gives 6000), so
                    // a shorter code, a one-digit menu's M1.A, names no menu and is passed over.
                    // For an 8-character code it keeps characters 2 to 4.
                    KeyList.Add(Key.Substring(1, Key.Length - 5));
                }
                // This uses the same slicing as the ".A" branch, so M6000.Q.1 also yields 6000. It
                // has no length guard, though.
                if (Key.Contains(".Q"))
                {
                    KeyParentList.Add(Key.Substring(1, Key.Length - 5));
                }
            }
            // The second pass can tag rows only because both lists are already complete.
            foreach(DataRow Row in OperationGroupFBTable.Rows)
            {
                string Key;
                string KeyParent;

                KeyParent = Row["ParentOperationGroupCode"].ToString().TrimEnd();
                // Dropping the first character of the parent code gives the number the lists hold:
                // a parent of M6000 gives 6000, which matches a key cut from M6000.A.1 or
                // M6000.Q.1. The List Contains checks below use exact string equality.
                Key = KeyParent.Substring(1, KeyParent.Length - 1);
                if (KeyList.Contains(Key))
                {
                    // When the number is in both lists the row gets "A&Q". When it is only in
                    // KeyList it gets "A", and when it is only in KeyParentList it gets "Q".
                    if (KeyParentList.Contains(Key))
                    {
                        Row["OperationAQType"] = "A&Q";
                    }
                    else
                    {
                        Row["OperationAQType"] = "A";
                    }
                }
                else if (KeyParentList.Contains(Key))
                {
                    Row["OperationAQType"] = "Q";
                }
            }
            // ResultData is replaced before the base call, so the base handler receives only the
            // tagged menu rows and not the original view.
            args.ResultData = OperationGroupFBTable.DefaultView;
            base.OnHandleQueryResult(args);
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The paging values and GridCriteria are copied so they can be passed unchanged into
            // the new arguments built at the end.
            var ToPageIndex = e.ToPageIndex;
            var ToFirstPage = e.ToFirstPage;
            var ToLastPage = e.ToLastPage;
            // The filter is built from an empty string, so only the conditions added below are
            // sent to the base query.
            string Criteria = "";
            var GridCriteria = e.GridCriteria;

            // Each feature flag that is false adds one exclusion of its menu code. The code is
            // appended with " and " when something is already present, or alone when it is the
            // first term. For example, with only App_MultiApprove off, this step yields
            // "OperationGroupCode<>'M100.M'".
            if (ApplicationPermission.App_MultiApprove == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M100.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M100.M'";
                }
            }
            if (ApplicationPermission.App_AdvanceGathering == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M110.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M110.M'";
                }
            }
            if (ApplicationPermission.App_CustomerDataPermission == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M120.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M120.M'";
                }
            }
            if (ApplicationPermission.App_PictureDefine == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M126.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M126.M'";
                }
            }
            if (ApplicationPermission.App_DepartmentDataPermission == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M121.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M121.M'";
                }
            }
            if (ApplicationPermission.APP_PermissionDataSetting == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M122.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M122.M'";
                }
            }
            if (ApplicationPermission.App_ModifyBill == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M71.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M71.M'";
                }
            }
            if (ApplicationPermission.App_GTCalculate == false)
            {
                if(Criteria != "")
                {
                    // This one flag hides two menus at once, added as a single pre-joined pair of
                    // conditions.
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M125.M' and OperationGroupCode<>'M132.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M125.M' and OperationGroupCode<>'M132.M'";
                }
            }
            if (ApplicationPermission.App_PMCManager == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M79.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M79.M'";
                }
            }
            if (ApplicationPermission.App_AdjustPriceItem == false)
            {
                // These three menus are hidden only when App_AdjustPriceItem and
                // App_DisplayWPPrice are both false. If either flag is true, all three stay
                // visible.
                if (CommonHelper.App_DisplayWPPrice == false)
                {
                    if(Criteria != "")
                    {
                        Criteria = Criteria + " and " + "OperationGroupCode<>'M143.M'";
                    }
                    else
                    {
                        Criteria = Criteria + "OperationGroupCode<>'M143.M'";
                    }
                    if(Criteria != "")
                    {
                        Criteria = Criteria + " and " + "OperationGroupCode<>'M148.M'";
                    }
                    else
                    {
                        Criteria = Criteria + "OperationGroupCode<>'M148.M'";
                    }
                    if(Criteria != "")
                    {
                        Criteria = Criteria + " and " + "OperationGroupCode<>'M161.M'";
                    }
                    else
                    {
                        Criteria = Criteria + "OperationGroupCode<>'M161.M'";
                    }
                }
            }
            if (ApplicationPermission.App_StockBillManager == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M73.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M73.M'";
                }
            }
            if (ApplicationPermission.App_PurchaseManager == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M74.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M74.M'";
                }
            }
            if (ApplicationPermission.App_PaymentManager == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M75.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M75.M'";
                }
            }
            if (ApplicationPermission.App_PurchaseMeterialManager == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M76.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M76.M'";
                }
            }
            if (ApplicationPermission.App_ProductProcessProject == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M78.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M78.M'";
                }
            }
            if (ApplicationPermission.App_ProductWorkProcess == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M35.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M35.M'";
                }
            }
            if (ApplicationPermission.App_WebOrder == false)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + "OperationGroupCode<>'M168.M'";
                }
                else
                {
                    Criteria = Criteria + "OperationGroupCode<>'M168.M'";
                }
            }
            // Exactly one of the three Forbidden2 columns is tested. Producing clients are checked
            // first, then App_SimpleBill, and every other case falls to the last branch. Because
            // some branch always runs, the finished filter is never empty. For example, with only
            // App_MultiApprove off on a default client it reads "OperationGroupCode<>'M100.M' and
            // Forbidden2MT <> 1".
            if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.Producing)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + " Forbidden2SOLRELIA <> 1";
                }
                else
                {
                    Criteria = Criteria + " Forbidden2SOLRELIA <> 1";
                }
            }
            else if (ApplicationPermission.App_SimpleBill)
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + " Forbidden2RENVATOR <> 1";
                }
                else
                {
                    Criteria = Criteria + " Forbidden2RENVATOR <> 1";
                }
            }
            else
            {
                if(Criteria != "")
                {
                    Criteria = Criteria + " and " + " Forbidden2MT <> 1";
                }
                else
                {
                    Criteria = Criteria + " Forbidden2MT <> 1";
                }
            }
            // A new argument object is passed on in place of e, so the base query runs with this
            // filter together with the copied grid criteria and paging settings.
            base.OnPerformQuery(new PerformQueryEventArgs(Criteria, GridCriteria, ToPageIndex, ToFirstPage, ToLastPage));
        }
    }
}
