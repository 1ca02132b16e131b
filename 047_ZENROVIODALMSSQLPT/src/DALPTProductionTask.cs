/*
 * Reads and updates production tasks and their per-procedure process rows in SQL Server for
 * production scheduling. Each method packs its inputs into a TSDbParameterCollection, builds fixed
 * SQL text and hands both, with the caller's args, to DBHelper. Reads come back as a DataTable and
 * writes return nothing. The class holds no fields, so calls share no state and any ordering
 * between them, such as reading process rows before saving their plan dates, is left to the
 * caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLPT
{
	/// <summary>
	/// DALPTProductionTask:生产任务(用于生产计划安排)
	/// </summary>
	public class DALPTProductionTask : ZENROVIO.IDALPT.IDALPTProductionTask
	{
		#region IDALPTProductionTask 成员

		/// <summary>
		/// Returns one row per process of the task, together with its sequence and work days from
		/// the route detail. The route detail row must match both the process's procedure and the
		/// route stored on the task, so a process whose procedure is not on the task's route is
		/// left out. If the route lists the same procedure twice, that process appears twice.
		/// </summary>
		public System.Data.DataTable GetProductionTaskProcess(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("ProductionTaskNo", ProductionTaskNo));
			string strSQL = 
				@"
select 
	t.ProductionTaskNo,b.WorkProcedureSeq,b.WorkDays,p.WorkProcedureNCodeID,p.ProductionProcessID
from 
	dbo.PTProductionProcess p
	inner join  dbo.PTProductionTask t on t.ProductionTaskNo=p.ProductionTaskNo
	inner join PTRouteDetail b on p.WorkProcedureNCodeID=b.WorkProcedureNCodeID and 
	b.RouteNCodeID=t.RouteNCodeID
where 
	t.ProductionTaskNo=@ProductionTaskNo
";
			DataTable dt=(DataTable)DBHelper.ExecuteQueryUnCommitted(args,strSQL,parameterCollection);
			return dt;
		}

		/// <summary>
		/// Writes both plan dates onto the single process row with this ID. If no row has that ID,
		/// nothing changes and no error is raised here.
		/// </summary>
		public void PTProductionProcess_Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionProcessID, t_DT PlanBeginDate, t_DT PlanEndDate)
		{	
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("ProductionProcessID", ProductionProcessID));
			parameterCollection.Add(new TSDbParameter("PlanBeginDate", PlanBeginDate));
			parameterCollection.Add(new TSDbParameter("PlanEndDate", PlanEndDate));

			string strSQL = 
				@"
update 
    dbo.PTProductionProcess
set 
    PlanBeginDate=@PlanBeginDate,
    PlanEndDate=@PlanEndDate
where 
    ProductionProcessID=@ProductionProcessID
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSQL,parameterCollection,false);
		}

        /// <summary>
        /// Overwrites the task's planned start-working date, whatever value it held before.
        /// </summary>
        public void PlanStartWorkingDate_Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo, t_DTSmall PlanStartWorkingDate) 
        {
            TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add(new TSDbParameter("ProductionTaskNo", ProductionTaskNo));
            parameterCollection.Add(new TSDbParameter("PlanStartWorkingDate", PlanStartWorkingDate));
            string strSQL =
                @"
update 
    PTProductionTask
set 
    PlanStartWorkingDate=@PlanStartWorkingDate
where 
    ProductionTaskNo=@ProductionTaskNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameterCollection, false);

        }


		/// <summary>
		/// Returns the IsMakeKnown column for the task. The table has zero rows when the task
		/// number does not exist, so callers must check the row count before reading the value.
		/// </summary>
		public System.Data.DataTable GetIsMakeKnown(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo)
		{			
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("ProductionTaskNo", ProductionTaskNo));
			string strSQL = 
				@"
select IsMakeKnown 
from 
    PTProductionTask
where 
    ProductionTaskNo=@ProductionTaskNo
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,strSQL,parameterCollection);
		}

		/// <summary>
		/// Marks the task as made known and records the current login name as MakeKnownedBy.
		/// MakeKnownTime comes from the database server's clock through getdate(), not from the
		/// client's clock. Calling it again overwrites both the user and the time.
		/// </summary>
		public void IsMakeKnown_Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add(new TSDbParameter("MakeKnownedBy", new t_nUser(args.LoginName)));
			parameterCollection.Add(new TSDbParameter("ProductionTaskNo", ProductionTaskNo));
			string strSQL = 
				@"
update dbo.PTProductionTask
set IsMakeKnown=1,MakeKnownedBy=@MakeKnownedBy,MakeKnownTime=getdate()
where ProductionTaskNo =@ProductionTaskNo
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSQL,parameterCollection,false);

		}

		/// <summary>
		/// Clears IsMakeKnown only. MakeKnownedBy and MakeKnownTime keep the values written by
		/// IsMakeKnown_Update.
		/// </summary>
		public void UnConfirmMakeKnown(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo)
		{
            TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add(new TSDbParameter("MakeKnownedBy", new t_nUser(args.LoginName)));
            parameterCollection.Add(new TSDbParameter("ProductionTaskNo", ProductionTaskNo));
            string strSQL =
                @"
update dbo.PTProductionTask
set IsMakeKnown=0
where ProductionTaskNo =@ProductionTaskNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameterCollection, false);
		}

		/// <summary>
		/// Runs the same update as PTProductionProcess_Update, setting both plan dates on one
		/// process row chosen by its ID.
		/// </summary>
		public void SaveProcessDate(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionProcessID, t_DT PlanBeginDate, t_DT PlanEndDate)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("ProductionProcessID", ProductionProcessID));
			parameterCollection.Add(new TSDbParameter("PlanBeginDate", PlanBeginDate));
			parameterCollection.Add(new TSDbParameter("PlanEndDate", PlanEndDate));
			string strSQL = 
				@"
update 
dbo.PTProductionProcess
set 
PlanBeginDate=@PlanBeginDate,
PlanEndDate=@PlanEndDate
where 
ProductionProcessID=@ProductionProcessID
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSQL,parameterCollection,false);
		}

		/// <summary>
		/// Loads procedure rows for several tasks at once, so the task numbers go into an IN list
		/// instead of a parameter. The route comes from the BOM door header of the invoice line's
		/// item, not from the task. Inner joins drop any process row that lacks an invoice detail,
		/// a BOM header, a matching route step or a procedure record. A null WorkProcedureQty is
		/// returned as 0.
		/// </summary>
		public System.Data.DataTable GetProductionTaskProcedureTable(ZENROVIO.DALProfile.DALExecuteArgs args, t_nDesc ProductionTaskNoStr)
		{
            string strSQL =
@"
select ProductionTaskNo,isnull(w.WorkProcedureQty,0) as WorkProcedureQty,w.Description,w.InvoiceDetailID,w.ProductionProcessID,
    w.WorkProcedureNCodeID,w.ActualEndDate,w.ProcedureFinishQty,w.PlanBeginDate,w.PlanEndDate,w.ActualBeginDate,
    p.NCodeName,r.WarningDate
from PTProductionProcess w
	inner join SMinvoiceDetail d on 
		d.InvoiceDetailID = w.InvoiceDetailID 
	inner join MMBOMDoorHeader dh on
		dh.ItemNCodeID = d.ItemNCodeID 
	inner join dbo.PTRouteDetail r on 
		dh.RouteNCodeID = r.RouteNCodeID and 
		r.WorkProcedureNCodeID = w.WorkProcedureNCodeID
	inner join dbo.PTWorkProcedure p on 
		p.WorkProcedureNCodeID = w.WorkProcedureNCodeID
	where w.ProductionTaskNo is not null and  w.ProductionTaskNo  in ({0})
";
			// The comma-separated text is rebuilt so that only whole numbers reach the SQL. For
			// example, "'12', 34,abc" becomes "12,34": each piece is trimmed of spaces and single
			// quotes, and any piece that does not parse as a long is dropped.
			string taskNoList = Convert.ToString(ProductionTaskNoStr.Value) ?? string.Empty;
			string taskNos = string.Empty;
			foreach (string item in taskNoList.Split(','))
			{
				long taskNo;
				if (long.TryParse(item.Trim().Trim('\''), out taskNo))
					taskNos += (taskNos.Length > 0 ? "," : string.Empty) + taskNo.ToString();
			}
			// The cleaned list replaces {0}. If no piece parses, the parentheses of the IN clause
			// are left empty.
			strSQL = string.Format(strSQL, taskNos);
			
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,strSQL);
		}

		/// <summary>
		/// Returns task name and planned quantity next to the finished and planned quantities of
		/// one procedure on that task. There is one row per process row matching the pair, or none.
		/// </summary>
		public System.Data.DataTable GetWorkProcedureFew(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo, t_BigID WorkProcedureNCodeID)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("ProductionTaskNo",ProductionTaskNo));
			parameterCollection.Add(new TSDbParameter("WorkProcedureNCodeID",WorkProcedureNCodeID));
			string strSQL=@"
            select pt.ProductionTaskName, pt.PlanProductionQty, p.ProcedureFinishQty, p.WorkProcedureQty, w.NCodeName
            from dbo.PTProductionProcess p 
                inner join dbo.PTProductionTask pt on
                    p.ProductionTaskNo = pt.ProductionTaskNo
                inner join dbo.PTWorkProcedure w on
                    p.WorkProcedureNCodeID = w.WorkProcedureNCodeID
            where p.ProductionTaskNo = @ProductionTaskNo and p.WorkProcedureNCodeID = @WorkProcedureNCodeID
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,strSQL, parameterCollection);
		}

		/// <summary>
		/// Sets the planned quantity on every process row of the task that has this procedure, not
		/// on just one row.
		/// </summary>
		public void UpdateWorkProcedureQty(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo, t_BigID WorkProcedureNCodeID, t_Qty WorkProcedureQty)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("ProductionTaskNo", ProductionTaskNo));
			parameterCollection.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
			parameterCollection.Add(new TSDbParameter("WorkProcedureQty", WorkProcedureQty));
			string strSQL=@"
update dbo.PTProductionProcess
            set WorkProcedureQty = @WorkProcedureQty
            where ProductionTaskNo = @ProductionTaskNo and
                    WorkProcedureNCodeID = @WorkProcedureNCodeID
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSQL, parameterCollection,false);
		}

		/// <summary>
		/// Totals the finished and planned quantities across all processes of the task. Grouping by
		/// the one task number gives at most one row, and no row if the task has no processes. Each
		/// SUM skips nulls and is null only when every value in that column is null.
		/// </summary>
		public System.Data.DataTable GetWorkProcedure(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo)
		{
			TSDbParameterCollection parameterCollection=new TSDbParameterCollection();
			string strSQL;
			parameterCollection.Add(new TSDbParameter("ProductionTaskNo",ProductionTaskNo));
			strSQL=
				@"
select 
    ProductionTaskNo,sum(ProcedureFinishQty) iSumFinishQty,sum(WorkProcedureQty) iSumDureQty from PTProductionProcess
where 
    ProductionTaskNo=@ProductionTaskNo
group by ProductionTaskNo
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,strSQL, parameterCollection);
		}

		/// <summary>
		/// Overwrites the actual dates, finished quantity and description on every process row
		/// matching the task and procedure. Null arguments are written as given, so they can clear
		/// earlier values.
		/// </summary>
		public void UpdateWorkProcedure(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo, t_BigID WorkProcedureNCodeID, t_DTSmall ActualBeginDate, t_DTSmall ActualEndDate, t_ID ProcedureFinishQty, t_nDesc Description)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("ProductionTaskNo",ProductionTaskNo));
			parameterCollection.Add(new TSDbParameter("WorkProcedureNCodeID",WorkProcedureNCodeID));
			parameterCollection.Add(new TSDbParameter("ActualBeginDate",ActualBeginDate));
			parameterCollection.Add(new TSDbParameter("ActualEndDate",ActualEndDate));
			parameterCollection.Add(new TSDbParameter("ProcedureFinishQty",ProcedureFinishQty));
			parameterCollection.Add(new TSDbParameter("Description",Description));

			string strSQL=@"
            update dbo.PTProductionProcess
            set ActualBeginDate = @ActualBeginDate,
                ActualEndDate = @ActualEndDate,
                ProcedureFinishQty = @ProcedureFinishQty,
                Description = @Description
            where ProductionTaskNo = @ProductionTaskNo and WorkProcedureNCodeID = @WorkProcedureNCodeID
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSQL, parameterCollection,false);
		}

		/// <summary>
		/// Stamps the task's completion time with the database server's current time. It does not
		/// check whether the processes are finished, and each call replaces the earlier stamp.
		/// </summary>
		public void IsFactComplete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo)
		{
			TSDbParameterCollection parameterCollection=null;
			parameterCollection=new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("ProductionTaskNo",ProductionTaskNo));
			string strSQL=
				@"
update PTProductionTask
set FactCompleteDate =getdate()
where ProductionTaskNo=@ProductionTaskNo
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSQL, parameterCollection,false);
			
		}

		/// <summary>
		/// Returns ActualEndDate for each process row matching the task and procedure. The caller
		/// decides from it whether that procedure has finished: no rows means no such process, and
		/// a null date means no end date has been recorded.
		/// </summary>
		public System.Data.DataTable GetIsFactComplete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo, t_BigID WorkProcedureNCodeID)
		{
			TSDbParameterCollection parameterCollection=null;
			string strSQL;
			parameterCollection=new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("ProductionTaskNo",ProductionTaskNo));
			parameterCollection.Add(new TSDbParameter("WorkProcedureNCodeID",WorkProcedureNCodeID));
			strSQL=
				@"
select 
	ActualEndDate 
from 
	PTProductionProcess 
where 
	ProductionTaskNo=@ProductionTaskNo and WorkProcedureNCodeID=@WorkProcedureNCodeID
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,strSQL,parameterCollection);	
		}

		#endregion

	}
}
