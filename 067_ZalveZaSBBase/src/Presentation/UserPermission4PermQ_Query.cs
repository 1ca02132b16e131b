/*
 * Filters permission-configuration results down to one operation type, and builds the parameter
 * row that selects either a user or a user group. MakeListPageBySPParmTable fills that row from
 * the page parameters. OnHandleQueryResult then filters the returned view by the same
 * OperationType and copies the matching rows into a standalone view.
 */
using System;
using System.Data;
using ZalveZa.Common;
using ZalveZa.Presentation;

namespace ZalveZa.SBBase.Presentation
{
    /// <summary>
    /// 用户权限配置查询(权限配置管理界面用)
    /// </summary>
    public partial class UserPermission4PermQ_Query : PresentationQuery
    {
        private DataView m_dvResult;

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            base.OnPerformQuery(e);
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            DataView result = (DataView)args.ResultData;
            // The page parameter is joined in as is, so it must be a numeric literal for the
            // filter expression to parse.
            result.RowFilter = "OperationType=" + PageParms["OperationType"];
            // ToTable copies only the rows that pass the filter, so the new view no longer depends
            // on the original view's filter.
            m_dvResult = result.ToTable().DefaultView;
            args.ResultData = m_dvResult;
            base.OnHandleQueryResult(args);
        }

        protected override DataTable MakeListPageBySPParmTable()
        {
            // The flag is 0 by default. Retail clients get 2, and other clients get 1 when simple
            // billing is enabled.
            int softFlag = 0;
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.Retail)
            {
                softFlag = 2;
            }
            else
            {
                if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill)
                    softFlag = 1;
                else
                    softFlag = 0;
            }
            var dtParms = base.MakeListPageBySPParmTable();
            dtParms.Columns.Add("UserID", typeof(Int32));
            dtParms.Columns.Add("UserGroupID", typeof(Int32));
            dtParms.Columns.Add("OperationType", typeof(Int32));
            dtParms.Columns.Add("SoftFlag", typeof(Int32));
            DataRow dr = dtParms.Rows[0];
            // Only one of UserID and UserGroupID is set, and the other stays DBNull.
            if (PageParms["SelectedObject"].Equals("User"))
                dr["UserID"] = PageParms["SelectedObjectID"];
            else
                dr["UserGroupID"] = PageParms["SelectedObjectID"];
            dr["OperationType"] = PageParms["OperationType"];
            dr["SoftFlag"] = softFlag;
            dtParms.AcceptChanges();
            return dtParms;
        }
    }
}
