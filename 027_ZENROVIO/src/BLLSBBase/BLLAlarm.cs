// The alarm settings' BLL class that SB's AssemblyStart creates for 1010000-1010005, written from its callers:
// the alarm page (058 BDAlarmConfig) saves each alarm's row (AlarmID, its day rate, time period, day start and
// end, receivers and settings tables) under 1010001, which the alarm DAL's UpdateAlarm takes as it is. The
// other codes of the range name no method in the files (1010000 the page reads as a view), so they serve none.
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.BLLSBBase
{
    public class BLLAlarm : BLLObjectBase
    {
        public IDALAlarm mAlarm;

        public BLLAlarm()
        {
            mAlarm = DALFactorySBBase.DataOpeartion.CreateAlarm();
        }

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            return iSPType == 1010001 ? "UpdateAlarm" : "";
        }

        public void UpdateAlarm(DALExecuteArgs args, t_BigID AlarmID, t_Status AlarmRateByDayType, t_Desc AlarmDayRate, t_Desc AlarmTimePeriod,
            t_Desc AlarmDayStartTime, t_Desc AlarmDayEndTime, t_Table DTReceiverConfig, t_Table DTAlarmConfig)
        {
            mAlarm.UpdateAlarm(args, AlarmID, AlarmRateByDayType, AlarmDayRate, AlarmTimePeriod, AlarmDayStartTime, AlarmDayEndTime, DTReceiverConfig, DTAlarmConfig);
        }
    }
}
