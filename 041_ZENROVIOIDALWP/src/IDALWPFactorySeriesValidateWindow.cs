/*
 * Declares data access for the validation windows of a factory series and their detail rows. It
 * covers insert, update and delete for both, plus a copy between series. A window stores two
 * t_Image values, WindowSerialize and WindowImage. Detail rows point to their window through
 * FactorySeriesValidateWindowID. They hold attribute values typed as quantities and text, where
 * the structure detail rows hold formulas for the same attribute names.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPFactorySeriesValidateWindow
    {
        /// <summary>
        /// 添加窗型
        /// </summary>
        void WPFactorySeriesValidateWindow_Insert(DALExecuteArgs args, out t_BigID FactorySeriesValidateWindowID,
             t_BigID FactorySeriesID,
            t_Image WindowSerialize,
             t_Image WindowImage);

        /// <summary>
        /// Keyed by FactorySeriesValidateWindowID. The series ID and both images are sent again in
        /// full.
        /// </summary>
        void WPFactorySeriesValidateWindow_Update(DALExecuteArgs args, t_BigID FactorySeriesValidateWindowID, 
            t_BigID FactorySeriesID, t_Image WindowSerialize, t_Image WindowImage);


        void WPFactorySeriesValidateWindow_Delete(DALExecuteArgs args, t_BigID FactorySeriesValidateWindowID);
 

        /// <summary>
        /// The new detail ID comes back through out. Note that SndChildItemQty comes before
        /// ChildItemQty; both are t_Qty, so reversing them at a call site compiles silently.
        /// </summary>
        void WPFactorySeriesValidateDetail_Insert(DALExecuteArgs args, out t_BigID FactorySeriesValidateDetailID, t_BigID FactorySeriesValidateWindowID,
            t_BigID ChildItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6, t_Qty SndChildItemQty, t_Qty ChildItemQty,
            t_Desc DoorIncisionValue,
            t_Status BOMDoorFormulaType,
            t_BigID BOMDoorStructID,
            t_Desc InStallDirection,
            t_Desc SingleNumName,
            t_Desc StructCodeKey,
            t_Code BOMDoorShapeIndexName);

        /// <summary>
        /// Same field order as the detail insert, with FactorySeriesValidateDetailID as the key
        /// instead of an out value.
        /// </summary>
        void WPFactorySeriesValidateDetail_Update(DALExecuteArgs args, t_BigID FactorySeriesValidateDetailID, t_BigID FactorySeriesValidateWindowID,
            t_BigID ChildItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_Qty SndChildItemQty, t_Qty ChildItemQty, t_Desc DoorIncisionValue, t_Status BOMDoorFormulaType,
            t_BigID BOMDoorStructID, t_Desc InStallDirection, t_Desc SingleNumName, t_Desc StructCodeKey, t_Code BOMDoorShapeIndexName);


        void WPFactorySeriesValidateDetail_Delete(DALExecuteArgs args, t_BigID FactorySeriesValidateDetailID);

        /// <summary>
        /// The target FactorySeriesID comes first and RefFactorySeriesID second. Both are t_BigID,
        /// so swapping them compiles without error.
        /// </summary>
        void WPFactorySeriesValidateWindow_Copy(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID RefFactorySeriesID);
    }
}
