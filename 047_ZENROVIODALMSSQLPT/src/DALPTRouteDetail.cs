/*
 * Reads and writes the steps of a production route, plus the per-invoice-line production process
 * rows and the factory calendar days tied to them. Each method builds a TSDbParameterCollection of
 * named values, runs one fixed T-SQL batch through DBHelper with the caller's DALExecuteArgs, and
 * either returns a DataTable or changes rows. Insert and Update share one rule: setting
 * IsAutoInStock on a row first clears it on every row of the same route. The class keeps no
 * fields, so each call stands alone and any order of calls is up to the caller.
 */
using ZENROVIO.DALProfile;
using System.Data;
using ZENROVIO.IDALPT;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLPT
{
	public class DALPTRouteDetail : IDALPTRouteDetail
	{

		/// <summary>
		/// 核实工序是否存在
		/// </summary>
		/// <param name="WorkProcedureNCodeID">工序</param>
		/// <returns>符合条件的线路明细</returns>
		public DataTable VerifyWorkProcedureIfExists(DALExecuteArgs args, t_BigID WorkProcedureNCodeID,t_BigID RouteNCodeID)
		{
			TSDbParameterCollection paras;
			string sql;

			paras = new TSDbParameterCollection();

			paras.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
			
			paras.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));

			// The inner join keeps only detail rows whose procedure also exists in
			// PTWorkProcedure. An empty table therefore means the route has no step for that
			// procedure, or the procedure row is gone.
			sql = @"
select *
from dbo.PTRouteDetail p
    inner join dbo.PTWorkProcedure n on
        p.WorkProcedureNCodeID = n.WorkProcedureNCodeID 
where p.WorkProcedureNCodeID = @WorkProcedureNCodeID and 
        RouteNCodeID = @RouteNCodeID
";
			
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, paras);
		}


		/// <summary>
		/// Adds one step to a route and hands back the new key through the out parameter.
		/// </summary>
		public void Insert(
			DALExecuteArgs args,
			out t_BigID RouteDetailID,
			t_BigID WorkProcedureNCodeID,t_BigID RouteNCodeID,
			t_BigID WorkTeamNCodeID,t_Qty WorkDays,
			t_Qty WarningDate,
			t_Bool IsAutoInStock,t_ID WorkProcedureSeq,t_nDesc Description
			)
		{
			TSDbParameterCollection paras;
			string sql;
			
			// The out value must be assigned before use. The default only fills the parameter slot
			// until the database writes the real key back.
			RouteDetailID = default(t_BigID);
			
			paras = new TSDbParameterCollection();
			
			// The extra flag lets the value that scope_identity sets inside the batch be read back
			// from the collection after execution.
			paras.Add(new TSDbParameter("RouteDetailID", RouteDetailID, true));
			
			paras.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
			
			paras.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));
			
			paras.Add(new TSDbParameter("WorkTeamNCodeID", WorkTeamNCodeID));
			
			paras.Add(new TSDbParameter("WorkDays", WorkDays));
			
			paras.Add(new TSDbParameter("WarningDate", WarningDate));
			
			paras.Add(new TSDbParameter("IsAutoInStock", IsAutoInStock));
			
			paras.Add(new TSDbParameter("WorkProcedureSeq", WorkProcedureSeq));
			
			paras.Add(new TSDbParameter("Description", Description));
			
			// The clear runs before the insert, so the new row keeps its flag of 1 while every
			// older row on the route drops to 0. As long as writes go through Insert and Update, a
			// route keeps at most one row flagged for auto in-stock.
			sql = @"
if @IsAutoInStock = 1
begin
    update dbo.PTRouteDetail
    set IsAutoInStock = 0
    where RouteNCodeID = @RouteNCodeID
end

insert dbo.PTRouteDetail( WorkProcedureNCodeID, WorkProcedureSeq, Description, RouteNCodeID,WorkTeamNCodeID,WorkDays,IsAutoInStock,WarningDate)
values(@WorkProcedureNCodeID, @WorkProcedureSeq, @Description, @RouteNCodeID,@WorkTeamNCodeID, @WorkDays, @IsAutoInStock,@WarningDate)

set	@RouteDetailID = scope_identity()
";
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras);
			
			// scope_identity returns the identity made by this batch's insert, not one made by a
			// trigger or by another session.
			RouteDetailID.SetValueWithObject(((TSDbParameter)paras["RouteDetailID"]).Value);
		}
		
		/// <summary>
		/// 更新记录
		/// </summary>
		public void Update(
			DALExecuteArgs args,
			t_BigID RouteDetailID,
			t_BigID WorkProcedureNCodeID,
			
			t_BigID WorkTeamNCodeID,
			t_Qty WorkDays,
			t_Qty WarningDate,
			t_Bool IsAutoInStock,
			t_ID WorkProcedureSeq,
			t_nDesc Description
			)
		{
			TSDbParameterCollection paras;
			string sql;
			
			paras = new TSDbParameterCollection();
			
			paras.Add(new TSDbParameter("RouteDetailID", RouteDetailID));
			
			paras.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
			
			paras.Add(new TSDbParameter("WorkTeamNCodeID", WorkTeamNCodeID));
			
			paras.Add(new TSDbParameter("WorkDays", WorkDays));
			
			paras.Add(new TSDbParameter("WarningDate", WarningDate));
			
			paras.Add(new TSDbParameter("IsAutoInStock", IsAutoInStock));
			
			paras.Add(new TSDbParameter("WorkProcedureSeq", WorkProcedureSeq));
			
			paras.Add(new TSDbParameter("Description", Description));
			
    		// The route is not passed in, so it is first read from the existing row. If
    		// RouteDetailID matches nothing, @RouteNCodeID stays null, the clear touches no rows
    		// and the final update changes nothing. The clear comes before the final update, so
    		// the edited row ends with the flag it was given.
    		sql = @"
declare @RouteNCodeID   bigint
select @RouteNCodeID = RouteNCodeID
from dbo.PTRouteDetail
where RouteDetailID = @RouteDetailID

if @IsAutoInStock = 1
begin
    update dbo.PTRouteDetail
    set IsAutoInStock = 0
    where RouteNCodeID = @RouteNCodeID
end

update dbo.PTRouteDetail
set WorkProcedureNCodeID = @WorkProcedureNCodeID,
    Description = @Description,
    WorkTeamNCodeID = @WorkTeamNCodeID,
    WorkDays = @WorkDays,
    WarningDate=@WarningDate,
    WorkProcedureSeq = @WorkProcedureSeq,
    IsAutoInStock = @IsAutoInStock
where RouteDetailID = @RouteDetailID

";
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras);
		}
		
		/// <summary>
		/// 删除记录
		/// </summary>
		public void Delete(
			DALExecuteArgs args,
			t_BigID RouteDetailID
			)
		{
			TSDbParameterCollection paras;
			string sql;
			
			paras = new TSDbParameterCollection();
			
			paras.Add(new TSDbParameter("RouteDetailID", RouteDetailID));
			
			// Removes only the one route detail row; production process rows made from it are left
			// as they are.
			sql = @"
delete dbo.PTRouteDetail
where RouteDetailID = @RouteDetailID

";
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras);
		}
		
		/// <summary>
		/// 删除线路明细
		/// </summary>
		public void DeleteRouteDetail(
			DALExecuteArgs args,
			t_BigID RouteNCodeID
			)
		{
			TSDbParameterCollection paras;
			string sql;
			
			paras = new TSDbParameterCollection();
			
			paras.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));
			
			// Removes every step of the route in one statement; a route with no steps is simply a
			// no-op.
			sql = @"
delete dbo.PTRouteDetail
where RouteNCodeID = @RouteNCodeID

";
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras);
		}
		
		public DataTable GetRouteDetail(
			DALExecuteArgs args,
			t_BigID RouteNCodeID
			)
		{
			TSDbParameterCollection paras;
			string sql;
			
			paras = new TSDbParameterCollection();

			paras.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));
			
			// The query has no ORDER BY, so the row order is not guaranteed. Steps whose procedure
			// is missing from PTWorkProcedure are left out by the inner join.
			sql = @"
select *
from dbo.PTRouteDetail d
    inner join dbo.PTWorkProcedure w on
        w.WorkProcedureNCodeID = d.WorkProcedureNCodeID
where d.RouteNCodeID = @RouteNCodeID
";

			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, paras);
		}
		
		public DataTable GetRouteDetailByID(
			DALExecuteArgs args,
			t_BigID RouteDetailID
			)
		{
			TSDbParameterCollection paras;
			string sql;
			
			paras = new TSDbParameterCollection();
			
			paras.Add(new TSDbParameter("RouteDetailID", RouteDetailID));
			
			// Reads the detail table alone, with no join, so the row comes back even if its
			// procedure row is missing.
			sql = @"
select *
from dbo.PTRouteDetail d
where d.RouteDetailID = @RouteDetailID
";

			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, paras);
		}
		
		/// <summary>
		/// Adds a production process row for one procedure to each invoice line on the route that
		/// still lacks one.
		/// </summary>
		public void ProductionProcess_Insert(
			DALExecuteArgs args,
			t_BigID RouteNCodeID,
			t_BigID WorkProcedureNCodeID
			)
		{
			TSDbParameterCollection paras;
			string sql;
			
			paras = new TSDbParameterCollection();
			
			paras.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));
			
			paras.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
			
			// An invoice line takes part when its item has a BOM door header on this route and its
			// InStockStatus is below 2. Lines that already hold a process row for this procedure
			// are gathered into @DTInvoice first and then skipped, so a repeat call adds no
			// duplicates. Quantities are cast from InvoiceQty to int, so 5.7 becomes 5 in
			// ProductionQty, ProcedureProductionQty and WorkProcedureQty. WorkProcedureType is
			// copied from the procedure row, and is null if none is found.
			sql = @"
declare @WorkProcedureType      int

select @WorkProcedureType = WorkProcedureType
from dbo.PTWorkProcedure
where WorkProcedureNCodeID = @WorkProcedureNCodeID

declare @DTInvoice table
(
    InvoiceDetailID     bigint
)


insert @DTInvoice (InvoiceDetailID) 
select d.InvoiceDetailID
from dbo.SMInvoiceDetail d
    inner join dbo.MMBOMDoorHeader h on
        h.ItemNCodeID = d.ItemNCodeID
    inner join dbo.PTProductionProcess p on
        d.InvoiceDetailID = p.InvoiceDetailID and
        p.WorkProcedureNCodeID = @WorkProcedureNCodeID
where   InStockStatus < 2 and
        h.RouteNCodeID = @RouteNCodeID


insert PTProductionProcess( InvoiceDetailID, WorkProcedureNCodeID, DepartmentNCodeID, PlanBeginDate, PlanEndDate, CurrentDate, ProcedureFinishQty, ProcedureFinish, Description, DescriptionType, ProductionQty, ProductionProcessSN, WorkProcedureCheckType, DetailIndex, PrintCount, PrintTime, ProcedureProductionQty, WorkProcedureQty, ActualBeginDate, ActualEndDate, ActualCompleteQty, ProcedureCancelQty, CancelQty,WorkProcedureType, WorkTeamNCodeID)

select d.InvoiceDetailID,@WorkProcedureNCodeID,null,null,null,null,0,0,'',
0,cast(d.InvoiceQty as int),'',0,0,0,null,cast(d.InvoiceQty as int),cast(d.InvoiceQty as int),null,null,0,0,0,@WorkProcedureType,null
from dbo.SMInvoiceDetail d
    inner join dbo.MMBOMDoorHeader h on
        h.ItemNCodeID = d.ItemNCodeID
where   InStockStatus < 2 and
        h.RouteNCodeID = @RouteNCodeID and
        d.InvoiceDetailID not in (select InvoiceDetailID from @DTInvoice)
        
";
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras);
		}
		
		public void ProductionProcess_Delete(
			DALExecuteArgs args,
			t_BigID RouteNCodeID,
			t_BigID WorkProcedureNCodeID
			)
		{
			TSDbParameterCollection paras;
			string sql;
			
			paras = new TSDbParameterCollection();
			
			paras.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));
			
			paras.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
			
			// Uses the same line filter as ProductionProcess_Insert: the item's header is on the
			// route and InStockStatus is below 2. Process rows on lines at status 2 or above stay
			// in place.
			sql = @"
--declare @WorkProcedureType      int

--select @WorkProcedureType = WorkProcedureType
--from dbo.PTWorkProcedure
--where WorkProcedureNCodeID = @WorkProcedureNCodeID

--declare @DTInvoice table
--(
--    InvoiceDetailID     bigint
--)

delete p
from dbo.PTProductionProcess p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID and
        p.WorkProcedureNCodeID = @WorkProcedureNCodeID
    inner join dbo.MMBOMDoorHeader h on
        h.ItemNCodeID = d.ItemNCodeID
where   InStockStatus < 2 and
        h.RouteNCodeID = @RouteNCodeID
        
";
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras);
		}
		
		/// <summary>
		/// 修改工序拆分数量公式
		/// </summary>
		public void UpdateSNQtyFormula(DALExecuteArgs args,
            t_BigID RouteDetailID,
            t_Formula SNQtyFormula,
            t_Bool IsSplitSNCode
            )
		{
            TSDbParameterCollection paras;
            string sql;

            paras = new TSDbParameterCollection();

            paras.Add(new TSDbParameter("RouteDetailID", RouteDetailID));

            paras.Add(new TSDbParameter("SNQtyFormula", SNQtyFormula));

            paras.Add(new TSDbParameter("IsSplitSNCode", IsSplitSNCode));

            // Changes only the split formula and its flag; the other route detail columns stay as
            // they are.
            sql = @"
            update dbo.PTRouteDetail
            set SNQtyFormula=@SNQtyFormula,
                IsSplitSNCode=@IsSplitSNCode
            where RouteDetailID=@RouteDetailID
            ";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras);
		}
		
		/// <summary>
		/// Returns one row of the constant 1 for each calendar row on that date. An empty table
		/// means the date has not been generated yet.
		/// </summary>
		public DataTable SelectCommonDate(
			DALExecuteArgs args,
			t_DTSmall StartDate
			)
		{
			TSDbParameterCollection paras;
			string sql;
			
			paras = new TSDbParameterCollection();
			
			paras.Add(new TSDbParameter("StartDate", StartDate));
			
			sql = @"
select 1 
from 
    dbo.PTFactoryCalendar
where 
    CommonDate = @StartDate
";

			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, paras);
		}
		
		/// <summary>
		/// Fills PTFactoryCalendar with one row for every day of the given year.
		/// </summary>
		public void PTFactoryCalendar_Insert(
			DALExecuteArgs args,
			t_ID Year,
			t_Bool SaturdayIsHoliday,
			t_Bool SundayIsHoliday
			)
		{
			TSDbParameterCollection paras;
			string sql;
			
			paras = new TSDbParameterCollection();
			
			paras.Add(new TSDbParameter("Year", Year));
			
			paras.Add(new TSDbParameter("SaturdayIsHoliday", SaturdayIsHoliday));
			
			paras.Add(new TSDbParameter("SundayIsHoliday", SundayIsHoliday));
			
			// The loop starts at January 1 and moves forward one day each pass, because adding 1
			// to a datetime-based value adds one day. It stops once DATENAME reports a different
			// year, so 2024 gives 366 rows and 2023 gives 365. A day gets DateType 1, or 0 when it
			// is a Saturday or Sunday whose holiday flag is set; a null flag counts as 0. The
			// names compared are the Chinese weekday names, so they match only when the session
			// language makes DATENAME return those names.
			sql = @"
declare @CommonDate		t_DTSmall
declare	@DateType		t_Status

begin
	if isnull(@CommonDate ,0)=0
	begin
		declare @StartDate	t_DTSmall
		declare @Days		t_ID
		declare @WeekDay	t_nDesc
		
		set @SaturdayIsHoliday = isnull(@SaturdayIsHoliday,0)
		set @SundayIsHoliday = isnull(@SundayIsHoliday,0)
		set @StartDate = str(@Year)+'-01-01 00:00:0'
		
		while 1 = 1 
		begin	
			if cast(DATENAME(yyyy,@StartDate) as int) <> @Year
				break
		
			set @WeekDay = DATENAME(weekday,@StartDate)
		
			set @DateType = 1
		
			if @WeekDay = '星期六'
			begin
				if @SaturdayIsHoliday = 1
				begin
					set @DateType = 0
				end
			end
			else if @WeekDay = '星期日'
			begin
				if @SundayIsHoliday = 1
				begin
					set @DateType = 0
				end
			end
			
			insert into dbo.PTFactoryCalendar(CommonDate, DateType)
			values(@StartDate, @DateType)
		
			set @StartDate = @StartDate + 1
		end
	end
	else
	begin
		update dbo.PTFactoryCalendar
		set 	CommonDate = @CommonDate,
			DateType = @DateType
		where CommonDate = @CommonDate 
	end
end

";
			
			// Calling this again for the same year inserts a second set of rows, because nothing
			// checks for dates already in the calendar.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras);
		}
		
	}
}
