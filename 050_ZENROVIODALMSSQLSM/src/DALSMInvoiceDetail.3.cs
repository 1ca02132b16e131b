/*
 * Writes the outbound-stock columns of one dbo.SMInvoiceDetail row, keyed by InvoiceDetailID, by
 * running parameterized T-SQL batches through ExecuteNonQuery. The recording methods set the
 * stocked-out quantity and user, the per-category plan quantities, and the per-category fact
 * quantities, and the fact method also raises any plan that falls below its fact. The Un methods
 * reverse these, either by clearing the outbound columns or by subtracting given amounts from plan
 * or fact. All state lives in the table, the methods share nothing in memory, and none returns a
 * result. UnOutStock also resets matching IMSN rows.
 */
using System.Data;
using System.Runtime.CompilerServices;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSM
{
    public partial class DALSMInvoiceDetail : ZENROVIO.IDALSM.IDALSMInvoiceDetail
    {
        #region Extended Methods
        /// <summary>
        /// Records a stock-out for one invoice detail row: sets OutStockedQty to the given value
        /// and stamps OutStockBy and OutStockTime with the caller's login and the server clock.
        /// NoInlining keeps each of these methods as its own stack frame rather than folded into a
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OutStock(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID, t_Status InStockStatus, t_Qty InStockedQty, t_Status OutStockStatus, t_Qty OutStockedQty)
        {
            // Parameter names are given without the @ prefix, and the SQL text refers to them as
            // @SessionID, @LoginName and so on, so a name here must match its use in the batch
            // exactly.
            var parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SessionID", SessionID));
            // The login name comes from the execution arguments, not from a method parameter, so
            // the user recorded is whoever the args identify.
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("InStockStatus", InStockStatus));
            parameters.Add(new TSDbParameter("InStockedQty", InStockedQty));
            parameters.Add(new TSDbParameter("OutStockStatus", OutStockStatus));
            parameters.Add(new TSDbParameter("OutStockedQty", OutStockedQty));
            // The case tests read the row's stored InStockStatus column, not the @InStockStatus
            // parameter. A row whose status is 2 keeps its existing InStockBy and InStockTime, and
            // any other value has them overwritten with the current user and time. A NULL status
            // makes the comparison not true, so those columns are kept too.
            var commandText = @"
update	dbo.SMInvoiceDetail
set		InStockBy = case when InStockStatus<>2 then @LoginName else InStockBy end,
        InStockTime = case when InStockStatus<>2 then getdate() else InStockTime end,
		--OutStockStatus = @OutStockStatus, 
		OutStockedQty = @OutStockedQty, 
		OutStockBy = @LoginName,
		OutStockTime = getdate()
where	InvoiceDetailID = @InvoiceDetailID
";
            // Runs the batch without reading rows back; if no row has this InvoiceDetailID, the
            // update simply affects nothing.
            ExecuteNonQuery(args, CommandType.Text, commandText, parameters, false);
        }

        /// <summary>
        /// Stores the planned outbound quantity for each of the seven categories and the plan time
        /// on one row. Values replace what is stored rather than adding to it, so the caller passes
        /// full totals, not increments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OutStockPlan(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID, t_Qty OutStockPlanQty, t_Qty FramOutStockPlanQty, t_Qty FanOutStockPlanQty, t_Qty GlassOutStockPlanQty, t_Qty BoardOutStockPlanQty, t_Qty WaistOutStockPlanQty, t_Qty FittingOutStockPlanQty, t_Qty OtherOutStockPlanQty, t_DTSmall OutStockPlanTime)
        {
            var parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SessionID", SessionID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("FramOutStockPlanQty", FramOutStockPlanQty));
            parameters.Add(new TSDbParameter("FanOutStockPlanQty", FanOutStockPlanQty));
            parameters.Add(new TSDbParameter("GlassOutStockPlanQty", GlassOutStockPlanQty));
            parameters.Add(new TSDbParameter("BoardOutStockPlanQty", BoardOutStockPlanQty));
            parameters.Add(new TSDbParameter("WaistOutStockPlanQty", WaistOutStockPlanQty));
            parameters.Add(new TSDbParameter("FittingOutStockPlanQty", FittingOutStockPlanQty));
            parameters.Add(new TSDbParameter("OutStockPlanTime", OutStockPlanTime));
            parameters.Add(new TSDbParameter("OtherOutStockPlanQty", OtherOutStockPlanQty));
            // OutStockPlanTime is taken from the caller here, whereas OutStockFact stamps the plan
            // time with getdate() when it raises a plan.
            var commandText = @"
update	dbo.SMInvoiceDetail
set		FramOutStockPlanQty = @FramOutStockPlanQty, 
		FanOutStockPlanQty = @FanOutStockPlanQty, 
		GlassOutStockPlanQty = @GlassOutStockPlanQty, 
		BoardOutStockPlanQty = @BoardOutStockPlanQty, 
		WaistOutStockPlanQty = @WaistOutStockPlanQty, 
		FittingOutStockPlanQty = @FittingOutStockPlanQty,
        OtherOutStockPlanQty = @OtherOutStockPlanQty,
		OutStockPlanTime = @OutStockPlanTime 
where	InvoiceDetailID = @InvoiceDetailID
";
            ExecuteNonQuery(args, CommandType.Text, commandText, parameters, false);
        }

        /// <summary>
        /// Stores actual outbound quantities, both the overall OutStockFactQty and the seven
        /// categories, then makes sure no category plan is left below its fact.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OutStockFact(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID, t_Qty OutStockFactQty, t_Qty FramOutStockFactQty, t_Qty FanOutStockFactQty, t_Qty GlassOutStockFactQty, t_Qty BoardOutStockFactQty, t_Qty WaistOutStockFactQty, t_Qty FittingOutStockFactQty, t_Qty OtherOutStockFactQty, t_DTSmall OutStockPlanTime)
        {
            var parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SessionID", SessionID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("OutStockFactQty", OutStockFactQty));
            parameters.Add(new TSDbParameter("FramOutStockFactQty", FramOutStockFactQty));
            parameters.Add(new TSDbParameter("FanOutStockFactQty", FanOutStockFactQty));
            parameters.Add(new TSDbParameter("GlassOutStockFactQty", GlassOutStockFactQty));
            parameters.Add(new TSDbParameter("BoardOutStockFactQty", BoardOutStockFactQty));
            parameters.Add(new TSDbParameter("WaistOutStockFactQty", WaistOutStockFactQty));
            parameters.Add(new TSDbParameter("FittingOutStockFactQty", FittingOutStockFactQty));
            parameters.Add(new TSDbParameter("OutStockPlanTime", OutStockPlanTime));
            parameters.Add(new TSDbParameter("OtherOutStockFactQty", OtherOutStockFactQty));
            // The first update overwrites the fact columns. The exists check then looks for any
            // category whose plan is lower than the fact just written, and only if one is found
            // does the second update run, raising each short plan to equal its fact and leaving
            // the others unchanged. For example, a Glass plan of 5 with a fact of 7 and a Fan plan
            // of 4 with a fact of 3 give a Glass plan of 7 and a Fan plan of 4. A NULL plan fails
            // the < test, so it is neither counted nor raised. OutStockPlanTime moves to the
            // server time only when at least one plan was raised.
            var commandText = @"
update	dbo.SMInvoiceDetail
set		OutStockFactQty = @OutStockFactQty, 
		FramOutStockFactQty = @FramOutStockFactQty, 
		FanOutStockFactQty = @FanOutStockFactQty, 
		GlassOutStockFactQty = @GlassOutStockFactQty, 
		BoardOutStockFactQty = @BoardOutStockFactQty, 
		WaistOutStockFactQty = @WaistOutStockFactQty, 
		FittingOutStockFactQty = @FittingOutStockFactQty, 
        OtherOutStockFactQty = @OtherOutStockFactQty
where	InvoiceDetailID = @InvoiceDetailID

if exists(
    select 1
    from dbo.SMInvoiceDetail
    where InvoiceDetailID = @InvoiceDetailID and
        (   FramOutStockPlanQty<FramOutStockFactQty or
            FanOutStockPlanQty<FanOutStockFactQty or
            GlassOutStockPlanQty<GlassOutStockFactQty or
            BoardOutStockPlanQty<BoardOutStockFactQty or
            WaistOutStockPlanQty<WaistOutStockFactQty or
            FittingOutStockPlanQty<FittingOutStockFactQty or
            OtherOutStockPlanQty<OtherOutStockFactQty
        )
)
begin
    update  dbo.SMInvoiceDetail
    set FramOutStockPlanQty = (case when FramOutStockPlanQty<FramOutStockFactQty then FramOutStockFactQty else FramOutStockPlanQty end),
        FanOutStockPlanQty = (case when FanOutStockPlanQty<FanOutStockFactQty then FanOutStockFactQty else FanOutStockPlanQty end),
        GlassOutStockPlanQty = (case when GlassOutStockPlanQty<GlassOutStockFactQty then GlassOutStockFactQty else GlassOutStockPlanQty end),
        BoardOutStockPlanQty = (case when BoardOutStockPlanQty<BoardOutStockFactQty then BoardOutStockFactQty else BoardOutStockPlanQty end),
        WaistOutStockPlanQty = (case when WaistOutStockPlanQty<WaistOutStockFactQty then WaistOutStockFactQty else WaistOutStockPlanQty end),
        FittingOutStockPlanQty = (case when FittingOutStockPlanQty<FittingOutStockFactQty then FittingOutStockFactQty else FittingOutStockPlanQty end),
        OtherOutStockPlanQty = (case when OtherOutStockPlanQty<OtherOutStockFactQty then OtherOutStockFactQty else OtherOutStockPlanQty end),
        OutStockPlanTime = getdate()
    where InvoiceDetailID = @InvoiceDetailID
end
";
            // Both updates travel in the one command text, so the second statement sees the values
            // the first one wrote.
            ExecuteNonQuery(args, CommandType.Text, commandText, parameters, false);
        }

        /// <summary>
        /// Undoes the stock-out of one detail row entirely: the status and stocked quantity go back
        /// to 0, every plan and fact quantity and both times become NULL, and OutStockBy becomes an
        /// empty string rather than NULL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnOutStock(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            var parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SessionID", SessionID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // The IMSN step touches only rows of this detail whose SNOuStockStatus is above 0.
            // That status drops to 0 and SNStatus is capped at 3, so 5 becomes 3 while 2 stays 2.
            // Rows already at 0 are not rewritten.
            var commandText = @"
update	dbo.SMInvoiceDetail
set		OutStockStatus = 0, 
		OutStockedQty = 0, 
		OutStockPlanQty = null, 
		FramOutStockPlanQty = null, 
		FanOutStockPlanQty = null, 
		GlassOutStockPlanQty = null, 
		BoardOutStockPlanQty = null, 
		WaistOutStockPlanQty = null, 
		FittingOutStockPlanQty = null, 
        OtherOutStockPlanQty = null, 
		OutStockFactQty = null, 
		FramOutStockFactQty = null, 
		FanOutStockFactQty = null, 
		GlassOutStockFactQty = null, 
		BoardOutStockFactQty = null, 
		WaistOutStockFactQty = null, 
		FittingOutStockFactQty = null, 
        OtherOutStockFactQty = null, 
		OutStockBy = '',
		OutStockTime = null,
        OutStockPlanTime = null
where	InvoiceDetailID = @InvoiceDetailID

if exists(
    select 1 
    from IMSN
    where   InvoiceDetailID = @InvoiceDetailID and
            SNOuStockStatus>0
)
begin
    update IMSN
    set SNOuStockStatus = 0,
        SNStatus = (case when SNStatus>=4 then 3 else SNStatus end)
    where   InvoiceDetailID = @InvoiceDetailID and
            SNOuStockStatus>0
end
";
            ExecuteNonQuery(args, CommandType.Text, commandText, parameters, false);
        }

        /// <summary>
        /// Takes back part of a plan instead of clearing it, reducing each category plan by the
        /// matching amount. Unlike the methods above, it binds no session or login.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnOutStockPlan(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID CurrentFramOutStockQty, t_ID CurrentFanOutStockQty, t_ID CurrentGlassOutStockQty, t_ID CurrentBoardOutStockQty, t_ID CurrentWaistOutStockQty, t_ID CurrentFittingOutStockQty, t_ID CurrentOtherOutStockQty)
        {
            var parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("CurrentFramOutStockQty", CurrentFramOutStockQty));
            parameters.Add(new TSDbParameter("CurrentFanOutStockQty", CurrentFanOutStockQty));
            parameters.Add(new TSDbParameter("CurrentGlassOutStockQty", CurrentGlassOutStockQty));
            parameters.Add(new TSDbParameter("CurrentBoardOutStockQty", CurrentBoardOutStockQty));
            parameters.Add(new TSDbParameter("CurrentWaistOutStockQty", CurrentWaistOutStockQty));
            parameters.Add(new TSDbParameter("CurrentFittingOutStockQty", CurrentFittingOutStockQty));
            parameters.Add(new TSDbParameter("CurrentOtherOutStockQty", CurrentOtherOutStockQty));
            // isnull turns a missing plan into 0 before subtracting, so a NULL Fram plan with 3
            // passed in ends as -3. Results are not clamped, so a plan of 2 less 3 is stored as
            // -1.
            var commandText = @"
declare @TotalUnOutStockQty     t_Qty
set @TotalUnOutStockQty = @CurrentFramOutStockQty+@CurrentFanOutStockQty+@CurrentGlassOutStockQty+@CurrentBoardOutStockQty+@CurrentWaistOutStockQty+@CurrentFittingOutStockQty+@CurrentOtherOutStockQty

update	dbo.SMInvoiceDetail
set		FramOutStockPlanQty = isnull(FramOutStockPlanQty,0)-@CurrentFramOutStockQty, 
		FanOutStockPlanQty = isnull(FanOutStockPlanQty,0)-@CurrentFanOutStockQty, 
		GlassOutStockPlanQty = isnull(GlassOutStockPlanQty,0)-@CurrentGlassOutStockQty, 
		BoardOutStockPlanQty = isnull(BoardOutStockPlanQty,0)-@CurrentBoardOutStockQty, 
		WaistOutStockPlanQty = isnull(WaistOutStockPlanQty,0)-@CurrentWaistOutStockQty, 
		FittingOutStockPlanQty = isnull(FittingOutStockPlanQty,0)-@CurrentFittingOutStockQty, 
        OtherOutStockPlanQty = isnull(OtherOutStockPlanQty,0)-@CurrentOtherOutStockQty
where	InvoiceDetailID = @InvoiceDetailID
";
            // The amounts are subtracted from whatever is stored at execution time, so running the
            // same call twice subtracts twice.
            ExecuteNonQuery(args, CommandType.Text, commandText, parameters, false);
        }

        /// <summary>
        /// Reduces recorded facts by the given per-category amounts, mirroring UnOutStockPlan but
        /// on the fact columns, and also lowers the overall OutStockFactQty by their sum. Plan
        /// columns are left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnOutStockFact(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID CurrentFramOutStockQty, t_ID CurrentFanOutStockQty, t_ID CurrentGlassOutStockQty, t_ID CurrentBoardOutStockQty, t_ID CurrentWaistOutStockQty, t_ID CurrentFittingOutStockQty, t_ID CurrentOtherOutStockQty)
        {
            var parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("CurrentFramOutStockQty", CurrentFramOutStockQty));
            parameters.Add(new TSDbParameter("CurrentFanOutStockQty", CurrentFanOutStockQty));
            parameters.Add(new TSDbParameter("CurrentGlassOutStockQty", CurrentGlassOutStockQty));
            parameters.Add(new TSDbParameter("CurrentBoardOutStockQty", CurrentBoardOutStockQty));
            parameters.Add(new TSDbParameter("CurrentWaistOutStockQty", CurrentWaistOutStockQty));
            parameters.Add(new TSDbParameter("CurrentFittingOutStockQty", CurrentFittingOutStockQty));
            parameters.Add(new TSDbParameter("CurrentOtherOutStockQty", CurrentOtherOutStockQty));
            // The total is the sum of the seven amounts. With Fram 2, Glass 1 and the rest 0, it
            // is 3, so an OutStockFactQty of 10 becomes 7 and the Fram and Glass facts drop by 2
            // and 1. If any amount is NULL, the whole sum is NULL, so OutStockFactQty and that
            // category's fact become NULL while the other categories still subtract normally.
            var commandText = @"
declare @TotalUnOutStockQty     t_Qty
set @TotalUnOutStockQty =   @CurrentFramOutStockQty+@CurrentFanOutStockQty+@CurrentGlassOutStockQty+
                            @CurrentBoardOutStockQty+@CurrentWaistOutStockQty+@CurrentFittingOutStockQty+@CurrentOtherOutStockQty

update	dbo.SMInvoiceDetail
set		OutStockFactQty = isnull(OutStockFactQty,0)-@TotalUnOutStockQty, 
		FramOutStockFactQty = isnull(FramOutStockFactQty,0)-@CurrentFramOutStockQty, 
		FanOutStockFactQty = isnull(FanOutStockFactQty,0)-@CurrentFanOutStockQty, 
		GlassOutStockFactQty = isnull(GlassOutStockFactQty,0)-@CurrentGlassOutStockQty, 
		BoardOutStockFactQty = isnull(BoardOutStockFactQty,0)-@CurrentBoardOutStockQty, 
		WaistOutStockFactQty = isnull(WaistOutStockFactQty,0)-@CurrentWaistOutStockQty, 
		FittingOutStockFactQty = isnull(FittingOutStockFactQty,0)-@CurrentFittingOutStockQty, 
        OtherOutStockFactQty = isnull(OtherOutStockFactQty,0)-@CurrentOtherOutStockQty
where	InvoiceDetailID = @InvoiceDetailID


";
            // Neither reversal method touches OutStockStatus, OutStockedQty or the stock-out user
            // and times; only UnOutStock resets those.
            ExecuteNonQuery(args, CommandType.Text, commandText, parameters, false);
        }
        #endregion
    }
}
