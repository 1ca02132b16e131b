using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    /// <summary>The data access of PTRouteDetail, as the BLL calls it (written from DALPTRouteDetail and its callers).</summary>
    public interface IDALPTRouteDetail
    {
        DataTable VerifyWorkProcedureIfExists(DALExecuteArgs args, t_BigID WorkProcedureNCodeID,t_BigID RouteNCodeID);
        void Insert(DALExecuteArgs args, out t_BigID RouteDetailID, t_BigID WorkProcedureNCodeID,t_BigID RouteNCodeID, t_BigID WorkTeamNCodeID,t_Qty WorkDays, t_Qty WarningDate, t_Bool IsAutoInStock,t_ID WorkProcedureSeq,t_nDesc Description);
        void Update(DALExecuteArgs args, t_BigID RouteDetailID, t_BigID WorkProcedureNCodeID, t_BigID WorkTeamNCodeID, t_Qty WorkDays, t_Qty WarningDate, t_Bool IsAutoInStock, t_ID WorkProcedureSeq, t_nDesc Description);
        void Delete(DALExecuteArgs args, t_BigID RouteDetailID);
        void DeleteRouteDetail(DALExecuteArgs args, t_BigID RouteNCodeID);
        DataTable GetRouteDetail(DALExecuteArgs args, t_BigID RouteNCodeID);
        DataTable GetRouteDetailByID(DALExecuteArgs args, t_BigID RouteDetailID);
        void ProductionProcess_Insert(DALExecuteArgs args, t_BigID RouteNCodeID, t_BigID WorkProcedureNCodeID);
        void ProductionProcess_Delete(DALExecuteArgs args, t_BigID RouteNCodeID, t_BigID WorkProcedureNCodeID);
        void UpdateSNQtyFormula(DALExecuteArgs args, t_BigID RouteDetailID, t_Formula SNQtyFormula, t_Bool IsSplitSNCode);
        DataTable SelectCommonDate(DALExecuteArgs args, t_DTSmall StartDate);
        void PTFactoryCalendar_Insert(DALExecuteArgs args, t_ID Year, t_Bool SaturdayIsHoliday, t_Bool SundayIsHoliday);
    }
}
