/*
 * Runs a background loop that every ten seconds rebuilds a dictionary of database rows keyed by
 * account ID, then calls chn on a new l.aj for each account. It passes a flag to l.aj that is true
 * on the first pass and on every 180th pass after that. StartThread sets the shared state flag and
 * starts the loop, and StopThread clears the flag and aborts the thread. Errors go to the Windows
 * event log, and two private helpers run a direct SQL query against a named database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using l;
using m;
using CYSAREX.Data.Proxy;
using ZENROVIO.BLLCommon;
using ZENROVIO.BLLSBBase.Alarm;
using CYSAREX.Data.Install;

namespace ZENROVIO.BLLSBBase
{
    class AlarmSwitchThread
    {
        /// <summary>
        /// SwitchAlarm checks this flag before each pass and before each account, and StopThread
        /// clears it.
        /// </summary>
        internal static bool state = false;
        internal static DataTable dtDBAvailable = null;
        static Thread upStatus = null;
        /// <summary>
        /// Maps an account ID to the first available row for that account whose database is in
        /// DBLifeCycle.LstDBLife, and is replaced on every pass.
        /// </summary>
        internal static Dictionary<int, DataRow> d = null;
        internal static readonly int TIMEOUT = 1000;
        /// <summary>
        /// A new dictionary is assigned to d rather than the old one being cleared, so each pass
        /// starts from the current database list.
        /// </summary>
        static void RefreshDBInfoList()
        {
            List<string> lstDBLife = DBLifeCycle.LstDBLife;
            d = new Dictionary<int, DataRow>();
            dtDBAvailable = DBInstaller.FindAllDBAvailable();

            foreach (DataRow dr in dtDBAvailable.Rows)
            {
                // TrimEnd with an empty array strips trailing whitespace, so padded names still
                // match entries in the lists.
                string dbName = dr["DBName"].ToString().TrimEnd(new char[0]);
                int iAccountID = Convert.ToInt32(dr["DBAccountID"]);
                // Every available database name is added here, even ones skipped below, and a name
                // already present keeps its value.
                if (!l.aj.chm.ContainsKey(dbName))
                {
                    l.aj.chm.Add(dbName, true);
                }
                if (!lstDBLife.Contains(dbName))
                {
                    continue;
                }
                // When two rows share an account ID, the first one seen is kept.
                if (!d.ContainsKey(iAccountID))
                {
                    d.Add(iAccountID, dr);
                }
            }
        }
        public static void StartThread()
        {
            state = true;
            upStatus = new Thread(new ThreadStart(SwitchAlarm));
            upStatus.Priority = ThreadPriority.AboveNormal;
            upStatus.Start();
        }
        /// <summary>
        /// Must follow StartThread, because upStatus is only assigned there and would be null here
        /// otherwise.
        /// </summary>
        public static void StopThread()
        {
            if (state)
            {
                state = false;
            }
            if (upStatus.IsAlive)
            {
                upStatus.Abort();
            }
            else if (upStatus.ThreadState == System.Threading.ThreadState.Running)
            {
                upStatus.Abort();
            }
        }
        static void SwitchAlarm()
        {
            // Waits ten seconds before the first pass.
            System.Threading.Thread.Sleep(10000);
            int i = 0;

            while (state)
            {

                try
                {
                    if (!state)
                    {
                        return;
                    }
                    RefreshDBInfoList();
                    bool bRefreshRule = false;
                    
                    // Pass k sees i = (k-1)*10000, so i reaches 1,800,000 on pass 181 and is
                    // reset, making the rule refresh run on passes 1, 181, 361 and so on, about
                    // every 30 minutes with the ten-second sleep.
                    if( i == 0 || i == 30*60*1000 ) {
                        bRefreshRule = true;
                        i = 0;
                    }
                    
                    i+=10000;

                    foreach (var p in d )
                    {
                        int iAccountID = p.Key;

                        m.ak.cic(iAccountID);

                        // The inner try keeps one failing account from stopping the remaining
                        // accounts in this pass.
                        try
                        {
                            if (!state)
                            {
                                break;
                            }
                            new l.aj(iAccountID, bRefreshRule).chn();
                        }
                        catch (Exception e)
                        {
                            ErrorLog(e);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog(ex);
                }
                finally
                {
                    // Sleeping in finally keeps the ten-second gap even after an error.
                    System.Threading.Thread.Sleep(10000);
                }

            }

        }
        /// <summary>
        /// Returns a copy of the first result table, or null when the query yields no table, and
        /// the error message is not used.
        /// </summary>
        private static DataTable ExDirectQuery(DBInfo dbInfo, string sql)
        {
            DataTable dt = null;
            DataSet ds;
            string errMsg;
            DirectQuery(dbInfo, sql, out ds, out errMsg);
            if (ds != null && ds.Tables.Count > 0)
            {
                dt = ds.Tables[0].Copy();
            }
            return dt;
        }
        private static void DirectQuery(DBInfo dbInfo, string sql, out DataSet ds, out string errMsg)
        {
            CYSAREX.Data.Contants.enDataProxyError err = CYSAREX.Data.Contants.enDataProxyError.None;
            int cnt = 0;
            errMsg = "";
            ds = new DataSet();
            string sqlString = sql;
            // err and cnt are local, so only ds and errMsg reach the caller.
            CYSAREX.Data.Proxy.DBTools.DirectQuery(dbInfo.DBName, "", sqlString, ds, "SelectType", ref err, ref cnt, ref errMsg);
        }
        public static void WriteEvent(object log)
        {
            try
            {
                using (System.Diagnostics.EventLog eventLogger = new System.Diagnostics.EventLog())
                {
                    eventLogger.Source = "AlteFen_AutoFleshServer";
                    // The cast expects a string, and any failure, including a wrong type, is
                    // swallowed.
                    eventLogger.WriteEntry((string)log);
                }
            }
            catch
            {
            }
        }
        public static void ErrorLog(object ex)
        {
            try
            {
                using (System.Diagnostics.EventLog eventLogger = new System.Diagnostics.EventLog())
                {
                    eventLogger.Source = "AlteFen_AutoFleshServer";

                    // The argument must be an Exception, and a failed cast falls into the empty
                    // catch so nothing is logged.
                    Exception exception = (Exception)ex;
                    eventLogger.WriteEntry("Exception Message：" + exception.Message + Environment.NewLine
                        + "Exception StackTrace：" + exception.StackTrace);
                }
            }
            catch
            {
            }
        }
    }
}
