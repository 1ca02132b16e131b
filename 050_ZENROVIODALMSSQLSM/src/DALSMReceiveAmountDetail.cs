/*
 * Keeps receipt detail lines in RPReceiveDetail in step with the running totals they feed. Each
 * write method builds one T-SQL batch with named parameters and runs it through
 * DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. Insert and Update check the receipt
 * header's customer against the source document header (SMInvoiceHeader or RPOtherReceiveHeader)
 * and test the amount against that header's limits. They raise error 80001 and return before
 * writing anything when a check fails. After the detail row changes, the same amount is moved on
 * the source header's received totals and on the receipt header's OriginalShouldReceiveAmount or
 * OriginalRefundAmount. GetDetailInfo reads one stored line back.
 */
using System.Data;
using System.Transactions;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork.Common;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.BLL.DWException;
using ZENROVIO.IDALSM;
using ZENROVIO.DALFactorySM;
using System.Runtime.CompilerServices;
//Customized namespace Start
using CYSAREX.DWPUB.Contants;
//Customized namespace End

namespace ZENROVIO.DALMSSQLSM
{
	/// <summary>
	/// 收款明细输入的数据层
	/// </summary>
	public	 class	 DALSMReceiveAmountDetail:IDALSMReceiveAmountDetail 
	{
		/// <summary>
		/// Inserts one receipt line against an invoice (InvoiceNo) or another receivable
		/// (OtherReceiveNo). InvoiceNo decides which header is checked; if it is null,
		/// OtherReceiveNo is used. Type 1 adds the signed amount to the source header's received
		/// total and to OriginalShouldReceiveAmount. Type 2 adds the negated amount to
		/// OriginalRefundAmount. On both source headers type 2 adds the signed amount as it
		/// stands.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public	void	Insert( DALExecuteArgs args ,
															t_BigID SessionID	,
															t_nUser LoginName	,
																out		t_BigID	ReceiveDetailID,
															t_BigID ReceiveNo	,
															t_BigID InvoiceNo	,
															t_Status ReceiveDetailType	,
															t_Amount OriginalRealReceiveAmount	,
															t_Amount OriginalDetailReceivedAmount	,
															t_nDesc Description	,
															t_Amount OriginalDiscountAmount	,
															t_BigID OtherReceiveNo	)
		{
				// 数据验证不用处理， 由BLL统一验证
                // 注意 DALExecuteArgs是负责处理下列事情的上下文对象：
                //  1.当处理事务时负责传递当前事务
                //  2.当不处理事务时负责返回的错误信息到WCF端统一处理
                // 除非有特殊的数据操作（不使用DBHelper时）要对事务和错误信息进行额外处理，
                //  应当将args参数传递的DBHelper的方法中
				ReceiveDetailID = default(t_BigID);
				TSDbParameterCollection Parameters = null;

				// Each @variable the batch uses but does not declare comes from an entry added
				// below under the same name without the @.
				Parameters = new	TSDbParameterCollection();

				// Null amounts become 0 and a null Description becomes '' before use. When the
				// receipt header's ReceiveType is 9, the amount's sign is flipped first, so 100 is
				// checked, stored and posted as -100. The customer check raises "customers of the
				// selected orders differ". If either customer ID is null, <> is not true and the
				// batch goes on. A positive amount must not exceed invoice amount minus received:
				// invoice 1000 with 700 received leaves 300, so 350 raises an error. A negative
				// amount's absolute value must not exceed the received total.
				string	SQLString = 
@"
declare	@CustomerNCode4ReceiveHeader	t_BigID
declare	@CustomerNCode4InvoiceHeader	t_BigID
declare	@ReceiveType			t_Status
declare	@InvoiceName			t_nDesc
declare	@OriginalInvoiceAmount			t_Amount
declare	@OriginalGenReceivedAmount t_Amount
set	@OriginalRealReceiveAmount = isnull( @OriginalRealReceiveAmount, 0 )
set	@OriginalDetailReceivedAmount =  isnull(@OriginalDetailReceivedAmount,0)
set	@Description= isnull(@Description,'')

select	@CustomerNCode4ReceiveHeader = CustomerNCodeID,
	@ReceiveType = ReceiveType
from	dbo.RPReceiveHeader
where	ReceiveNo = @ReceiveNo

if(@ReceiveType=9)
begin
    set @OriginalRealReceiveAmount=-@OriginalRealReceiveAmount
end

if @InvoiceNo is not null
begin
    select	@CustomerNCode4InvoiceHeader = h.CustomerNCodeID,
		    @OriginalInvoiceAmount = h.OriginalInvoiceAmount,
		    @OriginalGenReceivedAmount = h.OriginalGenReceivedAmount,
		    @InvoiceName = h.BillCoding
    from	dbo.SMInvoiceHeader h
    where	InvoiceNo = @InvoiceNo
end
else
begin
    select	@CustomerNCode4InvoiceHeader = h.CustomerNCodeID,
		    @OriginalInvoiceAmount = h.OriginalInvoiceAmount,
		    @OriginalGenReceivedAmount = h.OriginalGenReceivedAmount,
		    @InvoiceName = h.BillCoding
    from	dbo.RPOtherReceiveHeader h
    where	h.OtherReceiveNo = @OtherReceiveNo
end
if	@CustomerNCode4ReceiveHeader <> @CustomerNCode4InvoiceHeader
begin
	raiserror( 80001, 11, 1, 60004,'所选的订单的客户不一致' )
	return
end

set	@InvoiceName = rtrim(@InvoiceName)

declare	@UnOriginalReceivedAmount t_Amount
set	@UnOriginalReceivedAmount = isnull(@OriginalInvoiceAmount,0) - isnull( @OriginalGenReceivedAmount,0)

declare	@errorStrs	nvarchar(100)

if @OriginalRealReceiveAmount > 0
begin
	if isnull(@OriginalRealReceiveAmount,0) > isnull( @UnOriginalReceivedAmount,0) or isnull( @UnOriginalReceivedAmount,0) < 0
	begin
		set	@errorStrs = '订单['+@InvoiceName+']的收款金额超出订单的未收款金额'
		raiserror( 80001, 11, 1, 60004, @errorStrs )
		return
	end
end
else  if @OriginalRealReceiveAmount< 0
begin
	if ABS(@OriginalRealReceiveAmount) > isnull( @OriginalGenReceivedAmount,0) and @ReceiveDetailType <>2-------------------------------
	begin
		set	@errorStrs = '订单['+@InvoiceName+']的退款金额超出订单的已收款金额'
		raiserror( 80001, 11, 1, 60004, @errorStrs )
		return
	end
end

insert	dbo.RPReceiveDetail
(	ReceiveNo, ReceiveType, ReceiveDetailType,
	InvoiceNo,  OriginalRealReceiveAmount,
	OriginalDetailReceivedAmount,
	Description, ChangedBy, ChangeTime,
    OriginalDiscountAmount,OtherReceiveNo	)
values
(	@ReceiveNo, @ReceiveType, @ReceiveDetailType,
	@InvoiceNo, @OriginalRealReceiveAmount,
	@OriginalDetailReceivedAmount,
	@Description, @LoginName, getdate()	,
    @OriginalDiscountAmount,@OtherReceiveNo)
	
set	@ReceiveDetailID = scope_identity()

if	@ReceiveDetailType =1
begin
    if @OtherReceiveNo is not null
    begin
        update dbo.RPOtherReceiveHeader
        set OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) + isnull(@OriginalRealReceiveAmount,0) 
        where OtherReceiveNo = @OtherReceiveNo
    end
    else
    begin
	    update  dbo.SMInvoiceHeader
	    set GenReceivedAmount = isnull(GenReceivedAmount,0) + isnull(@OriginalRealReceiveAmount,0) ,
		    OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) + isnull(@OriginalRealReceiveAmount,0) 
	    where	InvoiceNo = @InvoiceNo
    end

	update	dbo.RPReceiveHeader
	set	OriginalShouldReceiveAmount = isnull(OriginalShouldReceiveAmount,0) + isnull(@OriginalRealReceiveAmount,0)
	where	ReceiveNo= @ReceiveNo
	
end
else  if @ReceiveDetailType =2
begin
    if @OtherReceiveNo is not null
    begin
        update dbo.RPOtherReceiveHeader
        set OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) + isnull(@OriginalRealReceiveAmount,0) --(-1)*isnull(@OriginalRealReceiveAmount,0)
        where OtherReceiveNo = @OtherReceiveNo
    end
    else
    begin
	    update  dbo.SMInvoiceHeader
	    set GenReceivedAmount = isnull(GenReceivedAmount,0) + isnull(@OriginalRealReceiveAmount,0) ,
		    OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) + isnull(@OriginalRealReceiveAmount,0) 
	    where	InvoiceNo = @InvoiceNo
    end

	update	dbo.RPReceiveHeader
	set	OriginalRefundAmount = isnull(OriginalRefundAmount,0) + (-1)*isnull(@OriginalRealReceiveAmount,0)
	where	ReceiveNo= @ReceiveNo
end

";



//Customized Code For Function Insert Start 963ed178-7846-450c-8663-ee9bb8e629a1
//Customized Code For Function Insert End 963ed178-7846-450c-8663-ee9bb8e629a1


				Parameters.Add( new TSDbParameter( "SessionID", SessionID) );
				// The ChangedBy value written by the batch comes from args.LoginName; the
				// LoginName argument is not bound here.
				Parameters.Add( new TSDbParameter( "LoginName", new t_nUser((string)args.LoginName) ));
				// The batch sets @ReceiveDetailID from scope_identity() right after its insert,
				// and the value is read back into the out argument once execution ends.
				Parameters.Add( new TSDbParameter( "ReceiveDetailID", ReceiveDetailID , true) );
				Parameters.Add( new TSDbParameter( "ReceiveNo", ReceiveNo) );
				// A non-null InvoiceNo makes the customer and limit checks read SMInvoiceHeader
				// even when OtherReceiveNo is also set. The total updates test OtherReceiveNo
				// first, so passing both checks against the invoice but posts to
				// RPOtherReceiveHeader.
				Parameters.Add( new TSDbParameter( "InvoiceNo", InvoiceNo) );
				// For a negative amount the refund limit is enforced only when this type is not 2.
				// A type other than 1 or 2 inserts the line without moving any header total.
				Parameters.Add( new TSDbParameter( "ReceiveDetailType", ReceiveDetailType) );
				// Under type 2 the signed amount is added to the source header's received totals
				// and its negation to OriginalRefundAmount. For example, -40 lowers
				// GenReceivedAmount by 40 and raises OriginalRefundAmount by 40.
				Parameters.Add( new TSDbParameter( "OriginalRealReceiveAmount", OriginalRealReceiveAmount) );
				Parameters.Add( new TSDbParameter( "OriginalDetailReceivedAmount", OriginalDetailReceivedAmount) );
				Parameters.Add( new TSDbParameter( "Description", Description) );
				Parameters.Add( new TSDbParameter( "OriginalDiscountAmount", OriginalDiscountAmount) );
				Parameters.Add( new TSDbParameter( "OtherReceiveNo", OtherReceiveNo) );
//Customized Code For Insert Before Execute Start 7b7b335e-04bd-4650-879a-f110abde7ec1
//Customized Code For Insert Before Execute End 7b7b335e-04bd-4650-879a-f110abde7ec1
				DBHelper.ExecuteNonQuery( args, CommandType.Text, SQLString, Parameters, true );
				// The identity comes back through the parameter object because the SQL batch
				// returns no result set.
				ReceiveDetailID.SetValueWithObject( ((TSDbParameter) Parameters[ "ReceiveDetailID" ]).Value );
//Customized Code in Function Insert Start 1d7cba8a-5fb7-49e2-b3f1-9fbabeb17cc0
//Customized Code in Function Insert End 1d7cba8a-5fb7-49e2-b3f1-9fbabeb17cc0

		}

		/// <summary>
		/// Update rewrites one stored line and moves the header totals by the difference between
		/// the stored amount and the new amount. It does not post the full new amount again. Like
		/// Insert, it flips the new amount's sign when the receipt header's ReceiveType is 9, and
		/// it runs the customer check before any write.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public	void	Update( DALExecuteArgs args ,
															t_BigID SessionID	,
															t_nUser LoginName	,
															t_BigID ReceiveDetailID,
															t_BigID ReceiveNo	,
															t_BigID InvoiceNo	,
															t_Status ReceiveDetailType	,
															t_Amount OriginalRealReceiveAmount	,
															t_Amount OriginalDetailReceivedAmount	,
															t_nDesc Description	,
															t_Amount OriginalDiscountAmount	,
															t_BigID OtherReceiveNo	)
		{
				// 数据验证不用处理， 由BLL统一验证
                // 注意 DALExecuteArgs是负责处理下列事情的上下文对象：
                //  1.当处理事务时负责传递当前事务
                //  2.当不处理事务时负责返回的错误信息到WCF端统一处理
                // 除非有特殊的数据操作（不使用DBHelper时）要对事务和错误信息进行额外处理，
                //  应当将args参数传递的DBHelper的方法中
				TSDbParameterCollection Parameters = null;

				Parameters = new	TSDbParameterCollection();

				// Update reads the stored amount and ReceiveNo from RPReceiveDetail by
				// ReceiveDetailID, so the ReceiveNo argument is overwritten in SQL and the stored
				// line's receipt header decides the customer and ReceiveType. The customer and
				// limit checks read SMInvoiceHeader when InvoiceNo is set, else
				// RPOtherReceiveHeader. Type 1 adds
				// the new amount and removes the old one; any other type adds back the old
				// absolute value and subtracts the new one. Example: old -30, new -50 moves
				// GenReceivedAmount by +30-50 = -20 and OriginalRefundAmount by -30+50 = +20.
				string	SQLString = 
@"
declare	@CustomerNCode4ReceiveHeader	t_BigID
declare	@CustomerNCode4InvoiceHeader	t_BigID
declare	@ReceiveType			t_Status
declare	@OriginalInvoiceAmount			t_Amount
declare	@OriginalGenReceivedAmount t_Amount
declare	@InvoiceName			t_Desc

set	@OriginalRealReceiveAmount = isnull( @OriginalRealReceiveAmount, 0 )
set	@OriginalDetailReceivedAmount =  isnull(@OriginalDetailReceivedAmount,0)
set	@Description= isnull(@Description,'')

declare	@OldOriginalRealReceiveAmount	t_Amount
declare	@OldInvoiceNo	t_BigID
declare	@OldOtherReceiveNo	t_BigID
select @OldOriginalRealReceiveAmount = OriginalRealReceiveAmount,
		@OldInvoiceNo = InvoiceNo,
		@OldOtherReceiveNo = OtherReceiveNo,
		@ReceiveNo = ReceiveNo
from dbo.RPReceiveDetail 
where	ReceiveDetailID =@ReceiveDetailID

select	@CustomerNCode4ReceiveHeader = CustomerNCodeID,
	@ReceiveType = ReceiveType
from	dbo.RPReceiveHeader
where	ReceiveNo = @ReceiveNo

if(@ReceiveType=9)
begin
    set @OriginalRealReceiveAmount=-@OriginalRealReceiveAmount
end

if @InvoiceNo is not null
begin
select	@CustomerNCode4InvoiceHeader = h.CustomerNCodeID,
		@OriginalInvoiceAmount = h.OriginalInvoiceAmount,
		@OriginalGenReceivedAmount = h.OriginalGenReceivedAmount,
		@InvoiceName = h.BillCoding
from	dbo.SMInvoiceHeader h
where	InvoiceNo = @InvoiceNo
end
else
begin
select	@CustomerNCode4InvoiceHeader = h.CustomerNCodeID,
		@OriginalInvoiceAmount = h.OriginalInvoiceAmount,
		@OriginalGenReceivedAmount = h.OriginalGenReceivedAmount,
		@InvoiceName = h.BillCoding
from	dbo.RPOtherReceiveHeader h
where	h.OtherReceiveNo = @OtherReceiveNo
end

if	@CustomerNCode4ReceiveHeader <> @CustomerNCode4InvoiceHeader
begin
	raiserror( 80001, 11, 1, 60004,'所选的订单的客户不一致' )
	return
end

set	@InvoiceName = rtrim(@InvoiceName)

set	@OldOriginalRealReceiveAmount = isnull(@OldOriginalRealReceiveAmount,0)

declare	@UnOriginalReceivedAmount t_Amount
set	@UnOriginalReceivedAmount = isnull(@OriginalInvoiceAmount,0) - isnull( @OriginalGenReceivedAmount,0)

declare	@errorStrs	t_nDesc

if	@OriginalRealReceiveAmount* @OldOriginalRealReceiveAmount <0
begin
	set	@errorStrs = '订单['+@InvoiceName+']的实收金额必须与原来的收款输入的实收金额正负要一致'
		raiserror( 80001, 11, 1, 60004,@errorStrs )
	return
end

if @OriginalRealReceiveAmount > 0
begin
	if isnull(@OriginalRealReceiveAmount,0) > isnull( @UnOriginalReceivedAmount,0)+@OldOriginalRealReceiveAmount
	begin
		set	@errorStrs = '订单['+@InvoiceName+']的收款金额超出订单的未收款金额'
		raiserror( 80001, 11, 1, 60004,@errorStrs )
		return
	end
end
else   if @OriginalRealReceiveAmount< 0
begin
	if ABS(@OriginalRealReceiveAmount) > isnull( @OriginalGenReceivedAmount,0) + ABS(@OldOriginalRealReceiveAmount)
	begin
		set	@errorStrs = '订单['+@InvoiceName+']的退款金额超出订单的已收款金额'
		raiserror( 80001, 11, 1, 60004,@errorStrs )
		return
	end
end

update dbo.RPReceiveDetail
set	InvoiceNo = @InvoiceNo,
	OriginalRealReceiveAmount = @OriginalRealReceiveAmount,
	Description = @Description,
	ChangedBy = @LoginName,
	ChangeTime = getdate(),
	OriginalDetailReceivedAmount = @OriginalDetailReceivedAmount,
	OriginalDiscountAmount = @OriginalDiscountAmount,
    OtherReceiveNo = @OtherReceiveNo
where	ReceiveDetailID =@ReceiveDetailID

if	(@OldOtherReceiveNo is null and @OtherReceiveNo is not null)
	or (@OldOtherReceiveNo is not null and @OtherReceiveNo is null)
	or @OldOtherReceiveNo <> @OtherReceiveNo
	or (@OldOtherReceiveNo is null and @OtherReceiveNo is null and @OldInvoiceNo <> @InvoiceNo)
begin
    if @OldOtherReceiveNo is not null
    begin
        update dbo.RPOtherReceiveHeader
        set OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) - @OldOriginalRealReceiveAmount
        where OtherReceiveNo = @OldOtherReceiveNo
    end
    else
    begin
	    update  dbo.SMInvoiceHeader
	    set GenReceivedAmount = isnull(GenReceivedAmount,0) - @OldOriginalRealReceiveAmount,
		    OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) - @OldOriginalRealReceiveAmount
	    where	InvoiceNo = @OldInvoiceNo
    end

    if @OtherReceiveNo is not null
    begin
        update dbo.RPOtherReceiveHeader
        set OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) + @OldOriginalRealReceiveAmount
        where OtherReceiveNo = @OtherReceiveNo
    end
    else
    begin
	    update  dbo.SMInvoiceHeader
	    set GenReceivedAmount = isnull(GenReceivedAmount,0) + @OldOriginalRealReceiveAmount,
		    OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) + @OldOriginalRealReceiveAmount
	    where	InvoiceNo = @InvoiceNo
    end
end

if	@ReceiveDetailType =1
begin
    if @OtherReceiveNo is not null
    begin
        update dbo.RPOtherReceiveHeader
        set OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0)  - isnull(@OldOriginalRealReceiveAmount,0) + isnull(@OriginalRealReceiveAmount,0)
        where OtherReceiveNo = @OtherReceiveNo
    end
    else
    begin
	    update  dbo.SMInvoiceHeader
	    set GenReceivedAmount = isnull(GenReceivedAmount,0) - isnull(@OldOriginalRealReceiveAmount,0) + isnull(@OriginalRealReceiveAmount,0),
		    OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) - isnull(@OldOriginalRealReceiveAmount,0) + isnull(@OriginalRealReceiveAmount,0)
	    where	InvoiceNo = @InvoiceNo
    end

	update	dbo.RPReceiveHeader
	set	OriginalShouldReceiveAmount = isnull(OriginalShouldReceiveAmount,0) - isnull(@OldOriginalRealReceiveAmount,0) + isnull(@OriginalRealReceiveAmount,0)
	where	ReceiveNo= @ReceiveNo
end
else 
begin
    if @OtherReceiveNo is not null
    begin
        update dbo.RPOtherReceiveHeader
        set OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) + ABS(isnull(@OldOriginalRealReceiveAmount,0))  - ABS(isnull(@OriginalRealReceiveAmount,0))
        where OtherReceiveNo = @OtherReceiveNo
    end
    else
    begin
	    update  dbo.SMInvoiceHeader
	    set GenReceivedAmount = isnull(GenReceivedAmount,0) + ABS(isnull(@OldOriginalRealReceiveAmount,0))  - ABS(isnull(@OriginalRealReceiveAmount,0)),
		    OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) + ABS(isnull(@OldOriginalRealReceiveAmount,0))  - ABS(isnull(@OriginalRealReceiveAmount,0))
	    where	InvoiceNo = @InvoiceNo
    end

	update	dbo.RPReceiveHeader
	set	OriginalRefundAmount = isnull(OriginalRefundAmount,0) - ABS(isnull(@OldOriginalRealReceiveAmount,0))  + ABS(isnull(@OriginalRealReceiveAmount,0))
	where	ReceiveNo= @ReceiveNo
end
";



//Customized Code For Function Update Start 1e385181-c286-41f9-b0b5-11d5048526b6
//Customized Code For Function Update End 1e385181-c286-41f9-b0b5-11d5048526b6


				Parameters.Add( new TSDbParameter( "SessionID", SessionID) );
				// ChangedBy is taken from args.LoginName, as in Insert, not from the LoginName
				// argument.
				Parameters.Add( new TSDbParameter( "LoginName", new t_nUser((string)args.LoginName) ));
				// The stored line supplies the old amount, the old InvoiceNo, the old
				// OtherReceiveNo and ReceiveNo. If no row has this ID, nothing is assigned: the
				// old amount becomes 0 and the ReceiveNo argument stays in use.
				Parameters.Add( new TSDbParameter( "ReceiveDetailID", ReceiveDetailID) );
				Parameters.Add( new TSDbParameter( "ReceiveNo", ReceiveNo) );
				// When the source header changes, the old amount is first taken off the old header
				// and added to the new one. The type block then adds new minus old. Example, type
				// 1: old 200 on invoice A, new 250 on invoice B. A goes down 200, B goes up 200
				// and then 50, a net of 250.
				Parameters.Add( new TSDbParameter( "InvoiceNo", InvoiceNo) );
				// The branch follows this argument, not the type stored on the line. Type 1 moves
				// OriginalShouldReceiveAmount, and every other value moves OriginalRefundAmount by
				// absolute values.
				Parameters.Add( new TSDbParameter( "ReceiveDetailType", ReceiveDetailType) );
				// The new and old amounts must share a sign: old 30 and new -20 give a product of
				// -600 and raise an error, while a zero on either side passes. The limits credit
				// back the old amount. With invoice 1000 and 700 received, of which the old line
				// holds 200, a positive new amount may reach 300+200 = 500. A negative one may
				// reach 700 plus the old absolute value.
				Parameters.Add( new TSDbParameter( "OriginalRealReceiveAmount", OriginalRealReceiveAmount) );
				Parameters.Add( new TSDbParameter( "OriginalDetailReceivedAmount", OriginalDetailReceivedAmount) );
				Parameters.Add( new TSDbParameter( "Description", Description) );
				Parameters.Add( new TSDbParameter( "OriginalDiscountAmount", OriginalDiscountAmount) );
				// The source-change test also compares OtherReceiveNo with its stored value, so
				// moving a line between the two kinds of header posts the old amount across them.
				Parameters.Add( new TSDbParameter( "OtherReceiveNo", OtherReceiveNo) );
//Customized Code For Update Before Execute Start 855f6a5f-4b89-4c4f-a381-cce60f990d87
//Customized Code For Update Before Execute End 855f6a5f-4b89-4c4f-a381-cce60f990d87
				DBHelper.ExecuteNonQuery( args, CommandType.Text, SQLString, Parameters, true );
//Customized Code in Function Update Start ffe5dbde-4eea-4d8a-969f-81ec96eb4529
//Customized Code in Function Update End ffe5dbde-4eea-4d8a-969f-81ec96eb4529

		}

		/// <summary>
		/// Delete reverses a stored line's postings and then removes the row. Every value it uses
		/// is read from RPReceiveDetail by ReceiveDetailID, and unlike Insert and Update it does
		/// not check customers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public	void	Delete( DALExecuteArgs args ,
															t_BigID SessionID	,
															t_nUser LoginName	,
															t_BigID ReceiveDetailID )
		{
				// 数据验证不用处理， 由BLL统一验证
                // 注意 DALExecuteArgs是负责处理下列事情的上下文对象：
                //  1.当处理事务时负责传递当前事务
                //  2.当不处理事务时负责返回的错误信息到WCF端统一处理
                // 除非有特殊的数据操作（不使用DBHelper时）要对事务和错误信息进行额外处理，
                //  应当将args参数传递的DBHelper的方法中
				TSDbParameterCollection Parameters = null;

				Parameters = new	TSDbParameterCollection();

				Parameters.Add( new TSDbParameter( "SessionID", SessionID) );
				Parameters.Add( new TSDbParameter( "LoginName", new t_nUser((string)args.LoginName) ));
				// Only the ID is needed, because the batch reads the amount, the type, InvoiceNo,
				// ReceiveNo and OtherReceiveNo from the stored row.
				Parameters.Add( new TSDbParameter( "ReceiveDetailID", ReceiveDetailID) );

				// string.Format gets no arguments and the text holds no braces, so the SQL passes
				// through unchanged. Here OtherReceiveNo is tested first to pick the source
				// header. For type 1, a positive amount larger than the header's received total
				// raises: deleting 150 when 100 is received would leave -50. A negative amount
				// raises if its absolute value plus the received total exceeds the invoice amount.
				// Any other type only lowers OriginalRefundAmount by the absolute amount. The
				// source header then loses the signed amount, so deleting -40 adds 40 back. The
				// detail row is deleted last.
				string	SQLString = string.Format(
@"
-- ***********************************
declare	@OriginalRealReceiveAmount	t_Amount
declare	@ReceiveDetailType			t_Status
declare	@InvoiceNo	t_BigID
declare	 @ReceiveNo	t_BigID
declare @OtherReceiveNo t_BigID

select @OriginalRealReceiveAmount =  OriginalRealReceiveAmount,
		@ReceiveDetailType =ReceiveDetailType,
		@InvoiceNo = InvoiceNo,
		@ReceiveNo = ReceiveNo,
        @OtherReceiveNo = OtherReceiveNo
from dbo.RPReceiveDetail 
where	ReceiveDetailID =@ReceiveDetailID

declare	@OriginalInvoiceAmount			t_Amount
declare	@OriginalGenReceivedAmount t_Amount
declare	@InvoiceName			t_nDesc

if @OtherReceiveNo is not null
begin
    select	@OriginalInvoiceAmount = h.OriginalInvoiceAmount,
		    @OriginalGenReceivedAmount = h.OriginalGenReceivedAmount,
		    @InvoiceName = h.BillCoding
    from	dbo.RPOtherReceiveHeader h
    where	OtherReceiveNo = @OtherReceiveNo
end
else
begin
    select	@OriginalInvoiceAmount = h.OriginalInvoiceAmount,
		    @OriginalGenReceivedAmount = h.OriginalGenReceivedAmount,
		    @InvoiceName = h.BillCoding
    from	dbo.SMInvoiceHeader h
    where	InvoiceNo = @InvoiceNo
end


declare	@errorStrs	nvarchar(100)

if	@ReceiveDetailType =1
begin
	if (ABS(@OriginalRealReceiveAmount) > isnull( @OriginalGenReceivedAmount,0) and @OriginalRealReceiveAmount>0) or (ABS(@OriginalRealReceiveAmount) + isnull( @OriginalGenReceivedAmount,0) >@OriginalInvoiceAmount and @OriginalRealReceiveAmount<0)
	begin
		set	@errorStrs = '订单存在退款单,删除后，订单['+@InvoiceName+']的已收款金额将小于零'
		raiserror( 80001, 11, 1, 60004,@errorStrs )
		return
	end

	update	dbo.RPReceiveHeader
	set	OriginalShouldReceiveAmount = isnull(OriginalShouldReceiveAmount,0) - isnull(@OriginalRealReceiveAmount,0)
	where	ReceiveNo= @ReceiveNo
end
else
begin
	update	dbo.RPReceiveHeader
	set	OriginalRefundAmount = isnull(OriginalRefundAmount,0) - ABS(isnull(@OriginalRealReceiveAmount,0))
	where	ReceiveNo= @ReceiveNo
end

if @OtherReceiveNo is not null
begin
    update dbo.RPOtherReceiveHeader
    set OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) - isnull(@OriginalRealReceiveAmount,0) 
    where OtherReceiveNo = @OtherReceiveNo
end
else
begin
    update  dbo.SMInvoiceHeader
    set GenReceivedAmount = isnull(GenReceivedAmount,0) - isnull(@OriginalRealReceiveAmount,0) ,
	    OriginalGenReceivedAmount = isnull(OriginalGenReceivedAmount,0) - isnull(@OriginalRealReceiveAmount,0) 
    where	InvoiceNo = @InvoiceNo
end

delete	dbo.RPReceiveDetail
where	ReceiveDetailID = @ReceiveDetailID 
", new object[0] );



//Customized Code For Function Delete Start cc7d5c77-9c90-43a8-99f7-2ce724317027
//Customized Code For Function Delete End cc7d5c77-9c90-43a8-99f7-2ce724317027


//Customized Code For Delete Before Execute Start 04fab167-3367-41a3-9b8b-24e25f12c7a1
//Customized Code For Delete Before Execute End 04fab167-3367-41a3-9b8b-24e25f12c7a1
				DBHelper.ExecuteNonQuery( args, CommandType.Text, SQLString, Parameters, true );
//Customized Code in Function Delete Start c25ab5d7-4443-4f16-b092-7cc07c109d5f
//Customized Code in Function Delete End c25ab5d7-4443-4f16-b092-7cc07c109d5f

		}

		/// <summary>
		/// Returns the stored RPReceiveDetail row for one ID as a DataTable, with every column
		/// selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public	System.Data.DataTable	GetDetailInfo( DALExecuteArgs args ,
															t_BigID ReceiveDetailID )
		{
				// 数据验证不用处理， 由BLL统一验证
                // 注意 DALExecuteArgs是负责处理下列事情的上下文对象：
                //  1.当处理事务时负责传递当前事务
                //  2.当不处理事务时负责返回的错误信息到WCF端统一处理
                // 除非有特殊的数据操作（不使用DBHelper时）要对事务和错误信息进行额外处理，
                //  应当将args参数传递的DBHelper的方法中
				TSDbParameterCollection Parameters = null;

				Parameters = new	TSDbParameterCollection();
				// Only this parameter is bound, so the query depends on nothing but the detail ID.
				Parameters.Add( new TSDbParameter( "ReceiveDetailID", ReceiveDetailID) );

				// The query text is run through DBHelper.ExecuteQueryUnCommitted with the caller's
				// args rather than ExecuteNonQuery, since it returns rows.
				string	SQLString = 
@"
select * from dbo.RPReceiveDetail where ReceiveDetailID = @ReceiveDetailID
";



//Customized Code For Function GetDetailInfo Start 260964ea-f735-43a5-9b68-638d24d46643
//Customized Code For Function GetDetailInfo End 260964ea-f735-43a5-9b68-638d24d46643

//Customized Code For GetDetailInfo Before Execute Start 9df2fd22-d296-4c3f-8a41-0582fb919292
//Customized Code For GetDetailInfo Before Execute End 9df2fd22-d296-4c3f-8a41-0582fb919292
				return	 DBHelper.ExecuteQueryUnCommitted( args, SQLString, Parameters ) ;

		}
}
}
