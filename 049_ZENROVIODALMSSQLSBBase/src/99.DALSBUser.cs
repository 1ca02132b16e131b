/*
 * Reads and writes SQL Server rows for users, their group links, open sessions and permissions.
 * Reads build the SQL text with values joined straight in: a login name goes through QuoteSql,
 * which doubles single quotes, and a comma-separated ID list goes through SafeIDList, which keeps
 * only integers. Reads run through DBHelper.ExecuteQueryUnCommitted and return a DataTable. Writes
 * bind named TSDbParameter values and run through DBHelper.ExecuteNonQuery as CommandType.Text.
 * The class keeps no fields, so calls share no state beyond the database and the caller's args.
 * Insert and Update stamp ChangedBy with args.LoginName, the acting user, not the account's own
 * name.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSBBase
{
    /// ------------------------------------------------
    /// 表名：SBUser
    /// 说明：DAL实现层
    /// ------------------------------------------------
    public class DALSBUser: ZENROVIO.IDALSBBase.IDALSBUser
    {
	
		// **********************************************
		/// <summary>
		/// 获取响应的用户部分字段信息(1045专用)
		/// </summary>
		// **********************************************
		public DataTable GetUserFew(DALExecuteArgs args, t_nUser LoginName)
		{

            // Both joins are left joins, so the result varies by how many groups the user has. A
            // user with no group gives one row with a null IsAdminGroup, and a user in three
            // groups gives three rows. An unknown login gives an empty table. A null name becomes
            // the literal '' because concatenating a null string yields empty text.
            string sql = @"
select g.IsAdminGroup, u.UserID
from dbo.SBUser u 
	left join dbo.SBUserRelation r on u.UserID = r.UserID 
	left  join dbo.SBUserGroup g on r.UserGroupID = g.UserGroupID 
where u.LoginName = '" + QuoteSql(LoginName.Value) + @"'";

            // Callers get the raw rows and must handle both the null IsAdminGroup case and the
            // several-rows case themselves.
            return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}
		
		// **********************************************
		/// <summary>
		/// 根据登录帐号获取SBUser的数据。
		/// </summary>
		//SessionID
		//LoginName
		// **********************************************
		public DataTable GetSBUserByLoginName(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName)
		{
			// This call comes before the name is placed into the SQL; GetUserByName runs the same
			// select without it.
			LoginName.IsNullToEmpty();
			
            // The login name is quoted through QuoteSql and wrapped in single quotes, since
            // LoginName is compared as text.
            string sql = "select * from dbo.SBUser where LoginName = '" + QuoteSql(LoginName.Value) + "'";
			
            return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}
		
		// **********************************************
		/// <summary>
		/// 验证用户是否具有系统管理员角色
		/// </summary>
		//SessionID
		//LoginUserID
		// **********************************************
		public bool IsAdminGroup(DALExecuteArgs args, t_BigID SessionID, t_ID LoginUserID)
		{
			// This runs before Value is concatenated, so the numeric text placed in the SQL comes
			// from the value as it stands after this call.
			LoginUserID.IsNullToZero();

			// Inner joins drop users with no group, so a row appears only if the user has at least
			// one group whose IsAdminGroup is nonzero. Example: user 7 in group A (0) and group B
			// (1) yields one row from B.
			string sql = "select 1 from dbo.SBUser u inner join dbo.SBUserRelation r on u.UserID = r.UserID inner join dbo.SBUserGroup g on r.UserGroupID = g.UserGroupID where u.UserID = " + LoginUserID.Value + " and g.IsAdminGroup <> 0";
	

			// Any row count above zero means true, so membership in two admin groups gives the
			// same answer as one.
			if ( DBHelper.ExecuteQueryUnCommitted(args, sql).Rows.Count > 0 )
				return true;
			else
				return false;
		}
		
		// **********************************************
		/// <summary>
		/// 根据主键获取SBUser的数据。
		/// </summary>
		//SessionID
		//UserID
		// **********************************************
		public DataTable GetSBUserByUserID(DALExecuteArgs args, t_BigID SessionID, t_ID UserID)
		{
			// The ID goes in unquoted as the text of its Value, because UserID is compared as a
			// number.
			string sql = "select * from dbo.SBUser where UserID = " + UserID.Value;
			return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}

		// **********************************************
		/// <summary>
		/// 根据主键UserID，读取用户与用户分组的关系记录集。
		/// </summary>
		//SessionID
        //UserID
		// **********************************************
		public DataTable GetSBUserRelation(DALExecuteArgs args, t_BigID SessionID, t_ID UserID)
		{
			// This returns one row per group the user belongs to, or an empty table if the user
			// has none.
			string sql = "select * from dbo.SBUserRelation where UserID = " + UserID.Value;
			return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}

		// **********************************************
		/// <summary>
		/// 根据外键UserGroupID，读取用户与用户分组的关系记录集。
		/// </summary>
		//SessionID
        //UserGroupID
		// **********************************************
		public DataTable GetSBUserRelation4Group(DALExecuteArgs args, t_BigID SessionID, t_ID UserGroupID)
		{
			// This is the reverse lookup of the same table: one row per user linked to the group.
			string sql = "select * from dbo.SBUserRelation where UserGroupID = " + UserGroupID.Value;
			return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}

		// **********************************************
		/// <summary>
		/// 根据UserID和UserGroupID，获取用户分组关系数据。
		/// </summary>
		//SessionID
        //UserID
        //UserGroupID
		// **********************************************
		public DataTable GetSBUserRelation(DALExecuteArgs args, t_BigID SessionID, t_ID UserID, t_ID UserGroupID)
		{
			// The result is empty when the pair is not linked, so Rows.Count tells a caller
			// whether the link exists before calling InsertSBUserRelation.
			string sql = "select * from dbo.SBUserRelation where UserID = " + UserID.Value + " and UserGroupID = " +UserGroupID.Value;
			return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}

		// **********************************************
		/// <summary>
		/// 根据主键用户帐号，读取SBUser记录集。
		/// </summary>
		//LoginName
		// **********************************************
		public DataTable GetUserByName(DALExecuteArgs args, t_nUser LoginName)
		{
			// This runs the same select as GetSBUserByLoginName, but without the call made on the
			// name first.
			string sql = "select * from dbo.SBUser where LoginName = '" + QuoteSql(LoginName.Value) + "'";
			
            return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}
		
		// **********************************************
		/// <summary>
		/// 插入数据到SBUser表中。
		/// </summary>
		//SessionID
		//UserID
		//LoginNameCurr
		//UserPassword
		//IsForbidLogin
		//Description
		//EmployeeNCodeID
		//ParentUserID
		//HaveUserManagePermission
		//BrowseOtherUserPermission
		//PermitSysDefaultCriteria
		//PermitUpdateRpt
		//PermitGridExport
		//PermitRptExport
		// **********************************************
		public void Insert(DALExecuteArgs args,
            t_BigID SessionID, 
            out t_ID UserID,
            t_nUser LoginNameCurr,
            t_Desc UserPassword,
            t_Bool IsForbidLogin,
            t_nDesc Description,
            t_BigID EmployeeNCodeID,
            t_ID ParentUserID,
            t_Bool HaveUserManagePermission,
            t_Bool BrowseOtherUserPermission,
            t_Bool PermitSysDefaultCriteria,
            t_Bool PermitUpdateRpt,
            t_Bool PermitGridExport,
            t_Bool PermitRptExport
			)
		{
			#region DAL层验证
			//Description
			Description.IsNullToEmpty();
 
			#endregion
			
			#region 直接拼写SQL
                
            // UserID is an out parameter, so it must be assigned before return. A fresh t_ID is
            // created so it can be bound as the receiving parameter and filled after execution.
            UserID = new t_ID();
                
            // One batch does both jobs: it inserts the row, then scope_identity() returns the
            // identity value generated by that insert in this scope. ChangedBy takes @LoginName,
            // the acting user, and ChangeTime takes the server clock via getdate().
            string sql = @"
insert	dbo.SBUser
(	LoginName, UserPassword, IsForbidLogin, Description, 
	HaveUserManagePermission, BrowseOtherUserPermission, PermitSysDefaultCriteria,
	EmployeeNCodeID, ParentUserID, PermitUpdateRpt, PermitGridExport, PermitRptExport,
	ChangedBy, ChangeTime )
values(	@LoginNameCurr, @UserPassword, @IsForbidLogin, @Description, 
	@HaveUserManagePermission, @BrowseOtherUserPermission, @PermitSysDefaultCriteria,
	@EmployeeNCodeID, @ParentUserID, @PermitUpdateRpt, @PermitGridExport, @PermitRptExport,
	@LoginName, getdate() )

set	@UserID = scope_identity()
";

			TSDbParameterCollection paramCollection = new TSDbParameterCollection();

			paramCollection.Add( new TSDbParameter("SessionID", SessionID) );

			// @LoginName is the acting user from args, wrapped as t_nUser; the new account's own
			// name travels separately as @LoginNameCurr.
			paramCollection.Add( new TSDbParameter("LoginName", new t_nUser(args.LoginName)) );

			// The third argument marks this parameter so that the value set by "set @UserID = ..."
			// in the batch can be read back after execution.
			paramCollection.Add( new TSDbParameter("UserID", UserID, true) );

			paramCollection.Add( new TSDbParameter("LoginNameCurr", LoginNameCurr) );

			paramCollection.Add( new TSDbParameter("UserPassword", UserPassword) );

			paramCollection.Add( new TSDbParameter("IsForbidLogin", IsForbidLogin) );

			paramCollection.Add( new TSDbParameter("Description", Description) );

			paramCollection.Add( new TSDbParameter("EmployeeNCodeID", EmployeeNCodeID) );

			paramCollection.Add( new TSDbParameter("ParentUserID", ParentUserID) );

			paramCollection.Add( new TSDbParameter("HaveUserManagePermission", HaveUserManagePermission) );

			paramCollection.Add( new TSDbParameter("BrowseOtherUserPermission", BrowseOtherUserPermission) );

			paramCollection.Add( new TSDbParameter("PermitSysDefaultCriteria", PermitSysDefaultCriteria) );

			paramCollection.Add( new TSDbParameter("PermitUpdateRpt", PermitUpdateRpt) );

			paramCollection.Add( new TSDbParameter("PermitGridExport", PermitGridExport) );

			paramCollection.Add( new TSDbParameter("PermitRptExport", PermitRptExport) );

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, false);

			// The lookup key "UserID" must match the name used when the parameter was added.
			// SetValueWithObject converts the returned object into the out t_ID.
			UserID.SetValueWithObject( ((TSDbParameter)paramCollection["UserID"]).Value );
			#endregion
		}
		
		// **********************************************
		/// <summary>
		/// 修改SBUser一条记录。
		/// </summary>
		//SessionID
		//LockerID
		//UserID
		//LoginNameCurr
		//UserPassword
		//IsForbidLogin
		//Description
		//EmployeeNCodeID
		//ParentUserID
		//HaveUserManagePermission
		//BrowseOtherUserPermission
		//PermitSysDefaultCriteria
		//PermitUpdateRpt
		//PermitGridExport
		//PermitRptExport
		// **********************************************
		public void Update(DALExecuteArgs args, 
            t_BigID SessionID,
            t_BigID LockerID,
            t_ID UserID,
            t_nUser LoginNameCurr,
            t_Desc UserPassword,
            t_Bool IsForbidLogin,
            t_nDesc Description,
            t_BigID EmployeeNCodeID,
            t_ID ParentUserID,
            t_Bool HaveUserManagePermission,
            t_Bool BrowseOtherUserPermission,
            t_Bool PermitSysDefaultCriteria,
            t_Bool PermitUpdateRpt,
            t_Bool PermitGridExport,
            t_Bool PermitRptExport
			)
		{
			#region DAL层验证
			//Description
			Description.IsNullToEmpty();
			#endregion
				
			#region 直接拼写SQL
            // Parameters can be added before the SQL text exists, because they are only bound when
            // ExecuteNonQuery runs.
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();

            paramCollection.Add(new TSDbParameter("SessionID", SessionID));

            paramCollection.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            paramCollection.Add(new TSDbParameter("LockerID", LockerID));

            paramCollection.Add(new TSDbParameter("UserID", UserID));

            paramCollection.Add(new TSDbParameter("LoginNameCurr", LoginNameCurr));

            paramCollection.Add(new TSDbParameter("UserPassword", UserPassword));

            paramCollection.Add(new TSDbParameter("IsForbidLogin", IsForbidLogin));

            paramCollection.Add(new TSDbParameter("Description", Description));

            paramCollection.Add(new TSDbParameter("EmployeeNCodeID", EmployeeNCodeID));

            paramCollection.Add(new TSDbParameter("ParentUserID", ParentUserID));

            paramCollection.Add(new TSDbParameter("HaveUserManagePermission", HaveUserManagePermission));

            paramCollection.Add(new TSDbParameter("BrowseOtherUserPermission", BrowseOtherUserPermission));

            paramCollection.Add(new TSDbParameter("PermitSysDefaultCriteria", PermitSysDefaultCriteria));

            paramCollection.Add(new TSDbParameter("PermitUpdateRpt", PermitUpdateRpt));

            paramCollection.Add(new TSDbParameter("PermitGridExport", PermitGridExport));

            paramCollection.Add(new TSDbParameter("PermitRptExport", PermitRptExport));

            // Every listed column is overwritten, UserPassword included, so a caller that means to
            // keep the password must pass the current value. If no row has the given UserID,
            // nothing changes and this code raises no error.
            string sql = @"
update	dbo.SBUser
set	LoginName = @LoginNameCurr,
	IsForbidLogin = @IsForbidLogin,
	UserPassword = @UserPassword,
	Description = @Description,
	HaveUserManagePermission = @HaveUserManagePermission,
	BrowseOtherUserPermission = @BrowseOtherUserPermission,	
	PermitSysDefaultCriteria = @PermitSysDefaultCriteria,
	EmployeeNCodeID = @EmployeeNCodeID,
	ParentUserID = @ParentUserID,
	PermitUpdateRpt = @PermitUpdateRpt,
	PermitGridExport = @PermitGridExport,
	PermitRptExport = @PermitRptExport,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	UserID = @UserID
";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, false);
			#endregion	
		}


		// **********************************************
		/// <summary>
		/// 根据主键删除SBUser的一条记录。
		/// </summary>
		//SessionID
		//LockerID
		//UserID
		// **********************************************
		public void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_ID UserID)
		{
			// Inside the batch, SBUserRelation rows are deleted before the SBUser row, so no
			// relation row is left pointing at a removed UserID. SBPermission rows are not touched
			// here; DeleteSBPermission removes them.
			TSDbParameterCollection paramCollection;

			// The record lock check (dbo.SBLocker_CheckNotZero, a procedure in no file) and the delete of
			// SBProfile, a table in no file, stand commented out.
			string sql = @"
-- ***********************************
-- 校验记录锁
--declare	@Return		t_ID

--exec	@Return = dbo.SBLocker_CheckNotZero
--		@LockerID, @SessionID, @LoginName, 'SBUser'

--if	@Return > 0
--	return	
-- ***********************************

--delete SBProfile
--where	UserID = @UserID

delete	SBUserRelation
where	UserID = @UserID

delete	dbo.SBUser
where	UserID = @UserID
";
			paramCollection = new TSDbParameterCollection();

			paramCollection.Add( new TSDbParameter("SessionID", SessionID) );

			paramCollection.Add( new TSDbParameter("LoginName", new t_nUser(args.LoginName)) );

			paramCollection.Add( new TSDbParameter("LockerID", LockerID) );

			paramCollection.Add( new TSDbParameter("UserID", UserID) );

			// Both deletes run in one batch text, so they go to the server as a single command.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, false);
		}

		// **********************************************
		/// <summary>
		/// 添加系统用户的分组信息
		/// </summary>
		//UserID
		//UserGroupID
		// **********************************************
		public void InsertSBUserRelation(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID)
		{
			#region 直接拼写SQL
			// No check for an existing pair is made here, and what a duplicate pair does depends
			// on the table's constraints.
			string sql = @"
insert	dbo.SBUserRelation
(	UserID, UserGroupID	)
values
(	@UserID, @UserGroupID	)
";

			TSDbParameterCollection paramCollection = new TSDbParameterCollection();
			paramCollection.Add( new TSDbParameter("UserID", UserID) );
			paramCollection.Add( new TSDbParameter("UserGroupID", UserGroupID) );

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, false);
			#endregion	
		}
		
		// **********************************************
		/// <summary>
		/// 删除系统用户的分组信息(根据用户)
		/// </summary>
		//UserID
		// **********************************************
		public void DeleteSBUserRelation(DALExecuteArgs args, t_ID UserID)
		{
			#region 直接拼写SQL
			// This removes every group link of the user; followed by InsertSBUserRelation calls,
			// it lets a caller replace the whole set.
			string sql = @"
Delete	dbo.SBUserRelation
where	UserID = @UserID
";

			TSDbParameterCollection paramCollection = new TSDbParameterCollection();
			paramCollection.Add( new TSDbParameter("UserID", UserID) );

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, false);
			#endregion	
		}

		// **********************************************
		/// <summary>
		/// 删除系统用户的分组信息(根据用户组)
		/// </summary>
		//UserGroupID
		// **********************************************
		public void DeleteSBUserRelation4Group(DALExecuteArgs args, t_ID UserGroupID)
		{
			#region 直接拼写SQL
			// This removes every user link of the group, leaving the SBUserGroup row itself in
			// place.
			string sql = @"
Delete	dbo.SBUserRelation
where	UserGroupID = @UserGroupID
";

			TSDbParameterCollection paramCollection = new TSDbParameterCollection();
			paramCollection.Add( new TSDbParameter("UserGroupID", UserGroupID) );

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, false);
			#endregion	
		}
		
		// **********************************************
		/// <summary>
		/// 删除系统用户的分组信息(指定用户组除外)
		/// </summary>
		//UserID
		//UserGroupIDStr
		// **********************************************
		public void DeleteSBUserRelation(DALExecuteArgs args, t_ID UserID, t_nText UserGroupIDStr)
		{
			string sIDs;
			// ToString is called on Value, so Value must not be null here. Entries that are not
			// integers are dropped by SafeIDList before they reach the SQL.
			sIDs = SafeIDList(UserGroupIDStr.Value.ToString());

			#region 直接拼写SQL
			// The listed groups are kept and all others are deleted. Example: UserID 5 and "3,
			// 8,x" give sIDs "3,8", so the SQL is "... where UserID = 5 and UserGroupID not in
			// (3,8)". An empty or unparseable list adds no filter and removes every group of user
			// 5.
			string sql = "Delete dbo.SBUserRelation where UserID = " + UserID.Value + (string.IsNullOrEmpty(sIDs) ? "" : @" and UserGroupID not in (" + sIDs + ")");

			// The parameter collection is null because every value is already in the SQL text.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, null, false);
			#endregion	
		}
		
		// **********************************************
		/// <summary>
		/// 删除系统用户的分组信息。(反过来用，从角色设置能力用户)
		/// </summary>
		//UserIDStr
		//UserGroupID
		// **********************************************
		public void DeleteSBUserRelation(DALExecuteArgs args, t_nText UserIDStr, t_ID UserGroupID)
		{
            string sIDs;
			// This is the mirror of the overload above, with the same null requirement on Value
			// and the same filtering of the ID list.
			sIDs = SafeIDList(UserIDStr.Value.ToString());

			#region 直接拼写SQL
			// Listed users stay in the group and every other member is unlinked. An empty list
			// unlinks all members of the group.
			string sql = "Delete dbo.SBUserRelation where UserGroupID = " + UserGroupID.Value + (string.IsNullOrEmpty(sIDs) ? "" : @" and UserID not in (" + sIDs + ")");

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, null, false);
			#endregion	
		}
		
		// **********************************************
		/// <summary>
		/// 根据IsAdminGroup是否获取数据。
		/// </summary>
		// **********************************************
		public DataTable GetSBUserGroup4IsAdminGroup(DALExecuteArgs args)
		{
            // This returns every group flagged as admin, that is, any nonzero IsAdminGroup rather
            // than only 1.
            string sql = @"
select * from dbo.SBUserGroup
where IsAdminGroup <> 0
";

            return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}

		// **********************************************
		/// <summary>
		/// 获取用户的会话
		/// </summary>
		//LoginName
		// **********************************************
		public DataTable GetSBSession(DALExecuteArgs args, t_nUser LoginName)
		{
			LoginName.IsNullToEmpty();
			
			// Only sessions with a null LogoutTime are returned, so the result is the login's open
			// sessions; an empty table means none are open.
			string sql = "select * from dbo.SBSession where LoginName = '" + QuoteSql(LoginName.Value) + "' and LogoutTime is null";
			
			return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}
	
		// **********************************************
		/// <summary>
		/// 修改SBUser一条记录。
		/// </summary>
		//SessionID
		//UserID
		//UserPassword
		// **********************************************
		public void ChangePassword(DALExecuteArgs args, t_BigID SessionID, t_ID UserID, t_Desc UserPassword)
		{
			// Unlike Update, this sets only UserPassword and leaves ChangedBy and ChangeTime as
			// they were. The value is stored exactly as received.
			TSDbParameterCollection paramCollection = new TSDbParameterCollection();

			paramCollection.Add( new TSDbParameter("SessionID", SessionID) );

			paramCollection.Add( new TSDbParameter("UserID", UserID) );

			paramCollection.Add( new TSDbParameter("UserPassword", UserPassword) );

            string sql = @"
update	dbo.SBUser
set	UserPassword = @UserPassword
where	UserID = @UserID
";
                
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, false);
		}
		
		// **********************************************
		/// <summary>
		/// 删除SBPermission的数据
		/// </summary>
		// UserID
		// **********************************************
		public void DeleteSBPermission( DALExecuteArgs args, t_ID UserID )
		{ 
			// Delete does not remove permission rows, so a full user removal needs this call as
			// well.
			TSDbParameterCollection paramCollection = new TSDbParameterCollection();
			paramCollection.Add( new TSDbParameter("UserID", UserID) );

			string sql = @"
delete	dbo.SBPermission
where	UserID = @UserID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, false);
		}

		// **********************************************
		/// <summary>
		/// 转义SQL字符串常量中的单引号。
		/// </summary>
		// **********************************************
		private static string QuoteSql(object value)
		{
			// A null stays null; the callers then concatenate it as empty text.
			if ( value == null )
				return null;

			// Doubling each quote lets the value sit inside a '...' SQL literal and read back
			// unchanged. Example: O'Neil becomes O''Neil.
			return value.ToString().Replace("'", "''");
		}

		// **********************************************
		/// <summary>
		/// 只保留以逗号分隔的整数ID。
		/// </summary>
		// **********************************************
		private static string SafeIDList(string ids)
		{
			// A null list returns null; callers test it with string.IsNullOrEmpty, so null and
			// empty both mean no filter.
			if ( ids == null )
				return null;

			StringBuilder sb = new StringBuilder();
			// Each comma-separated piece is trimmed and must parse as a whole integer in invariant
			// culture. A leading sign is allowed, but decimals, separators and values beyond the
			// long range fail and are dropped.
			foreach ( string part in ids.Split(',') )
			{
				long id;
				if ( long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id) )
				{
					// A comma is written only between kept items, so dropped entries leave no
					// empty slots such as "1,,2".
					if ( sb.Length > 0 )
						sb.Append(",");
					// Each number is re-emitted in canonical form. Example: " 12, abc,+4,,4.5,007"
					// becomes "12,4,7".
					sb.Append(id.ToString(CultureInfo.InvariantCulture));
				}
			}

			// When nothing parses, the result is an empty string, which the callers treat like
			// null.
			return sb.ToString();
		}
	}
}
