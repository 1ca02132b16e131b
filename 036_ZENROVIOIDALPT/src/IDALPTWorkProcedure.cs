using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    /// <summary>The data access of PTWorkProcedure, as the BLL calls it (written from DALPTWorkProcedure and its callers).</summary>
    public interface IDALPTWorkProcedure
    {
        void Insert(DALExecuteArgs args,t_BigID WorkProcedureNCodeID, t_Status WorkProcedureType,t_nDesc WorkProcedureSN);
        void Update(DALExecuteArgs args,t_BigID WorkProcedureNCodeID, t_Status WorkProcedureType);
        void UpdateSNCode(DALExecuteArgs args,t_BigID WorkProcedureNCodeID,t_nDesc WorkProcedureSN);
        void Delete(DALExecuteArgs args,t_BigID WorkProcedureNCodeID);
        void VerifyWorkProcessIsUsed(DALExecuteArgs args,t_BigID WorkProcedureNCodeID,out t_Bool IsUserd);
        void InsertDevice(DALExecuteArgs args,t_BigID WorkProcedureNCodeID,t_Status DeviceType);
        void DeleteAllDevice(DALExecuteArgs args);
        void GetMaxCode(DALExecuteArgs args,t_Desc HeaderFont,out t_nDesc MaxSNCode);
        void SetParmShowInWorkProcess(DALExecuteArgs args ,t_BigID NCodeItemID,t_Bool IsShowInWorkProcess,t_ID ShowIndexInWorkProcess);
    }
}
