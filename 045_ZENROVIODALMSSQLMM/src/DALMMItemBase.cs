/*
 * Adds one new item as two linked database rows, all in one T-SQL batch run as a single command.
 * The batch inserts a code row into BDNCode under class 3 and takes its new identity as the item
 * ID. It then builds a backslash-separated path of property names from the item's property code
 * and works out a StuffStyle value. Last, it inserts the matching MMItemBase row, setting most
 * columns to zero, null or empty defaults. The generated ID is written back into the caller's ref
 * argument.
 */
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALProfile;
using ZENROVIO.DALProfile.Utility;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IDALMM;

namespace ZENROVIO.DALMSSQLMM
{
	public partial class DALMMItemBase : IDALMMItemBase
    {
		#region "Insert, Delete, Update, Query 方法"

		/// <summary>
		/// 插入一条记录
		/// </summary>
        
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(DALExecuteArgs args, ref t_BigID ItemNCodeID, 
		    ref t_nDesc ItemNCode, t_nDesc ItemNCodeName, 
		    t_Qty DoorComputePriceMinArea, t_Status DoorComputePriceMethod, 
		    t_Desc UOM, t_BigID ItemPropertyNCodeID01, t_Price DefaultDoorPricePolicy, t_BigID MeterialSeriesNCodeID, 
		    t_Qty DoorFanQty, t_Qty DoorWaistQty, t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow,
		    t_nDesc Description, t_Status ItemType, t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, 
		    t_ID PurchasePeriods, t_Qty SafetyFactor, 
		    t_Desc CargoPosition, t_BigID WPFactorySeriesID, 
		    t_Status _StuffStyle, t_Qty CuttingHeight, t_Price PurchasePrice, t_Formula PurchaseComputePriceMode)
		{
			TSDbParameterCollection args2 = null;
			#region "Build SQL"
			// The property path is built by walking ParentNCodeItemID upward from
			// ItemPropertyNCodeID01, putting each non-empty name in front. For example, a "Glass"
			// node whose parent is "Material", which has no parent, gives "Material\Glass", and
			// appending the item name gives "Material\Glass\Door A". The @VisitedNCodeID table
			// stops the loop on a parent cycle. It also stops the loop when an ID matches no row,
			// because the select then leaves the ID unchanged and it is found already visited. If
			// no names are found, the path stays '' and the item name is not appended.
			string sql = @"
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

set	@NCodeCurrent = @ItemNCode


set	@NCodeNameFull = @ItemNCodeName
set	@NCodeFull = @ItemNCode

insert dbo.BDNCode
(	NCodeClassID, NCode, NCodeName, NCodeFull, NCodeNameFull, Description, 
	NCodeCurrent, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel, ChangedBy, ChangeTime , NCodeItemIDSeq)
values(	3, @ItemNCode, @ItemNCodeName, @NCodeFull, @NCodeNameFull, @Description,
	@NCodeCurrent, @ParentNCodeItemID, @NCodeIsLeaf, @NCodeLevel, @LoginName, getdate(),@NCodeItemIDSeq )

set	@ItemNCodeID = scope_identity()

--生成物料类别+物料名称字符串
declare @ItemPropertyFullName		varchar(100)
declare @ItemPropertyNCodeName		varchar(100)
declare @ItemPropertyNCodeID01_t	t_BigID
declare @VisitedNCodeID		table (NCodeItemID bigint)

set @ItemPropertyFullName = ''
set @ItemPropertyNCodeID01_t = @ItemPropertyNCodeID01

while @ItemPropertyNCodeID01_t is not null
begin
	if exists (select 1 from @VisitedNCodeID where NCodeItemID = @ItemPropertyNCodeID01_t)
		break
	insert @VisitedNCodeID(NCodeItemID) values (@ItemPropertyNCodeID01_t)
	set @ItemPropertyNCodeName = ''
	select @ItemPropertyNCodeName = rtrim(isnull(NCodeName,'')),
		@ItemPropertyNCodeID01_t = ParentNCodeItemID
	from dbo.BDNCode
	where 	--NCodeClassID in (1009,2082)  and -- 曾经出现数据错误，所以不要此条件
		NCodeItemID = @ItemPropertyNCodeID01_t

	if @ItemPropertyNCodeName<>''
	begin
		if @ItemPropertyFullName<>''
			set @ItemPropertyFullName = '\'+@ItemPropertyFullName
		set @ItemPropertyFullName = @ItemPropertyNCodeName + @ItemPropertyFullName
	end
end

if @ItemPropertyFullName<>''
begin
	set @ItemPropertyFullName = @ItemPropertyFullName + '\'+@ItemNCodeName
end

if @WPFactorySeriesID is not null
begin
    select @DoorStructSeriesID = DoorStructSeriesID
    from dbo.WPFactorySeries
    where FactorySeriesID = @WPFactorySeriesID

    if @DoorStructSeriesID in (1,2,6,7)
        set @StuffStyle = 16
    else if @DoorStructSeriesID=3
        set @StuffStyle = 17
    else if @DoorStructSeriesID=4
        set @StuffStyle = 18
end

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
					SubjectID, SaleSubjectID, CostSubjectID, UseItemAttrib1, UseItemAttrib2, UseItemAttrib3, UseItemAttrib4, UseItemAttrib5, UseItemAttrib6,
					ChangedBy, ChangeTime,ItemEvaluatePrice, IsTicketItem, TicketToItemNCodeID, ItemSndUOMRate, ItemSNManage,
					ItemIsLockRate, DoorComputePriceMethod, ComputeUOMID, DoorComputePriceMode, DoorComputePriceRadix,
					PurchaseUOMID, StockBillUOMID, SalesUOMID, BatchAppendQty, MinOrderQty, DoorComputePriceMinArea,
					STDivideAttribute1, STDivideAttribute2, STDivideAttribute3, STDivideAttribute4, STDivideAttribute5, STDivideAttribute6, PurchasePeriods, ProducePeriods,
					DefaultSupplierNCodeID, UnEligibleRate, CustomerDivideAttribute,IsRelateProductionTask,UOM,DefaultDoorPricePolicy,ItemPropertyFullName, MeterialSeriesNCodeID,
                    DoorFanQty,DoorWaistQty,DefaultSNQty, UnNeedArrangeFlow, ItemType, CanningTypeNCodeID,IsRestrainBill,SafetyFactor,CargoPosition,WPFactorySeriesID,
                    StuffStyle, NCode, NCodeName, NCodeNameFull,CuttingHeight,PurchaseComputePriceMode )
				values(	@ItemNCodeID, 0, 0, 0, 
					0, 0, 0, 0, 0, 
					null, null, null, null, null, null, 
					@ItemPropertyNCodeID01, null, null, null, null,
					'', '', '', '', '',
					null, '', '', 0, 
					0, 0, 0, 0, 0, null,null,
					0, 0, @PurchasePrice, 0, 0, 0,
					null, null, null, 0, 0, 0, 0, 0, 0,
                    '', getdate(), 0, 0, null,0, 0,
					0,@DoorComputePriceMethod, null, 0, 0,
					null, null, null, 0, 0, @DoorComputePriceMinArea,
					0, 0, 0, 0, 0, 0,  @PurchasePeriods,0,
					null, 0, 0, 0,@UOM,@DefaultDoorPricePolicy,@ItemPropertyFullName, @MeterialSeriesNCodeID,
                    @DoorFanQty,@DoorWaistQty,@DefaultSNQty, @UnNeedArrangeFlow,@ItemType, @CanningTypeNCodeID,@IsRestrainBill,@SafetyFactor,@CargoPosition,@WPFactorySeriesID,
                    @StuffStyle, @ItemNCode, @ItemNCodeName, @NCodeNameFull,@CuttingHeight, @PurchaseComputePriceMode
			 )

";
			#endregion
            
			// Each parameter name must match an @ variable in the batch above. ItemNCodeID and
			// ItemNCode are added with the extra true flag because their values are read back
			// after execution.
			args2 = new TSDbParameterCollection();
			args2.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID,true));
			args2.Add(new TSDbParameter("ItemNCode",ItemNCode,true));
			args2.Add(new TSDbParameter("ItemNCodeName",ItemNCodeName));
			args2.Add(new TSDbParameter("DoorComputePriceMinArea",DoorComputePriceMinArea));
			args2.Add(new TSDbParameter("DoorComputePriceMethod",DoorComputePriceMethod));
			args2.Add(new TSDbParameter("UOM",UOM));
			args2.Add(new TSDbParameter("ItemPropertyNCodeID01",ItemPropertyNCodeID01));
			args2.Add(new TSDbParameter("DefaultDoorPricePolicy",DefaultDoorPricePolicy));
			args2.Add(new TSDbParameter("MeterialSeriesNCodeID",MeterialSeriesNCodeID));
			args2.Add(new TSDbParameter("DoorFanQty",DoorFanQty));
			args2.Add(new TSDbParameter("DoorWaistQty",DoorWaistQty));
			args2.Add(new TSDbParameter("DefaultSNQty",DefaultSNQty));
			args2.Add(new TSDbParameter("UnNeedArrangeFlow",UnNeedArrangeFlow));
			args2.Add(new TSDbParameter("Description",Description));
			args2.Add(new TSDbParameter("ItemType",ItemType));
			args2.Add(new TSDbParameter("CanningTypeNCodeID",CanningTypeNCodeID));
			args2.Add(new TSDbParameter("IsRestrainBill",IsRestrainBill));
			args2.Add(new TSDbParameter("PurchasePeriods",PurchasePeriods));
			args2.Add(new TSDbParameter("SafetyFactor",SafetyFactor));
			args2.Add(new TSDbParameter("CargoPosition",CargoPosition));
			args2.Add(new TSDbParameter("WPFactorySeriesID",WPFactorySeriesID));
			// This is passed as StuffStyle2 because the batch declares its own local @StuffStyle.
			// A parameter with that same name would clash with the declare.
			args2.Add(new TSDbParameter("StuffStyle2",_StuffStyle));
			args2.Add(new TSDbParameter("CuttingHeight",CuttingHeight));
			args2.Add(new TSDbParameter("PurchasePrice",PurchasePrice));
			args2.Add(new TSDbParameter("PurchaseComputePriceMode",PurchaseComputePriceMode));
			// The login name is written to ChangedBy only in the BDNCode row. The MMItemBase row
			// gets '' for ChangedBy.
			args2.Add(new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
            
			// Both inserts go in one command, so the MMItemBase row can use the scope_identity
			// value from the BDNCode insert made in the same scope.
			this.ExecuteNonQuery(args, CommandType.Text, sql, args2, true);
			// This copies the identity that the batch assigned to @ItemNCodeID back into the
			// caller's ref argument.
			ItemNCodeID.SetValueWithObject(args2["ItemNCodeID"].Value);
			// The batch only reads @ItemNCode and never assigns it, so this read-back returns the
			// code the caller passed in.
			ItemNCode.SetValueWithObject(args2["ItemNCode"].Value);
        }
		#endregion
		
    }
}
