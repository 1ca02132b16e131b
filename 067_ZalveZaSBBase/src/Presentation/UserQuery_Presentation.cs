/*
 * Looks up users by user group and hands the resulting page to the adapter's UserQuery_Result.
 * That result object is taken from AdapterResult on first use and then cached. InitAdapterResult
 * also clears it. QueryByUserGroup fetches up to 1000 rows, checks the call status, then stores
 * the rows.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Common;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.SBBase.Adapter;
using ZalveZa.Data;
using ZalveZa.AppContext;

namespace ZalveZa.SBBase.Presentation
{
    public class UserQuery_Presentation : PresentationQuery
    {
        private UserQuery_Result m_userQueryResult;
        private bool m_IsQueryByUserGroup;
        private string m_strUserGroup;

        public UserQuery_Presentation(ZalveZa.BaseType.StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        public bool IsQueryByUserGroup
        {
            get { return m_IsQueryByUserGroup; }
            set { m_IsQueryByUserGroup = Convert.ToBoolean(value); }
        }

        public string UserGroup
        {
            get { return m_strUserGroup; }
            // Trailing whitespace is trimmed, and a null value throws.
            set { m_strUserGroup = value.ToString().TrimEnd(new char[] { }); }
        }

        #region 发查询操作

        internal void InitAdapterResult()
        {
            // If AdapterResult is not a UserQuery_Result, the field stays null and nothing is
            // cleared.
            if (m_userQueryResult == null)
            {
                m_userQueryResult = this.AdapterResult as UserQuery_Result;
            }
            if (m_userQueryResult != null)
            {
                m_userQueryResult.ClearAll();
            }
        }

        /// <summary>
        /// 按用户组查询用户
        /// </summary>
        /// <param name="strUserGroup">用户组</param>
        public void QueryByUserGroup(string strUserGroup)
        {
            try
            {

                if (m_userQueryResult == null)
                    m_userQueryResult = this.AdapterResult as UserQuery_Result;

                int intRowCount = 0;

                CYSAREX.Data.Contants.enDataProxyError e = 0;
                string strErrMsg = "";
                // Single quotes are doubled to keep the filter literal intact, and a null group
                // becomes an empty string.
                DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false,1000, "UserGroup='" + (strUserGroup ?? "").Replace("'", "''") + "'", ref intRowCount, ref e, ref strErrMsg);
                // Passes the row count, error code and message to the shared handler before the
                // rows are stored.
                WinFunction.ParseDBReturn(intRowCount, e, strErrMsg);

                m_userQueryResult.SetUserGroupUsers(dv);
            }
            catch (Exception exception)
            {
                // Any failure ends here instead of propagating, including a null result object
                // when AdapterResult has another type.
                WinFunction.DealWithError(exception);
            }
        }

        #endregion
    }
}
