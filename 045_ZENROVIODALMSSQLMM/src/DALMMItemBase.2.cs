/*
 * Reads and writes material records in SQL Server, keyed by NCodeItemID, which the BDNCode and
 * MMItemBase tables share. Update rewrites the material's BDNCode row and then its MMItemBase row,
 * rebuilding ItemPropertyFullName from the category tree on the way. UpdateMaterial rewrites only
 * the unit-of-measure, stock-level and BOM-link columns of MMItemBase. Delete removes the material
 * together with its stock, check, price, supplier and BOM rows. The two GetItemBase overloads look
 * up leaf materials by name. Every method builds one T-SQL text batch, binds named parameters that
 * match its @ names, and runs the batch through DBHelper with the caller's DALExecuteArgs; the
 * methods share no state.
 */
using System.Data; 
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;
using ZENROVIO.IDALMM;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{
	/// <summary>
	///	类DALMMItemBase(BDNCode,MMItemBase表DAL层)实现
	/// </summary>
	public partial class DALMMItemBase : IDALMMItemBase
	{
		#region IDALMMItemBase 成员

		/// <summary>
		/// 物料修改
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void   Update(DALExecuteArgs args,
                             t_BigID ItemNCodeID,
                             t_nDesc ItemNCode,
                             t_nDesc ItemNCodeName,
                             t_Qty DoorComputePriceMinArea,
                             t_Status DoorComputePriceMethod,
                             t_Desc UOM,
                             t_BigID ItemPropertyNCodeID01,
                             t_Price DefaultDoorPricePolicy,
                             t_BigID MeterialSeriesNCodeID,
                             t_Qty DoorFanQty,
                             t_Qty DoorWaistQty,
                             t_Qty DefaultSNQty,
                             t_Bool UnNeedArrangeFlow,
                             t_nDesc Description,
                             t_BigID CanningTypeNCodeID,
                             t_Bool IsRestrainBill,
                             t_ID PurchasePeriods,
                             t_Qty SafetyFactor,
                             t_Desc CargoPosition,
                             t_ID ItemType,
                             t_Price ItemEvaluatePrice,
                             t_Qty CuttingHeight,
                             t_BigID DefaultSupplierNCodeID,
                             t_Price PurchasePrice,
                             t_Formula PurchaseComputePriceMode)
		{
            #region 变量定义
            TSDbParameterCollection dbParameters;
            string strSQL;
		    #endregion

			#region strSQL
			// The category path is built by walking ParentNCodeItemID upward from
			// ItemPropertyNCodeID01 until it is null, prepending each non-empty name with a
			// backslash, then appending the material name. Example: category Window under parent
			// Aluminium gives "Aluminium\Window\" plus the name. If the walk finds no names the
			// path stays empty and the material name is not appended. A missing row or a
			// repeated ID ends the walk. The declared @NCodeItemIDSeq is never set, so the
			// BDNCode update keeps the stored NCodeItemIDSeq.
			strSQL = @"
				declare @ParentNCodeItemID		t_BigID
				declare @SessionID				t_BigID
				declare @Return					int
				declare @NCodeItemIDSeq			int
				declare @NCodeCurrent			t_Code
				declare  @LockerID			t_BigID		


--************
declare	@NCodeFull	t_nLongDesc
declare	@NCodeNameFull	t_nLongDesc
declare @NCodeClassID		t_ID
set @NCodeClassID = 3

set	@NCodeCurrent = @ItemNCode
set	@NCodeNameFull = @ItemNCodeName
set	@NCodeFull = @ItemNCode

update	dbo.BDNCode
set	NCodeName = @ItemNCodeName,
	NCodeNameFull = @NCodeNameFull,
	Description = @Description,
	NCode =@ItemNCode,
	NCodeFull = @NCodeFull,
	NCodeCurrent =@NCodeCurrent,
	NCodeItemIDSeq = isnull(@NCodeItemIDSeq, NCodeItemIDSeq)
where	NCodeItemID = @ItemNCodeID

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
	where 	-- NCodeClassID in( 1009,2082) and -- 曾经出现数据错误，所以不要此条件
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
	set @ItemPropertyFullName = @ItemPropertyFullName + '\' + @ItemNCodeName
end

				update dbo.MMItemBase
				set ItemPropertyNCodeID01 = @ItemPropertyNCodeID01,
					UOM = @UOM,
					DoorComputePriceMinArea = @DoorComputePriceMinArea,
					DoorComputePriceMethod = @DoorComputePriceMethod,
					DefaultDoorPricePolicy = @DefaultDoorPricePolicy,
					ItemPropertyFullName = @ItemPropertyFullName,
					MeterialSeriesNCodeID = @MeterialSeriesNCodeID,
                    DoorFanQty = @DoorFanQty,
                    DoorWaistQty = @DoorWaistQty,
                    DefaultSNQty = @DefaultSNQty,
                    UnNeedArrangeFlow = @UnNeedArrangeFlow,
                    CanningTypeNCodeID = @CanningTypeNCodeID,
                    IsRestrainBill = @IsRestrainBill,
                    PurchasePeriods = @PurchasePeriods,
                    SafetyFactor = @SafetyFactor,
                    CargoPosition = @CargoPosition,
                    ItemEvaluatePrice = @ItemEvaluatePrice,
                    NCodeName = @ItemNCodeName,
	                NCodeNameFull = @NCodeNameFull,
	                NCode = @ItemNCode,
                    CuttingHeight=@CuttingHeight,
                    DefaultSupplierNCodeID=@DefaultSupplierNCodeID,
                    PurchasePrice = @PurchasePrice,
                    PurchaseComputePriceMode = @PurchaseComputePriceMode
				where NCodeItemID = @ItemNCodeID

";
			#endregion
			
			#region 参数赋值
            // Parameter names are given without the @ prefix and must match the @ names used in
            // strSQL; a misspelt name leaves the SQL variable undeclared and the whole batch
            // fails.
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add( new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParameters.Add( new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
            // Unlike the other parameters, this one is built with a third argument of true. The
            // same entry is read back by name after execution at the end of the method, so it must
            // keep the name ItemNCode.
            dbParameters.Add( new TSDbParameter("ItemNCode", ItemNCode,true));
            // One value feeds five places: NCodeName and NCodeNameFull in both BDNCode and
            // MMItemBase, and the tail of ItemPropertyFullName.
            dbParameters.Add( new TSDbParameter("ItemNCodeName", ItemNCodeName));
            dbParameters.Add( new TSDbParameter("DoorComputePriceMinArea", DoorComputePriceMinArea));
            dbParameters.Add( new TSDbParameter("DoorComputePriceMethod", DoorComputePriceMethod));
            dbParameters.Add( new TSDbParameter("UOM", UOM));
            // Stored on MMItemBase and also used as the starting node of the category walk. If it
            // is null, the loop never runs and ItemPropertyFullName is stored as an empty string.
            dbParameters.Add( new TSDbParameter("ItemPropertyNCodeID01", ItemPropertyNCodeID01));
            dbParameters.Add( new TSDbParameter("DefaultDoorPricePolicy", DefaultDoorPricePolicy));
            dbParameters.Add( new TSDbParameter("MeterialSeriesNCodeID", MeterialSeriesNCodeID));
            dbParameters.Add( new TSDbParameter("DoorFanQty", DoorFanQty));
            dbParameters.Add( new TSDbParameter("DoorWaistQty", DoorWaistQty));
            dbParameters.Add( new TSDbParameter("DefaultSNQty", DefaultSNQty));
            dbParameters.Add( new TSDbParameter("UnNeedArrangeFlow", UnNeedArrangeFlow));
            // Description is written only to BDNCode; the MMItemBase update does not touch a
            // Description column.
            dbParameters.Add( new TSDbParameter("Description", Description));
            dbParameters.Add( new TSDbParameter("CanningTypeNCodeID", CanningTypeNCodeID));
            dbParameters.Add( new TSDbParameter("IsRestrainBill", IsRestrainBill));
            dbParameters.Add( new TSDbParameter("PurchasePeriods", PurchasePeriods));
            dbParameters.Add( new TSDbParameter("SafetyFactor", SafetyFactor));
            dbParameters.Add( new TSDbParameter("CargoPosition", CargoPosition));
            dbParameters.Add( new TSDbParameter("ItemEvaluatePrice", ItemEvaluatePrice));
            dbParameters.Add( new TSDbParameter("CuttingHeight", CuttingHeight));
            dbParameters.Add( new TSDbParameter("DefaultSupplierNCodeID", DefaultSupplierNCodeID));
            dbParameters.Add( new TSDbParameter("PurchasePrice", PurchasePrice));
            dbParameters.Add( new TSDbParameter("PurchaseComputePriceMode", PurchaseComputePriceMode));
            #endregion				
			
			#region 执行
			// The batch runs in a fixed order: the BDNCode update, then the category walk, then
			// the MMItemBase update. The walk reads BDNCode names, so a material whose category is
			// itself in the chain would already see the new name. If no row has NCodeItemID =
			// ItemNCodeID, both updates affect zero rows and the batch raises no error for it.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameters);
			#endregion

			// Copies the parameter's post-execution Value into the caller's ItemNCode object
			// through SetValueWithObject, so the caller's argument is changed by this call. The
			// cast works because the collection's indexer is looked up by the same name that was
			// added above.
			ItemNCode.SetValueWithObject(((TSDbParameter)dbParameters["ItemNCode"]).Value);
		}

		/// <summary>
		/// 更新物料
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateMaterial(DALExecuteArgs args,
                                t_BigID ItemNCodeID,
                                t_ID UOMGroupID,
                                t_ID SndUOMID,
                                t_Bool ItemIsLockRate,
                                t_Float ItemSndUOMRate,
                                t_ID ComputeUOMID,
                                t_ID PurchaseUOMID,
                                t_ID StockBillUOMID,
                                t_ID SalesUOMID,
                                t_Qty SaftyStorage,
                                t_Qty LowStorage,
                                t_Qty HightStorage,
                                t_Qty WallThickness,
                                t_nDesc ItemModel,
                                t_Bool IsCutoffMeterial,
                                t_BigID MSItemNCodeID,
                                t_BigID MBItemNCodeID,
                                t_Amount ChargeAmount,
                                t_Price ItemEvaluatePrice,
                                t_Qty CuttingHeight)
        {
            #region 变量定义
            TSDbParameterCollection dbParameters;
            string strSQL;
            #endregion

            #region strSQL
            // Touches only MMItemBase. BDNCode and the name columns are left as they are, so this
            // can run after Update without undoing it. It matches at most the rows whose
            // NCodeItemID equals @ItemNCodeID.
            strSQL = @"
update dbo.MMItemBase
set UOMGroupID = @UOMGroupID,
    SndUOMID = @SndUOMID,
    ItemIsLockRate = @ItemIsLockRate,
    ComputeUOMID = @ComputeUOMID,
    PurchaseUOMID = @PurchaseUOMID,
    StockBillUOMID = @StockBillUOMID,
    SalesUOMID = @SalesUOMID,
    ItemSndUOMRate = @ItemSndUOMRate,
    SaftyStorage = @SaftyStorage,
    LowStorage = @LowStorage,
    HightStorage = @HightStorage,
    WallThickness = @WallThickness,
    ItemModel = @ItemModel,
    MBItemNCodeID = @MBItemNCodeID,
    MSItemNCodeID = @MSItemNCodeID,
    IsCutoffMeterial = @IsCutoffMeterial,
    ChargeAmount = @ChargeAmount,
    ItemEvaluatePrice = @ItemEvaluatePrice
where NCodeItemID = @ItemNCodeID
";
            #endregion

            #region 参数赋值
            // Each name added here corresponds to one @ variable in the update above.
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID));
            dbParameters.Add(new TSDbParameter("SndUOMID", SndUOMID));
            dbParameters.Add(new TSDbParameter("ItemIsLockRate", ItemIsLockRate));
            dbParameters.Add(new TSDbParameter("ItemSndUOMRate", ItemSndUOMRate));
            dbParameters.Add(new TSDbParameter("ComputeUOMID", ComputeUOMID));
            dbParameters.Add(new TSDbParameter("PurchaseUOMID", PurchaseUOMID));
            dbParameters.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
            dbParameters.Add(new TSDbParameter("SalesUOMID", SalesUOMID));
            dbParameters.Add(new TSDbParameter("SaftyStorage", SaftyStorage));
            dbParameters.Add(new TSDbParameter("LowStorage", LowStorage));
            dbParameters.Add(new TSDbParameter("HightStorage", HightStorage));
            dbParameters.Add(new TSDbParameter("WallThickness", WallThickness));
            // Runs on ItemModel before the parameter is created, so the bound value reflects that
            // call. ItemModel is the only argument in this method given this treatment.
            ItemModel.IsNullToEmpty();
            dbParameters.Add(new TSDbParameter("ItemModel", ItemModel));
            dbParameters.Add(new TSDbParameter("IsCutoffMeterial", IsCutoffMeterial));
            dbParameters.Add(new TSDbParameter("MSItemNCodeID", MSItemNCodeID));
            dbParameters.Add(new TSDbParameter("MBItemNCodeID", MBItemNCodeID));
            dbParameters.Add(new TSDbParameter("ChargeAmount", ChargeAmount));
            dbParameters.Add(new TSDbParameter("ItemEvaluatePrice", ItemEvaluatePrice));
            #endregion

            #region 执行
            // Affects zero rows, without error, when no MMItemBase row has the given NCodeItemID.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameters);
            #endregion
        }

        /// <summary>
        /// 物料删除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection dbParameters;
            string strSQL;

            #region sql
            // The order of the deletes matters. MMBOMDoorDetail rows are found by joining
            // MMBOMDoorHeader, so they must go before the headers do. BOM headers are first
            // collected into @DTDelete, so that the parm-value, customer-detail and header deletes
            // all hit the same set. Headers that SMInvoiceDetail still references for this item
            // are kept with their child rows. Example: the item owns headers 10 and 11 and an
            // invoice detail names 11, so only 10 and its children are removed. MMItemBase and
            // BDNCode are deleted last.
            strSQL = @"

--删除即时库存
delete dbo.IMBalItem
where ItemNCodeID =@ItemNCodeID

delete dbo.IMBalLocation
where ItemNCodeID =@ItemNCodeID

delete dbo.IMBalWarehouse
where ItemNCodeID =@ItemNCodeID

delete dbo.IMStockBook
where ItemNCodeID =@ItemNCodeID

--删除盘点表
delete dbo.IMStockCheckDetail
where ItemNCodeID =@ItemNCodeID

--删除价格表
delete dbo.SMInvoiceHistoryPrice
where ItemNCodeID = @ItemNCodeID

-- 删除
delete d
from dbo.MMBOMDoorDetail d
	inner join dbo.MMBOMDoorHeader h on
		d.BOMDoorHeaderID = h.BOMDoorHeaderID
where h.ItemNCodeID = @ItemNCodeID

--删除供应商物料关联
delete dbo.BDSupplierItem
where ItemNCodeID = @ItemNCodeID

delete dbo.MMBOMDoorHeader
where ItemNCodeID = @ItemNCodeID

delete dbo.MMItemCompany
where ItemNCodeID = @ItemNCodeID

declare @DTDelete   table
(
    BOMHeaderID     bigint
)

insert @DTDelete(BOMHeaderID)
select BOMHeaderID
from dbo.MMBOMHeader h
where   ItemNCodeID = @ItemNCodeID and 
        BOMHeaderID not in (select BOMHeaderID from SMInvoiceDetail where ItemNCodeID = @ItemNCodeID)

delete dbo.MMBOMHeaderParmValue
where BOMHeaderID in (select BOMHeaderID from @DTDelete)

delete dbo.MMBOMDoorDetailCustomer
where BOMHeaderID in (select BOMHeaderID from @DTDelete)

delete dbo.MMBOMHeader
where BOMHeaderID in (select BOMHeaderID from @DTDelete)

delete WPDisconnectItem
where	ItemNCodeID = @ItemNCodeID

delete	dbo.MMItemBase
where	NCodeItemID = @ItemNCodeID

delete	dbo.BDNCode
where	NCodeItemID = @ItemNCodeID

			";
            #endregion

            #region 参数赋值
            // Only ItemNCodeID appears in the delete batch; the other three entries are bound
            // alongside it with fixed values.
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParameters.Add(new TSDbParameter("SessionID", default(t_BigID)));
            dbParameters.Add(new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
            dbParameters.Add(new TSDbParameter("LockerID", default(t_BigID)));

            #endregion

            #region 执行
            // All the deletes go out as one batch through the same DBHelper call as the update
            // methods. A delete that matches no rows simply removes nothing.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameters);
            #endregion
        }

        /// <summary>
        /// 按物料名称和物料类型查询末级物料
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetItemBase(DALExecuteArgs args, t_nDesc ItemNCodeName, t_Status ItemType)
        {
            // Used as an existence check. The query returns one row holding the constant 1 for
            // each matching material, so the caller tests the row count rather than reading any
            // column. Example: two leaf materials named the same with the same ItemType give two
            // rows.
            TSDbParameterCollection dbParameters;
            string strSQL;

            #region 参数赋值
            // Parameters are bound before strSQL is assigned; the order does not matter because
            // binding is by name when the query runs.
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName));
            dbParameters.Add(new TSDbParameter("ItemType", ItemType));
            #endregion

            #region sql
            // Unlike the name-only overload, this query filters on ItemType and NCodeIsLeaf but
            // not on NCodeClassID. The name compared is MMItemBase.NCodeName, which Update keeps
            // equal to the BDNCode name.
            strSQL = @"
select  1 
from    dbo.MMItemBase i
    inner join dbo.BDNCode b on
        i.NCodeItemID = b.NCodeItemID
where   i.NCodeName = @ItemNCodeName and
	    b.NCodeIsLeaf = 1 and i.ItemType = @ItemType
";
            #endregion

            #region 执行
            return DBHelper.ExecuteQuery(args, strSQL, dbParameters);
            #endregion
        }

        /// <summary>
        /// 按物料名称查询末级物料
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetItemBase(DALExecuteArgs args, t_nDesc ItemNCodeName)
        {
            // Returns the full MMItemBase rows rather than a flag, so the caller can read the
            // stored columns of each leaf material with the given name.
            TSDbParameterCollection dbParameters;
            string strSQL;

            #region 参数赋值
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName));
            #endregion

            #region sql
            // NCodeClassID = 3 is the same class value that Update assigns to @NCodeClassID. Only
            // i.* is selected, so no BDNCode columns appear in the result even though BDNCode is
            // joined for the class and leaf filters.
            strSQL = @"
select  i.* 
from    dbo.BDNCode n
    inner join dbo.MMItemBase i on
        i.NCodeItemID = n.NCodeItemID
where   n.NCodeClassID = 3 and
	    i.NCodeName = @ItemNCodeName and
	    n.NCodeIsLeaf = 1 
";
            #endregion

            #region 执行
            // Several rows come back when more than one leaf material of class 3 shares the name;
            // the query applies no uniqueness.
            return DBHelper.ExecuteQuery(args, strSQL, dbParameters);
            #endregion
        }
        #endregion
    }
}
