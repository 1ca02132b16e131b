/*
 * Keeps the rows of dbo.RPReceiveDetailSourceDetail in step with running received totals on the
 * invoice detail or other-receive detail that each row points at. Each write method sends one
 * T-SQL batch through DBHelper.ExecuteNonQuery, binds the caller's values as named parameters, and
 * copies the flagged output parameters back into the ref arguments. Insert adds a row's amount to
 * its target, Update applies the difference between the new amount and the stored one, and Delete
 * reverses the stored row's effect before removing it. ReceiveDetailType 1 raises the target
 * totals, 2 lowers them, and any other type leaves them alone. DeleteAll and
 * GetRPReceiveDetailSourceDetail work on all rows of one receipt and never touch target totals.
 */
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>
    /// Has no fields: every call builds its own SQL text and parameter collection, so an instance
    /// keeps no state between calls.
    /// </summary>
    public class DALSMReceiveAmountDetailSourceDetail : IDALSMReceiveAmountDetailSourceDetail
    {
        /// <summary>
        /// The new row's ID is produced by scope_identity() inside the batch and handed back
        /// through the ReceiveDetailSourceDetailID ref argument. Its incoming value is sent only as
        /// the parameter's starting value. The LoginName argument itself is never bound: the
        /// LoginName parameter is built from args.LoginName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            ref t_BigID ReceiveDetailSourceDetailID,
            t_Status ReceiveDetailType,
            t_BigID InvoiceNo,
            t_BigID InvoiceDetailID,
            t_BigID ReceiveNO,
            t_Amount RealReceiveAmount,
            t_Amount OriginalRealReceiveAmount,
            t_BigID OtherReceiveNo,
            t_BigID OtherReceiveDetailID,
            ref t_ID Return)
        {
            // When the receipt header's ReceiveType is 9, both amounts are negated before anything
            // is written, so the row and the rollups carry the signed value. If no header matches,
            // @ReceiveType stays null, the test is not true and the amounts keep their sign.
            // Example: ReceiveType 9, ReceiveDetailType 2, amount 100 is stored as -100, and
            // GenReceivedAmount then gains (-1)*(-100) = 100. The RealReceiveAmount value is
            // written to both amount columns of the new row and added to both invoice totals. A
            // set InvoiceDetailID wins, so the other-receive detail is skipped even if
            // OtherReceiveDetailID is also given.
            string sql = @"
-- ***********************************
-- 校验单据可编辑性
declare	@ReceiveType	t_Status 

select	@ReceiveType=ReceiveType
from	dbo.RPReceiveHeader
where	ReceiveNo = @ReceiveNo

if(@ReceiveType=9)
begin
    set @OriginalRealReceiveAmount=-@OriginalRealReceiveAmount
    set @RealReceiveAmount = -@RealReceiveAmount
end

insert	dbo.RPReceiveDetailSourceDetail
(	ReceiveDetailType, InvoiceNo, InvoiceDetailID, ReceiveNO, RealReceiveAmount, OriginalRealReceiveAmount,OtherReceiveNo, OtherReceiveDetailID)
values(	@ReceiveDetailType, @InvoiceNo, @InvoiceDetailID, @ReceiveNO, @RealReceiveAmount, @RealReceiveAmount, @OtherReceiveNo, @OtherReceiveDetailID)

set	@ReceiveDetailSourceDetailID = scope_identity()

if	@ReceiveDetailType =1
begin
    if @InvoiceDetailID is not null
    begin
        update dbo.SMInvoiceDetail
        set GenReceivedAmount =  isnull(GenReceivedAmount,0) + isnull(@RealReceiveAmount,0) ,
            OriginalGenReceivedAmount= isnull(OriginalGenReceivedAmount,0) + isnull(@RealReceiveAmount,0)
        where InvoiceDetailID = @InvoiceDetailID
    end
    else if @OtherReceiveDetailID is not null
    begin
        update dbo.RPOtherReceiveDetail
        set OriginalGenReceivedAmount=isnull(OriginalGenReceivedAmount,0) + isnull(@RealReceiveAmount,0)
        where OtherReceiveDetailID = @OtherReceiveDetailID
    end
end
else  if @ReceiveDetailType =2
begin
    if @InvoiceDetailID is not null
    begin
        update dbo.SMInvoiceDetail
        set GenReceivedAmount =  isnull(GenReceivedAmount,0) + (-1) * isnull(@RealReceiveAmount,0) ,
            OriginalGenReceivedAmount= isnull(OriginalGenReceivedAmount,0) + (-1) * isnull(@RealReceiveAmount,0)
        where InvoiceDetailID = @InvoiceDetailID
    end
    else if @OtherReceiveDetailID is not null
    begin
        update dbo.RPOtherReceiveDetail
        set OriginalGenReceivedAmount=isnull(OriginalGenReceivedAmount,0) + (-1) * isnull(@RealReceiveAmount,0)
        where OtherReceiveDetailID = @OtherReceiveDetailID
    end
end
";

            // Values are matched to the @ names in the batch by name. SessionID and LoginName are
            // sent even though this batch never reads them.
            var ps = new TSDbParameterCollection();
            ps.Add(new TSDbParameter("SessionID", SessionID));
            ps.Add(new TSDbParameter("ReceiveDetailType", ReceiveDetailType));
            ps.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            ps.Add(new TSDbParameter("OtherReceiveDetailID", OtherReceiveDetailID));
            // Parameters built with true are read back after execution. This one picks up the
            // scope_identity() value assigned at the end of the insert.
            ps.Add(new TSDbParameter("ReceiveDetailSourceDetailID", ReceiveDetailSourceDetailID, true));
            ps.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            ps.Add(new TSDbParameter("OriginalRealReceiveAmount", OriginalRealReceiveAmount));
            ps.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            ps.Add(new TSDbParameter("ReceiveNO", ReceiveNO));
            ps.Add(new TSDbParameter("RealReceiveAmount", RealReceiveAmount));
            ps.Add(new TSDbParameter("OtherReceiveNo", OtherReceiveNo));
            ps.Add(new TSDbParameter("Return", Return, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, ps, true);
            // Copies the new ID into the caller's ref value. Return is read back the same way,
            // though the Insert batch never assigns @Return.
            ReceiveDetailSourceDetailID.SetValueWithObject((object) ((TSDbParameter) ps["ReceiveDetailSourceDetailID"]).Value);
            Return.SetValueWithObject((object)((TSDbParameter)ps["Return"]).Value);
        }

        /// <summary>
        /// The caller reads Return to tell outcomes apart. A value of -1 means the stored row
        /// belongs to a different receipt than ReceiveNO, or the row was not found, because the
        /// comparison with a null old key is not true and the check then passes. The record lock
        /// check (dbo.SBLocker_CheckNotZero, a procedure in no file) stands commented out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID LockerID,
            t_BigID ReceiveDetailSourceDetailID,
            t_Status ReceiveDetailType,
            t_BigID InvoiceNo,
            t_BigID InvoiceDetailID,
            t_BigID ReceiveNO,
            t_Amount RealReceiveAmount,
            t_Amount OriginalRealReceiveAmount,
            t_BigID OtherReceiveNo,
            t_BigID OtherReceiveDetailID,
            ref t_ID Return)
        {
            // ReceiveType is taken from the header joined to the stored row, and the new amounts
            // are then negated for type 9 just as in Insert. Totals move by the difference between
            // the new and the stored RealReceiveAmount. Example: stored 80 and new 100 with type 1
            // raises both invoice totals by 20; with type 2 it lowers them by 20. That difference
            // goes to the target named by the arguments, under the new ReceiveDetailType. The
            // stored InvoiceDetailID, OtherReceiveDetailID and ReceiveDetailType are not read.
            // Both amount columns of the row again receive @RealReceiveAmount.
            string sql = @"
-- ***********************************
-- 校验单据可编辑性
declare	@ReceiveNO_Ori	t_BigID
declare @RealReceiveAmount_Old t_Amount
declare @OriginalRealReceiveAmount_Old t_Amount
declare	@ReceiveType	t_Status

select	@ReceiveNO_Ori = d.ReceiveNo,@RealReceiveAmount_Old=d.RealReceiveAmount,
        @OriginalRealReceiveAmount_Old = d.OriginalRealReceiveAmount,@ReceiveType = h.ReceiveType
from	dbo.RPReceiveDetailSourceDetail d
	inner join dbo.RPReceiveHeader h on
			d.ReceiveNo = h.ReceiveNo
where	d.ReceiveDetailSourceDetailID = @ReceiveDetailSourceDetailID

if	@ReceiveNO_Ori <> @ReceiveNO
begin
    set @Return = -1
	return
end

if(@ReceiveType=9)
begin
    set @OriginalRealReceiveAmount=-@OriginalRealReceiveAmount
    set @RealReceiveAmount = -@RealReceiveAmount
end

-- ***********************************
-- 校验记录锁
--exec	@Return = dbo.SBLocker_CheckNotZero
--		@LockerID, @SessionID, @LoginName, 'RPReceiveDetailSourceDetail'

--if	@Return > 0
--	return
-- ***********************************

update	dbo.RPReceiveDetailSourceDetail
set	ReceiveDetailType = @ReceiveDetailType,
	InvoiceNo = @InvoiceNo,
	InvoiceDetailID = @InvoiceDetailID,
	ReceiveNO = @ReceiveNO,
	RealReceiveAmount = @RealReceiveAmount,
	OriginalRealReceiveAmount = @RealReceiveAmount,
    OtherReceiveNo = @OtherReceiveNo,
    OtherReceiveDetailID= @OtherReceiveDetailID
where	ReceiveDetailSourceDetailID = @ReceiveDetailSourceDetailID

if	@ReceiveDetailType =1
begin
    if @InvoiceDetailID is not null
    begin
        update dbo.SMInvoiceDetail
        set GenReceivedAmount =  isnull(GenReceivedAmount,0) + isnull(@RealReceiveAmount,0) -isnull(@RealReceiveAmount_Old,0),
            OriginalGenReceivedAmount= isnull(OriginalGenReceivedAmount,0) + isnull(@RealReceiveAmount,0) -isnull(@RealReceiveAmount_Old,0)
        where InvoiceDetailID = @InvoiceDetailID
    end
    else if @OtherReceiveDetailID is not null
    begin
        update dbo.RPOtherReceiveDetail
        set OriginalGenReceivedAmount=isnull(OriginalGenReceivedAmount,0) + isnull(@RealReceiveAmount,0) -isnull(@RealReceiveAmount_Old,0)
        where OtherReceiveDetailID = @OtherReceiveDetailID
    end
end
else  if @ReceiveDetailType =2
begin
    if @InvoiceDetailID is not null
    begin
        update dbo.SMInvoiceDetail
        set GenReceivedAmount =  isnull(GenReceivedAmount,0) + (-1) *(isnull(@RealReceiveAmount,0) -isnull(@RealReceiveAmount_Old,0)),
            OriginalGenReceivedAmount= isnull(OriginalGenReceivedAmount,0) + (-1) *(isnull(@RealReceiveAmount,0) -isnull(@RealReceiveAmount_Old,0))
        where InvoiceDetailID = @InvoiceDetailID
    end
    else if @OtherReceiveDetailID is not null
    begin
        update dbo.RPOtherReceiveDetail
        set OriginalGenReceivedAmount=isnull(OriginalGenReceivedAmount,0) + (-1) *(isnull(@RealReceiveAmount,0) -isnull(@RealReceiveAmount_Old,0))
        where OtherReceiveDetailID = @OtherReceiveDetailID
    end
end
";

            // LockerID is bound, but it appears only in lines of the batch that are commented out.
            var ps = new TSDbParameterCollection();
            ps.Add(new TSDbParameter("SessionID", SessionID));
            ps.Add(new TSDbParameter("LockerID", LockerID));
            ps.Add(new TSDbParameter("ReceiveDetailSourceDetailID", ReceiveDetailSourceDetailID));
            ps.Add(new TSDbParameter("ReceiveDetailType", ReceiveDetailType));
            ps.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            ps.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            ps.Add(new TSDbParameter("OriginalRealReceiveAmount", OriginalRealReceiveAmount));
            ps.Add(new TSDbParameter("OtherReceiveDetailID", OtherReceiveDetailID));
            ps.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            ps.Add(new TSDbParameter("ReceiveNO", ReceiveNO));
            ps.Add(new TSDbParameter("RealReceiveAmount", RealReceiveAmount));
            ps.Add(new TSDbParameter("OtherReceiveNo", OtherReceiveNo));
            ps.Add(new TSDbParameter("Return", Return, true));

            // The batch returns only Return. The detail ID is an input here and does not change.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, ps, true);
            Return.SetValueWithObject((object)((TSDbParameter)ps["Return"]).Value);
        }

        /// <summary>
        /// Undoes the stored row's contribution using values read back from that row, so the caller
        /// passes only the row ID, the receipt number and the locker. No ReceiveType negation is
        /// applied, because the stored amounts already carry their sign.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID LockerID,
            t_BigID ReceiveDetailSourceDetailID,
            t_BigID ReceiveNO,
            ref t_ID Return)
        {
            // The checks run in order: first the receipt match, which sets -1 on a mismatch, then
            // dbo.SBLocker_CheckNotZero, whose result lands in @Return. A positive result stops
            // the batch before any total or row changes. Example: a stored type 2 row of 50 gives
            // GenReceivedAmount - (-1)*50, so 50 is added back. The invoice's
            // OriginalGenReceivedAmount is reduced by the stored OriginalRealReceiveAmount, while
            // the other-receive detail uses RealReceiveAmount. If no row matches, the null receipt
            // comparison passes, the null type changes no totals, and the delete removes nothing.
            string sql = @"
-- ***********************************
-- 校验单据可编辑性

declare	@ReceiveNO_Ori	t_BigID
declare @RealReceiveAmount t_Amount
declare @InvoiceDetailID t_BigID
declare @OriginalRealReceiveAmount t_Amount
declare @OtherReceiveDetailID t_BigID
declare @ReceiveDetailType t_Status

select	@ReceiveNO_Ori = d.ReceiveNo,@ReceiveDetailType = d.ReceiveDetailType,
        @RealReceiveAmount=d.RealReceiveAmount,@OriginalRealReceiveAmount = d.OriginalRealReceiveAmount,
        @InvoiceDetailID= d.InvoiceDetailID, @OtherReceiveDetailID = d.OtherReceiveDetailID
from	dbo.RPReceiveDetailSourceDetail d
	inner join dbo.RPReceiveHeader h on
			d.ReceiveNo = h.ReceiveNo
where	d.ReceiveDetailSourceDetailID = @ReceiveDetailSourceDetailID

if	@ReceiveNO_Ori <> @ReceiveNO
begin
    set @Return = -1
	return
end

-- ***********************************

-- ***********************************
-- 校验记录锁
exec	@Return = dbo.SBLocker_CheckNotZero
		@LockerID, @SessionID, @LoginName, 'RPReceiveDetailSourceDetail'

if	@Return > 0
	return
-- ***********************************

if	@ReceiveDetailType =1
begin
    if @InvoiceDetailID is not null
    begin
        update dbo.SMInvoiceDetail
        set GenReceivedAmount =  isnull(GenReceivedAmount,0) - isnull(@RealReceiveAmount,0) ,
            OriginalGenReceivedAmount= isnull(OriginalGenReceivedAmount,0) - isnull(@OriginalRealReceiveAmount,0)
        where InvoiceDetailID = @InvoiceDetailID
    end
    else if @OtherReceiveDetailID is not null
    begin
        update dbo.RPOtherReceiveDetail
        set OriginalGenReceivedAmount=isnull(OriginalGenReceivedAmount,0) - isnull(@RealReceiveAmount,0)
        where OtherReceiveDetailID = @OtherReceiveDetailID
    end
end
else  if @ReceiveDetailType = 2
begin
    if @InvoiceDetailID is not null
    begin
        update dbo.SMInvoiceDetail
        set GenReceivedAmount =  isnull(GenReceivedAmount,0) - (-1) *isnull(@RealReceiveAmount,0) ,
            OriginalGenReceivedAmount= isnull(OriginalGenReceivedAmount,0) - (-1) *isnull(@OriginalRealReceiveAmount,0)
        where InvoiceDetailID = @InvoiceDetailID
    end
    else if @OtherReceiveDetailID is not null
    begin
        update dbo.RPOtherReceiveDetail
        set OriginalGenReceivedAmount=isnull(OriginalGenReceivedAmount,0) - (-1) *isnull(@RealReceiveAmount,0)
        where OtherReceiveDetailID = @OtherReceiveDetailID
    end
end

delete	dbo.RPReceiveDetailSourceDetail
where	ReceiveDetailSourceDetailID = @ReceiveDetailSourceDetailID
";

            // LoginName is again built from args.LoginName rather than from the LoginName
            // argument.
            TSDbParameterCollection ps;

            ps = new TSDbParameterCollection();
            ps.Add(new TSDbParameter("SessionID", SessionID));
            ps.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            ps.Add(new TSDbParameter("LockerID", LockerID));
            ps.Add(new TSDbParameter("ReceiveDetailSourceDetailID", ReceiveDetailSourceDetailID));
            ps.Add(new TSDbParameter("ReceiveNO", ReceiveNO));
            ps.Add(new TSDbParameter("Return", Return, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, ps, true);
            // After the call, Return holds -1 for a receipt mismatch, or the lock procedure's
            // result when the batch gets that far.
            Return.SetValueWithObject((object) ((TSDbParameter) ps["Return"]).Value);
        }

        /// <summary>
        /// Removes every source-detail row of the receipt in one statement. It runs no lock check
        /// and makes no change to invoice or other-receive totals, so those totals keep whatever
        /// the removed rows had added. A receipt with no rows deletes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteAll(DALExecuteArgs args, t_BigID ReceiveNO)
        {
            string sql;
            sql = @"
delete	dbo.RPReceiveDetailSourceDetail
where	ReceiveNO = @ReceiveNO";

            TSDbParameterCollection ps;

            ps = new TSDbParameterCollection();
            ps.Add(new TSDbParameter("ReceiveNO", ReceiveNO));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, ps, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetRPReceiveDetailSourceDetail(DALExecuteArgs args, t_BigID ReceiveNo)
        {
            string sql;
            sql = @"
select * 
from dbo.RPReceiveDetailSourceDetail
where	ReceiveNO = @ReceiveNO
";

            var ps = new TSDbParameterCollection();
            ps.Add(new TSDbParameter("ReceiveNO", ReceiveNo));

            return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, sql, ps);
        }
    }
}
