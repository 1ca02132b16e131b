/*
 * Business-layer wrapper for factory-series validation windows and their detail rows. Each public
 * method forwards its arguments unchanged to the data-access object held in
 * _WPFactorySeriesValidateWindow. OnGetSPTypeMethod maps numeric operation codes to the matching
 * operation names. The constructor runs the base Init and then creates the data-access object, so
 * every method depends on construction having finished. Windows and details are written by
 * separate calls, and a detail carries the ID of its window, so a caller adding both needs the
 * window ID from the window insert first.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
namespace ZENROVIO.BLLWP
{
    public class BLLWPFactorySeriesValidateWindow : BLLObjectBase
    {
        /// <summary>
        /// Assigned once in the constructor and never reassigned; all public methods delegate to
        /// it.
        /// </summary>
        private IDALWPFactorySeriesValidateWindow _WPFactorySeriesValidateWindow;
        public BLLWPFactorySeriesValidateWindow()
        {
            this.Init(this);
            // The factory result is cast explicitly, so if it returned an object of another type
            // the cast would throw InvalidCastException and no instance would be created.
            _WPFactorySeriesValidateWindow = (IDALWPFactorySeriesValidateWindow)DataOpeartion.CreateWPFactorySeriesValidateWindow();
        }

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sSQL = "";
            // Codes 1231501–1231503 are window insert, update and delete, 1231504–1231506 are the
            // same three for details, and 1231507 is the copy. For example, 1231504 yields
            // "WPFactorySeriesValidateDetail_Insert". Any other code matches no case and returns
            // sSQL's empty initial value.
            switch (iSPType)
            {
                case 1231501:
                    sSQL = "WPFactorySeriesValidateWindow_Insert";
                    break;
                case 1231502:
                    sSQL = "WPFactorySeriesValidateWindow_Update";
                    break;
                case 1231503:
                    sSQL = "WPFactorySeriesValidateWindow_Delete";
                    break;
                case 1231504:
                    sSQL = "WPFactorySeriesValidateDetail_Insert";
                    break;
                case 1231505:
                    sSQL = "WPFactorySeriesValidateDetail_Update";
                    break;
                case 1231506:
                    sSQL = "WPFactorySeriesValidateDetail_Delete";
                    break;
                case 1231507:
                    sSQL = "WPFactorySeriesValidateWindow_Copy";
                    break;
            }
            return sSQL;
        }

        /// <summary>
        /// WPFactorySeriesValidateWindow_Insert
        /// </summary>
        public void WPFactorySeriesValidateWindow_Insert(DALExecuteArgs args,out t_BigID FactorySeriesValidateWindowID,t_BigID FactorySeriesID,t_Image WindowSerialize,t_Image WindowImage)
        {
            // FactorySeriesValidateWindowID is an out parameter filled in by the data-access
            // insert. The caller receives the new window's ID here, and the detail methods take
            // that ID as FactorySeriesValidateWindowID.
            _WPFactorySeriesValidateWindow.WPFactorySeriesValidateWindow_Insert(args,out FactorySeriesValidateWindowID,FactorySeriesID,WindowSerialize,WindowImage);
        }
        /// <summary>
        /// WPFactorySeriesValidateWindow_Update
        /// </summary>
        public void WPFactorySeriesValidateWindow_Update(DALExecuteArgs args,t_BigID FactorySeriesValidateWindowID,t_BigID FactorySeriesID,t_Image WindowSerialize,t_Image WindowImage)
        {
            _WPFactorySeriesValidateWindow.WPFactorySeriesValidateWindow_Update(args,FactorySeriesValidateWindowID,FactorySeriesID,WindowSerialize,WindowImage);
        }
        /// <summary>
        /// WPFactorySeriesValidateWindow_Delete
        /// </summary>
        public void WPFactorySeriesValidateWindow_Delete(DALExecuteArgs args,t_BigID FactorySeriesValidateWindowID)
        {
            // Only the window ID is passed, and this method does nothing with the window's detail
            // rows itself.
            _WPFactorySeriesValidateWindow.WPFactorySeriesValidateWindow_Delete(args,FactorySeriesValidateWindowID);
        }
        /// <summary>
        /// WPFactorySeriesValidateWindow_Copy
        /// </summary>
        public void WPFactorySeriesValidateWindow_Copy(DALExecuteArgs args,t_BigID FactorySeriesID,t_BigID RefFactorySeriesID)
        {
            // Both IDs are t_BigID, so swapping FactorySeriesID and RefFactorySeriesID would still
            // compile. The order here must match the data-access signature.
            _WPFactorySeriesValidateWindow.WPFactorySeriesValidateWindow_Copy(args,FactorySeriesID,RefFactorySeriesID);
        }
        /// <summary>
        /// WPFactorySeriesValidateDetail_Insert
        /// </summary>
        public void WPFactorySeriesValidateDetail_Insert(DALExecuteArgs args,out t_BigID FactorySeriesValidateDetailID,t_BigID FactorySeriesValidateWindowID,t_BigID ChildItemNCodeID,t_Qty ItemAttrib1,t_Qty ItemAttrib2,t_Qty ItemAttrib3,t_nDesc ItemAttrib4,t_nDesc ItemAttrib5,t_nDesc ItemAttrib6,t_Qty SndChildItemQty,t_Qty ChildItemQty,t_Desc DoorIncisionValue,t_Status BOMDoorFormulaType,t_BigID BOMDoorStructID,t_Desc InStallDirection,t_Desc SingleNumName,t_Desc StructCodeKey,t_Code BOMDoorShapeIndexName)
        {
            // Arguments go through in exactly the declared order. Several neighbours share a type:
            // ItemAttrib1–3 and the two quantities are t_Qty, ItemAttrib4–6 are t_nDesc, and four
            // values are t_Desc. A swapped pair would therefore compile and pass values to the
            // wrong parameters. FactorySeriesValidateDetailID comes back as an out value.
            _WPFactorySeriesValidateWindow.WPFactorySeriesValidateDetail_Insert(args,out FactorySeriesValidateDetailID,FactorySeriesValidateWindowID,ChildItemNCodeID,ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6,SndChildItemQty,ChildItemQty,DoorIncisionValue,BOMDoorFormulaType,BOMDoorStructID,InStallDirection,SingleNumName,StructCodeKey,BOMDoorShapeIndexName);
        }
        /// <summary>
        /// WPFactorySeriesValidateDetail_Update
        /// </summary>
        public void WPFactorySeriesValidateDetail_Update(DALExecuteArgs args,t_BigID FactorySeriesValidateDetailID,t_BigID FactorySeriesValidateWindowID,t_BigID ChildItemNCodeID,t_Qty ItemAttrib1,t_Qty ItemAttrib2,t_Qty ItemAttrib3,t_nDesc ItemAttrib4,t_nDesc ItemAttrib5,t_nDesc ItemAttrib6,t_Qty SndChildItemQty,t_Qty ChildItemQty,t_Desc DoorIncisionValue,t_Status BOMDoorFormulaType,t_BigID BOMDoorStructID,t_Desc InStallDirection,t_Desc SingleNumName,t_Desc StructCodeKey,t_Code BOMDoorShapeIndexName)
        {
            // Takes the same argument list as the detail insert, with the detail ID passed in
            // rather than returned, and the same ordering care applies.
            _WPFactorySeriesValidateWindow.WPFactorySeriesValidateDetail_Update(args,FactorySeriesValidateDetailID,FactorySeriesValidateWindowID,ChildItemNCodeID,ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6,SndChildItemQty,ChildItemQty,DoorIncisionValue,BOMDoorFormulaType,BOMDoorStructID,InStallDirection,SingleNumName,StructCodeKey,BOMDoorShapeIndexName);
        }
        /// <summary>
        /// WPFactorySeriesValidateDetail_Delete
        /// </summary>
        public void WPFactorySeriesValidateDetail_Delete(DALExecuteArgs args,t_BigID FactorySeriesValidateDetailID)
        {
            // Removes one detail by its own ID and passes nothing about the parent window.
            _WPFactorySeriesValidateWindow.WPFactorySeriesValidateDetail_Delete(args,FactorySeriesValidateDetailID);
        }
    }
}
