/*
 * Creates a new material item in one SQL batch. It first adds a coding record to dbo.BDNCode under
 * class 3, then adds the matching dbo.MMItemBase row keyed by that record's new identity. Caller
 * values go in as named parameters of a TSDbParameterCollection. Many item columns are filled with
 * fixed zeros, nulls or empty strings instead. The text runs through DBHelper.ExecuteNonQuery with
 * the caller's DALExecuteArgs, and afterwards the generated identity and the final item code are
 * copied back into the two ref arguments.
 */
using System;
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMItemBase : ZENROVIO.IDALMM.IDALMMItemBase
    {
        /// <summary>
        /// Only ItemNCodeID and ItemNCode are passed by ref; both are overwritten after the batch
        /// runs, and ItemNCode may arrive blank and leave holding a generated code. Every other
        /// argument is bound as a parameter of the same name, except _StuffStyle, which is bound as
        /// StuffStyle2.
        /// </summary>
        public void DALMMItemBase_InsertMaterial(ZENROVIO.DALProfile.DALExecuteArgs args, ref t_BigID ItemNCodeID,
            ref t_nDesc ItemNCode, t_nDesc ItemNCodeName,
            t_Qty DoorComputePriceMinArea,
            t_Desc UOM, t_Status DoorComputePriceMethod, t_BigID ItemPropertyNCodeID01, t_Price
           DefaultDoorPricePolicy, t_BigID MeterialSeriesNCodeID, t_Qty DoorFanQty,
            t_Qty DoorWaistQty, t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_nDesc Description, t_Status ItemType,
            t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, t_ID PurchasePeriods, t_Qty SafetyFactor, t_Desc CargoPosition,
            t_BigID WPFactorySeriesID, t_Status _StuffStyle, t_Qty CuttingHeight,
            t_Price PurchasePrice, t_Formula PurchaseComputePriceMode, t_Bool UseItemAttrib1, t_Bool UseItemAttrib2, t_Bool UseItemAttrib3,
            t_Bool UseItemAttrib4, t_Bool UseItemAttrib5, t_Bool UseItemAttrib6, t_ID UOMGroupID,
            t_ID SndUOMID, t_Bool ItemIsLockRate, t_Float ItemSndUOMRate, t_ID ComputeUOMID,
            t_ID PurchaseUOMID, t_ID StockBillUOMID, t_ID SalesUOMID, t_Qty SaftyStorage, t_Qty LowStorage, t_Qty HightStorage,
            t_Qty WallThickness, t_nDesc ItemModel, t_Bool IsCutoffMeterial, t_BigID MSItemNCodeID,

           t_BigID MBItemNCodeID, t_Amount ChargeAmount, t_Price ItemEvaluatePrice, t_ID ItemPurchaseWarnDay, t_ID CubeRate, t_Bool IsNeedProduce)
        {
            // Built fresh on each call. Every @ name the batch uses without declaring it must be
            // added to this collection, or SQL Server rejects the command with an
            // undeclared-variable error.
            TSDbParameterCollection ParameterCollection = null;

            // The blank check runs first so the final code is what gets copied into @NCodeCurrent
            // and @NCodeFull. A null, empty or all-space code such as '   ' trims to '' and is
            // replaced by dbo.FN_BDNCode_PY over the trimmed name. scope_identity() is read right
            // after the BDNCode insert and becomes MMItemBase.NCodeItemID, linking the two rows;
            // identities made by triggers are not returned. The record is a level-1 leaf, and
            // @ParentNCodeItemID, @NCodeItemIDSeq and @ItemPropertyFullName are never assigned, so
            // they are stored as null.
            string CommandText = @"
				declare @ParentNCodeItemID		t_BigID
				declare @SessionID				t_BigID
				declare @Return					int
				declare @NCodeItemIDSeq			int
				declare @NCodeCurrent			t_NumCode
				declare @NCodeClassID			t_ID
                declare @StuffStyle             t_Status
                declare @DoorStructSeriesID 	t_BigID
				
set @NCodeClassID = 3

--***********************

declare	@NCodeIsLeaf		t_Bool
declare	@NCodeLevel		t_SmallID

set		@NCodeIsLeaf=1
set		@NCodeLevel = 1

declare	@NCodeFull	t_nLongDesc
declare	@NCodeNameFull	t_nLongDesc
declare	@ItemPropertyFullName	t_nDesc

if rtrim(isnull(@ItemNCode,'')) = ''
begin
    select @ItemNCode = dbo.FN_BDNCode_PY(rtrim(@ItemNCodeName))
end

set	@NCodeCurrent = @ItemNCode

set	@NCodeNameFull = @ItemNCodeName
set	@NCodeFull = @ItemNCode

insert dbo.BDNCode
(	NCodeClassID, NCode, NCodeName, NCodeFull, NCodeNameFull, Description, 
	NCodeCurrent, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel, ChangedBy, ChangeTime , NCodeItemIDSeq)
values(	3, @ItemNCode, @ItemNCodeName, @NCodeFull, @NCodeNameFull, @Description,
	@NCodeCurrent, @ParentNCodeItemID, @NCodeIsLeaf, @NCodeLevel, @LoginName, getdate(),@NCodeItemIDSeq )

set	@ItemNCodeID = scope_identity()

if @StuffStyle2 is not null
begin 
    set @StuffStyle=@StuffStyle2
end

--**********************************

				insert	dbo.MMItemBase
				(	NCodeItemID, ItemNetWeight, ItemGrossWeight, ItemSG, 
					ItemVolume, ItemLength, ItemWidth, ItemHeight, ItemArea, 
					UOMGroupID, SndUOMID, SpecNCodeID, ColorNCodeID, BrandNCodeID, RankNCodeID, 
					ItemPropertyNCodeID01, ItemPropertyNCodeID02, ItemPropertyNCodeID03, ItemPropertyNCodeID04, ItemPropertyNCodeID05,
					ItemPropertyDesc06, ItemPropertyDesc07, ItemPropertyDesc08, ItemPropertyDesc09, ItemPropertyDesc10,
					IntoMarketDate, ItemModel, ItemDrawing, ItemComboType, 
					CompanyDivideAttribute, SupplierDivideAttribute, BOMDivideAttribute, STDivideAttribute, BatchManage, DefaultWarehouseNCodeID, DefaultLocationNCodeID,
					ComputePriceMethod, IsCharge, PurchasePrice, LowStorage, HightStorage, SaftyStorage, 
					SubjectID, SaleSubjectID, CostSubjectID, 
                    UseItemAttrib1, UseItemAttrib2, UseItemAttrib3, UseItemAttrib4, UseItemAttrib5, UseItemAttrib6,
					ChangedBy, ChangeTime,ItemEvaluatePrice, IsTicketItem, TicketToItemNCodeID, ItemSndUOMRate, ItemSNManage,
					ItemIsLockRate, DoorComputePriceMethod, ComputeUOMID, DoorComputePriceMode, DoorComputePriceRadix,
					PurchaseUOMID, StockBillUOMID, SalesUOMID, BatchAppendQty, MinOrderQty, DoorComputePriceMinArea,
					STDivideAttribute1, STDivideAttribute2, STDivideAttribute3, STDivideAttribute4, STDivideAttribute5, STDivideAttribute6, PurchasePeriods, ProducePeriods,
					DefaultSupplierNCodeID, UnEligibleRate, CustomerDivideAttribute,IsRelateProductionTask,UOM,DefaultDoorPricePolicy,ItemPropertyFullName, MeterialSeriesNCodeID,
                    DoorFanQty,DoorWaistQty,DefaultSNQty, UnNeedArrangeFlow, ItemType, CanningTypeNCodeID,IsRestrainBill,SafetyFactor,CargoPosition,WPFactorySeriesID,
                    StuffStyle, NCode, NCodeName, NCodeNameFull,CuttingHeight,PurchaseComputePriceMode,
                    WallThickness, IsCutoffMeterial, MBItemNCodeID, MSItemNCodeID, ChargeAmount, ItemPurchaseWarnDay, CubeRate, IsNeedProduce)
				values(	@ItemNCodeID, 0, 0, 0, 
					0, 0, 0, 0, 0, 
					@UOMGroupID, @SndUOMID, null, null, null, null, 
					@ItemPropertyNCodeID01, null, null, null, null,
					'', '', '', '', '',
					null, @ItemModel, '', 0, 
					0, 0, 0, 0, 0, null,null,
					0, 0, @PurchasePrice, @LowStorage, @HightStorage, @SaftyStorage,
					null, null, null, 
                    @UseItemAttrib1, @UseItemAttrib2, @UseItemAttrib3, @UseItemAttrib4, @UseItemAttrib5, @UseItemAttrib6,
                    '', getdate(), @ItemEvaluatePrice, 0, null, @ItemSndUOMRate, 0,
					@ItemIsLockRate, @DoorComputePriceMethod, @ComputeUOMID, 0, 0,
					@PurchaseUOMID, @StockBillUOMID, @SalesUOMID, 0, 0, @DoorComputePriceMinArea,
					0, 0, 0, 0, 0, 0,  @PurchasePeriods,0,
					null, 0, 0, 0,@UOM,@DefaultDoorPricePolicy,@ItemPropertyFullName, @MeterialSeriesNCodeID,
                    @DoorFanQty,@DoorWaistQty,@DefaultSNQty, @UnNeedArrangeFlow,@ItemType, @CanningTypeNCodeID,@IsRestrainBill,@SafetyFactor,@CargoPosition,@WPFactorySeriesID,
                    @StuffStyle, @ItemNCode, @ItemNCodeName, @NCodeNameFull,@CuttingHeight, @PurchaseComputePriceMode,
                    @WallThickness, @IsCutoffMeterial, @MBItemNCodeID, @MSItemNCodeID, @ChargeAmount, @ItemPurchaseWarnDay, @CubeRate, @IsNeedProduce)


";

            // ParameterCollection is still null here, so this block always runs. ItemNCodeID here
            // and ItemNCode below are the only parameters created with the third argument true,
            // and they are the two values read back after execution.
            if (ParameterCollection == null)
            {
                ParameterCollection = new TSDbParameterCollection();
                ParameterCollection.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID, true));
            }

            ParameterCollection.Add(new TSDbParameter("ItemModel", ItemModel));
            // The batch may reassign @ItemNCode when it is blank, which is why this parameter is
            // read back once the command finishes.
            ParameterCollection.Add(new TSDbParameter("ItemNCode", ItemNCode, true));
            ParameterCollection.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName));
            ParameterCollection.Add(new TSDbParameter("MBItemNCodeID", MBItemNCodeID));
            ParameterCollection.Add(new TSDbParameter("Description", Description));

            ParameterCollection.Add(new TSDbParameter("ItemType", ItemType));
            ParameterCollection.Add(new TSDbParameter("CanningTypeNCodeID", CanningTypeNCodeID));
            ParameterCollection.Add(new TSDbParameter("CargoPosition", CargoPosition));
            ParameterCollection.Add(new TSDbParameter("WPFactorySeriesID", WPFactorySeriesID));
            // The batch copies StuffStyle2 into @StuffStyle only when it is not null; otherwise
            // the StuffStyle column is stored as null.
            ParameterCollection.Add(new TSDbParameter("StuffStyle2", _StuffStyle));
            ParameterCollection.Add(new TSDbParameter("PurchaseComputePriceMode", PurchaseComputePriceMode));
            ParameterCollection.Add(new TSDbParameter("CuttingHeight", CuttingHeight));
            ParameterCollection.Add(new TSDbParameter("DoorComputePriceMethod", DoorComputePriceMethod));

            ParameterCollection.Add(new TSDbParameter("DoorComputePriceMinArea", DoorComputePriceMinArea));
            ParameterCollection.Add(new TSDbParameter("UOM", UOM));

            // ItemPropertyNCodeID01 is the only one of the five property code columns taken from
            // an argument. The batch writes null to the other four and '' to the five property
            // description columns.
            ParameterCollection.Add(new TSDbParameter("ItemPropertyNCodeID01", ItemPropertyNCodeID01));
            ParameterCollection.Add(new TSDbParameter("DefaultDoorPricePolicy", DefaultDoorPricePolicy));
            ParameterCollection.Add(new TSDbParameter("SndUOMID", SndUOMID));
            ParameterCollection.Add(new TSDbParameter("UseItemAttrib1", UseItemAttrib1));
            ParameterCollection.Add(new TSDbParameter("UseItemAttrib2", UseItemAttrib2));
            ParameterCollection.Add(new TSDbParameter("UseItemAttrib3", UseItemAttrib3));
            ParameterCollection.Add(new TSDbParameter("UseItemAttrib4", UseItemAttrib4));
            ParameterCollection.Add(new TSDbParameter("UseItemAttrib5", UseItemAttrib5));
            ParameterCollection.Add(new TSDbParameter("UseItemAttrib6", UseItemAttrib6));



            // The login name from the execute arguments is written to BDNCode.ChangedBy only; the
            // MMItemBase row gets an empty ChangedBy and the server's getdate() as ChangeTime.
            ParameterCollection.Add(new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
            ParameterCollection.Add(new TSDbParameter("ItemEvaluatePrice", ItemEvaluatePrice));
            ParameterCollection.Add(new TSDbParameter("MSItemNCodeID", MSItemNCodeID));
            ParameterCollection.Add(new TSDbParameter("ItemPurchaseWarnDay", ItemPurchaseWarnDay));
            ParameterCollection.Add(new TSDbParameter("CubeRate", CubeRate));
            ParameterCollection.Add(new TSDbParameter("ItemSndUOMRate", ItemSndUOMRate));
            ParameterCollection.Add(new TSDbParameter("ItemIsLockRate", ItemIsLockRate));
            ParameterCollection.Add(new TSDbParameter("PurchasePrice", PurchasePrice));
            ParameterCollection.Add(new TSDbParameter("LowStorage", LowStorage));
            ParameterCollection.Add(new TSDbParameter("SaftyStorage", SaftyStorage));
            ParameterCollection.Add(new TSDbParameter("HightStorage", HightStorage));
            ParameterCollection.Add(new TSDbParameter("PurchasePeriods", PurchasePeriods));
            ParameterCollection.Add(new TSDbParameter("UOMGroupID", UOMGroupID));
            ParameterCollection.Add(new TSDbParameter("ComputeUOMID", ComputeUOMID));
            ParameterCollection.Add(new TSDbParameter("PurchaseUOMID", PurchaseUOMID));
            ParameterCollection.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
            ParameterCollection.Add(new TSDbParameter("SalesUOMID", SalesUOMID));
            ParameterCollection.Add(new TSDbParameter("WallThickness", WallThickness));
            ParameterCollection.Add(new TSDbParameter("MeterialSeriesNCodeID", MeterialSeriesNCodeID));
            ParameterCollection.Add(new TSDbParameter("DoorFanQty", DoorFanQty));
            ParameterCollection.Add(new TSDbParameter("DoorWaistQty", DoorWaistQty));
            ParameterCollection.Add(new TSDbParameter("DefaultSNQty", DefaultSNQty));
            ParameterCollection.Add(new TSDbParameter("UnNeedArrangeFlow", UnNeedArrangeFlow));
            ParameterCollection.Add(new TSDbParameter("SafetyFactor", SafetyFactor));
            ParameterCollection.Add(new TSDbParameter("IsRestrainBill", IsRestrainBill));
            ParameterCollection.Add(new TSDbParameter("IsCutoffMeterial", IsCutoffMeterial));
            ParameterCollection.Add(new TSDbParameter("ChargeAmount", ChargeAmount));
            ParameterCollection.Add(new TSDbParameter("IsNeedProduce", IsNeedProduce));

            // Both inserts run as a single text command under the caller's args, so the ref values
            // below reflect this execution only after it returns.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, CommandText, ParameterCollection, true);

            // The identity comes back as an object on the parameter looked up by name.
            // Convert.ToInt64 turns it into a 64-bit integer before SetValueWithObject stores it
            // in the caller's ItemNCodeID wrapper.
            ItemNCodeID.SetValueWithObject(Convert.ToInt64(((TSDbParameter)ParameterCollection["ItemNCodeID"]).Value));
            // A caller who passed a blank code receives the one generated from the name. A
            // non-blank code is never reassigned in the batch, so it comes back as it was sent.
            ItemNCode.SetValueWithObject(((TSDbParameter)ParameterCollection["ItemNCode"]).Value);
        }

    }

}
