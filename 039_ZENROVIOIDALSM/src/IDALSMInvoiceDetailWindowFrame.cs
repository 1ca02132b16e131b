/*
 * Declares the data-access contract for the window and door frame data of one sales invoice detail
 * line. Every member takes a DALExecuteArgs first, and many of them are keyed by an
 * InvoiceDetailID. Reads return DataTable rows. Writes return nothing, except InsertCell,
 * InsertNote and InsertStick, which hand back the new row's ID through an out parameter.
 * GetSystemConfig and GetFactorySeries return a single text value through an out parameter instead
 * of a return value.
 */
using System.Data;

using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSM
{
	public interface IDALSMInvoiceDetailWindowFrame
	{
        void UpdateDoorStructID(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID BOMDoorStructHeaderID, t_BigID FactorySeriesID);
        /// <summary>
        /// Takes caller-built text in SetSQL together with the detail ID. GetSMInvoiceDetailSL on
        /// the next line reads by the same InvoiceDetailID.
        /// </summary>
        void ModifySMInvoiceDetailSL(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc SetSQL);
        DataTable GetSMInvoiceDetailSL(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetFrameSplitArea(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// This is the only member that takes a whole query text and no key. The shape of the
        /// returned DataTable depends entirely on the QuerySQL passed in.
        /// </summary>
        DataTable DirectQuery(DALProfile.DALExecuteArgs args, t_nDesc QuerySQL);
        /// <summary>
        /// Returns nothing directly, so the caller must read ConfigValue after the call. The lookup
        /// key is the FieldName text.
        /// </summary>
        void GetSystemConfig(DALProfile.DALExecuteArgs args, t_nDesc FieldName, out t_nDesc ConfigValue);
        /// <summary>
        /// Has no UOMID, SndUOMID or SndUOMRate parameters, which SMInvoiceDetailWindowFrame_Update
        /// takes. In turn, Update has no TotalAmount, ActualArea, IsContainsShaShan,
        /// GlassItemNCodeID, UnitProgramID, BOMDoorShapeName or KitID. Adding a column therefore
        /// means checking both signatures. This insert returns no ID.
        /// </summary>
        void InsertSMInvoiceDetailWindowFrame(DALProfile.DALExecuteArgs args,t_BigID InvoiceDetailID,
                                                t_BigID ItemNCodeID,
                                                t_Qty ItemAttrib1,
                                                t_Qty ItemAttrib2,
                                                t_Qty ItemAttrib3,
                                                t_nDesc ItemAttrib4,
                                                t_nDesc ItemAttrib5,
                                                t_nDesc ItemAttrib6,
                                                t_Qty PureQty,
                                                t_Qty SndPureQty,
                                                t_nDesc Description,
                                                t_Price Price,
                                                t_nDesc BOMDoorShapeIndexName,
                                                t_Bool IsPurchaseGlass,
                                                t_Bool IsContainConvert,
                                                t_Bool IsContainLayer,
                                                t_Qty DoorComputePrice,
                                                t_BigID FittingBOMHeaderID,
                                                t_Amount TotalAmount,
                                                t_Qty ActualArea,
                                                t_Bool IsContainsShaShan,
                                                t_BigID GlassItemNCodeID,
                                                t_BigID UnitProgramID,
                                                t_nDesc BOMDoorShapeName,
                                                t_BigID KitID);
        /// <summary>
        /// Deletes by InvoiceDetailID, not by the frame row's own ID. Update, by contrast, needs
        /// InvoiceDetailWindowFrameID.
        /// </summary>
        void DeleteSMInvoiceDetailWindowFrame(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// Entries are keyed by the BOMHeaderID and BOMDoorParmID pair. The pair also carries an
        /// item ID, quantity, price and description.
        /// </summary>
        void MMBOMHeaderParmValueList_Insert(DALProfile.DALExecuteArgs args, t_BigID BOMHeaderID, t_ID BOMDoorParmID, t_BigID NCodeItemID, t_Qty PureQty, t_Price Price, t_nDesc Description);
        /// <summary>
        /// Takes only the BOMHeaderID and BOMDoorParmID pair with no per-entry key, so it cannot
        /// target a single value inserted by MMBOMHeaderParmValueList_Insert.
        /// </summary>
        void MMBOMHeaderParmValueList_DeleteAll(DALProfile.DALExecuteArgs args, t_BigID BOMHeaderID, t_ID BOMDoorParmID);
        /// <summary>
        /// The row is identified by InvoiceDetailWindowFrameID, but InvoiceDetailID is passed as
        /// well. Insert takes no frame ID and returns none.
        /// </summary>
        void SMInvoiceDetailWindowFrame_Update(DALProfile.DALExecuteArgs args,t_BigID InvoiceDetailWindowFrameID,
                        t_BigID InvoiceDetailID,
            t_BigID ItemNCodeID,
            t_Qty ItemAttrib1,
            t_Qty ItemAttrib2,
            t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6,
            t_Qty PureQty,
            t_Qty SndPureQty,
            t_ID UOMID,
            t_ID SndUOMID,
            t_Float SndUOMRate,
            t_nDesc Description,
            t_Price Price,
            t_nDesc BOMDoorShapeIndexName,
            t_Bool IsPurchaseGlass,
            t_Bool IsContainConvert,
            t_Bool IsContainLayer,
            t_Qty DoorComputePrice,
            t_BigID FittingBOMHeaderID);
        DataTable SMInvoiceDetailWindowFrame_Get(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// The series name comes back only through the out parameter, looked up from
        /// FactorySeriesID.
        /// </summary>
        void GetFactorySeries(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, out t_nDesc FactorySeriesName);
        /// <summary>
        /// This lookup is keyed by a t_NumCode item code rather than by an ID.
        /// </summary>
        DataTable GetMMItemBaseByNCode(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_NumCode NCode);
        /// <summary>
        /// The new cell's ID is returned through the out parameter placed right after args.
        /// Coordinates and sizes here are t_Float, while BOMDoorSideWidth and BOMDoorDistrictID are
        /// t_ID.
        /// </summary>
        void InsertCell(DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID SMBOMDoorStructCellID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, 
						CYSAREX.DWPUB.BLL.t_nDesc BOMDoorWinType, CYSAREX.DWPUB.BLL.t_ID BOMDoorListID, CYSAREX.DWPUB.BLL.t_Float BOMDoorStartX, CYSAREX.DWPUB.BLL.t_Float BOMDoorStartY,
						CYSAREX.DWPUB.BLL.t_nDesc BOMDoorCellName, CYSAREX.DWPUB.BLL.t_Float BOMDoorWidth, CYSAREX.DWPUB.BLL.t_Float BOMDoorHeight, CYSAREX.DWPUB.BLL.t_ID BOMDoorSideWidth,
						CYSAREX.DWPUB.BLL.t_nDesc BOMDoorCurrentID, CYSAREX.DWPUB.BLL.t_ID BOMDoorDistrictID, CYSAREX.DWPUB.BLL.t_Float BOMDoorH, CYSAREX.DWPUB.BLL.t_Float BOMDoorW,
						CYSAREX.DWPUB.BLL.t_Float BOMDoorHP, CYSAREX.DWPUB.BLL.t_Float BOMDoorWP, CYSAREX.DWPUB.BLL.t_nDesc BOMDoorShapeIndexName, CYSAREX.DWPUB.BLL.t_BigID UnitProgramID);
        /// <summary>
        /// Position fields here (BOMDoorPX, PY, StartX, StartY, EndX, EndY) are t_ID, not the
        /// t_Float used by InsertCell and InsertStick. Values copied between them must match each
        /// parameter's type.
        /// </summary>
        void InsertNote(DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID SMBOMDoorStructNoteID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID,
						CYSAREX.DWPUB.BLL.t_nDesc BOMDoorWinType, CYSAREX.DWPUB.BLL.t_nDesc BOMDoorNoteName, CYSAREX.DWPUB.BLL.t_ID BOMDoorPX, CYSAREX.DWPUB.BLL.t_ID BOMDoorPY, 
						CYSAREX.DWPUB.BLL.t_ID BOMDoorCellID, CYSAREX.DWPUB.BLL.t_ID BOMDoorDrawHeight, CYSAREX.DWPUB.BLL.t_Bool BOMDoorHengShu, CYSAREX.DWPUB.BLL.t_Bool BOMDoorFirstCell, 
						CYSAREX.DWPUB.BLL.t_nDesc BOMDoorNoteDetail, CYSAREX.DWPUB.BLL.t_nDesc BOMDoorPositions, CYSAREX.DWPUB.BLL.t_ID BOMDoorStartX, CYSAREX.DWPUB.BLL.t_ID BOMDoorStartY,
						CYSAREX.DWPUB.BLL.t_ID BOMDoorEndX, CYSAREX.DWPUB.BLL.t_ID BOMDoorEndY);
        /// <summary>
        /// BOMDoorChildID is t_Desc, while BOMDoorParentID and BOMDoorCurrentID are t_ID.
        /// BOMDoorNoteWidth and BOMDoorNoteHeight are t_Formula. The new stick's ID comes back
        /// through the out parameter.
        /// </summary>
        void InsertStick(DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID SMBOMDoorStructStickID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, 
						CYSAREX.DWPUB.BLL.t_nDesc BOMDoorWinType, CYSAREX.DWPUB.BLL.t_ID BOMDoorListID, CYSAREX.DWPUB.BLL.t_Float BOMDoorSStartX, CYSAREX.DWPUB.BLL.t_Float BOMDoorSStartY, 
						CYSAREX.DWPUB.BLL.t_Float BOMDoorStartX, CYSAREX.DWPUB.BLL.t_Float BOMDoorStartY, CYSAREX.DWPUB.BLL.t_Float BOMDoorWidth, CYSAREX.DWPUB.BLL.t_Float BOMDoorHeight, 
						CYSAREX.DWPUB.BLL.t_Float BOMDoorScale, CYSAREX.DWPUB.BLL.t_ID BOMDoorParentID, CYSAREX.DWPUB.BLL.t_Desc BOMDoorChildID, CYSAREX.DWPUB.BLL.t_ID BOMDoorCurrentID, 
						CYSAREX.DWPUB.BLL.t_Bool BOMDoorIsSteel, CYSAREX.DWPUB.BLL.t_Bool BOMDoorisHorizo, CYSAREX.DWPUB.BLL.t_Formula BOMDoorNoteWidth, CYSAREX.DWPUB.BLL.t_Formula BOMDoorNoteHeight,
						CYSAREX.DWPUB.BLL.t_Float BOMDoorH2, CYSAREX.DWPUB.BLL.t_Float BOMDoorW2, CYSAREX.DWPUB.BLL.t_Float BOMDoorW3, CYSAREX.DWPUB.BLL.t_Float BOMDoorH2P,
						CYSAREX.DWPUB.BLL.t_Float BOMDoorW2P, CYSAREX.DWPUB.BLL.t_Float BOMDoorW3P, CYSAREX.DWPUB.BLL.t_ID BOMDoorFrameNum, CYSAREX.DWPUB.BLL.t_nDesc BOMDoorFrameName,
						CYSAREX.DWPUB.BLL.t_Float BOMDoorP1X, CYSAREX.DWPUB.BLL.t_Float BOMDoorP1Y, CYSAREX.DWPUB.BLL.t_Float BOMDoorP2X, CYSAREX.DWPUB.BLL.t_Float BOMDoorP2Y, 
						CYSAREX.DWPUB.BLL.t_Float BOMDoorLen1, CYSAREX.DWPUB.BLL.t_Float BOMDoorLen2, CYSAREX.DWPUB.BLL.t_ID BOMDoorDrawID);
        /// <summary>
        /// Takes only InvoiceDetailID, the same key used by the cell, note and stick inserts and by
        /// the GetStruct reads below.
        /// </summary>
        void DeleleAllDoorInfo(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID);
        /// <summary>
        /// GetStructCell, GetStructNote, GetStructStick and GetStructSL each read by the same
        /// InvoiceDetailID.
        /// </summary>
        DataTable GetStructCell(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetStructNote(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetStructStick(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetStructSL(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// Keyed by a BOMDoorStructHeaderID, the same kind of ID that UpdateDoorStructID stores
        /// against a detail line.
        /// </summary>
        DataTable GetStructHeaderSerial(DALProfile.DALExecuteArgs args, t_BigID BOMDoorStructHeaderID);
        DataTable GetBOMDoorStructHeader(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorStructHeaderID);
        /// <summary>
        /// Both arguments are detail IDs. No new ID is returned, so ToInvoiceDetailID must already
        /// exist before the call.
        /// </summary>
        void Copy(DALProfile.DALExecuteArgs args, t_BigID FromInvoiceDetailID, t_BigID ToInvoiceDetailID);
    }
}
