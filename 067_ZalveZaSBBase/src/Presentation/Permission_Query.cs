/*
 * Turns permission page requests into UI framework events. OpenOperationPage builds a flat
 * page-info array from a user ID, a user group ID, a node list and the current adapter result,
 * then raises UIOpenOperationPage. SetOperationDataSource wraps a DataView's table and raises
 * UISetOperationDataSource. Both events go through private On... helpers that do nothing when no
 * handler is attached. The Permission_Result is read from the base class's AdapterResult on first
 * use and kept afterwards.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;

using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.StyleResource;

using ZalveZa.SBBase.Adapter;

namespace ZalveZa.SBBase.Presentation
{
    /// <summary>
    /// 表现层查询器：权限管理（本原则上来说每个表都要自己写自己的表现层查询器）
    /// </summary>
    public class Permission_Query : PresentationQuery
    {
        #region 成员变量

        /// <summary>
        /// 权限结果集
        /// </summary>
        private Permission_Result permissionResult;

        /// <summary>
        /// Only hands the page parameters and controls to the base; permissionResult stays null
        /// here and is filled lazily by OpenOperationPage, so the base needs an adapter result
        /// before that call.
        /// </summary>
        public Permission_Query(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        #endregion

        #region 成员方法

        //UI框架事件
        /// <summary>
        /// 通知打开指定业务对象指定页面的事件
        /// </summary>
        public event UIOpenOperationPageEventHandler UIOpenOperationPage = null;

        /// <summary>
        /// 打开指定业务对象的指定页面（依据用户ID，用户组ID和节点数组）
        /// </summary>
        /// <param name="intUserID">用户ID</param>
        /// <param name="intUserGroupID">用户组ID</param>
        /// <param name="sbNodes">用户必须为哪些节点拥有权限</param>
        public void OpenOperationPage(int intUserID, int intUserGroupID, StringBuilder sbNodes)
        {
            //取当前结果集
            if (this.permissionResult == null)
            {
                // The as cast yields null when AdapterResult is not a Permission_Result, and
                // building the DataFilter entry below would then throw; once set, the field is
                // only assigned while it is null, so a later AdapterResult is not picked up.
                this.permissionResult = base.AdapterResult as Permission_Result;
            }

            //OpenPage的入参情形，目前写死
            int intActionTypeTemp = 13;
            //PERef的PageFactory中需要特殊处理的AdapterID
            int intAdapterID = 219;
            //PageName也写死
            string[] strArrayPageInfoTemp = new string[] { intAdapterID.ToString(), "_BizObjID",
                                intActionTypeTemp.ToString(), "UserID", intUserID.ToString().Trim(), "UserGroupID",
                                intUserGroupID.ToString().Trim(), "RowFilter", sbNodes.ToString().Trim(), 
                                "DataFilter", this.permissionResult.ToStringStyle4RequestTransit() };
            //构造事件实参
            UIOpenOperationPageEventArgs eArg = new UIOpenOperationPageEventArgs(intActionTypeTemp,
                                                        strArrayPageInfoTemp,
                                                        intActionTypeTemp.ToString() + ";" + (intUserID.ToString()).Trim() + ";" +
                                                        (intUserGroupID.ToString()).Trim() + ";" + (sbNodes.ToString()).Trim());
            //引发UI框架事件
            this.OnUIOpenOperationPage(eArg);
        }

        /// <summary>
        /// 通知设置指定业务对象列设置界面的数据源的事件
        /// </summary>
        public event UISetOperationDataSourceEventHandler UISetOperationDataSource = null;

        /// <summary>
        /// 设置指定业务对象列设置界面的数据源
        /// </summary>
        /// <param name="dvSource">数据视图</param>
        public void SetOperationDataSource(DataView dvSource)
        {
            //构造事件实参
            UISetOperationDataSourceEventArgs eArg = new UISetOperationDataSourceEventArgs();
            // Only the view's underlying DataTable is handed on, so a RowFilter or Sort set on the
            // DataView does not travel with it; a null dvSource throws here before any event is
            // raised.
            eArg.DataSource = dvSource.Table;
            //引发UI框架事件
            this.OnUISetOperationDataSource(eArg);
        }

        /// <summary>
        /// 引发UI框架事件UISetOperationDataSource
        /// </summary>
        /// <param name="e">UISetOperationDataSource事件实参</param>
        private void OnUISetOperationDataSource(UISetOperationDataSourceEventArgs e)
        {
            //引发事件
            if (this.UISetOperationDataSource != null)
                UISetOperationDataSource(this, e);
        }

        /// <summary>
        /// 引发UI框架事件UIOpenOperationPage
        /// </summary>
        /// <param name="e">UIOpenOperationPage事件实参</param>
        private void OnUIOpenOperationPage(UIOpenOperationPageEventArgs e)
        {
            //引发事件
            if (this.UIOpenOperationPage != null)
                UIOpenOperationPage(this, e);
        }

        #endregion
    }
}
