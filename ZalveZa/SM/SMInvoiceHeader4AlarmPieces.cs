// Order alarms (page 30020, SMInvoiceHeader4Alarm_q, in no file; its query stays pending on SMBatchCalculate): the
// criteria's lost fields, typed from their use: the alarm-status editor found once the editors are created, and the
// first-build flag under which the criteria project is cleared to alarm status 0 once.
namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Alarm_Criteria
    {
        private ZalveZa.Controls.TSEditor txtAlarmConfig;

        private bool IsFirst = true;
    }
}
