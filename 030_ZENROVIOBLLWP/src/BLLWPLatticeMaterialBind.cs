/*
 * Business-layer entry point for the detail rows under a lattice material setting. The constructor
 * gets a DAL object from the DataOpeartion factory. Insert and update first pass the three formula
 * strings through IsNullToEmpty and the color type through IsNullToZero, then forward everything
 * to that object. Delete forwards only the row ID. OnGetSPTypeMethod maps this entity's three
 * SPType members to name strings.
 */
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using DBWork;
using ZENROVIOPublic;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 格料用料設定細項
    /// </summary>
    public class BLLWPLatticeMaterialBind : BLLObjectBase
    {
        /// <summary>
        /// Set once by the constructor and used by every public method.
        /// </summary>
        private IDALWP.IDALWPLatticeMaterialBind objDAL = null;

        /// <summary>
        /// 建構
        /// </summary>
        public BLLWPLatticeMaterialBind()
            : base()
        {
            // Typed as an interface, so the factory decides which concrete DAL class backs the
            // detail rows.
            objDAL = DataOpeartion.CreateWPLatticeMaterialBind();
        }

        #region 實現對指定SP的調用

        /// <summary>
        /// 返回指定DAL SP名稱信息
        /// </summary>
        /// <param name="iSPType">要求知道的分部方法類型</param>
        /// <returns>DAL SP名稱</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Only this entity's insert, update and delete members are mapped, each to a string
            // identical to its member name.
            switch (iSPType)
            {
                //新增
                case (int)SPType.BLLWPLatticeMaterialBind_Insert:
                    return "BLLWPLatticeMaterialBind_Insert";
                //修改
                case (int)SPType.BLLWPLatticeMaterialBind_Update:
                    return "BLLWPLatticeMaterialBind_Update";
                //刪除
                case (int)SPType.BLLWPLatticeMaterialBind_Delete:
                    return "BLLWPLatticeMaterialBind_Delete";

                // Unmapped values, such as the members used by BLLWPLatticeMaterial, fall through
                // to an empty string and raise no exception.
                default:
                    return "";
            }
        }

        #endregion

        #region 格料用料設定細項

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="args">返回值異常信息</param>
        /// <param name="LatticeMaterialID">格料用料ID</param>
        /// <param name="BOMDoorStructNCodeID">下階料料號</param>
        /// <param name="ItemNCodeID">料號</param>
        /// <param name="ItemAttrib1Formula">屬性1</param>
        /// <param name="ItemAttrib4Formula">屬性4</param>
        /// <param name="ChildItemSndQtyFormula">秒數</param>
        /// <param name="MaterialColorType">配色方式類型(1-預設位置(門版呈現方式固定)2-按照產銷組態的設定)</param>
        /// <param name="ChangedBy">修改人</param>
        /// <param name="ChangeTime">修改時間</param>
        /// <param name="CreatedBy">建立人</param>
        /// <param name="CreateTime">建立時間</param>
        public void BLLWPLatticeMaterialBind_Insert(DALExecuteArgs args, t_BigID LatticeMaterialID, t_BigID BOMDoorStructNCodeID, t_BigID ItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib4Formula, t_Formula ChildItemSndQtyFormula, t_Status MaterialColorType, t_nUser ChangedBy, t_DTSmall ChangeTime, t_nUser CreatedBy, t_DTSmall CreateTime)
        {
            // The three formula fields go through IsNullToEmpty, with the return value discarded,
            // before the DAL call. This matches the string-typed t_Formula.
            ItemAttrib1Formula.IsNullToEmpty();
            ItemAttrib4Formula.IsNullToEmpty();
            ChildItemSndQtyFormula.IsNullToEmpty();
            // The color type uses IsNullToZero instead, the numeric counterpart. Its documented
            // values are 1 and 2.
            MaterialColorType.IsNullToZero();
            // The row is tied to its parent through LatticeMaterialID and to two item numbers,
            // BOMDoorStructNCodeID and ItemNCodeID. The audit fields are forwarded only here.
            objDAL.BLLWPLatticeMaterialBind_Insert(args, LatticeMaterialID, BOMDoorStructNCodeID, ItemNCodeID, ItemAttrib1Formula, ItemAttrib4Formula, ChildItemSndQtyFormula, MaterialColorType, ChangedBy, ChangeTime, CreatedBy, CreateTime);
        }

        /// <summary>
        /// 編輯
        /// </summary>
        /// <param name="args">返回值異常信息</param>
        /// <param name="LatticeMaterialBindID">格料用料設定細項ID</param>
        /// <param name="ItemAttrib1Formula">屬性1</param>
        /// <param name="ItemAttrib4Formula">屬性4</param>
        /// <param name="ChildItemSndQtyFormula">秒數</param>
        /// <param name="MaterialColorType">配色方式類型(1-預設位置(門版呈現方式固定)2-按照產銷組態的設定)</param>
        public void BLLWPLatticeMaterialBind_Update(DALExecuteArgs args, t_BigID LatticeMaterialBindID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib4Formula, t_Formula ChildItemSndQtyFormula, t_Status MaterialColorType)
        {
            // These are the same normalizations as on insert, applied in the same order, so both
            // write paths prepare the formulas and color type alike.
            ItemAttrib1Formula.IsNullToEmpty();
            ItemAttrib4Formula.IsNullToEmpty();
            ChildItemSndQtyFormula.IsNullToEmpty();
            MaterialColorType.IsNullToZero();
            // The row is found by LatticeMaterialBindID alone. Its parent and its two item numbers
            // are not parameters, so this method cannot change them.
            objDAL.BLLWPLatticeMaterialBind_Update(args, LatticeMaterialBindID, ItemAttrib1Formula, ItemAttrib4Formula, ChildItemSndQtyFormula, MaterialColorType);
        }

        /// <summary>
        /// 刪除
        /// </summary>
        /// <param name="args">返回值異常信息</param>
        /// <param name="LatticeMaterialBindID">格料用料設定細項ID</param>
        public void BLLWPLatticeMaterialBind_Delete(DALExecuteArgs args, t_BigID LatticeMaterialBindID)
        {
        
            // Deletion takes only the detail-row ID, with nothing checked at this layer.
            objDAL.BLLWPLatticeMaterialBind_Delete(args, LatticeMaterialBindID);
        }

        #endregion
    }
}
