using System;
using System.Data;
using Xunit;
using ZalveZa.BD.Alarm;

namespace Tests.Client
{
    /// <summary>
    /// BD's alarm settings: the order-confirmation alarm page (AlarmPage4EnsureBill) shows a stored alarm (its
    /// two entries, its rate and the users that receive it) and hands back what is to be saved.
    /// </summary>
    public class BDAlarmConfigTests
    {
        private static DataRow Alarm()
        {
            DataTable t = new DataTable();
            foreach (string c in new[] { "AlarmID", "AlarmDayEndTime", "AlarmDayRate", "AlarmDayStartTime", "AlarmRateByDayType", "AlarmTimePeriod" })
                t.Columns.Add(c, typeof(string));
            t.Rows.Add("12", "18:00", "08:30", "08:00", "1", "02:00");
            return t.Rows[0];
        }

        private static DataTable Entries(bool ensureOn, string ensureDays, bool approveOn, string approveDays)
        {
            DataTable t = new DataTable();
            t.Columns.Add("AlarmConfigName", typeof(string));
            t.Columns.Add("AlarmStartUse", typeof(bool));
            t.Columns.Add("AlarmConfigValue", typeof(string));
            t.Rows.Add("EnsureOrder", ensureOn, ensureDays);
            t.Rows.Add("EnsrueOrder_Approce", approveOn, approveDays);
            return t;
        }

        private static DataView Users()
        {
            DataTable t = new DataTable();
            t.Columns.Add("UserID", typeof(int));
            t.Columns.Add("LoginNameCurr", typeof(string));
            t.Rows.Add(1, "anna");
            t.Rows.Add(2, "bob");
            t.Rows.Add(3, "chen");
            return t.DefaultView;
        }

        private static DataView Receivers()
        {
            DataTable t = new DataTable();
            t.Columns.Add("AlarmID", typeof(long));
            t.Columns.Add("AlarmReceiveUserID", typeof(int));
            t.Rows.Add(12L, 2);
            t.Rows.Add(99L, 3);
            return t.DefaultView;
        }

        [Fact]
        public void AStoredAlarmIsShownAndHandedBackForSaving()
        {
            using (AlarmPage4EnsureBill page = new AlarmPage4EnsureBill())
            {
                page.SetAlarmConfigValue(Alarm(), Entries(true, "3 ", false, "7"), Receivers(), Users());

                Assert.Equal(12L, page.AlarmID);
                Assert.Equal(1, page.AlarmRateByDayType);
                DataTable saved = page.GetAlarmConfigValue();
                Assert.Equal(2, saved.Rows.Count);
                Assert.Equal(new object[] { "EnsureOrder", 1, "3" }, saved.Rows[0].ItemArray);
                Assert.Equal(new object[] { "EnsrueOrder_Approce", 0, "7" }, saved.Rows[1].ItemArray);
                // only the users that receive this alarm (12) come back checked
                DataTable receivers = page.GetReceiverConfig();
                Assert.Single(receivers.Rows);
                Assert.Equal(2, receivers.Rows[0]["UserID"]);
            }
        }

        [Fact]
        public void AnEnabledAlarmWithoutItsDaysIsRefused()
        {
            using (AlarmPage4EnsureBill page = new AlarmPage4EnsureBill())
            {
                page.SetAlarmConfigValue(Alarm(), Entries(false, "", true, " "), Receivers(), Users());

                Assert.Throws<Exception>(() => page.GetAlarmConfigValue());
            }
        }
    }
}
