/*
 * Declares the data-access contract for web invoice detail rows and the door, district, price and
 * image data attached to them. Every member takes a DALExecuteArgs as its first argument, so one
 * args object can be passed along a sequence of calls. Insert methods hand new IDs back through
 * out parameters, and later inserts take those IDs as inputs. The door insert returns
 * WEBInvoiceDetailWPDoorID, and the district insert takes it, so a parent row is created before
 * its children. Readers return DataTable. Image getters return strings through ref or out
 * parameters.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALWEBSMInvoiceDetail
    {
        /// <summary>
        /// Because WEBInvoiceDetailID is out, an implementation must assign it before any normal
        /// return, and whatever the caller's variable held beforehand is discarded; InvoiceDetailID
        /// goes in as an ordinary input.
        /// </summary>
        void WEBSMInvoiceDetail_Insert(DALExecuteArgs args, out t_BigID WEBInvoiceDetailID, t_BigID ItemNCodeID, t_BigID InvoiceDetailID);
        /// <summary>
        /// The row is picked by the WEBInvoiceDetailID that the insert above hands back; only
        /// ItemNCodeID is passed as the new value.
        /// </summary>
        void WEBSMInvoiceDetail_Update(DALExecuteArgs args, t_BigID WEBInvoiceDetailID, t_BigID ItemNCodeID);
        void WEBSMInvoiceDetail_Delete(DALExecuteArgs args, t_BigID WEBInvoiceDetailID);

        DataTable SMInvoiceDetail_Get(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// The fully qualified type names here are the same types the using directives bring in, so
        /// this signature matches the others in style only.
        /// </summary>
        System.Data.DataTable SMInvoiceDetail_GetWebWPDoorInfo(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWPDoorInfoID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID);

        DataTable GetSMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID);
        DataTable GetWebSMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID);
        DataTable GetSMInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID);
        DataTable GetWebSMInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID);
        DataTable GetSMInvoiceDetailWPDistrict(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID);
        DataTable GetWebSMInvoiceDetailWPDistrict(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID);
        DataTable GetSMInvoiceDetailWPPrice(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// The three strings are ref, so C# requires the caller to assign each one before the call,
        /// and the implementation may overwrite any of them. GetImage4BillDetail below uses out
        /// instead, so its variables need no prior value.
        /// </summary>
        void GetImage4WindowNew(DALExecuteArgs args, t_BigID InvoiceDetailID, ref string WindowImage, ref string WindowLockImage, ref string WindowVerticalViewImage);
        void DeleleAllWPDoor(DALExecuteArgs args, t_BigID WEBInvoiceDetailID);
        /// <summary>
        /// This takes WEBInvoiceDetailID and WEBInvoiceDetailWPDoorInfoID as inputs, so a caller
        /// building everything at once gets them first from WEBSMInvoiceDetail_Insert and
        /// WEBSMInvoiceDetailWPDoorInfo_Save; the new door ID comes back through out.
        /// </summary>
        void WEBSMInvoiceDetailWPDoor_Insert(DALExecuteArgs args, out t_BigID WEBInvoiceDetailWPDoorID, t_BigID WEBInvoiceDetailID, t_nDesc WPDoorName, t_BigID ItemNCodeID, t_ID PushDoorType
            , t_BigID DoorStructSeriesID, t_BigID WEBInvoiceDetailWPDoorInfoID, t_nDesc ComboBindDoorName, t_BigID FactorySeriesMaterialID
            , t_Qty GaugeW, t_Qty GaugeH, t_Bool IsWPDoubleColor, t_nDesc WPInnerColorNCodeName, t_nDesc WPOuterColorNCodeName, t_nDesc WPColorNCodeName
            , t_Bool IsWPDoubleGlass, t_BigID WPInnerGlassNCodeID, t_BigID WPOuterGlassNCodeID, t_BigID WPGlassNCodeID, t_Status GlassInstallType
            , t_nDesc GlassDescription, t_Qty GlassSpaceWidth, t_BigID FittingItemNCodeID);
        /// <summary>
        /// WEBInvoiceDetailWPDoorID is the value returned by the door insert above, so each
        /// district row can only be written after its door row exists.
        /// </summary>
        void WEBSMInvoiceDetailWPDistrict_Insert(DALExecuteArgs args, out t_BigID WEBInvoiceDetailWPDistrictID, t_BigID WEBInvoiceDetailWPDoorID, t_nDesc WPDistrictName, t_BigID WEBInvoiceDetailID
             , t_Qty DistrictLength, t_Qty DistrictWidth, t_Qty DistrictArea, t_Qty DoorComputePriceQty, t_Price DoorComputePrice, t_Amount DoorComputeAmount
             , t_Bool IsContainScreenWindow, t_ID CellConvertType, t_Bool IsContainAgainstLine, t_ID GlassInstallType, t_Bool IsContainLayer
             , t_ID WPUnitType, t_BigID FittingBOMDoorHeaderID, t_ID WPInnerGlassNCodeID, t_BigID WPOuterGlassNCodeID, t_BigID WPDoubleGlassNCodeID
             , t_nDesc GlassDescription, t_Qty GlassSpaceWidth, t_Bool IsWPDoubleGlass, t_BigID FittingItemNCodeID, t_ID ActivityGlassCount, t_ID ActivityGauzeCount
             , t_ID GlassWaistCount, t_ID ScreenWaistCount, t_Bool IsContainMatting, t_Bool IsFillAluminium);
        /// <summary>
        /// WEBInvoiceDetailWPDoorInfoID is ref, meaning the caller must supply an initial value and
        /// must read the variable again afterwards, since the implementation may replace it.
        /// </summary>
        void WEBSMInvoiceDetailWPDoorInfo_Save(DALExecuteArgs args, ref t_BigID WEBInvoiceDetailWPDoorInfoID, t_BigID DoorStructSeriesID, t_nDesc WindowHeaderName, t_nUser LoginCode
            , t_Image WindowSerialize, t_Status FixedCount, t_Status ActivityCount, t_nDesc WindowMoreInfo, t_Bool IsWPDoubleColor, t_nDesc WPInnerColorNCodeName, t_nDesc WPOuterColorNCodeName, t_nDesc WPColorNCodeName
                                         , t_Bool IsWPDoubleGlass, t_BigID WPInnerGlassNCodeID, t_BigID WPOuterGlassNCodeID, t_BigID WPGlassNCodeID, t_Status GlassInstallType
                                         , t_Status ComboSizeType, t_Qty ComboOuterWidth, t_Qty ComboOuterHeight, t_Qty ComboInnerWidth, t_Qty ComboInnerHeight
              , t_BigID ItemNCodeID, t_ID UOMID, t_ID SndUOMID, t_Float SndUOMRate
               , t_Qty InvoiceQty, t_Qty SndInvoiceQty
               , t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3
               , t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6
               , t_Bool IsLockRate, t_ID SalesUOMID, t_Qty CommonQty, t_nDesc Description
               , t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID, t_BigID DoorParmGroupHeaderID
               , t_Bool IsWPSplit, t_nDesc GlassDescription, t_Qty GlassSpaceWidth, t_BigID FittingItemNCodeID
               , t_nText WindowParmInfo, t_nText WindowImage, t_nText WindowLockImage, t_nText WindowVerticalViewImage, t_Price UnitPrice, t_nText DoorInfoJson);

        void WEBSMInvoiceDetail_UpdateWPDoorInfo(DALExecuteArgs args, t_BigID WEBInvoiceDetailID, t_BigID WEBInvoiceDetailWPDoorInfoID, t_Price UnitPrice);
        /// <summary>
        /// Despite the Get name this returns void; the result arrives through the ref
        /// InvoiceDetailID, which therefore needs a value before the call.
        /// </summary>
        void WEBSMInvoiceDetail_GetIDByInvoiceDetailWPDoorInfoID(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID, t_BigID InvoiceNo, ref t_BigID InvoiceDetailID);
        void GetImage4BillDetail(DALExecuteArgs args, t_BigID BillDetailID, out t_nText WindowPic, out t_nText WindowLockPic, out t_nText WindowVerticalViewPic);

        /// <summary>
        /// Takes the same WEBInvoiceDetailID and InvoiceDetailID pair that the insert receives at
        /// creation, so the link can be set after the row exists.
        /// </summary>
        void UpdateInvoiceDetailID(DALExecuteArgs args, t_BigID WEBInvoiceDetailID, t_BigID InvoiceDetailID);

        /// <summary>
        /// Its parameter list matches the update below, except that WEBInvoiceDetailID is out here
        /// and an input there.
        /// </summary>
        void WEBSMInvoiceDetail_InsertWebTempOrderDetail(DALExecuteArgs args, out t_BigID WEBInvoiceDetailID, t_BigID ItemNCodeID, t_BigID InvoiceDetailID
           , t_Price UnitPrice, t_nDesc DetailBOMParmCode, t_nDesc DetailBOMParmValue, t_Qty OrderQty, t_nDesc Description, t_nText DrawWindowDoorInfo, t_nText MetailImage);
        void WEBSMInvoiceDetail_UpdateWebTempOrderDetail(DALExecuteArgs args, t_BigID WEBInvoiceDetailID, t_BigID ItemNCodeID, t_BigID InvoiceDetailID
            , t_Price UnitPrice, t_nDesc DetailBOMParmCode, t_nDesc DetailBOMParmValue, t_Qty OrderQty, t_nDesc Description, t_nText DrawWindowDoorInfo, t_nText MetailImage);
        /// <summary>
        /// Keyed by InvoiceDetailID, not by the WEBInvoiceDetailID that most other writers here
        /// use.
        /// </summary>
        void WEBSMInvoiceDetail_SaveWindowSerialize(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Image WindowSerialize);
    }
}
