/*
 * Manages per-user department permissions. A user has a permission header record, found by user
 * ID, that holds an all-departments flag, and a list of individual department rows is linked to
 * that header. The insert and delete paths first find or create the header and update its flag.
 * They then either clear the department list, when the flag is 1, or add or remove one department.
 * Reads and checks ask the user data layer first, and admin-group members are treated as having
 * every department. OnGetSPTypeMethod maps numeric operation codes to these public method names
 * for the base class.
 */
namespace ZENROVIO.BLLSBBase {
    
    
    /// <summary>
    ///部门权限表业务类
    /// </summary>
    public class BLLSBPermissionDepartmentData : ZENROVIO.BLLCommon.BLLObjectBase {
        
        /// <summary>
        /// Data access for the permission header, its department rows and the department lookup;
        /// every business method in this class goes through it.
        /// </summary>
        public ZENROVIO.IDALSBBase.IDALSBPermissionDepartmentData mSBPermissionDepartmentData;
        
        /// <summary>
        /// Obtained by raising the business-object lookup event with a fixed ID, unlike the two
        /// data-layer fields, which come from the factory.
        /// </summary>
        public ZENROVIO.IBLLSBBase.IBLLSBUser mSBUser;
        
        /// <summary>
        /// User data layer, used only for the admin-group check that lets
        /// GetPermissionDepartmentData and VerifyDepartmentPermission return early.
        /// </summary>
        public ZENROVIO.IDALSBBase.IDALSBUser mIDALSBUser;
        
        /// <summary>
        ///部门权限表业务类构造函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BLLSBPermissionDepartmentData() {
            // All three collaborators are created once here, so every call on an instance shares
            // the same objects.
            this.mSBPermissionDepartmentData = ((ZENROVIO.IDALSBBase.IDALSBPermissionDepartmentData)(ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBPermissionDepartmentData()));
            this.mSBUser = ((ZENROVIO.IBLLSBBase.IBLLSBUser)(ZENROVIO.BLLCommon.BLLHelper.RaiseGetBLLObjectEvent(1003600)));
            this.mIDALSBUser = ((ZENROVIO.IDALSBBase.IDALSBUser)(ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBUser()));
        }
        
        /// <summary>
        ///获取方法名
        /// </summary>
        /// <param name="iSPType">方法类型</param>
        /// <returns>方法名</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType) {
            string strType = default(string);
            // The base class calls this with a numeric operation code; each known code yields the
            // name of one public method below, and any other code yields an empty name.
            switch (iSPType) {
                case 1021702:
                    strType = "GetPermissionDepartmentData";
                    break;
                case 1021700:
                    strType = "InsertDepartmentRight";
                    break;
                case 1021701:
                    strType = "DeleteDepartmentRight";
                    break;
                case 1021703:
                    strType = "InsertAutoAddDepartmentRight";
                    break;
                case 1021704:
                    strType = "VerifyDepartmentPermission";
                    break;
                default:
                    strType = "";
                    break;
            }
            return strType;
        }
        
        /// <summary>
        ///插入科室权限
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="HasAllDepartmentRight">是否具有全部科室权限</param>
        /// <param name="DepartmentNCodeID">科室代码ID</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertDepartmentRight(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UserID, CYSAREX.DWPUB.BLL.t_Bool HasAllDepartmentRight, CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID) {
            CYSAREX.DWPUB.BLL.t_BigID tmpPermissionDepartmentID = default(CYSAREX.DWPUB.BLL.t_BigID);
            // Looks up the user's header record; the out ID has a value only when one exists,
            // which decides between updating and inserting it.
            this.mSBPermissionDepartmentData.ExistsPermissionDepartment(args, UserID, out tmpPermissionDepartmentID);
            if (tmpPermissionDepartmentID.Value.HasValue) {
                this.mSBPermissionDepartmentData.UpdatePermissionDepartment(args, HasAllDepartmentRight, tmpPermissionDepartmentID);
            }
            else {
                // The insert returns the new header ID, so the department step below always has a
                // header to attach to.
                this.mSBPermissionDepartmentData.InsertPermissionDepartment(args, UserID, HasAllDepartmentRight, out tmpPermissionDepartmentID);
            }
            // A flag of 1 makes the individual list redundant, so it is cleared; a null flag does
            // not equal 1 and falls through to the single-department branch. For example, flag 0
            // with department 25 adds one row for 25 under the header.
            if (((int?)(HasAllDepartmentRight.Value) == 1)) {
                this.mSBPermissionDepartmentData.ClearPermissionDepartmentRight(args, tmpPermissionDepartmentID);
            }
            else if ((DepartmentNCodeID.Value != 0)) {
                this.mSBPermissionDepartmentData.InsertPermissionDepartmentRight(args, tmpPermissionDepartmentID, DepartmentNCodeID);
            }
        }
        
        /// <summary>
        ///删除科室权限
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="HasAllDepartmentRight">是否具有全部科室权限</param>
        /// <param name="DepartmentNCodeID">科室代码ID</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteDepartmentRight(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UserID, CYSAREX.DWPUB.BLL.t_Bool HasAllDepartmentRight, CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID) {
            // Uses the same find-or-create and flag update as InsertDepartmentRight, so removing a
            // department can still create a header record for a user who had none.
            CYSAREX.DWPUB.BLL.t_BigID tmpPermissionDepartmentID = default(CYSAREX.DWPUB.BLL.t_BigID);
            this.mSBPermissionDepartmentData.ExistsPermissionDepartment(args, UserID, out tmpPermissionDepartmentID);
            if (tmpPermissionDepartmentID.Value.HasValue) {
                this.mSBPermissionDepartmentData.UpdatePermissionDepartment(args, HasAllDepartmentRight, tmpPermissionDepartmentID);
            }
            else {
                this.mSBPermissionDepartmentData.InsertPermissionDepartment(args, UserID, HasAllDepartmentRight, out tmpPermissionDepartmentID);
            }
            // Flag 1 clears all department rows; otherwise only the row for the given non-zero
            // department is removed.
            if (((int?)(HasAllDepartmentRight.Value) == 1)) {
                this.mSBPermissionDepartmentData.ClearPermissionDepartmentRight(args, tmpPermissionDepartmentID);
            }
            else if ((DepartmentNCodeID.Value != 0)) {
                this.mSBPermissionDepartmentData.DeletePermissionDepartmentRight(args, tmpPermissionDepartmentID, DepartmentNCodeID);
            }
        }
        
        /// <summary>
        ///获取科室权限数据
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="HasAllDepartmentRight">是否具有全部科室权限</param>
        /// <param name="DepartmentNCodeNameStr">科室代码名称字符</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetPermissionDepartmentData(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UserID, out CYSAREX.DWPUB.BLL.t_Bool HasAllDepartmentRight, out CYSAREX.DWPUB.BLL.t_nDesc DepartmentNCodeNameStr) {
            CYSAREX.DWPUB.BLL.t_BigID tmpPermissionDepartmentID = default(CYSAREX.DWPUB.BLL.t_BigID);
            // Outputs start as all-departments with an empty list, which is what admins and users
            // without a header record get back.
            HasAllDepartmentRight = new CYSAREX.DWPUB.BLL.t_Bool(((byte?)(1)));
            DepartmentNCodeNameStr = new CYSAREX.DWPUB.BLL.t_nDesc("");
            // The user ID is narrowed to int for the admin check; an admin returns at once with
            // the defaults.
            if (this.mIDALSBUser.IsAdminGroup(args, default(CYSAREX.DWPUB.BLL.t_BigID), new CYSAREX.DWPUB.BLL.t_ID(((int?)((int)(UserID.Value.Value)))))) {
                return;
            }
            System.Data.DataTable tmpDT_PermissionDepartment = this.mSBPermissionDepartmentData.GetSBPermissionDepartmentByUserID(args, UserID);
            if ((tmpDT_PermissionDepartment.Rows.Count > 0)) {
                System.Data.DataRow tmpDR_PermissionDepartment = tmpDT_PermissionDepartment.Rows[0];
                // Only the first header row is used; its flag overwrites the default of 1.
                HasAllDepartmentRight.SetValueWithObject(tmpDR_PermissionDepartment["HasAllDepartmentRight"]);
                tmpPermissionDepartmentID = new CYSAREX.DWPUB.BLL.t_BigID(tmpDR_PermissionDepartment["PermissionDepartmentID"]);
                // Builds a comma-separated list of department IDs, so rows 12 and 30 give "12,30".
                // A comma is added only once the string is non-empty, and trailing whitespace is
                // trimmed from each ID.
                foreach (System.Data.DataRow tmpDR_PermissionDepartmentRight in this.mSBPermissionDepartmentData.GetSBPermissionDepartmentRight(args, tmpPermissionDepartmentID).Rows) {
                    if ((DepartmentNCodeNameStr.Value != "")) {
                        DepartmentNCodeNameStr.Value = (DepartmentNCodeNameStr.Value + ",");
                    }
                    DepartmentNCodeNameStr.Value = (DepartmentNCodeNameStr.Value + tmpDR_PermissionDepartmentRight["DepartmentNCodeID"].ToString().TrimEnd(new char[0]));
                }
            }
        }
        
        /// <summary>
        ///验证科室权限
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="DepartmentNCodeID">科室代码ID</param>
        /// <param name="DepartmentNCodeName">科室代码名称</param>
        /// <param name="HasPermission">是否具有权限</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void VerifyDepartmentPermission(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UserID, CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID, out CYSAREX.DWPUB.BLL.t_nDesc DepartmentNCodeName, out CYSAREX.DWPUB.BLL.t_Bool HasPermission) {
            CYSAREX.DWPUB.BLL.t_BigID tmpPermissionDepartmentID = default(CYSAREX.DWPUB.BLL.t_BigID);
            DepartmentNCodeName = default(CYSAREX.DWPUB.BLL.t_nDesc);
            // The department name is looked up before any permission check, so it is filled in
            // whether access is granted or denied; with no matching department it is left at its
            // default.
            System.Data.DataTable tmpDT_Department = this.mSBPermissionDepartmentData.GetDepartment(args, DepartmentNCodeID);
            if ((tmpDT_Department.Rows.Count > 0)) {
                DepartmentNCodeName.SetValueWithObject(tmpDT_Department.Rows[0]["NCodeName"].ToString().TrimEnd(new char[0]));
            }
            // Admins skip all checks and reach the grant at the end.
            if ((this.mIDALSBUser.IsAdminGroup(args, default(CYSAREX.DWPUB.BLL.t_BigID), new CYSAREX.DWPUB.BLL.t_ID(((int?)((int)(UserID.Value.Value))))) == false)) {
                this.mSBPermissionDepartmentData.ExistsPermissionDepartment(args, UserID, out tmpPermissionDepartmentID);
                // A user without a header record is not restricted and also falls through to the
                // grant.
                if (tmpPermissionDepartmentID.Value.HasValue) {
                    System.Data.DataTable tmpDT_PermissionDepartment = this.mSBPermissionDepartmentData.GetSBPermissionDepartmentByID(args, tmpPermissionDepartmentID);
                    if ((tmpDT_PermissionDepartment.Rows.Count > 0)) {
                        System.Data.DataRow tmpDR_PermissionDepartment = tmpDT_PermissionDepartment.Rows[0];
                        // Denial needs both a flag that is null or false and no department row for
                        // this department under the header. For example, flag false with rows for
                        // 12 and 30 denies department 25 but allows 30.
                        if (((tmpDR_PermissionDepartment["HasAllDepartmentRight"] == System.DBNull.Value)
                                    || (System.Convert.ToBoolean(tmpDR_PermissionDepartment["HasAllDepartmentRight"]) == false))
                                    && (this.mSBPermissionDepartmentData.GetSBPermissionDepartmentRight(args, tmpPermissionDepartmentID, DepartmentNCodeID).Rows.Count == 0)) {
                            HasPermission = new CYSAREX.DWPUB.BLL.t_Bool(((byte?)(0)));
                            return;
                        }
                    }
                }
            }
            // Every path that did not deny ends here with permission 1.
            HasPermission = new CYSAREX.DWPUB.BLL.t_Bool(((byte?)(1)));
        }
        
        /// <summary>
        ///插入自动添加科室权限
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="IsAutoAddDepartmentRight">是否自动添加科室权限</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertAutoAddDepartmentRight(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UserID, CYSAREX.DWPUB.BLL.t_Bool IsAutoAddDepartmentRight) {
            // Passes straight to the data layer, with no business rule or admin check applied
            // here.
            this.mSBPermissionDepartmentData.InsertAutoAddDepartmentRight(args, UserID, IsAutoAddDepartmentRight);
        }
    }
}
