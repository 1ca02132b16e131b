/*
 * Reads and writes outsourced-processing out-stock detail rows in dbo.PTOuterOrdeOutStockDetail
 * through fixed T-SQL batches. Each method builds a TSDbParameterCollection of named values and
 * runs its batch through DBHelper. Values the batch assigns are read back from the collection with
 * SetValueWithObject. Related rows in dbo.PTOuterOrdeInStockDetail, found through
 * ReOuterOrdeOutStockDetailID, are kept in step: Update pushes changed attributes and rates to
 * them, Delete removes them, and UpdateVerify checks their units. The two verify methods report a
 * rule breach in ErrorMsg instead of throwing, and neither Update nor Delete calls them itself.
 */
#region 程序集引用

using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

#endregion

namespace ZENROVIO.DALMSSQLPT
{
    /// <summary>
    ///   委外加工出库明细
    /// </summary>
    public class DALPTOuterOrdeOutStockDetail : IDALPT.IDALPTOuterOrdeOutStockDetail
    {
        #region 写入PTOuterOrdeOutStockDetail记录

        /// <summary>
        ///   写入PTOuterOrdeOutStockDetail记录
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="SessionID"> </param>
        /// <param name="OuterOrdeOutStockDetailID"> </param>
        /// <param name="OuterOrderHeaderNo"> 委外订单号 </param>
        /// <param name="ItemNCodeID"> NC产品编码 </param>
        /// <param name="UOMID"> 单位 </param>
        /// <param name="OrderQty"> 数量 </param>
        /// <param name="SndUOMID"> 副计量单位 </param>
        /// <param name="SndUOMRate"> 转换率 </param>
        /// <param name="SndOrderQty"> 副计量数量 </param>
        /// <param name="ItemAttrib1"> 规格 </param>
        /// <param name="ItemAttrib2"> 等级 </param>
        /// <param name="ItemAttrib3"> 颜色 </param>
        /// <param name="ItemAttrib4"> 净重 </param>
        /// <param name="ItemAttrib5"> 包装 </param>
        /// <param name="ItemAttrib6"> 件重 </param>
        /// <param name="CustomerRequireDate"> 需求日期 </param>
        /// <param name="Description"> 摘要 </param>
        /// <param name="IsLockRate"> 是否锁定换算率 </param>
        /// <param name="CommonQty"> 库存主单位数量 </param>
        /// <param name="StockBillUOMID"> 库存主计量单位ID </param>
        /// <param name="StockBillDetailID"> 入库通知单明细号 </param>
        /// <param name="StockBillNo"> 源入库通知单号 </param>
        /// <param name="OuterOrdeInStockDetailID"> 委外加工入库明细ID </param>
        /// <param name="DisconnectType"> 脱离码 </param>
        /// <param name="InputIndex"> 输入序号 </param>
        /// <param name="InputMode"> 输入方式 </param>
        /// <param name="BundleQtyDesc"> 成堆数量描述 </param>
        /// <param name="QualityRequireDesc"> 质量要求描述 </param>
        /// <param name="PurchaseOrderDetailID"> 外部采购订单明细ID </param>
        /// <param name="PurchaseOrderNo"> 外部采购订单号 </param>
        /// <param name="MachiningPrice"> 加工单价 </param>
        /// /// <param name="MachiningAmount"> 加工金额 </param>
        /// <param name="SupplierColor">供方颜色</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OuterOrdeOutStockDetailID,
                           t_BigID OuterOrderHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_Qty OrderQty, t_ID SndUOMID,
                           t_Float SndUOMRate, t_Qty SndOrderQty, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
                           t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
                           t_DTSmall CustomerRequireDate, t_nDesc Description, t_Bool IsLockRate, t_Qty CommonQty,
                           t_BigID StockBillUOMID, t_BigID StockBillDetailID, t_BigID StockBillNo,
                           t_BigID OuterOrdeInStockDetailID, t_Desc DisconnectType, t_ID InputIndex, t_Status InputMode,
                           t_nLongDesc BundleQtyDesc, t_nLongDesc QualityRequireDesc, t_BigID PurchaseOrderDetailID, t_BigID PurchaseOrderNo, t_Price MachiningPrice, t_Amount MachiningAmount, t_nDesc SupplierColor)
        {
            #region 参数引用及内部实现

            // Inserts one detail row and returns its identity through @OuterOrdeOutStockDetailID.
            // scope_identity() gives the identity created by this insert in this batch, so
            // identities created by triggers elsewhere do not leak in. ChangedBy comes from
            // @LoginName and ChangeTime from the server clock, not from the caller.
            const string sql = @"
insert into dbo.PTOuterOrdeOutStockDetail(
		OuterOrderHeaderNo, ItemNCodeID, UOMID, OrderQty, SndUOMID, SndUOMRate, SndOrderQty, 
		ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, 
		CustomerRequireDate,
		Description, ChangedBy, ChangeTime, IsLockRate, CommonQty, StockBillUOMID, StockBillDetailID, StockBillNo, 
		OuterOrdeInStockDetailID, DisconnectType, InputIndex, InputMode, BundleQtyDesc, QualityRequireDesc, PurchaseOrderDetailID, PurchaseOrderNo, MachiningPrice, MachiningAmount, SupplierColor )
values (@OuterOrderHeaderNo, @ItemNCodeID, @UOMID, @OrderQty, @SndUOMID, @SndUOMRate, @SndOrderQty, 
		@ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6, 
		@CustomerRequireDate, 
		@Description, @LoginName, getdate(), @IsLockRate, @CommonQty, @StockBillUOMID, @StockBillDetailID, @StockBillNo, 
		@OuterOrdeInStockDetailID, @DisconnectType, @InputIndex, @InputMode, @BundleQtyDesc, @QualityRequireDesc, @PurchaseOrderDetailID, @PurchaseOrderNo, @MachiningPrice ,@MachiningAmount, @SupplierColor )
set	@OuterOrdeOutStockDetailID = scope_identity()
";

            // Parameters are matched to the batch by name, so the order of the Add calls does not
            // matter. Each name must match a variable in the SQL text exactly.
            TSDbParameterCollection o = new TSDbParameterCollection();

            // An out parameter must be assigned before use. This default is also the value passed
            // in for the output parameter added further down.
            OuterOrdeOutStockDetailID = default(t_BigID);
            Description.IsNullToEmpty();

            o.Add(new TSDbParameter("SessionID", SessionID));
            o.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));
            o.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            o.Add(new TSDbParameter("UOMID", UOMID));
            o.Add(new TSDbParameter("OrderQty", OrderQty));
            o.Add(new TSDbParameter("SndUOMID", SndUOMID));
            o.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            o.Add(new TSDbParameter("SndOrderQty", SndOrderQty));
            o.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            o.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            o.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            o.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            o.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            o.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            o.Add(new TSDbParameter("CustomerRequireDate", CustomerRequireDate));
            o.Add(new TSDbParameter("Description", Description));
            // The login from the execute arguments fills the ChangedBy column through @LoginName,
            // so callers cannot set the author of the change.
            o.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            o.Add(new TSDbParameter("IsLockRate", IsLockRate));
            o.Add(new TSDbParameter("CommonQty", CommonQty));
            o.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
            o.Add(new TSDbParameter("StockBillDetailID", StockBillDetailID));
            o.Add(new TSDbParameter("StockBillNo", StockBillNo));
            o.Add(new TSDbParameter("OuterOrdeInStockDetailID", OuterOrdeInStockDetailID));
            o.Add(new TSDbParameter("DisconnectType", DisconnectType));
            o.Add(new TSDbParameter("InputIndex", InputIndex));
            o.Add(new TSDbParameter("InputMode", InputMode));
            o.Add(new TSDbParameter("BundleQtyDesc", BundleQtyDesc));
            o.Add(new TSDbParameter("QualityRequireDesc", QualityRequireDesc));
            o.Add(new TSDbParameter("PurchaseOrderDetailID", PurchaseOrderDetailID));
            o.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
            o.Add(new TSDbParameter("MachiningPrice", MachiningPrice));
            o.Add(new TSDbParameter("MachiningAmount", MachiningAmount));
            o.Add(new TSDbParameter("SupplierColor", SupplierColor));

            // The third argument true appears only on parameters whose value is read back after
            // execution. Here it carries the new identity out of the batch.
            o.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID, true));
            // The collection must be complete before this call. The identity parameter is only
            // filled once the batch has run.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, o, true);
            // Copies the identity assigned by scope_identity() into the caller's out value. If the
            // insert throws, this line is never reached and the caller keeps the default set
            // earlier.
            OuterOrdeOutStockDetailID.SetValueWithObject(o["OuterOrdeOutStockDetailID"].Value);

            #endregion
        }

        #endregion

        #region 更新PTOuterOrdeOutStockDetail记录

        /// <summary>
        ///   更新PTOuterOrdeOutStockDetail记录
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="SessionID"> </param>
        /// <param name="LockerID"> </param>
        /// <param name="OuterOrdeOutStockDetailID"> 委外订单明细号 </param>
        /// <param name="OuterOrderHeaderNo"> 委外订单号 </param>
        /// <param name="ItemNCodeID"> NC产品编码 </param>
        /// <param name="UOMID"> 单位 </param>
        /// <param name="OrderQty"> 数量 </param>
        /// <param name="SndUOMID"> 副计量单位 </param>
        /// <param name="SndUOMRate"> 转换率 </param>
        /// <param name="SndOrderQty"> 副计量数量 </param>
        /// <param name="ItemAttrib1"> 规格 </param>
        /// <param name="ItemAttrib2"> 等级 </param>
        /// <param name="ItemAttrib3"> 颜色 </param>
        /// <param name="ItemAttrib4"> 净重 </param>
        /// <param name="ItemAttrib5"> 包装 </param>
        /// <param name="ItemAttrib6"> 件重 </param>
        /// <param name="CustomerRequireDate"> 需求日期 </param>
        /// <param name="Description"> 摘要 </param>
        /// <param name="IsLockRate"> 是否锁定换算率 </param>
        /// <param name="CommonQty"> 库存主单位数量 </param>
        /// <param name="StockBillUOMID"> 库存主计量单位ID </param>
        /// <param name="InputIndex"> 输入序号 </param>
        /// <param name="InputMode"> 输入方式 </param>
        /// <param name="BundleQtyDesc"> 成堆数量描述 </param>
        /// <param name="QualityRequireDesc"> 质量要求描述 </param>
        /// <param name="PurchaseOrderDetailID"> 外部采购订单明细ID </param>
        /// <param name="PurchaseOrderNo"> 外部采购订单号 </param>
        /// <param name="MachiningPrice"> 加工单价 </param>
        /// /// <param name="MachiningAmount"> 加工金额 </param>
        /// <param name="SupplierColor">供方颜色</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_BigID OuterOrdeOutStockDetailID,
                           t_BigID OuterOrderHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_Qty OrderQty, t_ID SndUOMID,
                           t_Float SndUOMRate, t_Qty SndOrderQty, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
                           t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
                           t_DTSmall CustomerRequireDate, t_nDesc Description, t_Bool IsLockRate, t_Qty CommonQty,
                           t_BigID StockBillUOMID, t_ID InputIndex, t_Status InputMode, t_nLongDesc BundleQtyDesc,
                           t_nLongDesc QualityRequireDesc, t_BigID PurchaseOrderDetailID, t_BigID PurchaseOrderNo, t_Price MachiningPrice, t_Amount MachiningAmount, t_nDesc SupplierColor)
        {
            #region 参数引用及内部实现

            // Reads the row's stored values first, because the comparisons below need the values
            // from before this update. If ReSndInStockQty is above 0 and any of
            // ItemAttrib1/2/3/5/6, SndUOMRate or CustomerRequireDate changed, it updates the
            // related in-stock rows, then overwrites the out-stock row. ItemAttrib4 is left out of
            // both the comparison and the copy. isnull maps a missing old or new value to 0, so a
            // null on both sides counts as unchanged. If no row has this ID, every variable stays
            // null, nothing is propagated, and the final update touches no rows.
            const string sql = @"
declare	@ReSndInStockQty	t_Qty,
	@ItemAttrib1_o			t_Qty,
	@ItemAttrib2_o			t_Qty,
	@ItemAttrib3_o			t_Qty,
	@ItemAttrib4_o			t_nDesc,
	@ItemAttrib5_o			t_nDesc,
	@ItemAttrib6_o			t_nDesc,
	@CustomerRequireDate_o		t_DTSmall,
	@SndUOMRate_o			t_Float	

select	@ReSndInStockQty  = ReSndInStockQty,
	@ItemAttrib1_o = ItemAttrib1, 
	@ItemAttrib2_o = ItemAttrib2, 
	@ItemAttrib3_o = ItemAttrib3, 
	@ItemAttrib4_o = ItemAttrib4, 
	@ItemAttrib5_o = ItemAttrib5, 
	@ItemAttrib6_o = ItemAttrib6,
	@CustomerRequireDate_o = CustomerRequireDate,
	@SndUOMRate_o = SndUOMRate
FROM	dbo.PTOuterOrdeOutStockDetail
WHERE	OuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID

if	isnull(@ReSndInStockQty,0)  > 0  and
	(isnull(@ItemAttrib1_o,0) <> isnull(@ItemAttrib1,0) or
	isnull(@ItemAttrib2_o,0) <> isnull(@ItemAttrib2,0) or
	isnull(@ItemAttrib3_o,0) <> isnull(@ItemAttrib3,0) or
	--isnull(@ItemAttrib4_o,0) <> isnull(@ItemAttrib4,0) or
	isnull(@ItemAttrib5_o,0) <> isnull(@ItemAttrib5,0) or
	isnull(@ItemAttrib6_o,0) <> isnull(@ItemAttrib6,0) or
	isnull(@SndUOMRate_o,0) <> isnull(@SndUOMRate,0) or
	isnull(@CustomerRequireDate_o,0) <> isnull(@CustomerRequireDate,0) )
begin
	if(isnull(@SndUOMRate_o,0) <> isnull(@SndUOMRate,0))
	begin
		update d
		set	OrderQty = case when u2.ConvertRateDirect = 0 and @SndUOMRate <> 0 then SndOrderQty / @SndUOMRate 
					  when  ConvertRateDirect = 1  then  SndOrderQty * @SndUOMRate  end,
			SndUOMRate = @SndUOMRate
		from	dbo.PTOuterOrdeInStockDetail d
			inner join dbo.MMUOM u2 on
				d.SndUOMID =u2.UOMID
		where	ReOuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID
			
		update d
		set	CommonQty = case when ConvertRateDirect = 0 then OrderQty * u2.ConvertRate 
							 when  ConvertRateDirect = 1 and u2.ConvertRate <> 0 then  OrderQty / u2.ConvertRate  end
		from	dbo.PTOuterOrdeInStockDetail d
			inner join dbo.MMUOM u2 on
				d.StockBillUOMID =u2.UOMID		
		where	ReOuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID		
	end
	
	if(	isnull(@ItemAttrib1_o,0) <> isnull(@ItemAttrib1,0) or
		isnull(@ItemAttrib2_o,0) <> isnull(@ItemAttrib2,0) or
		isnull(@ItemAttrib3_o,0) <> isnull(@ItemAttrib3,0) or
		--isnull(@ItemAttrib4_o,0) <> isnull(@ItemAttrib4,0) or
		isnull(@ItemAttrib5_o,0) <> isnull(@ItemAttrib5,0) or
		isnull(@ItemAttrib6_o,0) <> isnull(@ItemAttrib6,0) or
		isnull(@CustomerRequireDate_o,0) <> isnull(@CustomerRequireDate,0) )
	begin
		update d
		set	ItemAttrib1 = @ItemAttrib1, 
			ItemAttrib2 = @ItemAttrib2, 
			ItemAttrib3 = @ItemAttrib3, 
			ItemAttrib5 = @ItemAttrib5, 
			ItemAttrib6 = @ItemAttrib6,  
			CustomerRequireDate = @CustomerRequireDate		
		from	dbo.PTOuterOrdeInStockDetail d		
		where	ReOuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID		
	end
end

update dbo.PTOuterOrdeOutStockDetail
set	OuterOrderHeaderNo = @OuterOrderHeaderNo, 
	ItemNCodeID = @ItemNCodeID, 
	UOMID = @UOMID, 
	OrderQty = @OrderQty, 
	SndUOMID = @SndUOMID, 
	SndUOMRate = @SndUOMRate, 
	SndOrderQty = @SndOrderQty, 
	ItemAttrib1 = @ItemAttrib1, 
	ItemAttrib2 = @ItemAttrib2, 
	ItemAttrib3 = @ItemAttrib3, 
	ItemAttrib4 = @ItemAttrib4, 
	ItemAttrib5 = @ItemAttrib5, 
	ItemAttrib6 = @ItemAttrib6,  
	CustomerRequireDate = @CustomerRequireDate, 
	Description = @Description, 
	ChangedBy = @ChangedBy, 
	ChangeTime = getdate(),
	IsLockRate = @IsLockRate,
	StockBillUOMID = @StockBillUOMID,
	CommonQty = @CommonQty,
	InputIndex = @InputIndex,
	InputMode = @InputMode,
	BundleQtyDesc = @BundleQtyDesc,
	QualityRequireDesc = @QualityRequireDesc,
    PurchaseOrderDetailID = @PurchaseOrderDetailID,
    PurchaseOrderNo = @PurchaseOrderNo,
    MachiningAmount = @MachiningAmount,
    MachiningPrice = @MachiningPrice,
    SupplierColor = @SupplierColor
where OuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID
";

            // Besides the columns, this collection carries SessionID and LockerID, which the SQL
            // text above does not reference by name.
            TSDbParameterCollection o = new TSDbParameterCollection();

            Description.IsNullToEmpty();

            o.Add(new TSDbParameter("SessionID", SessionID));
            // Identifies both the row to overwrite and the in-stock rows linked to it through
            // ReOuterOrdeOutStockDetailID.
            o.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID));
            o.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));
            o.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            o.Add(new TSDbParameter("UOMID", UOMID));
            o.Add(new TSDbParameter("OrderQty", OrderQty));
            o.Add(new TSDbParameter("SndUOMID", SndUOMID));
            // The new rate is compared with the stored SndUOMRate. When it differs and
            // ReSndInStockQty is above 0, it also drives the OrderQty recalculation of the linked
            // in-stock rows.
            o.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            o.Add(new TSDbParameter("SndOrderQty", SndOrderQty));
            o.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            o.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            o.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            o.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            o.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            o.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            o.Add(new TSDbParameter("CustomerRequireDate", CustomerRequireDate));
            o.Add(new TSDbParameter("Description", Description));
            // The login is bound as @ChangedBy here, whereas Insert binds it as @LoginName. Either
            // way the column gets the caller's login.
            o.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            o.Add(new TSDbParameter("IsLockRate", IsLockRate));
            // Written to this row as given. The linked in-stock rows instead compute their
            // CommonQty inside the batch from OrderQty and the stock unit's rate.
            o.Add(new TSDbParameter("CommonQty", CommonQty));
            o.Add(new TSDbParameter("LockerID", LockerID));
            o.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
            o.Add(new TSDbParameter("InputIndex", InputIndex));
            o.Add(new TSDbParameter("InputMode", InputMode));
            o.Add(new TSDbParameter("BundleQtyDesc", BundleQtyDesc));
            o.Add(new TSDbParameter("QualityRequireDesc", QualityRequireDesc));
            o.Add(new TSDbParameter("PurchaseOrderDetailID", PurchaseOrderDetailID));
            o.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
            o.Add(new TSDbParameter("MachiningAmount", MachiningAmount));
            o.Add(new TSDbParameter("MachiningPrice", MachiningPrice));
            o.Add(new TSDbParameter("SupplierColor", SupplierColor));

            // The whole batch, including the propagation to in-stock rows and the final update, is
            // sent as one command text.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, o, true);

            #endregion
        }

        #endregion

        #region 删除PTOuterOrdeOutStockDetail记录

        /// <summary>
        ///   删除PTOuterOrdeOutStockDetail记录
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="SessionID"> </param>
        /// <param name="LockerID"> </param>
        /// <param name="OuterOrdeOutStockDetailID"> 委外订单明细号 </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_BigID OuterOrdeOutStockDetailID)
        {
            #region 参数引用及内部实现

            // Deletes the linked in-stock rows before the out-stock row itself. Deleting in this
            // order removes the rows that point at the detail first, so no in-stock row is left
            // referring to a detail that no longer exists. Both statements match on the same ID,
            // and an unknown ID deletes nothing in either table.
            const string sql = @"
-- 关联单据的更新，在删除明细行前执行
--   declare	@BDBillClassID		t_ID
--   declare	@Return		        t_ID
--   set @BDBillClassID = 37
--   exec @Return = dbo.BDBill_RefDetailDel
--   	 @SessionID, @LoginName,
--   	 @BDBillClassID, @OuterOrdeOutStockDetailID
--   if @Return <> 0
--      return	@Return

delete dbo.PTOuterOrdeInStockDetail
where ReOuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID

delete dbo.PTOuterOrdeOutStockDetail
where OuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID

";

            // Only @OuterOrdeOutStockDetailID is referenced by the live statements. The login and
            // session values are bound by name but not used by them.
            TSDbParameterCollection o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID));
            o.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            o.Add(new TSDbParameter("SessionID", SessionID));

            // Nothing here checks ApplyQty first. PTOuterOrdeOutStockDetail_DeleteVerify reports
            // that condition separately, and this method does not call it.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, o, true);

            #endregion
        }

        #endregion

        #region 获取采购出库单明细(包含单位转换)

        /// <summary>
        ///   获取采购出库单明细(包含单位转换)
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="SessionID"> </param>
        /// <param name="ItemNCodeID"> NC产品ID </param>
        /// <param name="StockBillUOMID"> 入库通知单库存主计量单位 </param>
        /// <param name="SndUOMID"> 副计量单位ID </param>
        /// <param name="UOMGroupID"> 计量单位组 </param>
        /// <param name="StockBillUOMRate"> 入库通知单换算率 </param>
        /// <param name="STConvertRateDirect"> 入库通知单附属单位换算方向 </param>
        /// <param name="ConvertRateDirect"> 附属单位换算方向 </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetOutStockDetailWithView(DALExecuteArgs args, t_BigID SessionID, t_BigID ItemNCodeID,
                                              t_BigID StockBillUOMID, t_ID SndUOMID, ref t_ID UOMGroupID,
                                              ref t_Float StockBillUOMRate, ref t_Status STConvertRateDirect,
                                              ref t_Status ConvertRateDirect)
        {
            #region 参数引用及内部实现

            // Three independent lookups fill the output variables: the item's unit group, the
            // stock unit's ConvertRate and direction, and the secondary unit's direction. When a
            // lookup finds no row, T-SQL skips the assignment, so that variable keeps the value it
            // held before the select.
            const string sql = @"
select @UOMGroupID=UOMGroupID from MMItemBase where NCodeItemID = @ItemNCodeID

select @StockBillUOMRate = ConvertRate , @STConvertRateDirect = ConvertRateDirect from MMUOM where UOMID = @StockBillUOMID

select @ConvertRateDirect = ConvertRateDirect from MMUOM where UOMID = @SndUOMID
";

            // Inputs are the item and the two unit IDs. The four ref values are added with true
            // below so that the results set by the batch can be read back.
            TSDbParameterCollection o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            o.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
            o.Add(new TSDbParameter("SndUOMID", SndUOMID));
            o.Add(new TSDbParameter("UOMGroupID", UOMGroupID, true));
            o.Add(new TSDbParameter("StockBillUOMRate", StockBillUOMRate, true));
            o.Add(new TSDbParameter("STConvertRateDirect", STConvertRateDirect, true));
            o.Add(new TSDbParameter("ConvertRateDirect", ConvertRateDirect, true));

            // All three selects run in one batch, so one call returns every conversion value the
            // caller needs.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, o, true);
            // Copies each output value back into the matching ref argument. A value the batch did
            // not assign is copied back as it came out of the command.
            UOMGroupID.SetValueWithObject(o["UOMGroupID"].Value);
            StockBillUOMRate.SetValueWithObject(o["StockBillUOMRate"].Value);
            STConvertRateDirect.SetValueWithObject(o["STConvertRateDirect"].Value);
            ConvertRateDirect.SetValueWithObject(o["ConvertRateDirect"].Value);

            #endregion
        }

        #endregion

        #region 行关闭

        /// <summary>
        ///   行关闭
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="OuterOrdeOutStockDetailID"> 委外订单明细号 </param>
        /// <param name="LineClosedReason"> </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Close(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID, t_nDesc LineClosedReason)
        {
            #region 参数引用及内部实现

            // Marks the line closed and records who closed it, why, and when. The closer comes
            // from the caller's login, not a parameter, and the time from the server clock.
            const string sql = @"
update	dbo.PTOuterOrdeOutStockDetail
set	IsLineClosed = 1, 
	LineClosedBy = @LoginName, 
	LineClosedReason = @LineClosedReason, 
	LineClosedTime = getdate()
where	OuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID
";

            // An unknown detail ID updates no row and raises no error.
            TSDbParameterCollection o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID));
            o.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            o.Add(new TSDbParameter("LineClosedReason", LineClosedReason));

            // Unlike Update and Delete, this passes false as the last argument to ExecuteNonQuery.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, o, false);

            #endregion
        }

        #endregion

        #region 行关闭取消

        /// <summary>
        ///   行关闭取消
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="OuterOrdeOutStockDetailID"> 委外订单明细号 </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnClose(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID)
        {
            #region 参数引用及内部实现

            // Reverses Close: the flag goes back to 0, closer and reason become empty strings
            // rather than NULL, and the close time becomes NULL.
            const string sql = @"
update	dbo.PTOuterOrdeOutStockDetail
set	IsLineClosed = 0, 
	LineClosedBy = '', 
	LineClosedReason = '', 
	LineClosedTime = null
where	OuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID
";

            TSDbParameterCollection o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID));

            // A line that was never closed is simply rewritten with the same open values.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, o, false);

            #endregion
        }

        #endregion

        #region 获取零星委外出库明细PTOuterOrdeOutStockDetail

        /// <summary>
        ///   获取零星委外出库明细PTOuterOrdeOutStockDetail
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="OuterOrdeOutStockDetailID"> 委外订单明细号 </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetOuterOrdeOutStockDetail(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID)
        {
            #region 参数引用及内部实现

            // Returns the stored columns of one detail row, including the dispatch, verified and
            // close-state columns that Insert does not set. PurchaseOrder, machining and
            // supplier-colour columns written by Insert and Update are not selected.
            const string sql = @"
select	OuterOrdeOutStockDetailID, OuterOrderHeaderNo, ItemNCodeID, UOMID, OrderQty, SndUOMID, SndUOMRate, SndOrderQty, 
		ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, CustomerRequireDate, GenedDispatchQty, GenedSndDispatchQty, 
		DispatchQty, SndDispatchQty, PTVerifiedQty, SndPTVerifiedQty, Description, ChangedBy, ChangeTime, IsLockRate, CommonQty, StockBillUOMID, 
		ReSndInStockQty, PTVerifiedStatus, IsLineClosed, LineClosedBy, LineClosedReason, LineClosedTime
from	dbo.PTOuterOrdeOutStockDetail
where	OuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID
";

            TSDbParameterCollection o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID));

            // The helper's result is cast to DataTable. A detail ID with no row gives a table with
            // no rows, as far as the query is concerned.
            return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, sql, o);

            #endregion
        }

        #endregion

        #region 获取零星委外出库明细PTOuterOrdeOutStockDetail

        /// <summary>
        ///   获取零星委外出库明细PTOuterOrdeOutStockDetail
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="OuterOrderHeaderNo"> 委外订单号 </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetOuterOrdeOutStockDetailByHeaderNo(DALExecuteArgs args, t_BigID OuterOrderHeaderNo)
        {
            #region 参数引用及内部实现

            // Same column list as the single-row read, but filtered by order number, so it returns
            // every detail line of that order.
            const string sql = @"
select	OuterOrdeOutStockDetailID, OuterOrderHeaderNo, ItemNCodeID, UOMID, OrderQty, SndUOMID, SndUOMRate, SndOrderQty, 
		ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, CustomerRequireDate, GenedDispatchQty, GenedSndDispatchQty, 
		DispatchQty, SndDispatchQty, PTVerifiedQty, SndPTVerifiedQty, Description, ChangedBy, ChangeTime, IsLockRate, CommonQty, StockBillUOMID, 
		ReSndInStockQty, PTVerifiedStatus, IsLineClosed, LineClosedBy, LineClosedReason, LineClosedTime
from	dbo.PTOuterOrdeOutStockDetail
where	OuterOrderHeaderNo = @OuterOrderHeaderNo
";

            TSDbParameterCollection o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));

            // Rows come back in whatever order the server returns them, because the query has no
            // ORDER BY.
            return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, sql, o);

            #endregion
        }

        #endregion

        #region 零星委外订单是否审批

        /// <summary>
        ///   零星委外订单是否审批
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="OuterOrderHeaderNo"> 委外订单号 </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsOuterOrderHeaderApprove(DALExecuteArgs args, t_BigID OuterOrderHeaderNo)
        {
            #region 参数引用及内部实现

            // Finds the order header if it is unapproved (ApproveStatus 0), completed, or
            // cancelled. Any hit means the order is not in an approved, open state.
            const string sql = @"
select	OuterOrderHeaderNo
from	dbo.PTOuterOrderHeader
where	OuterOrderHeaderNo = @OuterOrderHeaderNo	and
		( ApproveStatus = 0	or
		IsCompleted	<> 0	or
		IsCanceled  	<> 0 )
";

            // The null assignment is immediately replaced by a new collection on the next
            // statement.
            TSDbParameterCollection o = null;

            o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));

            // Any matching row yields false. For example, a header with ApproveStatus 0 returns
            // false even if it is neither completed nor cancelled.
            if (((DataTable) DBHelper.ExecuteQueryUnCommitted(args, sql, o)).Rows.Count > 0)
                return false;

            // Reached when no row matched. This includes an order number with no header row at
            // all, which therefore also returns true.
            return true;

            #endregion
        }

        #endregion
        #region 更新明细表生成数量

        /// <summary>
        ///   更新明细表生成数量
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="OuterOrdeOutStockDetailID"> 委外出库明细号 </param>
        /// <param name="GenedSndDispatchQty"> 生成出库单缓存副计量已出货数量 </param>
        /// <param name="GenedDispatchQty"> 生成出库单缓存主计量已出货数量 </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateQty(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID, t_Qty GenedSndDispatchQty,
                              t_Qty GenedDispatchQty)
        {
            #region 参数引用及内部实现

            // Adds the given amounts to the running counters instead of replacing them, treating a
            // NULL counter as 0. From NULL, adding 5 gives 5; adding -2 to that later gives 3.
            // Nothing here limits the sign, so callers can subtract by passing negatives.
            const string sql = @"
update	dbo.PTOuterOrdeOutStockDetail 
set	GenedSndDispatchQty = (isnull(GenedSndDispatchQty,0) + @GenedSndDispatchQty),
    GenedDispatchQty = (isnull(GenedDispatchQty,0) + @GenedDispatchQty )
where	OuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID 
";

            TSDbParameterCollection o = new TSDbParameterCollection();

            o.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID));
            o.Add(new TSDbParameter("GenedSndDispatchQty", GenedSndDispatchQty));
            o.Add(new TSDbParameter("GenedDispatchQty", GenedDispatchQty));
            // Bound by name, but the update statement does not reference @LoginName, and
            // ChangedBy/ChangeTime are not touched by this method.
            o.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // Repeated calls accumulate, so calling twice with the same amounts counts them twice.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, o, true);

            #endregion
        }

        #endregion
        #region PTOuterOrdeOutStockDetail的Insert

        /// <summary>
        ///   PTOuterOrdeOutStockDetail的Insert
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="OuterOrdeOutStockDetailID"> 委外加工出库单明细号 </param>
        /// <param name="OuterOrderHeaderNo"> 委外加工出库单号 </param>
        /// <param name="ItemNCodeID"> NC产品编码 </param>
        /// <param name="UOMID"> 主计量单位 </param>
        /// <param name="OrderQty"> 主计量数量 </param>
        /// <param name="SndUOMID"> 副计量单位 </param>
        /// <param name="SndUOMRate"> 换算率 </param>
        /// <param name="SndOrderQty"> 副计量数量 </param>
        /// <param name="ItemAttrib1"> 规格 </param>
        /// <param name="ItemAttrib2"> 等级 </param>
        /// <param name="ItemAttrib3"> 颜色 </param>
        /// <param name="ItemAttrib4"> 净重 </param>
        /// <param name="ItemAttrib5"> 包装 </param>
        /// <param name="ItemAttrib6"> 件重 </param>
        /// <param name="CustomerRequireDate"> 需求日期 </param>
        /// <param name="GenedDispatchQty"> 生成出库单缓存主计量已出货数量 </param>
        /// <param name="GenedSndDispatchQty"> 生成出库单缓存副计量已出货数量 </param>
        /// <param name="DispatchQty"> 已出货主计量数量 </param>
        /// <param name="SndDispatchQty"> 已出货副计量数量 </param>
        /// <param name="PTVerifiedQty"> 核销主计量数量 </param>
        /// <param name="SndPTVerifiedQty"> 核销副计量数量 </param>
        /// <param name="Description"> 摘要 </param>
        /// <param name="IsLockRate"> 是否锁定换算比率 </param>
        /// <param name="CommonQty"> 库存主计量数量 </param>
        /// <param name="StockBillUOMID"> 库存主计量单位ID </param>
        /// <param name="ReSndInStockQty"> 重复开具副计量入库单数量 </param>
        /// <param name="PTVerifiedStatus"> 委外加工出库核销状态 </param>
        /// <param name="IsLineClosed"> 是否行关闭 </param>
        /// <param name="LineClosedBy"> 关闭人 </param>
        /// <param name="LineClosedReason"> 关闭原因 </param>
        /// <param name="LineClosedTime"> 关闭时间 </param>
        /// <param name="StockBillDetailID"> 入库通知单明细号 </param>
        /// <param name="StockBillNo"> 入库通知单号 </param>
        /// <param name="ItemMergerCode"> 合并处理的标识码 </param>
        /// <param name="ApplyQty"> 已申请数量 </param>
        /// <param name="SndApplyQty"> 采购申请的副计量数量 </param>
        /// <param name="MaterialLockDetailID"> 材料锁库明细ID </param>
        /// <param name="OuterOrdeInStockDetailID"> 委外加工入库明细ID </param>
        /// <param name="DisconnectType"> 脱离码 </param>
        /// <param name="DivideColor"> 分色对应加工入库明细 </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PTOuterOrdeOutStockDetail_Insert(DALExecuteArgs args, ref t_BigID OuterOrdeOutStockDetailID,
                                                     t_BigID OuterOrderHeaderNo, t_BigID ItemNCodeID, t_ID UOMID,
                                                     t_Qty OrderQty, t_ID SndUOMID, t_Float SndUOMRate,
                                                     t_Qty SndOrderQty, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
                                                     t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5,
                                                     t_nDesc ItemAttrib6, t_DTSmall CustomerRequireDate,
                                                     t_Qty GenedDispatchQty, t_Qty GenedSndDispatchQty,
                                                     t_Qty DispatchQty, t_Qty SndDispatchQty, t_Qty PTVerifiedQty,
                                                     t_Qty SndPTVerifiedQty, t_nDesc Description, t_Bool IsLockRate,
                                                     t_Qty CommonQty, t_BigID StockBillUOMID, t_Qty ReSndInStockQty,
                                                     t_Status PTVerifiedStatus, t_Bool IsLineClosed, t_nUser LineClosedBy,
                                                     t_nDesc LineClosedReason, t_DTSmall LineClosedTime,
                                                     t_BigID StockBillDetailID, t_BigID StockBillNo,
                                                     t_nDesc ItemMergerCode, t_Qty ApplyQty, t_Qty SndApplyQty,
                                                     t_BigID MaterialLockDetailID, t_BigID OuterOrdeInStockDetailID,
                                                     t_Desc DisconnectType, t_nDesc DivideColor)
        {
            #region 参数引用及内部实现

            // Full-row insert that also sets the dispatch, verified, apply, lock and close-state
            // columns that the shorter Insert leaves out. The new identity is returned through the
            // ref parameter.
            const string sql = @"
insert	dbo.PTOuterOrdeOutStockDetail
(	OuterOrderHeaderNo, ItemNCodeID, UOMID, OrderQty, SndUOMID, SndUOMRate, SndOrderQty, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, CustomerRequireDate, GenedDispatchQty, GenedSndDispatchQty, DispatchQty, SndDispatchQty, PTVerifiedQty, SndPTVerifiedQty, Description, ChangedBy, ChangeTime, IsLockRate, CommonQty, StockBillUOMID, ReSndInStockQty, PTVerifiedStatus, IsLineClosed, LineClosedBy, LineClosedReason, LineClosedTime, StockBillDetailID, StockBillNo, ItemMergerCode, ApplyQty, SndApplyQty, MaterialLockDetailID, OuterOrdeInStockDetailID, DisconnectType, DivideColor )
values(	@OuterOrderHeaderNo, @ItemNCodeID, @UOMID, @OrderQty, @SndUOMID, @SndUOMRate, @SndOrderQty, @ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6, @CustomerRequireDate, @GenedDispatchQty, @GenedSndDispatchQty, @DispatchQty, @SndDispatchQty, @PTVerifiedQty, @SndPTVerifiedQty, @Description, @LoginName, getdate(), @IsLockRate, @CommonQty, @StockBillUOMID, @ReSndInStockQty, @PTVerifiedStatus, @IsLineClosed, @LineClosedBy, @LineClosedReason, @LineClosedTime, @StockBillDetailID, @StockBillNo, @ItemMergerCode, @ApplyQty, @SndApplyQty, @MaterialLockDetailID, @OuterOrdeInStockDetailID, @DisconnectType, @DivideColor )

set	@OuterOrdeOutStockDetailID = scope_identity()
";

            // One Add per column in the insert list; every @name in the values clause must have a
            // parameter of the same name here.
            TSDbParameterCollection o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));
            o.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            o.Add(new TSDbParameter("UOMID", UOMID));
            o.Add(new TSDbParameter("OrderQty", OrderQty));
            o.Add(new TSDbParameter("SndUOMID", SndUOMID));
            o.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            o.Add(new TSDbParameter("SndOrderQty", SndOrderQty));
            o.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            o.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            o.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            o.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            o.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            o.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            o.Add(new TSDbParameter("CustomerRequireDate", CustomerRequireDate));
            o.Add(new TSDbParameter("GenedDispatchQty", GenedDispatchQty));
            o.Add(new TSDbParameter("GenedSndDispatchQty", GenedSndDispatchQty));
            o.Add(new TSDbParameter("DispatchQty", DispatchQty));
            o.Add(new TSDbParameter("SndDispatchQty", SndDispatchQty));
            o.Add(new TSDbParameter("PTVerifiedQty", PTVerifiedQty));
            o.Add(new TSDbParameter("SndPTVerifiedQty", SndPTVerifiedQty));
            o.Add(new TSDbParameter("Description", Description));
            // As in the other writers, the author column is taken from the caller's login rather
            // than a parameter.
            o.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            o.Add(new TSDbParameter("IsLockRate", IsLockRate));
            o.Add(new TSDbParameter("CommonQty", CommonQty));
            o.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
            o.Add(new TSDbParameter("ReSndInStockQty", ReSndInStockQty));
            o.Add(new TSDbParameter("PTVerifiedStatus", PTVerifiedStatus));
            o.Add(new TSDbParameter("IsLineClosed", IsLineClosed));
            o.Add(new TSDbParameter("LineClosedBy", LineClosedBy));
            o.Add(new TSDbParameter("LineClosedReason", LineClosedReason));
            // Close state is written exactly as given, so a new row can be inserted already
            // closed.
            o.Add(new TSDbParameter("LineClosedTime", LineClosedTime));
            o.Add(new TSDbParameter("StockBillDetailID", StockBillDetailID));
            o.Add(new TSDbParameter("StockBillNo", StockBillNo));
            o.Add(new TSDbParameter("ItemMergerCode", ItemMergerCode));
            o.Add(new TSDbParameter("ApplyQty", ApplyQty));
            o.Add(new TSDbParameter("SndApplyQty", SndApplyQty));
            o.Add(new TSDbParameter("MaterialLockDetailID", MaterialLockDetailID));
            o.Add(new TSDbParameter("OuterOrdeInStockDetailID", OuterOrdeInStockDetailID));
            o.Add(new TSDbParameter("DisconnectType", DisconnectType));
            o.Add(new TSDbParameter("DivideColor", DivideColor));

            // The incoming ref value is passed as the initial value of the output parameter. After
            // execution it is replaced by the identity from scope_identity().
            o.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID, true));
            // Passes false as the last argument, unlike the shorter Insert.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, o, false);
            // Overwrites the caller's ref variable with the new identity.
            OuterOrdeOutStockDetailID.SetValueWithObject(o["OuterOrdeOutStockDetailID"].Value);

            #endregion
        }

        #endregion
        #region PTOuterOrdeOutStockDetail的DeleteVerify

        /// <summary>
        ///   PTOuterOrdeOutStockDetail的DeleteVerify
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="OuterOrdeOutStockDetailID"> </param>
        /// <param name="ErrorMsg"> </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PTOuterOrdeOutStockDetail_DeleteVerify(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID,
                                                           out t_nDesc ErrorMsg)
        {
            #region 参数引用及内部实现

            // Refuses deletion when the line has any applied quantity in either unit. The message
            // says the line has already produced a purchase application. If the row does not
            // exist, both variables stay null, isnull turns them into 0, and no message is set.
            const string sql = @"
declare	@ApplyQty	t_Qty
declare	@SndApplyQty	t_Qty

select	@ApplyQty = ApplyQty, @SndApplyQty = SndApplyQty
from	dbo.PTOuterOrdeOutStockDetail
where	OuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID

if	isnull(@ApplyQty, 0) > 0 or isnull(@SndApplyQty, 0) > 0
begin
	set @ErrorMsg = '该明细行已生成采购申请单，不能删除！'
	return
end
";

            // Default value meaning no error. It is also the initial value of the output
            // parameter, so a caller should treat an empty or default ErrorMsg as permission to
            // delete.
            ErrorMsg = default(t_nDesc);

            TSDbParameterCollection o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID));
            // Marked as an output parameter; the batch sets it only on the refusal path.
            o.Add(new TSDbParameter("ErrorMsg", ErrorMsg, true));
            o.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, o, true);
            // Copies the message, or the unchanged default when the check passed, back into the
            // out argument.
            ErrorMsg.SetValueWithObject(o["ErrorMsg"].Value);

            #endregion
        }

        #endregion
        #region PTOuterOrdeOutStockDetail的UpdateVerify

        /// <summary>
        ///   PTOuterOrdeOutStockDetail的UpdateVerify
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="OuterOrdeOutStockDetailID"> </param>
        /// <param name="OuterOrderHeaderNo"> </param>
        /// <param name="ItemNCodeID"> </param>
        /// <param name="ItemAttrib1"> </param>
        /// <param name="ItemAttrib2"> </param>
        /// <param name="ItemAttrib3"> </param>
        /// <param name="ItemAttrib4"> </param>
        /// <param name="ItemAttrib5"> </param>
        /// <param name="ItemAttrib6"> </param>
        /// <param name="SndUOMID"> </param>
        /// <param name="ErrorMsg"> </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateVerify(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID, t_BigID OuterOrderHeaderNo,
                                 t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
                                 t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_ID SndUOMID,
                                 out t_nDesc ErrorMsg)
        {
            #region 参数引用及内部实现

            // Looks up the base unit of the item's unit group. If the item/group join yields no
            // row, @@rowcount is 0 and the check stops with a message; @UOMGroup is still null
            // then, so isnull shows empty brackets. Otherwise it fails if any in-stock row of the
            // same order linked to this detail has a UOMID different from that base unit. The
            // comparison is against the item's base unit, not against a unit passed in.
            const string sql = @"
-- 读取物料默认的单位
declare	@UOMGroup	t_nCode
declare @UOMID       t_ID
select	@UOMGroup = g.UOMGroup,
	@UOMID = g.UOMGroupBaseUOMID
from	dbo.MMItemBase i
	inner join  dbo.MMUOMGroup g on
		i.UOMGroupID = g.UOMGroupID
where	i.NCodeItemID = @ItemNCodeID

--检验单位是否定义
if	@@rowcount = 0
begin
	set @ErrorMsg = '产品的计量单位组['+isnull(@UOMGroup,'')+']未定义基本单位。'
	return
end

-- 校验单位是否一致
if	exists( select 1
		from dbo.PTOuterOrdeInStockDetail d
		where	OuterOrderHeaderNo = @OuterOrderHeaderNo and
			ReOuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID and
			d.UOMID <> @UOMID	)
begin
	set @ErrorMsg = '出库材料的单位必须与其分色后的入库成品的单位一致'
    return
end
";

            // Stays at this default when both checks pass, which callers read as no error.
            ErrorMsg = default(t_nDesc);

            // Only the login, detail ID, order number, item ID and ErrorMsg are referenced by the
            // batch. The attribute and secondary-unit values are bound as well but not compared.
            TSDbParameterCollection o = new TSDbParameterCollection();

            o.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            o.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID));
            o.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));
            o.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            o.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            o.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            o.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            o.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            o.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            o.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            o.Add(new TSDbParameter("SndUOMID", SndUOMID));
            // The only output. Each failing branch sets it and returns, so at most one message is
            // produced per call.
            o.Add(new TSDbParameter("ErrorMsg", ErrorMsg, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, o, true);
            // Reads back whichever message the batch set, or the default if neither check failed.
            ErrorMsg.SetValueWithObject(o["ErrorMsg"].Value);

            #endregion
        }

        #endregion
        #region PTOuterOrderHeader的Read

        /// <summary>
        ///   PTOuterOrderHeader的Read
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="OuterOrderHeaderNo"> 委外加工单据号 </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetPTOuterOrderHeader(DALExecuteArgs args, t_BigID OuterOrderHeaderNo)
        {
            #region 参数引用及内部实现

            // Returns the bill class and supplier of one order header. The table is empty when the
            // order number has no header row.
            const string sql = @"
select	 BDBillClassID, SupplierNCodeID 
from	dbo.PTOuterOrderHeader
where	OuterOrderHeaderNo = @OuterOrderHeaderNo
";

            TSDbParameterCollection o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));

            // Same cast-to-DataTable pattern as the other readers.
            return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, sql, o);

            #endregion
        }

        #endregion
        #region PTOuterOrdeOutStockDetail的ReadHeaderByDetailID

        /// <summary>
        ///   PTOuterOrdeOutStockDetail的ReadHeaderByDetailID
        /// </summary>
        /// <param name="args"> 操作参数实体 </param>
        /// <param name="OuterOrdeOutStockDetailID"> 出库明细号 </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetPTOuterOrderHeaderByDetailID(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID)
        {
            #region 参数引用及内部实现

            // Resolves the bill class of the header that owns a given detail line by joining on
            // OuterOrderHeaderNo. A detail whose order has no header row yields no rows.
            const string sql = @"
select 
    h.BDBillClassID 
from	
    dbo.PTOuterOrderHeader h inner join PTOuterOrdeOutStockDetail d 
on
    h.OuterOrderHeaderNo = d.OuterOrderHeaderNo
where	OuterOrdeOutStockDetailID = @OuterOrdeOutStockDetailID
";

            TSDbParameterCollection o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("OuterOrdeOutStockDetailID", OuterOrdeOutStockDetailID));

            // At most one row per matching header is expected, since the filter is on the single
            // detail ID.
            return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, sql, o);

            #endregion
        }

        #endregion
    }
}
