/*
 * Holds the query criteria for a permission-field list and checks browse permission before running
 * that query. RefreshQuery stores the criteria: the field name, the operation group codes, the
 * user group ID, the user ID and the page title. OnPerformQuery looks up the logged-in user's ID.
 * When the criteria point at a user group or at a different user, it requires an admin group or
 * the BrowseOtherUserPermission flag before passing the paging arguments to the base query.
 * MakeListPageBySPParmTable turns the same stored criteria into a one-row parameter table, so
 * RefreshQuery must run before a query for the criteria to be current.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.AppConfig;

using System.Runtime;
using ZalveZa.StyleResource;
using CYSAREX.Data.Contants;

namespace ZalveZa.SBBase.Presentation
{
    /// <summary>
    /// 权限数据列 的表示逻辑抽象对象 查询部分
    /// </summary>
    public partial class PermissionField_Query : PresentationQuery
    {
        #region 属性
        /// <summary>
        /// 所取数据的 列名
        /// </summary>
        internal string FieldName
        {
            get
            {
                return (string)Convert.ToString(m_strFieldName);
            }
            set
            {
                m_strFieldName = Convert.ToString(value);
            }
        }
        /// <summary>
        /// 一般情况下不应该取到权限点 首先取权限组
        /// //权限组编码
        /// </summary>
        internal string ParentOperationGroupCode
        {
            get
            {
                return (string)Convert.ToString(m_strParentOperationGroupCode);
            }
            set
            {
                m_strParentOperationGroupCode = Convert.ToString(value);
            }
        }
        /// <summary>
        /// 权限组编码
        /// </summary>
        internal string OperationGroupCode
        {
            get
            {
                return (string)Convert.ToString(m_strOperationGroupCode);
            }
            set
            {
                m_strOperationGroupCode = Convert.ToString(value);
            }
        }
        /// <summary>
        /// 用户组ID
        /// </summary>
        internal int UserGroupID
        {
            get
            {
                return (int)Convert.ToInt32(m_intUserGroupID);
            }
            set
            {
                m_intUserGroupID = Convert.ToInt32(value);
            }
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        internal int UserID
        {
            get
            {
                return (int)Convert.ToInt32(m_intUserID);
            }
            set
            {
                m_intUserID = Convert.ToInt32(value);
            }
        }
        #endregion
        #region 重载方法
        /// <summary>
        /// Perform Query Action 执行查询动作
        /// 一般根据查询条件设置过滤的列名集合和数据行集合
        /// 调用 PerformQueryEvent 的调用者将根据其返回数据定制UI
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The event arguments are copied into locals so that a new PerformQueryEventArgs with
            // the same values can be passed to the base class once the check succeeds.
            string strFieldsCriteria = (string)e.FieldsCriteria;
            string strGridCriteria = (string)e.GridCriteria;
            int intToPageIndex = e.ToPageIndex;
            bool blnToFirstPage = e.ToFirstPage;
            bool blnToLastPage = e.ToLastPage;
            // The title comes from the value RefreshQuery stored, so it is set again on every
            // query.
            PageTitle = m_strPageTitle;

            int intAfctCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enDPE = default(CYSAREX.Data.Contants.enDataProxyError);
            string strError = "";
            int intRetVal = 0;
            //重载了基类的 OnPerformQuery 方法， 需要在此检查权限
            string strLoginName = (Settings.LoginName ?? "").Replace("'", "''");
            DataView dv = WSSynCaller.DirectQuery(
                "select	" +
                "UserID " +
                "from dbo.SBUser " +
                "where " +
                "LoginName = '" + strLoginName + "'",
                "",
                ref intAfctCount, ref enDPE, ref strError, ref intRetVal);
            WinFunction.ParseDBReturn(intAfctCount, enDPE, strError, intRetVal);
            int intUserID = 0;//==0表示库里没有设置 此用户
            // Only the first row is read, and a null or empty view leaves the ID at 0.
            if (dv != null && dv.Count > 0)
            {
                intUserID = Convert.ToInt32(dv[0]["UserID"]);
            }

            // The check applies only when browsing beyond the caller's own permissions: a non-zero
            // user group, or a user ID other than the caller's. With the caller's ID 5, criteria
            // of UserGroupID 0 and UserID 5 skip it, while UserID 7 or UserGroupID 3 trigger it. A
            // login missing from SBUser gives 0, so criteria with both IDs 0 also skip it.
            if (m_intUserGroupID != 0
                || m_intUserID != intUserID
                )
            {
                // This query returns the login's row only if one of its groups has IsAdminGroup
                // set or the user has BrowseOtherUserPermission; the outer joins keep users with
                // no group, so the flag alone can qualify them.
                dv = WSSynCaller.DirectQuery(
                "select " +
                "u.UserID " +
                "from dbo.SBUser u left outer join dbo.SBUserRelation ur on " +
                "u.UserID = ur.UserID " +
                "left outer join dbo.SBUserGroup ug on " +
                "ur.UserGroupID = ug.UserGroupID " +
                "where " +
                "LoginName = '" + strLoginName + "' and" +
                " ( ug.IsAdminGroup <> 0" +
                " or" +
                " u.BrowseOtherUserPermission <> 0 " +
                ")",
                "",
                ref intAfctCount, ref enDPE, ref strError, ref intRetVal);
                WinFunction.ParseDBReturn(intAfctCount, enDPE, strError, intRetVal);
                if (dv != null)
                {
                    // Any returned row means the caller may browse; a null or empty view sets the
                    // ID to 0, which fails the check below.
                    intUserID = dv.Count > 0 ? Convert.ToInt32(dv[0]["UserID"]) : 0;
                }
                else
                {
                    intUserID = 0;
                }
                if (intUserID == 0)
                {
                    // The method returns after the message, so the base query is not run for these
                    // criteria.
                    WinFunction.ShowErrorMessage("当前用户没有可以浏览其他用户权限的权限!");
                    return;

                }
            }

            // The base query runs only after the permission check has passed.
            base.OnPerformQuery(new PerformQueryEventArgs(
                strFieldsCriteria,
                strGridCriteria,
                intToPageIndex,
                blnToFirstPage,
                blnToLastPage));
        }
        protected override System.Data.DataTable MakeListPageBySPParmTable()
        {
            // Builds a single-row table named IN whose columns are the stored-procedure
            // parameters; each column's type has to match the database type, so SessionID is
            // Int64.
            DataTable dtIN = new DataTable("IN");

            DataColumn dcSessionID = dtIN.Columns.Add("SessionID", typeof(System.Int64));

            DataColumn dcLoginName = dtIN.Columns.Add("LoginName", typeof(System.String));

            DataColumn dcFieldName = dtIN.Columns.Add("FieldName", typeof(System.String));
            DataColumn dcParentOperationGroupCode = dtIN.Columns.Add("ParentOperationGroupCode", typeof(System.String));
            DataColumn dcOperationGroupCode = dtIN.Columns.Add("OperationGroupCode", typeof(System.String));
            DataColumn dcUserGroupID = dtIN.Columns.Add("UserGroupID", typeof(System.Int32));
            DataColumn dcUserID = dtIN.Columns.Add("UserID", typeof(System.Int32));
             
            DataRow dr = dtIN.NewRow();

            // LoginName is read from Settings at call time, while the other values come from the
            // fields RefreshQuery filled.
            dr["LoginName"] = Settings.LoginName;

            dr["FieldName"] = m_strFieldName;
            dr["ParentOperationGroupCode"] = m_strParentOperationGroupCode;
            dr["OperationGroupCode"] = m_strOperationGroupCode;
            dr["UserGroupID"] = m_intUserGroupID;
            dr["UserID"] = m_intUserID;
            dtIN.Rows.Add(dr);
            // AcceptChanges marks the added row as unchanged before the table is returned.
            dtIN.AcceptChanges();
            return dtIN;
        }

        #endregion
        #region 自有方法
        /// <summary>
        /// 刷新 查询条件
        /// </summary>
        /// <param name="strFieldName">列名</param>
        /// <param name="strParentOperationGroupCode">对权限点授予 权限组编码</param>
        /// <param name="strOperationGroupCode">权限组编码</param>
        /// <param name="intUserGroupID">用户组ID</param>
        /// <param name="intUserID">用户ID</param>
        public void RefreshQuery( 
            string strFieldName
            , string strFieldCaption 
            , string strParentOperationGroupCode
            , string strParentOperationGroup 
            , string strOperationGroupCode
            , string strOperationGroup
            , int intUserGroupID
            , int intUserID
            , string strFieldNames
            , string strOperationGroupCodes
            , string strPageTitle //界面标题
            )
        {
            // The first four criteria pass through the properties, which convert them with
            // Convert; the caption, the name and code lists and the page title go straight into
            // fields. Nothing is queried here.
            FieldName = strFieldName;
            m_strFieldCaption = strFieldCaption;
            ParentOperationGroupCode = strParentOperationGroupCode;
            OperationGroupCode = strOperationGroupCode;
            UserGroupID = intUserGroupID;
            UserID = intUserID;
            m_strFieldNames = strFieldNames;
            m_strOperationGroupCodes = strOperationGroupCodes;
            m_strPageTitle = strPageTitle;
        }
        #endregion

    }
}
