/*
 * Watches a folder under the system temp path for barcode-scan record files and pushes each
 * scanned code into the matching site databases. Start loads the site list into dicCustomerErp and
 * launches a background thread, and that thread loops while IsRunning is true. On each pass it
 * reads every file, removes duplicate lines, splits each line into a device part and a
 * 13-character order number, and writes a scan record when both the work procedure and the order
 * are found. Fully synced files are deleted. Partly synced files are rewritten and counted in
 * fileLockStatsDic, and after ten such passes they are moved into a fault subfolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CYSAREX.Data.Install;
using DALFactory;
using CYSAREX.Data.Common;
using System.Diagnostics;
using ZENROVIO.BLLComm.Common;
using ZENROVIO.BLLSBBase.Alarm;
using System.Threading;
using System.Data;
using System.Runtime.CompilerServices;

namespace ZENROVIO.BLLSBBase.Barcode
{
    /// <summary>
    /// 条码枪数据业务处理类
    /// </summary>
    internal class BLLBarcodeSyn
    {
        /// <summary>
        /// Maps a record file path to the number of passes in which it was only partly synced; an
        /// entry is removed once the file is deleted or moved to the fault folder.
        /// </summary>
        private static Dictionary<string, int> fileLockStatsDic;
        private static DataTable dtSites;
        /// <summary>
        /// Site rows keyed by DBAccountID, rebuilt by LoadSitesInfo and enumerated by the sync
        /// thread for every barcode.
        /// </summary>
        internal static Dictionary<int, DataRow> dicCustomerErp;
        internal readonly static int _Interval = 1000;
        private static Thread thDataSynchro;

        /// <summary>
        /// 载入网站信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadSitesInfo()
        {
            // The dictionary is replaced rather than cleared, so a reload starts empty; for
            // duplicate DBAccountID values only the first row is kept.
            dicCustomerErp = new Dictionary<int, DataRow>();
            dtSites = DBInstaller.FindAllDBAvailable();
            foreach (DataRow row in dtSites.Rows)
            {
                int siteId = Convert.ToInt32(row["DBAccountID"]);
                if (!dicCustomerErp.ContainsKey(siteId))
                {
                    dicCustomerErp.Add(siteId, row);
                }
            }
        }

        /// <summary>
        /// 启动条码枪数据同步线程
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start()
        {
            // Both shared collections must exist before the thread starts, because
            // StartSynchroData reads them without null checks.
            fileLockStatsDic = new Dictionary<string, int>();
            LoadSitesInfo();

            // The flag is set before the thread starts; otherwise the thread's while condition
            // would be false and it would exit at once.
            IsRunning = true;

            thDataSynchro = new Thread(StartSynchroData); 
            thDataSynchro.Priority = ThreadPriority.AboveNormal;
            thDataSynchro.Start();
        }
        /// <summary>
        /// Shared stop flag read by the sync thread at the top of each pass and before each site is
        /// processed; Stop clears it.
        /// </summary>
        public static bool IsRunning = false;

        /// <summary>
        /// 停止条码枪数据同步线程
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Stop()
        {
            // Clearing the flag lets the loop end by itself after its current pass or sleep; the
            // abort below ends it straight away.
            if (IsRunning)
            {
                IsRunning = false;
            }
            // thDataSynchro is only assigned in Start, so Stop must not be called before Start.
            if (thDataSynchro.IsAlive || thDataSynchro.ThreadState == System.Threading.ThreadState.Running)
            {
                thDataSynchro.Abort();
            }
        }

        /// <summary>
        /// 条码枪数据同步线程方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void StartSynchroData()
        {
            // One pass per iteration: scan the folder, process each file, then sleep ten seconds
            // in the finally block, even when the pass threw.
            while (IsRunning)
            {
                try
                {
                    if (!IsRunning) break;//线程内的关闭检测（如果有的服务关闭了某些线程，那么可以直接break掉）
                    string recordFolderPath = GetHandleFolder();
                    // GetFiles is not recursive, so files already moved into the TSSACM_FAIL
                    // subfolder are not picked up again.
                    string[] arrAllRecordFiles = Directory.GetFiles(recordFolderPath);

                    foreach (string strRecFilePath in arrAllRecordFiles)
                    {
                        List<string> lsCodeList = new List<string>();
                        if (File.Exists(strRecFilePath))
                        {
                            // Lines are read with the system default code page; empty lines and
                            // repeats are dropped, and the first-seen order is kept.
                            string[] fileLines = System.IO.File.ReadAllLines(strRecFilePath, Encoding.Default);
                            foreach (string dataLine in fileLines)//条码过滤掉重复的
                            {
                                if (dataLine != "" && !lsCodeList.Contains(dataLine))
                                {
                                    lsCodeList.Add(dataLine);
                                }
                            }

                            #region 条码同步
                            string defaultPrinterName, dbname, defaultSiteCode, defaultSiteDBID;
                            // Only dbname is used from the user's default printer settings; it
                            // picks which sites receive the scans.
                            Printer.BLLPrinter.GetUserDefaultSetting(out defaultPrinterName, out dbname, out defaultSiteCode, out defaultSiteDBID);
                            List<string> lsSuccessCode = new List<string>();
                            foreach (string strCmpCodelis in lsCodeList)
                            {
                                if (strCmpCodelis == "") continue;

                                // A barcode is tried against every site whose trimmed DBName
                                // equals the default dbname, and it counts as successful if any
                                // one of them inserts it.
                                foreach (KeyValuePair<int, DataRow> info in dicCustomerErp)
                                {
                                    if (info.Value["DBName"].ToString().TrimEnd() != dbname) continue;
                                    DBInfo siteDB = Alarm.BLLDBAccount.GetOneSiteDBInfo(info.Key);
                                    try
                                    {
                                        // This break only leaves the site loop for the current
                                        // barcode; the remaining barcodes and the file delete or
                                        // rewrite steps below still run in this pass.
                                        if (IsRunning == false)//条码同步的业务处理中也要规定关闭判断
                                        {
                                            break;
                                        }

                                        string code, sn;
                                        GetCodeAndSn(strCmpCodelis, out code, out sn);
                                        // This continue moves on to the next site; a line of 13
                                        // characters or fewer gives an empty code and so is never
                                        // synced.
                                        if (code == "" || sn == "") continue;

                                        #region 准备工作
                                        // The device part, with its prefix, is looked up to find
                                        // the work procedure; only the first returned row is used.
                                        using (DataTable dt = DALFactorySBBase.CustomerMesDataErp.GetWorkProcedureNCodeByCode(siteDB, code))
                                        {
                                            if (dt.Rows.Count > 0)
                                            {
                                                DataRow row = dt.Rows[0];
                                                if (row["WorkProcedureNCodeID"] != DBNull.Value)
                                                {
                                                    string workProcedureName = row["WorkProcedureNCodeName"].ToString().TrimEnd();
                                                    string customBrand = "";
                                                    long workProcedureNCodeId = Convert.ToInt64(row["WorkProcedureNCodeID"]);
                                                    long invoiceDetailId = 0;
                                                    //获取订单ID和生产单定制品牌
                                                    using (DataTable dtInvoice = DALFactorySBBase.CustomerMesDataErp.GetRepeatProduct_By_Procedure(siteDB, sn))
                                                    {
                                                        if (dtInvoice != null && dtInvoice.Rows.Count > 0)
                                                        {
                                                            DataRow rowInvoice = dtInvoice.Rows[0];
                                                            invoiceDetailId = Convert.ToInt64(rowInvoice["InvoiceDetailID"]);
                                                            customBrand = rowInvoice["CustomBrand"].ToString().TrimEnd();
                                                        }
                                                    }
                                                    // Both IDs must be positive. invoiceDetailId stays 0
                                                    // when no order row is found for the sn, which leads
                                                    // to the "order not found" log.
                                                    if (workProcedureNCodeId > 0 && invoiceDetailId > 0)
                                                    {
                                                        //插入条码枪扫描记录.
                                                        DALFactorySBBase.CustomerMesDataErp.InsertScanByPrintData(siteDB, workProcedureNCodeId, invoiceDetailId);
                                                        string info2 = "同步成功！条码:" + strCmpCodelis + "...工序:" + workProcedureName + "...生产单号:" + customBrand + "...时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                        WriteCodeLog(siteDB, workProcedureName, code, strCmpCodelis, customBrand, info2, "成功");
                                                        // The contains check keeps a barcode from being
                                                        // counted twice when more than one site accepts it.
                                                        if (!lsSuccessCode.Contains(strCmpCodelis)) lsSuccessCode.Add(strCmpCodelis);
                                                    }
                                                    else
                                                    {
                                                        string info2 = "同步失败，生产单不存在！条码:" + strCmpCodelis + "...工序:" + workProcedureName + "...时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                        WriteCodeLog(siteDB, workProcedureName, code, strCmpCodelis, customBrand, info2, "非法条码");
                                                    }
                                                }
                                                else
                                                {
                                                    string info2 = "同步失败，工序不存在或者该条码枪未关联工序！条码:" + strCmpCodelis + "...时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                    WriteCodeLog(siteDB, "", code, strCmpCodelis, "", info2, "设备未关联工序");
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // A failure at one site is logged and the loop goes on to
                                        // the next site, so the barcode can still succeed
                                        // elsewhere.
                                        CatchDeal(ex);
                                        //continue到下一个客户站点进行数据同步
                                    }
                                }
                            }

                            #endregion
                            // lsSuccessCode only holds entries from lsCodeList, so this is true
                            // only when every unique line synced. An empty file gives 0 >= 0 and
                            // is deleted.
                            if (lsSuccessCode.Count >= lsCodeList.Count)
                            {
                                File.Delete(strRecFilePath);
                                if (fileLockStatsDic.ContainsKey(strRecFilePath))
                                {
                                    fileLockStatsDic.Remove(strRecFilePath);
                                }
                            }
                            else
                            {
                                // The counter reaches 10 only after ten earlier partial passes, so
                                // the file is moved on the eleventh partial pass.
                                if (fileLockStatsDic.ContainsKey(strRecFilePath) && fileLockStatsDic[strRecFilePath] >= 10)//10次都无法删除（锁定） 那么该文件可能被锁开，转移到检修目录，重命名进行隔离
                                {
                                    FileInfo fileInfo = new FileInfo(strRecFilePath);
                                    // recordFolderPath ends with a backslash, so the fault folder
                                    // is a subfolder inside the handle folder.
                                    string strFaultFolder = recordFolderPath + "TSSACM_FAIL";
                                    if (!Directory.Exists(strFaultFolder))
                                    {
                                        Directory.CreateDirectory(strFaultFolder);
                                    }
                                    // A file of the same name already in the fault folder is
                                    // overwritten.
                                    File.Copy(strRecFilePath, strFaultFolder + "\\" + fileInfo.Name, true);
                                    File.Delete(strRecFilePath);
                                    // Removing the entry resets the count, so a new file with the
                                    // same path later starts again from zero.
                                    fileLockStatsDic.Remove(strRecFilePath);//删除并复制成功之后，从统计字典中移除					
                                }
                                else//还未达到10次，应再次尝试删除                                
                                {
                                    // Successful barcodes are removed from the file text so that
                                    // only the unsynced lines are retried on later passes.
                                    if (File.Exists(strRecFilePath))
                                    {
                                        string jsonAllDataStr = "";
                                        using (StreamReader objReader = new StreamReader(strRecFilePath, System.Text.Encoding.Default))
                                        {
                                            jsonAllDataStr = objReader.ReadToEnd();
                                            foreach (string strCmpCodelis in lsSuccessCode)
                                            {
                                                // Only occurrences followed by exactly "\r\r\n" are
                                                // removed; a successful code followed by any other
                                                // line ending stays in the file.
                                                if (jsonAllDataStr.Contains(strCmpCodelis + "\r\r\n"))
                                                {
                                                    jsonAllDataStr = jsonAllDataStr.Replace(strCmpCodelis + "\r\r\n", "");
                                                }
                                            }
                                        }
                                        // The file is overwritten only after the reader has been
                                        // disposed, because the reader's handle must be released
                                        // before the same path can be opened for writing.
                                        using (StreamWriter sw = new StreamWriter(strRecFilePath, false, System.Text.Encoding.Default))
                                        {
                                            sw.Write(jsonAllDataStr);
                                        }
                                        // The count goes up once per partial pass, whether or not
                                        // any lines were removed.
                                        if (fileLockStatsDic.ContainsKey(strRecFilePath))
                                        {
                                            fileLockStatsDic[strRecFilePath] = fileLockStatsDic[strRecFilePath] + 1;
                                        }
                                        else
                                        {
                                            fileLockStatsDic.Add(strRecFilePath, 1);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                catch (System.Exception ex)
                {
                    // Errors outside the per-site try, such as folder or file I/O failures, end
                    // the current pass; the loop retries after the sleep.
                    CatchDeal(ex);
                }
                finally
                {
                    Thread.Sleep(10000);
                }
            }
        }

        /// <summary>
        ///把同步的条码 和订单号分组
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetCodeAndSn(string code, out string _code, out string _sn)
        {
            // Both outputs start empty, so any early return leaves _code empty and the caller
            // skips the line.
            _code = "";
            _sn = "";
            // If "ID" appears anywhere, the first four characters are dropped, whatever position
            // "ID" is at.
            if (code.Contains("ID"))
            {
                code = code.Substring(4, code.Length - 4);
            }
            // The last 13 characters are taken as the order number, and whatever comes before them
            // becomes the device code. For example, "ID01GUN71234567890123" becomes
            // "GUN71234567890123" (17 characters), giving _code "条码枪-GUN7" and _sn
            // "1234567890123".
            if (code.Length <= 13)
            {
                _sn = code;
                return;
            }
            _code = code.Substring(0, code.Length - 13);
            _code = "条码枪-" + _code;
            _sn = code.Substring(code.Length - 13, 13);
        }

        #region Log

        /// <summary>
        /// 写同步日志
        /// </summary>
        /// <param name="siteDB">站点数据库</param>
        /// <param name="processName">工序</param>
        /// <param name="code">条码枪ID</param>
        /// <param name="barcode">条码</param>
        /// <param name="customBrand">生产单号</param>
        /// <param name="info">备注</param>
        /// <param name="result">上次结果</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteCodeLog(DBInfo siteDB, string processName, string code, string barcode, string customBrand, string info, string result)
        {
            // Each outcome goes to two places: the site log through Comm.WriteSiteLog, and a
            // plain-text file in the temp folder.
            Comm.WriteSiteLog(siteDB, processName, code, barcode, customBrand, info, result);
            string strPath = Path.GetTempPath() + @"\TSSynchroSNCode.log";
            // The empty file is created first; AppendText below then adds the message as one line.
            if (!File.Exists(strPath))
            {
                using (FileStream fs = new FileStream(strPath, FileMode.Create))
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.Write("");
                }
            }
            if (File.Exists(strPath))
            {
                using (StreamWriter writer = File.AppendText(strPath))
                {
                    writer.WriteLine(info);
                    writer.Flush();
                    writer.Close();
                }
            }
        }
        #endregion

        #region function
        /// <summary>
        /// 获取条码记录处理目录(不存在则创建)
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetHandleFolder()
        {
            // All record files are expected in this folder; it is created on demand, so the first
            // pass finds it empty instead of throwing.
            string strFolder = Path.GetTempPath() + "\\TSSACM_HANDLE\\";
            if (!Directory.Exists(strFolder))
            {
                Directory.CreateDirectory(strFolder);
            }
            return strFolder;
        }

        /// <summary>
        /// 获取临时目录
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetTempFolder()
        {
            // Gives the temp path with a trailing separator.
            return Path.GetTempPath() + "\\";
        }

        /// <summary>
        /// 文件不存在时创建空文件
        /// </summary>
        /// <param name="strPath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateEmptyFile(string strPath)
        {
            // An existing file is left untouched; only a missing file is created, as a zero-length
            // file.
            if (File.Exists(strPath))
            {
                return;
            }
            using (FileStream fs = new FileStream(strPath, FileMode.Create))
            using (StreamWriter sw = new StreamWriter(fs))
            {
                sw.Write("");
            }
        }

        /// <summary>
        /// 捕获并输出异常
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteErrorLog(object e)
        {
            try
            {
                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = "AlteFen_FCSendFaxServer";
                    // The argument is cast to string, so a non-string value throws, and the empty
                    // catch swallows that error.
                    eventLog.WriteEntry((string)e);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 捕获并输出异常
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CatchDeal(Exception e)
        {
            try
            {
                // Writing to the event log can itself fail, for example when the source cannot be
                // registered; the empty catch keeps that from ending the sync thread.
                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = "AlteFen_FCSendFaxServer";
                    eventLog.WriteEntry("Exception Message：" + e.Message + Environment.NewLine + "Exception StackTrace：" + e.StackTrace);
                }
            }
            catch
            {

            }
        }
        #endregion
    }
}
