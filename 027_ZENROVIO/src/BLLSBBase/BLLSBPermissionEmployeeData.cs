/*
 * Provides the business rules for which employees a user may see or change, backed by a master
 * permission record per user and its detail rows of single-employee rights. Both data-access
 * objects are created in the constructor and shared by all methods. InsertEmployeeRight and
 * DeleteEmployeeRight both find or create the master record, store the all-employees flag on it,
 * and then either clear every detail row or add or remove one. GetPermissionEmployeeData and
 * VerifyEmployeePermission grant full rights to admin-group users, and otherwise read the master
 * record and its detail rows. OnGetSPTypeMethod maps SPType codes to the names of the methods that
 * handle them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALSBBase;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLSBBase
{
    public class BLLSBPermissionEmployeeData : BLLObjectBase, IBLLSBPermissionEmployeeData
    {
        #region member
        /// <summary>
        /// Reads and writes both the master permission records and their detail rows; assigned in
        /// the constructor.
        /// </summary>
        public IDALSBPermissionEmployeeData mSBPermissionEmployeeData;
        public IBLLSBUser mSBUser;
        /// <summary>
        /// Used only to ask whether a user belongs to the admin group.
        /// </summary>
        public IDALSBUser mIDALSBUser;
        #endregion

        #region 构造函数
        public BLLSBPermissionEmployeeData()
        {
            InitCommDataObj(this);

            mSBPermissionEmployeeData = (IDALSBPermissionEmployeeData)DALFactorySBBase.DataOpeartion.CreateSBPermissionEmployeeData();
            mIDALSBUser = (IDALSBUser)DALFactorySBBase.DataOpeartion.CreateSBUser();
        }


        /// <summary>
        /// Returns the name of the method in this class that handles the given SPType code; any
        /// other code gives an empty string. UpdatePermissionEmployee maps to InsertEmployeeRight,
        /// and GetSBPermissionEmployeeData maps to GetPermissionEmployeeData.
        /// </summary>
        protected override String OnGetSPTypeMethod(int iSPType)
        {
            string strSPType;
            switch (iSPType)
            {
                case (int)SPType.UpdatePermissionEmployee:
                    strSPType = "InsertEmployeeRight";
                    break;
                case (int)SPType.DeletePermissionEmployee:
                    strSPType = "DeleteEmployeeRight";
                    break;
                case (int)SPType.GetSBPermissionEmployeeData:
                    strSPType = "GetPermissionEmployeeData";
                    break;
                case (int)SPType.InsertAutoAddEmployeeRight:
                    strSPType = "InsertAutoAddEmployeeRight";
                    break;
                case (int)SPType.VerifyPermissionEmployee:
                    strSPType = "VerifyEmployeePermission";
                    break;
                default:
                    strSPType = "";

                    break;
            }
            return strSPType;
        }


        #endregion

        #region IBLLSBPermissionEmployeeData 成员

		/// <summary>
        /// 设置指定用户的权限雇员
        /// </summary>
        /// <param name="args">数据库操作的相关参数</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="HasAllEmployeeRight">是否为全部雇员权限</param>
        /// <param name="EmployeeNCodeID">雇员ID</param>
        public void InsertEmployeeRight(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllEmployeeRight, t_BigID EmployeeNCodeID)
        {
            //取出要操作的权限雇员ID
            t_BigID PermissionEmployeeID;
            // Fills PermissionEmployeeID with the user's master record ID; a null Value means the
            // user has no record yet. After the if/else below, PermissionEmployeeID always names
            // an existing record, because the insert branch outputs the new ID.
            mSBPermissionEmployeeData.ExistsPermissionEmployee(args, UserID, out PermissionEmployeeID);

            //已有记录则更改全部雇员权限设置
            if (PermissionEmployeeID.Value.HasValue)
            {
                mSBPermissionEmployeeData.UpdatePermissionEmployee(args, HasAllEmployeeRight, PermissionEmployeeID);
            }
            else
            {
                //插入主记录
                mSBPermissionEmployeeData.InsertPermissionEmployee(args, UserID, HasAllEmployeeRight, out PermissionEmployeeID);
            }

            // The flag is widened from byte? to int? so it can be compared with 1. With the lifted
            // == operator, a null flag or 0 compares false, so only exactly 1 takes the clear-all
            // branch.
            byte? byHasAllEmployeeRight = HasAllEmployeeRight.Value;
            int? iHasAllEmployeeRight = byHasAllEmployeeRight.HasValue ? (int?)byHasAllEmployeeRight : null;
            int iValue = 1;
            if ((iHasAllEmployeeRight) == iValue)
            {
                //全部权限则清空单个雇员权限 不需要单个处理
                mSBPermissionEmployeeData.ClearPermissionEmployeeRight(args, PermissionEmployeeID);
                // With all-employee rights set, single-employee detail rows are redundant, so they
                // are cleared and EmployeeNCodeID is ignored.
                return;
            }

            // Passing 0 as the employee ID only updates the master record and its flag, without
            // adding a detail row.
            if (EmployeeNCodeID.Value != 0)
            {
                mSBPermissionEmployeeData.InsertPermissionEmployeeRight(args, PermissionEmployeeID, EmployeeNCodeID);
            }
        }

        /// <summary>
        /// 删除指定用户的权限雇员
        /// </summary>
        /// <param name="args">数据库操作的相关参数</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="HasAllEmployeeRight">是否为全部雇员权限</param>
        /// <param name="EmployeeNCodeID">雇员ID</param>
        public void DeleteEmployeeRight(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllEmployeeRight, t_BigID EmployeeNCodeID)
        {
            //取出要操作的权限雇员ID
            t_BigID PermissionEmployeeID;
            // Deleting follows the same path as inserting: it still creates a master record if
            // none exists and applies the supplied flag before touching detail rows.
            mSBPermissionEmployeeData.ExistsPermissionEmployee(args, UserID, out PermissionEmployeeID);

            //已有记录则更改全部雇员权限设置
            if (PermissionEmployeeID.Value.HasValue)
            {
                mSBPermissionEmployeeData.UpdatePermissionEmployee(args, HasAllEmployeeRight, PermissionEmployeeID);
            }
            else
            {
                //插入主记录
                mSBPermissionEmployeeData.InsertPermissionEmployee(args, UserID, HasAllEmployeeRight, out PermissionEmployeeID);
            }

            byte? byHasAllEmployeeRight = HasAllEmployeeRight.Value;
            int? iHasAllEmployeeRight = byHasAllEmployeeRight.HasValue ? (int?)byHasAllEmployeeRight : null;
            int iValue = 1;
            if ((iHasAllEmployeeRight) == iValue)
            {
                //全部权限则清空单个雇员权限 不需要单个处理
                mSBPermissionEmployeeData.ClearPermissionEmployeeRight(args, PermissionEmployeeID);
                return;
            }

            // The single detail row is removed only when the flag is not 1 and an employee ID
            // other than 0 was given.
            if (EmployeeNCodeID.Value != 0)
            {
                //直接删除权限
                mSBPermissionEmployeeData.DeletePermissionEmployeeRight(args, PermissionEmployeeID, EmployeeNCodeID);
            }
        }

		/// <summary>
        /// 设置指定用户的自动添加权限雇员
        /// </summary>
        /// <param name="args">数据库操作的相关参数</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="IsAutoAddEmployeeRight">是否为自动添加权限雇员</param>
        public void InsertAutoAddEmployeeRight(DALExecuteArgs args, t_BigID UserID, t_Bool IsAutoAddEmployeeRight)
        {
            // Passes straight to the data layer with no admin check or master-record lookup.
            mSBPermissionEmployeeData.InsertAutoAddEmployeeRight(args, UserID, IsAutoAddEmployeeRight);
        }

        /// <summary>
        /// 获取指定用户的权限雇员数据
        /// </summary>
        /// <param name="args">数据库操作的相关参数</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="HasAllEmployeeRight">是否为全部雇员权限</param>
        /// <param name="EmployeeNCodeNameStr">以逗号分隔的权限雇员列表</param>
        public void GetPermissionEmployeeData(DALExecuteArgs args, t_BigID UserID, out t_Bool HasAllEmployeeRight,
            out t_nDesc EmployeeNCodeNameStr)
        {
            // Defaults are all-employee rights (1) and an empty list. They are returned unchanged
            // for admin-group users and for users with no master record, so such a user reports
            // full rights.
            HasAllEmployeeRight = new t_Bool((Byte)1);

            EmployeeNCodeNameStr = new t_nDesc("");

            //如果是管理员则为全部雇员权限
            if (mIDALSBUser.IsAdminGroup(args, default(t_BigID), new t_ID((int)UserID.Value.Value)))
            {
                return;
            }

            DataTable dtblUser = (DataTable)mSBPermissionEmployeeData.GetSBPermissionEmployeeByUserID(args, UserID);

            if (dtblUser.Rows.Count <= 0)
            {
                return;
            }

            DataRow drowUser = dtblUser.Rows[0];

            // The flag is overwritten from the first row only; any further rows are ignored.
            HasAllEmployeeRight.SetValueWithObject(drowUser["HasAllEmployeeRight"]);

            t_BigID PermissionEmployeeID = new t_BigID(drowUser["PermissionEmployeeID"]);

            //取出详情
            DataTable dtblUserDetail = (DataTable)mSBPermissionEmployeeData.GetSBPermissionEmployeeRight(args, PermissionEmployeeID);
            // Joins the detail rows into a comma-separated list. For example, rows holding 101 and
            // 205 give "101,205". The separator is added before every item except the first, and
            // TrimEnd strips trailing padding from each ID.
            foreach (DataRow drowUserDetail in dtblUserDetail.Rows)
            {
                if (EmployeeNCodeNameStr.Value != "")
                {
                    EmployeeNCodeNameStr.Value += ",";
                }
                EmployeeNCodeNameStr.Value += drowUserDetail["EmployeeNCodeID"].ToString().TrimEnd();
            }
        }

		/// <summary>
        /// 验证指定用户对指定雇员是否有权限
        /// </summary>
        /// <param name="args">数据库操作的相关参数</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="EmployeeNCodeID">雇员ID</param>
        /// <param name="EmployeeNCodeName">雇员名称</param>
        /// <param name="HasPermission">是否有权限</param>
        public void VerifyEmployeePermission(DALExecuteArgs args, t_BigID UserID, t_BigID EmployeeNCodeID,
           out t_nDesc EmployeeNCodeName, out t_Bool HasPermission)
        {
            // The name is looked up before any permission check, so it is filled even for admins.
            // If the employee is not found, the name stays empty.
            EmployeeNCodeName = new t_nDesc();

            //取出雇员名称
            DataTable dtblEmployee = (DataTable)mSBPermissionEmployeeData.GetEmployee(args, EmployeeNCodeID);
            if (dtblEmployee.Rows.Count > 0)
            {
                EmployeeNCodeName.SetValueWithObject(dtblEmployee.Rows[0]["NCodeName"].ToString().TrimEnd());
            }

            //缺省为有权限
            HasPermission = new t_Bool((Byte)1);

            //如果是管理员则有权限
            if (mIDALSBUser.IsAdminGroup(args, default(t_BigID), new t_ID((int)UserID.Value.Value)) == true)
            {
                return;
            }

            //找到指定用户的权限雇员设置
            t_BigID PermissionEmployeeID;
            mSBPermissionEmployeeData.ExistsPermissionEmployee(args, UserID, out PermissionEmployeeID);

            //如果没有找到指定用户的权限雇员设置 则使用缺省设置
            if (!PermissionEmployeeID.Value.HasValue)
            {
                return;
            }

            DataTable dtblUser = (DataTable)mSBPermissionEmployeeData.GetSBPermissionEmployeeByID(args, PermissionEmployeeID);
            if (dtblUser.Rows.Count <= 0)
            {
                return;
            }

            DataRow drowUser = dtblUser.Rows[0];
            // A DBNull flag counts as false. Otherwise the stored value is converted with
            // Convert.ToBoolean, so any non-zero number gives true.
            bool bHasAllEmployeeRight = drowUser["HasAllEmployeeRight"] != DBNull.Value && Convert.ToBoolean(drowUser["HasAllEmployeeRight"]);

            //如果是全部权限雇员或有该雇员的单个权限则有权限
            if (bHasAllEmployeeRight || ((DataTable)mSBPermissionEmployeeData.GetSBPermissionEmployeeRight(args, PermissionEmployeeID, EmployeeNCodeID)).Rows.Count != 0)
            {
                return;
            }
            //否则没有权限
            HasPermission = new t_Bool((Byte)0);
          
        }

        /// <summary>
        /// Verify User AutoAddEmployee permission
        /// </summary>
        /// <param name="args">数据库操作的相关参数</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="PermissionCustomerID">权限记录ID</param>
        /// <returns>是否自动添加权限雇员</returns>
        public bool VerifyAutoAddEmployeeRight(DALExecuteArgs args, t_ID UserID, out t_BigID PermissionCustomerID)
        {
            // Passes the result and the output record ID straight from the data layer. Unlike the
            // other methods, this one takes UserID as a t_ID.
            return mSBPermissionEmployeeData.VerifyAutoAddEmployeeRight(args, UserID, out PermissionCustomerID);
        }



        #endregion
    }
}
