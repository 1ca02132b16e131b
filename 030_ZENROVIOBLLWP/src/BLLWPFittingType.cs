/*
 * Business-layer wrapper for fitting type records, built like the other wrappers here. A
 * data-access object from DALFactoryWP does the work for insert, update and delete, and each
 * method forwards its arguments and DALExecuteArgs unchanged. OnGetSPTypeMethod translates this
 * class's three private codes into stored-procedure names for the base class.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLWP
{   
	/// <summary>
	/// WPFittingType
	/// </summary>
	public class BLLWPFittingType : BLLObjectBase
	{
        /// <summary>
        /// Codes 1233300 to 1233302 are distinct from the other wrappers' codes; they only have
        /// meaning through the switch in OnGetSPTypeMethod.
        /// </summary>
        private const int ISPInsert = 1233300;
        private const int ISPUpdate = 1233301;
        private const int ISPDelete = 1233302;

        #region 构造函数
        public IDALWP.IDALWPFittingType mWPFittingType;
        public BLLWPFittingType()
        {
            mWPFittingType = DALFactoryWP.DataOpeartion.CreateWPFittingType();
        }
        #endregion 构造函数

        #region 为了执行存储过程（如果需要自定义的功能，重载此方法）
        /// <summary>
        /// Returns, for example, WPFittingType_Delete for 1233302; an unrecognised code yields an
        /// empty string instead of an error.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethod;
             
            switch (iSPType)
            {
                case ISPInsert : sMethod = "WPFittingType_Insert";
                    break;
                case ISPUpdate : sMethod = "WPFittingType_Update";
                    break;
                case ISPDelete : sMethod = "WPFittingType_Delete";
                    break;
                default : sMethod = "";
                    break;
            }
            return sMethod;
        }
        #endregion  为了执行存储过程（如果需要自定义的功能，重载此方法）
        /// <summary>
        ///  增加对象实体 WPFittingType
        /// </summary>
        public void WPFittingType_Insert(DALProfile.DALExecuteArgs args, ref t_BigID FittingTypeID,  t_nDesc FittingTypeName, t_Status FittingLockDirection, t_Image FittingTypeImage)
         {
            // The ref key lets the data layer's assignment to FittingTypeID flow back to the
            // caller; the name, lock direction and image pass through without checks here.
            mWPFittingType.WPFittingType_Insert(args,ref  FittingTypeID, FittingTypeName, FittingLockDirection, FittingTypeImage);
         }

        /// <summary>
        ///  更新对象实体 WPFittingType
        /// </summary>
        public void WPFittingType_Update(DALProfile.DALExecuteArgs args, t_BigID FittingTypeID,  t_nDesc FittingTypeName, t_Status FittingLockDirection, t_Image FittingTypeImage)
        {
            mWPFittingType.WPFittingType_Update(args,FittingTypeID, FittingTypeName, FittingLockDirection, FittingTypeImage);
        }

        /// <summary>
        ///  删除对象实体 WPFittingType
        /// </summary>
        public void WPFittingType_Delete( DALProfile.DALExecuteArgs args, t_BigID FittingTypeID)
        {
            mWPFittingType.WPFittingType_Delete(args,FittingTypeID);
        }
    }
}
