using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesDrainConfig, as the BLL calls it (written from DALWPFactorySeriesDrainConfig and its callers).</summary>
    public interface IDALWPFactorySeriesDrainConfig
    {
        void WPFactorySeriesDrainConfig_Save(DALExecuteArgs args, t_BigID SessionID, ref t_BigID FactorySeriesDrainConfigID, t_BigID FactorySeriesID, t_Bool IsUseActivityDrainConfig, t_Bool IsUseFixedDrainConfig , t_Status ActivityDrainConfigType , t_Bool ActivityDrainUse1, t_Qty ActivityCleanerWidthFrom1, t_Qty ActivityCleanerWidthTo1 , t_Bool ActivityDrainUse2, t_Qty ActivityCleanerWidthFrom2, t_Qty ActivityCleanerWidthTo2, t_Qty ActivityPointToCenterWidth2 , t_Bool ActivityDrainUse3, t_Qty ActivityCleanerWidthFrom3, t_Qty ActivityCleanerWidthTo3, t_Qty ActivityPointToCenterWidth3 , t_Bool ActivityDrainUse4, t_Qty ActivityCleanerWidthFrom4, t_Qty ActivityCleanerWidthTo4, t_Qty ActivityPointToCenterWidth4, t_Qty ActivityPointToCenterWidth , t_Bool FixedDrainUse1, t_Qty FixedCleanerWidthFrom1, t_Qty FixedCleanerWidthTo1 , t_Bool FixedDrainUse2, t_Qty FixedCleanerWidthFrom2, t_Qty FixedCleanerWidthTo2, t_Qty FixedPointToCenterWidth2 , t_Bool FixedDrainUse3, t_Qty FixedCleanerWidthFrom3, t_Qty FixedCleanerWidthTo3, t_Qty FixedPointToCenterWidth3 , t_Bool FixedDrainUse4, t_Qty FixedCleanerWidthFrom4, t_Qty FixedCleanerWidthTo4, t_Qty FixedPointToCenterWidth4);
        void WPFactorySeriesDrainConfig_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesID);
    }
}
