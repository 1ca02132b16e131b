/*
 * Reads and writes planned dates for rows of PTProductionProcess and the planned start date on
 * SMInvoiceDetail. Each method builds one SQL text with named TSDbParameter values and runs it
 * through DBHelper under the caller's DALExecuteArgs. Reads are cast to DataTable and return
 * ProductionProcessID, which ProductProcessProjectInvoice_Update and PTProductionProcess_Update
 * take as their key. Update instead matches rows by invoice detail and work procedure together.
 * The methods share no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;
using ZENROVIO.DALFactoryPT;

namespace ZENROVIO.DALMSSQLPT
{
    #region "DALPTProductProcessProjectInvoice"

    /// <summary>
    /// 产品工序配置
    /// </summary>
	public class DALPTProductProcessProjectInvoice : ZENROVIO.IDALPT.IDALPTProductProcessProjectInvoice
	{
        #region generate function

		#region "Insert"

		/// <summary>
		/// 产品工序配置 Insert Records
		/// </summary>
		public void Insert ( DALExecuteArgs args , out t_BigID InvoiceDetailID , t_BigID WorkProcedureNCodeID , t_DTSmall ACTBegin , t_DTSmall ACTEnd )
		{
			InvoiceDetailID = default ( t_BigID ) ;
		}


		#endregion

		#region "Update"

		/// <summary>
		/// Update Records
		/// </summary>
		public void Update ( DALExecuteArgs args , t_BigID InvoiceDetailID , t_BigID WorkProcedureNCodeID , t_DTSmall ACTBegin , t_DTSmall ACTEnd )
		{
			TSDbParameterCollection prams = null ;
			// Both planned dates are overwritten from ACTBegin and ACTEnd, and only rows matching
			// both the work procedure and the invoice detail are touched.
			string cmdText =
				@"
update dbo.PTProductionProcess
set PlanBeginDate = @ACTBegin,
    PlanEndDate = @ACTEnd
where WorkProcedureNCodeID = @WorkProcedureNCodeID and InvoiceDetailID=@InvoiceDetailID

" ;

            // Nothing is sent to the database when neither ACTBegin nor ACTEnd holds a value.
            // ACTEnd is checked only if ACTBegin is empty. With ACTBegin empty and ACTEnd set, the
            // check passes and both are still bound, so PlanBeginDate is written from the empty
            // ACTBegin.
            System.DateTime? ACTCompare = null;
            ACTCompare = ACTBegin.Value;
            if ( !ACTCompare.HasValue )
            {
                ACTCompare = ACTEnd.Value;
                if ( !ACTCompare.HasValue )
                    return ;
            }

			prams = new TSDbParameterCollection ( ) ;

			prams.Add ( new TSDbParameter ( "WorkProcedureNCodeID" , WorkProcedureNCodeID ) ) ;
			prams.Add ( new TSDbParameter ( "InvoiceDetailID" ,    InvoiceDetailID, true ) ) ;

                prams.Add ( new TSDbParameter ( "ACTBegin" , ACTBegin ) ) ;
            
                 prams.Add ( new TSDbParameter ( "ACTEnd" , ACTEnd ) ) ;
         
			int rtnVal = DBHelper.ExecuteNonQuery ( args , CommandType.Text , cmdText , prams ) ;


			return ;
		}

        /// <summary>
        /// Sets both planned dates of the one row with this ProductionProcessID, and writes them
        /// whatever they hold, with no empty check as in Update.
        /// </summary>
        public void ProductProcessProjectInvoice_Update(DALExecuteArgs args, t_BigID ProductionProcessID, t_DT PlanBeginDate, t_DT PlanEndDate)
        {
            TSDbParameterCollection prams = null;

            string cmdText =
  @"
update 
dbo.PTProductionProcess
set 
PlanBeginDate=@PlanBeginDate,
PlanEndDate=@PlanEndDate
where 
ProductionProcessID=@ProductionProcessID
";
            prams = new TSDbParameterCollection();

            prams.Add(new TSDbParameter("PlanBeginDate", PlanBeginDate));
            prams.Add(new TSDbParameter("PlanEndDate", PlanEndDate));
            prams.Add(new TSDbParameter("ProductionProcessID", ProductionProcessID));

            int rtnVal = DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, prams);


            return;
        }
		#endregion

        /// <summary>
        /// Returns one invoice detail's process rows with their sequence and work days from the
        /// route detail. The route comes through the detail's BOMDoorHeaderID and is matched on the
        /// same work procedure. Because these are inner joins, a row lacking any link is left out.
        /// </summary>
        public DataTable GetProductionProcess(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection prams = null;

            string cmdText = @"
select 
    p.InvoiceDetailID,p.ProcedureProductionQty,p.WorkProcedureQty,p.WorkProcedureNCodeID,
    p.WorkProcedureType,p.WorkTeamNCodeID,b.WorkProcedureSeq,b.WorkDays,p.ProductionProcessID
from 
    dbo.PTProductionProcess p
    inner join dbo.SMInvoiceDetail d on d.InvoiceDetailID= p.InvoiceDetailID
	inner join dbo.MMBOMDoorHeader bh on bh.BOMDoorHeaderID = d.BOMDoorHeaderID
    inner join PTRouteDetail b on p.WorkProcedureNCodeID = b.WorkProcedureNCodeID and b.RouteNCodeID = bh.RouteNCodeID
where 
    p.InvoiceDetailID=@InvoiceDetailID
";
            prams = new TSDbParameterCollection();

            prams.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, cmdText, prams);
        }

        /// <summary>
        /// Writes the date on the invoice detail row itself, not on its process rows.
        /// </summary>
        public void PlanStartWorkingDate_Update(DALExecuteArgs args, t_BigID InvoiceDetailID, t_DTSmall PlanStartWorkingDate)
        {
            TSDbParameterCollection prams = null;
            string cmdText =  @"
update 
    SMInvoiceDetail
set 
    PlanStartWorkingDate=@PlanStartWorkingDate
where 
    InvoiceDetailID=@InvoiceDetailID
";

            prams = new TSDbParameterCollection();

            prams.Add(new TSDbParameter("PlanStartWorkingDate", PlanStartWorkingDate));
            prams.Add(new TSDbParameter("InvoiceDetailID",InvoiceDetailID));

            int rtnVal = DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, prams);
        }

        /// <summary>
        /// Same statement as ProductProcessProjectInvoice_Update, keyed by ProductionProcessID.
        /// </summary>
        public void PTProductionProcess_Update(DALExecuteArgs args, t_BigID ProductionProcessID, t_DT PlanBeginDate, t_DT PlanEndDate)
        {
            TSDbParameterCollection prams = null;

            string cmdText =
@"
update 
    dbo.PTProductionProcess
set 
    PlanBeginDate=@PlanBeginDate,
    PlanEndDate=@PlanEndDate
where 
    ProductionProcessID=@ProductionProcessID
";
            prams = new TSDbParameterCollection();

            prams.Add(new TSDbParameter("PlanBeginDate", PlanBeginDate));
            prams.Add(new TSDbParameter("PlanEndDate", PlanEndDate));
            prams.Add(new TSDbParameter("ProductionProcessID", ProductionProcessID));

            int rtnVal = DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, prams);


            return;
        }

        /// <summary>
        /// Returns process rows for several comma-separated invoice details, only those whose
        /// ProductionTaskNo is null, with a null WorkProcedureQty returned as 0. The door header is
        /// joined here by ItemNCodeID, not BOMDoorHeaderID.
        /// </summary>
        public DataTable GetPTProductionProcessNew(DALExecuteArgs args, t_nDesc InvoiceDetailIDStr)
        {
            string cmdText = @"
select isnull(w.WorkProcedureQty,0) as WorkProcedureQty,w.Description,w.InvoiceDetailID,w.ProductionProcessID,
    w.WorkProcedureNCodeID,w.ActualEndDate,w.ProcedureFinishQty,w.PlanBeginDate,w.PlanEndDate,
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
where w.InvoiceDetailID in ({0}) and w.ProductionTaskNo is null
";
            // Each part is trimmed and kept only if it parses as a long. For example, " 12, abc,7"
            // yields "12,7", so only integers reach the formatted SQL text.
            List<string> idList = new List<string>();
            string idText = Convert.ToString(InvoiceDetailIDStr.Value) ?? string.Empty;
            foreach (string part in idText.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                    idList.Add(id.ToString());
            }
            // With no valid id the list becomes null, and IN (null) matches no row, so empty or
            // non-numeric input returns an empty table rather than invalid SQL.
            string safeIds = idList.Count > 0 ? string.Join(",", idList.ToArray()) : "null";

            cmdText = string.Format(cmdText,safeIds);

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,cmdText);
        }
        #endregion
    }

    #endregion 
}
