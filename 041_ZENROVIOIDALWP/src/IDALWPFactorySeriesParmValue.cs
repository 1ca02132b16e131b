using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesParmValue, as the BLL calls it (written from DALWPFactorySeriesParmValue and its callers).</summary>
    public interface IDALWPFactorySeriesParmValue
    {
        void WPFactorySeriesParmValue_Save(DALExecuteArgs args, ref t_BigID FactorySeriesParmValueID, t_BigID FactorySeriesID, t_Formula SeriesParmValue, t_BigID ConstParmID);
        void WPFactorySeriesParmValue_Delete(DALExecuteArgs args, t_BigID FactorySeriesParmValueID);
        DataTable GetWPFactorySeriesParmValues(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID DoorStructSeriesID);
        DataTable WPFactorySeriesParmValue_GetFew(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID ConstParmID);
    }
}
