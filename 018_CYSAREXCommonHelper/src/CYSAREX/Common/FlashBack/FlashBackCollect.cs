/*
 * Detects whether the previous run of the application ended without recording a normal close, and
 * if so gathers matching error entries from the Windows Application event log and reports them.
 * StartProgram checks two persisted config values, then marks the new run as open by writing "0"
 * and the current time. CloseProgram writes "1" and the time, so a run that calls it before
 * exiting is not reported at the next start. Collection runs on a background task that sends
 * progress events through IGAManager, writes each entry to the flashback log, and passes one
 * summary exception to the two optional callbacks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using CYSAREX.Common.Helper;

namespace CYSAREX.Common.FlashBack
{
    public class FlashBackCollect
    {
        private AppConfigHelper _helper;
        private readonly IFlashBackLog _logger;
        private string _appName;
        private readonly IGAManager _gaManager;
        private Action<Exception> _bugSplatReport;
        private Action<Exception> _writeExceptionLog;
        /// <summary>
        /// Config keys shared by CloseProgram and StartProgram; the open/closed flag and the
        /// timestamp must be written and read under the same names.
        /// </summary>
        private readonly string IsNormalClosedConfigKey = "IsNormalClosed";
        private readonly string StartOrClosedTimeConfigKey = "StartOrClosedTime";

        public FlashBackCollect(string appName, IFlashBackLog flashBackLog, string configFileName, IGAManager gaManager, Action<Exception> bugSplatReport, Action<Exception> writeExceptionLog)
        {
            _helper = new AppConfigHelper(configFileName);
            _logger = flashBackLog;
            _gaManager = gaManager;
            _bugSplatReport = bugSplatReport;
            _appName = appName;
            _writeExceptionLog = writeExceptionLog;
        }

        /// <summary>
        /// 记录主动关闭程序
        /// </summary>
        public void CloseProgram()
        {
            _helper.WriteConfig(new KeyValuePair<string, string>(IsNormalClosedConfigKey, "1"));
            // The time is stored in the current culture's format and read back with
            // DateTime.TryParse in StartProgram, which uses it as the lower bound of the event log
            // scan.
            _helper.WriteConfig(new KeyValuePair<string, string>(StartOrClosedTimeConfigKey, DateTime.Now.ToString()));
        }

        /// <summary>
        /// 开始启动程序，检测是否上次闪退
        /// </summary>
        public void StartProgram()
        {
            DateTime startDateTime;
            // Collection runs only when the stored flag is exactly "0" and the stored time parses;
            // any other flag value or an unparseable time skips it.
            if (_helper.ReadConfig(IsNormalClosedConfigKey) == "0" && DateTime.TryParse(_helper.ReadConfig(StartOrClosedTimeConfigKey), out startDateTime))
            {
                _gaManager.AsynSendGAReport("FlashBack", "AbnormalClose", "");
                GetEentLog(startDateTime);
            }
            // These writes come after the check so that the check sees the previous run's values,
            // not this run's.
            _helper.WriteConfig(new KeyValuePair<string, string>(IsNormalClosedConfigKey, "0"));
            _helper.WriteConfig(new KeyValuePair<string, string>(StartOrClosedTimeConfigKey, DateTime.Now.ToString())); 
        }

        private void GetEentLog(DateTime dateTime)
        {
            // The scan runs on the thread pool and is not awaited, so StartProgram returns before
            // collection finishes; failures are handled inside the task.
            Task.Run(() =>
            {
                EventLog objEventLog = null;
                try
                {
                    _gaManager.AsynSendGAReport("FlashBack", "Collection_Start", "");
                    objEventLog = new EventLog() { Log = "Application"};
                    _logger.Info($"get event log start");
                    // Keeps Error entries whose message contains the app name and were generated
                    // at or after the previous start time, newest written first; it reads the
                    // whole Application log.
                    var entryList = objEventLog.Entries.Cast<EventLogEntry>().Where(o => o.EntryType == EventLogEntryType.Error && o.Message.Contains(_appName) && o.TimeGenerated>=dateTime).OrderByDescending(o => o.TimeWritten).ToList();
                    _logger.Info($"get event log end count:{entryList.Count}");
                    foreach (EventLogEntry entry in entryList)
                    {
                        List<string> entryInfo = new List<string>() { entry.MachineName, entry.TimeGenerated.ToString(), entry.TimeWritten.ToString() };
                        // Each reported line is the machine name, generated time and written time
                        // followed by the entry's replacement strings, all joined with ";".
                        entryInfo.AddRange(entry.ReplacementStrings);
                        string logInfo = string.Join(";", entryInfo);
                        _logger.Fatal("FlashBack " + logInfo);
                        _gaManager.AsynSendGAReport("FlashBack", "Collection_Detail", logInfo);
                    }

                    // One exception is raised per collection, after the loop and even when no
                    // entries matched; either callback may be null.
                    FlashBackException exception = new FlashBackException("FlashBackException");
                    _writeExceptionLog?.Invoke(exception);
                    _bugSplatReport?.Invoke(exception);
                    _gaManager.AsynSendGAReport("FlashBack", "Collection_End", "");
                }
                catch (Exception ex)
                {
                    // Any failure is reported with its message and logged as a warning, then
                    // swallowed so the background task ends quietly.
                    _gaManager.AsynSendGAReport("FlashBack", "CollectionException", ex.Message);
                    _logger.Warn($"get EventLog Exception", ex);
                    
                }
                finally
                {
                    // The event log handle is disposed whether the scan succeeded or threw.
                    objEventLog?.Dispose();
                }
            });
        }
    }

    /// <summary>
    /// GA上报
    /// </summary>
    public interface IGAManager
    {
        /// <summary>
        /// 异步发送GA上报
        /// </summary>
        /// <param name="ca">资源上报模块名称</param>
        /// <param name="a">行为</param>
        /// <param name="l">标签</param>
        void AsynSendGAReport(string ca, string a, string l);
    }
}
