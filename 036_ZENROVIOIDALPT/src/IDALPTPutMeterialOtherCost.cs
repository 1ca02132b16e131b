using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    /// <summary>The data access of PTPutMeterialOtherCost, as the BLL calls it (written from DALPTPutMeterialOtherCost and its callers).</summary>
    public interface IDALPTPutMeterialOtherCost
    {
        void PTPutMeterialOtherCost_Insert(DALExecuteArgs args,out t_BigID PutMeterialOtherCostID,t_BigID PutMeterialHeaderNo,t_nDesc CostText,t_Qty CostQty,t_Price CostPrice,t_Float CostManagePercent,t_Status PutMeterialCostType);
        void PTPutMeterialOtherCost_Delete(DALExecuteArgs args,t_BigID PutMeterialHeaderNo);
    }
}
