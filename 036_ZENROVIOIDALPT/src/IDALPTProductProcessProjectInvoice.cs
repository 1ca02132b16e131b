/*
 * Declares the data-access contract for process schedules tied to invoice details. It writes
 * actual dates for a work procedure and plan dates for a production process, and reads processes
 * back for one invoice detail or for several.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTProductProcessProjectInvoice
    {
        void Insert(DALExecuteArgs args, out t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_DTSmall ACTBegin, t_DTSmall ACTEnd);
        
        void Update(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_DTSmall ACTBegin, t_DTSmall ACTEnd);
        
        /// <summary>
        /// Same parameter shape as PTProductionProcess_Update below. Both take a process ID with
        /// two t_DT plan dates, where Insert and Update use t_DTSmall.
        /// </summary>
        void ProductProcessProjectInvoice_Update(DALExecuteArgs args, t_BigID ProductionProcessID, t_DT PlanBeginDate, t_DT PlanEndDate);
        
        DataTable GetProductionProcess(DALExecuteArgs args, t_BigID InvoiceDetailID);
        
        /// <summary>
        /// Sets a single plan start date per invoice detail.
        /// </summary>
        void PlanStartWorkingDate_Update(DALExecuteArgs args, t_BigID InvoiceDetailID, t_DTSmall PlanStartWorkingDate);
        void PTProductionProcess_Update(DALExecuteArgs args, t_BigID ProductionProcessID, t_DT PlanBeginDate, t_DT PlanEndDate);
        /// <summary>
        /// Takes several invoice detail IDs in one t_nDesc string, unlike GetProductionProcess,
        /// which takes one ID.
        /// </summary>
        DataTable GetPTProductionProcessNew(DALExecuteArgs args, t_nDesc InvoiceDetailIDStr);

    }
}
