/*
 * Handles the toolbar actions of a page that lists users and user groups, and opens the permission
 * dialog for the selected one. CustomAction first caches the user result grid from AdapterResult
 * and, through its GroupQuery, the group result grid. It then switches on the action key to open
 * preset pages, delete the selected rows through numbered server commands, copy a user or group,
 * and requery the affected grid afterwards. The three selection fields are shared by CustomAction,
 * OpenUserPermission and the public properties. UIValidateSelectedObject is raised before those
 * fields are read, so a value a subscriber sets through the properties is what the checks see.
 * Before the permission dialog opens, the server is asked whether the current login may view other
 * users' permissions and whether the target is an admin user or admin group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Presentation; 
using CYSAREX.Data.Contants;
using ZalveZa.IUI; 
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.SBBase.Adapter;
using ZalveZa.Data;


namespace ZalveZa.SBBase.Presentation
{
    public partial class UserManageNew_Query : PresentationQuery
    {
		/// <summary>
		/// Kind of the current selection; the checks below compare it only with "User" and
		/// "UserGroup".
		/// </summary>
		private string mstrSelectedObject;

		/// <summary>
		/// Login name of the selected user or name of the selected group; an empty or null value
		/// counts as no selection.
		/// </summary>
		private string mstrSelectedObjectName;

		/// <summary>
		/// Key of the selected user or group; 0 counts as no selection.
		/// </summary>
		private int mintSelectedObjectID;

		/// <summary>
		/// Cached on the first CustomAction call by casting AdapterResult; it is not resolved again
		/// afterwards.
		/// </summary>
		private UserManageNew_Result mobjUserResult;

		/// <summary>
		/// Stays null until the user result exposes a non-null GroupQuery; the group branches read
		/// it without a null check.
		/// </summary>
		private UserManageGroup_Result mobjGroupResult;

		#region UI自定义事件参数对象选中处理事件

		public event UIOpenUserEditEventHandler UIOpenUserEdit;

		public event UIOpenUserGroupEditEventHandler UIOpenUserGroupEdit;

		public event UIValidateSelectedObjectEventHandler UIValidateSelectedObject;

		/// <summary>
		/// Raises the event only when it has subscribers; the args object is not inspected
		/// afterwards, so a handler can only act through this page's properties.
		/// </summary>
		private void OnUIValidateSelectedObject(UIValidateSelectedObjectEventArgs e)
		{
			if (UIValidateSelectedObject != null)
			{
				UIValidateSelectedObject(this, e);
			}
		}
		public event UIRefreshSelectedObjectEventHandler UIRefreshSelectedObject;

		public event UIUserManageQueryEventHandler UIUserManageQuery;

		#endregion
        #region "属性获取"

        /// <summary>
        /// 选中的对象
        /// </summary>
		public string SelectedObject
		{
			get
			{
				return mstrSelectedObject;
			}
			set
			{
				// TrimEnd with an empty array strips trailing white space, so "Admin  " is stored
				// as "Admin"; a null value throws on ToString.
				mstrSelectedObject = value.ToString().TrimEnd(new char[0]);
			}
		}

        /// <summary>
        /// 选中的对象
        /// </summary>
		public string SelectedObjectName
		{
			get
			{
				return mstrSelectedObjectName;
			}
			set
			{
				// Same trimming as SelectedObject; the login-name comparison with
				// Settings.LoginName depends on trailing spaces being removed.
				mstrSelectedObjectName = value.ToString().TrimEnd(new char[0]);
			}
		}

        /// <summary>
        /// 选中的对象ID
        /// </summary>
		public int SelectedObjectID
		{
			get
			{
				return mintSelectedObjectID;
			}
			set
			{
				// The value is already an int, so the conversion leaves it unchanged.
				mintSelectedObjectID = Convert.ToInt32(value);
			}
		}

		#endregion

		#region 自定义操作

		/// <summary>
		/// 自定义操作
		/// </summary>
		/// <param name="strAction">动作唯一标识符</param>
		protected override void CustomAction(string strAction)
		{
			// The base handler runs first for every action key, including keys this switch does
			// not handle, such as "btnRefresh".
			base.CustomAction(strAction);
			// If AdapterResult is not a UserManageNew_Result, the cast yields null and the
			// GroupQuery access on the next line throws.
			if (mobjUserResult == null)
			{
				mobjUserResult = AdapterResult as UserManageNew_Result;
			}
			// Retried on every call until GroupQuery exists, so the group grid is picked up once
			// it becomes available.
			if (mobjUserResult.GroupQuery != null && mobjGroupResult == null)
			{
				mobjGroupResult = mobjUserResult.GroupQuery.AdapterResult as UserManageGroup_Result;
			}

			// Shared by the two copy branches; each assigns a fresh instance before raising the
			// event.
			UIValidateSelectedObjectEventArgs objEvent2;
			switch (strAction)
			{
                // Opens a preset page with no selection or rights check.
                case "btnPermissionData":
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[]{239.ToString()}));
                    return;
                case "btnPermissionManage":
                    {
                        // Raised before the grid is read, so a subscriber's selection is kept
                        // unless a user row is selected.
                        UIValidateSelectedObjectEventArgs objEvent1 = new UIValidateSelectedObjectEventArgs();
                        OnUIValidateSelectedObject(objEvent1);

                        // A selected user row overrides any earlier selection, and only the first
                        // selected row is used; with no user row the previous field values,
                        // possibly a group, stay in effect.
                        List<DataRow> selectedDataRowArr = mobjUserResult.ReadSelectedLine();
                        if (selectedDataRowArr.Count > 0)
                        {
                            mstrSelectedObject = "User";
                            mstrSelectedObjectName = selectedDataRowArr[0]["LoginNameCurr"].ToString().TrimEnd(new char[0]);
                            mintSelectedObjectID = Convert.ToInt32(selectedDataRowArr[0]["UserID"]);
                        }

                        // This exception is not caught here and propagates to the caller of
                        // CustomAction, unlike the delete branch.
                        if ((mstrSelectedObject == null) || (mstrSelectedObject == "") || (mstrSelectedObjectName == null) || (mstrSelectedObjectName == "") || (mintSelectedObjectID == 0))
                        {
                            throw new Exception("请选择一个用户或者用户组进行操作。");
                        }

                        // The rights check is skipped only when the target is a user whose trimmed
                        // login equals the current login; selecting a group, or any other user,
                        // always requires it.
                        if ((mstrSelectedObject == "UserGroup") || (mstrSelectedObjectName != Settings.LoginName))
                        {
                            int a = 0;
                            enDataProxyError b = default(enDataProxyError);
                            string c = "";
                            int d = 0;
                            DataView dataView1 = null;
                            // Returns a row when the current login has a relation to an admin
                            // group or has BrowseOtherUserPermission set; single quotes are
                            // doubled and a null login is sent as an empty string.
                            dataView1 = WSSynCaller.DirectQuery("select\tu.UserID " +
                                "from dbo.SBUser u left outer join dbo.SBUserRelation ur on" +
                                "\tu.UserID = ur.UserID left outer join dbo.SBUserGroup ug on ur.UserGroupID = ug.UserGroupID " +
                                "where LoginName = '" + (Settings.LoginName ?? "").Replace("'", "''") + "' and ( ug.IsAdminGroup <> 0" +
                                "\tor u.BrowseOtherUserPermission <> 0 )", "",
                                ref a, ref b, ref c, ref d);
                            // The four result values are passed to ParseDBReturn before the view
                            // is inspected.
                            WinFunction.ParseDBReturn(a, b, c, d);

                            //当前用户没有浏览其他用户权限的权限时不能进行相关操作
                            if (dataView1 == null || dataView1.Count == 0)
                            {
                                // An empty or null view means neither right was found, so the
                                // dialog is not opened.
                                throw new Exception("当前用户没有可以浏览其他用户权限的权限!");
                            }
                        }

                        if ((mstrSelectedObject == "User"))
                        {
                            int a = 0;
                            enDataProxyError b = default(enDataProxyError);
                            string c = "";
                            int d = 0;
                            DataView dataView2 = null;
                            // Any relation of the target user to an admin group stops the action,
                            // since such users are not granted permissions one by one.
                            dataView2 = WSSynCaller.DirectQuery("select UserRelationID from dbo.SBUserRelation r " +
                                "inner join dbo.SBUserGroup g on r.UserGroupID = g.UserGroupID " +
                                "where r.UserID = " + mintSelectedObjectID + " and g.IsAdminGroup <> 0",
                                "", ref a, ref b, ref c, ref d);
                            WinFunction.ParseDBReturn(a, b, c, d);

                            if (dataView2 != null && dataView2.Count > 0)
                            {
                                throw new Exception("系统管理员组用户不需要授权!");
                            }
                        }
                        else if (mstrSelectedObject == "UserGroup")
                        {
                            int a = 0;
                            enDataProxyError b = default(enDataProxyError);
                            string c = "";
                            int d = 0;
                            DataView dataView2 = null;
                            // Looks up the target group only if it is itself flagged as an admin
                            // group.
                            dataView2 = WSSynCaller.DirectQuery("select UserGroupID from dbo.SBUserGroup where UserGroupID = " + mintSelectedObjectID + " and IsAdminGroup <> 0",
                                "", ref a, ref b, ref c, ref d);
                            WinFunction.ParseDBReturn(a, b, c, d);

                            if (dataView2 != null && dataView2.Count > 0)
                            {
                                throw new Exception("系统预设用户组不需要授权!");
                            }
                        }

                        // The dialog receives the selection as three string entries, with the ID
                        // converted with ToString.
                        StringDict messages1 = new StringDict();
                        messages1.Add("SelectedObject", mstrSelectedObject);
                        messages1.Add("SelectedObjectName", mstrSelectedObjectName);
                        messages1.Add("SelectedObjectID", mintSelectedObjectID.ToString());
                        RequestPage.ShowDialogPage(new UserPermission( messages1 ));
                    }
                    return;
                // Unlike the other branches, every error here, including a null group grid, is
                // caught and handed to DealWithError.
                case "btnDelete":
                    //此处删除信息 操作
                    try
                    {
                        // 0 means the rows came from the user grid, 1 from the group grid.
                        int intObjectType = 0;
                        //用户视图
                        List<DataRow> selectedDataRowArr = mobjUserResult.ReadSelectedLine();
                        // The user grid takes priority; the group grid is read only when no user
                        // row is selected, so a mixed selection deletes users only.
                        if (selectedDataRowArr.Count <= 0)
                        {
                            //用户组视图
                            intObjectType = 1;
                            selectedDataRowArr = mobjGroupResult.ReadSelectedLine();
                            if (selectedDataRowArr.Count <= 0)
                            {
                                // Nothing was selected in either grid, so an error message is
                                // shown and no command is sent.
                                WinFunction.ShowErrorMessage("请选择一个用户或用户组进行删除！");
                                return;
                            }
                        }

                        if (intObjectType == 0)
                        {
                            // A single confirmation covers every selected row, whatever their
                            // number.
                            if( WinFunction.ShowConfirmMessage("是否确认删除该用户") != DialogResult.Yes )
                            {
                                return;
                            }
                            int dgvct = selectedDataRowArr.Count;
                            // Each selected row is deleted by its own server call, in selection
                            // order.
                            for (int tr = 0; tr < dgvct; tr++)
                            {
                                DataRow dConResult = selectedDataRowArr[ tr ];

                                string strUserID = "0";
                                // A null or blank UserID falls back to "0", so the command is
                                // still sent, with UserID 0.
                                if (dConResult["UserID"] != DBNull.Value && dConResult["UserID"].ToString().TrimEnd(new char[0]) != "")
                                {
                                    strUserID = dConResult["UserID"].ToString().TrimEnd(new char[0]);
                                }
                                int intUserID = Convert.ToInt32(strUserID);

                                // The parameter table carries the session, the current login user
                                // ID as LockerID, and the target key in one row.
                                DataTable tableParam = new DataTable("IN");
                                tableParam.Columns.Add("SessionID", typeof(System.Int64));
                                tableParam.Columns.Add("LockerID", typeof(System.Int64));
                                tableParam.Columns.Add("UserID", typeof(System.Int32));

                                DataRow objNewRow = tableParam.NewRow();
                                objNewRow["SessionID"] = Settings.SessionID;
                                objNewRow["LockerID"] = Settings.LoginUserID;
                                objNewRow["UserID"] = intUserID;

                                tableParam.Rows.Add(objNewRow);

                                // AcceptChanges marks the new row as unchanged before the table is
                                // sent.
                                tableParam.AcceptChanges();
                                DataView dvResult = null;
                                DataSet dsResult = null;
                                int rm1 = 0;
                                enDataProxyError mdpErr1 = default(enDataProxyError);
                                string mstrErr1 = "";
                                int mintSql1 = 0;
                                // Command 1003602 receives the parameter table; its results come
                                // back through the ref arguments.
                                WSSynCaller.Execute(1003602, tableParam, "", ref dvResult, ref dsResult, ref rm1, ref mdpErr1, ref mstrErr1, ref mintSql1);
                                // Checked after each row, before the next delete is sent.
                                WinFunction.ParseDBReturn(rm1, mdpErr1, mstrErr1);
                            }
                            // The user grid is requeried once, after all selected rows have been
                            // processed.
                            PerformQuery();
                        }
                        else
                        {
                            if( WinFunction.ShowConfirmMessage("是否确认删除该用户组") != DialogResult.Yes )
                            {
                                return;
                            }
                            int dgvct = selectedDataRowArr.Count;
                            for (int i = 0; i < dgvct; i++)
                            {
                                DataRow gDataResult = selectedDataRowArr[i];

                                string strUserGroupID = "0";
                                // Same fallback as for users: a missing group key is sent as 0.
                                if (gDataResult["UserGroupID"] != DBNull.Value && gDataResult["UserGroupID"].ToString().TrimEnd(new char[0]) != "")
                                {
                                    strUserGroupID = gDataResult["UserGroupID"].ToString().TrimEnd(new char[0]);
                                }
                                int intTemp = Convert.ToInt32(strUserGroupID);

                                DataTable tableParam = new DataTable("IN");
                                tableParam.Columns.Add("SessionID", typeof(System.Int64));
                                tableParam.Columns.Add("LockerID", typeof(System.Int64));
                                tableParam.Columns.Add("UserGroupID", typeof(System.Int32));

                                DataRow objNewRow = tableParam.NewRow();
                                objNewRow["SessionID"] = Settings.SessionID;
                                objNewRow["LockerID"] = Settings.LoginUserID;
                                objNewRow["UserGroupID"] = intTemp;

                                tableParam.Rows.Add(objNewRow);

                                tableParam.AcceptChanges();
                                DataView dvResult = null;
                                DataSet dsResult = null;
                                int intRowsAffected = 0;
                                enDataProxyError mdpErr = default(enDataProxyError);
                                string mstrErr = "";
                                int mintSql = 0;
                                // Command 1005002 receives the parameter table for the group
                                // delete.
                                WSSynCaller.Execute(1005002, tableParam, "", ref dvResult, ref dsResult, ref intRowsAffected, ref mdpErr, ref mstrErr, ref mintSql);
                                WinFunction.ParseDBReturn(intRowsAffected, mdpErr, mstrErr);
                            }
                            // Only the group grid is requeried after group deletes; the user grid
                            // is left as it was.
                            if (mobjUserResult.GroupQuery != null)
                            {
                                mobjUserResult.GroupQuery.PerformQuery();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                    return;
                case "btnCopyUser":
                    {
                        objEvent2 = new UIValidateSelectedObjectEventArgs();
						OnUIValidateSelectedObject(objEvent2);

                        // Only the user grid is read, and again only its first selected row.
                        List<DataRow> selectedDataRowArr = mobjUserResult.ReadSelectedLine();
                        if (selectedDataRowArr.Count > 0)
                        {
                            mstrSelectedObject = "User";
                            mstrSelectedObjectName = selectedDataRowArr[0]["LoginNameCurr"].ToString().TrimEnd(new char[0]);
                            mintSelectedObjectID = Convert.ToInt32(selectedDataRowArr[0]["UserID"]);
                        }

						// The extra kind check rejects a group left in the fields by an earlier
						// action when no user row is selected.
						if ((mstrSelectedObject == null) || (mstrSelectedObject == "") || (mstrSelectedObjectName == "") || (mstrSelectedObjectName == null) || (mintSelectedObjectID == 0) || (mstrSelectedObject != "User"))
						{
							throw new Exception("请选择一个用户进行操作。");
						}
						// The page parameters are key/value pairs after the page number: business
						// object 73, the source login and ID, and add mode.
						RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[]{244.ToString(), "_BizObjID", Convert.ToString(73), "CLoginNameCurr", mstrSelectedObjectName, "CUserID", mintSelectedObjectID.ToString(), "_PageStatus", "_Add"}));
						// Re-enters CustomAction with "btnRefresh"; only the base handler acts on
						// that key, because this switch has no case for it.
						CustomAction("btnRefresh");
                    }
                    return;
                case "btnCopyUserGroup":
                    {
						objEvent2 = new UIValidateSelectedObjectEventArgs();
						OnUIValidateSelectedObject(objEvent2);

                        // Reads the group grid directly, so a null group grid throws here and the
                        // exception is not caught.
                        List<DataRow> selectedDataRowArr = mobjGroupResult.ReadSelectedLine();
                        if (selectedDataRowArr.Count > 0)
                        {
                            mstrSelectedObject = "UserGroup";
                            mstrSelectedObjectName = selectedDataRowArr[0]["UserGroup"].ToString().TrimEnd(new char[0]);
                            mintSelectedObjectID = Convert.ToInt32(selectedDataRowArr[0]["UserGroupID"]);
                        }

						// Requires "UserGroup", so a user selected earlier is rejected when no
						// group row is selected.
						if ((mstrSelectedObject == null) || (mstrSelectedObject == "") || (mstrSelectedObjectName == null) || (mstrSelectedObjectName == "") || (mintSelectedObjectID == 0) || (mstrSelectedObject != "UserGroup"))
						{
							throw new Exception("请选择一个用户组进行操作。");
						}
                        // Passes the source group name and ID to a preset page in add mode with
                        // business object 74.
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[]{245.ToString(), "_BizObjID", Convert.ToString(74), "CUserGroup", mstrSelectedObjectName, "CUserGroupID", mintSelectedObjectID.ToString(), "_PageStatus", "_Add"}));
                        // After the dialog, the group grid is requeried when GroupQuery is
                        // present.
                        if (mobjUserResult.GroupQuery != null)
                        {
                            mobjUserResult.GroupQuery.PerformQuery();
                        }
                    }
                    return;
                case "btnOpenAddUserGroup":
                    // Opens the add page for a new group, then requeries the group grid so the new
                    // group appears.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[]{217.ToString(), "_BizObjID", "12", "_PageStatus", "_Add"}));
                    if (mobjUserResult.GroupQuery != null)
                    {
                        mobjUserResult.GroupQuery.PerformQuery();
                    }
                    return;
                case "btnAppUserPermission":
                    // Opens a page resolved from a URL string with its own query parameter.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURL("49009?_BizObjID=303013"));
                    return;
            }
		}
		#endregion

		#region 打开用户或角色权限

		/// <summary>
		/// 打开用户或角色权限
		/// </summary>
		public void OpenUserPermission()
		{
			// Runs the same checks as the "btnPermissionManage" action but never reads the grids,
			// so the selection must come from the properties, an event subscriber or an earlier
			// action.
			int a = 0;
			enDataProxyError b = default(enDataProxyError);
			string c = "";
			int d = 0;
			DataView dataView1 = null;
			UIValidateSelectedObjectEventArgs messages1;
			messages1 = new UIValidateSelectedObjectEventArgs();
            OnUIValidateSelectedObject( messages1 );

            // Empty strings, null values or ID 0 stop the method with an exception before any
            // server query.
            if ((mstrSelectedObject == null) || (mstrSelectedObject == "") || (mstrSelectedObjectName == null) || (mstrSelectedObjectName == "") || (mintSelectedObjectID == 0))
            {
                throw new Exception("请选择一个用户或者用户组进行操作。");
            }

            // As in CustomAction, only a user whose name equals the current login skips the rights
            // check.
            if ((mstrSelectedObject == "UserGroup") || (mstrSelectedObjectName != Settings.LoginName))
            {
                // Same admin-or-browse-right query for the current login as in CustomAction.
                dataView1 = WSSynCaller.DirectQuery("select\tu.UserID from dbo.SBUser u left outer join dbo.SBUserRelation ur on" +
                    "\tu.UserID = ur.UserID left outer join dbo.SBUserGroup ug on ur.UserGroupID = ug.UserGroupID " +
                    "where LoginName = '" + (Settings.LoginName ?? "").Replace("'", "''") + "' and ( ug.IsAdminGroup <> 0" +
                    "\tor u.BrowseOtherUserPermission <> 0 )" , "", ref a, ref b, ref c, ref d);
                WinFunction.ParseDBReturn(a, b, c, d);

                //当前用户没有浏览其他用户权限的权限时不能进行相关操作
                if (dataView1 == null || dataView1.Count == 0)
                {
                    throw new Exception("当前用户没有可以浏览其他用户权限的权限!");
                }
            }

            // Users in any admin group are refused.
            if ((mstrSelectedObject == "User"))
			{
                int a1 = 0;
                enDataProxyError b1 = default(enDataProxyError);
                string c1 = "";
                int d1 = 0;
                DataView dataView2 = null;
                dataView2 = WSSynCaller.DirectQuery("select UserRelationID from dbo.SBUserRelation r " +
                    "inner join dbo.SBUserGroup g on r.UserGroupID = g.UserGroupID " +
                    "where r.UserID = " + mintSelectedObjectID + " and g.IsAdminGroup <> 0",
                    "", ref a1, ref b1, ref c1, ref d1);
                WinFunction.ParseDBReturn(a1, b1, c1, d1);

                if (dataView2 != null && dataView2.Count > 0)
                {
                    throw new Exception("系统管理员组用户不需要授权!");
                }
            }
            else if ((mstrSelectedObject == "UserGroup"))
			{
                int a1 = 0;
                enDataProxyError b1 = default(enDataProxyError);
                string c1 = "";
                int d1 = 0;
                DataView dataView2 = null;
                dataView2 = WSSynCaller.DirectQuery("select UserGroupID from dbo.SBUserGroup where UserGroupID = " + mintSelectedObjectID + " and IsAdminGroup <> 0",
                    "", ref a1, ref b1, ref c1, ref d1);
                WinFunction.ParseDBReturn(a1, b1, c1, d1);

                if( dataView2 != null && dataView2.Count > 0 )
                {
                    throw new Exception("系统预设用户组不需要授权!");
                }
			}

            //把功能权限所需的参数传递过去
			StringDict messages2 = new StringDict();
			// Passes the same three string entries as the CustomAction path, so both ways open an
			// identical dialog.
			messages2.Add("SelectedObject", mstrSelectedObject);
			messages2.Add("SelectedObjectName", mstrSelectedObjectName);
			messages2.Add("SelectedObjectID", mintSelectedObjectID.ToString());
			RequestPage.ShowDialogPage(new UserPermission( messages2 ));
		}
        #endregion
    }
}
