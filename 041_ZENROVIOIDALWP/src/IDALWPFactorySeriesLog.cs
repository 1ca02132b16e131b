using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesLog, as the BLL calls it (written from DALWPFactorySeriesLog and its callers).</summary>
    public interface IDALWPFactorySeriesLog
    {
        void InsertLog(DALExecuteArgs args, t_nDesc FactorySeriesName, t_BigID FactorySeriesID, t_BigDesc LogContent, t_Bool IsNeedUpdateDoorInfo, t_BigID LastVersion);
    }
}
