/*
 * Business logic for the drain configuration of a factory series. The constructor gets a
 * data-access object from a factory and casts it to the drain-config interface. Save and Delete
 * pass every argument unchanged to that object. The override maps two numeric codes to the names
 * of those two operations and returns an empty string for any other code.
 */
using System;

using CYSAREX.DWPUB.BLL;

using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 业务逻辑：排水勾
    /// </summary>
    public class BLLWPFactorySeriesDrainConfig : BLLObjectBase
    {
        /// <summary>
        /// Public and set only in the constructor here, so any caller can replace it; both public
        /// methods depend on it being non-null.
        /// </summary>
        public ZENROVIO.IDALWP.IDALWPFactorySeriesDrainConfig mWPFactorySeriesDrainConfig;

        /// <summary>
        /// 构造
        /// </summary>
        public BLLWPFactorySeriesDrainConfig()
            : base()
        {
            // The explicit cast throws InvalidCastException during construction if the factory
            // returns an object that does not implement the interface, so the failure shows up
            // before any Save or Delete call.
            mWPFactorySeriesDrainConfig =
                (ZENROVIO.IDALWP.IDALWPFactorySeriesDrainConfig)(ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactorySeriesDrainConfig());
        }

        /// <summary>
        /// Only two codes map to a name, and each returned name matches one of the two public
        /// methods below.
        /// </summary>
        protected override String OnGetSPTypeMethod(int iSPType)
        {
            // Example: 1241800 gives "WPFactorySeriesDrainConfig_Save" and 1241801 gives
            // "WPFactorySeriesDrainConfig_Delete"; the two codes are one apart.
            if (iSPType == 1241800)
            {
                return "WPFactorySeriesDrainConfig_Save";
            }
            else if (iSPType == 1241801)
            {
                return "WPFactorySeriesDrainConfig_Delete";
            }

            // Unknown codes get an empty string rather than null, so callers can compare the
            // result without a null check.
            return "";
        }
 

        /// <summary>
        /// WPFactorySeriesDrainConfig_Save
        /// </summary>
        public void WPFactorySeriesDrainConfig_Save(ZENROVIO.DALProfile.DALExecuteArgs args,
                  t_BigID SessionID,
                  ref t_BigID FactorySeriesDrainConfigID,
                  t_BigID FactorySeriesID,
                  t_Bool IsUseActivityDrainConfig,
                  t_Bool IsUseFixedDrainConfig,
                  t_Status ActivityDrainConfigType,
                  t_Bool ActivityDrainUse1,
                  t_Qty ActivityCleanerWidthFrom1,
                  t_Qty ActivityCleanerWidthTo1,
                  t_Bool ActivityDrainUse2,
                  t_Qty ActivityCleanerWidthFrom2,
                  t_Qty ActivityCleanerWidthTo2,
                  t_Qty ActivityPointToCenterWidth2,
                  t_Bool ActivityDrainUse3,
                  t_Qty ActivityCleanerWidthFrom3,
                  t_Qty ActivityCleanerWidthTo3,
                  t_Qty ActivityPointToCenterWidth3,
                  t_Bool ActivityDrainUse4,
                  t_Qty ActivityCleanerWidthFrom4,
                  t_Qty ActivityCleanerWidthTo4,
                  t_Qty ActivityPointToCenterWidth4,
                  t_Qty ActivityPointToCenterWidth,
                  t_Bool FixedDrainUse1,
                  t_Qty FixedCleanerWidthFrom1,
                  t_Qty FixedCleanerWidthTo1,
                  t_Bool FixedDrainUse2,
                  t_Qty FixedCleanerWidthFrom2,
                  t_Qty FixedCleanerWidthTo2,
                  t_Qty FixedPointToCenterWidth2,
                  t_Bool FixedDrainUse3,
                  t_Qty FixedCleanerWidthFrom3,
                  t_Qty FixedCleanerWidthTo3,
                  t_Qty FixedPointToCenterWidth3,
                  t_Bool FixedDrainUse4,
                  t_Qty FixedCleanerWidthFrom4,
                  t_Qty FixedCleanerWidthTo4,
                  t_Qty FixedPointToCenterWidth4)
        {
            // Argument order must match the interface exactly. Many neighbouring parameters share
            // t_Qty or t_Bool, so swapping two of them still compiles. Slots 2–4 have a
            // PointToCenterWidth in both groups, but only the Activity group has an extra
            // unnumbered ActivityPointToCenterWidth. FactorySeriesDrainConfigID stays ref, so
            // whatever the data layer writes to it goes back to the caller.
            this.mWPFactorySeriesDrainConfig.WPFactorySeriesDrainConfig_Save(args,
                  SessionID,
                  ref FactorySeriesDrainConfigID,
                  FactorySeriesID,
                  IsUseActivityDrainConfig,
                  IsUseFixedDrainConfig,
                  ActivityDrainConfigType,
                  ActivityDrainUse1,
                  ActivityCleanerWidthFrom1,
                  ActivityCleanerWidthTo1,
                  ActivityDrainUse2,
                  ActivityCleanerWidthFrom2,
                  ActivityCleanerWidthTo2,
                  ActivityPointToCenterWidth2,
                  ActivityDrainUse3,
                  ActivityCleanerWidthFrom3,
                  ActivityCleanerWidthTo3,
                  ActivityPointToCenterWidth3,
                  ActivityDrainUse4,
                  ActivityCleanerWidthFrom4,
                  ActivityCleanerWidthTo4,
                  ActivityPointToCenterWidth4,
                  ActivityPointToCenterWidth,
                  FixedDrainUse1,
                  FixedCleanerWidthFrom1,
                  FixedCleanerWidthTo1,
                  FixedDrainUse2,
                  FixedCleanerWidthFrom2,
                  FixedCleanerWidthTo2,
                  FixedPointToCenterWidth2,
                  FixedDrainUse3,
                  FixedCleanerWidthFrom3,
                  FixedCleanerWidthTo3,
                  FixedPointToCenterWidth3,
                  FixedDrainUse4,
                  FixedCleanerWidthFrom4,
                  FixedCleanerWidthTo4,
                  FixedPointToCenterWidth4);
        }

        /// <summary>
        /// WPFactorySeriesDrainConfig_Delete
        /// </summary>
        public void WPFactorySeriesDrainConfig_Delete(ZENROVIO.DALProfile.DALExecuteArgs args,
           t_BigID SessionID,
           t_BigID FactorySeriesID)
        {
            // Delete is keyed by FactorySeriesID, not by the FactorySeriesDrainConfigID that Save
            // uses, so callers need the series ID to remove a configuration.
            this.mWPFactorySeriesDrainConfig.WPFactorySeriesDrainConfig_Delete(args,
                SessionID,
                FactorySeriesID);
        }
    }
}
