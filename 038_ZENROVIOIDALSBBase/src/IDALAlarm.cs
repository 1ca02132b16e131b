/*
 * Declares ten alarm data-access operations, each taking a DALExecuteArgs first. Seven return a
 * DataTable and three return nothing, covering alarm lookups, per-user alarm results, the read
 * flag and alarm settings.
 */
using System.Data.SqlClient;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSBBase
{
    public interface IDALAlarm
    {
        DataTable GetAllAlarm(DALExecuteArgs args);
        DataTable GetAlarmByName(DALExecuteArgs args, t_Desc AlermConfigName, t_ID UserID);
        DataTable GetUserAlarmResultUnRead(DALExecuteArgs args, t_ID UserID);
        DataTable GetAlarmResult(DALExecuteArgs args, string strAlarmCriteria);
        /// <summary>
        /// The whole result set is passed as one DataTable. It is keyed by AlarmID, AlarmTime and
        /// UserID, the same three keys GetUserAlarmResult reads back by.
        /// </summary>
        void SetUserAlarm(
            DALExecuteArgs args,
            t_BigID AlarmID, t_Desc AlarmPKeyName, t_DTSmall AlarmTime, t_ID UserID, DataTable dtAlarmResult);
        DataTable GetUserAlarmResult(DALExecuteArgs args, t_BigID AlarmID, t_DTSmall AlarmTime, t_ID UserID);
        void UpdateAlarm(
            DALExecuteArgs args,
            t_BigID AlarmID, t_Status AlarmRateByDayType, t_Desc AlarmDayRate, t_Desc AlarmTimePeriod, t_Desc AlarmDayStartTime, t_Desc AlarmDayEndTime, t_Table DTReceiverConfig, t_Table DTAlarmConfig);
        void SetUserAlarmIsRead(DALExecuteArgs args, t_ID UserID, t_BigID AlarmID);
        /// <summary>
        /// The key filter, key name and table name come in as plain strings, next to a plain int.
        /// </summary>
        DataTable GetFilterResult(
            DALExecuteArgs args,
            t_BigID AlarmID, string strKeyFilter, string strPKeyName, string strDBTable, int iSMInvoiceDetailInOutStockType);
        DataTable GetAlarmByID(DALExecuteArgs args, t_BigID AlarmID);
    }
}
