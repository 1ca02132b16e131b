/*
 * Drives the user-management query page: CustomAction maps a button name to one step, either
 * raising one of five events so handlers can refresh, open an editor, or fill in and reload the
 * selected object, or opening another page through RequestPage. Permission pages are guarded by
 * direct SQL queries on the current login and the selected object, and a failed check is reported
 * by throwing. The three Selected properties carry the chosen user or group from event handlers to
 * these checks. Deletion asks for confirmation, sends a one-row table to WSSynCaller.Execute, then
 * raises the refresh event.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Presentation;
using ZalveZa.IUI;

namespace ZalveZa.SBBase.Presentation
{
	//用户管理查询界面
	public partial class UserManage_Query : PresentationQuery
	{
		#region  ------------删除用户或用户组 打开用户编辑页面 打开用户组编辑页面事件------------

		/// <summary>
		/// 打开用户编辑页面
		/// </summary>
		public event UIOpenUserEditEventHandler UIOpenUserEdit;
		/// <summary>
		/// 打开用户组编辑页面
		/// </summary>
		public event UIOpenUserGroupEditEventHandler UIOpenUserGroupEdit;
		/// <summary>
		/// 验证在页面上选定的对象
		/// </summary>
		public event UIValidateSelectedObjectEventHandler UIValidateSelectedObject;
		/// <summary>
		/// 刷新选择的对象
		/// </summary>
		public event UIRefreshSelectedObjectEventHandler UIRefreshSelectedObject;

		/// <summary>
		/// 用户管理查询
		/// </summary>
		public event UIUserManageQueryEventHandler UIUserManageQuery;
		#endregion

		#region ------属性定义区域------
		/// <summary>
		/// selected user's login name  ||  selected user group
		/// </summary>
		private string _strSelectedObject;
		/// <summary>
		/// SelectedObject
		/// </summary>
		/// <value>selected user's login name  ||  selected user group</value>
		public string SelectedObject
		{
			get { return _strSelectedObject; }
			// Trailing whitespace is trimmed so the value can be compared with "User" or
			// "UserGroup" exactly, e.g. "User  " becomes "User".
			set { _strSelectedObject = value.ToString().TrimEnd(); }
		}

		/// <summary>
		/// selected user group's name
		/// </summary>
		private string _strSelectedObjectName;
		/// <summary>
		/// SelectedObjectName
		/// </summary>
		/// <value>selected user group's name</value>
		public string SelectedObjectName
		{
			get { return _strSelectedObjectName; }
			set { _strSelectedObjectName = value.ToString().TrimEnd(); }
		}

		/// <summary>
		/// selected object's ID
		/// </summary>
		private int _intSelectedObjectID;
		/// <summary>
		/// SelectedObjectID
		/// </summary>
		/// <value>selected object's ID</value>
		public int SelectedObjectID
		{
			// Zero is treated as no selection by the permission checks in CustomAction.
			get { return _intSelectedObjectID; }
			set { _intSelectedObjectID = Convert.ToInt32(value); }
		}
		#endregion
		
		#region ------自定义操作------

		/// <summary>
		/// 自定义的动作
		/// </summary>
		/// <param name="strAction"></param>
		/// <remarks></remarks>
		protected override void CustomAction(string strAction)
		{
			// These outputs are passed by ref to every query in this method, so each call
			// overwrites what the previous one left.
			int intSessionID = 0;
			enDataProxyError enErrReturn = enDataProxyError.None;
			string strMessage = "";
			int intRows = 0;
			DataView dvTable;

			// The base action runs first for every name, including names this switch ignores.
			base.CustomAction(strAction);

			switch (strAction)
			{
				//刷新页面
				case "btnRefresh":
					UIUserManageQueryEventArgs e = new UIUserManageQueryEventArgs();

					RaiseUIEvent(e);
					return;

				//增加用户
				case "btnAddUser":
					UIOpenUserEditEventArgs eOpenUserEdit = new UIOpenUserEditEventArgs();

					//Raise the event UIOpenUserEdit
					RaiseUIEvent(eOpenUserEdit);

					// Runs after the edit event's handlers have returned, so the list is reloaded
					// once the editor is done.
					CustomAction("btnRefresh");
					return;

				//增加用户组
				case "btnAddUserGroup":
					UIOpenUserGroupEditEventArgs eOpenUserGroupEdit = new UIOpenUserGroupEditEventArgs();

					RaiseUIEvent(eOpenUserGroupEdit);

					CustomAction("btnRefresh");
					return;

				//浏览用户的权限
				case "btnPermissionBrowse":
					// Opens a fixed page that needs no selection, unlike the permission manage and
					// query actions.
					RequestPage.ShowMainPage(RequestPage.GetPageByURLParams(new string[] { "220", "_BizObjID", "14" }));
					return;

				case "btnPermissionData":
					RequestPage.ShowMainPage(RequestPage.GetPageByURLParams(new string[] { "225", "_BizObjID", "38" }));
					return;

				case "btnPermissionField":
					RequestPage.ShowMainPage(RequestPage.GetPageByURLParams(new string[] { "223", "_BizObjID", "35" }));
					return;

				// The query below finds the current login either in a group with IsAdminGroup set
				// or with HaveUserManagePermission set on the user itself; the left joins let a
				// user in no group still pass on its own flag. Single quotes in the login are
				// doubled, e.g. O'Neil becomes O''Neil.
				case "btnFieldAndData":
					//验证当前用户是否有用户管理的权限
					dvTable = WSSynCaller.DirectQuery("select\tu.UserID from dbo.SBUser u left outer join dbo.SBUserRelation ur on\tu.UserID = ur.UserID left outer join dbo.SBUserGroup ug on ur.UserGroupID = ug.UserGroupID where LoginName = '" + (Settings.LoginName ?? "").Replace("'", "''") + "' and ( ug.IsAdminGroup <> 0\tor u.HaveUserManagePermission <> 0 )", "", ref intSessionID, ref enErrReturn, ref strMessage, ref intRows);

					WinFunction.ParseDBReturn(intSessionID, enErrReturn, strMessage, intRows);

					// An empty or missing result ends the action with an exception before the page
					// opens.
					if (dvTable == null || dvTable.Count == 0)
						throw new Exception("当前用户没有用户管理的权限!");

					RequestPage.ShowMainPage(RequestPage.GetPageByURLParams(new string[] { "221", "_BizObjID", "33" }));
					return;

				//权限管理 用户权限查询
				case "btnPermissionManage":
				// Manage and query share every check and differ only in the page opened at the
				// end.
				case "btnPermissionQuery":
					UIValidateSelectedObjectEventArgs ePermissionQuery = new UIValidateSelectedObjectEventArgs();

					// The Selected properties are read only after the handlers run, so values a
					// handler sets are what the checks see.
					RaiseUIEvent(ePermissionQuery);

					// Kind, name and ID must all be present; an ID of 0 counts as no selection.
					if (this.SelectedObject == null || this.SelectedObject == ""
						|| this.SelectedObjectName == null || this.SelectedObjectName == ""
						|| this.SelectedObjectID == 0)
						throw new Exception("请选择一个用户或者用户组进行操作。");

					//选择用户组或其他用户时,验证当前用户是否有浏览其他用户权限的权限
					if (this.SelectedObject == "UserGroup" || this.SelectedObjectName != Settings.LoginName)
					{
						dvTable = WSSynCaller.DirectQuery("select\tu.UserID from dbo.SBUser u left outer join dbo.SBUserRelation ur on\tu.UserID = ur.UserID left outer join dbo.SBUserGroup ug on ur.UserGroupID = ug.UserGroupID where LoginName = '" + (Settings.LoginName ?? "").Replace("'", "''") + "' and ( ug.IsAdminGroup <> 0\tor u.BrowseOtherUserPermission <> 0 )", "", ref intSessionID, ref enErrReturn, ref strMessage, ref intRows);

						WinFunction.ParseDBReturn(intSessionID, enErrReturn, strMessage, intRows);

						if (dvTable == null || dvTable.Count == 0)
							throw new Exception("当前用户没有可以浏览其他用户权限的权限!");
					}

					// Members of an admin group, and admin groups themselves, are refused because
					// they need no grants.
					if (this.SelectedObject == "User")
					{
						//验证是否为系统管理员组用户
						dvTable = WSSynCaller.DirectQuery("select UserRelationID from dbo.SBUserRelation r inner join dbo.SBUserGroup g on r.UserGroupID = g.UserGroupID where r.UserID = " + this.SelectedObjectID + " and g.IsAdminGroup <> 0", "", ref intSessionID, ref enErrReturn, ref strMessage, ref intRows);

						WinFunction.ParseDBReturn(intSessionID, enErrReturn, strMessage, intRows);

						if (dvTable != null && dvTable.Count > 0)
							throw new Exception("系统管理员组用户不需要授权!");
					}
					else if (this.SelectedObject == "UserGroup")
					{
						//验证是否为系统预设管理员权限组
						dvTable = WSSynCaller.DirectQuery("select UserGroupID from dbo.SBUserGroup where UserGroupID = " + this.SelectedObjectID + " and IsAdminGroup <> 0", "", ref intSessionID, ref enErrReturn, ref strMessage, ref intRows);

						WinFunction.ParseDBReturn(intSessionID, enErrReturn, strMessage, intRows);

						if (dvTable != null && dvTable.Count > 0)
							throw new Exception("系统预设用户组不需要授权!");
					}

					// Both dialogs get the same selection entries after the leading page fields.
					if (strAction == "btnPermissionQuery")
					{
						RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] {
							"238",
							"_BizObjID", "15",
							"SelectedObject", this.SelectedObject,
							"SelectedObjectName", this.SelectedObjectName,
							"SelectedObjectID", this.SelectedObjectID.ToString() }));
					}
					else
					{
						RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] {
							"218",
							"_BizObjID", "13",
							"SelectedObject", this.SelectedObject,
							"SelectedObjectName", this.SelectedObjectName,
							"SelectedObjectID", this.SelectedObjectID.ToString() }));
					}
					return;

				//删除用户和用户组
				case "btnDelete":
					UIValidateSelectedObjectEventArgs eValidateSelectedObject = new UIValidateSelectedObjectEventArgs();

					RaiseUIEvent(eValidateSelectedObject);

					// Only the kind is tested for null and only the name for empty here.
					if (this.SelectedObject != null && this.SelectedObjectName != "")
					{
						DialogResult eDr = DialogResult.No;

						//删除用户
						if (this.SelectedObject == "User")
						{
							eDr = MessageBox.Show("是否删除用户：" + this.SelectedObjectName + " ?", "提示", MessageBoxButtons.YesNo);
						}
						//删除用户组
						else if (this.SelectedObject == "UserGroup")
						{
							eDr = MessageBox.Show("是否删除用户组：" + this.SelectedObjectName + " ?", "提示", MessageBoxButtons.YesNo);
						}
						// eDr starts as No, so a kind other than "User" or "UserGroup" shows no
						// prompt and deletes nothing.
						if (eDr == DialogResult.Yes)
						{
							DeleteSelectedObject();

							UIRefreshSelectedObjectEventArgs eRefreshSelectedObject = new UIRefreshSelectedObjectEventArgs();
							// Raised after DeleteSelectedObject returns, even when that call
							// handled an error.
							RaiseUIEvent(eRefreshSelectedObject);
						}
					}
					else
						WinFunction.ShowErrorMessage("请选择一个用户或者用户组进行删除操作。");
					return;

				// Unknown action names do nothing beyond the base action.
				default:
					return;
			}
		}
		#endregion
		#region ------事件触发区域------

		/// <summary>
		/// 触发界面事件
		/// </summary>
		/// <param name="e"></param>
		private void RaiseUIEvent(UIUserManageQueryEventArgs e)
		{
			// With no subscriber the call does nothing, so e.g. btnRefresh then has no effect.
			if (UIUserManageQuery != null)
			{
				UIUserManageQuery(this, e);
			}
		}

		/// <summary>
		/// 触发界面事件
		/// </summary>
		/// <param name="e"></param>
		private void RaiseUIEvent(UIOpenUserEditEventArgs e)
		{
			if (UIOpenUserEdit != null)
			{
				UIOpenUserEdit(this, e);
			}
		}

		/// <summary>
		/// 触发界面事件
		/// </summary>
		/// <param name="e"></param>
		private void RaiseUIEvent(UIOpenUserGroupEditEventArgs e)
		{
			if (UIOpenUserGroupEdit != null)
			{
				UIOpenUserGroupEdit(this, e);
			}
		}

		/// <summary>
		/// 触发界面事件
		/// </summary>
		/// <param name="e"></param>
		private void RaiseUIEvent(UIValidateSelectedObjectEventArgs e)
		{
			if (UIValidateSelectedObject != null)
			{
				UIValidateSelectedObject(this, e);
			}
		}

		/// <summary>
		/// 触发界面事件
		/// </summary>
		/// <param name="e"></param>
		private void RaiseUIEvent(UIRefreshSelectedObjectEventArgs e)
		{
			if (UIRefreshSelectedObject != null)
			{
				UIRefreshSelectedObject(this, e);
			}
		}
		#endregion

		#region ------内部函数区域------
		/// <summary>
		/// 删除选定的用户或用户组
		/// </summary>
		private void DeleteSelectedObject()
		{
			DataRow dr;
			int intActionID;
			int intSessonID = 0;
			enDataProxyError enErr = enDataProxyError.None;
			string strMsg = "";
			int intRows = 0;
			DataView dvOut = null;
			DataSet dsRet = null;

			try
			{
				// One-row input table named "IN"; SessionID, LoginName and LockerID are declared
				// but left unset in the row.
				DataTable dt = new DataTable("IN");

				//输入参数的定义
				dt.Columns.Add("SessionID", typeof(long));
				dt.Columns.Add("LoginName", typeof(string));
				dt.Columns.Add("LockerID", typeof(long));

				// The ID column's name follows the selected kind; any other kind adds no ID
				// column.
				if (this.SelectedObject == "UserGroup")
				{
					dt.Columns.Add("UserGroupID", typeof(int));
				}
				else if (this.SelectedObject == "User")
				{
					dt.Columns.Add("UserID", typeof(int));
				}

				dr = dt.NewRow();

				if (this.SelectedObject == "UserGroup")
				{
					// The ID goes in as a string and DataTable converts it to the column's int
					// type on assignment.
					dr["UserGroupID"] = this.SelectedObjectID.ToString();
				}
				else if (this.SelectedObject == "User")
				{
					dr["UserID"] = this.SelectedObjectID.ToString();
				}

				dt.Rows.Add(dr);//添加列数据;
				// After AcceptChanges the row's RowState is Unchanged rather than Added.
				dt.AcceptChanges();

				// Stays 0 when the kind is neither "UserGroup" nor "User".
				intActionID = 0;
				if (this.SelectedObject == "UserGroup")
				{
					intActionID = 1202;
				}
				else if (this.SelectedObject == "User")
				{
					intActionID = 1002;
				}

				WSSynCaller.Execute(intActionID, dt, "", ref dvOut, ref dsRet, ref intSessonID, ref enErr, ref strMsg, ref intRows);

				WinFunction.ParseDBReturn(intSessonID, enErr, strMsg);
			}
			catch (Exception ex)
			{
				// Exceptions from building the table, the call or the return check end here and do
				// not reach CustomAction.
				WinFunction.DealWithError(ex);
			}
		}
		#endregion
	}
}
