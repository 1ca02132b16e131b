using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesLevel, as the BLL calls it (written from DALWPFactorySeriesLevel and its callers).</summary>
    public interface IDALWPFactorySeriesLevel
    {
        void WPFactorySeriesLevel_Insert(DALExecuteArgs args, ref t_BigID FactorySeriesLevelID, t_BigID DoorStructSeriesID, t_nDesc FactorySeriesLevelName, t_BigID ParentLevelID);
        void WPFactorySeriesLevel_UpdateName(DALExecuteArgs args, t_BigID FactorySeriesLevelID, t_nDesc FactorySeriesLevelName);
        void WPFactorySeriesLevel_BatchUpdateLevel(DALExecuteArgs args, t_nText FactorySeriesLevelIDs, t_BigID ParentLevelID);
        void WPFactorySeriesLevel_Delete(DALExecuteArgs args, t_BigID FactorySeriesLevelID);
        bool WPFactorySeriesLevel_ExistChildren(DALExecuteArgs args, t_BigID FactorySeriesLevelID);
        bool WPFactorySeriesLevel_ExistSameName(DALExecuteArgs args, t_BigID FactorySeriesLevelID, t_BigID DoorStructSeriesID, t_nDesc FactorySeriesLevelName, t_BigID ParentLevelID);
        DataTable WPFactorySeriesLevel_GetLevelInfo(DALExecuteArgs args, t_BigID FactorySeriesLevelID);
    }
}
