/*
 * Forwards insert, update and delete of fixed items in a fitting package to a data-access object
 * that DataOpeartion creates once in the constructor. None of the three operations adds validation
 * or checks of its own before delegating, so each call reaches the data layer with its arguments
 * unchanged. OnGetSPTypeMethod maps three consecutive numeric operation codes to the stored
 * procedure names for these operations, and unknown codes yield an empty name.
 */
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DWPUB.BLL;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.SPID;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP
{
    public class BLLWPFittingPackageFixedItem : BLLObjectBase
    {
        /// <summary>
        /// The field is public, so code outside the class can read it or replace the object that
        /// every operation below delegates to.
        /// </summary>
        public IDALWPFittingPackageFixedItem mWPFittingPackageFixedItem = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLWPFittingPackageFixedItem()
        {
            // The factory result is cast to the interface, so a factory object of another type
            // throws InvalidCastException while this object is being constructed.
            this.mWPFittingPackageFixedItem = (IDALWPFittingPackageFixedItem)DataOpeartion.CreateWPFittingPackageFixedItem();
        }
        #region GetSPType

        /// <summary>
        /// 获取存储过程的名字
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string spname = "";

            // Codes 1234000, 1234001 and 1234002 give the insert, update and delete names in that
            // order; for example, 1234003 matches no case and returns an empty string.
            switch (iSPType)
            {
                case 1234000:
                    spname = "WPFittingPackageFixedItem_Insert";
                    break;
                case 1234001:
                    spname = "WPFittingPackageFixedItem_Update";
                    break;
                case 1234002:
                    spname = "WPFittingPackageFixedItem_Delete";
                    break;
            }

            return spname;
        }
        #endregion

        /// <summary>
        /// 增加WPFittingPackageFixedItem
        /// </summary>
        /// <param name="FittingPackageFixedItemID">FittingPackageFixedItemID</param>
        /// <param name="FittingPackageProjectID">FittingPackageProjectID</param>
        /// <param name="ItemNCodeID">ItemNCodeID</param>
        /// <param name="ItemQty">ItemQty</param>
        /// <param name="BOMDoorStructID">BOMDoorStructID</param>
        public void WPFittingPackageFixedItem_Insert(ZENROVIO.DALProfile.DALExecuteArgs args, ref t_BigID FittingPackageFixedItemID, t_BigID FittingPackageProjectID, t_BigID ItemNCodeID, t_Qty ItemQty, t_BigID BOMDoorStructID)
        {
            // The new item's ID is passed by ref so any value the data layer assigns reaches the
            // caller, while project, item code, quantity and door-structure IDs pass through as
            // given.
            this.mWPFittingPackageFixedItem.WPFittingPackageFixedItem_Insert(args, ref FittingPackageFixedItemID, FittingPackageProjectID, ItemNCodeID, ItemQty, BOMDoorStructID);
        }

        /// <summary>
        /// 更新WPFittingPackageFixedItem
        /// </summary>
        /// <param name="FittingPackageFixedItemID">FittingPackageFixedItemID</param>
        /// <param name="FittingPackageProjectID">FittingPackageProjectID</param>
        /// <param name="ItemNCodeID">ItemNCodeID</param>
        /// <param name="ItemQty">ItemQty</param>
        /// <param name="BOMDoorStructID">BOMDoorStructID</param>
        public void WPFittingPackageFixedItem_Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FittingPackageFixedItemID, t_BigID FittingPackageProjectID, t_BigID ItemNCodeID, t_Qty ItemQty, t_BigID BOMDoorStructID)
        {
            // Unlike insert, the ID is passed by value here because it identifies an existing row,
            // and the caller's variable cannot be changed.
            this.mWPFittingPackageFixedItem.WPFittingPackageFixedItem_Update(args, FittingPackageFixedItemID, FittingPackageProjectID, ItemNCodeID, ItemQty, BOMDoorStructID);
        }

        /// <summary>
        /// 删除WPFittingPackageFixedItem
        /// </summary>
        /// <param name="FittingPackageFixedItemID">FittingPackageFixedItemID</param>
        public void WPFittingPackageFixedItem_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FittingPackageFixedItemID)
        {
            // Delete needs only the item ID and passes it through with the execution args.
            this.mWPFittingPackageFixedItem.WPFittingPackageFixedItem_Delete(args, FittingPackageFixedItemID);
        }
    }
}
