using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    /// <summary>The data access of PTProductionWorkTeam, as the BLL calls it (written from DALPTProductionWorkTeam and its callers).</summary>
    public interface IDALPTProductionWorkTeam
    {
        void Insert(DALExecuteArgs args , out t_BigID PTProductionWorkTeamID , t_BigID WorkProcedureNCodeID , t_BigID WorkTeamNCodeID , t_BigID ProductionProcessID , t_Qty InvoiceQty);
        void Update(DALExecuteArgs args , t_BigID PTProductionWorkTeamID , t_BigID WorkTeamNCodeID , t_Qty InvoiceQty);
        void Delete(DALExecuteArgs args , t_BigID PTProductionWorkTeamID);
    }
}
