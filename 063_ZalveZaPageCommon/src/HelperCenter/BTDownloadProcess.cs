/*
 * Shows a small progress window while tutorial videos are downloaded into a Tutorials folder next
 * to the application's parent directory. On load, each DataRow becomes a task record that is
 * pushed on a stack and indexed by TutorialsInfoID. A background thread then pops each task, asks
 * the server through message 1012005 whether the download is allowed and how large it is, and
 * pulls chunks through message 1012006 into a ".temp!" file. When a task is complete, that file is
 * renamed to the real name and recorded in DictDownLoadPath. A WinForms timer on the UI thread
 * copies the current task's rate into the progress bar and closes the form once the worker sets
 * its finished flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.PageCommon.HelperCenter
{
    /// <summary>
    /// 演示视频的下载进度条
    /// </summary>
    public class BTDownloadProcess : Form
    {
        #region 字段

        /// <summary>
        /// 本地文件存放路径
        /// </summary>
        private string downloadProcessPathFull;
        /// <summary>
        /// 下载名称随机数
        /// </summary>
        private Random ms;
        /// <summary>
        /// 线程
        /// </summary>
        private Thread thread;
        /// <summary>
        /// 线程处理记录
        /// </summary>
        private Stack<ThreadDownloadResult> stackThreadResult;
        /// <summary>
        /// 线程字典：TutorialsInfoID为Key
        /// </summary>
        private Dictionary<long, ThreadDownloadResult> dictDownLoadResult;
        /// <summary>
        /// 当前处理的线程处理记录
        /// </summary>
        private ThreadDownloadResult currentDownloadResut;
        /// <summary>
        /// 是否下载任务已全部结束
        /// </summary>
        private bool isRunDownLoad;
        /// <summary>
        /// 是否继续处理下载任务
        /// </summary>
        private bool isNeedWork;
        /// <summary>
        /// 数据源
        /// </summary>
        private List<DataRow> ListDR;
        /// <summary>
        /// 下载路径
        /// </summary>
        private Dictionary<long, string> dicDownLoadPath;

        /// <summary>
        /// The fields below are created in InitializeComponent; timer is a WinForms timer, so
        /// timer_Tick runs on the UI thread at the default 100 ms interval.
        /// </summary>
        private IContainer components;
        private Label label1;
        private ProgressBar pbExecute;
        private System.Windows.Forms.Timer timer;

        #endregion

        #region 属性
        /// <summary>
        /// 教学视频的 TutorialInfoId 与 本地下载路径的对应字典
        /// </summary>
        public Dictionary<long, string> DictDownLoadPath
        {
            // The worker thread fills this as each file finishes; each value is the download
            // folder plus the real file name.
            get { return dicDownLoadPath; }
        }
        #endregion

        #region 变法类构造函数

        public BTDownloadProcess(List<DataRow> lstDRInfo)
        {
            downloadProcessPathFull = "";
            InitializeComponent();
            // The trailing backslash matters because GetLocalPath appends file names to this
            // string directly.
            downloadProcessPathFull = string.Concat(BTVideoTutorialsUpload.GetParentFullName(Application.StartupPath), "\\Tutorials\\");
            ListDR = lstDRInfo;
            stackThreadResult = new Stack<ThreadDownloadResult>();
            dictDownLoadResult = new Dictionary<long, ThreadDownloadResult>();
            dicDownLoadPath = new Dictionary<long, string>();
            // No work starts in the constructor; tasks are built and the worker started only when
            // the form loads.
            this.Load += new EventHandler(BTDownloadProcess_Load);
        }
        #endregion

        #region 页面事件

        /// <summary>
        /// 将各个任务选中文件加入堆的：DownLoadTaskNo、TutorialsInfoID、IsAllowDownLoad、客户端本地绝对路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTDownloadProcess_Load(object sender, EventArgs e)
        {
            try
            {
                #region 生成数据
                // Seed 1 gives the same random sequence on every run, so only the time digits make
                // task numbers differ between runs.
                ms = new Random(1);
                foreach (DataRow dr in ListDR)
                {
                    InitializeTransactionComponent(dr);  //制作该任务压入栈的单元
                    // Spacing rows 10 ms apart changes the millisecond digits of consecutive task
                    // numbers.
                    System.Threading.Thread.Sleep(10);
                }

                this.pbExecute.Minimum = 0;
                this.pbExecute.Maximum = 100;
                isRunDownLoad = false;
                // Both flags must be set before the thread starts, or ThreadAction could see
                // isNeedWork false and stop at once.
                isNeedWork = true;
                //开始窗口
                this.timer.Enabled = true;
                thread = new Thread(new ThreadStart(ThreadAction));
                thread.Start();
                #endregion

            }
            catch (Exception ex)
            {
                // Errors while building tasks, such as a duplicate TutorialsInfoID, land here, and
                // the worker thread is then never started.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 轮询ThreadAction线程中下载的任务进程信息 current为当前处理的任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // isRunDownLoad is set by ThreadAction after its loop ends; clearing isNeedWork
                // and stopping the timer keeps this branch from running twice.
                if (isRunDownLoad)
                {
                    isNeedWork = false;
                    this.timer.Enabled = false;
                    this.label1.Text = "";
                    Thread.Sleep(500);
                    this.Close();
                    return;
                }
                #region 更新当前界面显示
                if (currentDownloadResut != null)
                {
                    // ToString("0") rounds the decimal to a whole number; ProgressBar.Value must
                    // stay between the Minimum 0 and the Maximum 100 set in Load.
                    this.pbExecute.Value = Convert.ToInt32(currentDownloadResut.DecDownloadRate.ToString("0"));
                }
                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region BT用到的方法
        /// <summary>
        /// 线程处理压入栈中数据
        /// </summary>
        public void ThreadAction()
        {
            #region 线程处理，直至栈中全部数据已完成
            // Stack order is last in, first out, so the last DataRow in the list is downloaded
            // first.
            while (stackThreadResult.Count > 0)
            {
                if (!isNeedWork)
                {
                    break;
                }
                ThreadDownloadResult threadResult = stackThreadResult.Pop();
                // Published before BeginDownload so the timer shows this task's rate, which starts
                // at 0, while it is being prepared.
                currentDownloadResut = threadResult;
                if (!BeginDownload(threadResult))
                {
                    // A refused, empty or failed server reply skips this task without creating its
                    // file or adding a path entry.
                    continue;
                }
                if (threadResult.DownloadTaskNo <= 0)
                {
                    continue;
                }
                if (isNeedWork)
                {
                    DownloadProcess(threadResult);
                }
            }
            #endregion
            Thread.Sleep(500);
            // Written after the half-second pause; the next timer tick sees this value and closes
            // the form.
            isRunDownLoad = true;
        }

        /// <summary>
        /// 通过存储过程的下载 获取 下载状态
        /// </summary>
        /// <param name="downloadResult"></param>
        /// <returns></returns>
        public Boolean BeginDownload(ThreadDownloadResult downloadResult)
        {
            //参数包括：下载的任务号（描述文件状态）
            //IAllowDownLoad 是否允许下载
            DataTable totalDT = new DataTable("IN");
            // IsAllowDownLoad and TotalSize stay null in the request; the reply returns them in
            // the "@IsAllowDownLoad" and "@TotalSize" columns.
            totalDT.Columns.Add("TutorialsInfoID", typeof(long));
            totalDT.Columns.Add("DownLoadTaskNo", typeof(long));
            totalDT.Columns.Add("IsAllowDownLoad", typeof(bool));
            totalDT.Columns.Add("TotalSize", typeof(long));
            DataRow drIN = totalDT.NewRow();
            drIN["TutorialsInfoID"] = downloadResult.TutorialsInfoID;
            drIN["DownLoadTaskNo"] = downloadResult.DownloadTaskNo;
            totalDT.Rows.Add(drIN);
            totalDT.AcceptChanges();

            System.Data.DataView resultDV = null;
            DataSet resultDS = null;
            int messageID = 1012005;
            bool returnValue = false;
            try
            {
                //企服务器发送SQL调度请求
                ClientExcuteSQL.ExecuteSP(messageID, totalDT, ref resultDV, ref resultDS);
                long lTotalSize = 0;
                if (resultDS != null && resultDS.Tables.Count > 0 && resultDS.Tables[0].Rows.Count > 0)
                {
                    returnValue = Convert.ToBoolean(resultDS.Tables[0].Rows[0]["@IsAllowDownLoad"]);
                    lTotalSize = Convert.ToInt64(resultDS.Tables[0].Rows[0]["@TotalSize"]);
                    downloadResult.TotalSize = lTotalSize;
                    DataRow dr = downloadResult.DRInfo;
                    if (returnValue)
                    {
                        //需要做本地初始化工作
                        GetLocalPath(downloadResult.strFileName);
                        // Builds the same name as strTempName, so the file prepared here is the
                        // one DownloadProcess writes to.
                        CreateTempFile(dr["TutorialsName"].ToString().TrimEnd() + dr["TutorialsExtension"].ToString().TrimEnd() + ".temp!");
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// 初始化下载策略
        /// </summary>
        /// <param name="downloadResult">从数据列表获取的信息</param>
        public void DownloadProcess(ThreadDownloadResult downloadResult)
        {
            // A TotalSize of 0 skips the loop entirely, so no file is renamed and no path is
            // recorded.
            long lTotalSize = downloadResult.TotalSize, lCurrentPos = 0;
            DataTable inDT = null;
            DataRow drIN = null;
            System.Data.DataSet resultDS = null;
            byte[] bDocument = null;
            while (lCurrentPos < lTotalSize)
            {
                #region 发消息
                int messageID = 1012006;
                inDT = new DataTable("IN");
                inDT.Columns.Add("DownLoadTaskNo", typeof(long));
                inDT.Columns.Add("DocumentByte", typeof(byte[]));
                drIN = inDT.NewRow();
                drIN["DownLoadTaskNo"] = downloadResult.DownloadTaskNo;
                inDT.Rows.Add(drIN);
                inDT.AcceptChanges();

                System.Data.DataView resultDV = null;
                resultDS = null;
                ClientExcuteSQL.ExecuteSP(messageID, inDT, ref resultDV, ref resultDS);
                #endregion

                // An empty reply gives no bytes, so the loop sends the same request again without
                // moving lCurrentPos.
                if (resultDS == null || resultDS.Tables.Count <= 0 || resultDS.Tables[0].Rows.Count <= 0)
                {
                    continue;
                }
                bDocument = (byte[])resultDS.Tables[0].Rows[0]["@DocumentByte"];
                // Chunks are written at the running offset, so the file is assembled in the order
                // the server sends them.
                WriteByteFile(downloadResult.strTempName, bDocument, lCurrentPos);

                //数据下载处理
                downloadResult.DownLoadedSize += bDocument.Length;
                lCurrentPos += bDocument.Length;
                if (lTotalSize != 0)
                {
                    // Integer division happens before the conversion: 250 of 1000 bytes gives
                    // 25000 / 1000 = 25, and 999 of 1000 gives 99, not 99.9.
                    downloadResult.DecDownloadRate = Convert.ToDecimal(lCurrentPos * 100 / lTotalSize);
                }

                if (lCurrentPos >= lTotalSize)
                {
                    //下载完成
                    FinishDownload(downloadResult.strTempName, downloadResult.strFileName);
                    // The guard keeps the first recorded path if the same tutorial ID completes
                    // again.
                    if (!dicDownLoadPath.ContainsKey(downloadResult.TutorialsInfoID))
                    {
                        dicDownLoadPath.Add(downloadResult.TutorialsInfoID, string.Concat(downloadProcessPathFull,
                            downloadResult.strFileName));
                    }
                }
            }
        }


        /// <summary>
        /// Temp文件处理
        /// </summary>
        /// <param name="strTxtName"></param>
        public void CreateTempFile(string strTxtName)
        {
            if (!Directory.Exists(downloadProcessPathFull))
            {
                Directory.CreateDirectory(downloadProcessPathFull);
            }
            string localPath = GetLocalPath(strTxtName);
            // An existing temp file is deleted and not recreated here; WriteByteFile's
            // OpenOrCreate makes a fresh one on the first chunk.
            if (File.Exists(localPath))
            {
                File.Delete(localPath);
                return;
            }
            FileStream currentUploadFile = null;
            try
            {
                currentUploadFile = new FileStream(localPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                currentUploadFile.Flush();
                currentUploadFile.Close();
            }
            finally
            {
                if (currentUploadFile != null)
                {
                    currentUploadFile.Dispose();
                }
            }
        }

        /// <summary>
        /// Temp文件反写
        /// </summary>
        /// <param name="strTxtName"></param>
        public void WriteByteFile(string strTxtName, byte[] bDocument, Int64 lPos)
        {
            // OpenOrCreate with an explicit Position lets each call open the file again and write
            // at the given offset without truncating earlier chunks.
            FileStream currentUploadFile = new FileStream(GetLocalPath(strTxtName), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                byte[] fileByte = bDocument;
                currentUploadFile.Position = lPos;
                currentUploadFile.Write(fileByte, 0, fileByte.Length);
                currentUploadFile.Flush();
                currentUploadFile.Close();
            }
            finally
            {
                if (currentUploadFile != null)
                {
                    currentUploadFile.Dispose();
                }
            }
        }

        /// <summary>
        /// temp文件改名
        /// </summary>
        /// <param name="strTempName"></param>
        /// <param name="strRealName"></param>
        public void FinishDownload(string strTempName, string strRealName)
        {
            string ostrTempName = GetLocalPath(strTempName);
            string orealFileName = GetLocalPath(strRealName);

            // If the temp file is missing, nothing happens and any existing real file is left
            // unchanged.
            if (File.Exists(ostrTempName))
            {
                if (File.Exists(orealFileName))
                {
                    File.Delete(orealFileName);
                }
                // The old real file was deleted first because File.Copy without overwrite throws
                // when the target exists; the temp file is removed only after the copy succeeds.
                File.Copy(ostrTempName, orealFileName);
                File.Delete(ostrTempName);
            }
        }


        /// <summary>
        /// 取得本地文件的完整路径，文件必须位于本地存放目录之内
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetLocalPath(string fileName)
        {
            string basePath = Path.GetFullPath(downloadProcessPathFull);
            string fullPath = Path.GetFullPath(downloadProcessPathFull + fileName);
            // Checks that the resolved path is strictly inside the folder: "..\x.mp4" resolves to
            // the parent directory and fails the prefix test, and an empty name resolves to the
            // folder itself and fails the length test.
            if (fullPath.Length <= basePath.Length || !fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid file name: " + fileName);
            }
            return fullPath;
        }

        /// <summary>
        /// 异步方式处理文件下载的事物 描述事物
        /// </summary>
        /// <param name="e"></param>
        private void InitializeTransactionComponent(DataRow e)
        {
            // The upper bound is exclusive, so the value is 100000 to 999998 and always has six
            // digits.
            int nRandom = ms.Next(100000, 999999);
            DateTime dt = DateTime.Now;
            System.String s = dt.ToString("yyMMddHHss");
            dt = DateTime.Now;
            int iMilliSecond = dt.Millisecond;
            System.String s1 = "";
            // Pads the millisecond to three digits: 7 becomes "007" and 42 becomes "042", so each
            // part of the task number keeps a fixed width.
            if (iMilliSecond < 10)
            {
                s1 = "00" + iMilliSecond;
            }
            else if (iMilliSecond < 100)
            {
                s1 = "0" + iMilliSecond;
            }
            else
                s1 = "" + iMilliSecond;
            // The task number joins ten date-time digits, three millisecond digits and six random
            // digits into one 19-digit string before parsing.
            long lSqlStr = Convert.ToInt64(s + s1 + nRandom);
            long TutorialsInfoID = Convert.ToInt64(e["TutorialsInfoID"]);

            ThreadDownloadResult tempDownLoadResult = new ThreadDownloadResult();
            tempDownLoadResult.DownloadTaskNo = lSqlStr;
            tempDownLoadResult.TutorialsInfoID = TutorialsInfoID;
            tempDownLoadResult.DownLoadedSize = 0;
            tempDownLoadResult.DecDownloadRate = 0;
            tempDownLoadResult.DRInfo = e;
            // The temp name is the trimmed tutorial name and extension plus ".temp!";
            // FinishDownload renames it to strFileName, which is the same name without that
            // suffix.
            tempDownLoadResult.strTempName = e["TutorialsName"].ToString().TrimEnd() + e["TutorialsExtension"].ToString().TrimEnd() + ".temp!";
            tempDownLoadResult.strFileName = e["TutorialsName"].ToString().TrimEnd() + e["TutorialsExtension"].ToString().TrimEnd();
            //将线程组交给线程处理
            stackThreadResult.Push(tempDownLoadResult);
            // Dictionary.Add throws on a duplicate TutorialsInfoID after the task was already
            // pushed on the stack.
            dictDownLoadResult.Add(TutorialsInfoID, tempDownLoadResult);
        }
        #endregion

        #region 窗体设计

        /// <summary>
        /// Disposes the designer container, which owns the timer, then lets the base Form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the label, progress bar and timer and wires timer.Tick to timer_Tick; the timer
        /// stays disabled until Load enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BTDownloadProcess));
            this.label1 = new System.Windows.Forms.Label();
            this.pbExecute = new System.Windows.Forms.ProgressBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "";
            // 
            // pbExecute
            // 
            this.pbExecute.Location = new System.Drawing.Point(12, 32);
            this.pbExecute.Name = "pbExecute";
            this.pbExecute.Size = new System.Drawing.Size(367, 23);
            this.pbExecute.TabIndex = 9;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // BTDownloadProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 92);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbExecute);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BTDownloadProcess";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
