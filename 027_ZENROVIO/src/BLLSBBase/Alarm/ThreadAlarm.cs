/*
 * Runs a background alarm loop over every available database account. SetEvent loads the account
 * rows into a map keyed by DBAccountID, sets the shared run flag and starts the worker thread;
 * StopEvent clears the flag and aborts the thread. Each pass of the worker walks the map, skips
 * databases that cannot be connected, runs a PerformAlarm check on the rest, then sleeps for a
 * minute. Failures are written to the Windows event log instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using ZENROVIO.BLLSBBase.Alarm;
using TS.Data.Install;
using System.Data;
using TS.RMT.Base.util;

namespace ZENROVIO.BLLSBBase.Alarm
{
    class ThreadAlarm
    {
        /// <summary>
        /// Set by SetEvent and cleared by StopEvent; the worker checks it before each pass and
        /// before each database, so clearing it alone ends the loop only at the next check.
        /// </summary>
        public static bool runFlag = false;
        private static Thread athread;
        private static DataTable dataDBTable;

        /// <summary>
        /// Built once by InitCollInfo; the worker enumerates it without locking, so it is not
        /// changed while the thread runs.
        /// </summary>
        internal static Dictionary<int, DataRow> _DBAlarmConfigMap = null;
        internal static readonly int waitInterval = 1000;

        public static void SetEvent()
        {
            // The map is filled before the flag is set and the thread started, because the first
            // pass reads it right away.
            InitCollInfo();
            ThreadAlarm.runFlag = true;
            athread = new Thread(new ThreadStart(RunThreadAlarm));
            athread.Priority = ThreadPriority.AboveNormal;
            athread.Start();
        }

        public static void StopEvent()
        {
            if (ThreadAlarm.runFlag)
            {
                ThreadAlarm.runFlag = false;
            }
            // Clearing the flag alone could leave the thread asleep for up to 60 seconds, so a
            // live thread is aborted as well.
            if (athread.IsAlive || athread.ThreadState == System.Threading.ThreadState.Running)
            {
                athread.Abort();
            }
        }



        private static void InitCollInfo()
        {
            _DBAlarmConfigMap = new Dictionary<int, DataRow>();
            dataDBTable = DBInstaller.FindAllDBAvailable();
            int dbAccountId = 0;

            foreach (DataRow dbDr in dataDBTable.Rows)
            {
                dbAccountId = Convert.ToInt32(dbDr["DBAccountID"]);

                // When two rows share a DBAccountID, the first row is kept and later ones are
                // ignored.
                if (!_DBAlarmConfigMap.ContainsKey(dbAccountId))
                {
                    _DBAlarmConfigMap.Add(dbAccountId, dbDr);
                }
            }

        }



        private static void RunThreadAlarm()
        {
            while (ThreadAlarm.runFlag)
            {
                try
                {
                    if (!ThreadAlarm.runFlag)
                    {
                        break;
                    }
                    foreach (var item in _DBAlarmConfigMap)
                    {
                        int dbAccountID = item.Key;

                        // This call sits outside the inner try, so an exception here ends the
                        // whole pass through the outer catch instead of skipping one database.
                        DBInfo dbInfo = DBAlarmSystemBLL.Instance.GetCollDbInfo(dbAccountID);

                        try
                        {

                            // A database that cannot be reached is skipped without logging and is
                            // tried again on the next pass.
                            if (!DBInstaller.CheckDBCanConnect(dbInfo))
                                continue;


                            if (ThreadAlarm.runFlag)
                            {
                                new PerformAlarm(dbAccountID).StartAlarm(false);
                            }
                            else
                                break;
                        }
                        catch (Exception ex)
                        {
                            // A failure for one database is logged and skipped so the remaining
                            // databases in this pass are still checked.
                            CreateLogInfo(ex);
                            continue;
                        }

                    }
                    continue;
                }
                catch (Exception ex)
                {
                    CreateLogInfo(ex);
                }
                finally
                {
                    // Runs after every pass, whether it succeeded, failed or broke out early, so
                    // each database is checked at most once per minute.
                    Thread.Sleep(60000);
                }
            }
        }

        /// <summary>
        /// 写入系统事件日志
        /// </summary>
        public static void SaveLog(object noteText)
        {
            try
            {
                // noteText is cast to string; any failure, including a bad cast or an unusable
                // event source, is swallowed so logging cannot throw.
                using (EventLog myLog = new EventLog())
                {
                    myLog.Source = "AlteFen_AlarmServer";
                    myLog.WriteEntry((string)noteText);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 写入系统事件日志
        /// </summary>
        public static void CreateLogInfo(object noteText)
        {
            try
            {
                // Expects an Exception and logs its message and stack trace; any failure while
                // writing is swallowed.
                using (EventLog myLog = new EventLog())
                {
                    myLog.Source = "AlteFen_AlarmServer";
                    myLog.WriteEntry("Exception Message：" + (noteText as System.Exception).Message + System.Environment.NewLine +
                   "Exception StackTrace：" + (noteText as System.Exception).StackTrace);
                }
            }
            catch { }
        }
    }
}
