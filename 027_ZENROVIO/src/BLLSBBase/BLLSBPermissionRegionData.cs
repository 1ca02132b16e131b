/*
 * Business logic for a user's region permissions, with one permission record per user that every
 * write updates or creates. InsertRegionRight and DeleteRegionRight both upsert that record with
 * the all-regions flag. Then, under the record ID, they either clear all specific region rights
 * (flag 1) or add or remove a single region right. GetPermissionRegionData and
 * VerifyRegionPermission read the record back and treat admin-group users and users without a
 * record as holding every region. OnGetSPTypeMethod maps numeric operation codes to the method
 * names.
 */
using System;

using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSBBase;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALFactorySBBase;

namespace ZENROVIO.BLLSBBase
{
    public class BLLSBPermissionRegionData:BLLObjectBase
    {
        #region ISBBaseBLL BLL接口

        #region 定义的业务逻辑私有变量

        /// <summary>
        /// Region reads and writes all go through this DAL object created by DataOpeartion.
        /// </summary>
        public IDALSBPermissionRegionData mSBPermissionRegionData;
        public IBLLSBUser mSBUser;
        public IDALSBUser mIDALSBUser;
        #endregion
        #region 构造函数

        public BLLSBPermissionRegionData()
        {
            // All three fields are set unconditionally; the user BLL comes from BLLHelper by a
            // numeric ID.
            mSBPermissionRegionData = (IDALSBPermissionRegionData)DataOpeartion.CreateSBPermissionRegionData();
            mSBUser = (IBLLSBUser)BLLHelper.RaiseGetBLLObjectEvent(1003600);
            mIDALSBUser = (IDALSBUser)DataOpeartion.CreateSBUser();
        }
        #endregion
        
        #region BaseGetSPTypeFromGetStringBuilderType
        /// <summary>
        /// Maps each numeric operation code to the public method of that name; unmatched codes
        /// return an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int  iSPType)
        {
            string result = "";
            switch (iSPType)
            {
                case 1028900:
                    result = "InsertRegionRight";
                    break;
                case 1028901:
                    result = "DeleteRegionRight";
                    break;
                case 1028902:
                    result = "InsertAutoAddRegionRight";
                    break;
                case 1028903:
                    result = "GetPermissionRegionData";
                    break;
                case 1028904:
                    result = "VerifyRegionPermission";
                    break;

                default:
                    break;
            }

            return result;
        }

        #endregion
        #region 修改区域许可
        /// <summary>
        /// 修改区域许可
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">访问员编码</param>
        /// <param name="HasAllRegionRight">是否拥有所有许可</param>
        /// <param name="RegionNCodeID">区域能力素NCodeID</param>
        public void InsertRegionRight(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllRegionRight, t_BigID RegionNCodeID)
        {
            // The bool result of ExistsPermissionRegion is ignored. Whether the out ID has a value
            // decides between updating the flag and inserting a record, and the insert also fills
            // PermissionRegionID for later steps.
            t_BigID PermissionRegionID = default(t_BigID);

            //已有许可记录则修改许可标记，否则新增许可记录
            mSBPermissionRegionData.ExistsPermissionRegion(args, UserID, out PermissionRegionID);
            long? iPermissionRegionID = PermissionRegionID.Value;
            if (iPermissionRegionID.HasValue)
            {
                mSBPermissionRegionData.UpdatePermissionRegion(args, HasAllRegionRight, PermissionRegionID);
            }
            else
            {
                mSBPermissionRegionData.InsertPermissionRegion(args, UserID, HasAllRegionRight, out PermissionRegionID);
            }

            // Only a flag of exactly 1 clears the specific rights and stops; 0 or null falls
            // through to the single-region step.
            int? iHasAllRegionRight = HasAllRegionRight.Value;
            if (iHasAllRegionRight == 1)
            {
                //如果设置了所有的权限，则清除指定区域的许可
                mSBPermissionRegionData.ClearPermissionRegionRight(args, PermissionRegionID);
                return;
            }

            // Example: flag 0 with region 42 updates or creates the record with flag 0, then adds
            // right 42 under the record ID. A region ID of 0 skips the add, while a null ID is
            // unequal to 0 and is passed on.
            long? iRegionNCodeID = RegionNCodeID.Value;

            //如果有指定的区域，则增加相应的区域许可
            if (iRegionNCodeID != 0)
            {
                mSBPermissionRegionData.InsertPermissionRegionRight(args, PermissionRegionID, RegionNCodeID);
            }
        }
        #endregion
        #region 删除区域许可
        /// <summary>
        /// 删除区域许可
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">访问员编码</param>
        /// <param name="HasAllRegionRight">是否拥有所有许可</param>
        /// <param name="RegionNCodeID">区域能力素NCodeID</param>
        public void DeleteRegionRight(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllRegionRight, t_BigID RegionNCodeID)
        {
            // Even a delete creates the user's record, with the given flag, when none exists.
            t_BigID PermissionRegionID = default(t_BigID);

            //已有许可记录则修改许可标记，否则新增许可记录
            mSBPermissionRegionData.ExistsPermissionRegion(args, UserID, out PermissionRegionID);
            long? iPermissionRegionID = PermissionRegionID.Value;
            if (iPermissionRegionID.HasValue)
            {
                mSBPermissionRegionData.UpdatePermissionRegion(args, HasAllRegionRight, PermissionRegionID);
            }
            else
            {
                mSBPermissionRegionData.InsertPermissionRegion(args, UserID, HasAllRegionRight, out PermissionRegionID);
            }

            int? iHasAllRegionRight = HasAllRegionRight.Value;
            // Flag 1 clears every specific right, so no single delete is needed.
            if (iHasAllRegionRight == 1)
            {
                //如果设置了所有数据权限，则清除指定区域的许可
                mSBPermissionRegionData.ClearPermissionRegionRight(args, PermissionRegionID);
                return;
            }

            long? iRegionNCodeID = RegionNCodeID.Value;

            //如果是删除某个指定的区域许可，则只执行该操作
            if (iRegionNCodeID != 0)
            {
                // Removes just this region's right; other region rights and the flag written above
                // stay.
                mSBPermissionRegionData.DeletePermissionRegionRight(args, PermissionRegionID, RegionNCodeID);
            }
        }
        #endregion
        #region 新增将区域权限赋予给用户下属
        /// <summary>
        /// 新增将区域权限赋予给用户下属
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">访问员编码</param>
        /// <param name="IsAutoAddRegionRight">是否赋予区域权限</param>
        public void InsertAutoAddRegionRight(DALExecuteArgs args, t_BigID UserID, t_Bool IsAutoAddRegionRight)
        {
            // Forwards the auto-add flag to the data layer unchanged.
            mSBPermissionRegionData.InsertAutoAddRegionRight(args, UserID, IsAutoAddRegionRight);
        }
        #endregion
        #region 获取访问员的区域许可数据
        /// <summary>
        /// 获取访问员的区域许可数据
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">访问员编码</param>
        /// <param name="HasAllRegionRight">是否拥有所有区域权限</param>
        /// <param name="RegionNCodeNameStr">多个区域编码</param>
        public void GetPermissionRegionData(DALExecuteArgs args, t_BigID UserID, out t_Bool HasAllRegionRight, out t_nDesc RegionNCodeNameStr)
        {
            // These defaults, flag 1 and an empty list, are what admins and users without a record
            // both receive.
            HasAllRegionRight = new t_Bool((byte)1);
            RegionNCodeNameStr = new t_nDesc("");

            //管理员拥有所有区域权限
            if (mIDALSBUser.IsAdminGroup(args, default(t_BigID), new t_ID((int)UserID.Value.Value)))
            {
                return;
            }

            DataTable dtPermissionRegionData = mSBPermissionRegionData.GetSBPermissionRegionByUserID(args, UserID);

            if (dtPermissionRegionData.Rows.Count > 0)
            {
                // Only the first row is used; its flag is copied as stored and its
                // PermissionRegionID selects the right rows.
                DataRow drPermissionRegionData = dtPermissionRegionData.Rows[0];
                //0:拥有指定区域的许可权 标识某个区域拥有许可
                //1;拥有所有区域的许可权  标识所有区域拥有许可
                HasAllRegionRight.SetValueWithObject(drPermissionRegionData["HasAllRegionRight"]);
                t_BigID PermissionRegionID = new t_BigID(drPermissionRegionData["PermissionRegionID"]);
                foreach (DataRow dr in mSBPermissionRegionData.GetSBPermissionRegionRight(args, PermissionRegionID).Rows)
                {
                    if (RegionNCodeNameStr.Value != "")
                    {
                        RegionNCodeNameStr.Value += ",";
                    }
                    // Example: rights 3 and 5 give "3,5"; TrimEnd drops trailing whitespace.
                    RegionNCodeNameStr.Value += dr["RegionNCodeID"].ToString().TrimEnd();
                }
            }
        }
        #endregion
        #region 验证访问员区域权限
        /// <summary>
        /// 验证访问员区域权限
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="UserID">访问员编码</param>
        /// <param name="RegionNCodeID">区域能力素NCodeID</param>
        /// <param name="RegionNCodeName">区域名称</param>
        /// <param name="HasPermission">验证权限是否通过</param>
        public void VerifyRegionPermission(DALExecuteArgs args, t_BigID UserID, t_BigID RegionNCodeID, out t_nDesc RegionNCodeName, out t_Bool HasPermission)
        {
            DataTable dtRegion;
            DataTable dtPermissionRegionData;
            long? PermissionRegionLong;
            t_BigID PermissionRegionID = default(t_BigID);
            DataRow dr;
            bool bHasAllRegionRight;
            RegionNCodeName = default(t_nDesc);

            //取指定区域的名称
            dtRegion = this.mSBPermissionRegionData.GetRegion(args, RegionNCodeID);
            if (dtRegion.Rows.Count > 0)
            {
                RegionNCodeName.SetValueWithObject(dtRegion.Rows[0]["NCodeName"].ToString().TrimEnd());
            }
            HasPermission = new t_Bool((byte)1);

            if (this.mIDALSBUser.IsAdminGroup(args, default(t_BigID), new t_ID((int)UserID.Value.Value))) //管理员
            {
                return;
            }

            //取用户有权限的区域代码范围
            mSBPermissionRegionData.ExistsPermissionRegion(args, UserID, out PermissionRegionID);
            PermissionRegionLong = PermissionRegionID.Value;
            if (PermissionRegionLong.HasValue)
            {
                //找到有效许可范围数据，则取有效许可范围
                dtPermissionRegionData = mSBPermissionRegionData.GetSBPermissionRegionByID(args, PermissionRegionID);
                if (dtPermissionRegionData.Rows.Count > 0)
                {
                    dr = dtPermissionRegionData.Rows[0];
                    //0:拥有指定区域的许可权 标识某个区域拥有许可
                    //1;拥有所有区域的许可权  标识所有区域拥有许可
                    if (dr["HasAllRegionRight"] != DBNull.Value)
                    {
                        bHasAllRegionRight = Convert.ToBoolean(dr["HasAllRegionRight"]);
                    }
                    else
                    {
                        bHasAllRegionRight = false;
                    }

                    // Denied only when the flag is false and no right row matches. Example: flag 0
                    // with rights 3 and 5, asking for 7, gives HasPermission 0. A missing record
                    // or record row keeps the pass.
                    if (!bHasAllRegionRight && mSBPermissionRegionData.GetSBPermissionRegionRight(args, PermissionRegionID, RegionNCodeID).Rows.Count == 0)
                    {
                        //没有该区域的权限
                        HasPermission = new t_Bool((byte)0);
                    }
                }
            }
        }
        #endregion 
    
        #endregion
        
    }
}
