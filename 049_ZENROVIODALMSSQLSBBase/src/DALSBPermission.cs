/*
 * Answers permission questions against SQL Server tables and writes permission rows. Each method
 * builds a named parameter collection and an inline T-SQL batch, then runs it through DBHelper.
 * The Verify methods reduce the result to a bool: true only when the returned table is non-null
 * and has at least one row. The class has no fields, so calls share no state and need no order.
 */
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;

using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.IDALSBBase;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSBBase
{
	public class DALSBPermission : IDALSBPermission
	{
		/// <summary>
		/// True when a SBUser row has this LoginName and a non-zero IsForbidLogin. A null
		/// IsForbidLogin makes the comparison unknown, so that row does not count.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
public bool VerifyLoginUser( DALExecuteArgs args, t_nUser LoginName)
		{
			TSDbParameterCollection p = new TSDbParameterCollection();
			string SQL = @"
		select	1
		from	dbo.SBUser
		where	LoginName = @LoginName	and
			IsForbidLogin <> 0
";
			p.Add(new TSDbParameter("LoginName", LoginName));
			
			DataTable t = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
			// A null table and an empty table both give false.
			if(t!=null && t.Rows.Count > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// True when the user is linked through SBUserRelation to a group with non-zero
		/// IsAdminGroup. The inner joins give no rows, and so false, for a user with no group link.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
public bool VerifyLoginGroup( DALExecuteArgs args, t_nUser LoginName)
		{
			TSDbParameterCollection p;
			string SQL;
			DataTable t;
			p = new TSDbParameterCollection();
			p.Add(new TSDbParameter("LoginName", LoginName));
			SQL = @"
		select	1
		from	dbo.SBUser u
			inner join dbo.SBUserRelation r on
				u.UserID = r.UserID
			inner join dbo.SBUserGroup g on
				r.UserGroupID = g.UserGroupID
		where	LoginName = @LoginName	and
			IsAdminGroup <> 0
";
			t = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
			if(t!=null && t.Rows.Count > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The isnull turns a null OperationNotCheck into 0, so only an explicitly non-zero flag
		/// returns true.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
public bool VerifyIfNotCheck( DALExecuteArgs args, t_nDesc ButtonOperationCode)
		{
			TSDbParameterCollection p;
			string SQL;
			DataTable t;
			p = new TSDbParameterCollection();
			p.Add(new TSDbParameter("ButtonOperationCode", ButtonOperationCode));
			SQL = @"
		select	1
		from	dbo.SBOperation n
		where	n.ButtonOperationCode = @ButtonOperationCode 	and
			isnull(n.OperationNotCheck,0) <> 0
";
			t = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
			if(t!=null && t.Rows.Count > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The derived table left-joins users to groups, so a user with no group still appears with
		/// a null UserGroupID. The OR join then matches grants made to the user directly or to any
		/// of the user's groups; a null group matches nothing. Example: a user in group 5, plus a
		/// SBPermission row with UserGroupID 5, PermissionType 1 and the given OperationCode, gives
		/// true. Rows with other PermissionType values never count.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
public bool VerifyUserPermission( DALExecuteArgs args, t_nUser LoginName, t_Status OperationType, t_nDesc ButtonOperationCode)
		{
			TSDbParameterCollection p;
			string SQL;
			DataTable t;
			p = new TSDbParameterCollection();
			p.Add(new TSDbParameter("LoginName", LoginName));
			p.Add(new TSDbParameter("OperationType", OperationType));
			p.Add(new TSDbParameter("ButtonOperationCode", ButtonOperationCode));
			SQL = @"
		select	1
		from	dbo.SBPermission n
			inner join 
			(	select	u.LoginName, u.UserID, g.UserGroupID
				from	dbo.SBUser u
					left outer join dbo.SBUserRelation r on
						u.UserID = r.UserID
					left outer join dbo.SBUserGroup g on
						r.UserGroupID = g.UserGroupID	) r on
				n.UserID = r.UserID	or
				n.UserGroupID = r.UserGroupID
		where	n.PermissionType = 1						and
			r.LoginName = @LoginName					and
			--n.OperationType = @OperationType 			and
			n.OperationCode = @ButtonOperationCode
";
			t = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
			if(t!=null && t.Rows.Count > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the top-level menu rows, those with no parent. Forbidden&lt;&gt;1 also drops
		/// rows where Forbidden is null.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
public DataTable GetMenu( DALExecuteArgs args)
		{
			string SQL = @"select * from dbo.SBMenu where ParentMenuID is null and Forbidden<>1 ";
			
return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL);
		}

		/// <summary>
		/// Returns every column of the matching SBOperation rows: zero rows if the code is unknown.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
public DataTable GetOperationInfo( DALExecuteArgs args, t_nDesc ButtonOperationCode)
		{
			TSDbParameterCollection p;
			string SQL;
			
			p = new TSDbParameterCollection();
			p.Add(new TSDbParameter("ButtonOperationCode", ButtonOperationCode));
			SQL = @"select * from dbo.SBOperation where ButtonOperationCode=@ButtonOperationCode";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
		}

		/// <summary>
		/// Builds the operation list for one OperationType, with each row's permission for a group
		/// or a user. SoftFlag picks which Forbidden2 column must be 0. For example, SoftFlag 1
		/// keeps operations with Forbidden2RENVATOR = 0, and a value outside 0 to 2 matches
		/// nothing, so the result is empty. The two inner joins on SBOperationGroup keep only
		/// operations whose group has a parent group. Every row starts with PermissionType 0 and a
		/// null PermissionID. A non-zero UserGroupID then overlays that group's grants; only when
		/// the group is null or 0 are the UserID's grants used, so the group wins when both are
		/// given. The OperationID primary key rejects duplicate rows.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
public DataTable GetPermission( DALExecuteArgs args, t_ID UserID, t_ID UserGroupID, t_ID OperationType, t_ID SoftFlag)
		{
			TSDbParameterCollection p;
			string SQL;
			p = new TSDbParameterCollection();
			p.Add(new TSDbParameter("UserID", UserID));
			p.Add(new TSDbParameter("UserGroupID", UserGroupID));
			p.Add(new TSDbParameter("OperationType", OperationType));
			p.Add(new TSDbParameter("SoftFlag", SoftFlag));
			SQL = @"
create	table #Temp(	PermissionID		int,
			OperationID		int primary key, 
			OperationGroupCode	varchar(100), 
			ParentOperationGroupCode	varchar(100), 
			OperationBizObjID	int,
			NCodeClassID		int,
			OperationType		tinyint, 
			OperationContent	varchar(100), 
			OperationName		nvarchar(100), 
			Description		nvarchar(100),
			PermissionType		tinyint,
			LogModule		nvarchar(100),
			DisplayModel		int null,
			OperationCode		varchar(100),
            )

create index IX_OperationGroupCode on #Temp (OperationGroupCode)

-- PermissionType： 0-无权限；<>0-所有权限；
--当菜单功能配置表未空是默认显示所有功能
insert	#Temp
(	OperationID, OperationGroupCode, OperationBizObjID, NCodeClassID,
	OperationType, OperationContent, OperationName, Description, PermissionType, 
	DisplayModel,OperationCode,ParentOperationGroupCode )
select	p.OperationID, p.OperationGroupCode, p.OperationBizObjID, p.NCodeClassID,
	p.OperationType, p.OperationContent, p.OperationName, p.Description, 0, 
	p.DisplayModel,p.ButtonOperationCode,g2.ParentOperationGroupCode
from	dbo.SBOperation p
	inner join dbo.SBOperationGroup g1 on
		p.OperationGroupCode = g1.OperationGroupCode
	inner join dbo.SBOperationGroup g2 on
		g1.ParentOperationGroupCode = g2.OperationGroupCode
where OperationType = @OperationType and
    (( @SoftFlag = 0 and p.Forbidden2MT = 0)  or
     ( @SoftFlag = 1 and p.Forbidden2RENVATOR = 0)  or
     ( @SoftFlag = 2 and p.Forbidden2SOLRELIA = 0)) 

if	@UserGroupID is not null	and
	@UserGroupID <> 0
begin
	update	T
	set	PermissionID = d.PermissionID,
		PermissionType = D.PermissionType
	from	#Temp T 
		inner join dbo.SBPermission D on
			isnull( T.OperationBizObjID, 0 ) = isnull( D.OperationBizObjID, 0 )	and
			T.OperationType = D.OperationType					and
			T.OperationCode = D.OperationCode
	where	D.UserGroupID = @UserGroupID
end
else if	@UserID is not null	and
	@UserID <> 0
begin
	update	T
	set	PermissionID = d.PermissionID,
		PermissionType = D.PermissionType
	from	#Temp T 
		inner join dbo.SBPermission D on
			isnull( T.OperationBizObjID, 0 ) = isnull( D.OperationBizObjID, 0 )	and
			T.OperationType = D.OperationType					and
			T.OperationCode = D.OperationCode
	where	D.UserID = @UserID
end

declare	@SQL	nvarchar(2000)

select	*
from	#Temp
order	by OperationGroupCode, OperationType, OperationName
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
		}

		/// <summary>
		/// Grants, changes or removes one permission row on behalf of LoginName.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
public void SetPermission( DALExecuteArgs args, t_nUser LoginName, t_ID UserGroupID, t_ID UserID, t_Desc ButtonOperationCode, t_Bool PermissionType, t_ID OperationBizObjID, t_ID OperationType)
		{
			TSDbParameterCollection p;
			string SQL;
			p = new TSDbParameterCollection();
			p.Add(new TSDbParameter("LoginName", LoginName));
			p.Add(new TSDbParameter("UserGroupID", UserGroupID));
			p.Add(new TSDbParameter("UserID", UserID));
			p.Add(new TSDbParameter("ButtonOperationCode", ButtonOperationCode));
			p.Add(new TSDbParameter("PermissionType", PermissionType));
			p.Add(new TSDbParameter("OperationBizObjID", OperationBizObjID));
			p.Add(new TSDbParameter("OperationType", OperationType));

			// The caller must be in an admin group or have HaveUserManagePermission set. An
			// unknown LoginName leaves both variables null and fails the check. Severity 11 makes
			// the client see an error, and return stops before any change. For matching, a null
			// @UserID compares the column with itself, so it matches any user; the same holds for
			// the group. Example: @UserID null and @UserGroupID 5 matches every row for the code
			// that has group 5. With both null, a delete removes every row for the code, and an
			// update changes them all.
			SQL = @"
			declare	@LoginUserID				t_ID
declare	@LoginUserHaveUserManagePermission	t_Bool

select	@LoginUserID = UserID,
	@LoginUserHaveUserManagePermission = HaveUserManagePermission
from	dbo.SBUser
where	LoginName = @LoginName

if not exists(	select	1
		from	dbo.SBUser u
			inner join dbo.SBUserRelation r on
				u.UserID = r.UserID
			inner join dbo.SBUserGroup g on
				r.UserGroupID = g.UserGroupID
		where	u.UserID = @LoginUserID		and
			g.IsAdminGroup <> 0 )
begin
	if	isnull( @LoginUserHaveUserManagePermission, 0 ) = 0
	begin
		-- 当前登录用户不属于系统管理员组并且没有用户管理权限，无权执行授权功能权限的操作。
		raiserror( 80000, 11, 1, 60175 ) with seterror
		return
	end
end

if	@PermissionType = 0
begin
	delete	dbo.SBPermission
	where	OperationCode = @ButtonOperationCode and
			isnull(UserID,0) = isnull(@UserID,isnull(UserID,0)) and
			isnull(UserGroupID,0) = isnull(@UserGroupID,isnull(UserGroupID,0))
end
else
begin
	if	not exists(
		select 1
		from dbo.SBPermission
		where	OperationCode = @ButtonOperationCode and
				isnull(UserID,0) = isnull(@UserID,isnull(UserID,0)) and
				isnull(UserGroupID,0) = isnull(@UserGroupID,isnull(UserGroupID,0))
	)
	begin
		insert	dbo.SBPermission
		(	UserGroupID, UserID, OperationBizObjID,
			OperationType, OperationContent, PermissionType,OperationCode	)
		values
		(	@UserGroupID, @UserID, @OperationBizObjID,
			@OperationType, '', @PermissionType,@ButtonOperationCode )
	end
	else
	begin
		update dbo.SBPermission
		set OperationType = @OperationType,
			PermissionType = @PermissionType,
            OperationBizObjID=@OperationBizObjID
		where	OperationCode = @ButtonOperationCode and
				isnull(UserID,0) = isnull(@UserID,isnull(UserID,0)) and
				isnull(UserGroupID,0) = isnull(@UserGroupID,isnull(UserGroupID,0))
	end
end
";
			// Runs the batch as plain text with the parameters above; it returns no rows.
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, SQL, p, true);
		}

		/// <summary>
		/// Returns SPType, OptSPKind, PKey and ParentPKey for the given SPType, or an empty table
		/// if there is none.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
public DataTable DALSBPermission_GetSPType( DALExecuteArgs args, t_ID SPType )
		{
			TSDbParameterCollection p;
			string SQL;
			
			p = new TSDbParameterCollection();
			p.Add(new TSDbParameter("SPType", SPType));
			SQL = @"select SPType,OptSPKind,PKey,ParentPKey from dbo.ERP_SPType where SPType = @SPType";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, p);
		}

		#region Constructor
		/// <summary>
		/// Public parameterless constructor; it sets nothing, since the class has no fields.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
public DALSBPermission() {
		}
		#endregion
	}
}
