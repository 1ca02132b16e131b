/*
 * Reads and changes purchase order header rows in SQL Server, along with the matching
 * PMPurchaseOrderDetail rows and the links held in PTPutMeterialDetail, by sending inline T-SQL
 * batches through DBHelper. Most methods build a fresh TSDbParameterCollection, bind values by
 * name to the @ placeholders in their batch, add the caller's login from args wherever audit
 * columns are stamped, and then execute with that same args. Insert returns the new identity
 * through an output parameter, Update and UnSubmit raise BillVersion, and the paired status
 * methods set or clear one status column along with who changed it and when. LineClose and
 * LineUnClose first check the header's state, then parse a comma-separated list of IDs into a
 * table variable, and change the lines only if every listed line is in the expected state. The
 * class holds no fields, so the database is the only thing calls share.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALPM;
using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLPM
{
    /// <summary>
    /// The MS SQL Server 2000 implementation of  the IDALPurchaseOrderHeader interface.
    /// </summary>
	public class DALPurchaseOrderHeader : IDALPurchaseOrderHeader
	{
		/// <summary>
		/// No state is kept, so an instance needs no setup and each method call stands on its own
		/// against the database.
		/// </summary>
		public DALPurchaseOrderHeader()
		{
		}

        /// <summary>
        /// 添加表PMPurchaseOrderHeader的数据。
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        /// <param name="SupplierNCodeID">供应商</param>
        /// <param name="DepartmentNCodeID">部门ID</param>
        /// <param name="CurrencyID">币种</param>
        /// <param name="ExchangeRate">汇率</param>
        /// <param name="MarkUser">验证员</param>
        /// <param name="MarkUserNCodeID">验证员ID</param>
        /// <param name="Description">验证备注</param>
        /// <param name="BillDate">单据日期</param>
        /// <param name="PaymentCondition">付款条件</param>
        /// <param name="PurchaseTypeNCodeID">采购类型</param>
        /// <param name="PurchaseBillType">采购单类型</param>
        /// <param name="IsRedBill">是否红冲单</param>
        /// <param name="BDBillClassID">关联业务类型</param>
        /// <param name="BillCoding">单头备注</param> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, out t_BigID PurchaseOrderNo, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_ID CurrencyID, t_Float ExchangeRate, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_nDesc Description, t_DTSmall BillDate, t_nDesc PaymentCondition, t_BigID PurchaseTypeNCodeID, t_Status PurchaseBillType, t_Status IsRedBill, t_ID BDBillClassID, t_nDesc BillCoding)
		{
            // An out argument must be definitely assigned before anything reads it, and the
            // parameter built below reads it. It therefore starts at the default value and is
            // replaced only after the batch has run.
            PurchaseOrderNo = default(t_BigID);
            Description.IsNullToEmpty();
 
			// Each name passed to TSDbParameter matches an @ placeholder in the batch, written
			// without its @ sign.
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();	
			// The key column is left out of the insert list so that the server assigns it, and
			// scope_identity() reads that value in the same batch while ignoring identities
			// created by triggers in other scopes. Creator and last changer are both set to the
			// login, and both times come from the server clock. BillVersion starts at 1, and
			// Update and UnSubmit raise it later.
			string  sqlCmd = 
@"
-- 添加单头
insert	dbo.PMPurchaseOrderHeader
(	SupplierNCodeID, PurchaseBillType,
	DepartmentNCodeID, CurrencyID, ExchangeRate, MarkUser, MarkUserNCodeID, Description,
	PaymentCondition, PurchaseTypeNCodeID, ChangedBy, ChangeTime,
    IsRedBill, BDBillClassID, CreatedBy, CreateTime, BillDate, BillCoding, BillVersion)
values(	@SupplierNCodeID, @PurchaseBillType,
	@DepartmentNCodeID, @CurrencyID, @ExchangeRate, @MarkUser, @MarkUserNCodeID, @Description,
	@PaymentCondition, @PurchaseTypeNCodeID, @LoginName, getdate(),    
    @IsRedBill, @BDBillClassID, @LoginName, getdate(), @BillDate, @BillCoding,1)

set	@PurchaseOrderNo = scope_identity()
";
			// This parameter is registered with a third argument of true and is read back after
			// execution. It is the only parameter whose value the batch assigns.
			dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo, true));
			dbParameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
			dbParameters.Add(new TSDbParameter("PurchaseBillType", PurchaseBillType));
			dbParameters.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
			dbParameters.Add(new TSDbParameter("CurrencyID", CurrencyID));
			dbParameters.Add(new TSDbParameter("ExchangeRate", ExchangeRate));
			dbParameters.Add(new TSDbParameter("MarkUser", MarkUser));
			dbParameters.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
			dbParameters.Add(new TSDbParameter("Description", Description));
			dbParameters.Add(new TSDbParameter("BillDate", BillDate));
			dbParameters.Add(new TSDbParameter("PaymentCondition", PaymentCondition));
			dbParameters.Add(new TSDbParameter("PurchaseTypeNCodeID", PurchaseTypeNCodeID));
			dbParameters.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			dbParameters.Add(new TSDbParameter("BillCoding", BillCoding));
			// Supplies @LoginName, which the batch uses twice: for CreatedBy and for ChangedBy.
			dbParameters.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));
            dbParameters.Add(new TSDbParameter("IsRedBill", IsRedBill));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters,true);
			
			// Takes the identity that the batch stored in @PurchaseOrderNo and sets it on the out
			// argument through SetValueWithObject. If execution throws, this step is not reached
			// and the argument keeps its default.
			PurchaseOrderNo.SetValueWithObject((dbParameters["PurchaseOrderNo"]).Value);

		}
	
        /// <summary>
        /// 更新表PMPurchaseOrderHeader的数据。
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        /// <param name="SupplierNCodeID">供应商</param>
        /// <param name="DepartmentNCodeID">部门ID</param>
        /// <param name="MarkUser">验证员</param>
        /// <param name="MarkUserNCodeID">验证员ID</param>
        /// <param name="Description">验证备注</param>
        /// <param name="BillDate">单据日期</param>
        /// <param name="PaymentCondition">付款条件</param>
        /// <param name="PurchaseTypeNCodeID">采购类型</param>
        /// <param name="PurchaseBillType">采购单类型</param>
        /// <param name="BDBillClassID">关联业务类型</param>
        /// <param name="BillCoding">单头备注</param> 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args,t_BigID PurchaseOrderNo, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_nDesc Description, t_DTSmall BillDate, t_nDesc PaymentCondition, t_BigID PurchaseTypeNCodeID, t_Status PurchaseBillType, t_ID BDBillClassID, t_nDesc BillCoding)
		{
            Description.IsNullToEmpty();

			TSDbParameterCollection dbParameters = new TSDbParameterCollection();

            // Only the listed columns change, so currency, exchange rate, the red-bill flag and
            // the creation fields keep the values they were inserted with. Each update raises
            // BillVersion by one, for example from 1 to 2, and restamps ChangedBy and ChangeTime.
            // A PurchaseOrderNo that matches no row changes nothing, and the batch raises no error
            // in that case.
            string  sqlCmd = @"
update dbo.PMPurchaseOrderHeader
set SupplierNCodeID = @SupplierNCodeID,
    DepartmentNCodeID = @DepartmentNCodeID,
    MarkUser = @MarkUser,
    MarkUserNCodeID = @MarkUserNCodeID,
    Description = @Description,
    PaymentCondition = @PaymentCondition,
    PurchaseTypeNCodeID = @PurchaseTypeNCodeID,
    ChangedBy = @LoginName,
    ChangeTime = getdate(),
    PurchaseBillType = @PurchaseBillType,
    BillDate = @BillDate,
    BillCoding = @BillCoding,
	BillVersion = BillVersion + 1 
where PurchaseOrderNo = @PurchaseOrderNo

";
			dbParameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
			dbParameters.Add(new TSDbParameter("PurchaseBillType", PurchaseBillType));
			dbParameters.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
			dbParameters.Add(new TSDbParameter("MarkUser", MarkUser));
			dbParameters.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
			dbParameters.Add(new TSDbParameter("Description", Description));
			dbParameters.Add(new TSDbParameter("BillDate", BillDate));
			dbParameters.Add(new TSDbParameter("PaymentCondition", PaymentCondition));
			dbParameters.Add(new TSDbParameter("PurchaseTypeNCodeID", PurchaseTypeNCodeID));
			dbParameters.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			dbParameters.Add(new TSDbParameter("BillCoding", BillCoding));
			// Feeds ChangedBy, so the last editor is recorded.
			dbParameters.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));
			// Selects the single row to update; the other parameters only supply the new values.
			dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters,true);
		}
	
        /// <summary>
        /// 删除表PMPurchaseOrderHeader的数据。
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>     
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID PurchaseOrderNo)
		{
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();


			// Removes only the header row. This batch does not touch PMPurchaseOrderDetail or the
			// PTPutMeterialDetail links that DeleteToPTPutMeterialDetail clears.
			string sqlCmd = @"
delete dbo.PMPurchaseOrderHeader
where PurchaseOrderNo = @PurchaseOrderNo
";
			dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters,true);
		}
	
        /// <summary>
        /// 获取单头信息
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        /// <returns>单头信息</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetPurchaseOrderHeader(DALExecuteArgs args, t_BigID PurchaseOrderNo)
		{
			TSDbParameterCollection dbParameters = null;		
			string  sqlCmd ;
		
			// The condition is constant, so the block always runs and both sqlCmd and dbParameters
			// are set before the query executes.
			if(true)
			{
				dbParameters = new TSDbParameterCollection();	
				// The inner join drops any header whose CurrencyID has no FDCurrency row, so such
				// an order comes back as no rows. select * returns the columns of both tables,
				// including CurrencyID from each.
				sqlCmd = 
@"
select * 
from dbo.PMPurchaseOrderHeader ph
    inner join dbo.FDCurrency fc on
		ph.CurrencyID = fc.CurrencyID
where ph.PurchaseOrderNo = @PurchaseOrderNo
";
				dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
			}
			
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlCmd, dbParameters);
		}
	
        /// <summary>
        ///设置在途状态。
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        /// <param name="Mode">模式1: 在途 0: 取消在途</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InTransit(DALExecuteArgs args, t_BigID PurchaseOrderNo, t_ID Mode)
		{
			TSDbParameterCollection dbParameters = null;
		
			string  sqlCmd ;
		
			// The condition is constant, so the block always runs and sqlCmd is always assigned
			// before execution.
			if(true)
			{
				dbParameters = new TSDbParameterCollection();	
				// Mode 1 marks the order as in transit and stamps it with @Now. Any other value,
				// not just 0, clears both the flag and the time, so Mode 2 behaves like 0. Both
				// modes reset ReceiveCompleted and its time. The same @Now is written to the
				// header and to every detail row of the order, so their in-transit times match
				// exactly.
				sqlCmd = @"
-- 更新单据状态
declare	@Now	t_DTSmall

set	@Now = getdate()

update	dbo.PMPurchaseOrderHeader
set	IsInTransit = case when @Mode = 1 then 1 else 0 end,
	InTransitTime = case when @Mode = 1 then @Now else null end,
	ReceiveCompleted = 0,
	ReceiveCompletedTime = null
where	PurchaseOrderNo = @PurchaseOrderNo

update	dbo.PMPurchaseOrderDetail
set	IsInTransit = case when @Mode = 1 then 1 else 0 end,
	InTransitTime = case when @Mode = 1 then @Now else null end,
	ReceiveCompleted = 0,
	ReceiveCompletedTime = null
where	PurchaseOrderNo = @PurchaseOrderNo
";
				dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
				dbParameters.Add(new TSDbParameter("Mode", Mode));
			}

			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters,true);
		}
		
        /// <summary>
        /// 获取默认币种信息。
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <returns>默认币种</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetDefaultCurrency(DALExecuteArgs args)
        {
            // Returns every currency whose IsNatural is 1. If several rows carry the flag, all of
            // them come back in no fixed order; if none do, the table is empty.
            string sqlCmd =
@"
select *
from dbo.FDCurrency
where IsNatural = 1
";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlCmd);
        }

        /// <summary>
        ///行关闭操作
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="SessionID">行关闭临时表标识ID</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        /// <param name="PurchaseOrderDetailIDStr">单身序号字符串</param>
        /// <param name="LineClosedReason">行关闭原因</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LineClose(DALExecuteArgs args, t_BigID SessionID, t_BigID PurchaseOrderNo, t_nDesc PurchaseOrderDetailIDStr, t_nDesc LineClosedReason)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();

            // First, when @PurchaseOrderNo is nonzero and its header is unapproved (ApproveStatus
            // 0), completed or canceled, the batch raises error 80000 with argument 63312 and
            // stops; a zero, null or unknown order number skips this check. Next, the ID list is
            // split on commas into @temp, skipping empty pieces, and each piece is cast to bigint,
            // so a non-numeric piece fails the batch. Finally, each line's current IsLineClosed is
            // copied into @temp. If any listed line is already closed, argument 63313 is raised
            // and no line changes; otherwise all listed lines are closed together.
            string sqlCmd =
@"
set nocount on

set	@LineClosedReason = isnull(@LineClosedReason,'')

if	isnull(@PurchaseOrderNo,0) <> 0
begin	
	if	exists( select  1
			    from	dbo.PMPurchaseOrderHeader b 
			    where	PurchaseOrderNo = @PurchaseOrderNo	and
				(ApproveStatus= 0  	or
				IsCompleted	<> 0	or
				IsCanceled  	<> 0))
	begin
		--操作失败，必须是已审核未结单的单据才能进行行关闭
		raiserror(80000,11,1,63312)with seterror
		return
	end
end

set	@PurchaseOrderDetailIDStr = isnull(@PurchaseOrderDetailIDStr,'')

declare	@PurchaseOrderDetailID	t_BigID

if	@PurchaseOrderDetailIDStr <> ''
begin
	declare	@temp	table ( PurchaseOrderDetailID	bigint,
				IsLineClosed		tinyint)

	declare	@Index_ID	t_ID
	declare	@IDFront	nvarchar(20)
	
	while(1=1)
	begin
		set	@Index_ID = charindex(',', @PurchaseOrderDetailIDStr)

		if	@Index_ID > 0
		begin
			set	@IDFront = substring( @PurchaseOrderDetailIDStr, 1, @Index_ID - 1 )
			set	@PurchaseOrderDetailIDStr = substring( @PurchaseOrderDetailIDStr, @Index_ID + 1, len(@PurchaseOrderDetailIDStr) - @Index_ID )
		end
		else
		begin
			set	@IDFront = @PurchaseOrderDetailIDStr
			set	@PurchaseOrderDetailIDStr = ''
		end

		if	@Index_ID <= 0 
			break

		if	isnull(@IDFront,'') <> ''
		begin
			set	@PurchaseOrderDetailID = cast(@IDFront as bigint)

			insert	@temp(PurchaseOrderDetailID)
			values	(@PurchaseOrderDetailID)
		end		
	end

	update	t
	set	IsLineClosed = d.IsLineClosed
	from	@temp t
		inner join dbo.PMPurchaseOrderDetail d on
			t.PurchaseOrderDetailID = d.PurchaseOrderDetailID 

	if  exists( select 1
			from	@temp t	
			where	isnull(t.IsLineClosed,0) <> 0 )
	begin
		--操作失败，存在已经关闭的行
		raiserror(80000,11,1,63313) with seterror
		return
	end
	else
	begin
		update	d
		set	IsLineClosed = 1,
			LineClosedBy = @LoginName,
			LineClosedTime = getdate(),
			LineClosedReason = @LineClosedReason
		from	dbo.PMPurchaseOrderDetail d
			inner join  @temp t on
				t.PurchaseOrderDetailID = d.PurchaseOrderDetailID 

	end
end
";
            dbParameters.Add(new TSDbParameter("SessionID", SessionID));
            // Only the header check uses this value; the listed lines are matched by detail ID
            // alone.
            dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
            // An ID is collected only when a comma follows it, because the loop breaks before
            // inserting the last piece. So '5,7,9,' yields 5, 7 and 9, '5,7,9' yields 5 and 7, and
            // '5,,7,' yields 5 and 7. An empty or null string skips the whole line step without
            // raising an error.
            dbParameters.Add(new TSDbParameter("PurchaseOrderDetailIDStr", PurchaseOrderDetailIDStr));
            // Becomes LineClosedBy on each line that is closed.
            dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            // A null reason is turned into an empty string inside the batch before it is written
            // to LineClosedReason.
            dbParameters.Add(new TSDbParameter("LineClosedReason", LineClosedReason));

            // Raiserror at severity 11 is an error-level message for the client, and the batch
            // returns right after it, so a rejected request changes no rows. An ID with no
            // matching detail row keeps a null IsLineClosed, which counts as open, so it passes
            // the test and is then skipped by the final join.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
        }

        /// <summary>
        ///行取消关闭操作
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="SessionID">行关闭临时表标识ID</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        /// <param name="PurchaseOrderDetailIDStr">单身序号字符串</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LineUnClose(DALExecuteArgs args, t_BigID SessionID, t_BigID PurchaseOrderNo, t_nDesc PurchaseOrderDetailIDStr)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();

            // Mirrors LineClose with the test reversed: the same header check and argument 63312
            // apply, and then argument 63314 is raised if any listed line is open. An ID with no
            // PMPurchaseOrderDetail row keeps a null IsLineClosed, which isnull turns into 0, so
            // an unknown ID blocks the whole request here. On success, each line's closed flag,
            // closer, time and reason are reset to 0, empty or null.
            string sqlCmd =
@"
set nocount on

set	@PurchaseOrderDetailIDStr = isnull(@PurchaseOrderDetailIDStr,'')

if	isnull(@PurchaseOrderNo,0) <> 0
begin	
	if	exists( select  1
			    from	dbo.PMPurchaseOrderHeader b 
			    where	PurchaseOrderNo = @PurchaseOrderNo	and
				(ApproveStatus= 0  	or
				IsCompleted	<> 0	or
				IsCanceled  	<> 0))
	begin
		--操作失败，必须是已审核未结单的单据才能进行行关闭
		raiserror(80000,11,1,63312)with seterror
		return
	end
end

declare	@PurchaseOrderDetailID	t_BigID

if	@PurchaseOrderDetailIDStr <> ''
begin
	declare	@temp	table ( PurchaseOrderDetailID	bigint,
				IsLineClosed		tinyint)

	declare	@Index_ID	t_ID
	declare	@IDFront	nvarchar(20)
	
	while(1=1)
	begin
		set	@Index_ID = charindex(',', @PurchaseOrderDetailIDStr)

		if	@Index_ID > 0
		begin
			set	@IDFront = substring( @PurchaseOrderDetailIDStr, 1, @Index_ID - 1 )
			set	@PurchaseOrderDetailIDStr = substring( @PurchaseOrderDetailIDStr, @Index_ID + 1, len(@PurchaseOrderDetailIDStr) - @Index_ID )
		end
		else
		begin
			set	@IDFront = @PurchaseOrderDetailIDStr
			set	@PurchaseOrderDetailIDStr = ''
		end

		if	@Index_ID <= 0 
			break

		if	isnull(@IDFront,'') <> ''
		begin
			set	@PurchaseOrderDetailID = cast(@IDFront as bigint)

			insert	@temp(PurchaseOrderDetailID)
			values	(@PurchaseOrderDetailID)
		end		
	end
	
	update	t
	set	IsLineClosed = d.IsLineClosed
	from	@temp t
		inner join dbo.PMPurchaseOrderDetail d on
			t.PurchaseOrderDetailID = d.PurchaseOrderDetailID 

	if  exists( select 1
			from	@temp t	
			where	isnull(t.IsLineClosed,0) = 0 )
	begin
		--操作失败，存在未关闭的行
		raiserror(80000,11,1,63314) with seterror
		return
	end
	else
	begin
		update	d
		set	IsLineClosed = 0,
			LineClosedBy = '',
			LineClosedTime = null,
			LineClosedReason = ''
		from	dbo.PMPurchaseOrderDetail d
			inner join  @temp t on
				t.PurchaseOrderDetailID = d.PurchaseOrderDetailID 
	end
end
";
            dbParameters.Add(new TSDbParameter("SessionID", SessionID));
            dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
            dbParameters.Add(new TSDbParameter("PurchaseOrderDetailIDStr", PurchaseOrderDetailIDStr));
            dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
        }

        /// <summary>
        /// 作废采购订单
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PMPurchaseOrderHeader_Cancel(DALExecuteArgs args, t_BigID PurchaseOrderNo)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			
            // No state check runs here, so cancelling an order that is already cancelled just
            // restamps CancelBy and CancelTime. Once IsCanceled is 1, LineClose and LineUnClose
            // reject the order.
            string sqlCmd =
@"
update	dbo.PMPurchaseOrderHeader
set	IsCanceled = 1,
	CancelBy = @LoginName,
	CancelTime = getdate(),
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	PurchaseOrderNo = @PurchaseOrderNo
";
            dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
			dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
        }

        /// <summary>
        /// 取消作废采购订单
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PMPurchaseOrderHeader_UnCancel(DALExecuteArgs args, t_BigID PurchaseOrderNo)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			
            // Resets the cancel stamp to an empty name and a null time instead of keeping the old
            // values. Nothing here checks that the order was cancelled.
            string sqlCmd =
@"
update	dbo.PMPurchaseOrderHeader
set	IsCanceled = 0,
	CancelBy = '',
	CancelTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	PurchaseOrderNo = @PurchaseOrderNo
";
            dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
			dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
        }

        /// <summary>
        /// 提交采购订单
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PMPurchaseOrderHeader_Submit(DALExecuteArgs args, t_BigID PurchaseOrderNo)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			
            // Marks the current BillVersion as done without changing its number; UnSubmit clears
            // the mark and moves to the next version.
            string sqlCmd =
@"
update	dbo.PMPurchaseOrderHeader
set	BillVersionDone = 1,
	VersionDoneBy = @LoginName,
	VersionDoneTime = getdate(),
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	PurchaseOrderNo = @PurchaseOrderNo
";
            dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
			dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
        }

        /// <summary>
        /// 审核采购订单
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PMPurchaseOrderHeader_Approve(DALExecuteArgs args, t_BigID PurchaseOrderNo)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			
            // Sets ApproveStatus to 2. The line close checks treat only 0 as unapproved, so any
            // nonzero status lets lines be closed or reopened.
            string sqlCmd =
@"
update	dbo.PMPurchaseOrderHeader
set	ApproveStatus = 2,
	ApproveBy = @LoginName,
	ApproveTime = getdate(),
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	PurchaseOrderNo = @PurchaseOrderNo
";
            dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
			dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
        }

        /// <summary>
        /// 结单采购订单
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PMPurchaseOrderHeader_Complete(DALExecuteArgs args, t_BigID PurchaseOrderNo)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			
            // While IsCompleted is 1, the header fails the LineClose and LineUnClose check until
            // UnComplete resets it.
            string sqlCmd =
@"
update	dbo.PMPurchaseOrderHeader
set	IsCompleted = 1,
	CompleteBy = @LoginName,
	CompleteTime = getdate(),
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	PurchaseOrderNo = @PurchaseOrderNo
";
            dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
			dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
        }

        /// <summary>
        /// 取消提交采购订单
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PMPurchaseOrderHeader_UnSubmit(DALExecuteArgs args, t_BigID PurchaseOrderNo)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			
			// Reopening raises BillVersion, for example from 1 to 2, so a later Submit marks a new
			// version rather than the one already done.
			string sqlCmd =
@"
update	dbo.PMPurchaseOrderHeader
set	BillVersionDone = 0,
	BillVersion = BillVersion + 1,
	VersionDoneBy = '',
	VersionDoneTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	PurchaseOrderNo = @PurchaseOrderNo
";
            dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
			dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
        }

        /// <summary>
        /// 取消审核采购订单
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PMPurchaseOrderHeader_UnApprove(DALExecuteArgs args, t_BigID PurchaseOrderNo)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			
			// Returns ApproveStatus to 0, the value that the line close checks reject.
			string sqlCmd =
@"
update	dbo.PMPurchaseOrderHeader
set	ApproveStatus = 0,
	ApproveBy = '',
	ApproveTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	PurchaseOrderNo = @PurchaseOrderNo
";
            dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
			dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
        }

        /// <summary>
        /// 取消结单采购订单
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PMPurchaseOrderHeader_UnComplete(DALExecuteArgs args, t_BigID PurchaseOrderNo)
        {
            TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			
			// Clears the completion stamp to an empty name and a null time, the same way UnCancel
			// clears the cancel stamp.
			string sqlCmd =
@"
update	dbo.PMPurchaseOrderHeader
set	IsCompleted = 0,
	CompleteBy = '',
	CompleteTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	PurchaseOrderNo = @PurchaseOrderNo
";
            dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
			dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
        }
		
        /// <summary>
        /// 删除入库明细领用方关联数据
        /// </summary>
        /// <param name="args">框架使用的传递版本信息的对象。</param>
        /// <param name="PurchaseOrderNo">采购单号</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteToPTPutMeterialDetail(DALExecuteArgs args, t_BigID PurchaseOrderNo)
		{
			TSDbParameterCollection dbParameters = null;
		
			string  sqlCmd ;
		
			dbParameters = new TSDbParameterCollection();	
			// Unlinks rather than deletes: the matching PTPutMeterialDetail rows remain, and only
			// their PurchaseOrderNo becomes null. An order with no linked rows changes nothing.
			sqlCmd = @"
update PTPutMeterialDetail
set PurchaseOrderNo=null
where PurchaseOrderNo = @PurchaseOrderNo
";
			dbParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters,true);
		}
	}
}
