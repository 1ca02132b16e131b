/*
 * Drives the permission-list screen's filter and builds the parameters for its list query. The
 * btnFilter action shows a filter dialog that is created once and then reused. It copies the
 * chosen browse mode and the user, user group and operation group values, in single and collection
 * forms, into fields, then reruns the query and updates the page title. Other actions go to the
 * base class. MakeListPageBySPParmTable turns those fields into a one-row parameter table, with
 * the browse mode stored as an Int32.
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
    /// 权限列表 的表示逻辑抽象对象 查询部分
    /// </summary>
    public partial class PermissionList_Query : PresentationQuery
    {
        #region 属性
        /// <summary>
        /// 浏览模式, 0 查自己可授予权限范围内的权限, 2 查用户组的权限点权限, 4 查用户权限
        /// </summary>
        public byte BrowseMode
        {
            get
            {
                return m_bytBrowseMode;
            }
        }
        #endregion
        #region 重载方法
        /// <summary>
        /// 执行某动作
        /// </summary>
        /// <param name="strAction">动作</param>
        public override void PerformAction(string strAction)
        {
            switch (strAction)
            {
                case "btnFilter":
                    // The dialog is kept in m_frmFilter so its earlier selections survive between
                    // openings; only a reused dialog is centred on its parent.
                    if (m_frmFilter != null)
                    {
                        m_frmFilter.StartPosition = FormStartPosition.CenterParent;
                        m_frmFilter.ShowDialog();
                    }
                    else
                    {
                        m_frmFilter = new frmPermissionListFilter();
                        m_frmFilter.ShowDialog();
                    }
                    // A browse mode of 0 after the dialog closes makes the method return without
                    // changing the stored filter, rerunning the query or touching the title.
                    if (m_frmFilter.BrowseMode == 0)
                    {
                        return;
                    }

                    m_bytBrowseMode = m_frmFilter.BrowseMode;
                    m_strUserID = (string) m_frmFilter.UserID;
                    m_strUserGroupID = (string) m_frmFilter.UserGroupID;
                    m_strOperationGroupCode = (string) m_frmFilter.OperationGroupCode;
                    m_strUserIDCollection = (string)m_frmFilter.UserIDCollection;
                    m_strUserGroupIDCollection = (string) m_frmFilter.UserGroupIDCollection;
                    m_strOperationGroupCodeCollection = (string)m_frmFilter.OperationGroupCodeCollection;

                    //刷新 表格内容
                    this.PerformQuery();

                    //set page caption
                    if (m_frmFilter.UserName != "")
                    {
                        // The title is rebuilt from m_strPageTitle each time so user names don't
                        // pile up; for example, title T and user name abc give T(用户名：abc).
                        PageTitle = m_strPageTitle + "(用户名：" + m_frmFilter.UserName + ")";
                    }
                    else
                    {
                        PageTitle = m_strPageTitle;
                    }
                    break;
                default:
                    // Any action other than btnFilter is handled by the base class.
                    base.PerformAction(strAction);
                    break;
            }
        }
        /// <summary>
        /// 返回存储过程调用语句必要参数表
        /// </summary>
        protected override System.Data.DataTable MakeListPageBySPParmTable()
        {
            DataTable dtIN = new DataTable("IN");

            //每一个DataColumn必须显式指定类型且其表达的类型必须与数据库类型保持严格一致(数据库为bigint，则此处也需要为long，不能是int)
            DataColumn dcSessionID = dtIN.Columns.Add("SessionID", typeof(System.Int64));

            DataColumn dcLoginName = dtIN.Columns.Add("LoginName", typeof(System.String));

            DataColumn dcBrowseMode = dtIN.Columns.Add("BrowseMode", typeof(System.Int32));
            DataColumn dcUserID = dtIN.Columns.Add("UserID", typeof(System.Int32));
            DataColumn dcUserGroupID = dtIN.Columns.Add("UserGroupID", typeof(System.Int32));
            DataColumn dcOperationGroupCode = dtIN.Columns.Add("OperationGroupCode", typeof(System.String));
            DataColumn dcUserIDCollection = dtIN.Columns.Add("UserIDCollection", typeof(System.String));
            DataColumn dcUserGroupIDCollection = dtIN.Columns.Add("UserGroupIDCollection", typeof(System.String));
            DataColumn dcOperationGroupCodeCollection = dtIN.Columns.Add("OperationGroupCodeCollection", typeof(System.String));

            DataRow dr = dtIN.NewRow();
             
            dr["BrowseMode"] = m_bytBrowseMode;
            // UserID and UserGroupID are written only when their strings are non-empty; otherwise
            // the cells stay DBNull. A value such as "12" becomes 12, and a non-numeric string
            // makes Convert.ToInt32 throw a FormatException.
            if (m_strUserID != null && m_strUserID != "")
            {
                dr["UserID"] = Convert.ToInt32(m_strUserID);
            }
            if (m_strUserGroupID != null && m_strUserGroupID != "")
            {
                dr["UserGroupID"] = Convert.ToInt32(m_strUserGroupID);
            }

            // The code and the three collection strings are copied as they are, without parsing.
            dr["OperationGroupCode"] = m_strOperationGroupCode;
            dr["UserIDCollection"] = m_strUserIDCollection;
            dr["UserGroupIDCollection"] = m_strUserGroupIDCollection;
            dr["OperationGroupCodeCollection"] = m_strOperationGroupCodeCollection;

            dtIN.Rows.Add(dr);
            dtIN.AcceptChanges();
            return dtIN;
        }
        #endregion
    }
}
