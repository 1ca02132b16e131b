/*
 * Business logic for a user's customer-group permissions: setting or removing the all-customers
 * flag and single group rights, listing granted groups, and checking one group. Each operation
 * goes through the IDALSBPermissionCustomerData object obtained in the constructor. Its
 * ExistsPermissionCustomer call hands back the user's permission record ID through an out
 * parameter, which the insert, delete and verify paths then compare or reuse.
 * VerifyCustomerPermission first asks the user DAL whether the user is in the admin group, which
 * skips every restriction. OnGetSPTypeMethod maps BLLEnum operation codes to these method names.
 */
using System;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;

using CYSAREX.DWPUB.Contants;
using System.Data;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALFactorySBBase;

namespace ZENROVIO.BLLSBBase
{
    public partial class BLLSBPermissionCustomerData:BLLObjectBase
    {

        #region ISBBaseBLL
        #region 定义的业务逻辑私有变量
        /// <summary>
        /// Data access object that every public method below calls, so it must be set before any of
        /// them runs.
        /// </summary>
        IDALSBPermissionCustomerData mSBPermissionCustomerData;
        IBLLSBUser mSBUser;
        IDALSBUser mIDALSBUser;
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLSBPermissionCustomerData()
        {
            // The two objects are fetched through BLLHelper only when KeepVer.NoError holds after
            // CatchVer; otherwise they stay null, and any method reaching
            // mSBPermissionCustomerData throws NullReferenceException. The user DAL is created in
            // both cases.
            KeepVer.CatchVer();
            if (KeepVer.NoError)
            {
                mSBPermissionCustomerData = (IDALSBPermissionCustomerData)BLLHelper.RaiseGetBLLObjectEvent((int)BLLEnum.biTSSBPermissionCustomerDataDAL);
                mSBUser = (IBLLSBUser)BLLHelper.RaiseGetBLLObjectEvent((int)BLLEnum.biTSSBUser);
            }
            mIDALSBUser = (IDALSBUser)DataOpeartion.CreateSBUser();
            KeepVer.RollVer();
        }
        #endregion
        #region 修改客户群许可
        /// <summary>
        /// 修改客户群许可
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">访问员编码</param>
        /// <param name="HasAllCustomerRight">是否拥有所有客户群许可</param>
        /// <param name="CustomerID">客户群ID号</param>
        public void InsertCustomerRight(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllCustomerRight, t_BigID CustomerID)
        {
            t_BigID PermissionCustomerID = new t_BigID();

            // Nullable copies make the comparisons below lifted: a null compares false with ==,
            // and true with != against a number such as 0.
            long? iCustomerID = CustomerID.Value;
            int? iHasAllCustomerRight = null;

            if (HasAllCustomerRight.Value != null)
            {
                // The flag is narrowed to byte? and widened to int? so it can be compared with
                // YesOrNoEnum values cast to int.
                iHasAllCustomerRight = (byte?)HasAllCustomerRight.Value;

                //如果原有拥有所有区域数据权限,并且本次为修改则退出
                if (mSBPermissionCustomerData.ExistsPermissionCustomer(args, UserID, out PermissionCustomerID))
                {
                    // Example: existing record ID 7, requested customer 9 and flag Yes gives an
                    // early return, as does requested 7 with flag No; other combinations go on to
                    // the writes below.
                    if (PermissionCustomerID.Value != iCustomerID)
                    {
                        if (iHasAllCustomerRight == (int)YesOrNoEnum.SBCVYes) return;
                    }
                    else
                    {
                        if (iHasAllCustomerRight == (int)YesOrNoEnum.SBCVNo) return;
                    }
                }
            }
            else
            {
                // With no flag, the requested ID is copied into PermissionCustomerID, and the call
                // returns without writing whenever that value is non-null or equals the requested
                // ID.
                PermissionCustomerID = CustomerID.Value;
                if (PermissionCustomerID.Value != null || PermissionCustomerID.Value == iCustomerID)
                {
                    return;
                }
            }

            // Only Yes rewrites the record's all-customers marker; the out parameter then takes
            // the record ID from InsertPermissionCustomer, and a record found by the second
            // existence check ends the call.
            if (iHasAllCustomerRight == (int)YesOrNoEnum.SBCVYes)
            {
                //如果设置了所有的权限，则调用InsertPermissionCustomer修改许可标记
                mSBPermissionCustomerData.InsertPermissionCustomer(args, UserID, HasAllCustomerRight, out PermissionCustomerID);
                if (mSBPermissionCustomerData.ExistsPermissionCustomer(args, UserID, out PermissionCustomerID))
                {
                    return;
                }
            }
            else
            {
                // Any flag other than Yes zeroes iCustomerID, so the specific-group test that
                // follows fails and no group right is added on that path. The requested ID
                // survives only when the flag is Yes and no record is found after the insert. In
                // that case the right is added unless the ID equals PermissionCustomerID or is 0.
                iCustomerID = 0;
            }

            //如果原有的客户群和本次修改不一致则单独进行客户群权限的处理
            if (iCustomerID != PermissionCustomerID.Value)
            {
                //如果有指定的客户群，则增加相应的客户群
                if (iCustomerID != 0)
                {
                    // The group right is stored against the user ID, not the permission record ID.
                    mSBPermissionCustomerData.InsertPermissionCustomerRight(args, UserID, CustomerID);
                }
            }
        }
        #endregion
        #region 删除客户群许可
        /// <summary>
        /// 删除客户群许可
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">访问员编码</param>
        /// <param name="HasAllCustomerRight">是否拥有所有客户群许可</param>
        /// <param name="CustomerID">客户群ID号</param>
        public void DeleteCustomerRight(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllCustomerRight, t_BigID CustomerID)
        {
            // This value is overwritten by the existence check; with no record, the final delete
            // runs only if the requested ID differs from whatever that check reported.
            t_BigID PermissionCustomerID = new t_BigID();

            long? iCustomerID = CustomerID.Value;
            int? iHasAllCustomerRight = null;

            iHasAllCustomerRight = (byte?)HasAllCustomerRight.Value;
            // With a record, flag Yes only rewrites the all-customers marker; any other flag, null
            // included, removes the one group right when the ID is nonzero. A null ID is unequal
            // to 0, so the delete still runs.
            if (mSBPermissionCustomerData.ExistsPermissionCustomer(args, UserID, out PermissionCustomerID))
            {
                if (iHasAllCustomerRight == (int)YesOrNoEnum.SBCVYes)
                {
                    //如果设置了所有数据权限,则调用InsertPermissionCustomer修改许可标记
                    mSBPermissionCustomerData.InsertPermissionCustomer(args, UserID, HasAllCustomerRight, out PermissionCustomerID);
                }
                else
                {
                    //如果是删除某个指定的客户群许可，则只执行该操作
                    if (iCustomerID != 0)
                    {
                        mSBPermissionCustomerData.DeletePermissionCustomerRight(args, UserID, CustomerID);
                    }
                }
            }
            else if (iCustomerID != PermissionCustomerID.Value)
            {
                //如果原来不存在所有数据权限，则删除指定的客户群权限
                mSBPermissionCustomerData.DeletePermissionCustomerRight(args, UserID, CustomerID);
            }
        }
        #endregion
        #region 新增将客户群权限赋予给用户下属
        /// <summary>
        /// 新增将客户群权限赋予给用户下属
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">访问员编码</param>
        /// <param name="IsAutoAddCustomerRight">是否赋予客户群权限</param>
        public void InsertAutoAddCustomerRight(DALExecuteArgs args, t_BigID UserID, t_Bool IsAutoAddCustomerRight)
        {
            // Passes the auto-add flag straight to the data layer without any existence check.
            mSBPermissionCustomerData.InsertAutoAddCustomerRight(args, UserID, IsAutoAddCustomerRight);
        }
        #endregion
        #region 获取访问员的客户群许可数据
        /// <summary>
        /// 获取访问员的客户群许可数据
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">访问员编码</param>
        /// <param name="HasAllCustomerRight">是否拥有所有客户群权限</param>
        /// <param name="CustomerNCodeNameStr">多个客户群编码</param>
        public void GetPermissionCustomerData(DALExecuteArgs args, t_BigID UserID, out t_Bool HasAllCustomerRight, out t_nDesc CustomerNCodeNameStr)
        {
            // Only the first row is read; its PermissionCustomerID selects the right rows whose
            // CustomerID values are joined.
            DataTable dtPermissionCustomerData = mSBPermissionCustomerData.GetSBPermissionCustomerByUserID(args, UserID);

            // Defaults kept when the user has no record: flag 0 and an empty list.
            HasAllCustomerRight = 0;
            CustomerNCodeNameStr = "";
            if (dtPermissionCustomerData.Rows.Count > 0)
            {
                DataRow drPermissionCustomerData = dtPermissionCustomerData.Rows[0];
                //0:拥有指定客户群的许可权 标识某个客户群拥有许可
                //1;拥有所有客户群的许可权  标识所有客户群拥有许可
                HasAllCustomerRight = drPermissionCustomerData["HasAllCustomerRight"].ToString();
                t_BigID PermissionCustomerID = new t_BigID(drPermissionCustomerData["PermissionCustomerID"]);
                foreach (DataRow dr in mSBPermissionCustomerData.GetSBPermissionCustomerRight(args, PermissionCustomerID).Rows)
                {
                    if (CustomerNCodeNameStr != "")
                    {
                        if (CustomerNCodeNameStr != "")
                        {
                            CustomerNCodeNameStr += ",";
                        }
                    }
                    // Example: CustomerID values "12 " and "15" give "12,15"; trailing spaces are
                    // trimmed and a comma precedes every value after the first.
                    CustomerNCodeNameStr += dr["CustomerID"].ToString().TrimEnd(' ');
                }
            }
        }
        #endregion
        #region 验证访问员客户群权限
        /// <summary>
        /// 验证访问员客户群权限
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">访问员编码</param>
        /// <param name="CustomerID">客户群ID号</param>
        /// <param name="CustomerNCodeName">客户群名称</param>
        /// <param name="HasPermission">验证权限是否通过</param>
        public void VerifyCustomerPermission(DALExecuteArgs args, t_BigID UserID, t_BigID CustomerID, out t_nDesc CustomerNCodeName, out t_Bool HasPermission)
        {
            DataTable dtPermissionCustomerData;
            long? PermissionCustomerLong;
            t_BigID PermissionCustomerID = new t_BigID();
            DataTable dtPermissionCustomerRight;
            DataRow dr;
            CustomerNCodeName = default(t_nDesc);
            // Starts as passed and switches to No in just one case below.
            HasPermission = (t_Bool)(byte)YesOrNoEnum.SBCVYes;

            // UserID must hold a value. Admin-group members keep the pass and a default name.
            if (!this.mIDALSBUser.IsAdminGroup(args, default(t_BigID), new t_ID((int)UserID.Value.Value))) //非管理员
            {
                //取用户有权限的客户群范围
                if (mSBPermissionCustomerData.ExistsPermissionCustomer(args, UserID, out PermissionCustomerID))
                {
                    PermissionCustomerLong = PermissionCustomerID.Value;
                    //找到有效许可范围数据，则取有效许可范围

                    dtPermissionCustomerData = mSBPermissionCustomerData.GetSBPermissionCustomerByID(args, PermissionCustomerID);
                    // A null or empty table leaves the pass in place.
                    if (dtPermissionCustomerData != null)
                    {
                        if (dtPermissionCustomerData.Rows.Count > 0)
                        {
                            // Passes if the all-customers flag converts to true or a right row
                            // exists for this exact customer; the empty block keeps Yes.
                            dr = dtPermissionCustomerData.Rows[0];
                            //有客户群数据权限
                            if (Convert.ToBoolean(dr["HasAllCustomerRight"]) || this.mSBPermissionCustomerData.GetSBPermissionCustomerRight(args, PermissionCustomerID, CustomerID).Rows.Count > 0)
                            {
                            }
                            else
                            {
                                // Otherwise the user is denied only if some other group right
                                // exists. The returned name is the first granted group's, not the
                                // requested one's, and a record with no right rows passes any
                                // customer.
                                dtPermissionCustomerRight = this.mSBPermissionCustomerData.GetSBPermissionCustomerRight(args, PermissionCustomerID);
                                if (dtPermissionCustomerRight.Rows.Count > 0)
                                {
                                    CustomerNCodeName.SetValueWithObject(dtPermissionCustomerRight.Rows[0]["TSC_NCode.NCodeName"].ToString().TrimEnd(' '));
                                    HasPermission = (t_Bool)(byte)YesOrNoEnum.SBCVNo;
                                }
                                else
                                {
                                    //没有权限项
                                    HasPermission = (t_Bool)(byte)YesOrNoEnum.SBCVYes;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //没有许可记录则默认通过
                    HasPermission = (t_Bool)(byte)YesOrNoEnum.SBCVYes;

                    return;
                }
            }
        }
        #endregion 
    
        #endregion

        #region BaseGetSPTypeFromGetStringBuilderType
        /// <summary>
        /// Returns the public method name for a BLLEnum operation code; any other code yields an
        /// empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int  iSPType)
        {
            string result = "";
            switch (iSPType)
            {
                case (int)BLLEnum.biInsertCustomerRight:
                    result = "InsertCustomerRight";
                    break;
                case (int)BLLEnum.biDeleteCustomerRight:
                    result = "DeleteCustomerRight";
                    break;
                case (int)BLLEnum.biInsertAutoAddCustomerRight:
                    result = "InsertAutoAddCustomerRight";
                    break;
                case (int)BLLEnum.biGetPermissionCustomerData:
                    result = "GetPermissionCustomerData";
                    break;
                case (int)BLLEnum.biVerifyCustomerPermission:
                    result = "VerifyCustomerPermission";
                    break;

                default:
                    break;
            }

            return result;
        }

        #endregion
    }
}
