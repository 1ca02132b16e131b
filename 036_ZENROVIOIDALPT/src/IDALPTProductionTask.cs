using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    /// <summary>The data access of PTProductionTask, as the BLL calls it (written from DALPTProductionTask and its callers).</summary>
    public interface IDALPTProductionTask
    {
        System.Data.DataTable GetProductionTaskProcess(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo);
        void PTProductionProcess_Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionProcessID, t_DT PlanBeginDate, t_DT PlanEndDate);
        void PlanStartWorkingDate_Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo, t_DTSmall PlanStartWorkingDate);
        System.Data.DataTable GetIsMakeKnown(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo);
        void IsMakeKnown_Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo);
        void UnConfirmMakeKnown(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo);
        void SaveProcessDate(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionProcessID, t_DT PlanBeginDate, t_DT PlanEndDate);
        System.Data.DataTable GetProductionTaskProcedureTable(ZENROVIO.DALProfile.DALExecuteArgs args, t_nDesc ProductionTaskNoStr);
        System.Data.DataTable GetWorkProcedureFew(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo, t_BigID WorkProcedureNCodeID);
        void UpdateWorkProcedureQty(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo, t_BigID WorkProcedureNCodeID, t_Qty WorkProcedureQty);
        System.Data.DataTable GetWorkProcedure(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo);
        void UpdateWorkProcedure(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo, t_BigID WorkProcedureNCodeID, t_DTSmall ActualBeginDate, t_DTSmall ActualEndDate, t_ID ProcedureFinishQty, t_nDesc Description);
        void IsFactComplete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo);
        System.Data.DataTable GetIsFactComplete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProductionTaskNo, t_BigID WorkProcedureNCodeID);
    }
}
