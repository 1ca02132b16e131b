/*
 * Provides the business logic for user groups: creating, updating and deleting a group and linking
 * users to it. Insert and Delete check the current user's rights and Update does so inside its
 * delegate: the user row is read by args.LoginName, and the call is refused unless
 * HaveUserManagePermission is nonzero or IsAdminGroup reports that user as a member of the admin
 * group. Insert and Update do their reads first, then pass the permission check, the group write
 * and the user-relation writes to DBHelper.ExecInTrans as one delegate, while Delete calls the
 * data objects directly with args. UserIDStr is a comma-separated list of user IDs, and a group
 * flagged IsAdminGroup must include at least one user whose IsSysDefine is nonzero.
 */
using System;
using ZENROVIO.BLLCommon;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSBBase;
using ZENROVIO.DALFactorySBBase;
using System.Runtime.CompilerServices;

namespace ZENROVIO.BLLSBBase
{
    /// <summary>
    /// 用户组的业务逻辑对象。
    /// </summary>
    public class BLLSBUserGroup : BLLObjectBase
    {
        #region --auto generator codes--

        /// <summary>
        /// 获得 Sec.SBUserGroup 数据对象。
        /// </summary>
        public IDALSBUserGroup mSBUserGroup = null;
        /// <summary>
        /// Data object for user rows and user-to-group relations; it also answers the permission
        /// question asked by every public method.
        /// </summary>
        public IDALSBUser mSBUser = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BLLSBUserGroup()
		{
            // SetDBOpType receives this object before the two data objects are created.
            DataOpeartion.SetDBOpType(this);

            mSBUserGroup = (IDALSBUserGroup)DataOpeartion.CreateSBUserGroup();

            mSBUser = (IDALSBUser)DataOpeartion.CreateSBUser();
		}

        /// <summary>
        /// 根据输入的操作类型，获得BLL类操作存储过程中相应SP的类型
        /// </summary>
        /// <param name="iSPType">操作类型</param>
        /// <returns>返回所需SP类型</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPType;

            // Maps an operation type to the stored-procedure kind, e.g. DBOpeartionTypes.Modify
            // gives "Update"; any other value gives an empty string.
            switch (iSPType) 
            { 
                case (int)DBOpeartionTypes.New: 
                    strSPType = "Insert"; 
                    break; 
                case (int)DBOpeartionTypes.Modify: 
                    strSPType = "Update"; 
                    break; 
                case (int)DBOpeartionTypes.Delete: 
                    strSPType = "Delete"; 
                    break; 
                default: 
                    strSPType = ""; 
                    break; 
            } 

            return strSPType;
        }

        /// <summary>
        /// Creates a group and links the listed users to it; the new group's ID comes back through
        /// UserGroupID only after the transaction delegate has run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, t_BigID SessionID, out t_ID UserGroupID, t_nDesc UserGroup,
            	t_Bool IsAdminGroup, t_nText UserIDStr, t_nDesc Description)
        {
            UserGroupID = new t_ID();
            // An out parameter cannot be used inside an anonymous method, so the delegate writes
            // this local and it is copied to UserGroupID at the end.
            t_ID NewUserGroupID = new t_ID();

            // Turns null Description and UserIDStr into empty values, so the UserIDStr checks
            // inside the delegate can compare against "".
            Description.IsNullToEmpty();
            UserIDStr.IsNullToEmpty();

            //判断用户组是否存在
            DataTable dt5Group = this.mSBUserGroup.GetSBUserGroup(args, SessionID, UserGroup);

            try
            {
                // The name lookup runs before the transaction; any existing row with this name
                // stops the insert before anything is written.
                if (dt5Group.Rows.Count > 0)
                    throw new Exception("输入的用户组已存在，请重新输入。");
            }
            finally
            {
                if (dt5Group != null) dt5Group.Dispose();
            }

            // The current user's row is read here but only inspected and disposed inside the
            // delegate.
            DataTable dt = this.mSBUser.GetSBUserByLoginName(args, SessionID, new t_nUser(args.LoginName));

            DBHelper.ExecInTransDelegate myDelegate =
                delegate(DALExecuteArgs e)
                {
                    //校验当前登录用户的权限
                    try
                    {
                        if (dt.Rows.Count > 0)
                        {
                            // A DBNull or blank value counts as 0, meaning no user-management
                            // permission.
                            int iHaveUserManagePermission =
                                (dt.Rows[0]["HaveUserManagePermission"] != DBNull.Value
                                && dt.Rows[0]["HaveUserManagePermission"].ToString().TrimEnd() != "")
                                ? Convert.ToInt32(dt.Rows[0]["HaveUserManagePermission"])
                                : 0;
                            int iCurrentUserID =
                                (dt.Rows[0]["UserID"] != DBNull.Value
                                && dt.Rows[0]["UserID"].ToString().TrimEnd() != "")
                                ? Convert.ToInt32(dt.Rows[0]["UserID"].ToString().TrimEnd())
                                : 0;
                            bool isAdminGroup = this.mSBUser.IsAdminGroup(e, SessionID, new t_ID(iCurrentUserID));

                            // Permission 0 alone is not enough to refuse; the caller is also
                            // refused only when IsAdminGroup is false for their UserID.
                            if (iHaveUserManagePermission == 0 && !isAdminGroup)
                                throw new Exception("当前登录用户没有用户管理权限且不属于系统管理员组，无权执行添加用户的操作。");
                        }
                        else
                            throw new Exception("当前登录用户没有用户管理权限且不属于系统管理员组，无权执行添加用户的操作。");
                    }
                    finally
                    {
                        if (dt != null) dt.Dispose();
                    }

                    // The group row is written before any relations, because each relation needs
                    // NewUserGroupID.
                    this.mSBUserGroup.Insert(e, SessionID, out NewUserGroupID, UserGroup, IsAdminGroup, Description);

                    if (UserIDStr.Value != null && UserIDStr.Value.ToString() != "")
                    {
                        // For example, "3,,7" splits into "3", "", "7"; the empty entry is skipped
                        // and users 3 and 7 are linked.
                        string[] strUserIDs = UserIDStr.Value.ToString().Split(',');
                        int iIsSysDefine = 0;
                        int iUserID = 0;

                        for (int i = 0; i < strUserIDs.Length; i++)
                        {
                            if (strUserIDs[i] == "")
                                continue;

                            iUserID = Convert.ToInt32(strUserIDs[i]);
                            // Once one listed user has a nonzero IsSysDefine, iIsSysDefine stays
                            // nonzero and later users are linked without being looked up.
                            if (iIsSysDefine == 0)
                            {
                                DataTable dt5User = this.mSBUser.GetSBUserByUserID(e, SessionID, new t_ID(iUserID));

                                try
                                {
                                    if (dt5User.Rows.Count > 0)
                                    {
                                        if (dt5User.Rows[0]["IsSysDefine"] != DBNull.Value
                                            && dt5User.Rows[0]["IsSysDefine"].ToString().TrimEnd() != "")
                                            iIsSysDefine = Convert.ToInt32(dt5User.Rows[0]["IsSysDefine"].ToString().TrimEnd());
                                        else
                                            iIsSysDefine = 0;
                                    }
                                }
                                finally
                                {
                                    if (dt5User != null) dt5User.Dispose();
                                }
                            }

                            this.mSBUser.InsertSBUserRelation(e, new t_ID(iUserID), NewUserGroupID);
                        }

                        // Runs after all relations have been inserted: an admin group whose listed
                        // users all have IsSysDefine 0 or no row raises this error.
                        if (IsAdminGroup.Value != 0 && iIsSysDefine == 0)
                            throw new Exception("系统管理权限组，至少必须包含系统预设用户！");
                    }
                    else
                    {
                        // An admin group with an empty user list is refused, since it cannot
                        // contain a system-defined user.
                        if (IsAdminGroup.Value != 0)
                            throw new Exception("系统管理权限组，至少必须包含系统预设用户！");
                    }
                };

            //执行数据添加
            DBHelper.ExecInTrans(args, myDelegate);

            // NewUserGroupID holds the ID set by mSBUserGroup.Insert inside the delegate.
            UserGroupID.Value = NewUserGroupID.Value;
        }


        /// <summary>
        /// Renames or edits a group and replaces its user links; LockerID is accepted but not read
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_ID UserGroupID, t_nDesc UserGroup,
            	t_Bool IsAdminGroup, t_nText UserIDStr, t_nDesc Description)
        {
            UserIDStr.IsNullToEmpty();
            Description.IsNullToEmpty();

            // Three lookups are made with args before the transaction: the current user, the
            // group's stored row by ID, and any group already using the new name.
            DataTable dt5Current = this.mSBUser.GetSBUserByLoginName(args, SessionID, new t_nUser(args.LoginName));
            DataTable dt5Group = this.mSBUserGroup.GetSBUserGroup(args, SessionID, UserGroupID);
            DataTable dt5Name = this.mSBUserGroup.GetSBUserGroup(args, SessionID, UserGroup);

            DBHelper.ExecInTransDelegate myDelegate =
                delegate(DALExecuteArgs e)
                {
                    //权限验证
                    try
                    {
                        if (dt5Current.Rows.Count > 0)
                        {
                            int iHaveUserManagePermission =
                                (dt5Current.Rows[0]["HaveUserManagePermission"] != DBNull.Value
                                && dt5Current.Rows[0]["HaveUserManagePermission"].ToString().TrimEnd() != "")
                                ? Convert.ToInt32(dt5Current.Rows[0]["HaveUserManagePermission"])
                                : 0;
                            int iCurrentUserID =
                                (dt5Current.Rows[0]["UserID"] != DBNull.Value
                                && dt5Current.Rows[0]["UserID"].ToString().TrimEnd() != "")
                                ? Convert.ToInt32(dt5Current.Rows[0]["UserID"].ToString().TrimEnd())
                                : 0;
                            bool isAdminGroup = this.mSBUser.IsAdminGroup(e, SessionID, new t_ID(iCurrentUserID));

                            if (iHaveUserManagePermission == 0 && !isAdminGroup)
                                throw new Exception("当前登录用户没有用户管理权限且不属于系统管理员组，无权执行添加用户的操作。");
                        }
                        else
                            throw new Exception("当前登录用户没有用户管理权限且不属于系统管理员组，无权执行添加用户的操作。");
                    }
                    finally
                    {
                        if (dt5Current != null) dt5Current.Dispose();
                    }

                    //判断用户组是否存在
                    string strNewUserGroup = UserGroup.Value.ToString();
                    // Stays empty when the group ID has no row, so any new name then goes through
                    // the duplicate-name check.
                    string strOldUserGroup = "";

                    try
                    {
                        if (dt5Group.Rows.Count > 0)
                            strOldUserGroup = dt5Group.Rows[0]["UserGroup"].ToString().TrimEnd();
                    }
                    finally
                    {
                        if (dt5Group != null) dt5Group.Dispose();
                    }

                    // The duplicate-name check only runs when the name changes; e.g. saving group
                    // "A" as "A" skips it, while renaming to "B" fails if "B" already exists.
                    if (strNewUserGroup != strOldUserGroup)
                    {
                        try
                        {
                            if (dt5Name.Rows.Count > 0)
                                throw new Exception("输入的用户组已存在，请重新输入。");
                        }
                        finally
                        {
                            if (dt5Name != null) dt5Name.Dispose();
                        }
                    }

                    //修改用户组的名称、说明
                    this.mSBUserGroup.Update(e, SessionID, UserGroupID, UserGroup, IsAdminGroup, Description);

                    //重新为用户分配用户组
                    int iIsSysDefine = 0;

                    // With a non-empty list, the relations matching UserIDStr and this group are
                    // deleted first, then each listed user is linked again.
                    if (UserIDStr.Value != null && UserIDStr.Value.ToString() != "")
                    {
                        this.mSBUser.DeleteSBUserRelation(args, UserIDStr, UserGroupID);

                        string[] strUserIDs = UserIDStr.Value.ToString().Split(',');
                        int iUserID = 0;
                        for (int i = 0; i < strUserIDs.Length; i++)
                        {
                            if (strUserIDs[i] == "")
                                continue;

                            iUserID = Convert.ToInt32(strUserIDs[i]);
                            // As in Insert, IsSysDefine lookups stop after the first listed user
                            // with a nonzero value.
                            if (iIsSysDefine == 0)
                            {
                                DataTable dt5User = this.mSBUser.GetSBUserByUserID(e, SessionID, new t_ID(iUserID));

                                try
                                {
                                    // This read takes Rows[0] without first checking Rows.Count.
                                    if (dt5User.Rows[0]["IsSysDefine"] != DBNull.Value
                                        && dt5User.Rows[0]["IsSysDefine"].ToString().TrimEnd() != "")
                                        iIsSysDefine = Convert.ToInt32(dt5User.Rows[0]["IsSysDefine"].ToString().TrimEnd());
                                    else
                                        iIsSysDefine = 0;
                                }
                                finally
                                {
                                    if (dt5User != null) dt5User.Dispose();
                                }
                            }

                            // A relation is inserted only when GetSBUserRelation returns no row,
                            // so a user listed twice is linked only once.
                            DataTable dt5Relation = this.mSBUser.GetSBUserRelation(e, SessionID, new t_ID(iUserID), UserGroupID);

                            try
                            {
                                if (dt5Relation.Rows.Count <= 0)
                                    this.mSBUser.InsertSBUserRelation(e, new t_ID(iUserID), UserGroupID);
                            }
                            finally
                            {
                                if (dt5Relation != null) dt5Relation.Dispose();
                            }
                        }

                        // Same admin-group rule as Insert, tested after the relations have been
                        // written.
                        if (IsAdminGroup.Value != 0 && iIsSysDefine == 0)
                            throw new Exception("系统管理权限组，至少必须包含系统预设用户！");
                    }
                    else
                    {
                        // An empty list on an admin group is refused before any relations are
                        // removed.
                        if (IsAdminGroup.Value != 0)
                            throw new Exception("系统管理权限组，至少必须包含系统预设用户！");

                        // For a non-admin group, an empty list removes every user link of the
                        // group.
                        this.mSBUser.DeleteSBUserRelation4Group(e, UserGroupID);
                    }
                };

            //执行数据更新
            DBHelper.ExecInTrans(args, myDelegate);
        }

        /// <summary>
        /// Deletes a group after three checks, all made outside any ExecInTrans call: the group is
        /// not the admin group, it has no users, and the caller has management rights.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_ID UserGroupID)
        {
            // The admin-group test runs first, so an admin group is refused even when it has no
            // users.
            if (mSBUserGroup.IsAdminGroup(args, UserGroupID))
                    throw new Exception("当前用户组为系统管理权限组，不允许删除。");

            //判断当前用户组是否有用户，如果有用户则不允许删除
            DataTable dt = mSBUser.GetSBUserRelation4Group(args, SessionID, UserGroupID);

            try
            {
                // Any relation row for the group blocks deletion, so members have to be moved out
                // first.
                if (dt.Rows.Count > 0)
                    throw new Exception("用户组内有用户，不允许删除。");
            }
            finally
            {
                if (dt != null) dt.Dispose();
            }

            //判断当前登录用户是否具有操作权限
            DataTable dt5User = this.mSBUser.GetSBUserByLoginName(args, SessionID, new t_nUser(args.LoginName));

            // Same permission rule as Insert and Update, but here the check uses args directly
            // rather than a transaction's arguments.
            try
            {
                if (dt5User.Rows.Count > 0)
                {
                    int iHaveUserManagePermission =
                        (dt5User.Rows[0]["HaveUserManagePermission"] != DBNull.Value
                        && dt5User.Rows[0]["HaveUserManagePermission"].ToString().TrimEnd() != "")
                        ? Convert.ToInt32(dt5User.Rows[0]["HaveUserManagePermission"])
                        : 0;
                    int iCurrentUserID =
                        (dt5User.Rows[0]["UserID"] != DBNull.Value
                        && dt5User.Rows[0]["UserID"].ToString().TrimEnd() != "")
                        ? Convert.ToInt32(dt5User.Rows[0]["UserID"].ToString().TrimEnd())
                        : 0;
                    bool isAdminGroup = this.mSBUser.IsAdminGroup(args, SessionID, new t_ID(iCurrentUserID));

                    if (iHaveUserManagePermission == 0 && !isAdminGroup)
                        throw new Exception("当前登录用户没有用户管理权限且不属于系统管理员组，无权执行添加用户的操作。");
                }
                else
                    throw new Exception("当前登录用户没有用户管理权限且不属于系统管理员组，无权执行添加用户的操作。");
            }
            finally
            {
                if (dt5User != null) dt5User.Dispose();
            }

            //删除参数对象
            mSBUserGroup.Delete(args, SessionID, UserGroupID);
        }

        #endregion
    }
}
