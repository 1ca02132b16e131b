/*
 * Buffers error-log messages in a shared static queue and appends them, from a background task, to
 * ClientErrerLog.txt in the application's startup folder. Each WriteErrorLog overload first checks
 * a flag read once from the ini helper, formats the message with a timestamp, enqueues it and then
 * makes sure a writer task is running, either by starting the initial unstarted task or by
 * replacing a finished one. doWrite drains the queue until it is empty and then ends, so a later
 * write starts a fresh task. ClearErrorTxt deletes a log file by name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.IO;
using ZalveZa.PageCommon.IniFileHelp;
using System.Text;
using ZalveZa.BaseType;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 记录客户端的异常信息，以txt文件的形式保存在程序运行的目录下
    /// 
    /// 2014-3-23，为提高性能，增加异步写功能
    /// </summary>
    public class ErrorTxtFileLog
    {

        /// <summary>
        /// 放需要写入log的信息到log这个队列里面
        /// </summary>
        private static Queue<string> logQueue;

        /// <summary>
        /// 是否需要打印日志
        /// </summary>
        private static bool? NeedPrintLog = null;
        /// <summary>
        /// 一直执行将log队列中的log信息写入log文件的Task
        /// </summary>
        private static Task doWriteTask;

        static ErrorTxtFileLog()
        {
            logQueue = new Queue<string>();

            // The task is only created here and not started; the first enqueued message starts it,
            // so no writer runs before anything is logged.
            doWriteTask = new Task(doWrite);
        }

        /// <summary>
        /// 是否需要进行日志的打印
        /// </summary>
        /// <returns></returns>
        private static bool NeedLog()
        {
            // The ini setting is read on the first call only and cached in NeedPrintLog for all
            // later calls.
            if (!NeedPrintLog.HasValue)
            {
                NeedPrintLog = new Ini4TSTestURL().NeedLog;
            }

            // A missing value counts as logging switched off.
            return NeedPrintLog.HasValue ? NeedPrintLog.Value : false;
        }

        /// <summary>
        /// 写错误信息到.txt文件
        /// </summary>
        /// <param name="strErrorName">当前内存检查未通过的方法名称</param>
        /// <param name="strInfo">方法之外的额外附加信息</param>
        /// <param name="ErrorFile">错误信息生成的文件名</param>
        public static void WriteErrorLog(string strErrorName, string strInfo, ErrorFile ErrorFile)
        {
            if (!NeedLog())
            {
                return;
            }
            try
            {
                string strLogMessage = string.Empty;
                // The "hh" pattern gives the 12-hour hour, so 14:05:09 prints as 02:05:09.
                strLogMessage = String.Format("{0}:[{1}]；时间：[{2}]\n", strErrorName, strInfo, DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));

                logQueue.Enqueue(strLogMessage);

                // Created means the task from the static constructor has never run; starting it is
                // enough, since its loop will pick up the message just queued.
                if (doWriteTask.Status == TaskStatus.Created)
                {
                    doWriteTask.Start();  //启动写log数据的线程
                    return;
                }

                // IsCompleted is also true for a faulted or canceled task, so a writer that threw
                // is replaced too, while a still-running writer is left alone for its loop to take
                // the new entry; the break makes this loop run at most once.
                while (doWriteTask.Status != TaskStatus.Running && doWriteTask.IsCompleted)  //写log的线程已结束，则重新实例化新线程
                {
                    doWriteTask = new Task(doWrite);
                    doWriteTask.Start();
                    break;
                }
            }
            catch (Exception err)
            {
                // The caught exception's full text, stack trace included, becomes the message of a
                // new plain Exception thrown to the caller.
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// 执行写log数据到log文件的线程
        /// </summary>
        private static void doWrite()
        {
            try
            {
                // Opens the file in append mode with the system default encoding, so entries from
                // earlier runs are kept.
                using (StreamWriter Writer = new StreamWriter(String.Format(Application.StartupPath + "\\{0}.txt", "ClientErrerLog"), true, Encoding.Default))
                {
                    // The task ends once the queue is empty; messages queued after that need a new
                    // task from WriteErrorLog.
                    while (logQueue.Count > 0)
                    {
                        string strLogMessage = logQueue.Dequeue();
                        Writer.Flush();
                        // Blank entries are dequeued but not written.
                        if (!string.IsNullOrWhiteSpace(strLogMessage))
                        {
                            Writer.WriteLine(strLogMessage, Encoding.Default);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Thrown inside the task, this leaves the task faulted rather than reaching a
                // WriteErrorLog caller.
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// 写错误信息到.txt文件
        /// </summary>
        /// <param name="strErrorInfo">错误信息</param>
        /// <param name="ErrorFile">错误信息生成的文件名</param>
        public static void WriteErrorLog(string strErrorInfo, ErrorFile ErrorFile)
        {
            if (!NeedLog())
            {
                return;
            }

            // Unlike the three-argument overload, this one drops a blank message before anything
            // is queued.
            if (string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            try
            {
                string strLogMessage = string.Empty;

                strLogMessage = String.Format("{0}；时间：[{1}]\n", strErrorInfo, DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));

                logQueue.Enqueue(strLogMessage);

                if (doWriteTask.Status == TaskStatus.Created)
                {
                    doWriteTask.Start();
                    return;
                }

                while (doWriteTask.Status != TaskStatus.Running && doWriteTask.IsCompleted)  //写log的线程已结束，则重新实例化新线程
                {
                    doWriteTask = new Task(doWrite);
                    doWriteTask.Start();
                    break;
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// 记录错误log
        /// </summary>
        /// <param name="strErrorName">错误信息名称</param>
        /// <param name="strInfo">详细内容</param>
        public static void WriteErrorLog(string strErrorName, string strInfo = "",string ErrorFileName = "ClientErrerLog")
        {
            if (!NeedLog())     
            {
                return;
            }
            try
            {
                string strLogMessage = string.Empty;

                // With no extra info the brackets are left out: ("Save") gives "Save；时间：[time]",
                // while ("Save", "id=3") gives "Save:[id=3]；时间：[time]".
                if (string.IsNullOrWhiteSpace(strInfo))
                {
                    strLogMessage = String.Format("{0}；时间：[{1}]\n", strErrorName, DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
                }
                else
                {
                    //如果两个都有，则当前内部又有一个方法进来，第一个才是真正的位置
                    strLogMessage = String.Format("{0}:[{1}]；时间：[{2}]\n", strErrorName, strInfo, DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
                }

                logQueue.Enqueue(strLogMessage);

                if (doWriteTask.Status == TaskStatus.Created)
                {
                    doWriteTask.Start();
                    return;
                }

                while (doWriteTask.Status != TaskStatus.Running && doWriteTask.IsCompleted)  //写log的线程已结束，则重新实例化新线程
                {
                    doWriteTask = new Task(doWrite);
                    doWriteTask.Start();
                    break;
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// 清空 存放log文件的文件夹中的文件
        /// </summary>
        public static void ClearErrorTxt(ErrorFile ErrorFile)
        {
            string FileName = string.Empty;

            // The path is the startup folder plus the ErrorFile value's string form plus ".txt".
            FileName = String.Format(Application.StartupPath + "\\{0}.txt", ErrorFile.ToString());

            if (File.Exists(FileName))
            {//需要判断文件是否存在，否则下面的操作会报错
                //删除文件
                File.Delete(FileName);
            }
        }
    }
}
