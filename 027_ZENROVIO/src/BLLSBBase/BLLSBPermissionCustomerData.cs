/*
 * Manages per-user customer data permissions in the business layer. It maps stored-procedure codes
 * to method names and writes customer-right grants and region or customer permission settings
 * through the data-access object. It answers checks for a single customer or region, and keeps a
 * static, process-wide cache of which customer and region IDs each user may query, operate or
 * delete, keyed by int user ID. LoadPermission fills the cache lazily for a user: it clears that
 * user from every cache, then walks the region tree using either the user's groups or the user's
 * own settings. UpdatePermission saves settings and then reloads the affected users. All cache
 * writes run inside LoadPermission's lock on mobjCacheLock, and the check methods read the cache
 * under the same lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSBBase
{
    /// <summary>
    /// 客户数据权限业务逻辑层
    /// </summary>
    public partial class BLLSBPermissionCustomerData : BLLObjectBase, IBLLSBBase.IBLLSBPermissionCustomerData
    {
        /// <summary>
        /// 应用模块是否使用客户数据权限
        /// </summary>
        private static bool mblnAppCustomerDataPermission = false;

        /// <summary>
        /// 是否已读取应用模块客户数据权限设置
        /// </summary>
        private static bool mblnAppCustomerDataPermissionLoaded = false;

        /// <summary>
        /// Data-access object for the permission tables. It is created per instance in the
        /// constructor, while the caches it helps fill are static and shared by all instances.
        /// </summary>
        public IDALSBBase.IDALSBPermissionCustomerData mSBPermissionCustomerData;
        /// <summary>
        /// User business object obtained from a BLLHelper event with a fixed code. In this class it
        /// is used only by VerifyAddCustomerPermDirect, to look a user up by login name.
        /// </summary>
        public IBLLSBBase.IBLLSBUser mSBUser;
        /// <summary>
        /// User data-access object, used here for admin-group checks and for resolving a login name
        /// to a user row.
        /// </summary>
        public IDALSBBase.IDALSBUser mIDALSBUser;

        /// <summary>
        /// 用户可添加客户的区域
        /// </summary>
        private static Dictionary<int, List<long>> mdicOperateRegion = new Dictionary<int, List<long>>();
        /// <summary>
        /// 客户资料查询权限
        /// </summary>
        private static Dictionary<int, List<long>> mdicBaseRightDataQuery = new Dictionary<int, List<long>>();
        /// <summary>
        /// 客户资料操作权限
        /// </summary>
        private static Dictionary<int, List<long>> mdicBaseRightDataOperate = new Dictionary<int, List<long>>();
        /// <summary>
        /// 客户资料删除权限
        /// </summary>
        private static Dictionary<int, List<long>> mdicBaseRightDataDelete = new Dictionary<int, List<long>>();
        /// <summary>
        /// 关联单据查询权限
        /// </summary>
        private static Dictionary<int, List<long>> mdicBillRightDataQuery = new Dictionary<int, List<long>>();
        /// <summary>
        /// 关联单据操作权限
        /// </summary>
        private static Dictionary<int, List<long>> mdicBillRightDataOperate = new Dictionary<int, List<long>>();
        /// <summary>
        /// 关联单据删除权限
        /// </summary>
        private static Dictionary<int, List<long>> mdicBillRightDataDelete = new Dictionary<int, List<long>>();
        /// <summary>
        /// 具有全部客户权限的用户
        /// </summary>
        private static List<int> mlstAllRightUser = new List<int>();
        /// <summary>
        /// 已加载权限的用户
        /// </summary>
        private static List<int> mlstLoadedUser = new List<int>();
        /// <summary>
        /// 权限缓存同步对象
        /// </summary>
        private static readonly object mobjCacheLock = new object();

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLSBPermissionCustomerData()
        {
            // Each instance builds its own data-access objects through the factory. Nothing here
            // touches the static caches, so constructing an instance never loads permissions.
            this.mSBPermissionCustomerData = (IDALSBBase.IDALSBPermissionCustomerData)DALFactorySBBase.DataOpeartion.CreateSBPermissionCustomerData();
            this.mSBUser = (IBLLSBBase.IBLLSBUser)BLLHelper.RaiseGetBLLObjectEvent(1003600);
            this.mIDALSBUser = (IDALSBBase.IDALSBUser)DALFactorySBBase.DataOpeartion.CreateSBUser();
        }

        #region 获取页面使用存储过程

        /// <summary>
        /// 获取页面使用存储过程
        /// </summary>
        /// <param name="iSPType">SPTYPE枚举值</param>
        /// <returns>返回使用的存储过程</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Maps an SPTYPE code to a name. Each of the ten names equals a public method of this
            // class, so the base class can resolve an operation code to the method that serves it.
            string strSPName = "";
            switch (iSPType)
            {
                case 1010705:
                    strSPName = "InsertCustomerRight";
                    break;
                case 1010708:
                    strSPName = "GetPermissionCustomerData";
                    break;
                case 1010704:
                    strSPName = "GetUnPermissionCustomer";
                    break;
                case 1010700:
                    strSPName = "UpdatePermission";
                    break;
                case 1010707:
                    strSPName = "VerifyCostomerPermission";
                    break;
                case 1010701:
                    strSPName = "LoadPermission";
                    break;
                case 1010706:
                    strSPName = "DeleteCustomerRight";
                    break;
                case 1010703:
                    strSPName = "GetHasPermissionCustomerData";
                    break;
                case 1010702:
                    strSPName = "VerifyUserDataPermission";
                    break;
                case 1010709:
                    strSPName = "InsertAutoAddCustomerRight";
                    break;
                // Any code not listed yields an empty string rather than an exception, so callers
                // must treat "" as "no method".
                default:
                    strSPName = "";
                    break;
            }
            return strSPName;
        }
        #endregion

        #region 新增”对客户资料具有添加权限“权限

        /// <summary>
        /// 新增”对客户资料具有添加权限“权限
        /// </summary>
        /// <param name="args">ExecuteArgs对象</param>
        /// <param name="UserID">用户编码ID</param>
        /// <param name="HasAllCustomerRight">对客户设置全部权限</param>
        /// <param name="CustomerNCodeIDStr">客户编码ID数据</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void InsertCustomerRight(DALProfile.DALExecuteArgs args, t_BigID UserID,
           t_Bool HasAllCustomerRight, t_nDesc CustomerNCodeIDStr)
        {
            // Looks up the user's permission header row. ExistsPermissionCustomer reports it only
            // through the out parameter, whose Value stays null when the user has no header yet.
            t_BigID PermissionCustomerID = new t_BigID();
            this.mSBPermissionCustomerData.ExistsPermissionCustomer(args, UserID, out PermissionCustomerID);
            // Upsert of the header: an existing header gets the new all-customer flag, and a
            // missing one is inserted. The out parameter then carries the new header ID, so both
            // branches leave PermissionCustomerID usable below.
            if (PermissionCustomerID.Value != null)
            {
                this.mSBPermissionCustomerData.UpdatePermissionCustomer(args, HasAllCustomerRight, PermissionCustomerID);
            }
            else
            {
                this.mSBPermissionCustomerData.InsertPermissionCustomer(args, UserID, HasAllCustomerRight, out PermissionCustomerID);
            }

            // A flag of 1 means the header alone grants every customer, so the individual right
            // rows are cleared and the customer list is ignored. A null flag compares unequal to 1
            // and falls through to the list handling.
            byte? iHasAllCustomerRight = HasAllCustomerRight.Value;
            if (iHasAllCustomerRight == 1)
            {
                this.mSBPermissionCustomerData.ClearPermissionCustomerRight(args, PermissionCustomerID);
                return;
            }

            // An empty string skips the insert, so calling with no customers only updates or
            // creates the header.
            if (CustomerNCodeIDStr.Value != "")
            {
                this.mSBPermissionCustomerData.InsertPermissionCustomerRight(args, PermissionCustomerID, CustomerNCodeIDStr);
            }
        }
        #endregion

        #region 取消“对客户资料具有添加权限“该权限

        /// <summary>
        /// 取消“对客户资料具有添加权限“该权限
        /// </summary>
        /// <param name="args">ExecuteArgs对象</param>
        /// <param name="UserID">用户编码ID</param>
        /// <param name="HasAllCustomerRight">对客户设置全部权限</param>
        /// <param name="CustomerNCodeIDStr">客户编码ID数据</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void DeleteCustomerRight(DALProfile.DALExecuteArgs args, t_BigID UserID,
            t_Bool HasAllCustomerRight, t_nDesc CustomerNCodeIDStr)
        {
            // Same header upsert as InsertCustomerRight. Even when rights are being withdrawn, a
            // missing header is created so the all-customer flag is still recorded.
            t_BigID PermissionCustomerID = new t_BigID();
            this.mSBPermissionCustomerData.ExistsPermissionCustomer(args, UserID, out PermissionCustomerID);
            if (PermissionCustomerID.Value != null)
            {
                this.mSBPermissionCustomerData.UpdatePermissionCustomer(args, HasAllCustomerRight, PermissionCustomerID);
            }
            else//取消时,数据为空，新增一条
            {
                this.mSBPermissionCustomerData.InsertPermissionCustomer(args, UserID, HasAllCustomerRight, out PermissionCustomerID);
            }

            byte? iHasAllCustomerRight = HasAllCustomerRight.Value;
            if (iHasAllCustomerRight == 1)
            {
                // Setting the all-customer flag while cancelling still clears the individual rows,
                // exactly as the insert path does, because the header flag supersedes them.
                this.mSBPermissionCustomerData.ClearPermissionCustomerRight(args, PermissionCustomerID);
                return;
            }

            // Only the listed customers are removed from the header's right rows; the other rows
            // are left in place.
            if (CustomerNCodeIDStr.Value != "")
            {
                this.mSBPermissionCustomerData.DeletePermissionCustomerRight(args, PermissionCustomerID, CustomerNCodeIDStr);
            }
        }
        #endregion

        #region 获取客户未添加合作伙伴资料

        /// <summary>
        /// 获取客户未添加合作伙伴资料
        /// </summary>
        /// <param name="args">ExecuteArgs对象</param>
        /// <param name="UserID">用户编码ID</param>
        /// <param name="RegionNCodeID">区域编码ID</param>
        /// <param name="CustomerNCodeID">客户编码ID</param>
        /// <param name="MakeBillEmpNCodeID">制单人编码ID</param>
        /// <param name="DisplayUnPermission">显示无权限客户(去除真实)</param>
        /// <param name="CriterialFilter">筛选条件</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void GetUnPermissionCustomer(DALProfile.DALExecuteArgs args, t_BigID UserID,
            t_BigID RegionNCodeID, t_BigID CustomerNCodeID, t_BigID MakeBillEmpNCodeID, t_Bool DisplayUnPermission, t_nDesc CriterialFilter)
        {
            // Builds the customer table returned through args.SelectResult, adding a LoginName
            // column that lists the users linked to each customer.
            DataTable dt;
            string strCustomerIDs;

            // IsNullToZero turns a missing UserID into 0. Per the inline comment, 0 is the super
            // administrator, for whom the region filter is reset to 0 before querying.
            UserID.IsNullToZero();
            if (UserID.Value == 0) //当UserID为0时默认为超级管理员
            {
                RegionNCodeID.Value = 0;
            }

            dt = this.mSBPermissionCustomerData.GetUnPermissionCustomer(args, UserID, RegionNCodeID, CustomerNCodeID, MakeBillEmpNCodeID, DisplayUnPermission);
            // The column is added before filling, so rows with no matching users keep DBNull in
            // LoginName.
            dt.Columns.Add("LoginName", typeof(string));

            // Joins every row's customer ID into one comma list for a single follow-up query. For
            // example, rows 5 and 9 give "5,9".
            strCustomerIDs = "";
            foreach (DataRow row in dt.Rows)
            {
                if (strCustomerIDs != "")
                {
                    strCustomerIDs = strCustomerIDs + ",";
                }
                strCustomerIDs = strCustomerIDs + row["CustomerNCodeID"].ToString();
            }

            // An empty result skips the user lookup entirely and returns the table with an empty
            // LoginName column.
            if (strCustomerIDs != "")
            {
                // Maps a customer ID to its comma-joined, right-trimmed login names. For example,
                // rows (5,"u1  ") and (5,"u2") give 5 → "u1,u2".
                Dictionary<long, string> dic = new Dictionary<long, string>();
                foreach (DataRow row in this.mSBPermissionCustomerData.GetUserInfoByCustomerID(args, new t_nDesc(strCustomerIDs)).Rows)
                {
                    Int64 tmpCustomerID;
                    string strLoginName;

                    tmpCustomerID = Convert.ToInt64(row["CustomerNCodeID"]);
                    if (dic.ContainsKey(tmpCustomerID))
                    {
                        strLoginName = dic[tmpCustomerID];
                        // The IsNullOrEmpty test keeps the first name from getting a leading
                        // comma. If the stored name is empty, the next one is appended with no
                        // separator.
                        if (!string.IsNullOrEmpty(strLoginName))
                        {
                            strLoginName = strLoginName + ",";
                        }
                        strLoginName = strLoginName + row["LoginName"].ToString().TrimEnd();
                        dic[tmpCustomerID] = strLoginName;
                    }
                    else
                    {
                        dic.Add(tmpCustomerID, row["LoginName"].ToString().TrimEnd());
                    }
                }

                // Second pass over the original rows copies each customer's joined names into the
                // added column; customers absent from the dictionary keep DBNull.
                foreach (DataRow row in dt.Rows)
                {
                    Int64 tmpCustomerID;
                    tmpCustomerID = Convert.ToInt64(row["CustomerNCodeID"]);
                    if (dic.ContainsKey(tmpCustomerID))
                    {
                        row["LoginName"] = dic[tmpCustomerID];
                    }
                }
            }

            // The table is handed back through args rather than a return value, which is how the
            // data layer delivers select results.
            args.SelectResult = dt;
        }
        #endregion

        #region 验证客户权限

        /// <summary>
        /// 验证客户权限
        /// </summary>
        /// <param name="args">ExecuteArgs对象</param>
        /// <param name="UserID">用户编码ID</param>
        /// <param name="CustomerNCodeID">客户编码ID</param>
        /// <param name="CustomerNCodeName">客户名称</param>
        /// <param name="HasPermission">是否有权限</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void VerifyCostomerPermission(DALProfile.DALExecuteArgs args, t_BigID UserID,
             t_BigID CustomerNCodeID, out t_nDesc CustomerNCodeName, out t_Bool HasPermission)
        {
            // The customer name is looked up before any permission check, so callers get it for
            // messages whatever the outcome. It stays empty when the customer is not found.
            CustomerNCodeName = new t_nDesc();
            DataTable dt = this.mSBPermissionCustomerData.GetCustomer(args, CustomerNCodeID);
            if (dt.Rows.Count > 0)
            {
                CustomerNCodeName.SetValueWithObject(dt.Rows[0]["NCodeName"].ToString().TrimEnd());
            }

            // The result starts as granted; membership in the admin group returns with that value.
            // UserID must carry a value, and it is narrowed to int for this check.
            HasPermission = new t_Bool((byte)1);
            if (this.mIDALSBUser.IsAdminGroup(args, new t_BigID(), new t_ID((int)UserID.Value.Value)) == true)
            {
                return;
            }

            // With no header row the user stays granted. With a header, access needs either a true
            // HasAllCustomerRight or a right row for this exact customer; a DBNull flag counts as
            // false. For example, flag false and no row for customer 40 gives HasPermission 0.
            DataTable dtHasPermission = this.mSBPermissionCustomerData.GetSBPermissionCustomerByID(args, UserID);
            if (dtHasPermission.Rows.Count > 0)
            {
                DataRow dr = dtHasPermission.Rows[0];
                t_BigID PermissionCustomerID = new t_BigID(dr["PermissionCustomerID"]);
                if (!((dr["HasAllCustomerRight"] != DBNull.Value && Convert.ToBoolean(dr["HasAllCustomerRight"]) == true)
                    || this.mSBPermissionCustomerData.GetSBPermissionCustomerRight(args, PermissionCustomerID, CustomerNCodeID).Rows.Count != 0))
                {
                    HasPermission = new t_Bool((byte)0);
                }
            }
        }

        #endregion

        #region 获取对客户设置权限数据

        /// <summary>
        /// 获取对客户设置权限数据
        /// </summary>
        /// <param name="args">ExecuteArgs对象</param>
        /// <param name="UserID">用户编码ID</param>
        /// <param name="HasAllCustomerRight">对客户设置全部权限</param>
        /// <param name="CustomerNCodeNameStr">有权限的客户编码ID</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void GetPermissionCustomerData(DALProfile.DALExecuteArgs args, t_BigID UserID, out t_Bool HasAllCustomerRight, out t_nDesc CustomerNCodeNameStr)
        {
            // Both outputs are preset to "all rights" and "no list". Admin-group users and users
            // without a header row get exactly these defaults.
            DataTable dt;
            DataRow dr;

            HasAllCustomerRight = new t_Bool((byte)1);
            CustomerNCodeNameStr = new t_nDesc("");

            if (this.mIDALSBUser.IsAdminGroup(args, new t_BigID(), new t_ID((int)UserID.Value.Value)) == true)
            {
                return;
            }

            dt = this.mSBPermissionCustomerData.GetSBPermissionCustomerByUserID(args, UserID);
            if (dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
                // The stored flag replaces the default, then the header's right rows are joined as
                // comma-separated, right-trimmed customer IDs. For example, rows 12 and 40 give
                // "12,40".
                HasAllCustomerRight.SetValueWithObject(dr["HasAllCustomerRight"]);
                foreach (DataRow drNCodeItem in this.mSBPermissionCustomerData.GetSBPermissionCustomerRight(args, new t_BigID(dr["PermissionCustomerID"])).Rows)
                {
                    if (CustomerNCodeNameStr.Value != "")
                    {
                        CustomerNCodeNameStr.Value = CustomerNCodeNameStr.Value + ",";
                    }
                    CustomerNCodeNameStr.Value = CustomerNCodeNameStr.Value + drNCodeItem["CustomerNCodeID"].ToString().TrimEnd();
                }
            }
        }

        #endregion

        #region 验证用户数据权限

        /// <summary>
        /// 验证用户数据权限
        /// </summary>
        /// <param name="args">ExecuteArgs对象</param>
        /// <param name="UserID">用户编码ID</param>
        /// <param name="CustomerNCodeID">客户编码ID</param>
        /// <param name="PermissionType">权限类型</param>
        /// <param name="HasPermission">是否有权限</param>
        /// <param name="CustomerNCodeName">客户名称</param>
        /// <param name="ErrorMessage">错误描述</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void VerifyUserDataPermission(DALProfile.DALExecuteArgs args, t_ID UserID, t_BigID CustomerNCodeID,
            t_Status PermissionType, out t_Bool HasPermission, out t_nDesc CustomerNCodeName, out t_nDesc ErrorMessage)
        {
            // Widens the int user ID to long and reuses VerifyCostomerPermission for both the
            // customer name and the result. ErrorMessage stays empty unless access is denied.
            ErrorMessage = new t_nDesc("");
            VerifyCostomerPermission(args, new t_BigID((long?)UserID.Value), CustomerNCodeID, out CustomerNCodeName, out HasPermission);

            if (HasPermission.Value == 0)
            {
                // The message says the user may not operate on customer [name] or its related
                // bills; it is filled only for a denial.
                ErrorMessage.Value = "本用户没有对客户[" + CustomerNCodeName.Value.ToString().TrimEnd() + "]及关联单据进行操作的权限！";
            }
        }

        /// <summary>
        /// 直接检验 对指定的客户的数据是否有指定的操作权限
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LoginName">用户名</param>
        /// <param name="CustomerNCodeID">客户ID</param>
        /// <param name="PermissionType">操作类型</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void VerifyPermissionDirect(DALProfile.DALExecuteArgs args, t_nUser LoginName, t_BigID CustomerNCodeID, t_Status PermissionType)        
        {
            // Unlike VerifyUserDataPermission, this resolves the user from a login name and
            // reports denial by throwing instead of through out parameters.
            DataRow drPCD;
            t_ID UserID;

            string strCustomerName = "";
            bool bHasPermission;
            DataTable dt;

            // An unknown login name returns silently, and so does a user row flagged IsAdminGroup.
            // Both mean no exception and therefore allowed.
            dt = this.mIDALSBUser.GetUserFew(args, LoginName);
            if (dt.Rows.Count == 0)
            {
                return;
            }

            drPCD = dt.Rows[0];
            if (drPCD["IsAdminGroup"] != DBNull.Value && Convert.ToBoolean(drPCD["IsAdminGroup"]) == true)
            {
                return;
            }

            UserID = new t_ID(drPCD["UserID"]);
            // The rule then matches VerifyCostomerPermission: no header means allowed, and a
            // header needs either the all-customer flag or a right row for this customer.
            bHasPermission = true;

            DataTable dtHasPermission = this.mSBPermissionCustomerData.GetSBPermissionCustomerByID(args, new t_BigID((long?)UserID.Value));
            if (dtHasPermission.Rows.Count > 0)
            {
                drPCD = dtHasPermission.Rows[0];

                bool bHasAllCustomerRight = drPCD["HasAllCustomerRight"] != DBNull.Value && Convert.ToBoolean(drPCD["HasAllCustomerRight"]) == true;

                if (!bHasAllCustomerRight)// 如果没有全部客户权限
                {
                    t_BigID tmpPermissionCustomerID = new t_BigID(drPCD["PermissionCustomerID"]);

                    if (this.mSBPermissionCustomerData.
                        GetSBPermissionCustomerRight(args, tmpPermissionCustomerID, CustomerNCodeID).Rows.Count == 0)
                    {
                        bHasPermission = false;
                    }
                }
            }

            // The customer is looked up only on denial, to name it in the exception text. An
            // unknown customer yields an empty name inside the brackets.
            if (!bHasPermission)
            {
                dt = this.mSBPermissionCustomerData.GetCustomer(args, CustomerNCodeID);
                if (dt.Rows.Count > 0)
                {
                    strCustomerName = dt.Rows[0]["NCodeName"].ToString().TrimEnd();
                }
                throw new Exception("本用户没有对客户[" + strCustomerName + "]及关联单据进行操作的权限！");
            }
        }

        #endregion

        #region 新增客户时自动给客户权限

        /// <summary>
        /// 新增客户时自动给客户权限
        /// </summary>
        /// <param name="args">ExecuteArgs对象</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="IsAutoAddCustomerRight">新增客户时自动给客户权限</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void InsertAutoAddCustomerRight(DALProfile.DALExecuteArgs args, t_BigID UserID, t_Bool IsAutoAddCustomerRight)
        {
            // Pass-through to the data layer. No cache is touched, so the change is not reflected
            // in cached rights until the user's permissions are reloaded.
            this.mSBPermissionCustomerData.InsertAutoAddCustomerRight(args, UserID, IsAutoAddCustomerRight);
        }

        /// <summary>
        /// 验证自动添加客户权限
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UserID"></param>
        /// <param name="PermissionCustomerID"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool VerifyAutoAddCustomerRight(DALProfile.DALExecuteArgs args, t_ID UserID, out t_BigID PermissionCustomerID)
        {
            // Pass-through that returns the data layer's answer together with the header ID it
            // finds.
            return this.mSBPermissionCustomerData.VerifyAutoAddCustomerRight(args, UserID, out PermissionCustomerID);
        }

        #endregion
        #region 修改用户时,更改客户资料权限

        /// <summary>
        /// 修改用户时,更改客户资料权限
        /// </summary>
        /// <param name="args">ExecuteArgs对象</param>
        /// <param name="UserID">用户编码ID</param>
        /// <param name="UserGroupID">用户组编码ID</param>
        /// <param name="DTRegionPermisson">区域权限数据</param>
        /// <param name="DTCustomerPermission">客户权限数据</param>
        /// <param name="DTUserConfig">用户权限设置</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void UpdatePermission(DALProfile.DALExecuteArgs args, t_ID UserID, t_ID UserGroupID,
            t_Table DTRegionPermisson, t_Table DTCustomerPermission, t_Table DTUserConfig)
        {
            // These holders are created once and refilled for each row in the loops below, so
            // every field must be set per row or it carries over from the previous row.
            t_Status PermissionFlag = new t_Status();
            t_Bool IsRightByParent = new t_Bool();
            t_Bool PermissionWholeRight = new t_Bool();
            t_Bool BaseRightDataQuery = new t_Bool();
            t_Bool BaseRightDataOperate = new t_Bool();
            t_Bool BaseRightDataDelete = new t_Bool();
            t_Bool BillRightDataQuery = new t_Bool();
            t_Bool BillRightDataOperate = new t_Bool();
            t_Bool BillRightDataDelete = new t_Bool();
            t_BigID PermissionObjectDataID = new t_BigID();
            t_Bool IsTopRegionNCode = new t_Bool();
            t_Status ObjectType = new t_Status();

            //0:用户 1:用户组
            if (UserID.Value > 0)
            {
                ObjectType.Value = (byte)0;
            }
            if (UserGroupID.Value > 0)
            {
                ObjectType.Value = (byte)1;
            }

            // All three tables are written inside one delegate that uses the args e handed in by
            // ExecInTrans, so every write goes through the same execution context.
            DALProfile.DBHelper.ExecInTransDelegate ExecDlg = delegate(DALProfile.DALExecuteArgs e)
                {
                    //区域权限
                    foreach (DataRow dr in DTRegionPermisson.Value.Rows)
                    {
                        // Region rows are written with PermissionFlag 0. Their whole-right,
                        // by-parent and top-region flags come from the row.
                        PermissionFlag.Value = (byte)0;
                        IsRightByParent.SetValueWithObject(dr["IsRightByParent"]);
                        PermissionWholeRight.SetValueWithObject(dr["PermissionWholeRight"]);
                        BaseRightDataQuery.SetValueWithObject(dr["BaseRightDataQuery"]);
                        BaseRightDataOperate.SetValueWithObject(dr["BaseRightDataOperate"]);
                        BaseRightDataDelete.SetValueWithObject(dr["BaseRightDataDelete"]);
                        BillRightDataQuery.SetValueWithObject(dr["BillRightDataQuery"]);
                        BillRightDataOperate.SetValueWithObject(dr["BillRightDataOperate"]);
                        BillRightDataDelete.SetValueWithObject(dr["BillRightDataDelete"]);
                        PermissionObjectDataID.SetValueWithObject(dr["PermissionObjectDataID"]);
                        IsTopRegionNCode.SetValueWithObject(dr["IsTopRegionNCode"]);

                        // Each region's existing setting for this user or group is deleted before
                        // the new one is written, using a fixed status of 0. Customer rows below
                        // get no such delete.
                        this.mSBPermissionCustomerData.Delete(e, UserID, UserGroupID, ObjectType,
                            new t_Status((byte)0), PermissionObjectDataID);
                        this.mSBPermissionCustomerData.UpdatePermission(e, UserID, UserGroupID, PermissionFlag, PermissionWholeRight,
                            BaseRightDataQuery, BaseRightDataOperate, BaseRightDataDelete, BillRightDataQuery,
                            BillRightDataOperate, BillRightDataDelete, PermissionObjectDataID, IsRightByParent, IsTopRegionNCode);
                    }

                    //客户权限
                    foreach (DataRow dr in DTCustomerPermission.Value.Rows)
                    {
                        // Customer rows use PermissionFlag 1. Whole-right and by-parent are passed
                        // as empty values and top-region is fixed at 0, because those flags apply
                        // only to regions.
                        PermissionFlag.Value = (byte)1;
                        BaseRightDataQuery.SetValueWithObject(dr["BaseRightDataQuery"]);
                        BaseRightDataOperate.SetValueWithObject(dr["BaseRightDataOperate"]);
                        BaseRightDataDelete.SetValueWithObject(dr["BaseRightDataDelete"]);
                        BillRightDataQuery.SetValueWithObject(dr["BillRightDataQuery"]);
                        BillRightDataOperate.SetValueWithObject(dr["BillRightDataOperate"]);
                        BillRightDataDelete.SetValueWithObject(dr["BillRightDataDelete"]);
                        PermissionObjectDataID.SetValueWithObject(dr["PermissionObjectDataID"]);

                        this.mSBPermissionCustomerData.UpdatePermission(e, UserID, UserGroupID, PermissionFlag, new t_Bool(),
                            BaseRightDataQuery, BaseRightDataOperate, BaseRightDataDelete, BillRightDataQuery,
                            BillRightDataOperate, BillRightDataDelete, PermissionObjectDataID, new t_Bool(), new t_Bool((byte)0));
                    }

                    //用户权限设置
                    foreach (DataRow dr in DTUserConfig.Value.Rows)
                    {
                        // A DBNull IsNotRightByGroup is stored as 0. The user ID comes from the
                        // row itself, not from the UserID parameter, so one call can update
                        // several users' settings.
                        int intNotRightByGroup = dr["IsNotRightByGroup"] == DBNull.Value ? 0 : Convert.ToByte(dr["IsNotRightByGroup"]);
                        this.mSBPermissionCustomerData.UpdateSBPermissionUserConfig(e, new t_ID(dr["UserID"]), new t_Bool((object)intNotRightByGroup));
                    }
                };

            // The cache is refreshed only after ExecInTrans returns. If it throws, the reloads
            // below never run and cached rights stay as they were.
            DALProfile.DBHelper.ExecInTrans(args, ExecDlg);

            // Because the cache is keyed by user, saving a user reloads that user, and saving a
            // group reloads each member returned by GetUserByGroupID.
            if (UserID.Value > 0)
            {
                this.LoadPermission(args, UserID);
                return;
            }

            if (UserGroupID.Value > 0)
            {
                foreach (DataRow drTmp in this.mSBPermissionCustomerData.GetUserByGroupID(args, UserGroupID).Rows)
                {
                    this.LoadPermission(args, new t_ID(drTmp["UserID"]));
                }
            }
        }

        #endregion

        #region 验证是否添加客户权限

        /// <summary>
        /// 验证是否添加客户权限
        /// </summary>
        /// <param name="args">数据库连接的ExecuteArgs对象</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="RegionNCodeID">区域编码ID</param>
        /// <param name="HasPermission">权限结果</param>
        /// <param name="RegionNCodeName">区域名称</param>
        /// <param name="ErrorMessage">错误信息</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void VerifyAddCustomerPermission(DALProfile.DALExecuteArgs args, t_ID UserID, t_BigID RegionNCodeID, out t_Bool HasPermission, out t_nDesc RegionNCodeName, out t_nDesc ErrorMessage)
        {
            // Defaults to granted, and when the application-level customer data permission is off
            // the method returns at once with that result.
            ErrorMessage = new t_nDesc("");
            HasPermission = new t_Bool((byte)1);
            RegionNCodeName = new t_nDesc();
            DataTable dt;

            if (!VerifyAppCustomerDataPermission(args))
            {
                return;
            }

            // The loaded check and the load share one lock hold, so two threads cannot both load
            // the same user. The nested lock inside LoadPermission is fine because Monitor locks
            // are re-entrant for the same thread.
            lock (mobjCacheLock)
            {
                if (!mlstLoadedUser.Contains(UserID.Value.Value))
                {
                    LoadPermission(args, UserID);
                }
            }

            // After loading, the result flips to denied and must be earned below. The region name
            // is fetched only for the error text.
            HasPermission = new t_Bool((byte)0);
            dt = this.mSBPermissionCustomerData.GetRegion(args, RegionNCodeID);
            if (dt.Rows.Count > 0)
            {
                RegionNCodeName.SetValueWithObject(dt.Rows[0]["NCodeName"].ToString().TrimEnd());
            }

            // Granted if the user has all rights or the region is in the user's operate-region
            // list. For example, with mdicOperateRegion[7] = {101, 102}, user 7 may add customers
            // in region 102 but not in 100. That list holds only leaf region IDs.
            lock (mobjCacheLock)
            {
                if (mlstAllRightUser.Contains(UserID.Value.Value))
                {
                    HasPermission = new t_Bool((byte)1);
                }
                else if (mdicOperateRegion.ContainsKey(UserID.Value.Value)
                    && mdicOperateRegion[UserID.Value.Value].Contains(RegionNCodeID.Value.Value))
                {
                    HasPermission = new t_Bool((byte)1);
                }
            }

            if (HasPermission.Value == 0)
            {
                // The message says the user may not add customers under region [name].
                ErrorMessage.Value = "本用户没有在区域[" + RegionNCodeName.Value.ToString().TrimEnd() + "]下进行添加客户的权限！";
            }
        }
        #endregion

        #region 获取客户权限数据

        /// <summary>
        /// 获取客户权限数据
        /// </summary>
        /// <param name="args">数据库连接的ExecuteArgs对象</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="PermissionType">权限类型</param>
        /// <param name="PermissionDataStr">有权限的客户编码ID</param>
        /// <param name="IsAllRight">是否具有全部权限</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void GetHasPermissionCustomerData(DALProfile.DALExecuteArgs args, t_ID UserID, t_Status PermissionType, out t_nDesc PermissionDataStr, out t_Bool IsAllRight)
        {
            int intUserID;
            Dictionary<int, List<long>> dicPermission;

            // The cache is loaded lazily on the first request for a user, with the same lock-held
            // check as VerifyAddCustomerPermission.
            lock (mobjCacheLock)
            {
                if (!mlstLoadedUser.Contains(UserID.Value.Value))
                {
                    LoadPermission(args, UserID);
                }
            }

            // Users in the all-right list get IsAllRight 1 and an empty ID string, and return
            // before the type switch.
            IsAllRight = new t_Bool((byte)0);
            intUserID = UserID.Value.Value;
            PermissionDataStr = new t_nDesc("");

            lock (mobjCacheLock)
            {
                if (mlstAllRightUser.Contains(intUserID))
                {
                    IsAllRight.Value = (byte)1;
                    return;
                }
            }

            // PermissionType 0 to 5 selects one of the six caches: base data query, operate,
            // delete, then bill query, operate, delete. Any other value returns with an empty
            // string rather than "0".
            switch (PermissionType.Value)
            {
                case 0: //客户资料查询
                    dicPermission = mdicBaseRightDataQuery;
                    break;
                case 1: //客户资料操作
                    dicPermission = mdicBaseRightDataOperate;
                    break;
                case 2: //客户资料删除
                    dicPermission = mdicBaseRightDataDelete;
                    break;
                case 3: //关联单据查询
                    dicPermission = mdicBillRightDataQuery;
                    break;
                case 4: //关联单据操作
                    dicPermission = mdicBillRightDataOperate;
                    break;
                case 5: //关联单据删除
                    dicPermission = mdicBillRightDataDelete;
                    break;
                default:
                    return;
            }

            // Joins the user's cached IDs in list order. For example, {3, 8} gives "3,8". A user
            // with no key or an empty list leaves the string empty.
            lock (mobjCacheLock)
            {
                if (dicPermission.ContainsKey(intUserID))
                {
                    foreach (long i in dicPermission[intUserID])
                    {
                        if (PermissionDataStr.Value.ToString() != "")
                        {
                            PermissionDataStr.Value = PermissionDataStr.Value + ",";
                        }
                        PermissionDataStr.Value = PermissionDataStr.Value + i.ToString();
                    }
                }
            }

            // An empty result is replaced by "0", so callers that were not all-right always
            // receive a non-empty ID list.
            if (PermissionDataStr.Value == "")
            {
                PermissionDataStr.Value = "0";
            }
        }

        #endregion
        #region 加载用户权限数据到业务缓存

        /// <summary>
        /// 加载用户权限数据到业务缓存
        /// </summary>
        /// <param name="args">DALExecuteArgs对象</param>
        /// <param name="UserID">用户编码ID</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void LoadPermission(DALProfile.DALExecuteArgs args, t_ID UserID)
        {
            // Rebuilds one user's cache. The user is first removed from every cache, because
            // SetPermissionList only adds or removes IDs it is given, so rights revoked since the
            // last load would otherwise linger.
            int? intUserID = UserID.Value;
            lock (mobjCacheLock)
            {
                // The casts require UserID to carry a value.
                if (mdicBaseRightDataQuery.ContainsKey((int)intUserID))
                {
                    mdicBaseRightDataQuery.Remove((int)intUserID);
                }
                if (mdicBaseRightDataOperate.ContainsKey((int)intUserID))
                {
                    mdicBaseRightDataOperate.Remove((int)intUserID);
                }
                if (mdicBaseRightDataDelete.ContainsKey((int)intUserID))
                {
                    mdicBaseRightDataDelete.Remove((int)intUserID);
                }
                if (mdicBillRightDataQuery.ContainsKey((int)intUserID))
                {
                    mdicBillRightDataQuery.Remove((int)intUserID);
                }
                if (mdicBillRightDataOperate.ContainsKey((int)intUserID))
                {
                    mdicBillRightDataOperate.Remove((int)intUserID);
                }
                if (mdicBillRightDataDelete.ContainsKey((int)intUserID))
                {
                    mdicBillRightDataDelete.Remove((int)intUserID);
                }
                if (mlstAllRightUser.Contains((int)intUserID))
                {
                    mlstAllRightUser.Remove((int)intUserID);
                }
                if (mlstLoadedUser.Contains((int)intUserID))
                {
                    mlstLoadedUser.Remove((int)intUserID);
                }
                if (mdicOperateRegion.ContainsKey((int)intUserID))
                {
                    mdicOperateRegion.Remove((int)intUserID);
                }

                // The rebuild runs while the lock is still held, so readers that take the lock
                // never see a half-built entry for this user.
                this.LoadUserPermission(args, UserID);

                // The user is marked loaded only after a successful rebuild. If LoadUserPermission
                // throws, the user stays unmarked and the next check retries the load.
                mlstLoadedUser.Add(UserID.Value.Value);
            }
        }

        #endregion

        #region 验证是否使用应用模块数据权限
        /// <summary>
        /// 验证是否使用应用模块数据权限
        /// </summary>
        /// <returns>返回判断有误</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool VerifyAppCustomerDataPermission(DALProfile.DALExecuteArgs args)
        {
            // The application-level setting is read from the data layer once and kept in static
            // fields for the life of the process. Later changes to that setting are not seen by
            // this process.
            if (mblnAppCustomerDataPermissionLoaded == false)
            {
                mblnAppCustomerDataPermission = this.mSBPermissionCustomerData.VerifyAppCustomerDataPermission(args);
                mblnAppCustomerDataPermissionLoaded = true;
            }
            return mblnAppCustomerDataPermission;
        }
        #endregion

        #region 加载区域权限数据到缓存

        /// <summary>
        /// 加载用户的客户权限到缓存
        /// </summary>
        /// <param name="args">DALExecuteArgs对象</param>
        /// <param name="UserID">用户编码ID</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void LoadUserPermission(DALProfile.DALExecuteArgs args, t_ID UserID)
        {
            // A missing config row leaves blnNotRightByGroup false, which means rights are taken
            // from the user's groups.
            bool blnNotRightByGroup = false;
            DataTable dtUserConfig, dtGroupPermission, dtUserPermission;

            dtUserConfig = this.mSBPermissionCustomerData.GetSBPermissionUserConfig(args, UserID);
            if (dtUserConfig.Rows.Count > 0)
            {
                blnNotRightByGroup = GetRowBool(dtUserConfig.Rows[0], "IsNotRightByGroup");
            }

            // Group data is always loaded. dtGroupPermission stays null when the user's groups
            // yield no region rows and no whole-right customers, and that null sends the user to
            // the own-rights path below.
            this.LoadGroupPermission(args, UserID, out dtGroupPermission);

            //按用户组权限
            if (!blnNotRightByGroup && dtGroupPermission != null)
            {
                // Admin users are added to the all-right list, which every check consults before
                // any per-customer list.
                if (this.IsAdminUser(args, UserID))
                {
                    mlstAllRightUser.Add(UserID.Value.Value);
                }
                // For each group, leaf regions whose BaseRightDataOperate is true go into the
                // user's operate-region list. Regions from several groups accumulate in the same
                // list.
                foreach (DataRow drGroup in this.mSBPermissionCustomerData.GetGroupByUserID(args, UserID).Rows)
                {
                    DataTable dtGroupRegion;
                    this.LoadGroupRegionPermission(args, new t_ID(drGroup["UserGroupID"]), out dtGroupRegion);
                    foreach (DataRow drRegion in dtGroupRegion.Rows)
                    {
                        if (GetRowBool(drRegion, "BaseRightDataOperate"))
                        {
                            if (!mdicOperateRegion.ContainsKey(UserID.Value.Value))
                            {
                                mdicOperateRegion.Add(UserID.Value.Value, new List<long>());
                            }
                            mdicOperateRegion[UserID.Value.Value].Add(Convert.ToInt64(drRegion["NCodeItemID"]));
                        }
                    }
                }
                // Each merged group row updates the six caches. Because SetPermissionList adds on
                // true and removes on false, the last row for a customer wins: a grant from one
                // group followed by a denial from another leaves the customer out.
                foreach (DataRow dr in this.mSBPermissionCustomerData.GetGroupPermission(args, new t_Table(dtGroupPermission)).Rows)
                {
                    this.SetPermissionCache(dr, UserID);
                }
                // Returning here means the user's own region settings are ignored whenever group
                // rights apply.
                return;
            }

            //按用户本身权限
            this.LoadUserRegionPermission(args, UserID, out dtUserPermission);
            foreach (DataRow dr in dtUserPermission.Rows)
            {
                t_BigID NCodeItemID = new t_BigID(dr["NCodeItemID"]);
                bool blnWholeRight = GetRowBool(dr, "PermissionWholeRight");
                bool blnBaseRightDataQuery = GetRowBool(dr, "BaseRightDataQuery");
                bool blnBaseRightDataOperate = GetRowBool(dr, "BaseRightDataOperate");
                bool blnBaseRightDataDelete = GetRowBool(dr, "BaseRightDataDelete");
                bool blnBillRightDataQuery = GetRowBool(dr, "BillRightDataQuery");
                bool blnBillRightDataOperate = GetRowBool(dr, "BillRightDataOperate");
                bool blnBillRightDataDelete = GetRowBool(dr, "BillRightDataDelete");

                // A whole-right region grants all six rights on every customer in that region and
                // its descendants, overriding any per-customer settings.
                if (blnWholeRight)
                {
                    DataTable dtCustomer = null;
                    // dtCustomer starts null so CollectRegionCustomer can adopt the first leaf's
                    // table and append the rest to it.
                    this.CollectRegionCustomer(args, NCodeItemID, UserID, new t_Status((byte)0), ref dtCustomer);
                    foreach (DataRow drCustomer in dtCustomer.Rows)
                    {
                        drCustomer["BaseRightDataQuery"] = true;
                        drCustomer["BaseRightDataOperate"] = true;
                        drCustomer["BaseRightDataDelete"] = true;
                        drCustomer["BillRightDataQuery"] = true;
                        drCustomer["BillRightDataOperate"] = true;
                        drCustomer["BillRightDataDelete"] = true;
                        this.SetPermissionCache(drCustomer, UserID);
                    }
                    continue;
                }

                // Outside whole-right regions, customers that have their own setting row
                // (PermissionCustomerDataID not null) keep their stored flags. The others take the
                // region's six flags. For example, a region with query only gives an unset
                // customer query but not operate.
                DataTable dtRegionCustomer = this.mSBPermissionCustomerData.GetCustomerByRegionPerm(args, NCodeItemID, UserID, new t_Status((byte)0));
                foreach (DataRow drCustomer in dtRegionCustomer.Select("PermissionCustomerDataID is not null"))
                {
                    this.SetPermissionCache(drCustomer, UserID);
                }
                foreach (DataRow drCustomer in dtRegionCustomer.Select("PermissionCustomerDataID is null"))
                {
                    drCustomer["BaseRightDataQuery"] = blnBaseRightDataQuery;
                    drCustomer["BaseRightDataOperate"] = blnBaseRightDataOperate;
                    drCustomer["BaseRightDataDelete"] = blnBaseRightDataDelete;
                    drCustomer["BillRightDataQuery"] = blnBillRightDataQuery;
                    drCustomer["BillRightDataOperate"] = blnBillRightDataOperate;
                    drCustomer["BillRightDataDelete"] = blnBillRightDataDelete;
                    this.SetPermissionCache(drCustomer, UserID);
                }
            }
        }

        /// <summary>
        /// 加载用户的区域权限
        /// </summary>
        /// <param name="args">DALExecuteArgs对象</param>
        /// <param name="UserID">用户编码ID</param>
        /// <param name="dtPermission">区域权限数据</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void LoadUserRegionPermission(DALProfile.DALExecuteArgs args, t_ID UserID, out DataTable dtPermission)
        {
            // Fetches the user's top-level regions (parent ID 0, object type 0) and clones their
            // schema for the output table.
            DataTable dtRegion, dtRegionItem;

            dtRegion = this.mSBPermissionCustomerData.GetChildNCodePerm(args, new t_BigID(0L), new t_ID(1005), UserID, new t_Status((byte)0));
            dtPermission = dtRegion.Clone();

            // Admin users are added to the all-right list here as well, since this path runs only
            // when group rights do not apply.
            if (this.IsAdminUser(args, UserID))
            {
                mlstAllRightUser.Add(UserID.Value.Value);
            }

            // Each top-level row is expanded to its leaf regions. Only leaves are imported and
            // recorded, so the operate-region list holds leaf region IDs only.
            foreach (DataRow dr in dtRegion.Rows)
            {
                dtRegionItem = this.CollectRegionRowPermission(args, dr, UserID, new t_Status((byte)0), dtRegion);
                foreach (DataRow drItem in dtRegionItem.Rows)
                {
                    dtPermission.ImportRow(drItem);
                    t_BigID NCodeItemID = new t_BigID(drItem["NCodeItemID"]);
                    if (GetRowBool(drItem, "BaseRightDataOperate"))
                    {
                        if (!mdicOperateRegion.ContainsKey(UserID.Value.Value))
                        {
                            mdicOperateRegion.Add(UserID.Value.Value, new List<long>());
                        }
                        mdicOperateRegion[UserID.Value.Value].Add(NCodeItemID.Value.Value);
                    }
                }
            }
        }

        /// <summary>
        /// 加载用户所属用户组的客户权限
        /// </summary>
        /// <param name="args">DALExecuteArgs对象</param>
        /// <param name="UserID">用户编码ID</param>
        /// <param name="dtPermission">客户权限数据,无用户组时为null</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void LoadGroupPermission(DALProfile.DALExecuteArgs args, t_ID UserID, out DataTable dtPermission)
        {
            // Null until the first merge, so the caller can tell "no group data" apart from an
            // empty table.
            dtPermission = null;

            // Rows from every group the user belongs to are merged into one table, in group order.
            foreach (DataRow drGroup in this.mSBPermissionCustomerData.GetGroupByUserID(args, UserID).Rows)
            {
                t_ID UserGroupID = new t_ID(drGroup["UserGroupID"]);
                DataTable dtGroupRegion;
                this.LoadGroupRegionPermission(args, UserGroupID, out dtGroupRegion);

                foreach (DataRow dr in dtGroupRegion.Rows)
                {
                    t_BigID NCodeItemID = new t_BigID(dr["NCodeItemID"]);
                    bool blnWholeRight = GetRowBool(dr, "PermissionWholeRight");
                    bool blnBaseRightDataQuery = GetRowBool(dr, "BaseRightDataQuery");
                    bool blnBaseRightDataOperate = GetRowBool(dr, "BaseRightDataOperate");
                    bool blnBaseRightDataDelete = GetRowBool(dr, "BaseRightDataDelete");
                    bool blnBillRightDataQuery = GetRowBool(dr, "BillRightDataQuery");
                    bool blnBillRightDataOperate = GetRowBool(dr, "BillRightDataOperate");
                    bool blnBillRightDataDelete = GetRowBool(dr, "BillRightDataDelete");
                    bool blnIsRightByParent = GetRowBool(dr, "IsRightByParent");
                    DataTable dtCustomer;

                    // Whole-right regions grant all six rights to every customer beneath them. A
                    // region with no customers merges nothing.
                    if (blnWholeRight)
                    {
                        dtCustomer = null;
                        this.CollectRegionCustomer(args, NCodeItemID, UserGroupID, new t_Status((byte)1), ref dtCustomer);
                        foreach (DataRow drCustomer in dtCustomer.Rows)
                        {
                            drCustomer["BaseRightDataQuery"] = true;
                            drCustomer["BaseRightDataOperate"] = true;
                            drCustomer["BaseRightDataDelete"] = true;
                            drCustomer["BillRightDataQuery"] = true;
                            drCustomer["BillRightDataOperate"] = true;
                            drCustomer["BillRightDataDelete"] = true;
                        }
                        if (dtCustomer.Rows.Count > 0)
                        {
                            MergePermissionTable(ref dtPermission, dtCustomer);
                        }
                        continue;
                    }

                    // When IsRightByParent is false, customers with their own setting keep their
                    // stored flags. When it is true, the region's flags overwrite every customer,
                    // including individually configured ones.
                    dtCustomer = this.mSBPermissionCustomerData.GetCustomerByRegionPerm(args, NCodeItemID, UserGroupID, new t_Status((byte)1));
                    foreach (DataRow drCustomer in dtCustomer.Rows)
                    {
                        //不按上级权限时只设置未单独设置权限的客户
                        if (!blnIsRightByParent && drCustomer["PermissionCustomerDataID"] != DBNull.Value)
                        {
                            continue;
                        }
                        drCustomer["BaseRightDataQuery"] = blnBaseRightDataQuery;
                        drCustomer["BaseRightDataOperate"] = blnBaseRightDataOperate;
                        drCustomer["BaseRightDataDelete"] = blnBaseRightDataDelete;
                        drCustomer["BillRightDataQuery"] = blnBillRightDataQuery;
                        drCustomer["BillRightDataOperate"] = blnBillRightDataOperate;
                        drCustomer["BillRightDataDelete"] = blnBillRightDataDelete;
                    }

                    // Merged even when empty, which still makes dtPermission non-null and so
                    // selects the group path in LoadUserPermission.
                    MergePermissionTable(ref dtPermission, dtCustomer);
                }
            }
        }

        /// <summary>
        /// 加载用户组的区域权限
        /// </summary>
        /// <param name="args">DALExecuteArgs对象</param>
        /// <param name="UserGroupID">用户组编码ID</param>
        /// <param name="dtPermission">区域权限数据</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void LoadGroupRegionPermission(DALProfile.DALExecuteArgs args, t_ID UserGroupID, out DataTable dtPermission)
        {
            // Reads the group's top-level regions (object type 1) and clones their schema.
            DataTable dtRegion, dtRegionItem;

            dtRegion = this.mSBPermissionCustomerData.GetChildNCodePerm(args, new t_BigID(0L), new t_ID(1005), UserGroupID, new t_Status((byte)1));
            dtPermission = dtRegion.Clone();

            // Admin groups return the empty clone, so they contribute no region rows or operate
            // regions here.
            if (this.mSBPermissionCustomerData.VermissionGroupIsAdmin(args, UserGroupID))
            {
                return;
            }

            foreach (DataRow dr in dtRegion.Rows)
            {
                // Each top-level region is expanded to its leaves, and their rows are collected
                // into the output.
                dtRegionItem = this.CollectRegionRowPermission(args, dr, UserGroupID, new t_Status((byte)1), dtRegion);
                foreach (DataRow drItem in dtRegionItem.Rows)
                {
                    dtPermission.ImportRow(drItem);
                }
            }
        }

        /// <summary>
        /// 按区域权限行取得其下末级区域的权限
        /// </summary>
        /// <param name="args">DALExecuteArgs对象</param>
        /// <param name="dr">区域权限行</param>
        /// <param name="ObjectID">用户或用户组编码ID</param>
        /// <param name="ObjectType">0:用户 1:用户组</param>
        /// <param name="dtRegion">区域权限表</param>
        /// <returns>末级区域权限数据</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private DataTable CollectRegionRowPermission(DALProfile.DALExecuteArgs args, DataRow dr, t_ID ObjectID, t_Status ObjectType, DataTable dtRegion)
        {
            // A top-level region without its own setting (PermissionCustomerDataID DBNull or 0)
            // defaults to every right true. One with a setting takes its flags from the row.
            t_BigID NCodeItemID = new t_BigID(dr["NCodeItemID"]);
            long lngPermissionCustomerDataID = dr["PermissionCustomerDataID"] == DBNull.Value ? 0L : Convert.ToInt64(dr["PermissionCustomerDataID"]);
            bool blnWholeRight = true;
            bool blnBaseRightDataQuery = true;
            bool blnBaseRightDataOperate = true;
            bool blnBaseRightDataDelete = true;
            bool blnBillRightDataQuery = true;
            bool blnBillRightDataOperate = true;
            bool blnBillRightDataDelete = true;
            bool blnIsRightByParent = true;

            if (lngPermissionCustomerDataID != 0L)
            {
                blnWholeRight = GetRowBool(dr, "PermissionWholeRight");
                blnBaseRightDataQuery = GetRowBool(dr, "BaseRightDataQuery");
                blnBaseRightDataOperate = GetRowBool(dr, "BaseRightDataOperate");
                blnBaseRightDataDelete = GetRowBool(dr, "BaseRightDataDelete");
                blnBillRightDataQuery = GetRowBool(dr, "BillRightDataQuery");
                blnBillRightDataOperate = GetRowBool(dr, "BillRightDataOperate");
                blnBillRightDataDelete = GetRowBool(dr, "BillRightDataDelete");
                blnIsRightByParent = GetRowBool(dr, "IsRightByParent");
            }

            // A fresh clone per top-level region receives that region's leaf rows, so results from
            // different top regions are kept apart until imported.
            DataTable dtRegionItem = dtRegion.Clone();
            this.CollectRegionPermission(args, NCodeItemID, ObjectID, ObjectType, ref dtRegionItem, blnWholeRight, blnIsRightByParent,
                blnBaseRightDataQuery, blnBaseRightDataOperate, blnBaseRightDataDelete,
                blnBillRightDataQuery, blnBillRightDataOperate, blnBillRightDataDelete);
            return dtRegionItem;
        }

        /// <summary>
        /// 把区域权限设置到其下所有末级区域
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void CollectRegionPermission(DALProfile.DALExecuteArgs args, t_BigID NCodeItemID, t_ID ObjectID, t_Status ObjectType,
            ref DataTable dtPermission, bool blnWholeRight, bool blnIsRightByParent, bool blnBaseRightDataQuery, bool blnBaseRightDataOperate,
            bool blnBaseRightDataDelete, bool blnBillRightDataQuery, bool blnBillRightDataOperate, bool blnBillRightDataDelete)
        {
            // Walks the region tree from NCodeItemID. A region the data layer does not return adds
            // nothing.
            DataTable dtNCode = this.mSBPermissionCustomerData.GetNCode(args, NCodeItemID, new t_ID(1005), ObjectID, ObjectType);
            if (dtNCode.Rows.Count <= 0)
            {
                return;
            }

            DataRow drNCode = dtNCode.Rows[0];
            // At a leaf, the flags passed down from the top-level row are written into the leaf's
            // row before it is imported. For example, a top region with query only yields
            // query-only leaves, whatever the leaves' own stored values.
            if (GetRowBool(drNCode, "NCodeIsLeaf"))
            {
                drNCode["BaseRightDataQuery"] = blnBaseRightDataQuery;
                drNCode["BaseRightDataOperate"] = blnBaseRightDataOperate;
                drNCode["BaseRightDataDelete"] = blnBaseRightDataDelete;
                drNCode["BillRightDataQuery"] = blnBillRightDataQuery;
                drNCode["BillRightDataOperate"] = blnBillRightDataOperate;
                drNCode["BillRightDataDelete"] = blnBillRightDataDelete;
                dtPermission.ImportRow(drNCode);
                return;
            }

            // Non-leaf regions recurse into each child with the same flags, so every leaf under
            // one top region gets identical rights.
            foreach (DataRow drChild in this.mSBPermissionCustomerData.GetChildNCodePerm(args, NCodeItemID, new t_ID(1005), ObjectID, ObjectType).Rows)
            {
                this.CollectRegionPermission(args, new t_BigID(drChild["NCodeItemID"]), ObjectID, ObjectType, ref dtPermission,
                    blnWholeRight, blnIsRightByParent, blnBaseRightDataQuery, blnBaseRightDataOperate, blnBaseRightDataDelete,
                    blnBillRightDataQuery, blnBillRightDataOperate, blnBillRightDataDelete);
            }
        }

        /// <summary>
        /// 取得区域及其下级区域中的客户
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void CollectRegionCustomer(DALProfile.DALExecuteArgs args, t_BigID NCodeItemID, t_ID ObjectID, t_Status ObjectType, ref DataTable dtCustomer)
        {
            // Gathers the customers of every leaf under NCodeItemID. A region the data layer does
            // not return leaves dtCustomer unchanged.
            DataTable dtNCode = this.mSBPermissionCustomerData.GetNCode(args, NCodeItemID, new t_ID(1005), ObjectID, ObjectType);
            if (dtNCode.Rows.Count <= 0)
            {
                return;
            }

            if (GetRowBool(dtNCode.Rows[0], "NCodeIsLeaf"))
            {
                DataTable dtRegionCustomer = this.mSBPermissionCustomerData.GetCustomerByRegionPerm(args, NCodeItemID, ObjectID, ObjectType);
                // The first leaf's table becomes dtCustomer itself, and rows of later leaves are
                // imported into it.
                if (dtCustomer == null)
                {
                    dtCustomer = dtRegionCustomer;
                    return;
                }
                foreach (DataRow dr in dtRegionCustomer.Rows)
                {
                    dtCustomer.ImportRow(dr);
                }
                return;
            }

            // Non-leaf regions recurse into their children, appending to the same table through
            // ref.
            foreach (DataRow drChild in this.mSBPermissionCustomerData.GetChildNCodePerm(args, NCodeItemID, new t_ID(1005), ObjectID, ObjectType).Rows)
            {
                this.CollectRegionCustomer(args, new t_BigID(drChild["NCodeItemID"]), ObjectID, ObjectType, ref dtCustomer);
            }
        }

        /// <summary>
        /// 验证用户是否为管理员
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool IsAdminUser(DALProfile.DALExecuteArgs args, t_ID UserID)
        {
            // Admin status comes from the data layer, separate from the admin-group check used by
            // the single-customer methods.
            return this.mSBPermissionCustomerData.VermissionUserIsAdmin(args, UserID);
        }

        /// <summary>
        /// 按客户权限行更新缓存
        /// </summary>
        /// <param name="dr">客户权限行</param>
        /// <param name="UserID">用户编码ID</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void SetPermissionCache(DataRow dr, t_ID UserID)
        {
            // Applies one customer row to all six caches. The row's NCodeItemID is the ID stored
            // in each list, and DBNull flags count as false. Callers run inside LoadPermission's
            // lock.
            bool blnBaseRightDataQuery = GetRowBool(dr, "BaseRightDataQuery");
            bool blnBaseRightDataOperate = GetRowBool(dr, "BaseRightDataOperate");
            bool blnBaseRightDataDelete = GetRowBool(dr, "BaseRightDataDelete");
            bool blnBillRightDataQuery = GetRowBool(dr, "BillRightDataQuery");
            bool blnBillRightDataOperate = GetRowBool(dr, "BillRightDataOperate");
            bool blnBillRightDataDelete = GetRowBool(dr, "BillRightDataDelete");
            long lngNCodeItemID = Convert.ToInt64(dr["NCodeItemID"]);
            int intUserID = UserID.Value.Value;

            SetPermissionList(mdicBaseRightDataQuery, intUserID, lngNCodeItemID, blnBaseRightDataQuery);
            SetPermissionList(mdicBaseRightDataOperate, intUserID, lngNCodeItemID, blnBaseRightDataOperate);
            SetPermissionList(mdicBaseRightDataDelete, intUserID, lngNCodeItemID, blnBaseRightDataDelete);
            SetPermissionList(mdicBillRightDataQuery, intUserID, lngNCodeItemID, blnBillRightDataQuery);
            SetPermissionList(mdicBillRightDataOperate, intUserID, lngNCodeItemID, blnBillRightDataOperate);
            SetPermissionList(mdicBillRightDataDelete, intUserID, lngNCodeItemID, blnBillRightDataDelete);
        }

        /// <summary>
        /// 在用户权限列表中添加或移除客户
        /// </summary>
        private static void SetPermissionList(Dictionary<int, List<long>> dicPermission, int intUserID, long lngNCodeItemID, bool blnHasRight)
        {
            // The user's key is created even when the right is false, so a user with only denied
            // rows still has an empty list.
            if (!dicPermission.ContainsKey(intUserID))
            {
                dicPermission.Add(intUserID, new List<long>());
            }

            List<long> lstPermission = dicPermission[intUserID];
            // True adds the ID without duplicates, and false removes it. For example, starting
            // from {10}, (10, false) gives {} and then (11, true) gives {11}.
            if (blnHasRight)
            {
                if (!lstPermission.Contains(lngNCodeItemID))
                {
                    lstPermission.Add(lngNCodeItemID);
                }
            }
            else if (lstPermission.Contains(lngNCodeItemID))
            {
                lstPermission.Remove(lngNCodeItemID);
            }
        }

        /// <summary>
        /// 合并客户权限数据
        /// </summary>
        private static void MergePermissionTable(ref DataTable dtPermission, DataTable dtCustomer)
        {
            // The first table is adopted by reference, and later tables' rows are appended to it.
            // The first table returned by the data layer therefore grows with every merge.
            if (dtPermission == null)
            {
                dtPermission = dtCustomer;
                return;
            }
            foreach (DataRow dr in dtCustomer.Rows)
            {
                dtPermission.ImportRow(dr);
            }
        }

        /// <summary>
        /// 读取行中的布尔值,空值为false
        /// </summary>
        private static bool GetRowBool(DataRow dr, string strColumnName)
        {
            // DBNull reads as false. Other values go through Convert.ToBoolean, so numeric 0 or 1
            // and boolean columns are both accepted.
            return dr[strColumnName] != DBNull.Value && Convert.ToBoolean(dr[strColumnName]);
        }

        #endregion

        #region 客户区域账套数据权限验证

        /// <summary>
        /// 客户区域账套数据权限验证
        /// </summary>
        /// <param name="args">数据库连接的ExdcuteArgs对象</param>
        /// <param name="LoginName">用户名</param>
        /// <param name="RegionNCodeID">区域编码ID</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void VerifyAddCustomerPermDirect(DALProfile.DALExecuteArgs args, t_nUser LoginName, t_BigID RegionNCodeID)
        {
            t_Bool HasPermission = new t_Bool();
            t_ID UserID = new t_ID();
            t_nDesc RegionNCodeName = new t_nDesc();
            t_nDesc ErrorMessage = new t_nDesc();
            t_Table dtUser = new t_Table();

            // Nothing is checked while the application-level permission is off, or when the region
            // does not exist.
            if (VerifyAppCustomerDataPermission(args))
            {
                if (this.mSBPermissionCustomerData.GetRegion(args, RegionNCodeID).Rows.Count > 0)
                {
                    mSBUser.GetUserByName(args, LoginName, out dtUser);

                    // UserID is reset to 0 before the lookup and replaced from the first matching
                    // user row. An unknown login skips the check without error.
                    UserID = new t_ID(0);

                    if (dtUser.Value.Rows.Count > 0)
                    {
                        UserID.SetValueWithObject(dtUser.Value.Rows[0]["UserID"]);

                        VerifyAddCustomerPermission(args, UserID, RegionNCodeID, out HasPermission, out RegionNCodeName, out ErrorMessage);

                        // Denial is raised as an exception carrying VerifyAddCustomerPermission's
                        // message, which names the region.
                        if (HasPermission.Value == 0 && ErrorMessage.Value.ToString() != "")
                        {
                            throw new Exception(ErrorMessage.Value.ToString());
                        }
                    }
                }

            }
        }

        #endregion
    }

}
