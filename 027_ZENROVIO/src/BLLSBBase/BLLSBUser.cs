/*
 * Business-layer user management that checks each request against the calling user's stored row
 * and the target user's row, then hands the writes to the data-access objects created in the
 * constructor. Insert, Update and Delete read the caller's row by args.LoginName and need a
 * nonzero HaveUserManagePermission or a true IsAdminGroup result. Update applies these rights only
 * when a submitted field differs from what is stored, so a user can change their own password
 * without them. Insert and Update do their reads first and their writes inside the callback given
 * to DBHelper.ExecInTrans; ChangePassword and Insert4SOLRELIA each write with a single call.
 */
using System ;
using System.Data ;
using ZENROVIO.BLLCommon ;
using ZENROVIO.DBWork ;
using ZENROVIO.DALProfile ;
using ZENROVIO.IDALSBBase ;
using ZENROVIO.IBLLSBBase ;
using CYSAREX.DWPUB.BLL ;
using CYSAREX.DWPUB.BLL.Criteria ;
using CYSAREX.RMT.Base ;
using ZENROVIO.Base ;
using CYSAREX.Data.Install;

namespace ZENROVIO.BLLSBBase
{
	/// <summary>
	/// BLLSBUser implementation of IBLLSBUser
	/// </summary>
	public class BLLSBUser : BLLObjectBase, IBLLSBUser
	{
		/// <summary>
		/// Data-access object behind every user lookup, write, relation change, session check and
		/// admin-group test in this class.
		/// </summary>
		public IDALSBUser mSBUser;
		/// <summary>
		/// Used only by Update, to read the IsAdminGroup flag of each submitted group.
		/// </summary>
		public IDALSBUserGroup mSBUserGroup;

		/// <summary>
		/// Constructor
		/// </summary>
		public BLLSBUser()
		{
			// The factory results are cast to the interfaces, so a factory that returns another
			// type fails here with InvalidCastException.
			mSBUser = (IDALSBUser) DALFactorySBBase.DataOpeartion.CreateSBUser();
			mSBUserGroup = (IDALSBUserGroup) DALFactorySBBase.DataOpeartion.CreateSBUserGroup();
		}

		/// <summary>
		/// Get the specific type of stored procedures by SPType enumstration value.
		/// </summary>
		protected override string OnGetSPTypeMethod( int iSPType)
		{
			// Any SPType value other than the five below leaves the method name empty.
			string sMethod = "";
			switch( iSPType)
			{
				case (int) SPType.INSERT :
					sMethod = "Insert";
					break;
				case (int) SPType.UPDATE :
					sMethod = "Update";
					break;
				case (int) SPType.DELETE :
					sMethod = "Delete";
					break;
				case (int) SPType.CHANGEPSW :
					sMethod = "ChangePassword";
					break;
				case (int) SPType.INSERT4SOLRELIA :
					sMethod = "Insert4SOLRELIA";
					break;
			}

			return sMethod;
		}


        /// <summary>
        /// 新增一条记录，通过UserID返回新增记录的主键
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID SessionID, out t_ID UserID,
			t_nUser LoginNameCurr, t_Desc UserPassword, t_Bool IsForbidLogin, t_nText UserGroupIDStr, t_nDesc Description, t_BigID EmployeeNCodeID, t_ID ParentUserID, 
			t_Bool HaveUserManagePermission, t_Bool BrowseOtherUserPermission, t_Bool PermitSysDefaultCriteria, t_Bool PermitUpdateRpt, t_Bool PermitGridExport, t_Bool PermitRptExport		 
		) 
        {
			// Only these two arguments are normalized here; the other flags go to the data layer
			// as given.
			IsForbidLogin.IsNullToZero();
			Description.IsNullToEmpty();

            //generate the return variables 
            UserID = new t_ID();

			//检测该用户名是否已经存在
			using( DataTable dtExist = mSBUser.GetSBUserByLoginName( args, SessionID, LoginNameCurr ) )
			{
				// This duplicate-name check runs before and outside the transaction.
				if ( dtExist.Rows.Count > 0 )
					throw new Exception ("输入的用户名已存在，请重新输入。" );
			}

			// 如果不是“系统管理员”组的，检查权限，是否有权创建用户
			using( DataTable dtUser = mSBUser.GetSBUserByLoginName( args, SessionID, new t_nUser( args.LoginName ) ) )
			{
				// When the caller's login name has no row, no permission check applies and the
				// insert goes ahead.
				if ( dtUser.Rows.Count > 0 )
				{
					// DBNull or a blank value counts as 0, so "1" gives 1 and an empty string
					// gives 0.
					int iManagePer = dtUser.Rows[0]["HaveUserManagePermission"] == System.DBNull.Value || "".Equals( dtUser.Rows[0]["HaveUserManagePermission"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( dtUser.Rows[0]["HaveUserManagePermission"] );
					int iUserID = dtUser.Rows[0]["UserID"] == System.DBNull.Value || "".Equals( dtUser.Rows[0]["UserID"].ToString().TrimEnd( ) ) ? 0 : int.Parse( dtUser.Rows[0]["UserID"].ToString().TrimEnd() );
					bool bIsAdminGroup = mSBUser.IsAdminGroup( args, SessionID, new t_ID( iUserID ) );
					// The caller is rejected only when both tests fail: no manage permission and
					// not in an admin group.
					if( iManagePer == 0 && bIsAdminGroup == false )
						throw new Exception ("当前登录用户没有用户管理权限且不属于系统管理员组，无权执行添加用户的操作。" );
				}
			}

			// C# does not allow an out parameter inside an anonymous method, so the new key is
			// captured in this local and copied to UserID after the transaction.
			t_ID tNewUserID = new t_ID();
			DBHelper.ExecInTrans( args, delegate( DALExecuteArgs argsx)
			{
				mSBUser.Insert(argsx, SessionID, out tNewUserID, 
					LoginNameCurr, UserPassword, IsForbidLogin, Description, EmployeeNCodeID, ParentUserID, 
					HaveUserManagePermission, BrowseOtherUserPermission, PermitSysDefaultCriteria, PermitUpdateRpt, PermitGridExport, PermitRptExport );
				// The group list is comma-separated. For "3,,7", relations are inserted for groups
				// 3 and 7 and the blank entry is skipped. An entry that is not a number makes
				// Convert.ToInt32 throw inside the transaction callback.
				string[] UserGroupID = UserGroupIDStr.Value.Split( ',' ) ; 
				for( int i = 0; i < UserGroupID.Length; i++ )
				{
					if( UserGroupID[i].TrimEnd() != "" )
					{
						int iUserGroupID = Convert.ToInt32( UserGroupID[i] );
						mSBUser.InsertSBUserRelation( argsx, tNewUserID, new t_ID( iUserGroupID ) );
					}
				}
			}
			);
			UserID.Value = tNewUserID.Value;
        }

        /// <summary>
        /// 根据主键更新一条记录
        /// the update function.
        /// </summary>
        public void Update( DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_ID UserID,
			t_nUser LoginNameCurr, t_Desc UserPassword, t_Bool UserPasswordChanged, t_Bool IsForbidLogin, t_nText UserGroupIDStr, t_nDesc Description, t_BigID EmployeeNCodeID, t_ID ParentUserID, 
			t_Bool HaveUserManagePermission, t_Bool BrowseOtherUserPermission, t_Bool PermitSysDefaultCriteria, t_Bool PermitUpdateRpt, t_Bool PermitGridExport, t_Bool PermitRptExport 
		) 
        {
			// These normalizations make the comparisons further down line up with stored values,
			// which are read as 0 or "" when they are DBNull. They also let the empty-string tests
			// on UserGroupIDStr work.
			IsForbidLogin.IsNullToZero();
			PermitUpdateRpt.IsNullToZero();
			PermitGridExport.IsNullToZero();
			PermitRptExport.IsNullToZero();
			UserGroupIDStr.IsNullToEmpty();
			Description.IsNullToEmpty();

			// All reads happen before the transaction. The tables are disposed later, inside the
			// callback that uses them.
			DataTable dtUserUpper;
			dtUserUpper = mSBUser.GetSBUserByLoginName( args, SessionID, new t_nUser( args.LoginName ) );
			DataTable dtRelation = mSBUser.GetSBUserRelation( args, SessionID, UserID );

			// 当前登录用户的用户管理权限及UserID
			int iUpperManagePer = 0;
			int iUpperUserID = 0;
			using( dtUserUpper )
			{
				if ( dtUserUpper.Rows.Count > 0 )
				{
					iUpperManagePer = dtUserUpper.Rows[0]["HaveUserManagePermission"] == System.DBNull.Value || "".Equals( dtUserUpper.Rows[0]["HaveUserManagePermission"].ToString().TrimEnd() ) ? 0 : Convert.ToInt32( dtUserUpper.Rows[0]["HaveUserManagePermission"] );
					iUpperUserID = dtUserUpper.Rows[0]["UserID"] == System.DBNull.Value || "".Equals( dtUserUpper.Rows[0]["UserID"].ToString().TrimEnd() ) ? 0 : int.Parse( dtUserUpper.Rows[0]["UserID"].ToString().TrimEnd() );
				}
			}

			// 被修改用户原有的用户组
			string sOldGroupIDStr = "";
			using( dtRelation )
			{
				DataRow dr;
				// Builds the target's current groups as a comma list in row order, for example
				// "2,5". The comparison is on strings, so sending "5,2" counts as a change.
				for( int i = 0; i < dtRelation.Rows.Count; i++ )
				{
					dr = dtRelation.Rows[i];
					if( sOldGroupIDStr != "" )
						sOldGroupIDStr = sOldGroupIDStr + ",";
					sOldGroupIDStr = sOldGroupIDStr + dr["UserGroupID"].ToString().TrimEnd();
				}
			}

			// When the target user has no row, nothing in the callback runs and the call returns
			// without writing.
			DataTable dtUser = mSBUser.GetSBUserByUserID( args, SessionID, UserID );
			DataTable dtUserRelation = null;
			string sLoginName = string.Empty;
			if ( dtUser.Rows.Count > 0 )
			{
				sLoginName = dtUser.Rows[0]["LoginName"].ToString().TrimEnd();
				// The relation table is fetched only for a non-empty new group list, which is the
				// only branch that reads it.
				if( UserGroupIDStr.Value != "" )
					dtUserRelation = mSBUser.GetSBUserRelation( args, SessionID, UserID );
			}

			DataTable dtExist = null;
			// Existing rows for the new name are fetched only when the name changes, the same
			// condition under which they are checked below.
			if( LoginNameCurr.Value != sLoginName )
				dtExist = mSBUser.GetSBUserByLoginName( args, SessionID, LoginNameCurr );

			DBHelper.ExecInTrans( args, delegate( DALExecuteArgs argsx)
			{
				using( dtUser )
				{
					if ( dtUser.Rows.Count > 0 )
					{
						DataRow drUser = dtUser.Rows[0];
						sLoginName = drUser["LoginName"].ToString().TrimEnd();
						int iSysDefine = drUser["IsSysDefine"] == System.DBNull.Value || "".Equals( drUser["IsSysDefine"].ToString().TrimEnd( ) ) ? 0 : int.Parse( drUser["IsSysDefine"].ToString().TrimEnd() );
						string strPassword = drUser["UserPassword"].ToString().TrimEnd();
						int iForbit = drUser["IsForbidLogin"] == System.DBNull.Value || "".Equals( drUser["IsForbidLogin"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( drUser["IsForbidLogin"] );
						string strDesc = drUser["Description"].ToString().TrimEnd();
						int iManagePer = drUser["HaveUserManagePermission"] == System.DBNull.Value || "".Equals( drUser["HaveUserManagePermission"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( drUser["HaveUserManagePermission"] );
						int iOtherPer = drUser["BrowseOtherUserPermission"] == System.DBNull.Value || "".Equals( drUser["BrowseOtherUserPermission"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( drUser["BrowseOtherUserPermission"] );
						int iDefaultCrt = drUser["PermitSysDefaultCriteria"] == System.DBNull.Value || "".Equals( drUser["PermitSysDefaultCriteria"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( drUser["PermitSysDefaultCriteria"] );
						int iUpdateRpt = drUser["PermitUpdateRpt"] == System.DBNull.Value || "".Equals( drUser["PermitUpdateRpt"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( drUser["PermitUpdateRpt"] );
						int iGridExport = drUser["PermitGridExport"] == System.DBNull.Value || "".Equals( drUser["PermitGridExport"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( drUser["PermitGridExport"] );
						int iRptExport = drUser["PermitRptExport"] == System.DBNull.Value || "".Equals( drUser["PermitRptExport"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( drUser["PermitRptExport"] );
						long lEmployee = drUser["EmployeeNCodeID"] == System.DBNull.Value || "".Equals( drUser["EmployeeNCodeID"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt64( drUser["EmployeeNCodeID"] );
						int iParentUser = drUser["ParentUserID"] == System.DBNull.Value || "".Equals( drUser["ParentUserID"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( drUser["ParentUserID"] );
						int iUserID = drUser["UserID"] == System.DBNull.Value || "".Equals( drUser["UserID"].ToString().TrimEnd( ) ) ? 0 : int.Parse( drUser["UserID"].ToString().TrimEnd() );

						// The admin-group test is made for the caller (iUpperUserID), not for the
						// user being edited.
						bool bIsAdmin = mSBUser.IsAdminGroup( argsx, SessionID, new t_ID( iUpperUserID ) );
						// When the password is not flagged as changed, the stored value is kept.
						// The password comparison below then sees no change, and the update writes
						// the stored value back.
						if ( UserPasswordChanged.Value == 0 )
							UserPassword.Value = strPassword;

						// A system-defined user cannot be disabled and must keep manage,
						// browse-others and default-criteria permissions.
						if( iSysDefine != 0 )
						{
							if( IsForbidLogin.Value != 0 )
								throw new Exception ("系统预设用户，不允许禁用账号。" );
							if( HaveUserManagePermission.Value == 0 
								|| BrowseOtherUserPermission.Value == 0
								|| PermitSysDefaultCriteria.Value == 0 )
								throw new Exception ("系统预设用户，不允许禁用用户管理权限或者浏览其他用户权限的权限。" );
						}

						if( LoginNameCurr.Value != sLoginName )
						{
							using( dtExist )
							{
								if( dtExist.Rows.Count > 0 )
									throw new Exception ("输入的用户名已存在，请重新输入。" );
							}
						}

						// Editing another user: any field that differs from the stored row needs
						// the caller's rights. A submission identical to the stored row passes
						// without them. Null EmployeeNCodeID and ParentUserID compare as 0,
						// matching how DBNull is read.
						if( UserID.Value != iUpperUserID ) //修改的是其它用户的信息
						{
							if( sLoginName != LoginNameCurr.Value
									|| iForbit != IsForbidLogin.Value
									|| strDesc != Description.Value
									|| iManagePer != HaveUserManagePermission.Value 
									|| iOtherPer != BrowseOtherUserPermission.Value
									|| iDefaultCrt != PermitSysDefaultCriteria.Value
									|| iUpdateRpt != PermitUpdateRpt.Value
									|| iGridExport != PermitGridExport.Value
									|| iRptExport != PermitRptExport.Value
									|| lEmployee != ( EmployeeNCodeID.Value ?? 0 )
									|| iParentUser != ( ParentUserID.Value ?? 0 )
									|| strPassword != UserPassword.Value
									|| sOldGroupIDStr != UserGroupIDStr.Value )
							{
								if( iUpperManagePer == 0 && bIsAdmin == false )
									throw new Exception ("当前登录用户没有用户管理权限且不属于系统管理员组，无权修改其它用户的信息。" );
							}
						}
						else //修改的是自己的信息，只允许修改密码
						{
							// Editing oneself: the same fields are compared except the password,
							// so a change to the password alone needs no rights.
							if( sLoginName != LoginNameCurr.Value
									|| iForbit != IsForbidLogin.Value
									|| strDesc != Description.Value
									|| iManagePer != HaveUserManagePermission.Value
									|| iOtherPer != BrowseOtherUserPermission.Value 
									|| iDefaultCrt != PermitSysDefaultCriteria.Value
									|| iUpdateRpt != PermitUpdateRpt.Value
									|| iGridExport != PermitGridExport.Value
									|| iRptExport != PermitRptExport.Value
									|| lEmployee != ( EmployeeNCodeID.Value ?? 0 )
									|| iParentUser != ( ParentUserID.Value ?? 0 )
									|| sOldGroupIDStr != UserGroupIDStr.Value )
							{
								if( iUpperManagePer == 0 && bIsAdmin == false )
									throw new Exception ("当前登录用户没有用户管理权限且不属于系统管理员组，无权修改除密码以外其他的信息。" );
							}
						}

						mSBUser.Update(
							argsx,
							SessionID,
							LockerID,
							UserID,
							LoginNameCurr,
							UserPassword,
							IsForbidLogin,
							Description,
							EmployeeNCodeID,
							ParentUserID,
							HaveUserManagePermission,
							BrowseOtherUserPermission,
							PermitSysDefaultCriteria,
							PermitUpdateRpt,
							PermitGridExport,
							PermitRptExport);
						// A non-empty list updates the group relations. An empty list removes all
						// relations, unless the user is system-defined.
						if( UserGroupIDStr.Value != "" )  
						{
							// dtUserRelation was read before this call, so the filter below checks
							// each group against the relations as they stood before the update.
							mSBUser.DeleteSBUserRelation( argsx, UserID, UserGroupIDStr);
							int iAdminCount = 0;
							using( dtUserRelation )
							{
								foreach( string sGroupID in UserGroupIDStr.Value.Split( ',' ) )
								{
									if( sGroupID != "" )
									{
										int iGroupID = Convert.ToInt32( sGroupID );
										// Group rows are read only until one has a nonzero
										// IsAdminGroup. For "3,1,7" with group 1 flagged, groups 3
										// and 1 are read and group 7 is not.
										if( iAdminCount == 0 ) 
										{
											using( DataTable dtAdmin = mSBUserGroup.GetSBUserGroup( argsx, SessionID, new t_ID( iGroupID ) ) )
											{
												if( dtAdmin.Rows.Count > 0 )
												{
													iAdminCount = dtAdmin.Rows[0]["IsAdminGroup"] == System.DBNull.Value || "".Equals( dtAdmin.Rows[0]["IsAdminGroup"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( dtAdmin.Rows[0]["IsAdminGroup"] );
												}
											}
										}
										// The filter is applied to a copy, so dtUserRelation stays
										// unfiltered for the next group.
										DataView dvRelation = dtUserRelation.Copy().DefaultView;
										dvRelation.RowFilter = "UserGroupID = " + sGroupID;
										// Groups the user already had are not inserted again.
										if( dvRelation.ToTable().Rows.Count <= 0 )
										{
											mSBUser.InsertSBUserRelation( argsx, UserID, new t_ID( iGroupID ) );
											// Permissions are deleted only for a newly inserted
											// group that comes at or after the first admin group
											// in the list.
											if( iAdminCount != 0 )
											{
												mSBUser.DeleteSBPermission( argsx, UserID );
											}
										}
									}
								}
							}
							// A system-defined user's new list must contain an admin group. This
							// exception is thrown inside the transaction callback, after the
							// writes above.
							if( iSysDefine != 0 && iAdminCount == 0 )
							{
								throw new Exception ("系统预设用户，至少必须属于系统管理员组的用户！" );
							}
						}
						else
						{
							if( iSysDefine != 0 )
								throw new Exception ("系统预设用户，至少必须属于系统管理员组的用户！" );
							else
								mSBUser.DeleteSBUserRelation( argsx, UserID );
						}
					}
				}
			}
			);
        }

        //删除一条记录，删除失败时抛出异常
        //用户只允许删除自己的信息以外的用户的信息
        public void Delete( DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_ID UserID )
        {
			int iSysDefine = 0;
			string sLoginName = "";

			// When no row is found, iSysDefine stays 0 and the login name stays "", so the next
			// two checks pass.
			using( DataTable dtUser = mSBUser.GetSBUserByUserID( args, SessionID, UserID ) )
			{
				if ( dtUser.Rows.Count > 0 )
				{
					iSysDefine = dtUser.Rows[0]["IsSysDefine"] == System.DBNull.Value || "".Equals( dtUser.Rows[0]["IsSysDefine"].ToString().TrimEnd( ) ) ? 0 : int.Parse( dtUser.Rows[0]["IsSysDefine"].ToString().TrimEnd() );
					sLoginName = dtUser.Rows[0]["LoginName"].ToString().TrimEnd();
				}
			}

			if( iSysDefine != 0 )
			{
				throw new Exception ("系统预设用户，不允许删除。" );
			}

			// Exact, case-sensitive comparison with the caller's login name.
			if( sLoginName == args.LoginName )
			{
				throw new Exception ("用户不能删除自己。" );
			}

			// Any session row for the target's login name blocks the deletion.
			using( DataTable dtFind = mSBUser.GetSBSession( args, new t_nUser( sLoginName ) ) )
			{
				if ( dtFind.Rows.Count > 0 )
				{
					throw new Exception ("被删除用户已经登录系统或者存在未注销的系统登录信息，请稍后再进行删除用户操作。" );
				}
			}

			// 检查当前登录用户是否有用户管理权限或属于系统管理员组，是否有权删除用户
			int iManagePer = 0;
			bool bIsAdminGroup = false;

			using( DataTable dtUser1 = mSBUser.GetSBUserByLoginName( args, SessionID, new t_nUser( args.LoginName ) ) )
			{
				if ( dtUser1.Rows.Count > 0 )
				{
					iManagePer = dtUser1.Rows[0]["HaveUserManagePermission"] == System.DBNull.Value || "".Equals( dtUser1.Rows[0]["HaveUserManagePermission"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( dtUser1.Rows[0]["HaveUserManagePermission"] );
					// UserID is converted directly here, without the DBNull guard used elsewhere.
					bIsAdminGroup = mSBUser.IsAdminGroup( args, SessionID, new t_ID( Convert.ToInt32( dtUser1.Rows[0]["UserID"] ) ) );
				}
			}

			// Unlike Insert, a caller with no row keeps both defaults and is therefore rejected.
			if ( iManagePer == 0 && bIsAdminGroup == false ) //仅用户管理员或系统管理员组的用户才允许删除用户。
			{
				throw new Exception ("当前登录用户不属于系统管理员组并且没有用户管理权限，无权执行删除用户的操作。");
			}
			else
			{
				// The delete runs through the data layer directly, without DBHelper.ExecInTrans.
				mSBUser.Delete(
					args,
					SessionID,
					LockerID,
					UserID);
			}
        }


        /// <summary>
        /// 修改口令/密码
        /// </summary>
        public void ChangePassword( DALExecuteArgs args, t_BigID SessionID, t_nUser LoginNameCurr, t_Desc UserPasswordOld, t_Desc UserPassword, t_Desc UserPasswordSnd) 
        {
            // strPassword is definitely assigned after the lookup, because the only other branch
            // throws.
            string strPassword;
            int iResult = 0;
            //确认密码比较
            if( UserPassword.Value != UserPasswordSnd.Value )
                throw new Exception ("密码确认与密码不相符。" ) ;

            //以用户名为key 检索Sys_User
			using( DataTable dtMd = mSBUser.GetSBUserByLoginName(args, SessionID, LoginNameCurr) )
			{
				//如果不存在该用户，则提示用户名错误
				if ( dtMd.Rows.Count > 0 )
				{
					// The UserID found for the login name is the key that receives the new
					// password below.
					iResult = dtMd.Rows[0]["UserID"] == System.DBNull.Value || "".Equals( dtMd.Rows[0]["UserID"].ToString().TrimEnd( ) ) ? 0 : Convert.ToInt32( dtMd.Rows[0]["UserID"].ToString().TrimEnd( ) );
					strPassword = dtMd.Rows[0]["UserPassword"].ToString().TrimEnd();
				}
				else
				{
					throw new Exception ("用户名错误。") ;
				}
			}

			//输入的旧密码和数据库中存放的密码比較不相符
            if( UserPasswordOld.Value != strPassword )
                throw new Exception ("旧密码不正确。") ;


            // The stored password is overwritten only after the confirmation and old-password
            // checks have passed.
            mSBUser.ChangePassword(args, SessionID, new t_ID( iResult ), UserPassword);
        }

		public void GetUserByName(DALExecuteArgs args, t_nUser LoginName, out t_Table DTUser) 
		{
			// Wraps the data-layer table in a t_Table for the out parameter.
			DTUser = new t_Table();

			DataTable dtUser;
			dtUser = mSBUser.GetUserByName(args, LoginName);

			DTUser.Value = dtUser;
		}


        public void Insert4SOLRELIA
            (DALExecuteArgs args, t_nUser LoginNameCurr, t_Desc UserPassword)
        {
            DataTable dt;
            DataRow drDBName;
			// Only the first available database row is used. When there are none, the method does
			// nothing.
			dt = (DataTable) DBInstaller.FindAllDBAvailable();

            if (dt.Rows.Count > 0)
            {
                drDBName = dt.Rows[0];


                // The batch inserts the user with every permission flag set to 1 if the login name
                // is absent, and otherwise resets its password. In both cases it then adds a
                // relation to group 5 when that relation is missing.
                string sql = 
                @"
declare @UserID  t_ID
if not exists( select 1 from SBUser where LoginName='{0}' )
    begin
	   insert	dbo.SBUser 
        (	LoginName, UserPassword, IsForbidLogin, Description, 
	    HaveUserManagePermission, BrowseOtherUserPermission, PermitSysDefaultCriteria,
	     PermitUpdateRpt, PermitGridExport, PermitRptExport, 
	    ChangedBy, ChangeTime )
    values('{0}', '{1}', 0,'',
        1, 1, 1,
        1, 1, 1,
	    'admin', getdate())
    set    @UserID=scope_identity()
    end
else
    begin
    update  SBUser
    set UserPassword='{1}',
        ChangedBy='admin',
        ChangeTime=getdate(),
        @UserID=UserID
    where LoginName='{0}'
end

if not exists( select 1 from SBUserRelation where UserID=@UserID and UserGroupID = 5 )
begin
    insert SBUserRelation( UserGroupID , UserID )
    Values( 5, @UserID )
end
";
                // Single quotes are doubled so each value stays inside its quoted literal in the
                // batch, for example O'Neil becomes O''Neil. Null becomes "".
                string sLoginName = (LoginNameCurr.Value ?? "").Replace("'", "''");
                string sPassword = (UserPassword.Value ?? "").Replace("'", "''");
                DataSet ds; string msg;
				// The DBAccountID of the chosen row selects the account the batch runs against.
				// The returned data set and message are not read.
				DALFactorySBBase.DataOpeartion.CreateGeneral().GetDataSet(DALFactorySBBase.DataOpeartion.FindAccountID(Convert.ToInt32(drDBName["DBAccountID"])), string.Format(sql, sLoginName, sPassword), out ds, out msg);
			}
        }
    }
}
