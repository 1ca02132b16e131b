using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesDrainPCode, as the BLL calls it (written from DALWPFactorySeriesDrainPCode and its callers).</summary>
    public interface IDALWPFactorySeriesDrainPCode
    {
        void WPFactorySeriesDrainPCode_Save(DALExecuteArgs args, t_BigID SessionID, ref t_BigID FactorySeriesDrainPCodeID, t_BigID FactorySeriesID, t_BigID FactorySeriesStructID);
        void WPFactorySeriesDrainPCode_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesID);
        DataTable WPFactorySeriesDrainPCode_Get(DALExecuteArgs args, t_BigID FactorySeriesID);
        DataTable WPFactorySeriesDrainPCode_GetView(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc BOMDoorStructTypeStr);
    }
}
