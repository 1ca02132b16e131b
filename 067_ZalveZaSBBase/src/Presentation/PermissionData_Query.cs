/*
 * Runs a query page for the data permissions of one field and operation group, for a user or a
 * user group. RefreshQuery stores the selection. OnPerformQuery uses direct SQL to check that the
 * logged-in user may view it, then lets the base class run the list query, whose stored-procedure
 * parameters come from MakeListPageBySPParmTable. ChangeRightByParent and
 * ChangeHasAllDataPermission handle the inherit-from-parent and all-data-permission checkboxes
 * against the PermissionData_Result adapter. When the base class finishes a database action
 * without a proxy error, OnPerformDBActionCallback sends one row of the current settings through a
 * synchronous Execute call.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ZalveZa;
using ZalveZa.Helper;
using ZalveZa.Data;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.SBBase.Adapter;

using ZalveZa.BaseType;
using ZalveZa.StyleResource;
using CYSAREX.Data.Contants;

namespace ZalveZa.SBBase.Presentation
{
	/// <summary>
	/// 权限数据_Query
	/// </summary>
	public partial class PermissionData_Query : PresentationQuery
	{
		#region 变量、属性
		internal string FieldName
		{
			get{	return( m_strFieldName );	}
			set{	m_strFieldName = Convert.ToString(value);    }
		} // end property FieldName

		internal string ParentOperationGroupCode
		{
			get{	return( m_strParentOperationGroupCode );	}
			set{	m_strParentOperationGroupCode = Convert.ToString(value);    }
		} // end property ParentOperationGroupCode

		internal string ParentOperationGroup
		{
			get{	return( m_strParentOperationGroup );	}
			set{	m_strParentOperationGroup = Convert.ToString(value);    }
		} // end property ParentOperationGroup

		internal string OperationGroupCode
		{
			get{	return( m_strOperationGroupCode );	}
			set{	m_strOperationGroupCode = Convert.ToString(value);    }
		} // end property OperationGroupCode

		internal string OperationGroup
		{
			get{	return( m_strOperationGroup );	}
			set{	m_strOperationGroup = Convert.ToString(value);    }
		} // end property OperationGroup

		internal int UserGroupID
		{
			get{	return( m_intUserGroupID );	}
			set{	m_intUserGroupID = Convert.ToInt32(value);    }
		} // end property UserGroupID

		internal string UserGroup
		{
			get{	return( m_strUserGroup );	}
			set{	m_strUserGroup = Convert.ToString(value);    }
		} // end property UserGroup

		internal int UserID
		{
			get{	return( m_intUserID );	}
			set{	m_intUserID = Convert.ToInt32(value);    }
		} // end property UserID

		internal string LoginName
		{
			get{	return( m_strLoginName );	}
			set{	m_strLoginName = Convert.ToString(value);    }
		} // end property LoginName

		internal string AuthorizeObject
		{
			get{	return( m_strAuthorizeObject );	}
			set{	m_strAuthorizeObject = Convert.ToString(value);    }
		} // end property AuthorizeObject

		internal CheckBox chkRightByParent
		{
			get{	return( m_chkRightByParent );	}
			set{	m_chkRightByParent = value;    }
		} // end property chkRightByParent

		internal bool RightByParent
		{
			// Reads and writes the checkbox directly, not the m_booRightByParent field that the
			// parameter table and the saved row use, so it throws if chkRightByParent has not been
			// assigned.
			get{	return( m_chkRightByParent.Checked);	}
			set{	m_chkRightByParent.Checked = Convert.ToBoolean(value);    }
		} // end property RightByParent

		internal CheckBox chkHasAllDataPermission
		{
			get{	return( m_chkHasAllDataPermission );	}
			set{	m_chkHasAllDataPermission = value;    }
		} // end property chkHasAllDataPermission

		internal bool HasAllDataPermission
		{
			// Also goes straight to the checkbox; the saved row uses m_booHasAllDataPermission,
			// which is copied from it only in the callback.
			get{	return( m_chkHasAllDataPermission.Checked);	}
			set{	m_chkHasAllDataPermission.Checked = Convert.ToBoolean(value);    }
		} // end property HasAllDataPermission

		internal bool IsQueryPage()
		{
			return m_booIsQueryPage;
		}

		internal void SetQueryPage(bool value)
		{
			m_booIsQueryPage = Convert.ToBoolean(value);
		}

		#endregion
		#region 方法
		/// <summary>
		/// 事件:执行一次查询
		/// </summary>
		protected override void OnPerformQuery(PerformQueryEventArgs e)
		{
			#region 变量定义
			string strFieldsCriteria;
			string strGridCriteria;
			string strSql;
			string strLoginName;
			int intToPageIndex;
			bool booToFirstPage;
			bool booToLastPage;

			DataView dvData;
			int rc;
			enDataProxyError errDataProxy;
			string strErrorText;
			int intErrorNative;

			int intCurrentUserID;
			#endregion

			#region Step1.初始化
			strFieldsCriteria = (string)e.FieldsCriteria;
			strGridCriteria = (string)e.GridCriteria;
			intToPageIndex = e.ToPageIndex;
			booToFirstPage = e.ToFirstPage;
			booToLastPage  = e.ToLastPage;

			PageTitle = m_strPageTitle;
			#endregion
			
			#region Step2.权限检查
			rc = 0;
			errDataProxy = enDataProxyError.None;
			strErrorText = "";
			intErrorNative = 0;
			dvData = null;
			intCurrentUserID = 0;
			// Doubles single quotes so the login name can sit inside the quoted SQL literal; a
			// null login name becomes an empty string.
			strLoginName = (AppConfig.Settings.LoginName ?? "").Replace("'", "''");

			// Looks up the logged-in user's numeric ID, then hands the call's status values to
			// WinFunction.ParseDBReturn.
			dvData = WSSynCaller.DirectQuery("select\tUserID from dbo.SBUser where LoginName = '"+strLoginName+"'",
				"", ref rc, ref errDataProxy, ref strErrorText, ref intErrorNative );
			WinFunction.ParseDBReturn( rc, errDataProxy, strErrorText, intErrorNative );

			if( dvData != null && dvData.Count > 0 )
			{
				// Only the first row is used; with no row the ID stays 0, so a page with
				// UserGroupID 0 and UserID 0 also takes the shortcut below.
				intCurrentUserID = Convert.ToInt32(dvData[0]["UserID"]);
			}

			// 只浏览自己的权限时不需要检查
			if( UserGroupID == 0 && UserID == intCurrentUserID )
			{
				base.OnPerformQuery(new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, intToPageIndex, booToFirstPage, booToLastPage));
				return;
			}

			// 如果不是系统管理员也不是管理员组的用户，则不能处理数据
			strSql = "select	u.UserID "+
				"from	dbo.SBUser u left outer join dbo.SBUserRelation ur "+
				"	on	u.UserID = ur.UserID "+
				"	left outer join dbo.SBUserGroup ug on ur.UserGroupID = ug.UserGroupID "+
				"where LoginName = '"+strLoginName+"' "+
				"	and ( ug.IsAdminGroup <> 0 "+
				"	or u.BrowseOtherUserPermission <> 0 )";
			
			// Returns a row only if the logged-in user is in a group with IsAdminGroup set or has
			// BrowseOtherUserPermission set; the left joins keep users with no group, so the
			// second flag alone is enough.
			dvData = WSSynCaller.DirectQuery( strSql,
				"", ref rc, ref errDataProxy, ref strErrorText, ref intErrorNative );
			WinFunction.ParseDBReturn( rc, errDataProxy, strErrorText, intErrorNative );
				
			// With no row the error is shown and the base query never runs for this request.
			if( dvData == null || dvData.Count == 0 )
			{
				WinFunction.ShowErrorMessage("当前用户没有可以浏览其他用户权限的权限!");
				return;
			}
			#endregion

			#region Step3.查询
			base.OnPerformQuery(new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, intToPageIndex, booToFirstPage, booToLastPage));
			#endregion
		}//End Function OnPerformQuery
		protected override DataTable MakeListPageBySPParmTable()
		{
			// Builds the one-row input table passed on as the list stored procedure's parameters;
			// SessionID is declared but not set here, so it stays DBNull.
			DataTable dtbInput = new DataTable("IN");
            dtbInput.Columns.Add("SessionID", typeof(Int64));
			dtbInput.Columns.Add("LoginName", typeof(string));
			dtbInput.Columns.Add("FieldName", typeof(string));
			dtbInput.Columns.Add("ParentOperationGroupCode", typeof(string));
			dtbInput.Columns.Add("OperationGroupCode", typeof(string));
			dtbInput.Columns.Add("UserGroupID", typeof(int));
			dtbInput.Columns.Add("UserID", typeof(int));
			dtbInput.Columns.Add("RightByParent", typeof(bool));
			dtbInput.Columns.Add("HasAllDataPermission", typeof(bool));

			DataRow drValue = dtbInput.NewRow();
			drValue["LoginName"] = AppConfig.Settings.LoginName;
			drValue["FieldName"] = m_strFieldName;
			drValue["ParentOperationGroupCode"] = m_strParentOperationGroupCode;
			drValue["OperationGroupCode"] = m_strOperationGroupCode;
			drValue["UserGroupID"] = m_intUserGroupID;
			drValue["UserID"] = m_intUserID;
			// Uses the field, not the checkbox: ChangeRightByParent sets it true just around its
			// reload call and back to false right after, so that reload is the query that asks for
			// inherited rights.
			drValue["RightByParent"] = m_booRightByParent;
			drValue["HasAllDataPermission"] = m_booHasAllDataPermission;
			dtbInput.Rows.Add(drValue);
			// Marks the row Unchanged before the table is returned.
			dtbInput.AcceptChanges();

			return dtbInput;
		}//End Function MakeListPageBySPParmTable

		
		/// <summary>
		/// 刷新查询条件
		/// </summary>
		public void RefreshQuery(
			long lngPermissionControlDataID ,
			int intFieldLevel ,
			string strFieldName ,
			string strFieldCaption ,
			string strParentOperationGroupCode ,
			string strParentOperationGroup ,
			string strOperationGroupCode ,
			string strOperationGroup ,
			int intUserGroupID ,
			int intUserID ,
			string strAuthorizeObject ,
			string strFieldNames ,
			string strOperationGroupCodes ,
			string strPageTitle )
		{
			// Only stores the new selection; nothing reloads until a query is performed, and
			// m_strPageTitle becomes PageTitle at the next OnPerformQuery.
			m_lngPermissionControlDataID = lngPermissionControlDataID;
			m_intFieldLevel = intFieldLevel;
			m_strFieldName = strFieldName;
			m_strFieldCaption = strFieldCaption;
			m_strParentOperationGroupCode = strParentOperationGroupCode;
			m_strParentOperationGroup = strParentOperationGroup;
			m_strOperationGroupCode = strOperationGroupCode;
			m_strOperationGroup = strOperationGroup;
			m_intUserGroupID = intUserGroupID;
			m_intUserID = intUserID;
			m_strAuthorizeObject = strAuthorizeObject;
			m_strFieldNames = strFieldNames;
			m_strOperationGroupCodes = strOperationGroupCodes;
			m_strPageTitle = strPageTitle;
		}//End Funtcion RefreshQuery

		
		/// <summary>
		/// Handles the inherit-from-parent checkbox: value is the new checked state and
		/// controlEnable decides whether to reload. inrefdataloaded is set true only when the user
		/// declines to drop unsaved edits, and in that case the checkbox states are left untouched.
		/// </summary>
		internal void ChangeRightByParent(bool value,ref bool inrefdataloaded,bool controlEnable)
		{
			// The result adapter is cached on first use; if AdapterResult is not a
			// PermissionData_Result, nothing happens at all.
			if( m_adrData == null )
			{
				m_adrData = AdapterResult as PermissionData_Result;
			}
			if( m_adrData == null )
			{
				return;
			}

			if(value)
			{
				if( m_adrData.IsInputChanged() )
				{
					if( WinFunction.ShowConfirmMessage( "当前数据已经改变，请确定是否要从父项继承权限？") == DialogResult.No )
					{
						inrefdataloaded = true;
						return;
					}//End If User Confirm don't want discard the change.
				}//End IF
				// Example: with unsaved edits and a Yes answer, all-data permission is cleared and
				// locked, the reload runs with the field true, and the field is reset to false
				// afterwards.
				m_booRightByParent = true;
				chkHasAllDataPermission.Checked = false;
				chkHasAllDataPermission.Enabled = false;
				if(controlEnable)
				{
					PerformQuery();//=> it will do the datas load.
				}
				m_booRightByParent = false;
			}
			else
			{
				// Unchecking only unlocks the all-data checkbox; it does not reload.
				chkHasAllDataPermission.Enabled = true;
			}
			// Cell colours follow both the new state and whether all-data permission is still
			// editable.
			m_adrData.SetUserDetailCellColor(value,chkHasAllDataPermission.Enabled);
		}//End Function ChangeRightByParent
		
		/// <summary>
		/// Follows the same confirm pattern as ChangeRightByParent, but only checking needs
		/// confirmation; unchecking goes straight to CheckParentState with false.
		/// </summary>
		internal void ChangeHasAllDataPermission(bool value,ref bool inrefdataloaded,bool controlEnable)
		{
			if( m_adrData == null )
			{
				m_adrData = AdapterResult as PermissionData_Result;
			}
			if( m_adrData == null )
			{
				return;
			}

			if(value)
			{
				if( m_adrData.IsInputChanged() )
				{
					if( WinFunction.ShowConfirmMessage( "当前数据已经改变，请确定是否拥有所有数据权限？") == DialogResult.No )
					{
						inrefdataloaded = true;
						return;
					}//End If User Confirm don't want discard the change.
				}//End IF
			}
			m_adrData.CheckParentState(value);
		}//End Function ChangeHasAllDataPermission

		/// <summary>
		/// 传送自定义操作
		/// </summary>
		/// <param name="strAction"></param>
		public override void PerformAction(string strAction)
		{
			// Adds nothing to the base behaviour.
			base.PerformAction (strAction);
		}//End Function PerformAction

		/// <summary>
		/// 异步方式操作数据库返回
		/// </summary>
		/// <param name="args"></param>
		protected override void OnPerformDBActionCallback(PerformDBActionErrorEventArgs args)
		{
			DataRow drInventoryLocation = null;
			int rc;
			enDataProxyError errDataProxy;
			string strErrorText;
			int intErrorNative;
			DataSet dsOut = null;
			DataView dvOut = null;
			DBActionExecOutParms execoutparams;

			execoutparams = (DBActionExecOutParms)(args.ExecOutParms);
			// Base handling runs first; the save below happens only after it, and only if the
			// action reported no proxy error.
			base.OnPerformDBActionCallback(args);

			if( m_adrData == null )
			{
				m_adrData = AdapterResult as PermissionData_Result;
			}
			if( m_adrData != null )
			{
				// FieldLevel is refreshed from the result adapter so the saved row carries its
				// current level.
				m_intFieldLevel = m_adrData.FieldLevel;
			}
			// 只有操作成功时才提交权限数据
			if( execoutparams.ErrorDataProxy != enDataProxyError.None )
			{
				return;
			}

			//直接设置权限
			m_booHasAllDataPermission = chkHasAllDataPermission.Checked;
			try
			{
                // 转换为提交数据
                DataTable dtbSend = new DataTable("IN");
                dtbSend.Columns.Add("SessionID", typeof(Int64));
                dtbSend.Columns.Add("LoginName", typeof(string));
                dtbSend.Columns.Add("PermissionControlDataID", typeof(Int64));
                dtbSend.Columns.Add("PermissionDataWholeID", typeof(Int64));
                dtbSend.Columns.Add("FieldLevel", typeof(int));
                dtbSend.Columns.Add("FieldName", typeof(string));
                dtbSend.Columns.Add("ParentOperationGroupCode", typeof(string));
                dtbSend.Columns.Add("OperationGroupCode", typeof(string));
                dtbSend.Columns.Add("RightByParent", typeof(bool));
                dtbSend.Columns.Add("UserGroupID", typeof(int));
                dtbSend.Columns.Add("UserID", typeof(int));
                dtbSend.Columns.Add("HasAllDataPermission", typeof(bool));

				// PermissionDataWholeID is sent as 0, and SessionID and LoginName are left DBNull;
				// RightByParent comes from the field, which ChangeRightByParent leaves false after
				// its reload.
				drInventoryLocation = dtbSend.NewRow();
				drInventoryLocation["PermissionControlDataID"] = m_lngPermissionControlDataID;
				drInventoryLocation["PermissionDataWholeID"] = 0;
				drInventoryLocation["FieldLevel"] = m_intFieldLevel;
				drInventoryLocation["FieldName"] = m_strFieldName;
				drInventoryLocation["ParentOperationGroupCode"] = m_strParentOperationGroupCode;
				drInventoryLocation["OperationGroupCode"] = m_strOperationGroupCode;
                drInventoryLocation["RightByParent"] = m_booRightByParent;
				drInventoryLocation["UserGroupID"] = m_intUserGroupID;
				drInventoryLocation["UserID"] = m_intUserID;
				drInventoryLocation["HasAllDataPermission"] = m_booHasAllDataPermission;

                dtbSend.Rows.Add(drInventoryLocation);
                dtbSend.AcceptChanges();

				int intActionID = 3905;
				rc = 0;
				errDataProxy = enDataProxyError.None;
				strErrorText = "";
				intErrorNative = 0;
                // Runs synchronously with a fixed action ID; its status goes through the
                // three-argument ParseDBReturn, and any exception goes to DealWithError instead of
                // leaving the callback.
                WSSynCaller.Execute(intActionID, dtbSend, "", ref dvOut, ref dsOut, ref rc, ref errDataProxy, ref strErrorText, ref intErrorNative);
                WinFunction.ParseDBReturn(rc, errDataProxy, strErrorText);
			}
			catch(Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}//End Function OnPerformDBActionCallback
		#endregion
	}//End Class PermissionData_Query
}
