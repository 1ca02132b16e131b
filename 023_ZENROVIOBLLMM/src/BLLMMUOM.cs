/*
 * Applies business rules for unit-of-measure groups and their units on top of the mMMUOM
 * data-access object. Each public method first reads rows through mMMUOM and checks its rules,
 * throwing an Exception with a message when one fails, and only then calls the matching write.
 * Verify resolves an item's group, base unit and secondary unit. Insert, Update and
 * DeleteByUOMGroupID manage groups, and deleting a group runs IsUsedIfDelete first. The BLLMMUOM_
 * methods approve, unapprove and edit single units, and OnGetSPTypeMethod maps numeric operation
 * codes to these method names for the base class.
 */
using System;
using System.Data;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALProfile;

using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLMM; 
using CYSAREX.DWPUB.BBModels;
using Pelvevik.Common;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 业务逻辑类计量单位组BLLMMUOM
    /// </summary>
    public class BLLMMUOM : BLLObjectBase, IBLLMMUOM
    {
        #region  
            /// <summary>
        /// 全局变量声明
        /// </summary>
        public IDALMMUOM mMMUOM;
        public IDALMMItemBase mMMItemBase;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLMMUOM()
        {
            // The data-access objects come from the DataOpeartion factory once per instance, and
            // every method below shares them.
            mMMUOM = DataOpeartion.CreateDALMMUOM();
            mMMItemBase = DataOpeartion.CreateDALMMItemBase();
        }
        #endregion

        #region  OnGetSPTypeMethod重写
        /// <summary>
        /// 重写内存数据对象自动生成对应SQL语句中，对应对象名称，然后交给DAL中日志对象使用。
        /// </summary> 
        /// <param name="iSPType"></param>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Each of the nine codes returns the name of one public method of this class. Any
            // other code gives an empty string.
            switch (iSPType)
            {
                case 1017000:
                    return "Verify";
                case 1017001:
                    return "Insert";
                case 1017002:
                    return "Update";
                case 1017003:
                    return "DeleteByUOMGroupID";
                case 1017004:
                    return "BLLMMUOM_Approve";
                case 1017005:
                    return "BLLMMUOM_UnApprove";
                case 1017006:
                    return "BLLMMUOM_InsertUOM";
                case 1017007:
                    return "BLLMMUOM_UpdateUOM";
                case 1017008:
                    return "BLLMMUOM_DeleteUOM";
                default: return "";
            }

        }
        #endregion
        #region 公共方法
        #region 验证转换率
        /// <summary>
        /// 验证转换率
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="UOMID"></param>
        /// <param name="SndUOMID"></param>
        /// <param name="ConvertRate">转换率</param>
        public void Verify(DALExecuteArgs args, t_BigID ItemNCodeID, ref t_ID UOMID, ref t_ID SndUOMID, ref t_Float ConvertRate, ref t_Qty PrimaryQty, ref t_Qty SecondQty,ref t_Qty PrimaryQty_two, ref t_Qty SecondQty_two)
        {
            // ID holds the item's unit group ID. It keeps its default when the item lookup below
            // returns no row, and the base-unit lookup then runs with that default.
            t_ID ID = default(t_ID);
            t_Float ConvertRate_two = default(t_Float);
            //换算类型 固定值还是变量 同一个物料转换类型只能有一个 
            t_Status ConvertRateType = default(t_Status), ConvertRateDirect = default(t_Status);

            t_nCode UOMGroup = default(t_nCode);
            // Only the first row of the item's group lookup is used. SndUOMID is overwritten only
            // when the column is not DBNull, so a value the caller passed in survives a null
            // column.
            using (DataTable dtIGroup = mMMUOM.GetItemGroup(args, ItemNCodeID))
            {
                if (dtIGroup.Rows.Count > 0)
                {
                    DataRow dr = dtIGroup.Rows[0];
                    ID.Value = Convert.ToInt32(dr["UOMGroupID"]);
                    if (dr["SndUOMID"] != DBNull.Value)
                    {
                        SndUOMID.Value = Convert.ToInt32(dr["SndUOMID"]);
                    }
                    // The group name is kept only for the error message thrown when the group has
                    // no base unit.
                    UOMGroup.Value = (dr["UOMGroup"].ToString()).TrimEnd();
                }
            }
            // The first row returned for the group gives the base unit, which is written back to
            // the caller through UOMID. No row means the group has no base unit, and the call
            // fails before any secondary-unit check.
            using (DataTable dtGroupBase = mMMUOM.GetUOMByGroup(args, ID))
            {
                if (dtGroupBase.Rows.Count > 0)
                {
                    UOMID.Value = Convert.ToInt32(dtGroupBase.Rows[0]["UOMID"]);
                }
                else
                {
                    throw new Exception("产品的计量单位组（" + UOMGroup.Value + "）未定义基本单位。");
                }
            }
            //辅助单位不为空时 才验证
            if (!SndUOMID.Value.HasValue)
            {
                // Without a secondary unit the method ends here, with only UOMID set.
                return;
            }
            #region 根据是否取消设置
            // The lookup is filtered by both the group and the secondary unit, so a row proves the
            // secondary unit belongs to the item's group. Its conversion type, direction and rate
            // are then read from the first row.
            using (DataTable dt = mMMUOM.GetUOMByGroup(args, ID, SndUOMID))
            {
                if (dt.Rows.Count > 0)
                {
                    ConvertRateType.Value = Convert.ToByte(dt.Rows[0]["ConvertRateType"]);
                    ConvertRateDirect.Value = Convert.ToByte(dt.Rows[0]["ConvertRateDirect"]);
                    ConvertRate_two.Value = Convert.ToDecimal(dt.Rows[0]["ConvertRate"]);
                }
                else
                {
                    throw new Exception("辅助单位必须属于物料指定的计量单位组。");
                }
            }
            #endregion
            // This check runs after the membership check, so a secondary unit from another group
            // reports the membership error instead. For example, base unit 5 and secondary unit 5
            // in the same group throw here.
            if (UOMID.Value == SndUOMID.Value)
                throw new Exception("辅助单位不能与主计量单位相同。");
            // Both second-pair quantities pass through IsNullToZero, and only when a secondary
            // unit exists.
            PrimaryQty_two.IsNullToZero();
            SecondQty_two.IsNullToZero();
        }

        #endregion

        /// <summary>
        /// 插入单位组
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UOMGroup"></param>
        /// <param name="Description"></param>
        public void Insert(DALExecuteArgs args, out t_BigID UOMGroupID, t_nDesc UOMGroup, t_nDesc Description)
        {
            // Description is normalized with IsNullToEmpty before the insert, and the DAL returns
            // the new group's ID through the out parameter.
            Description.IsNullToEmpty();
            mMMUOM.InsertUOMGroup(args, out UOMGroupID, UOMGroup, Description);
        }

        /// <summary>
        /// 修改单位组
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UOMGroupID"></param>
        /// <param name="UOMGroup"></param>
        /// <param name="Description"></param>
        public void Update(DALExecuteArgs args, t_BigID UOMGroupID, t_nDesc UOMGroup, t_nDesc Description)
        {
            Description.IsNullToEmpty();
            mMMUOM.UpdateUOMGroup(args, UOMGroupID, UOMGroup, Description);
        }

        /// <summary>
        /// 删除单位组
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UOMGroupID"></param>
        public void DeleteByUOMGroupID(DALExecuteArgs args, t_BigID UOMGroupID)
        {
            // The guard throws on any blocking condition, so the delete runs only when every check
            // passes.
            IsUsedIfDelete(args, UOMGroupID);
            mMMUOM.DeleteByUOMGroupID(args, UOMGroupID);
        }

        #endregion
        #region 私有方法
        /// <summary>
        /// 校验是否可以删除
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UOMGroupID"></param>
        private void IsUsedIfDelete(DALExecuteArgs args, t_BigID UOMGroupID)
        {
            // The checks run in order: group in use, then group flags, then each unit. The first
            // failure's message is the one thrown.
            if (mMMUOM.CheckUOMGroupIsUsed(args, UOMGroupID))
            {
                throw new Exception("当前计量单位已被物料使用，无法删除。");
            }
            using (DataTable dt = mMMUOM.GetUOMGroupByID(args, UOMGroupID))
            {
                // A missing group row skips the flag checks silently. IsSysConfig true or an
                // ApproveStatus of 2 blocks deletion.
                if (dt.Rows.Count > 0)
                {
                    bool IsSysConfig = Convert.ToBoolean(dt.Rows[0]["IsSysConfig"]);
                    int ApproveStatus = Convert.ToInt32(dt.Rows[0]["ApproveStatus"]);
                    if (IsSysConfig == true)
                        throw new Exception("当前计量单位为系统内置数据，不允许删除。");
                    if (ApproveStatus == 2)
                        throw new Exception("当前计量单位已审核,无法删除");
                }
            }

            DataTable dtBase = mMMUOM.GetUOMByUOMGroupID(args, UOMGroupID);
            // A null table ends the checks and leaves the group deletable. An empty table gives
            // the same result through the loop.
            if (dtBase == null)
            {
                return;
            }
            foreach (DataRow dr in dtBase.Rows)
            {
                t_BigID UOMID = new t_BigID();
                // UOMID is read as Int32 and widened to long to fill the t_BigID.
                UOMID.SetValueWithObject((long)Convert.ToInt32(dr["UOMID"]));
                if (mMMUOM.CheckUOMIsUsed(args, UOMID))
                {
                    throw new Exception("当前计量单位已被物料使用，无法删除。");
                }
                if (mMMUOM.VeriyUOMIFIsSysConfig(args, UOMID))
                {
                    throw new Exception("当前数据为系统内置数据，不允许删除。");
                }
            }
        }

        #endregion

        /// <summary>
        /// 计量单位组审核
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UOMGroupID"></param>
        public void BLLMMUOM_Approve(DALExecuteArgs args, t_BigID UOMGroupID)
        {
            using (DataTable dtUOMGroupByID = mMMUOM.GetUOMGroupByID(args, UOMGroupID))
            {
                // Only an ApproveStatus of 2 blocks approval. Any other value, or no row at all,
                // lets the DAL approve run.
                if (dtUOMGroupByID.Rows.Count > 0)
                {
                    //审核
                    if (Convert.ToInt32(dtUOMGroupByID.Rows[0]["ApproveStatus"]) == 2)
                        throw new Exception("当前计量单位已审核,无法再审核");
                }
            }

            mMMUOM.DALMMUOM_Approve(args, UOMGroupID);
        }

        /// <summary>
        /// 计量单位组反审核
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UOMGroupID"></param>
        public void BLLMMUOM_UnApprove(DALExecuteArgs args, t_BigID UOMGroupID)
        {
            using (DataTable dtUOMGroupByID = mMMUOM.GetUOMGroupByID(args, UOMGroupID))
            {
                // System-configured groups and status 0 are rejected. Other statuses, or a missing
                // row, go on to the DAL unapprove.
                if (dtUOMGroupByID.Rows.Count > 0)
                {
                    bool IsSysConfig = Convert.ToBoolean(dtUOMGroupByID.Rows[0]["IsSysConfig"]);
                    int ApproveStatus = Convert.ToInt32(dtUOMGroupByID.Rows[0]["ApproveStatus"]);
                    if (IsSysConfig == true)
                        throw new Exception("当前计量单位为系统内置数据，不允许反审核。");
                    if (ApproveStatus == 0) //编辑时无法反审核
                        throw new Exception("当前计量单位未审核,无法反审核");
                }
            }
            mMMUOM.DALMMUOM_UnApprove(args, UOMGroupID);
        }

        /// <summary>
        /// 新增计量单位
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UOMGroupID"></param>
        /// <param name="UOM"></param>
        /// <param name="IsBaseUOM">是否基本单位</param>
        public void BLLMMUOM_InsertUOM(DALExecuteArgs args, out t_BigID UOMID, t_BigID UOMGroupID, t_nDesc UOM, t_Bool IsBaseUOM)
        {
            IsBaseUOM.IsNullToZero();
            using (DataTable dtGroupBase = mMMUOM.GetUOMByUOMGroupID(args, UOMGroupID))
            {
                // When the group has no units yet, the caller's flag is replaced so the first unit
                // always becomes the base unit. For example, inserting a unit into an empty group
                // with IsBaseUOM 0 still stores it as the base unit.
                if (dtGroupBase.Rows.Count == 0)
                {
                    //第一个设为基本单位
                    IsBaseUOM = new t_Bool((byte)1);
                }
            }

            mMMUOM.DALMMUOM_InsertUOM(args, out UOMID, UOMGroupID, UOM, IsBaseUOM);
        }

        /// <summary>
        /// 修改计量单位
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UOMID"></param>
        /// <param name="UOM"></param>
        public void BLLMMUOM_UpdateUOM(DALExecuteArgs args, t_BigID UOMID, t_nDesc UOM)
        {
            // Only the unit name is passed to the DAL here, with no in-use or approval check
            // before the update.
            mMMUOM.DALMMUOM_UpdateUOM(args, UOMID, UOM);
        }

        /// <summary>
        /// 删除计量单位
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UOMID"></param>
        public void BLLMMUOM_DeleteUOM(DALExecuteArgs args, t_BigID UOMID)
        {
            // These are the same two per-unit checks that group deletion runs, applied to a single
            // unit before it is deleted.
            if (mMMUOM.CheckUOMIsUsed(args, UOMID))
            {
                throw new Exception("当前计量单位已被物料使用，无法删除。");
            }
            if (mMMUOM.VeriyUOMIFIsSysConfig(args, UOMID))
            {
                throw new Exception("当前数据为系统内置数据，不允许删除。");
            }
            mMMUOM.DALMMUOM_DeleteUOM(args, UOMID);
        }
    }
}
