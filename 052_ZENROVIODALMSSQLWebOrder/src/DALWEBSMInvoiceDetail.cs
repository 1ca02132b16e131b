/*
 * Stores and reads web order invoice detail rows and the window/door structure hung under them,
 * using SQL Server through DBHelper. Each method builds a TSDbParameterCollection and a T-SQL text
 * batch, then runs it with the caller's DALExecuteArgs. The structure has a detail row
 * (WEBSMInvoiceDetail), a DoorInfo header, door rows under the header, district rows under each
 * door, and price rows under the detail. A child can only be inserted once its parent's ID is
 * known, because the insert methods take that ID as an argument and return the new identity
 * through an out or ref parameter. The readers rebuild that tree, either for the Web tables or for
 * the matching SM tables, and the delete methods remove children before their parents.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWebOrder;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLWebOrder
{
    /// <summary>
    /// The class has no fields, so nothing is kept between calls. Every method passes the caller's
    /// DALExecuteArgs to DBHelper unchanged, and all shared state lives in the database tables the
    /// batches touch.
    /// </summary>
    public class DALWEBSMInvoiceDetail : IDALWEBSMInvoiceDetail
    {
        #region IDALWEBSMInvoiceDetail 成员

        /// <summary>
        /// Creates a bare detail row that links an item to an invoice detail. UnitPrice is written
        /// as the literal 0, so the price is only set later by WEBSMInvoiceDetail_UpdateWPDoorInfo
        /// or by the temp-order update. The new identity comes back through WEBInvoiceDetailID.
        /// </summary>
        public void WEBSMInvoiceDetail_Insert(DALExecuteArgs args, out t_BigID WEBInvoiceDetailID,
            t_BigID ItemNCodeID, t_BigID InvoiceDetailID)
        {
            #region --验证部分--
            string paramCondition = "";
            // An out parameter has to be assigned before any return, and this empty instance is
            // also the value bound to the slot that the batch fills with scope_identity().
            WEBInvoiceDetailID = new t_BigID();
            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            // The true flag singles out this parameter as the one the batch assigns. Its Value is
            // read back after ExecuteNonQuery, and the batch's "set @WEBInvoiceDetailWPDoorInfoID"
            // style assignment goes through it.
            paramList.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID, true));
            paramList.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            paramList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            if (true)
            {
                // scope_identity() returns the identity made by this insert in this batch's scope.
                // Identities made by other scopes, such as triggers, are not returned. The insert
                // and the assignment must therefore stay in the same command text.
                paramCondition = @"
insert into	dbo.WEBSMInvoiceDetail(ItemNCodeID, InvoiceDetailID,UnitPrice)
values(@ItemNCodeID, @InvoiceDetailID,0)

set	@WEBInvoiceDetailID = scope_identity()
";
            }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, paramCondition, paramList);

            // The collection indexer is cast to TSDbParameter to reach Value. SetValueWithObject
            // copies the database-assigned identity into the object the caller receives through
            // out.
            WEBInvoiceDetailID.SetValueWithObject(
                ((TSDbParameter)paramList["WEBInvoiceDetailID"]).Value);
        }

        /// <summary>
        /// Changes only ItemNCodeID on one detail row, found by WEBInvoiceDetailID. If no row has
        /// that ID, the update touches nothing and the method still returns normally.
        /// </summary>
        public void WEBSMInvoiceDetail_Update(DALExecuteArgs args, t_BigID WEBInvoiceDetailID,
            t_BigID ItemNCodeID)
        {
            string paramCondition = "";
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID));
            paramList.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            if (true)
            {
                paramCondition = @"
update	dbo.WEBSMInvoiceDetail
set     ItemNCodeID = @ItemNCodeID
where	WEBInvoiceDetailID = @WEBInvoiceDetailID
";
            }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, paramCondition, paramList);
        }

        /// <summary>
        /// Removes one detail row together with its districts, doors and DoorInfo header in a
        /// single batch. WEBSMInvoiceDetailWPPrice rows are not part of this batch; DeleleAllWPDoor
        /// is the method here that deletes them.
        /// </summary>
        public void WEBSMInvoiceDetail_Delete(DALExecuteArgs args, t_BigID WEBInvoiceDetailID)
        {
            string paramCondition = "";
            if (true)
            {
                // Children go first: districts, then doors, then the DoorInfo header, then the
                // detail row itself. The DoorInfo ID must be read before the door rows are
                // removed. If no door row carries it, the detail row's own link is used.
                paramCondition = @"
--新窗型
declare @WEBInvoiceDetailWPDoorInfoID bigint

select @WEBInvoiceDetailWPDoorInfoID = WEBInvoiceDetailWPDoorInfoID
from dbo.WEBSMInvoiceDetailWPDoor
where WEBInvoiceDetailID = @WEBInvoiceDetailID

if @WEBInvoiceDetailWPDoorInfoID is null
select @WEBInvoiceDetailWPDoorInfoID = WEBInvoiceDetailWPDoorInfoID
from dbo.WEBSMInvoiceDetail
where WEBInvoiceDetailID = @WEBInvoiceDetailID

delete dbo.WEBSMInvoiceDetailWPDistrict
where WEBInvoiceDetailWPDoorID in (
select WEBInvoiceDetailWPDoorID 
from dbo.WEBSMInvoiceDetailWPDoor
where WEBInvoiceDetailWPDoorInfoID = @WEBInvoiceDetailWPDoorInfoID or  WEBInvoiceDetailID = @WEBInvoiceDetailID)

delete dbo.WEBSMInvoiceDetailWPDoor
where WEBInvoiceDetailWPDoorInfoID = @WEBInvoiceDetailWPDoorInfoID or  WEBInvoiceDetailID = @WEBInvoiceDetailID

delete dbo.WEBSMInvoiceDetailWPDoorInfo
where WEBInvoiceDetailWPDoorInfoID = @WEBInvoiceDetailWPDoorInfoID

-- 删除明细行
delete	dbo.WEBSMInvoiceDetail
where	WEBInvoiceDetailID = @WEBInvoiceDetailID
"; 
            }

            // Only the detail ID is bound. The DoorInfo ID is looked up inside the batch itself,
            // so the caller never has to supply it.
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID,true));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, paramCondition, paramList);
        }

        /// <summary>
        /// Inserts one district row under a door and returns its identity. The caller needs a
        /// WEBInvoiceDetailWPDoorID from WEBSMInvoiceDetailWPDoor_Insert first. WEBInvoiceDetailID
        /// is also stored on the district, and that copy is what DeleleAllWPDoor matches on.
        /// </summary>
        public void WEBSMInvoiceDetailWPDistrict_Insert(DALExecuteArgs args, out t_BigID WEBInvoiceDetailWPDistrictID,
            t_BigID WEBInvoiceDetailWPDoorID, t_nDesc WPDistrictName, t_BigID WEBInvoiceDetailID,
            t_Qty DistrictLength, t_Qty DistrictWidth, t_Qty DistrictArea, t_Qty DoorComputePriceQty,
            t_Price DoorComputePrice, t_Amount DoorComputeAmount, t_Bool IsContainScreenWindow,
            t_ID CellConvertType, t_Bool IsContainAgainstLine, t_ID GlassInstallType,
            t_Bool IsContainLayer, t_ID WPUnitType, t_BigID FittingBOMDoorHeaderID,
            t_ID WPInnerGlassNCodeID, t_BigID WPOuterGlassNCodeID, t_BigID WPDoubleGlassNCodeID,
            t_nDesc GlassDescription, t_Qty GlassSpaceWidth, t_Bool IsWPDoubleGlass, t_BigID FittingItemNCodeID,
            t_ID ActivityGlassCount, t_ID ActivityGauzeCount, t_ID GlassWaistCount,
            t_ID ScreenWaistCount, t_Bool IsContainMatting, t_Bool IsFillAluminium)
        {
            #region --验证部分--

            string paramCondition = "";
            // Same pattern as the detail insert. The empty out value is bound as the slot that
            // scope_identity() fills, and it is populated from the parameter after execution.
            WEBInvoiceDetailWPDistrictID = new t_BigID();

            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            // This parameter carries the true flag, so it is the one read back. Every other
            // parameter here is input only and maps one-to-one to a column of the same name.
            paramList.Add(new TSDbParameter("WEBInvoiceDetailWPDistrictID", WEBInvoiceDetailWPDistrictID, true));
            paramList.Add(new TSDbParameter("WEBInvoiceDetailWPDoorID", WEBInvoiceDetailWPDoorID));
            paramList.Add(new TSDbParameter("WPDistrictName", WPDistrictName));
            paramList.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID));
            paramList.Add(new TSDbParameter("DistrictLength", DistrictLength));
            paramList.Add(new TSDbParameter("DistrictWidth", DistrictWidth));
            paramList.Add(new TSDbParameter("DistrictArea", DistrictArea));
            paramList.Add(new TSDbParameter("DoorComputePriceQty", DoorComputePriceQty));
            paramList.Add(new TSDbParameter("DoorComputePrice", DoorComputePrice));
            paramList.Add(new TSDbParameter("DoorComputeAmount", DoorComputeAmount));
            paramList.Add(new TSDbParameter("IsContainScreenWindow", IsContainScreenWindow));
            paramList.Add(new TSDbParameter("CellConvertType", CellConvertType));
            paramList.Add(new TSDbParameter("IsContainAgainstLine", IsContainAgainstLine));
            paramList.Add(new TSDbParameter("GlassInstallType", GlassInstallType));
            paramList.Add(new TSDbParameter("IsContainLayer", IsContainLayer));
            paramList.Add(new TSDbParameter("WPUnitType", WPUnitType));
            paramList.Add(new TSDbParameter("FittingBOMDoorHeaderID", FittingBOMDoorHeaderID));
            paramList.Add(new TSDbParameter("WPInnerGlassNCodeID", WPInnerGlassNCodeID));
            paramList.Add(new TSDbParameter("WPOuterGlassNCodeID", WPOuterGlassNCodeID));
            paramList.Add(new TSDbParameter("WPDoubleGlassNCodeID", WPDoubleGlassNCodeID));
            paramList.Add(new TSDbParameter("GlassDescription", GlassDescription));
            paramList.Add(new TSDbParameter("GlassSpaceWidth", GlassSpaceWidth));
            paramList.Add(new TSDbParameter("IsWPDoubleGlass", IsWPDoubleGlass));
            paramList.Add(new TSDbParameter("FittingItemNCodeID", FittingItemNCodeID));
            paramList.Add(new TSDbParameter("ActivityGlassCount", ActivityGlassCount));
            paramList.Add(new TSDbParameter("ActivityGauzeCount", ActivityGauzeCount));
            paramList.Add(new TSDbParameter("GlassWaistCount", GlassWaistCount));
            paramList.Add(new TSDbParameter("ScreenWaistCount", ScreenWaistCount));
            paramList.Add(new TSDbParameter("IsContainMatting", IsContainMatting));

            if (true)
            {
                // The column list and the values list are matched by position. A new column
                // therefore needs a parameter above, a column name here and a value entry at the
                // same position, or values land in the wrong columns.
                paramCondition = @"
insert dbo.WEBSMInvoiceDetailWPDistrict(WEBInvoiceDetailWPDoorID, WPDistrictName, WEBInvoiceDetailID,
    DistrictLength, DistrictWidth, DistrictArea, DoorComputePriceQty, DoorComputePrice,
    DoorComputeAmount, IsContainScreenWindow, CellConvertType, IsContainAgainstLine,
    GlassInstallType, IsContainLayer, WPUnitType, FittingBOMDoorHeaderID, WPInnerGlassNCodeID,
    WPOuterGlassNCodeID, WPDoubleGlassNCodeID, GlassDescription, GlassSpaceWidth,
    IsWPDoubleGlass, FittingItemNCodeID, ActivityGlassCount, ActivityGauzeCount, 
    GlassWaistCount, ScreenWaistCount, IsContainMatting)
values(@WEBInvoiceDetailWPDoorID, @WPDistrictName, @WEBInvoiceDetailID,
    @DistrictLength, @DistrictWidth, @DistrictArea, @DoorComputePriceQty, @DoorComputePrice,
    @DoorComputeAmount, @IsContainScreenWindow, @CellConvertType, @IsContainAgainstLine,
    @GlassInstallType, @IsContainLayer, @WPUnitType, @FittingBOMDoorHeaderID, @WPInnerGlassNCodeID,
    @WPOuterGlassNCodeID, @WPDoubleGlassNCodeID, @GlassDescription, @GlassSpaceWidth,
    @IsWPDoubleGlass, @FittingItemNCodeID, @ActivityGlassCount, @ActivityGauzeCount, 
    @GlassWaistCount, @ScreenWaistCount, @IsContainMatting)

set	@WEBInvoiceDetailWPDistrictID = scope_identity()
";
            }

            // One call sends the insert and the identity assignment together. The out value is
            // only meaningful once this has run without throwing.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, paramCondition, paramList);

            WEBInvoiceDetailWPDistrictID.SetValueWithObject(
                ((TSDbParameter)paramList["WEBInvoiceDetailWPDistrictID"]).Value);
        }

        /// <summary>
        /// Inserts one door row and returns its identity. A door points both at the detail row
        /// (WEBInvoiceDetailID) and at the DoorInfo header (WEBInvoiceDetailWPDoorInfoID). The
        /// readers find doors by the header ID, and the deletes find them by either ID.
        /// </summary>
        public void WEBSMInvoiceDetailWPDoor_Insert(DALExecuteArgs args, out t_BigID WEBInvoiceDetailWPDoorID,
            t_BigID WEBInvoiceDetailID, t_nDesc WPDoorName, t_BigID ItemNCodeID, t_ID PushDoorType,
            t_BigID DoorStructSeriesID, t_BigID WEBInvoiceDetailWPDoorInfoID, t_nDesc ComboBindDoorName,
            t_BigID FactorySeriesMaterialID, t_Qty GaugeW, t_Qty GaugeH, t_Bool IsWPDoubleColor,
            t_nDesc WPInnerColorNCodeName, t_nDesc WPOuterColorNCodeName, t_nDesc WPColorNCodeName,
            t_Bool IsWPDoubleGlass, t_BigID WPInnerGlassNCodeID, t_BigID WPOuterGlassNCodeID,
            t_BigID WPGlassNCodeID, t_Status GlassInstallType, t_nDesc GlassDescription,
            t_Qty GlassSpaceWidth, t_BigID FittingItemNCodeID)
        {
            #region --验证部分--
            string paramCondition = "";
            WEBInvoiceDetailWPDoorID = new t_BigID();
            // GaugeW and GaugeH are the only arguments that get IsNullToZero applied before
            // binding; every other value is bound as received.
            GaugeW.IsNullToZero();
            GaugeH.IsNullToZero();
            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("WEBInvoiceDetailWPDoorID", WEBInvoiceDetailWPDoorID, true));
            paramList.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID));
            paramList.Add(new TSDbParameter("WPDoorName", WPDoorName));
            paramList.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            paramList.Add(new TSDbParameter("PushDoorType", PushDoorType));
            paramList.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            // This header ID is the key that GetWebSMInvoiceDetailWPDoor filters on. A door saved
            // with a different header ID will not appear in SMInvoiceDetail_GetWebWPDoorInfo for
            // this header.
            paramList.Add(new TSDbParameter("WEBInvoiceDetailWPDoorInfoID", WEBInvoiceDetailWPDoorInfoID));
            paramList.Add(new TSDbParameter("ComboBindDoorName", ComboBindDoorName));
            paramList.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            paramList.Add(new TSDbParameter("GaugeW", GaugeW));
            paramList.Add(new TSDbParameter("GaugeH", GaugeH));
            paramList.Add(new TSDbParameter("IsWPDoubleColor", IsWPDoubleColor));
            paramList.Add(new TSDbParameter("WPInnerColorNCodeName", WPInnerColorNCodeName));
            paramList.Add(new TSDbParameter("WPOuterColorNCodeName", WPOuterColorNCodeName));
            paramList.Add(new TSDbParameter("WPColorNCodeName", WPColorNCodeName));
            paramList.Add(new TSDbParameter("IsWPDoubleGlass", IsWPDoubleGlass));
            paramList.Add(new TSDbParameter("WPInnerGlassNCodeID", WPInnerGlassNCodeID));
            paramList.Add(new TSDbParameter("WPOuterGlassNCodeID", WPOuterGlassNCodeID));
            paramList.Add(new TSDbParameter("WPGlassNCodeID", WPGlassNCodeID));
            paramList.Add(new TSDbParameter("GlassInstallType", GlassInstallType));
            paramList.Add(new TSDbParameter("GlassDescription", GlassDescription));
            paramList.Add(new TSDbParameter("GlassSpaceWidth", GlassSpaceWidth));
            paramList.Add(new TSDbParameter("FittingItemNCodeID", FittingItemNCodeID));
            if (true)
            {
                // As with the district insert, column order and value order must stay matched
                // position by position. The identity is assigned in the same batch so it belongs
                // to this insert.
                paramCondition = @"
insert dbo.WEBSMInvoiceDetailWPDoor(WEBInvoiceDetailID, WPDoorName, ItemNCodeID, PushDoorType, DoorStructSeriesID,
    WEBInvoiceDetailWPDoorInfoID, ComboBindDoorName, FactorySeriesMaterialID,
    GaugeW, GaugeH, IsWPDoubleColor, WPInnerColorNCodeName, WPOuterColorNCodeName, WPColorNCodeName,
    IsWPDoubleGlass, WPInnerGlassNCodeID, WPOuterGlassNCodeID, WPGlassNCodeID, GlassInstallType,
    GlassDescription, GlassSpaceWidth,FittingItemNCodeID)
values(@WEBInvoiceDetailID, @WPDoorName, @ItemNCodeID, @PushDoorType, @DoorStructSeriesID,
    @WEBInvoiceDetailWPDoorInfoID, @ComboBindDoorName, @FactorySeriesMaterialID,
    @GaugeW, @GaugeH, @IsWPDoubleColor, @WPInnerColorNCodeName, @WPOuterColorNCodeName, @WPColorNCodeName,
    @IsWPDoubleGlass, @WPInnerGlassNCodeID, @WPOuterGlassNCodeID, @WPGlassNCodeID, @GlassInstallType,
    @GlassDescription, @GlassSpaceWidth, @FittingItemNCodeID)

set	@WEBInvoiceDetailWPDoorID = scope_identity()
";
            }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, paramCondition, paramList);

            WEBInvoiceDetailWPDoorID.SetValueWithObject(
                ((TSDbParameter)paramList["WEBInvoiceDetailWPDoorID"]).Value);
        }

        /// <summary>
        /// Upserts the DoorInfo header. If a row with the passed ID exists, every listed column is
        /// overwritten. Otherwise a new row is inserted and the ref parameter receives the new
        /// identity. For example, passing an ID that has a row leaves the ID as it was, while
        /// passing one with no row returns a freshly assigned key. Either way the caller then holds
        /// the key needed for door inserts and for WEBSMInvoiceDetail_UpdateWPDoorInfo.
        /// </summary>
        public void WEBSMInvoiceDetailWPDoorInfo_Save(DALExecuteArgs args, ref t_BigID WEBInvoiceDetailWPDoorInfoID,
            t_BigID DoorStructSeriesID, t_nDesc WindowHeaderName, t_nUser LoginCode, t_Image WindowSerialize, t_Status FixedCount,
            t_Status ActivityCount, t_nDesc WindowMoreInfo, t_Bool IsWPDoubleColor, t_nDesc WPInnerColorNCodeName,
            t_nDesc WPOuterColorNCodeName, t_nDesc WPColorNCodeName, t_Bool IsWPDoubleGlass, t_BigID WPInnerGlassNCodeID,
            t_BigID WPOuterGlassNCodeID, t_BigID WPGlassNCodeID, t_Status GlassInstallType, t_Status ComboSizeType,
            t_Qty ComboOuterWidth, t_Qty ComboOuterHeight, t_Qty ComboInnerWidth, t_Qty ComboInnerHeight,t_BigID ItemNCodeID,t_ID UOMID,
            t_ID SndUOMID, t_Float SndUOMRate, t_Qty InvoiceQty, t_Qty SndInvoiceQty, t_Qty ItemAttrib1,
            t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_Bool IsLockRate, t_ID SalesUOMID, t_Qty CommonQty, t_nDesc Description, t_BigID BOMHeaderID,
            t_BigID BOMDoorHeaderID, t_BigID DoorParmGroupHeaderID, t_Bool IsWPSplit, t_nDesc GlassDescription,
            t_Qty GlassSpaceWidth, t_BigID FittingItemNCodeID, t_nText WindowParmInfo, t_nText WindowImage,
            t_nText WindowLockImage, t_nText WindowVerticalViewImage, t_Price UnitPrice,t_nText DoorInfoJson
            )
        {
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            // Bound with the true flag because the insert branch assigns it from scope_identity().
            // In the update branch the batch never assigns it, so the value read back afterwards
            // is whatever the parameter carried in.
            paramList.Add(new TSDbParameter("WEBInvoiceDetailWPDoorInfoID", WEBInvoiceDetailWPDoorInfoID,true));
            paramList.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID ));
            paramList.Add(new TSDbParameter("WindowHeaderName", WindowHeaderName ));
            // The login code is bound under the column's name, ChangedBy. ChangeTime is not a
            // parameter: both branches use getDate(), so it takes the database server's clock, not
            // the application's.
            paramList.Add(new TSDbParameter("ChangedBy", LoginCode));
            paramList.Add(new TSDbParameter("WindowSerialize", WindowSerialize ));
            paramList.Add(new TSDbParameter("FixedCount", FixedCount ));
            paramList.Add(new TSDbParameter("ActivityCount", ActivityCount ));
            paramList.Add(new TSDbParameter("WindowMoreInfo", WindowMoreInfo ));
            paramList.Add(new TSDbParameter("IsWPDoubleColor", IsWPDoubleColor ));
            paramList.Add(new TSDbParameter("WPInnerColorNCodeName", WPInnerColorNCodeName ));
            paramList.Add(new TSDbParameter("WPOuterColorNCodeName", WPOuterColorNCodeName ));
            paramList.Add(new TSDbParameter("WPColorNCodeName", WPColorNCodeName ));
            paramList.Add(new TSDbParameter("IsWPDoubleGlass", IsWPDoubleGlass ));
            paramList.Add(new TSDbParameter("WPInnerGlassNCodeID", WPInnerGlassNCodeID ));
            paramList.Add(new TSDbParameter("WPOuterGlassNCodeID", WPOuterGlassNCodeID ));
            paramList.Add(new TSDbParameter("WPGlassNCodeID", WPGlassNCodeID ));
            paramList.Add(new TSDbParameter("GlassInstallType", GlassInstallType ));
            paramList.Add(new TSDbParameter("ComboSizeType", ComboSizeType ));
            paramList.Add(new TSDbParameter("ComboOuterWidth", ComboOuterWidth ));
            paramList.Add(new TSDbParameter("ComboOuterHeight", ComboOuterHeight ));
            paramList.Add(new TSDbParameter("ComboInnerWidth", ComboInnerWidth ));
            paramList.Add(new TSDbParameter("ComboInnerHeight", ComboInnerHeight ));
            paramList.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID ));
            paramList.Add(new TSDbParameter("UOMID", UOMID ));
            paramList.Add(new TSDbParameter("SndUOMID", SndUOMID ));
            paramList.Add(new TSDbParameter("SndUOMRate", SndUOMRate ));
            paramList.Add(new TSDbParameter("InvoiceQty", InvoiceQty ));
            paramList.Add(new TSDbParameter("SndInvoiceQty", SndInvoiceQty ));
            paramList.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1 ));
            paramList.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2 ));
            paramList.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3 ));
            paramList.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4 ));
            paramList.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5 ));
            paramList.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6 ));
            paramList.Add(new TSDbParameter("IsLockRate", IsLockRate ));
            paramList.Add(new TSDbParameter("SalesUOMID", SalesUOMID ));
            paramList.Add(new TSDbParameter("CommonQty", CommonQty ));
            paramList.Add(new TSDbParameter("Description", Description ));
            paramList.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID ));
            paramList.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID ));
            paramList.Add(new TSDbParameter("DoorParmGroupHeaderID", DoorParmGroupHeaderID ));
            paramList.Add(new TSDbParameter("IsWPSplit", IsWPSplit ));
            paramList.Add(new TSDbParameter("GlassDescription", GlassDescription ));
            paramList.Add(new TSDbParameter("GlassSpaceWidth", GlassSpaceWidth ));
            paramList.Add(new TSDbParameter("FittingItemNCodeID", FittingItemNCodeID ));
            paramList.Add(new TSDbParameter("WindowParmInfo", WindowParmInfo ));
            paramList.Add(new TSDbParameter("WindowImage", WindowImage ));
            paramList.Add(new TSDbParameter("WindowLockImage", WindowLockImage ));
            paramList.Add(new TSDbParameter("WindowVerticalViewImage", WindowVerticalViewImage ));
            paramList.Add(new TSDbParameter("UnitPrice", UnitPrice));
            paramList.Add(new TSDbParameter("DoorInfoJson", DoorInfoJson));
            // Both branches write the same set of columns. The only difference is that the insert
            // branch lets the identity column assign the key. Adding a column means editing the
            // parameter list, the update set list, the insert column list and the values list
            // together.
            string sql = @"
if exists (select 1 from dbo.WEBSMInvoiceDetailWPDoorInfo where WEBInvoiceDetailWPDoorInfoID = @WEBInvoiceDetailWPDoorInfoID)
begin
update dbo.WEBSMInvoiceDetailWPDoorInfo
set DoorStructSeriesID = @DoorStructSeriesID,
    WindowHeaderName = @WindowHeaderName,
    ChangedBy = @ChangedBy,
    ChangeTime = getDate(),
    WindowSerialize = @WindowSerialize,
    FixedCount = @FixedCount,
    ActivityCount = @ActivityCount,
    WindowMoreInfo = @WindowMoreInfo,
    IsWPDoubleColor = @IsWPDoubleColor,
    WPInnerColorNCodeName = @WPInnerColorNCodeName,
    WPOuterColorNCodeName = @WPOuterColorNCodeName,
    WPColorNCodeName = @WPColorNCodeName,
    IsWPDoubleGlass = @IsWPDoubleGlass, 
    WPInnerGlassNCodeID = @WPInnerGlassNCodeID,
    WPOuterGlassNCodeID = @WPOuterGlassNCodeID,
    WPGlassNCodeID = @WPGlassNCodeID,
    GlassInstallType = @GlassInstallType,
    ComboSizeType = @ComboSizeType,
    ComboOuterWidth = @ComboOuterWidth,
    ComboOuterHeight = @ComboOuterHeight,
    ComboInnerWidth = @ComboInnerWidth,
    ComboInnerHeight = @ComboInnerHeight,
    ItemNCodeID = @ItemNCodeID,
    UOMID = @UOMID,
    SndUOMID = @SndUOMID,
    SndUOMRate = @SndUOMRate,
    InvoiceQty = @InvoiceQty,
    SndInvoiceQty = @SndInvoiceQty,
    ItemAttrib1 = @ItemAttrib1,
    ItemAttrib2 = @ItemAttrib2,
    ItemAttrib3 = @ItemAttrib3,
    ItemAttrib4 = @ItemAttrib4,
    ItemAttrib5 = @ItemAttrib5,
    ItemAttrib6 = @ItemAttrib6,
    IsLockRate = @IsLockRate,
    SalesUOMID = @SalesUOMID,
    CommonQty = @CommonQty,
    Description = @Description,
    BOMHeaderID = @BOMHeaderID,
    BOMDoorHeaderID = @BOMDoorHeaderID,
    DoorParmGroupHeaderID = @DoorParmGroupHeaderID,
    IsWPSplit = @IsWPSplit,
    GlassDescription = @GlassDescription,
    GlassSpaceWidth = @GlassSpaceWidth,
    FittingItemNCodeID = @FittingItemNCodeID,
	WindowParmInfo = @WindowParmInfo,
    WindowImage = @WindowImage,
    WindowLockImage = @WindowLockImage,
    WindowVerticalViewImage = @WindowVerticalViewImage,
    UnitPrice = @UnitPrice,
    DoorInfoJson = @DoorInfoJson
where WEBInvoiceDetailWPDoorInfoID = @WEBInvoiceDetailWPDoorInfoID
end
else
begin
insert dbo.WEBSMInvoiceDetailWPDoorInfo(DoorStructSeriesID, WindowHeaderName, ChangedBy,
    ChangeTime, WindowSerialize, FixedCount, ActivityCount, WindowMoreInfo, IsWPDoubleColor,
    WPInnerColorNCodeName, WPOuterColorNCodeName, WPColorNCodeName, IsWPDoubleGlass, 
    WPInnerGlassNCodeID, WPOuterGlassNCodeID, WPGlassNCodeID, GlassInstallType, ComboSizeType,
    ComboOuterWidth, ComboOuterHeight, ComboInnerWidth, ComboInnerHeight, ItemNCodeID, UOMID, SndUOMID,
    SndUOMRate, InvoiceQty, SndInvoiceQty, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5,
    ItemAttrib6, IsLockRate, SalesUOMID, CommonQty, Description, BOMHeaderID, BOMDoorHeaderID,
    DoorParmGroupHeaderID, IsWPSplit, GlassDescription, GlassSpaceWidth, FittingItemNCodeID, WindowParmInfo,
    WindowImage, WindowLockImage, WindowVerticalViewImage,UnitPrice,DoorInfoJson)
values(@DoorStructSeriesID, @WindowHeaderName, @ChangedBy,
    getDate(), @WindowSerialize, @FixedCount, @ActivityCount, @WindowMoreInfo, @IsWPDoubleColor,
    @WPInnerColorNCodeName, @WPOuterColorNCodeName, @WPColorNCodeName, @IsWPDoubleGlass,
    @WPInnerGlassNCodeID, @WPOuterGlassNCodeID, @WPGlassNCodeID, @GlassInstallType, @ComboSizeType,
    @ComboOuterWidth, @ComboOuterHeight, @ComboInnerWidth, @ComboInnerHeight, @ItemNCodeID, @UOMID, @SndUOMID,
    @SndUOMRate, @InvoiceQty, @SndInvoiceQty, @ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5,
    @ItemAttrib6, @IsLockRate, @SalesUOMID, @CommonQty, @Description, @BOMHeaderID, @BOMDoorHeaderID,
    @DoorParmGroupHeaderID, @IsWPSplit, @GlassDescription, @GlassSpaceWidth, @FittingItemNCodeID, @WindowParmInfo,
    @WindowImage, @WindowLockImage, @WindowVerticalViewImage,@UnitPrice,@DoorInfoJson)
set	@WEBInvoiceDetailWPDoorInfoID = scope_identity()
end
";

            // Runs the existence check, the write and the identity assignment as one command text.
            // The ref value is then refreshed from the parameter in both branches.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramList);
            WEBInvoiceDetailWPDoorInfoID.SetValueWithObject(((TSDbParameter)paramList["WEBInvoiceDetailWPDoorInfoID"]).Value);
        }

        /// <summary>
        /// Despite the argument's name, the value is compared with WEBInvoiceDetailID, so callers
        /// must pass the web detail key, not an SM invoice detail ID. The result includes
        /// WEBInvoiceDetailWPDoorInfoID, which is the header key the DoorInfo readers take.
        /// </summary>
        public DataTable SMInvoiceDetail_Get(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            #region --验证部分--

            string paramCondition = "";

            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();

            #region --设置参数部分--
            paramList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            #endregion

            if (1==1)
            {
                // The lines starting with -- are SQL comments, so the query reads only
                // WEBSMInvoiceDetail and joins nothing.
                paramCondition = @"
select d.InvoiceDetailID,d.ItemNCodeID, d.WEBInvoiceDetailWPDoorInfoID, d.WEBInvoiceDetailID,d.UnitPrice
from dbo.WEBSMInvoiceDetail d
--left join dbo.SMInvoiceHeader h on
--    d.InvoiceNo = h.InvoiceNo
where d.WEBInvoiceDetailID = @InvoiceDetailID
";
            }

            return DBHelper.ExecuteQuery(args, paramCondition, paramList);
        }

        /// <summary>
        /// Builds one nested result: the DoorInfo header table with three extra DataTable-typed
        /// columns (Door, District and Price) filled on its first row. Doors and districts are
        /// looked up by the header ID, and prices by the detail ID, so both IDs must refer to the
        /// same order line. For example, a header with two doors and three districts yields
        /// Rows[0]["Door"] holding a two-row table and Rows[0]["District"] a three-row table.
        /// </summary>
        public DataTable SMInvoiceDetail_GetWebWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID, t_BigID InvoiceDetailID)
        {
            DataTable tblWPDoorInfo = GetWebSMInvoiceDetailWPDoorInfo(args, InvoiceDetailWPDoorInfoID);
            tblWPDoorInfo.TableName = "DoorInfo";
            // The three columns are added even when no header row is found, so callers always see
            // the same schema. In that case the table simply has no rows to hold child tables.
            tblWPDoorInfo.Columns.Add("Door", typeof(DataTable));
            tblWPDoorInfo.Columns.Add("District", typeof(DataTable));
            tblWPDoorInfo.Columns.Add("Price", typeof(DataTable));
            // Child queries run only when the header exists. If the header query returned more
            // than one row, only the first row would receive the child tables.
            if(tblWPDoorInfo.Rows.Count > 0)
            {
                DataTable tblWPDoor = GetWebSMInvoiceDetailWPDoor(args, InvoiceDetailWPDoorInfoID);
                DataTable tblWPDistrict = GetWebSMInvoiceDetailWPDistrict(args, InvoiceDetailWPDoorInfoID);
                DataTable tblPrice = GetSMInvoiceDetailWPPrice(args, InvoiceDetailID);
                tblWPDoorInfo.Rows[0]["Door"] = tblWPDoor;
                // Each nested table gets a fixed name, so the Door, District and Price parts can
                // be told apart by TableName as well as by column.
                tblWPDoor.TableName = "Door";
                tblWPDoorInfo.Rows[0]["District"] = tblWPDistrict;
                tblWPDistrict.TableName = "District";
                tblWPDoorInfo.Rows[0]["Price"] = tblPrice;
                tblPrice.TableName = "Price";
            }
            return tblWPDoorInfo;
        }

        /// <summary>
        /// Reads a DoorInfo header from the SM table, not the Web one, with the item code and name
        /// joined from MMItemBase. The left join keeps the header even when its ItemNCodeID has no
        /// item, in which case ItemNCode and ItemNCodeName are null.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID)
        {
            #region --验证部分--

            string paramCondition = "";

            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            #region --设置参数部分--
            paramList.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            #endregion

            if (true)
            {
                paramCondition = @"
select f.*, bd.NCode as ItemNCode, bd.NCodeName as ItemNCodeName
from dbo.SMInvoiceDetailWPDoorInfo f
left join dbo.MMItemBase bd on
	f.ItemNCodeID = bd.NCodeItemID
where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";
            }

            return DBHelper.ExecuteQuery(args, paramCondition, paramList);
        }

        /// <summary>
        /// Web-table counterpart of the reader above, filtered by WebInvoiceDetailWPDoorInfoID.
        /// SMInvoiceDetail_GetWebWPDoorInfo uses this to fetch its header row.
        /// </summary>
        public DataTable GetWebSMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID)
        {
            #region --验证部分--
            string paramCondition = "";
            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            #region --设置参数部分--
            paramList.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            #endregion

            if (true)
            {
                paramCondition = @"
select f.*, bd.NCode as ItemNCode, bd.NCodeName as ItemNCodeName
from dbo.WebSMInvoiceDetailWPDoorInfo f
left join dbo.MMItemBase bd on
	f.ItemNCodeID = bd.NCodeItemID
where WebInvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";
            }

            return DBHelper.ExecuteQuery(args, paramCondition, paramList);
        }

        /// <summary>
        /// Reads the doors under one SM DoorInfo header. The item code prefers the child item of
        /// the door's factory series material and falls back to the door's own item. For example,
        /// if the material row's ChildItemNCodeID finds an item, that item's NCode is returned; if
        /// there is no material row, the code comes from d.ItemNCodeID. ComboIsContainFrame is 0
        /// when no material row matches.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID)
        {
            #region --验证部分--

            string paramCondition = "";

            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            #region --设置参数部分--
            paramList.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            #endregion

            if (true)
            {
                paramCondition = @"
select d.*, isnull(bdm.NCode,bd.NCode) as ItemNCode, isnull(bdm.NCodeName,bd.NCodeName) as ItemNCodeName,isnull(m.ComboIsContainFrame,0) as ComboIsContainFrame
from dbo.SMInvoiceDetailWPDoor d
left join dbo.MMItemBase bd on
	d.ItemNCodeID = bd.NCodeItemID
left join dbo.WPFactorySeriesMaterial m on
	m.FactorySeriesMaterialID = d.FactorySeriesMaterialID
left join dbo.MMItemBase bdm on
    m.ChildItemNCodeID = bdm.NCodeItemID
where d.InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";
            }

            return DBHelper.ExecuteQuery(args, paramCondition, paramList);
        }

        /// <summary>
        /// Web-table counterpart of the door reader, with the same item-code fallback and
        /// ComboIsContainFrame default. Rows are matched on the door's
        /// WEBInvoiceDetailWPDoorInfoID.
        /// </summary>
        public DataTable GetWebSMInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID)
        {
            #region --验证部分--

            string paramCondition = "";

            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            #region --设置参数部分--
            paramList.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            #endregion

            if (true)
            {
                paramCondition = @"
select d.*, isnull(bdm.NCode,bd.NCode) as ItemNCode, isnull(bdm.NCodeName,bd.NCodeName) as ItemNCodeName,isnull(m.ComboIsContainFrame,0) as ComboIsContainFrame
from dbo.WebSMInvoiceDetailWPDoor d
left join dbo.MMItemBase bd on
	d.ItemNCodeID = bd.NCodeItemID
left join dbo.WPFactorySeriesMaterial m on
	m.FactorySeriesMaterialID = d.FactorySeriesMaterialID
left join dbo.MMItemBase bdm on
    m.ChildItemNCodeID = bdm.NCodeItemID
where d.WEBInvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";
            }

            return DBHelper.ExecuteQuery(args, paramCondition, paramList);
        }

        /// <summary>
        /// Reads districts for one SM DoorInfo header by going through their door rows. The filter
        /// is on the joined door's header ID, so a district whose door row is missing has a null
        /// there and is dropped, even though the join is a left join. Inner, outer and double
        /// glass, and the fitting item, each get their own MMItemBase join for code and name.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPDistrict(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID)
        {
            #region --验证部分--

            string paramCondition = "";

            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            #region --设置参数部分--
            paramList.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            #endregion

            if (true)
            {
                // Everything after -- on the last select line is a SQL comment. IsContainMatting,
                // IsFillAluminium, GlassWaistCount and ScreenWaistCount are therefore not in the
                // result, even though the web district insert writes three of them.
                paramCondition = @"
select d.InvoiceDetailWPDistrictID, d.InvoiceDetailWPDoorID, d.WPDistrictName, d.InvoiceDetailID,
    d.DistrictLength, d.DistrictWidth, d.DistrictArea, d.DoorComputePriceQty, d.DoorComputePrice,
    d.DoorComputeAmount, d.IsContainScreenWindow, d.CellConvertType, d.IsContainAgainstLine, 
    d.GlassInstallType, d.IsContainLayer, d.WPUnitType, d.FittingBOMDoorHeaderID, do.WPDoorName,
    d.WPInnerGlassNCodeID, bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,
    d.WPOuterGlassNCodeID, bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,
    d.WPDoubleGlassNCodeID, bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,
    d.GlassDescription, d.GlassSpaceWidth, d.IsWPDoubleGlass,d.FittingItemNCodeID,
    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName, d.ActivityGlassCount, 
    d.ActivityGauzeCount--, d.IsContainMatting, d.IsFillAluminium, d.GlassWaistCount,d.ScreenWaistCount
from dbo.SMInvoiceDetailWPDistrict d
left join dbo.SMInvoiceDetailWPDoor do on
    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
left join MMItemBase bdi on
	d.WPInnerGlassNCodeID = bdi.NCodeItemID
left join MMItemBase bdo on
	d.WPOuterGlassNCodeID = bdo.NCodeItemID
left join MMItemBase bdd on
	d.WPDoubleGlassNCodeID = bdd.NCodeItemID
left outer join MMItemBase ni on
    ni.NCodeItemID = d.FittingItemNCodeID
where do.InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";
            }

            return DBHelper.ExecuteQuery(args, paramCondition, paramList);
        }

        /// <summary>
        /// Web-table counterpart of the district reader, using the same door-header filter and the
        /// same column set. Districts are matched to doors through WebInvoiceDetailWPDoorID, not
        /// through the WEBInvoiceDetailID they also store.
        /// </summary>
        public DataTable GetWebSMInvoiceDetailWPDistrict(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID)
        {
            #region --验证部分--

            string paramCondition = "";

            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            #region --设置参数部分--
            paramList.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            #endregion

            if (true)
            {
                paramCondition = @"
select d.WebInvoiceDetailWPDistrictID, d.WebInvoiceDetailWPDoorID, d.WPDistrictName, d.WebInvoiceDetailID,
    d.DistrictLength, d.DistrictWidth, d.DistrictArea, d.DoorComputePriceQty, d.DoorComputePrice,
    d.DoorComputeAmount, d.IsContainScreenWindow, d.CellConvertType, d.IsContainAgainstLine, 
    d.GlassInstallType, d.IsContainLayer, d.WPUnitType, d.FittingBOMDoorHeaderID, do.WPDoorName,
    d.WPInnerGlassNCodeID, bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,
    d.WPOuterGlassNCodeID, bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,
    d.WPDoubleGlassNCodeID, bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,
    d.GlassDescription, d.GlassSpaceWidth, d.IsWPDoubleGlass,d.FittingItemNCodeID,
    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName, d.ActivityGlassCount, 
    d.ActivityGauzeCount--, d.IsContainMatting, d.IsFillAluminium, d.GlassWaistCount,d.ScreenWaistCount
from dbo.WebSMInvoiceDetailWPDistrict d
left join dbo.WebSMInvoiceDetailWPDoor do on
    d.WebInvoiceDetailWPDoorID = do.WebInvoiceDetailWPDoorID
left join MMItemBase bdi on
	d.WPInnerGlassNCodeID = bdi.NCodeItemID
left join MMItemBase bdo on
	d.WPOuterGlassNCodeID = bdo.NCodeItemID
left join MMItemBase bdd on
	d.WPDoubleGlassNCodeID = bdd.NCodeItemID
left outer join MMItemBase ni on
    ni.NCodeItemID = d.FittingItemNCodeID
where do.WebInvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";
            }

            return DBHelper.ExecuteQuery(args, paramCondition, paramList);
        }

        /// <summary>
        /// Reads the price rows of one web detail. select * makes the result's columns follow the
        /// table definition, so any column added to WEBSMInvoiceDetailWPPrice appears here
        /// automatically.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPPrice(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            #region --验证部分--

            string paramCondition = "";

            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            #region --设置参数部分--
            paramList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            #endregion

            if (true)
            {
                paramCondition = @"
select * from dbo.WEBSMInvoiceDetailWPPrice where WEBInvoiceDetailID = @InvoiceDetailID
";
            }

            return DBHelper.ExecuteQuery(args, paramCondition, paramList);
        }

        /// <summary>
        /// Copies the three image columns of the DoorInfo header linked from a detail row into the
        /// ref strings. The subquery has to yield at most one value or SQL Server raises an error.
        /// If the detail has no linked header, or no row matches, the strings keep what the caller
        /// passed in. A null column becomes an empty string through ToString().
        /// </summary>
        public void GetImage4WindowNew(DALExecuteArgs args, t_BigID InvoiceDetailID, ref string WindowImage, ref string WindowLockImage, ref string WindowVerticalViewImage)
        {
            #region --验证部分--
            TSDbParameterCollection paramList;
            string paramCondition = "";
            DataTable tblResult;
            #endregion

            #region --查询部分--
            if (true)
            {
                paramList = new TSDbParameterCollection();
                #region --设置参数部分--
                paramList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
                #endregion

                // The header is found indirectly, through
                // WEBSMInvoiceDetail.WEBInvoiceDetailWPDoorInfoID. This gives a result only after
                // WEBSMInvoiceDetail_UpdateWPDoorInfo has linked the detail to a header.
                paramCondition = @"
select WindowImage, WindowLockImage, WindowVerticalViewImage 
from WEBSmInvoiceDetailWPDoorInfo 
where WEBInvoiceDetailWPDoorInfoID =
    (   select WEBInvoiceDetailWPDoorInfoID 
        from WEBSMInvoiceDetail 
        where WEBInvoiceDetailID = @InvoiceDetailID )
";
                tblResult = DBHelper.ExecuteQuery(args, paramCondition, paramList);
                if (tblResult.Rows.Count > 0)
                {
                    WindowImage = tblResult.Rows[0]["WindowImage"].ToString();
                    WindowLockImage = tblResult.Rows[0]["WindowLockImage"].ToString();
                    WindowVerticalViewImage = tblResult.Rows[0]["WindowVerticalViewImage"].ToString();
                }
                else
                    return;
            }
            #endregion
        }

        /// <summary>
        /// Removes all districts, doors and price rows that carry the detail ID, but leaves the
        /// DoorInfo header and the detail row in place. Districts go first because they refer to
        /// doors. Districts are matched by their own WEBInvoiceDetailID column, so only those saved
        /// with this detail ID are removed.
        /// </summary>
        public void DeleleAllWPDoor(DALExecuteArgs args, t_BigID WEBInvoiceDetailID)
        {
            #region --验证部分--
            TSDbParameterCollection paramList;
            string paramCondition = "";
            #endregion

            #region --执行部分--
            if (true)
            {
                paramList = new TSDbParameterCollection();
                paramList.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID));

                paramCondition = @"
delete dbo.WEBSMInvoiceDetailWPDistrict 
where WEBInvoiceDetailID= @WEBInvoiceDetailID

delete dbo.WEBSMInvoiceDetailWPDoor 
where WEBInvoiceDetailID = @WEBInvoiceDetailID

delete dbo.WEBSMInvoiceDetailWPPrice  
where WEBInvoiceDetailID = @WEBInvoiceDetailID
";

                DBHelper.ExecuteNonQuery(args, CommandType.Text, paramCondition, paramList);
            }
            #endregion
        }

        /// <summary>
        /// Links a detail row to its DoorInfo header and sets its UnitPrice in one update. The
        /// header-based readers and GetImage4WindowNew depend on this link.
        /// </summary>
        public void WEBSMInvoiceDetail_UpdateWPDoorInfo(DALExecuteArgs args, t_BigID WEBInvoiceDetailID,
            t_BigID WEBInvoiceDetailWPDoorInfoID, t_Price UnitPrice)
        {
            string paramCondition = "";
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID));
            paramList.Add(new TSDbParameter("WEBInvoiceDetailWPDoorInfoID", WEBInvoiceDetailWPDoorInfoID));
            paramList.Add(new TSDbParameter("UnitPrice",UnitPrice));
            if (true)
            {
                paramCondition = @"
update	dbo.WEBSMInvoiceDetail
set     WEBInvoiceDetailWPDoorInfoID = @WEBInvoiceDetailWPDoorInfoID,UnitPrice=@UnitPrice
where	WEBInvoiceDetailID = @WEBInvoiceDetailID
";
            }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, paramCondition, paramList);
        }

        /// <summary>
        /// Finds the detail row that points at a given DoorInfo header and returns its ID through
        /// the ref parameter. If no row matches, the select-assignment does nothing and the
        /// variable keeps the value the parameter carried in. If several rows match, one of them
        /// supplies the value.
        /// </summary>
        public void WEBSMInvoiceDetail_GetIDByInvoiceDetailWPDoorInfoID(DALExecuteArgs args, t_BigID WEBInvoiceDetailWPDoorInfoID,
    t_BigID InvoiceNo, ref t_BigID InvoiceDetailID)
        {
            #region --验证部分--
            TSDbParameterCollection paramList;
            string paramCondition = "";
            #endregion

            #region --查询部分--

            paramList = new TSDbParameterCollection();
            #region --设置参数部分--
            paramList.Add(new TSDbParameter("WEBInvoiceDetailWPDoorInfoID", WEBInvoiceDetailWPDoorInfoID));
            paramList.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            // Bound with the true flag because the batch assigns it; it is read back after
            // ExecuteNonQuery into the caller's ref value.
            paramList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID, true));
            #endregion

            paramCondition = @"
select  @InvoiceDetailID = WEBInvoiceDetailID
from    dbo.WEBSMInvoiceDetail
where   WEBInvoiceDetailWPDoorInfoID = @WEBInvoiceDetailWPDoorInfoID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, paramCondition, paramList);
            InvoiceDetailID.SetValueWithObject(((TSDbParameter)paramList["InvoiceDetailID"]).Value);
            #endregion
        }

        /// <summary>
        /// Loads up to three pictures stored as accessory rows of a bill detail. Rows whose
        /// AccessoryFileName is '10', '11' or '12' fill WindowPic, WindowLockPic and
        /// WindowVerticalViewPic respectively. If two rows share a name, the later one in the
        /// result overwrites the earlier one.
        /// </summary>
        public void GetImage4BillDetail(DALExecuteArgs args, t_BigID BillDetailID,
            out t_nText WindowPic, out t_nText WindowLockPic, out t_nText WindowVerticalViewPic)
        {
            #region --验证部分--
            TSDbParameterCollection paramList;
            string paramCondition = "";
            #endregion

            #region --查询部分--
            if (true)
            {
                paramList = new TSDbParameterCollection();

                #region --设置参数部分--
                paramList.Add(new TSDbParameter("BillDetailID", BillDetailID));
                #endregion

                paramCondition = @"


select AccessoryFileName,AccessoryContent
from dbo.BDAccessory
where AccessoryBillID = @BillDetailID and
    AccessoryFileName in ('10','11','12')



";

            }
            // All three out values are created before the query runs, so each is assigned even
            // when no accessory row matches.
            WindowPic = new t_nText();
            WindowLockPic = new t_nText();
            WindowVerticalViewPic = new t_nText();
            
            DataTable dtResult = DBHelper.ExecuteQuery(args, paramCondition, paramList);
            foreach (DataRow dr in dtResult.Rows)
            {
                // TrimEnd removes trailing spaces, so names stored with padding still hit the
                // '10', '11' and '12' cases. Any other name falls to default and is ignored.
                switch (dr["AccessoryFileName"].ToString().TrimEnd())
                {
                    case "10":
                        WindowPic.SetValueWithObject(dr["AccessoryContent"]);
                        break;
                    case "11":
                        WindowLockPic.SetValueWithObject(dr["AccessoryContent"]);
                        break;
                    case "12":
                        WindowVerticalViewPic.SetValueWithObject(dr["AccessoryContent"]);
                        break;
                    default:
                        break;
                }
            }
            #endregion
        }

        /// <summary>
        /// Overwrites the InvoiceDetailID that a web detail row points at, leaving all its other
        /// columns alone.
        /// </summary>
        public void UpdateInvoiceDetailID(DALExecuteArgs args, t_BigID WEBInvoiceDetailID, t_BigID InvoiceDetailID)
        {
            string paramCondition = "";
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID));
            paramList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            if (true)
            {
                paramCondition = @"
Update WEBSMInvoiceDetail
set     InvoiceDetailID=@InvoiceDetailID
where   WEBInvoiceDetailID=@WEBInvoiceDetailID
";
            }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, paramCondition, paramList);
        }

        /// <summary>
        /// Inserts a complete detail row in one step, with price, BOM parameter code and value,
        /// quantity, description, drawing info and image. Unlike WEBSMInvoiceDetail_Insert, which
        /// writes a zero price, this one stores the UnitPrice passed in. The new identity is
        /// returned through the out parameter, read back after execution.
        /// </summary>
        public void WEBSMInvoiceDetail_InsertWebTempOrderDetail(DALExecuteArgs args, out t_BigID WEBInvoiceDetailID, t_BigID ItemNCodeID,
            t_BigID InvoiceDetailID, t_Price UnitPrice, t_nDesc DetailBOMParmCode, t_nDesc DetailBOMParmValue, t_Qty OrderQty, t_nDesc Description,
            t_nText DrawWindowDoorInfo, t_nText MetailImage)
        {
            #region --验证部分--
            string paramCondition = "";
            WEBInvoiceDetailID = new t_BigID();
            #endregion

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID, true));
            paramList.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            paramList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paramList.Add(new TSDbParameter("UnitPrice", UnitPrice));
            paramList.Add(new TSDbParameter("DetailBOMParmCode", DetailBOMParmCode));
            paramList.Add(new TSDbParameter("DetailBOMParmValue", DetailBOMParmValue));
            paramList.Add(new TSDbParameter("OrderQty", OrderQty));
            paramList.Add(new TSDbParameter("Description", Description));
            paramList.Add(new TSDbParameter("DrawWindowDoorInfo", DrawWindowDoorInfo));
            paramList.Add(new TSDbParameter("MetailImage", MetailImage));
            if (true)
            {
                // The key is left out of the column list so the identity column assigns it, and
                // scope_identity() in the same batch hands it back.
                paramCondition = @"
insert dbo.WEBSMInvoiceDetail
    (ItemNCodeID, InvoiceDetailID, UnitPrice, DetailBOMParmCode, DetailBOMParmValue, OrderQty, Description, DrawWindowDoorInfo, MetailImage)
values
    (@ItemNCodeID, @InvoiceDetailID, @UnitPrice, @DetailBOMParmCode, @DetailBOMParmValue, @OrderQty, @Description, @DrawWindowDoorInfo, @MetailImage)

set @WEBInvoiceDetailID=scope_identity()
";
            }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, paramCondition, paramList);

            WEBInvoiceDetailID.SetValueWithObject(
                ((TSDbParameter)paramList["WEBInvoiceDetailID"]).Value);
        }

        /// <summary>
        /// Overwrites every listed column of one detail row, InvoiceDetailID included, with the
        /// values passed in. Callers must therefore supply current values for the fields they mean
        /// to keep. WEBInvoiceDetailWPDoorInfoID and WindowSerialize are not in the set list and
        /// stay unchanged.
        /// </summary>
        public void WEBSMInvoiceDetail_UpdateWebTempOrderDetail(DALExecuteArgs args, t_BigID WEBInvoiceDetailID,
            t_BigID ItemNCodeID, t_BigID InvoiceDetailID, t_Price UnitPrice, t_nDesc DetailBOMParmCode,
            t_nDesc DetailBOMParmValue, t_Qty OrderQty, t_nDesc Description,
            t_nText DrawWindowDoorInfo, t_nText MetailImage)
        {
            string paramCondition = "";
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID, true));
            paramList.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            paramList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paramList.Add(new TSDbParameter("UnitPrice", UnitPrice));
            paramList.Add(new TSDbParameter("DetailBOMParmCode", DetailBOMParmCode));
            paramList.Add(new TSDbParameter("DetailBOMParmValue", DetailBOMParmValue));
            paramList.Add(new TSDbParameter("OrderQty", OrderQty));
            paramList.Add(new TSDbParameter("Description", Description));
            paramList.Add(new TSDbParameter("DrawWindowDoorInfo", DrawWindowDoorInfo));
            paramList.Add(new TSDbParameter("MetailImage", MetailImage));
            if (true)
            {
                paramCondition = @"
update dbo.WEBSMInvoiceDetail
set ItemNCodeID = @ItemNCodeID,
    UnitPrice = @UnitPrice,
    InvoiceDetailID = @InvoiceDetailID,
    DetailBOMParmCode = @DetailBOMParmCode,
    DetailBOMParmValue = @DetailBOMParmValue,
    OrderQty = @OrderQty,
    Description = @Description,
    DrawWindowDoorInfo = @DrawWindowDoorInfo,
    MetailImage = @MetailImage
where WEBInvoiceDetailID = @WEBInvoiceDetailID
";
            }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, paramCondition, paramList);
        }

        /// <summary>
        /// Writes only WindowSerialize on one detail row. This call passes an extra true argument
        /// to DBHelper.ExecuteNonQuery, which no other method here does.
        /// </summary>
        public void WEBSMInvoiceDetail_SaveWindowSerialize(DALExecuteArgs args,
            t_BigID WEBInvoiceDetailID, t_Image WindowSerialize)
        {
            string paramCondition = @"
update WEBSMInvoiceDetail
set WindowSerialize=@WindowSerialize
where WEBInvoiceDetailID=@WEBInvoiceDetailID
";
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID));
            paramList.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, paramCondition, paramList, true);
        }
        #endregion
    }
}
