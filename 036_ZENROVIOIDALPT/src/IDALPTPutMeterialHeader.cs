using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    /// <summary>The data access of PTPutMeterialHeader, as the BLL calls it (written from DALPTPutMeterialHeader and its callers).</summary>
    public interface IDALPTPutMeterialHeader
    {
        void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, out t_BigID PutMeterialHeaderNo, out t_nDesc PutMeterialName, t_BigID DepartmentNCodeID, t_BigID CustomerNCodeID, t_DTSmall PlanStartWorkingDate, t_DTSmall PlanCompleteDate, t_nDesc Description, t_nUser CreateBy, t_DTSmall CreateTime, t_DTSmall BillDate, t_nDesc PutItemDescription);
        void Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID PutMeterialHeaderNo, t_nDesc PutMeterialName, t_BigID DepartmentNCodeID, t_BigID CustomerNCodeID, t_DTSmall PlanStartWorkingDate, t_DTSmall PlanCompleteDate, t_nDesc Description, t_nUser CreateBy, t_DTSmall CreateTime, t_DTSmall BillDate, t_nDesc PutItemDescription);
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID PutMeterialHeaderNo);
    }
}
