using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesLockConfig, as the BLL calls it (written from DALWPFactorySeriesLockConfig and its callers).</summary>
    public interface IDALWPFactorySeriesLockConfig
    {
        void WPFactorySeriesLockConfig_Insert(DALExecuteArgs args, t_BigID SessionID, ref t_BigID FactorySeriesLockConfigID, t_BigID FactorySeriesID, t_BigID FactorySeriesMaterialID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection, t_nDesc ProduceDescription);
        void WPFactorySeriesLockConfig_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesLockConfigID, t_BigID FactorySeriesID, t_BigID FactorySeriesMaterialID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection, t_nDesc ProduceDescription);
        DataTable WPFactorySeriesLockConfig_Get(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesMaterialID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection);
        void WPFactorySeriesLockConfig_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesLockConfigID);
    }
}
