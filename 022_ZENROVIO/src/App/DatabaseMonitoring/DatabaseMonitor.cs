/*
 * Runs a background thread that keeps a per-account synchronization going for the databases named
 * in DBLifeCycle.LstDBLife. StartWorker launches WorkerLoop. Once a second, WorkerLoop calls
 * RefreshAccounts to rebuild the shared static maps from the available-database table. When the
 * name list has gained an entry, or about sixty passes have gone by, it runs a PmcSynchronizer for
 * each account id and records the duration through WriteTimingLog. StopWorker clears IsRunning and
 * aborts the thread; errors go to the Windows event log, and timing lines go to TSPMC.log beside
 * the executing assembly, which is rotated at 1 MB.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using ZENROVIO.BLLCommon;
using CYSAREX.Data.Install;

namespace App.DatabaseMonitoring
{
    class DatabaseMonitor
    {
        #region 根据生命周期表构建定时器

        /// <summary>
        /// Loop flag, checked by WorkerLoop on each pass and before each account; StartWorker sets
        /// it and StopWorker clears it.
        /// </summary>
        internal static bool IsRunning;
        /// <summary>
        /// Holds the last result of DBInstaller.FindAllDBAvailable, which RefreshAccounts casts to
        /// a DataTable.
        /// </summary>
        static object availableDatabases;
        /// <summary>
        /// Maps an account id to the first available-database row seen for it, only for databases
        /// in the lifecycle list, and is rebuilt on every refresh.
        /// </summary>
        internal static Dictionary<int, DataRow> accountRows;
        /// <summary>
        /// Maps a trimmed database name to its account id; the first match is kept.
        /// </summary>
        internal static Dictionary<string, int> dbAccountIds = new Dictionary<string, int>();
        /// <summary>
        /// Names seen on the previous refresh, used to detect newly added lifecycle databases.
        /// </summary>
        static List<string> lifeCycleDbNames = new List<string>();
        internal static readonly int CheckIntervalMs = 60000;
        /// <summary>
        /// The thread running WorkerLoop, created by StartWorker and aborted by StopWorker.
        /// </summary>
        static object workerThread;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void RefreshAccounts(out bool changed)
        {
            // This only turns true when the current list holds a name missing from the previous
            // snapshot, so a removed name alone forces no extra sync. On the first call the
            // snapshot is empty, so any non-empty list counts as a change.
            changed = false;
            foreach (String name in DBLifeCycle.LstDBLife)
            {
                if (lifeCycleDbNames.Contains(name))
                    continue;
                changed = true;
                break;
            }

            // The snapshot is taken after the comparison, so the next call compares against this
            // pass.
            lifeCycleDbNames = new List<string>();
            foreach (String name in DBLifeCycle.LstDBLife)
                lifeCycleDbNames.Add(name);

            dbAccountIds = new Dictionary<string, int>();
            accountRows = new Dictionary<int, DataRow>();
            availableDatabases = DBInstaller.FindAllDBAvailable();

            IEnumerator rows = ((DataRowCollection)((DataTable)availableDatabases).Rows).GetEnumerator();
            try
            {
                while (rows.MoveNext())
                {
                    DataRow dr = (DataRow)rows.Current;
                    // Trailing spaces are trimmed so that a padded name still matches the
                    // lifecycle list.
                    string dbname = dr["DBName"].ToString().TrimEnd();
                    int accountId = Convert.ToInt32(dr["DBAccountID"]);
                    if (lifeCycleDbNames.Contains(dbname))
                    {
                        // Several databases may share one account, but only the first row per
                        // account is kept, so each account is synchronized once per sweep.
                        if (!accountRows.ContainsKey(accountId))
                            accountRows.Add(accountId, dr);
                        if (!dbAccountIds.ContainsKey(dbname))
                            dbAccountIds.Add(dbname, accountId);
                    }
                }
            }
            finally { IDisposable disp = rows as IDisposable; if (disp != null) disp.Dispose(); }
        }

        /// <summary>
        /// 开通杨柳塔时，重新启动定时器
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void StartWorker()
        {
            // This is set before the thread starts, so the while test in WorkerLoop passes on its
            // first check.
            IsRunning = true;

            //这里初始化线程
            workerThread = new Thread(new ThreadStart(WorkerLoop));
            ((Thread)workerThread).Priority = ThreadPriority.AboveNormal;
            ((Thread)workerThread).Start();
        }

        /// <summary>
        /// 关闭杨柳塔
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void StopWorker()
        {
            if (IsRunning)
            {
                //目的，关闭该线程。
                IsRunning = false;
            }
            Thread thread = (Thread)workerThread;
            // The abort follows the flag, so a thread sitting in a one-second or ten-second sleep
            // stops without waiting it out.
            if (thread.IsAlive || thread.ThreadState == System.Threading.ThreadState.Running)
                thread.Abort();
        }

        /// <summary>
        /// 杨柳塔线程
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WorkerLoop()
        {
            // Counts passes since the last sync; starting at zero forces a sync on the first pass.
            int cycle = 0;

            while (IsRunning)
            {
                try
                {
                    if (!IsRunning)
                        return;
                    #region 数据库列表变化时，或每60次刷新一次

                    bool changed;
                    // The refresh runs on every pass, about once a second plus sync time, so the
                    // maps follow the lifecycle list even between syncs.
                    RefreshAccounts(out changed);
                    // After a sync, cycle is reset to 0 and then incremented to 1, so with no
                    // change the next sync comes when cycle reaches 60, that is 59 passes later.
                    if ((cycle % 60 == 0) || changed)
                    {
                        IEnumerator detail = accountRows.Keys.GetEnumerator();
                        try
                        {
                            while (detail.MoveNext())
                            {
                                int i = (int)detail.Current;
                                try
                                {
                                    // Checked for each account, so a stop request ends the sweep
                                    // between accounts.
                                    if (!IsRunning)
                                        break;
                                    DateTime started = DateTime.Now;
                                    new PmcSync.PmcSynchronizer(i).Synchronize();
                                    // The account id serves as the method label in the timing
                                    // line.
                                    WriteTimingLog(started, DateTime.Now, i.ToString());

                                    // The ten second pause comes only after a successful sync; a
                                    // failed account is skipped at once and its exception is
                                    // logged.
                                    Thread.Sleep(10 * 1000);
                                }
                                catch (Exception ex)
                                {
                                    // Catching per account lets the remaining accounts still be
                                    // synchronized.
                                    LogException(ex);
                                }
                            }
                        }
                        finally { IDisposable disp = detail as IDisposable; if (disp != null) disp.Dispose(); }

                        cycle = 0;
                    }
                    cycle++;
                    #endregion
                }
                catch (Exception ex)
                {
                    // Failures in the refresh itself are logged here, and the loop keeps running.
                    LogException(ex);
                }
                finally
                {
                    // The one-second pause follows every pass, failed ones included, so a failing
                    // refresh does not spin.
                    Thread.Sleep(1000);
                }
            }
        }


        /// <summary>
        /// 记录通知请求
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LogEvent(object message)
        {
            // Any exception, including a failed string cast of message, is swallowed so logging
            // never throws to the caller.
            try
            {
                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = "SampleVendor_AutoFleshServer";
                    eventLog.WriteEntry((string)message);
                }
            }
            catch { }
        }


        /// <summary>
        /// 记录异常
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LogException(object exception)
        {
            try
            {
                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = "SampleVendor_AutoFleshServer";
                    // Message and stack trace go into one entry; an argument that is not an
                    // Exception fails the cast and is silently dropped by the catch.
                    eventLog.WriteEntry("Exception Message：" + ((Exception)exception).Message +
                        Environment.NewLine + "Exception StackTrace：" + ((Exception)exception).StackTrace);
                }
            }
            catch { }
        }


        /// <summary>
        /// 计算执行计算数据的时间
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteTimingLog(DateTime start, DateTime end, object method)
        {
            try
            {
                FileInfo assemblyFile = new FileInfo(
                    Assembly.GetExecutingAssembly().Location);
                string logPath = assemblyFile.DirectoryName + "\\TSPMC.log";
                // Rotation runs before PrepareLogFile, so a log just moved aside is recreated
                // empty before the append.
                BackUpLogFile("TSPMC.log");
                PrepareLogFile(logPath);
                // The elapsed time is truncated to whole milliseconds; for example, start and end
                // 2.5 s apart give 2500.
                int elapsedMs = (int)end.Subtract(start).TotalMilliseconds;
                // The timestamps have only second resolution, so the millisecond figure carries
                // the finer timing.
                string line = " 耗时" + elapsedMs + "ms 方法："
                    + (string)method + " 执行时间:" +
                    start.ToString("yy-MM-dd HH:mm:ss") + "至" +
                    end.ToString("yy-MM-dd HH:mm:ss");
                if (File.Exists(logPath))
                {
                    using (StreamWriter writer = File.AppendText(logPath))
                    {

                        writer.WriteLine(line);
                        writer.Close();
                    }
                }
            }
            catch { }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void BackUpLogFile(object fileName)
        {
            FileInfo assemblyFile = new FileInfo(
                    Assembly.GetExecutingAssembly().Location);
            string backUpDir = assemblyFile.DirectoryName + "\\TSPMCLogBackUp";
            string logPath = assemblyFile.DirectoryName + "\\" + fileName;
            if (File.Exists(logPath))
                if ((new FileInfo(logPath)).Length >= 1024 * 1024)
                {
                    if (!Directory.Exists(backUpDir))
                        Directory.CreateDirectory(backUpDir);
                    // The backup name has a month-day-hour-minute-second prefix. File.Copy without
                    // overwrite throws if that name already exists, which leaves the log in place,
                    // and the catch in WriteTimingLog absorbs the exception.
                    File.Copy(logPath, backUpDir + "\\" + DateTime.Now.ToString("MMddHHmmss") + "-" + fileName);
                    File.Delete(logPath);
                }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void PrepareLogFile(object path)
        {
            // An existing file is left untouched; only a missing one is created.
            if (File.Exists((string)path))
                return;

            FileInfo logFile = new FileInfo((string)path);
            if (!Directory.Exists(logFile.DirectoryName))
            {
                Directory.CreateDirectory(logFile.DirectoryName);
            }
            // FileMode.Create and an empty write leave a zero-length file, so the File.Exists
            // check in WriteTimingLog then passes.
            FileStream stream = new FileStream((string)path, FileMode.Create);
            using (StreamWriter writer = new StreamWriter(stream))
            {
                writer.Write("");
            }
        }
        #endregion
    }
}
