/*
 * Business-layer wrapper linking material items to fitting types, using a data-access object from
 * DALFactoryWP. Unlike the sibling wrappers, insert and update first ask the data layer whether
 * the material item is already linked and throw if so, keeping each material under one fitting
 * type; delete forwards directly. OnGetSPTypeMethod maps this class's three codes to
 * stored-procedure names.
 */
using System;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLWP
{   
	/// <summary>
	/// WPFittingTypeItem
	/// </summary>
	public class BLLWPFittingTypeItem : BLLObjectBase
	{
        private const int ISPInsert = 1233700;
        private const int ISPUpdate = 1233701;
        private const int ISPDelete = 1233702;

        #region 构造函数
        public IDALWP.IDALWPFittingTypeItem mWPFittingTypeItem;
        public BLLWPFittingTypeItem()
        {
            mWPFittingTypeItem = DALFactoryWP.DataOpeartion.CreateWPFittingTypeItem();
        }
        #endregion 构造函数

        #region 为了执行存储过程（如果需要自定义的功能，重载此方法）
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethod;
             
            switch (iSPType)
            {
                case ISPInsert : sMethod = "WPFittingTypeItem_Insert";
                    break;
                case ISPUpdate : sMethod = "WPFittingTypeItem_Update";
                    break;
                case ISPDelete : sMethod = "WPFittingTypeItem_Delete";
                    break;
                default : sMethod = "";
                    break;
            }
            return sMethod;
        }
        #endregion  为了执行存储过程（如果需要自定义的功能，重载此方法）
        /// <summary>
        ///  增加对象实体 WPFittingTypeItem
        /// </summary>
        public void WPFittingTypeItem_Insert(DALProfile.DALExecuteArgs args, ref t_BigID FittingTypeItemID,  t_BigID FittingTypeID, t_BigID ItemNCodeID)
         {
            //跟物料进行关联
            if (mWPFittingTypeItem.ExistsItemNCodeID(args, ItemNCodeID))
                throw new Exception("物料只属于一种配件类型");
            // This runs only after the duplicate check passes; the key is passed by ref, so a
            // value assigned by the data layer is visible to the caller.
            mWPFittingTypeItem.WPFittingTypeItem_Insert(args, ref FittingTypeItemID, FittingTypeID, ItemNCodeID);
            FittingTypeItemID.SetValueWithObject(FittingTypeItemID.Value);
         }

        /// <summary>
        ///  更新对象实体 WPFittingTypeItem
        /// </summary>
        public void WPFittingTypeItem_Update(DALProfile.DALExecuteArgs args, t_BigID FittingTypeItemID,  t_BigID ItemNCodeID)
        {
            // This overload also receives the row's own key, unlike the insert check; a hit throws
            // before any update is attempted.
            if (mWPFittingTypeItem.ExistsItemNCodeID(args, FittingTypeItemID, ItemNCodeID))
                throw new Exception("物料只属于一种配件类型");

            // Only the material item can be changed here; FittingTypeID is not a parameter, so
            // this method cannot move the link to another fitting type.
            mWPFittingTypeItem.WPFittingTypeItem_Update(args, FittingTypeItemID, ItemNCodeID);
        }

        /// <summary>
        ///  删除对象实体 WPFittingTypeItem
        /// </summary>
        public void WPFittingTypeItem_Delete( DALProfile.DALExecuteArgs args, t_BigID FittingTypeItemID)
        {
            mWPFittingTypeItem.WPFittingTypeItem_Delete(args,FittingTypeItemID);
        }
    }
}
