/*
 * Provides data access for user groups in dbo.SBUserGroup. Two lookups return whole rows as a
 * DataTable, one by id and one by name, and IsAdminGroup tests the group's admin flag; Insert,
 * Update and Delete maintain the rows. The lookups build their SQL by concatenating the id or the
 * quote-doubled name and run it through DBHelper.ExecuteQueryUnCommitted. The writes bind named
 * parameters and run through DBHelper.ExecuteNonQuery, stamping ChangedBy from args.LoginName and
 * ChangeTime from the server clock. Insert returns the new identity through its out argument, and
 * Delete first clears the group's rows in the permission tables and SBUserRelation.
 */
using System;
using ZENROVIO.IDALSBBase;
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLSBBase
{
    public class DALSBUserGroup : IDALSBUserGroup
    {
        #region 查询用户组
        /// <summary>
        /// 按照UserGroupID查询用户组
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UserGroupID"></param>
        /// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSBUserGroup( DALExecuteArgs args, t_BigID SessionID, t_ID  UserGroupID )
        {
            // IsNullToZero runs before Value is read because Value is formatted straight into the
            // SQL text. The result holds all columns of the matching row, or no rows when no group
            // has this id.
            UserGroupID.IsNullToZero();
            var _SQLText = "select * from dbo.SBUserGroup where UserGroupID = "
                + UserGroupID.Value.ToString()
                ;
            return ( DataTable )DBHelper.ExecuteQueryUnCommitted( args, _SQLText );
        }
        /// <summary>
        /// 按照用户组名称查询用户组
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UserGroup"></param>
        /// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSBUserGroup( DALExecuteArgs args, t_BigID SessionID, t_nDesc  UserGroup )
        {
            // IsNullToEmpty runs first so a null name is read as an empty one. Each single quote
            // in the name is then doubled so the name stays inside the SQL string literal; for
            // example, a'b is sent as where UserGroup = 'a''b'.
            UserGroup.IsNullToEmpty();
            var _SQLText = "select * from dbo.SBUserGroup where UserGroup = '"
                + UserGroup.Value.ToString().Replace( "'", "''" ) + "'"
                ;
            return ( DataTable )DBHelper.ExecuteQueryUnCommitted( args, _SQLText );
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAdminGroup( DALExecuteArgs args, t_ID  UserGroupID )
        {
            // As in the lookup by id, a null id is normalised to zero here. Only a row with a nonzero
            // IsAdminGroup counts, so a missing group also yields false.
            UserGroupID.IsNullToZero();
            var _SQLText = "select UserGroup from dbo.SBUserGroup where UserGroupID = "
                + UserGroupID.Value.ToString()
				+ " and IsAdminGroup <> 0";
            // Any returned row means true; the selected UserGroup column itself is never read.
            if ( ( ( DataTable )DBHelper.ExecuteQueryUnCommitted( args, _SQLText ) ).Rows.Count > 0 )
                return true;
            return false;
        }
        #endregion

        #region 插入记录
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UserGroupID"></param>
        /// <param name="UserGroup"></param>
        /// <param name="IsAdminGroup"></param>
        /// <param name="Description"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert( DALExecuteArgs args, t_BigID SessionID, out t_ID UserGroupID, t_nDesc UserGroup, t_Bool IsAdminGroup, t_nDesc Description )
        {
            string _SQLText;
            TSDbParameterCollection _DbParameters;
            Description.IsNullToEmpty();
            UserGroupID = default( t_ID );
            // scope_identity() returns the identity generated by this insert in the current scope,
            // so identities created by triggers on the table do not end up in @UserGroupID. That
            // parameter is then read back into the out argument. Only Description is normalised to
            // empty; UserGroup and IsAdminGroup are bound as passed.
            _SQLText = @"
insert	dbo.SBUserGroup
(	UserGroup, IsAdminGroup, Description, ChangedBy, ChangeTime )
values(	@UserGroup, @IsAdminGroup ,@Description, @LoginName, getdate() )

set	@UserGroupID = scope_identity()
";
            _DbParameters = new TSDbParameterCollection();
            _DbParameters.Add( new TSDbParameter( "SessionID", SessionID ) );
            _DbParameters.Add( new TSDbParameter( "LoginName", new t_nUser( args.LoginName ) ) );
            _DbParameters.Add( new TSDbParameter( "UserGroupID", UserGroupID, true ) );
            _DbParameters.Add( new TSDbParameter( "UserGroup", UserGroup ) );
            _DbParameters.Add( new TSDbParameter( "IsAdminGroup", IsAdminGroup ) );
            _DbParameters.Add( new TSDbParameter( "Description", Description ) );
            DBHelper.ExecuteNonQuery( args, CommandType.Text, _SQLText, _DbParameters, false );
            UserGroupID.SetValueWithObject( _DbParameters[ "UserGroupID" ].Value );
        }
        #endregion

        #region 修改记录
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UserGroupID"></param>
        /// <param name="UserGroup"></param>
        /// <param name="IsAdminGroup"></param>
        /// <param name="Description"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Update( DALExecuteArgs args, t_BigID SessionID, t_ID UserGroupID, t_nDesc UserGroup, t_Bool IsAdminGroup, t_nDesc Description )
        {
            if ( true )
            {
                String _SQLText;
                Description.IsNullToEmpty();
                TSDbParameterCollection _DbParameters = new TSDbParameterCollection();
                // All editable columns are overwritten, so callers must pass the current values of
                // any fields they do not mean to change. An id that matches no row changes
                // nothing, and this SQL raises no error for it.
                _SQLText = @"
update	dbo.SBUserGroup
set	UserGroup = @UserGroup,
	IsAdminGroup = @IsAdminGroup,
	Description = @Description,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	UserGroupID = @UserGroupID
";
                _DbParameters.Add( new TSDbParameter( "SessionID", SessionID ) );
                _DbParameters.Add( new TSDbParameter( "LoginName", new t_nUser( args.LoginName ) ) );
                _DbParameters.Add( new TSDbParameter( "UserGroupID", UserGroupID ) );
                _DbParameters.Add( new TSDbParameter( "UserGroup", UserGroup ) );
                _DbParameters.Add( new TSDbParameter( "IsAdminGroup", IsAdminGroup ) );
                _DbParameters.Add( new TSDbParameter( "Description", Description ) );
                DBHelper.ExecuteNonQuery( args, CommandType.Text, _SQLText, _DbParameters, false );
            }
        }
        #endregion

        #region 删除记录
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete( DALExecuteArgs args, t_BigID SessionID, t_ID  UserGroupID )
        {
            if ( true )
            {
                // Rows in SBPermission, SBPermissionData, SBPermissionField and SBUserRelation
                // that refer to the group are removed before the group row itself. This way no
                // permission or relation row is left pointing at an id that no longer exists. All
                // five statements run as one batch in a single ExecuteNonQuery call.
                String  _SQLText = @"
-- 删除用户组的授权
delete	dbo.SBPermission
where	UserGroupID = @UserGroupID

delete	dbo.SBPermissionData
where	UserGroupID = @UserGroupID

delete	dbo.SBPermissionField
where	UserGroupID = @UserGroupID

delete	SBUserRelation
where	UserGroupID = @UserGroupID

-- 删除用户组
delete	dbo.SBUserGroup
where	UserGroupID = @UserGroupID

";
                TSDbParameterCollection _DbParameters = new TSDbParameterCollection();
                _DbParameters.Add( new TSDbParameter( "SessionID", SessionID ) );
                _DbParameters.Add( new TSDbParameter( "LoginName", new t_nUser( args.LoginName ) ) );
                _DbParameters.Add( new TSDbParameter( "UserGroupID", UserGroupID ) );
                DBHelper.ExecuteNonQuery( args, CommandType.Text, _SQLText, _DbParameters, false );
            }
        }
        #endregion
    }
}
