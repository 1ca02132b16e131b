/*
 * Provides insert, update and delete operations for the detail rows of a lattice fitting at the
 * business layer. Each detail row belongs to a fitting header. Every public method forwards its
 * arguments to a data-access object created once in the constructor. OnGetSPTypeMethod translates
 * an SPType code into the matching method name, or into an empty string for unrelated codes. A
 * detail row is linked to its header only at insert time. The update method takes no header ID, so
 * a detail cannot be moved to another header through this class.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public class BLLWPLatticeFittingDetail : BLLObjectBase
    {
        /// <summary>
        /// Data-access object used by all three public methods. It is assigned once in the
        /// constructor.
        /// </summary>
        private IDALWPLatticeFittingDetail WPLatticeFittingDetail;
        public BLLWPLatticeFittingDetail()
        {
            // The cast throws an InvalidCastException at construction if the factory returns an
            // object that does not implement IDALWPLatticeFittingDetail.
            WPLatticeFittingDetail = (IDALWPLatticeFittingDetail)DataOpeartion.CreateWPLatticeFittingDetail();
        }

        /// <summary>
        /// Maps SPType codes to method names. For example, SPType.WPLatticeFittingDetail_Delete
        /// gives "BLLWPLatticeFittingDetail_Delete". The strings must match the public method names
        /// exactly.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strResultMethod = "";
            switch (iSPType)
            {
                case (int)SPType.WPLatticeFittingDetail_Insert: strResultMethod = "BLLWPLatticeFittingDetail_Insert"; break;
                case (int)SPType.WPLatticeFittingDetail_Update: strResultMethod = "BLLWPLatticeFittingDetail_Update"; break;
                case (int)SPType.WPLatticeFittingDetail_Delete: strResultMethod = "BLLWPLatticeFittingDetail_Delete"; break;

                // Unknown codes produce an empty string rather than an error.
                default: strResultMethod = ""; break;
            }
            return strResultMethod;
        }

        #region BLLWPLatticeFittingDetail 公用方法
        /// <summary>
        /// 插入格配件明细的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LatticeFittingDetailID"></param>
        /// <param name="LatticeFittingHeaderID"></param>
        /// <param name="FittingDetailName"></param>
        /// <param name="FittingWidth"></param>
        /// <param name="FittingHeight"></param>
        /// <param name="IsLockSizeScale"></param>
        /// <param name="FittingConnectPointType"></param>
        /// <param name="FittingType"></param>
        /// <param name="FittingConnectLocationJson"></param>
        /// <param name="FittingImage"></param>
        /// <param name="FittingThumbnailImage"></param>
        public void BLLWPLatticeFittingDetail_Insert(DALExecuteArgs args
            , out t_BigID LatticeFittingDetailID, t_BigID LatticeFittingHeaderID, t_BigID ItemNCodeID
            , t_nDesc FittingDetailName, t_Float FittingWidth, t_Float FittingHeight, t_Bool IsLockSizeScale
            , t_Status FittingConnectPointType, t_Status FittingType, t_nLongDesc FittingConnectLocationJson
            , t_Image FittingImage, t_Image FittingThumbnailImage)
        {
            // LatticeFittingHeaderID ties the new row to its header, and ItemNCodeID is passed
            // through as well. The generated detail ID is returned through the out parameter
            // assigned by the data-access call. FittingConnectLocationJson is forwarded as given,
            // without parsing.
            WPLatticeFittingDetail.DALWPLatticeFittingDetail_Insert(args, out LatticeFittingDetailID, LatticeFittingHeaderID, ItemNCodeID
                , FittingDetailName, FittingWidth, FittingHeight, IsLockSizeScale, FittingConnectPointType, FittingType
                , FittingConnectLocationJson, FittingImage, FittingThumbnailImage);
        }

        /// <summary>
        /// 修改格配件明细的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LatticeFittingDetailID"></param>
        /// <param name="FittingDetailName"></param>
        /// <param name="FittingWidth"></param>
        /// <param name="FittingHeight"></param>
        /// <param name="IsLockSizeScale"></param>
        /// <param name="FittingConnectPointType"></param>
        /// <param name="FittingType"></param>
        /// <param name="FittingConnectLocationJson"></param>
        /// <param name="FittingImage"></param>
        /// <param name="FittingThumbnailImage"></param>
        public void BLLWPLatticeFittingDetail_Update(DALExecuteArgs args
            , t_BigID LatticeFittingDetailID, t_BigID ItemNCodeID, t_nDesc FittingDetailName, t_Float FittingWidth
            , t_Float FittingHeight, t_Bool IsLockSizeScale, t_Status FittingConnectPointType, t_Status FittingType
            , t_nLongDesc FittingConnectLocationJson, t_Image FittingImage, t_Image FittingThumbnailImage)
        {
            // Every column except the header link is rewritten. Callers must therefore send the
            // current values of any fields they do not intend to change.
            WPLatticeFittingDetail.DALWPLatticeFittingDetail_Update(args, LatticeFittingDetailID, ItemNCodeID, FittingDetailName
                , FittingWidth, FittingHeight, IsLockSizeScale, FittingConnectPointType, FittingType
                , FittingConnectLocationJson, FittingImage, FittingThumbnailImage);
        }

        /// <summary>
        /// 删除格配件明细的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LatticeFittingDetailID"></param>
        public void BLLWPLatticeFittingDetail_Delete(DALExecuteArgs args
            , t_BigID LatticeFittingDetailID)
        {
            // Deletes one detail row by its own ID. BLLWPLatticeFittingHeader removes all detail
            // rows of a header through a separate by-header delete.
            WPLatticeFittingDetail.DALWPLatticeFittingDetail_Delete(args, LatticeFittingDetailID);
        }
        #endregion
    }
}
