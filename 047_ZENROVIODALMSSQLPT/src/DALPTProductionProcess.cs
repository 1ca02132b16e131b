/*
 * Reads and writes production progress for sales invoice lines in SQL Server. The main table,
 * PTProductionProcess, holds one row per invoice line and work procedure. Around it sit barcode
 * rows in PTProductionProcessSN and lookups over routes, BOM parameters, invoice details and
 * system settings. Every method builds a T-SQL text, fills a TSDbParameterCollection and hands
 * both to DBHelper with the caller's DALExecuteArgs, reading assigned output parameters back
 * afterwards. Lists of invoice or BOM IDs pass through ToIdList, which keeps only integer parts,
 * before string.Format or concatenation puts them into IN clauses. The barcode methods build on
 * each other: PTProductionProcessSN_Insert creates a barcode at status 0,
 * PTProductionProcessSN_Finish moves it to status 2 and adds to the progress row,
 * PTProductionProcessSN_UnFinish resets it to status 1, and AutoComplete then re-evaluates whether
 * the invoice line is finished.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPT;
using CYSAREX.DWPUB.BLL;
using TS.DWPUB.Contants.DALCommon;
using ZENROVIOSys.BLL;
using ZENROVIOSys.BLL.Enumeration;

#endregion

namespace ZENROVIO.DALMSSQLPT
{
    /// <summary>
    /// The class holds no fields, so each call depends only on its arguments and on the connection
    /// context that DBHelper takes from args. Several methods add a parameter only when its
    /// argument is non-null, while their SQL text still names that @ variable. Those methods
    /// therefore rely on callers passing non-null values for every variable the text uses.
    /// </summary>
    public class DALPTProductionProcess : IDALPTProductionProcess
    {
        /// <summary>
        /// 插入方法1
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProductionProcessID">返回值：生产进度主键</param>
        /// <param name="InvoiceDetailID">销售明细表(PTSMInvoiceDetail)的内码</param>
        /// <param name="WorkProcedureNCodeID">工序编号主键(PTWorkProcedure)</param>
        /// <param name="DepartmentNCodeID">部门主键(BDDepartment)</param>
        /// <param name="PlanBeginDate">计划开始时间a</param>
        /// <param name="PlanEndDate">计划结束时间a</param>
        /// <param name="CurrentDate">当前日期-查看是否准备退款用</param>
        /// <param name="ProcedureFinishQty">工序完成数量</param>
        /// <param name="ProcedureFinish">工序是否完成（True为完成，否则为False）</param>
        /// <param name="Description">备注(像面板号之类)(查询结果)</param>
        /// <param name="DescriptionType">备注类型(-11为计划出库日期，-12为贴包装日期，-13为完成日期，-14为出货日期，-15为需要出货日期)</param>
        /// <param name="ProductionQty">生产数量</param>
        /// <param name="ProductionProcessSN">生产进度序列号(像：AAJ0508049-2-1)</param>
        /// <param name="WorkProcedureCheckType">工序检验状态</param>
        /// <param name="DetailIndex">表面顺序</param>
        /// <param name="PrintCount">打印次数</param>
        /// <param name="PrintTime">最后打印时间</param>
        /// <param name="ProcedureProductionQty">半成品入库数量</param>
        /// <param name="WorkProcedureQty">工序数量</param>
        /// <param name="ActualBeginDate">实际开始时间</param>
        /// <param name="ActualEndDate">实际结束时间</param>
        /// <param name="ActualCompleteQty">实际完成配件数量</param>
        /// <param name="ProcedureCancelQty">工序取消数量</param>
        /// <param name="CancelQty">取消数量</param>
        /// <param name="WorkProcedureType">工序类型</param>
        /// <param name="WorkTeamNCodeID">班组主键</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, out t_BigID ProductionProcessID, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_BigID DepartmentNCodeID, t_DTSmall PlanBeginDate, t_DTSmall PlanEndDate, t_DTSmall CurrentDate, t_ID ProcedureFinishQty, t_Bool ProcedureFinish, t_nDesc Description, t_Status DescriptionType, t_ID ProductionQty, t_nDesc ProductionProcessSN, t_Status WorkProcedureCheckType, t_ID DetailIndex, t_ID PrintCount, t_DTSmall PrintTime, t_ID ProcedureProductionQty, t_ID WorkProcedureQty, t_DTSmall ActualBeginDate, t_DTSmall ActualEndDate, t_ID ActualCompleteQty, t_ID ProcedureCancelQty, t_ID CancelQty, t_Status WorkProcedureType, t_BigID WorkTeamNCodeID)
        {
            // Creates the progress row for one invoice line and work procedure unless a row for
            // that pair already exists, and in both cases returns the row's key through
            // ProductionProcessID. A second call with the same InvoiceDetailID and
            // WorkProcedureNCodeID therefore inserts nothing and leaves the existing row's columns
            // as they were. So the remaining arguments only take effect on the first call for a
            // pair.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // An out parameter must be assigned before it is read, and it is read when it is put
            // into the parameter list below. The batch then overwrites it through
            // @ProductionProcessID.
            ProductionProcessID = new t_BigID();

            // The existence test, the insert and the key lookup run as one batch. scope_identity()
            // returns the identity produced by this batch's own insert, not one raised by a
            // trigger or by another session. In the else branch, if several rows match the pair,
            // the variable ends with the value from whichever row the select assigns last.
            commandText = @"
if not exists(
    select 1
    from PTProductionProcess 
    where InvoiceDetailID=@InvoiceDetailID and
        WorkProcedureNCodeID = @WorkProcedureNCodeID)
begin

    insert PTProductionProcess( InvoiceDetailID, WorkProcedureNCodeID, DepartmentNCodeID, PlanBeginDate, 
        PlanEndDate, CurrentDate, ProcedureFinishQty, ProcedureFinish, Description, DescriptionType, ProductionQty, ProductionProcessSN, 
        WorkProcedureCheckType, DetailIndex, PrintCount, PrintTime, ProcedureProductionQty, WorkProcedureQty, 
        ActualBeginDate, ActualEndDate, ActualCompleteQty, ProcedureCancelQty, CancelQty,WorkProcedureType, WorkTeamNCodeID)
    values( @InvoiceDetailID, @WorkProcedureNCodeID, @DepartmentNCodeID, @PlanBeginDate, 
        @PlanEndDate, @CurrentDate, @ProcedureFinishQty, @ProcedureFinish, @Description, @DescriptionType,@ProductionQty, @ProductionProcessSN, 
        @WorkProcedureCheckType, @DetailIndex, @PrintCount, @PrintTime, @ProcedureProductionQty, @WorkProcedureQty, 
        @ActualBeginDate, @ActualEndDate,@ActualCompleteQty, @ProcedureCancelQty, @CancelQty,@WorkProcedureType, @WorkTeamNCodeID)

    set	@ProductionProcessID = scope_identity()
end
else
begin
    select @ProductionProcessID = ProductionProcessID
    from PTProductionProcess 
    where InvoiceDetailID=@InvoiceDetailID and
        WorkProcedureNCodeID = @WorkProcedureNCodeID
end
";

            // 创建参数
            sqlParameterList = new TSDbParameterCollection();
            // Each parameter name is the @ variable of the batch without its prefix.
            // InvoiceDetailID and WorkProcedureNCodeID serve three places: the existence check,
            // the insert and the fallback select.
            sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            sqlParameterList.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            sqlParameterList.Add(new TSDbParameter("PlanBeginDate", PlanBeginDate));
            sqlParameterList.Add(new TSDbParameter("PlanEndDate", PlanEndDate));
            sqlParameterList.Add(new TSDbParameter("CurrentDate", CurrentDate));
            sqlParameterList.Add(new TSDbParameter("ProcedureFinishQty", ProcedureFinishQty));
            sqlParameterList.Add(new TSDbParameter("ProcedureFinish", ProcedureFinish));
            sqlParameterList.Add(new TSDbParameter("Description", Description));
            sqlParameterList.Add(new TSDbParameter("DescriptionType", DescriptionType));
            sqlParameterList.Add(new TSDbParameter("ProductionQty", ProductionQty));
            sqlParameterList.Add(new TSDbParameter("ProductionProcessSN", ProductionProcessSN));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureCheckType", WorkProcedureCheckType));
            sqlParameterList.Add(new TSDbParameter("DetailIndex", DetailIndex));
            sqlParameterList.Add(new TSDbParameter("PrintCount", PrintCount));
            sqlParameterList.Add(new TSDbParameter("PrintTime", PrintTime));
            sqlParameterList.Add(new TSDbParameter("ProcedureProductionQty", ProcedureProductionQty));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureQty", WorkProcedureQty));
            sqlParameterList.Add(new TSDbParameter("ActualBeginDate", ActualBeginDate));
            sqlParameterList.Add(new TSDbParameter("ActualEndDate", ActualEndDate));
            sqlParameterList.Add(new TSDbParameter("ActualCompleteQty", ActualCompleteQty));
            sqlParameterList.Add(new TSDbParameter("ProcedureCancelQty", ProcedureCancelQty));
            sqlParameterList.Add(new TSDbParameter("CancelQty", CancelQty));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureType", WorkProcedureType));
            sqlParameterList.Add(new TSDbParameter("WorkTeamNCodeID", WorkTeamNCodeID));
            // Passed with the true flag and read back after execution. It has to be present before
            // the batch runs, because both the set and the select assign into
            // @ProductionProcessID.
            sqlParameterList.Add(new TSDbParameter("ProductionProcessID", ProductionProcessID, true));

            // 执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);

            // 处理输出参数
            ProductionProcessID.SetValueWithObject(sqlParameterList["ProductionProcessID"].Value);
        }




        /// <summary>
        /// 插入方法2
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProductionProcessID">返回值：生产进度主键</param>
        /// <param name="InvoiceDetailID">销售明细表(PTSMInvoiceDetail)的内码</param>
        /// <param name="WorkProcedureNCodeID">工序编号主键(PTWorkProcedure)</param>
        /// <param name="DepartmentNCodeID">部门主键(BDDepartment)</param>
        /// <param name="PlanBeginDate">计划开始时间</param>
        /// <param name="PlanEndDate">计划结束时间</param>
        /// <param name="CurrentDate">当前日期-查看是否准备退款用</param>
        /// <param name="ProcedureFinishQty">工序完成数量</param>
        /// <param name="ProcedureFinish">工序是否完成（True为完成，否则为False）</param>
        /// <param name="Description">备注(像面板号之类)(查询结果)</param>
        /// <param name="DescriptionType">备注类型(11为计划出库日期，12为贴包装日期，13为完成日期，14为出货日期，15为需要出货日期)</param>
        /// <param name="ProductionQty">生产数量</param>
        /// <param name="ProductionProcessSN">生产进度序列号(像：AAJ0508049-2-1)</param>
        /// <param name="WorkProcedureCheckType">工序检验状态</param>
        /// <param name="DetailIndex">表面顺序</param>
        /// <param name="PrintCount">打印次数</param>
        /// <param name="PrintTime">最后打印时间</param>
        /// <param name="ProcedureProductionQty">半成品入库数量</param>
        /// <param name="WorkProcedureQty">工序数量</param>
        /// <param name="ActualBeginDate">实际开始时间</param>
        /// <param name="ActualEndDate">实际结束时间</param>
        /// <param name="ActualCompleteQty">实际完成配件数量</param>
        /// <param name="ProcedureCancelQty">工序取消数量</param>
        /// <param name="CancelQty">取消数量</param>
        /// <param name="WorkProcedureType">工序类型</param>
        /// <param name="WorkTeamNCodeID">班组主键</param>
        /// <param name="ProductionTaskNo">生产任务单编号</param>
        /// <param name="UnWorkDays"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PTProductionProcess_Insert(DALExecuteArgs args, out t_BigID ProductionProcessID, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_BigID DepartmentNCodeID, t_DTSmall PlanBeginDate, t_DTSmall PlanEndDate, t_DTSmall CurrentDate, t_ID ProcedureFinishQty, t_Bool ProcedureFinish, t_nDesc Description, t_Status DescriptionType, t_ID ProductionQty, t_nDesc ProductionProcessSN, t_Status WorkProcedureCheckType, t_ID DetailIndex, t_ID PrintCount, t_DTSmall PrintTime, t_ID ProcedureProductionQty, t_ID WorkProcedureQty, t_DTSmall ActualBeginDate, t_DTSmall ActualEndDate, t_ID ActualCompleteQty, t_ID ProcedureCancelQty, t_ID CancelQty, t_Status WorkProcedureType, t_BigID WorkTeamNCodeID, t_BigID ProductionTaskNo, t_ID UnWorkDays)
        {
            // Always inserts a new progress row; it does not check whether the invoice line and
            // procedure already have one, so repeated calls create several rows for the same pair.
            // Unlike Insert, it also stores ProductionTaskNo and UnWorkDays.
            // GetPTProductionProcess skips rows whose ProductionTaskNo is set, while
            // GetPTTaskWorkProcedure reads them by task number.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // Assigned here because the out value is read when it is put into the parameter list
            // below.
            ProductionProcessID = new t_BigID();

            // scope_identity() is read directly after the insert in the same batch, so it yields
            // the key created by this call. With no existence check, the batch has no else branch.
            commandText = @"
insert PTProductionProcess( InvoiceDetailID, WorkProcedureNCodeID, DepartmentNCodeID, PlanBeginDate, 
    PlanEndDate, CurrentDate, ProcedureFinishQty, ProcedureFinish, Description, DescriptionType, ProductionQty, ProductionProcessSN, 
    WorkProcedureCheckType, DetailIndex, PrintCount, PrintTime, ProcedureProductionQty, WorkProcedureQty, 
    ActualBeginDate, ActualEndDate, ActualCompleteQty, ProcedureCancelQty, CancelQty,WorkProcedureType, WorkTeamNCodeID,ProductionTaskNo,UnWorkDays)
values( @InvoiceDetailID, @WorkProcedureNCodeID, @DepartmentNCodeID, @PlanBeginDate, 
    @PlanEndDate, @CurrentDate, @ProcedureFinishQty, @ProcedureFinish, @Description, @DescriptionType,@ProductionQty, @ProductionProcessSN, 
    @WorkProcedureCheckType, @DetailIndex, @PrintCount, @PrintTime, @ProcedureProductionQty, @WorkProcedureQty, 
    @ActualBeginDate, @ActualEndDate,@ActualCompleteQty, @ProcedureCancelQty, @CancelQty,@WorkProcedureType, @WorkTeamNCodeID,@ProductionTaskNo,@UnWorkDays)

    set	@ProductionProcessID = scope_identity()
";

            // 创建参数
            sqlParameterList = new TSDbParameterCollection();
            sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            sqlParameterList.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            sqlParameterList.Add(new TSDbParameter("PlanBeginDate", PlanBeginDate));
            sqlParameterList.Add(new TSDbParameter("PlanEndDate", PlanEndDate));
            sqlParameterList.Add(new TSDbParameter("CurrentDate", CurrentDate));
            sqlParameterList.Add(new TSDbParameter("ProcedureFinishQty", ProcedureFinishQty));
            sqlParameterList.Add(new TSDbParameter("ProcedureFinish", ProcedureFinish));
            sqlParameterList.Add(new TSDbParameter("Description", Description));
            sqlParameterList.Add(new TSDbParameter("DescriptionType", DescriptionType));
            sqlParameterList.Add(new TSDbParameter("ProductionQty", ProductionQty));
            sqlParameterList.Add(new TSDbParameter("ProductionProcessSN", ProductionProcessSN));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureCheckType", WorkProcedureCheckType));
            sqlParameterList.Add(new TSDbParameter("DetailIndex", DetailIndex));
            sqlParameterList.Add(new TSDbParameter("PrintCount", PrintCount));
            sqlParameterList.Add(new TSDbParameter("PrintTime", PrintTime));
            sqlParameterList.Add(new TSDbParameter("ProcedureProductionQty", ProcedureProductionQty));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureQty", WorkProcedureQty));
            sqlParameterList.Add(new TSDbParameter("ActualBeginDate", ActualBeginDate));
            sqlParameterList.Add(new TSDbParameter("ActualEndDate", ActualEndDate));
            sqlParameterList.Add(new TSDbParameter("ActualCompleteQty", ActualCompleteQty));
            sqlParameterList.Add(new TSDbParameter("ProcedureCancelQty", ProcedureCancelQty));
            sqlParameterList.Add(new TSDbParameter("CancelQty", CancelQty));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureType", WorkProcedureType));
            sqlParameterList.Add(new TSDbParameter("WorkTeamNCodeID", WorkTeamNCodeID));
            // ProductionTaskNo and UnWorkDays are the two columns that Insert leaves out of its
            // column list. Rows created there take whatever the table supplies for them.
            sqlParameterList.Add(new TSDbParameter("ProductionTaskNo", ProductionTaskNo));
            sqlParameterList.Add(new TSDbParameter("UnWorkDays", UnWorkDays));
            // Read back after execution to fill the out parameter with the new key.
            sqlParameterList.Add(new TSDbParameter("ProductionProcessID", ProductionProcessID, true));

            // 执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);

            // 处理输出参数
            ProductionProcessID.SetValueWithObject(sqlParameterList["ProductionProcessID"].Value);
        }




        /// <summary>
        /// 按销售单明细编号取出工序图
        /// </summary>
        /// <param name="args"></param>
        /// <param name="RouteNCodeID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetWorkProcedure(DALExecuteArgs args, t_BigID RouteNCodeID)
        {
            // Lists the steps of one route joined to each step's procedure definition, ordered by
            // WorkProcedureSeq, so the first row is the route's first step. select * over the join
            // returns the columns of both tables. WorkProcedureNCodeID is present in both, so the
            // SQL returns it once from each table.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            commandText = @"
            select *
            from dbo.PTRouteDetail b
                 inner join dbo.PTWorkProcedure w on
                    b.WorkProcedureNCodeID = w.WorkProcedureNCodeID
            where b.RouteNCodeID = @RouteNCodeID
            order by b.WorkProcedureSeq
";

            sqlParameterList = new TSDbParameterCollection();

            // The where clause always names @RouteNCodeID, so the route key is expected to be
            // non-null.
            if (RouteNCodeID != null)
            {
                sqlParameterList.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));
            }

            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);
        }




        /// <summary>
        /// 按销售单编取明细显示所有打开审核的工序明细
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DetailByInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // Matches every progress row of one invoice line. When the rows were created through
            // Insert, that is at most one row per work procedure.
            commandText = @"
            select *
            from dbo.PTProductionProcess
            where InvoiceDetailID = @InvoiceDetailID
";

            sqlParameterList = new TSDbParameterCollection();
            if (InvoiceDetailID != null)
                sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }




        /// <summary>
        /// 所有工工序
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetAllWorkProcedure(DALExecuteArgs args)
        {
            // Returns one row per matching BDNCode and PTWorkProcedure pair, joined on NCodeItemID
            // = WorkProcedureNCodeID. Each row carries the code columns plus the procedure's
            // settings, with the procedure's NCode and NCodeName renamed to WorkProcedureNCode and
            // WorkProcedureNCodeName. DetailIndex is a correlated sum over every progress row of
            // that procedure across all invoice lines. For example, rows with DetailIndex 1, 2 and
            // 4 give 7, and a procedure with no progress rows gets null, not 0.
            string commandText = @"
select b.*, w.WorkProcedureItemOrder, w.WorkProcedureUnitPrice, w.IsDisplayInProduction,
        w.DepartmentNCodeID, w.DefaultWorHours, w.WorkingCenterNCodeID, w.PriorityLevel,
        w.DefaultUnitWorkHours, w.WorkProcedureSN, w.WorkProcedureType, w.DeviceTypeName,
        w.IsShowInWorkProcess,  
        w.WorkProcedureNCodeID, w.NCode as WorkProcedureNCode, w.NCodeName as WorkProcedureNCodeName,
        w.ShowIndexInWorkProcess,
        (select sum(DetailIndex) 
	     from   dbo.PTProductionProcess p
	     where  p.WorkProcedureNCodeID = w.WorkProcedureNCodeID) as DetailIndex
from    dbo.BDNCode b
    inner join dbo.PTWorkProcedure w on
        b.NCodeItemID = w.WorkProcedureNCodeID
";
            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText);
        }



        /// <summary>
        /// 其中显示用到的方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailIDStr"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetRouteDetail(DALExecuteArgs args, t_nDesc InvoiceDetailIDStr)
        {
            // Builds the progress grid for several invoice lines at once. There are no parameters;
            // the ID list is formatted directly into the text after ToIdList has reduced it to
            // integers and commas.
            string commandText = null;
            // Each progress row is tied to its route step through the BOM door header of the
            // line's item, whose RouteNCodeID must equal the route detail's. Progress rows without
            // such a door header or route step are dropped by the inner joins. WorkProcedureQty is
            // reported as 0 when null, and rows come back ordered by invoice line. Example: an
            // argument of "12, '34',x" becomes the list 12,34.
            commandText = string.Format(@"
            select isnull(w.WorkProcedureQty,0) as WorkProcedureQty,w.Description,w.InvoiceDetailID,w.ProductionProcessID,b.NCodeName,p.WorkProcedureNCodeID,w.ActualEndDate,w.ProcedureFinishQty,w.PlanBeginDate,w.PlanEndDate,p.*,sd.IsPlanned
            from dbo.PTRouteDetail p
                inner join dbo.PTWorkProcedure b on
                    b.WorkProcedureNCodeID = p.WorkProcedureNCodeID
                inner join dbo.PTProductionProcess w on
                    b.WorkProcedureNCodeID = w.WorkProcedureNCodeID
                inner join dbo.SMInvoiceDetail sd on
                    sd.InvoiceDetailID = w.InvoiceDetailID
                inner join dbo.MMBOMDoorHeader md on
                    md.ItemNCodeID = sd.ItemNCodeID and
                    md.RouteNCodeID = p.RouteNCodeID
            where sd.InvoiceDetailID in ({0}) 
            order by  w.InvoiceDetailID
", ToIdList(InvoiceDetailIDStr.Value));

            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText);
        }




        /// <summary>
        ///得到显示工序图的字段
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetWorkProcedure(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID)
        {
            // Returns the progress rows for one invoice line and procedure, each with all columns
            // of its invoice line and procedure definition. select * over three tables repeats the
            // join keys: InvoiceDetailID appears from two tables and WorkProcedureNCodeID from
            // two.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            commandText = @"
            select *
            from dbo.PTProductionProcess p 
                inner join dbo.SMInvoiceDetail d on
                    p.InvoiceDetailID = d.InvoiceDetailID
                inner join dbo.PTWorkProcedure w on
                    p.WorkProcedureNCodeID = w.WorkProcedureNCodeID
            where p.InvoiceDetailID = @InvoiceDetailID and p.WorkProcedureNCodeID = @WorkProcedureNCodeID
";
            sqlParameterList = new TSDbParameterCollection();

            // Both variables appear in the where clause, so both keys are expected to be non-null.
            if (InvoiceDetailID != null) sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            if (WorkProcedureNCodeID != null) sqlParameterList.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            
            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);
        }





        /// <summary>
        /// 得到显示工序图的字段
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetWorkProcedureFew(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID)
        {
            // Uses the same joins and filter as the three-argument GetWorkProcedure but returns
            // only five columns. Brand and ordered quantity come from the invoice line, finished
            // and required quantities from the progress row, and the name from the procedure.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;
            
            commandText = @"
            select d.CustomBrand, d.InvoiceQty, p.ProcedureFinishQty, p.WorkProcedureQty, w.NCodeName
            from dbo.PTProductionProcess p 
                inner join dbo.SMInvoiceDetail d on
                    p.InvoiceDetailID = d.InvoiceDetailID
                inner join dbo.PTWorkProcedure w on
                    p.WorkProcedureNCodeID = w.WorkProcedureNCodeID
            where p.InvoiceDetailID = @InvoiceDetailID and p.WorkProcedureNCodeID = @WorkProcedureNCodeID
";
            sqlParameterList = new TSDbParameterCollection();

            if (InvoiceDetailID != null) sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            if (WorkProcedureNCodeID != null) sqlParameterList.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));

            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);
        }



        /// <summary>
        /// 修改工序方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <param name="ActualBeginDate"></param>
        /// <param name="ActualEndDate"></param>
        /// <param name="ProcedureFinishQty"></param>
        /// <param name="Description"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateWorkProcedure(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_DTSmall ActualBeginDate, t_DTSmall ActualEndDate, t_ID ProcedureFinishQty, t_nDesc Description)
        {
            // Overwrites the actual dates, finished quantity and description of every progress row
            // for the pair. ProcedureFinishQty is set outright, whereas
            // PTProductionProcessSN_Finish adds to it. ProduceCompleteTime on the invoice line is
            // not touched here; AutoComplete is the method that recomputes it from these
            // quantities.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // All four columns are written on every call, so keeping one unchanged means passing
            // its current value back in.
            commandText = @"
            update dbo.PTProductionProcess
            set ActualBeginDate = @ActualBeginDate,
                ActualEndDate = @ActualEndDate,
                ProcedureFinishQty = @ProcedureFinishQty,
                Description = @Description
            where InvoiceDetailID = @InvoiceDetailID and WorkProcedureNCodeID = @WorkProcedureNCodeID
";
            sqlParameterList = new TSDbParameterCollection();

            sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            sqlParameterList.Add(new TSDbParameter("ActualBeginDate", ActualBeginDate));
            sqlParameterList.Add(new TSDbParameter("ActualEndDate", ActualEndDate));
            sqlParameterList.Add(new TSDbParameter("ProcedureFinishQty", ProcedureFinishQty));
            sqlParameterList.Add(new TSDbParameter("Description", Description));

            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }




        /// <summary>
        /// 批量插入生产进度
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailIDOld">旧的明细内码</param>
        /// <param name="InvoiceDetailIDNew">新的明细内码</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyProductionProcess(DALExecuteArgs args, t_BigID InvoiceDetailIDOld, t_BigID InvoiceDetailIDNew)
        {
            // Clones the procedure list of one invoice line onto another. Each progress row of
            // InvoiceDetailIDOld yields one new row for InvoiceDetailIDNew, so three source rows
            // give three copies.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;
            
            // The copy starts unplanned and unfinished. Plan and actual dates become null, and
            // ProcedureFinishQty, ActualCompleteQty, ProcedureCancelQty and CancelQty become 0.
            // Department, quantities, serial text, print data, type and team carry over, while
            // ProductionTaskNo and UnWorkDays are not in the column list. Rows already on the new
            // line are not checked, so a second call adds a second set.
            commandText = @"
           insert PTProductionProcess( InvoiceDetailID, WorkProcedureNCodeID, DepartmentNCodeID, PlanBeginDate, 
    PlanEndDate, CurrentDate, ProcedureFinishQty, ProcedureFinish, Description, DescriptionType, ProductionQty, ProductionProcessSN, 
    WorkProcedureCheckType, DetailIndex, PrintCount, PrintTime, ProcedureProductionQty, WorkProcedureQty, 
    ActualBeginDate, ActualEndDate, ActualCompleteQty, ProcedureCancelQty, CancelQty,WorkProcedureType, WorkTeamNCodeID)
select @InvoiceDetailIDNew, WorkProcedureNCodeID, DepartmentNCodeID, null, 
    null, CurrentDate, 0, ProcedureFinish, Description, DescriptionType, ProductionQty, ProductionProcessSN, 
    WorkProcedureCheckType, DetailIndex, PrintCount, PrintTime, ProcedureProductionQty, WorkProcedureQty, 
    null, null, 0, 0, 0,WorkProcedureType, WorkTeamNCodeID
from dbo.PTProductionProcess
where InvoiceDetailID = @InvoiceDetailIDOld
";
            // Only the two line keys are passed; every other value is taken from the source rows.
            sqlParameterList = new TSDbParameterCollection();

            sqlParameterList.Add(new TSDbParameter("InvoiceDetailIDOld", InvoiceDetailIDOld));
            sqlParameterList.Add(new TSDbParameter("InvoiceDetailIDNew", InvoiceDetailIDNew));

            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }



        /// <summary>
        /// 取得销售单信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceNo)
        {

            // Returns every line of one invoice with its IsProcessPlanDate flag. The flag lives in
            // EXSMInvoiceDetail, so the inner join drops lines that have no row there.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            commandText = @"select d.InvoiceDetailID,e.IsProcessPlanDate
                            from dbo.SMInvoiceDetail d
                                inner join dbo.EXSMInvoiceDetail e on 
                                    d.InvoiceDetailID = e.InvoiceDetailID
                            where InvoiceNo=@InvoiceNo";

            sqlParameterList = new TSDbParameterCollection();
            if (InvoiceNo != null) sqlParameterList.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);
        }




        /// <summary>
        /// 按订单明细主键获取订单详细数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetInvoiceDetailByID(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {

            // Returns all columns of a single invoice line by its key. The result is empty when
            // the key matches nothing.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            commandText = @"select *
                            from dbo.SMInvoiceDetail d
                            where InvoiceDetailID=@InvoiceDetailID";

            sqlParameterList = new TSDbParameterCollection();
            if (InvoiceDetailID != null) sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);

        }




        /// <summary>
        /// 修改计划日期
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProductionProcessID"></param>
        /// <param name="PlanBeginDate"></param>
        /// <param name="PlanEndDate"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdatePlanDate(DALExecuteArgs args, t_BigID ProductionProcessID,  t_DTSmall PlanBeginDate, t_DTSmall PlanEndDate)
        {
            // Sets both plan dates of one progress row, addressed by its key. Both columns are
            // always written, so changing one date requires passing the current value of the
            // other.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            commandText = @"
update dbo.PTProductionProcess
            set PlanBeginDate = @PlanBeginDate,
                PlanEndDate = @PlanEndDate
            where ProductionProcessID = @ProductionProcessID
";

            sqlParameterList = new TSDbParameterCollection();
            if (PlanBeginDate != null) sqlParameterList.Add(new TSDbParameter("PlanBeginDate", PlanBeginDate));
            if (PlanEndDate != null)
                sqlParameterList.Add(new TSDbParameter("PlanEndDate", PlanEndDate));
            if (ProductionProcessID != null) sqlParameterList.Add(new TSDbParameter("ProductionProcessID", ProductionProcessID));


            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }



        /// <summary>
        /// 修改计划日期
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <param name="PlanBeginDate"></param>
        /// <param name="PlanEndDate"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdatePlanDate(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_DTSmall PlanBeginDate, t_DTSmall PlanEndDate)
        {
            // Does the same as the key overload but addresses rows by invoice line and procedure.
            // It therefore updates every progress row of that pair, and rows from
            // PTProductionProcess_Insert can share one.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            commandText = @"
update dbo.PTProductionProcess
            set PlanBeginDate = @PlanBeginDate,
                PlanEndDate = @PlanEndDate
            where InvoiceDetailID = @InvoiceDetailID and
                    WorkProcedureNCodeID = @WorkProcedureNCodeID
";

            sqlParameterList = new TSDbParameterCollection();
            if (PlanBeginDate != null) sqlParameterList.Add(new TSDbParameter("PlanBeginDate", PlanBeginDate));
            if (PlanEndDate != null)
                sqlParameterList.Add(new TSDbParameter("PlanEndDate", PlanEndDate));
            if (InvoiceDetailID != null) sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            if (WorkProcedureNCodeID != null) sqlParameterList.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));


            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }




        /// <summary>
        /// 自动导入半成品的判断,哪些工序明细显示
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailIDStr"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable ProcessIsAutoInStock(DALExecuteArgs args, t_nDesc InvoiceDetailIDStr)
        {
            // Lists finished progress steps whose route step is flagged IsAutoInStock = 1. Each
            // row gives brand, procedure name, invoice number and line, and distinct removes
            // repeats from the join.
            string commandText = null;
            // The route is reached through the BOM door header of the line's item, and the
            // progress row must match a step on that route by procedure. The IN list is opened
            // here from ToIdList's integers and closed by the next statement.
            commandText = @"
select distinct CustomBrand,n.NCodeName as WorkProcedureNCodeName, d.InvoiceNo, d.InvoiceDetailID
from dbo.SMInvoiceDetail d
    inner join  dbo.PTProductionProcess p on
        p.InvoiceDetailID = d.InvoiceDetailID
    inner join dbo.MMBOMDoorHeader h on
        h.ItemNCodeID = d.ItemNCodeID
    inner join dbo.PTRouteDetail r on
        r.RouteNCodeID = h.RouteNCodeID and
	    p.WorkProcedureNCodeID = r.WorkProcedureNCodeID
    inner join dbo.PTWorkProcedure n on
        n.WorkProcedureNCodeID = r.WorkProcedureNCodeID
where d.InvoiceDetailID in (" + ToIdList(InvoiceDetailIDStr.Value);

            // ActualEndDate is not null selects steps that have been finished, such as those
            // PTProductionProcessSN_Finish stamped once the finished quantity reached the required
            // one.
            commandText = commandText + @") and
    ActualEndDate is not null and
        r.IsAutoInStock = 1
";
            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText);
        }


        /// <summary>
        /// 查找没有入库的销售单
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID">产品主键</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetUnInStockInvoice(DALExecuteArgs args, t_BigID ItemNCodeID)
        {

            // Finds the lines of one item whose InStockStatus is below 2, so statuses 0 and 1
            // qualify.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // The left outer join keeps lines that have no progress rows and returns them once
            // with a null WorkProcedureNCodeID. A line with five progress rows appears five times,
            // once per procedure. The inner join to MMItemBase supplies the item name and drops
            // lines whose item has no base row.
            commandText = @"
select d.InvoiceDetailID,p.WorkProcedureNCodeID,d.InvoiceQty,n.NCodeName,d.BOMHeaderID
from dbo.SMInvoiceDetail d
    left outer join dbo.PTProductionProcess p on
        p.InvoiceDetailID = d.InvoiceDetailID
    inner join dbo.MMItemBase n on
        n.NCodeItemID=d.ItemNCodeID
where InStockStatus < 2 and
        d.ItemNCodeID = @ItemNCodeID
";

            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            // 赋值
            if (ItemNCodeID != null)
                sqlParameterList.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));


            // 得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);
        }




        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID)
        {
            // Removes the progress rows of one invoice line and procedure together with their
            // work-team rows.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // The PTProductionWorkTeam rows are deleted first, while the subquery can still find
            // their progress IDs. With the statements the other way round, the subquery would
            // match nothing and those team rows would stay behind.
            commandText = @"
delete dbo.PTProductionWorkTeam
where ProductionProcessID in 
    (
        select ProductionProcessID
        from dbo.PTProductionProcess
        where InvoiceDetailID = @InvoiceDetailID and WorkProcedureNCodeID = @WorkProcedureNCodeID
    )

                delete
                from dbo.PTProductionProcess
                where InvoiceDetailID = @InvoiceDetailID and WorkProcedureNCodeID = @WorkProcedureNCodeID
";
            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            // 赋值
            if (InvoiceDetailID != null)
            {
                sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            }

            if (WorkProcedureNCodeID != null)
            {
                sqlParameterList.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            }

            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }




        /// <summary>
        /// 粘贴销售单生产工序时，自动把工序顺序更新到生产进度表中
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailIDStr"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BatchUpdateWorkProcedureSeq(DALExecuteArgs args, t_nLongDesc InvoiceDetailIDStr)
        {
            // Copies each route step's WorkProcedureSeq into DetailIndex of the matching progress
            // row for every listed invoice line, so progress rows follow route order. For example,
            // a step with sequence 3 gives its progress row DetailIndex 3. GetAllWorkProcedure
            // sums these same DetailIndex values.
            string commandText = null;

            // The route is found through the door header of the line's item. Progress rows with no
            // matching route step keep their DetailIndex. If several door headers of the item
            // reach the procedure, the row takes its sequence from one of them. The ID list comes
            // from ToIdList, so only integers and commas enter the text.
            commandText = string.Format(@"
update p
set p.DetailIndex = r.WorkProcedureSeq
from dbo.PTProductionProcess p
    inner join dbo.SMInvoiceDetail d on
        p.InvoiceDetailID = d.InvoiceDetailID
    inner join dbo.MMBOMDoorHeader h on
        h.ItemNCodeID = d.ItemNCodeID
    inner join dbo.PTRouteDetail r on
        r.RouteNCodeID = h.RouteNCodeID and
        r.WorkProcedureNCodeID = p.WorkProcedureNCodeID
where p.InvoiceDetailID in ({0})
", ToIdList(InvoiceDetailIDStr.Value));
            //执行
            DBHelper.ExecuteQueryUnCommitted(args, commandText);
        }




        /// <summary>
        /// 删除所有工序
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteAllByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // Clears the whole procedure list of one invoice line, deleting work-team rows first
            // for the same reason as in Delete. Barcode rows in PTProductionProcessSN are left
            // alone; PTProductioinProcessSN_DeleteByInvoiceDetailID removes those.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            commandText = @"
delete dbo.PTProductionWorkTeam
where ProductionProcessID in 
    (
        select ProductionProcessID
        from dbo.PTProductionProcess
        where InvoiceDetailID = @InvoiceDetailID 
    )
                delete
                from dbo.PTProductionProcess
                where InvoiceDetailID = @InvoiceDetailID 
";
            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            // 赋值
            if (InvoiceDetailID != null)
            {
                sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            }

            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }





        /// <summary>
        /// 获取PTWorkProcedureRefDevice配置
        /// </summary>
        /// <param name="args"></param>
        /// <param name="DeviceName">设备名称</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable PTWorkProcedureRefDevice_Get(DALExecuteArgs args, t_nDesc DeviceName)
        {
            // commandText starts empty and sqlParameterList stays null. When DeviceName is null,
            // both are passed on in that state.
            TSDbParameterCollection sqlParameterList = null;
            var commandText = "";
            if (DeviceName != null)
            {
                // Resolves a device name to its procedures through ERP_ConstConfig rows with
                // FieldName 'DeviceTypeName', matching ConstText to the name and ConstValue to
                // DeviceType. The left outer joins keep a matching config row even when no
                // procedure is mapped to that device type. In that case the single row has null
                // procedure columns rather than the result being empty.
                commandText = @"
select	d.WorkProcedureNCodeId, p.NCode as WorkProcedureNCode, p.NCodeName as WorkProcedureNCodeName
from	dbo.ERP_ConstConfig	c
	left outer join dbo.PTWorkProcedureRefDevice d on 
		c.ConstValue = d.DeviceType 
	left outer join dbo.PTWorkProcedure p on 
		p.WorkProcedureNCodeID = d.WorkProcedureNCodeID
where   c.FieldName = 'DeviceTypeName' and c.ConstText = @DeviceName
";

                sqlParameterList = new TSDbParameterCollection();
                sqlParameterList.Add(new TSDbParameter("DeviceName", DeviceName));
            }
            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);
        }



        /// <summary>
        /// 根据条码获取出销售明细
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceSNCode">销售单条码</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable SMInvoiceDetail_Get(DALExecuteArgs args, t_nDesc InvoiceSNCode)
        {
            // Resolves a scanned invoice barcode to its line key and brand. If several lines carry
            // the same code, all of them are returned.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            commandText = @"
			select InvoiceDetailID,CustomBrand
			from dbo.SMInvoiceDetail 
            where  InvoiceSNCode=@InvoiceSNCode
";

            sqlParameterList = new TSDbParameterCollection();

            if (InvoiceSNCode != null)
                sqlParameterList.Add(new TSDbParameter("InvoiceSNCode", InvoiceSNCode));
            
            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);
        }




        /// <summary>
        /// 插入同步日志
        /// </summary>
        /// <param name="args"></param>
        /// <param name="WorkProcedureNCodeName">工序名称</param>
        /// <param name="DeviceTypeName">设备类型(订单条码)</param>
        /// <param name="SourceInvoiceSNCode">源订单条码</param>
        /// <param name="CustomBrand">品牌</param>
        /// <param name="SynchroMsg">同步信息</param>
        /// <param name="SynchroStatus">同步状态(成功状态不插入，失败才插入)</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSynchroLog(DALExecuteArgs args, t_nDesc WorkProcedureNCodeName, t_nDesc DeviceTypeName, t_nDesc SourceInvoiceSNCode, t_nDesc CustomBrand, t_nDesc SynchroMsg, t_nDesc SynchroStatus)
        {
            // Writes one row to the synchronisation log, except when a repeated non-success status
            // would be added for the same source barcode.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // The batch returns early only when the status differs from '成功' and the log already
            // holds a non-'成功' row for this SourceInvoiceSNCode. Thus a second failure for a
            // barcode is skipped, while a '成功' row is always inserted, even after earlier
            // failures. A null status makes the <> test unknown, so it is inserted. SynchroTime is
            // the server's current time and SynchroFrom is the fixed text '客户端'.
            commandText = @"
if @SynchroStatus<>'成功' and exists(select 1 from dbo.PTWorkProcedureSynchroLog where SourceInvoiceSNCode=@SourceInvoiceSNCode and SynchroStatus<>'成功')
begin
    return
end

             insert dbo.PTWorkProcedureSynchroLog(SynchroTime, SynchroFrom, SynchroBy, WorkProcedureNCodeName, DeviceTypeName, SourceInvoiceSNCode, CustomBrand, SynchroMsg,SynchroStatus)
             values(getdate() ,'客户端',@LoginName,@WorkProcedureNCodeName, @DeviceTypeName, @SourceInvoiceSNCode, @CustomBrand, @SynchroMsg,@SynchroStatus)";

            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            // 赋值
            sqlParameterList.Add(new TSDbParameter("WorkProcedureNCodeName", WorkProcedureNCodeName));
            sqlParameterList.Add(new TSDbParameter("DeviceTypeName", DeviceTypeName));
            sqlParameterList.Add(new TSDbParameter("SourceInvoiceSNCode", SourceInvoiceSNCode));
            sqlParameterList.Add(new TSDbParameter("CustomBrand", CustomBrand));
            sqlParameterList.Add(new TSDbParameter("SynchroMsg", SynchroMsg));
            sqlParameterList.Add(new TSDbParameter("SynchroStatus", SynchroStatus));
            // SynchroBy comes from the login carried in args rather than from a method argument,
            // so the log names the caller of this method.
            sqlParameterList.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }




        /// <summary>
        /// 按工序编码检索生产进度条码
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProcessSNCode"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable PTProductionProcessSN_GetByCode(DALExecuteArgs args, t_nDesc ProcessSNCode)
        {

            // When ProcessSNCode is null, a null command text and a null parameter collection are
            // passed on.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;
            if (ProcessSNCode != null)
            {
                // rtrim on both sides makes trailing spaces irrelevant, so 'P001  ' matches a
                // stored 'P001'. Leading spaces still count.
                commandText =
                    @"
select *
from dbo.PTProductionProcessSN
where rtrim(ProcessSNCode) = rtrim(@ProcessSNCode)
"
                    ;
                    sqlParameterList = new TSDbParameterCollection();
                    sqlParameterList.Add(new TSDbParameter("ProcessSNCode", ProcessSNCode));
            }

            //得出DataTable
            return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);
        }




        /// <summary>
        /// 检索PTProductionProcess表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProductionProcessID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable PTProductionProcess_Get(DALExecuteArgs args, t_BigID ProductionProcessID)
        {

            // Returns a progress row with its procedure name and the route of its line's item.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;
            if (ProductionProcessID != null)
            {
                // The route comes through the item's BOM door header with inner joins. A progress
                // row whose item has no door header is not returned, and an item with two door
                // headers yields two rows for the same ProductionProcessID.
                commandText =
                    @"
select p.*,n.NCodeName as WorkProcedureNCodeName, h.RouteNCodeID
from dbo.PTProductionProcess p
    inner join dbo.PTWorkProcedure n on
        n.WorkProcedureNCodeID = p.WorkProcedureNCodeID
    inner join dbo.SMInvoiceDetail d on 
        d.InvoiceDetailID = p.InvoiceDetailID
    inner join dbo.MMBOMDoorHeader h on
        h.ItemNCodeID = d.ItemNCodeID
where p.ProductionProcessID = @ProductionProcessID
"
                    ;
                    sqlParameterList = new TSDbParameterCollection();
                    sqlParameterList.Add(new TSDbParameter("ProductionProcessID", ProductionProcessID));
            }

            //得出DataTable
            return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);

        }




        /// <summary>
        /// 获取当前进度条码流水号
        /// </summary>
        /// <param name="args"></param>
        /// <param name="CurrentFont">当前进度条码流水码前缀(进度条码前缀)</param>
        /// <param name="ProcessSNCode">返回值：进度条码</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetMaxCode(DALExecuteArgs args, t_Desc CurrentFont, out t_nDesc ProcessSNCode)
        {

            // Returns the highest existing barcode that starts with CurrentFont.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // Assigned first because the out value is read when it goes into the parameter list.
            ProcessSNCode = new t_nDesc("");
            
            // Ordering is by string, so codes compare character by character. With prefix 'A',
            // 'A0010' sorts above 'A0009' when lengths match, but 'A9' sorts above 'A10'. In LIKE,
            // any % or _ inside CurrentFont acts as a wildcard rather than a literal.
            commandText =
                @"

    select 	top 1 @ProcessSNCode = ProcessSNCode 
	from 	dbo.PTProductionProcessSN
	where	ProcessSNCode like @CurrentFont+'%'
	order by ProcessSNCode desc

";

            sqlParameterList = new TSDbParameterCollection();
            sqlParameterList.Add(new TSDbParameter("CurrentFont", CurrentFont));
            sqlParameterList.Add(new TSDbParameter("ProcessSNCode", ProcessSNCode, true));

            // The select only assigns a variable, so the useful result is the output parameter
            // read from the collection afterwards, not the return value.
            DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);
            // 处理输出参数
            ProcessSNCode.Value = sqlParameterList["ProcessSNCode"].Value.ToString();
        }




        /// <summary>
        /// 获取生产进度顺序
        /// </summary>
        /// <param name="args"></param>
        /// <param name="RouteNCodeID">工序图主键</param>
        /// <param name="WorkProcedureNCodeID">工序编号主键</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable PTRouteDetail_Get(DALExecuteArgs args, t_BigID RouteNCodeID,t_BigID WorkProcedureNCodeID)
        {

            // Returns the route step for one route and procedure, which carries that procedure's
            // position in the route.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;
            // Only WorkProcedureNCodeID is tested. RouteNCodeID is added whenever the query runs,
            // and when the procedure key is null a null command text is passed on.
            if (WorkProcedureNCodeID!=null)
            {    
                commandText =
                    @"
select *
from dbo.PTRouteDetail
where RouteNCodeID = @RouteNCodeID and WorkProcedureNCodeID = @WorkProcedureNCodeID
"
                    ;
                    sqlParameterList = new TSDbParameterCollection();
                    sqlParameterList.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));
                    sqlParameterList.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            }

            //得出DataTable
            return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);

        }




        /// <summary>
        /// 插入生产进度条码表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID">销售明细表(PTSMInvoiceDetail)的内码</param>
        /// <param name="ProductionProcessID">返回值：生产进度主键</param>
        /// <param name="WorkProcedureNCodeID">工序编号主键(PTWorkProcedure)</param>
        /// <param name="WorkProcedureQty">工序数量</param> 
        /// <param name="ProcessSNName">序列号名称</param>
        /// <param name="ProcessSNCode">序列号编码</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PTProductionProcessSN_Insert(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ProductionProcessID, t_BigID WorkProcedureNCodeID, t_Qty WorkProcedureQty,  t_nDesc ProcessSNName, t_nDesc ProcessSNCode)
        {
            // Creates one barcode row in its initial state: status 0, finished quantity 0, print
            // count 0, and every plan, actual and print date null. PTProductionProcessSN_Finish
            // later moves it to status 2 and PTProductionProcessSN_UnFinish to status 1.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // ProcessSNCode is stored exactly as given. GetMaxCode reads the current highest code
            // for a prefix.
            commandText = @"

insert dbo.PTProductionProcessSN
( InvoiceDetailID, ProductionProcessID, WorkProcedureNCodeID, WorkProcedureQty, ProcedureFinishQty, PlanBeginDate, PlanEndDate, ActualBeginDate, ActualEndDate, PrintCount, PrintTime, ProcessSNName, ProcessSNCode, ProcessStatus
)
values(@InvoiceDetailID, @ProductionProcessID, @WorkProcedureNCodeID, @WorkProcedureQty, 0, null, null, null, null, 0, null, @ProcessSNName, @ProcessSNCode, 0)
";

            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            // 赋值
            sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // ProductionProcessID links the barcode to its progress row. The finish and unfinish
            // methods rely on it to find the row whose quantities they change.
            sqlParameterList.Add(new TSDbParameter("ProductionProcessID", ProductionProcessID));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureQty", WorkProcedureQty));
            sqlParameterList.Add(new TSDbParameter("ProcessSNName", ProcessSNName));
            sqlParameterList.Add(new TSDbParameter("ProcessSNCode", ProcessSNCode));
           

            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }




        /// <summary>
        /// 按销售单明细内码删除，重新生产序列号
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PTProductioinProcessSN_DeleteByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // Deletes every barcode row of one invoice line so that a new set can be issued.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;
            // When InvoiceDetailID is null, a null command text and a null parameter collection
            // are passed on.
            if (InvoiceDetailID != null)
            {
                commandText = @"
delete dbo.PTProductionProcessSN
where InvoiceDetailID=@InvoiceDetailID
"
;
                sqlParameterList = new TSDbParameterCollection();
                sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));


            }

            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);

        }




        /// <summary>
        /// 检验通过序列码消减工序数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProcessSNCode">生产进度条码流水号表(PTProductionProcessSN)的进度条码编码</param>
        /// <param name="InvoiceDetailID">订单明细主键，若检验所有通过下面两个字段都必须传入</param>
        /// <param name="ProcedureFinishQty">进度工序完成数量</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PTProductionProcessSN_Finish(DALExecuteArgs args, t_nDesc ProcessSNCode, t_BigID InvoiceDetailID, t_Qty ProcedureFinishQty)
        {
            // Records a passed barcode and rolls its quantity into the progress row it belongs to.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // The barcode's progress key is captured first; an unknown barcode leaves it null, so
            // both progress updates match no row. The finished quantity is added, with a null
            // treated as 0, and only then compared with WorkProcedureQty in the separate last
            // update, which therefore sees the new sum. Example: required 10, already 6, adding 4
            // gives 10 >= 10, so ActualEndDate is set to now. Adding 3 gives 9, so it is set to
            // null. Calling twice with one barcode adds the quantity twice.
            commandText = @"
declare @ProductionProcessID        t_BigID
select  @ProductionProcessID = ProductionProcessID
from dbo.PTProductionProcessSN
where rtrim(ProcessSNCode) = rtrim(@ProcessSNCode)

update dbo.PTProductionProcessSN
set ProcessStatus = 2,
    ProcedureFinishQty = @ProcedureFinishQty,
    ActualEndDate = getdate()
where rtrim(ProcessSNCode) = rtrim(@ProcessSNCode)

update dbo.PTProductionProcess
set ProcedureFinishQty = isnull(ProcedureFinishQty,0) + @ProcedureFinishQty
where ProductionProcessID = @ProductionProcessID 

update dbo.PTProductionProcess
set ActualEndDate = (case when isnull(ProcedureFinishQty,0)>=isnull(WorkProcedureQty,0) then getdate() else null end)
where ProductionProcessID = @ProductionProcessID 
";

            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            if (InvoiceDetailID != null) sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // The same quantity is written onto the barcode row and added to the progress row's
            // running total.
            sqlParameterList.Add(new TSDbParameter("ProcedureFinishQty", ProcedureFinishQty));
            sqlParameterList.Add(new TSDbParameter("ProcessSNCode", ProcessSNCode));
             

            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }




        /// <summary>
        /// 通过工序，就扣减工序数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProcessSNCode">生产进度条码流水号表(PTProductionProcessSN)的进度条码编码</param>
        /// <param name="InvoiceDetailID">订单明细主键，若检验所有通过下面两个字段都必须传入</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PTProductionProcessSN_UnFinish(DALExecuteArgs args, t_nDesc ProcessSNCode,t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // The barcode row is reset to status 1. Only the progress row of the invoice line that
            // owns this barcode has its finish quantity zeroed and its end date cleared.
            commandText = @"

update dbo.PTProductionProcessSN
set ProcessStatus = 1,
    ProcedureFinishQty = 0,
    ActualEndDate = null
where rtrim(ProcessSNCode) = rtrim(@ProcessSNCode)

update dbo.PTProductionProcess
set ActualEndDate = null,
    ProcedureFinishQty = 0
where InvoiceDetailID = @InvoiceDetailID
  and ProductionProcessID in (select ProductionProcessID from dbo.PTProductionProcessSN where rtrim(ProcessSNCode) = rtrim(@ProcessSNCode))
";

            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            // Both updates can run without effect: an unknown barcode changes no barcode row, and
            // the subquery then matches no progress row. The progress total is reset, not reduced,
            // so a row at 10 from two barcodes of 5 each drops to 0 when one of them is undone.
            if (InvoiceDetailID != null) sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            sqlParameterList.Add(new TSDbParameter("ProcessSNCode", ProcessSNCode));
            
            
            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }




        /// <summary>
        /// 修改工序数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <param name="WorkProcedureQty"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateWorkProcedureQty(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_Qty WorkProcedureQty)
        {
            // Changes only the required quantity of every progress row for the pair; ActualEndDate
            // and ProduceCompleteTime are not recomputed. PTProductionProcessSN_Finish and
            // AutoComplete compare finished quantities with this value, so a new target takes
            // effect on their next call.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            commandText = @"
update dbo.PTProductionProcess
            set WorkProcedureQty = @WorkProcedureQty
            where InvoiceDetailID = @InvoiceDetailID and
                    WorkProcedureNCodeID = @WorkProcedureNCodeID
";

            sqlParameterList = new TSDbParameterCollection();
            sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureQty", WorkProcedureQty));


            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }



        /// <summary>
        /// 检索订单详细数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceSNCode"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetInvoiceDetailByInvoiceSNCode(DALExecuteArgs args, t_nDesc InvoiceSNCode)
        {
            // Returns all columns of the lines carrying an invoice barcode. SMInvoiceDetail_Get
            // runs the same lookup but returns only the key and brand.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            commandText = @"
select *
from SMInvoiceDetail
where InvoiceSNCode=@InvoiceSNCode
";

            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            // 赋值
            if (InvoiceSNCode != null)
                sqlParameterList.Add(new TSDbParameter("InvoiceSNCode", InvoiceSNCode));


            // 得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);
        }




        /// <summary>
        /// 按BOMHeaderID检索出，各参数是否选择，用于显示用（扫描报工用）
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID">订单BOM表(MMBOMHeader)的主键</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetBOMHeaderParmValueByBOMHeaderID(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            // Returns the parameter values stored for one order BOM, each with its parameter code,
            // name and database type.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;
            // The inner join keeps only parameters defined with ParamType = 0, so values of other
            // parameter types are left out. When BOMHeaderID is null, a null command text is
            // passed on.
            if (BOMHeaderID != null)
            {
                commandText =
                    @"
select  v.BOMHeaderID, v.BOMDoorParmID, p.BOMParmCode,
	v.BOMDoorParmValue, p.BOMParmName, p.DoorParmDBType
from dbo.MMBOMHeaderParmValue v
	inner join dbo.MMBOMDoorParm p on
		v.BOMDoorParmID = p.BOMDoorParmID	and
		p.ParamType = 0
where v.BOMHeaderID=@BOMHeaderID
"
                    ;
                sqlParameterList = new TSDbParameterCollection();
                sqlParameterList.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            }

            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, sqlParameterList);
        }





        /// <summary>
        /// 获取订单明细工序最后一次扫描时间
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID">销售明细内码</param>
        /// <param name="WorkProcedureNcodeID">工序主键</param>
        /// <param name="LastScanDate">扫描日期</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetLastScanTime(DALExecuteArgs args, t_BigID InvoiceDetailID,t_BigID WorkProcedureNcodeID ,out t_DTSmall LastScanDate)
        {
            // Reads the most recent ActualBeginDate recorded for one invoice line and procedure.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;
            // The out value is assigned first because it is read when it goes into the parameter
            // list. The batch then assigns it through @LastScanDate.
            LastScanDate = new t_DTSmall();
            // With several matching rows, top 1 with the descending order keeps the latest
            // ActualBeginDate.
            commandText = @"
select top 1 @LastScanDate=ActualBeginDate from  dbo.PTProductionProcess
            where InvoiceDetailID = @InvoiceDetailID
              and WorkProcedureNcodeID=@WorkProcedureNcodeID
             order by ActualBeginDate desc
                   
";
            sqlParameterList = new TSDbParameterCollection();
            sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            sqlParameterList.Add(new TSDbParameter("WorkProcedureNcodeID", WorkProcedureNcodeID));
            // In SQL Server, nulls sort lowest, so the descending order places rows with a date
            // ahead of rows without one. When no row matches, the select assigns nothing.
            sqlParameterList.Add(new TSDbParameter("LastScanDate", LastScanDate, true));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
            // An empty text form of the output, which is what DBNull gives, becomes a null date.
            // Any other value is parsed back with DateTime.Parse under the current culture.
            if (string.IsNullOrEmpty(sqlParameterList["LastScanDate"].Value.ToString()))
                LastScanDate.Value = null;
            else
                LastScanDate.Value = DateTime.Parse(sqlParameterList["LastScanDate"].Value.ToString());
        }




        /// <summary>
        /// 按照客户品牌,检索销售单条码
        /// </summary>
        /// <param name="args"></param>
        /// <param name="CustomBrand">客户品牌(自动生成的)</param>
        /// <param name="InvoiceSNCode">销售单条码</param>
        /// <param name="InvoiceDetailID">销售明细内码</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetSNCodeByCustomBrand(DALExecuteArgs args, t_nDesc CustomBrand, out t_nDesc InvoiceSNCode, out t_BigID InvoiceDetailID)
        {
            // Looks up one invoice line by its customer brand and returns its barcode and key.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            InvoiceSNCode = new t_nDesc();
            InvoiceDetailID = new t_BigID();

            // Both outputs are assigned from the same row in one select, so they belong to the
            // same line. When several lines share the brand, they come from whichever row is
            // assigned last.
            commandText = @"
select @InvoiceSNCode=InvoiceSNCode ,@InvoiceDetailID=InvoiceDetailID
from  dbo.SMInvoiceDetail
where CustomBrand = @CustomBrand                
";
            
            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            // 赋值
            sqlParameterList.Add(new TSDbParameter("CustomBrand", CustomBrand));
            sqlParameterList.Add(new TSDbParameter("InvoiceSNCode", InvoiceSNCode, true));
            sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID, true));
            // 执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);

            // 赋值
            InvoiceSNCode.SetValueWithObject(sqlParameterList["InvoiceSNCode"].Value);
            // Both values are read back after execution through the collection entries registered
            // with the true flag.
            InvoiceDetailID.SetValueWithObject(sqlParameterList["InvoiceDetailID"].Value);
        }




        /// <summary>
        /// 按一次检索出多个销售订单的BOM 的参数
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderIDStr">若果为空返回所有BOM参数</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetBOMHeaderParmValueByBOMHeaderIDs(DALExecuteArgs args, t_BigDesc BOMHeaderIDStr)
        {
            // Fetches the BOM parameter values of several order BOMs in one query, using the same
            // ParamType = 0 filter as the single-key method.
            string BOMHeaderIDStr2 = null, commandText = null;
            // IsNullOrWhiteSpace also covers a null Value, so both null and blank input take the
            // first branch.
            if (string.IsNullOrWhiteSpace(BOMHeaderIDStr.Value))
            {
                // With a blank list, the IN clause filters on BOMHeaderID 0 and does not receive
                // an empty list.
                BOMHeaderIDStr2 = "0";
            }
            else
            {
                // A non-blank list whose parts are all non-numeric comes back from ToIdList as an
                // empty string.
                BOMHeaderIDStr2 = ToIdList(BOMHeaderIDStr.Value);
            }

            commandText = string.Format(@"
select  v.BOMHeaderID, v.BOMDoorParmID, p.BOMParmCode, v.BOMDoorParmValue, p.BOMParmName, p.DoorParmDBType
from    dbo.MMBOMHeaderParmValue v
	inner join dbo.MMBOMDoorParm p on
		v.BOMDoorParmID = p.BOMDoorParmID	and
		p.ParamType = 0
where   v.BOMHeaderID in ({0})
", BOMHeaderIDStr2);

            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText);


        }




        /// <summary>
        /// 自动判断销售单产品是否完成
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AutoComplete(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // AllWorkProcedureComplete sets each finished quantity equal to its required quantity.
            // After it, this check finds no mismatch for the line and stamps ProduceCompleteTime.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // Completion is judged only on steps with isShowInWorkProcess = 1, and both branches
            // are needed because a finished step can later be reopened. If any shown step has
            // ProcedureFinishQty unequal to WorkProcedureQty, the completion time is cleared;
            // otherwise it is stamped now. A null finish quantity counts as 0. A null
            // WorkProcedureQty makes the <> comparison unknown, so that row is not counted as
            // unfinished. A line with no shown
            // steps at all is marked complete.
            commandText = @"
--可能存在把完成的工序改为未完成，所以两种情况都要更新。
if exists (select 1 
			from dbo.PTProductionProcess pp
			inner join PTWorkProcedure wp on
				pp.WorkProcedureNCodeID=wp.WorkProcedureNCodeID
			where InvoiceDetailID = @InvoiceDetailID 
				and isnull(ProcedureFinishQty,0)<>WorkProcedureQty 
				and isShowInWorkProcess=1)
begin       
	update  d
    set     ProduceCompleteTime=null        
	from    dbo.SMInvoiceDetail d
	where InvoiceDetailID = @InvoiceDetailID
end
else
begin
 	update  d
    set     ProduceCompleteTime=getdate()
	from    dbo.SMInvoiceDetail d
	where InvoiceDetailID = @InvoiceDetailID   
end
";

            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            // 赋值
            sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));


            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }




        /// <summary>
        /// 销售明细的所有工序都扫描完了
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AllWorkProcedureComplete(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // Marks every progress row of one invoice line as done in a single statement.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // Both actual dates receive the same current time, the finished quantity becomes the
            // required quantity, and Description is cleared. Barcode rows keep their status, since
            // only PTProductionProcess changes. A row with a null WorkProcedureQty ends with a
            // null finished quantity.
            commandText = @"
update dbo.PTProductionProcess
set ActualBeginDate = getdate(),
    ActualEndDate = getdate(),
    ProcedureFinishQty = WorkProcedureQty,
    Description = ''
where InvoiceDetailID = @InvoiceDetailID
";

            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            // 赋值
            sqlParameterList.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));


            //执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterList);
        }




        /// <summary>
        /// 得到系统配置数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="ConfigKey"></param>
        /// <param name="ConfigValue"></param>
        /// <param name="ConfigSort"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SBConfig_Get(DALExecuteArgs args, t_BigID SessionID, t_Desc ConfigKey, out t_nDesc ConfigValue, out t_SmallID  ConfigSort)
        {
            // Reads one system setting and its sort value, falling back to the setting's defaults.
            TSDbParameterCollection sqlParameterList = null;
            string commandText = null;

            // Both outs are assigned first because they are read when they are added to the
            // parameter list.
            ConfigValue = new t_nDesc();
            ConfigSort = new t_SmallID();

            // SBConfigValue is tried first, and the SBConfig defaults are used only when it has no
            // row for the key. @@rowcount is read directly after each select, so a statement
            // placed between a select and its check would change what the check sees. If neither
            // table has the key, raiserror issues message 80001 at severity 11, which SQL Server
            // reports as an error. The return then leaves the outputs unassigned.
            commandText = @"
select	@ConfigValue = ConfigValue,
	@ConfigSort = ConfigSort
from	dbo.SBConfigValue
where	ConfigKey = @ConfigKey

if	@@rowcount = 0
begin
	select	@ConfigValue = DefaultValue,
		@ConfigSort = DefaultConfigSort
	from	dbo.SBConfig
	where	ConfigKey = @ConfigKey

	if	@@rowcount = 0
	begin
		-- 指定的系统设置项{0}不存在。
		raiserror( 80001, 11, 1, 60177, @ConfigKey ) with seterror
		return 
	end
end
";

            // 创建参数
            sqlParameterList = new TSDbParameterCollection();

            // 赋值
            sqlParameterList.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            sqlParameterList.Add(new TSDbParameter("SessionID", SessionID));
            sqlParameterList.Add(new TSDbParameter("ConfigKey", ConfigKey));
            // Output parameters are read back through the collection once the batch has run.
            sqlParameterList.Add(new TSDbParameter("ConfigValue", ConfigValue, true));
            sqlParameterList.Add(new TSDbParameter("ConfigSort", ConfigSort, true));

            // 执行
            DBHelper.ExecuteNonQuery(args, CommandType.Text,  commandText, sqlParameterList, true);

            // 处理输出参数
            ConfigValue.SetValueWithObject(sqlParameterList["ConfigValue"].Value);
            ConfigSort.SetValueWithObject(sqlParameterList["ConfigSort"].Value);

        }




        /// <summary>
        /// 得到生产进度
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailIDStr"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetPTProductionProcess(DALExecuteArgs args, t_nDesc InvoiceDetailIDStr)
        {
            // Reads the progress columns for several invoice lines straight from
            // PTProductionProcess, without the route or BOM joins that GetRouteDetail uses.
            string commandText = null;
            // Only rows with a null ProductionTaskNo are returned; rows tied to a production task
            // are read by GetPTTaskWorkProcedure. WorkProcedureQty is reported as 0 when null, and
            // the ID list passes through ToIdList.
            commandText = string.Format(@"
select isnull(w.WorkProcedureQty,0) as WorkProcedureQty,w.Description,w.InvoiceDetailID,w.ProductionProcessID,
    w.WorkProcedureNCodeID,w.ActualEndDate,w.ProcedureFinishQty,w.PlanBeginDate,w.PlanEndDate,
    p.NCodeName
from PTProductionProcess w
	inner join dbo.PTWorkProcedure p on 
		p.WorkProcedureNCodeID = w.WorkProcedureNCodeID
where w.InvoiceDetailID in ({0}) and w.ProductionTaskNo is null
", ToIdList(InvoiceDetailIDStr.Value));

            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText);
        }

        /// <summary>
        /// Returns the progress rows of one production task with the task's name. The inner join
        /// drops progress rows whose task number has no PTProductionTask row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetPTTaskWorkProcedure(DALExecuteArgs args, t_nDesc ProductionTaskNo)
        {
            var commandText = @"
select 
    pp.WorkProcedureQty, pp.ProcedureFinishQty, pp.ActualBeginDate, pp.WorkProcedureNCodeID, pp.ProductionTaskNo, pp.Description, pt.ProductionTaskName 
from PTProductionProcess pp 
inner join PTProductionTask pt on pp.ProductionTaskNo = pt.ProductionTaskNo 
where 
    pp.ProductionTaskNo = @ProductionTaskNo";
            var parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ProductionTaskNo", ProductionTaskNo));
            //得出DataTable
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, parameters);
        }

        /// <summary>
        /// 把逗号分隔的主键串整理为只含数字的列表
        /// </summary>
        /// <param name="idStr"></param>
        /// <returns></returns>
        private static string ToIdList(string idStr)
        {
            // A null input returns null, and callers format the result directly into SQL text.
            if (idStr == null) return null;

            var ids = new StringBuilder();
            // Each comma-separated part is trimmed of whitespace, then of single quotes, and kept
            // only if it parses as a long. Example: " 7, '8',x,9.5,10" gives "7,8,10", because "x"
            // and "9.5" fail to parse and are skipped silently.
            foreach (var part in idStr.Split(','))
            {
                long id;
                if (!long.TryParse(part.Trim().Trim('\''), out id)) continue;
                // A comma is written only between kept values, so skipped parts leave no empty
                // slots. An input with no valid part yields an empty string.
                if (ids.Length > 0) ids.Append(',');
                // The parsed number is appended, not the original text, so a form such as '007'
                // becomes 7.
                ids.Append(id);
            }
            return ids.ToString();
        }
    }

}
