using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    /// <summary>The data access of PTProductionProcess, as the BLL calls it (written from DALPTProductionProcess and its callers).</summary>
    public interface IDALPTProductionProcess
    {
        void Insert(DALExecuteArgs args, out t_BigID ProductionProcessID, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_BigID DepartmentNCodeID, t_DTSmall PlanBeginDate, t_DTSmall PlanEndDate, t_DTSmall CurrentDate, t_ID ProcedureFinishQty, t_Bool ProcedureFinish, t_nDesc Description, t_Status DescriptionType, t_ID ProductionQty, t_nDesc ProductionProcessSN, t_Status WorkProcedureCheckType, t_ID DetailIndex, t_ID PrintCount, t_DTSmall PrintTime, t_ID ProcedureProductionQty, t_ID WorkProcedureQty, t_DTSmall ActualBeginDate, t_DTSmall ActualEndDate, t_ID ActualCompleteQty, t_ID ProcedureCancelQty, t_ID CancelQty, t_Status WorkProcedureType, t_BigID WorkTeamNCodeID);
        void PTProductionProcess_Insert(DALExecuteArgs args, out t_BigID ProductionProcessID, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_BigID DepartmentNCodeID, t_DTSmall PlanBeginDate, t_DTSmall PlanEndDate, t_DTSmall CurrentDate, t_ID ProcedureFinishQty, t_Bool ProcedureFinish, t_nDesc Description, t_Status DescriptionType, t_ID ProductionQty, t_nDesc ProductionProcessSN, t_Status WorkProcedureCheckType, t_ID DetailIndex, t_ID PrintCount, t_DTSmall PrintTime, t_ID ProcedureProductionQty, t_ID WorkProcedureQty, t_DTSmall ActualBeginDate, t_DTSmall ActualEndDate, t_ID ActualCompleteQty, t_ID ProcedureCancelQty, t_ID CancelQty, t_Status WorkProcedureType, t_BigID WorkTeamNCodeID, t_BigID ProductionTaskNo, t_ID UnWorkDays);
        DataTable GetWorkProcedure(DALExecuteArgs args, t_BigID RouteNCodeID);
        void DetailByInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetRouteDetail(DALExecuteArgs args, t_nDesc InvoiceDetailIDStr);
        DataTable GetWorkProcedure(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID);
        DataTable GetWorkProcedureFew(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID);
        void UpdateWorkProcedure(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_DTSmall ActualBeginDate, t_DTSmall ActualEndDate, t_ID ProcedureFinishQty, t_nDesc Description);
        void CopyProductionProcess(DALExecuteArgs args, t_BigID InvoiceDetailIDOld, t_BigID InvoiceDetailIDNew);
        DataTable GetInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceNo);
        DataTable GetInvoiceDetailByID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        void UpdatePlanDate(DALExecuteArgs args, t_BigID ProductionProcessID, t_DTSmall PlanBeginDate, t_DTSmall PlanEndDate);
        void UpdatePlanDate(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_DTSmall PlanBeginDate, t_DTSmall PlanEndDate);
        DataTable ProcessIsAutoInStock(DALExecuteArgs args, t_nDesc InvoiceDetailIDStr);
        DataTable GetUnInStockInvoice(DALExecuteArgs args, t_BigID ItemNCodeID);
        void Delete(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID);
        void BatchUpdateWorkProcedureSeq(DALExecuteArgs args, t_nLongDesc InvoiceDetailIDStr);
        void DeleteAllByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable PTWorkProcedureRefDevice_Get(DALExecuteArgs args, t_nDesc DeviceName);
        DataTable SMInvoiceDetail_Get(DALExecuteArgs args, t_nDesc InvoiceSNCode);
        void SetSynchroLog(DALExecuteArgs args, t_nDesc WorkProcedureNCodeName, t_nDesc DeviceTypeName, t_nDesc SourceInvoiceSNCode, t_nDesc CustomBrand, t_nDesc SynchroMsg, t_nDesc SynchroStatus);
        DataTable PTProductionProcessSN_GetByCode(DALExecuteArgs args, t_nDesc ProcessSNCode);
        DataTable PTProductionProcess_Get(DALExecuteArgs args, t_BigID ProductionProcessID);
        void GetMaxCode(DALExecuteArgs args, t_Desc CurrentFont, out t_nDesc ProcessSNCode);
        DataTable PTRouteDetail_Get(DALExecuteArgs args, t_BigID RouteNCodeID,t_BigID WorkProcedureNCodeID);
        void PTProductionProcessSN_Insert(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ProductionProcessID, t_BigID WorkProcedureNCodeID, t_Qty WorkProcedureQty, t_nDesc ProcessSNName, t_nDesc ProcessSNCode);
        void PTProductioinProcessSN_DeleteByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        void PTProductionProcessSN_Finish(DALExecuteArgs args, t_nDesc ProcessSNCode, t_BigID InvoiceDetailID, t_Qty ProcedureFinishQty);
        void UpdateWorkProcedureQty(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_Qty WorkProcedureQty);
        DataTable GetInvoiceDetailByInvoiceSNCode(DALExecuteArgs args, t_nDesc InvoiceSNCode);
        void GetLastScanTime(DALExecuteArgs args, t_BigID InvoiceDetailID,t_BigID WorkProcedureNcodeID ,out t_DTSmall LastScanDate);
        void GetSNCodeByCustomBrand(DALExecuteArgs args, t_nDesc CustomBrand, out t_nDesc InvoiceSNCode, out t_BigID InvoiceDetailID);
        DataTable GetBOMHeaderParmValueByBOMHeaderIDs(DALExecuteArgs args, t_BigDesc BOMHeaderIDStr);
        void AutoComplete(DALExecuteArgs args, t_BigID InvoiceDetailID);
        void AllWorkProcedureComplete(DALExecuteArgs args, t_BigID InvoiceDetailID);
        void SBConfig_Get(DALExecuteArgs args, t_BigID SessionID, t_Desc ConfigKey, out t_nDesc ConfigValue, out t_SmallID ConfigSort);
        DataTable GetPTProductionProcess(DALExecuteArgs args, t_nDesc InvoiceDetailIDStr);
        DataTable GetPTTaskWorkProcedure(DALExecuteArgs args, t_nDesc ProductionTaskNo);
    }
}
