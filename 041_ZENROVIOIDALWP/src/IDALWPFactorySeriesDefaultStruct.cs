using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesDefaultStruct, as the BLL calls it (written from DALWPFactorySeriesDefaultStruct and its callers).</summary>
    public interface IDALWPFactorySeriesDefaultStruct
    {
        void WPFactorySeriesDefaultStruct_Save(DALExecuteArgs args, ref t_BigID FactorySeriesDefaultStructID, t_BigID FactorySeriesMaterialID, t_BigID MaterialTypeID, t_BigID MaterialStructID, t_BigID FactorySeriesID);
        void WPFactorySeriesDefaultStruct_Delete(DALExecuteArgs args, t_BigID FactorySeriesDefaultStructID);
        DataTable WPFactorySeriesDefaultStruct_Query(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID MaterialTypeID);
        void WPDoorFanMaterialSetDetail_Delete(DALExecuteArgs args, t_BigID DoorFanMaterialSetID);
        void WPDoorFanMaterialSet_Delete(DALExecuteArgs args, t_BigID DoorFanMaterialSetID);
    }
}
