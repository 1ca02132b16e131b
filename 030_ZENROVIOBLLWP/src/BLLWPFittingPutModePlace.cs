/*
 * Business-layer wrapper for fitting put-mode place records. The constructor gets a data-access
 * object from DALFactoryWP, and the insert, update and delete methods pass their arguments to it
 * unchanged, along with the caller's DALExecuteArgs. Separately, OnGetSPTypeMethod overrides the
 * base class hook to turn one of three private integer codes into a stored-procedure name.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLWP
{   
	/// <summary>
	/// WPFittingPutModePlace
	/// </summary>
	public class BLLWPFittingPutModePlace : BLLObjectBase
	{
        /// <summary>
        /// Operation codes for the override below; each must match one of its cases, or the lookup
        /// yields an empty name.
        /// </summary>
        private const int ISPInsert = 1233500;
        private const int ISPUpdate = 1233501;
        private const int ISPDelete = 1233502;

        #region 构造函数
        /// <summary>
        /// Public and assigned once in the constructor; every insert, update and delete here goes
        /// through it.
        /// </summary>
        public IDALWP.IDALWPFittingPutModePlace mWPFittingPutModePlace;
        public BLLWPFittingPutModePlace()
        {
            mWPFittingPutModePlace = DALFactoryWP.DataOpeartion.CreateWPFittingPutModePlace();
        }
        #endregion 构造函数

        #region 为了执行存储过程（如果需要自定义的功能，重载此方法）
        /// <summary>
        /// Maps an operation code to its stored-procedure name, e.g. 1233501 gives
        /// WPFittingPutModePlace_Update; any code outside the three constants returns an empty
        /// string rather than throwing.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethod;
             
            switch (iSPType)
            {
                case ISPInsert : sMethod = "WPFittingPutModePlace_Insert";
                    break;
                case ISPUpdate : sMethod = "WPFittingPutModePlace_Update";
                    break;
                case ISPDelete : sMethod = "WPFittingPutModePlace_Delete";
                    break;
                default : sMethod = "";
                    break;
            }
            return sMethod;
        }
        #endregion  为了执行存储过程（如果需要自定义的功能，重载此方法）
        /// <summary>
        ///  增加对象实体 WPFittingPutModePlace
        /// </summary>
        public void WPFittingPutModePlace_Insert(DALProfile.DALExecuteArgs args, ref t_BigID FittingPutModePlaceID,  t_BigID FittingPutModeID, t_ID PlaceNumber, t_nDesc PlaceCode, t_Status PlaceLockDirection, t_Status PlaceDirection)
         {
            // FittingPutModePlaceID is passed by ref, so any value the data layer assigns to it
            // reaches the caller.
            mWPFittingPutModePlace.WPFittingPutModePlace_Insert(args,ref  FittingPutModePlaceID, FittingPutModeID, PlaceNumber, PlaceCode, PlaceLockDirection, PlaceDirection);
         }

        /// <summary>
        ///  更新对象实体 WPFittingPutModePlace
        /// </summary>
        public void WPFittingPutModePlace_Update(DALProfile.DALExecuteArgs args, t_BigID FittingPutModePlaceID,  t_BigID FittingPutModeID, t_ID PlaceNumber, t_nDesc PlaceCode, t_Status PlaceLockDirection, t_Status PlaceDirection)
        {
            mWPFittingPutModePlace.WPFittingPutModePlace_Update(args,FittingPutModePlaceID, FittingPutModeID, PlaceNumber, PlaceCode, PlaceLockDirection, PlaceDirection);
        }

        /// <summary>
        ///  删除对象实体 WPFittingPutModePlace
        /// </summary>
        public void WPFittingPutModePlace_Delete( DALProfile.DALExecuteArgs args, t_BigID FittingPutModePlaceID)
        {
            mWPFittingPutModePlace.WPFittingPutModePlace_Delete(args,FittingPutModePlaceID);
        }
    }
}
