/*
 * Appends one line of text to VersionLog.log in the application's startup folder, creating the
 * file first when it does not exist.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace ZENROVIO.BLLSBBase
{
    class VersionLog
    {
        static readonly object logObj = new object();
        internal static void WriteLogOnLockAsyn(object message)
        {
            // The shared lock makes callers write one at a time, so lines do not interleave and
            // the existence check and creation are not raced.
            lock (logObj)
            {
                string filePath = Application.StartupPath + "\\VersionLog.log";

                if (!File.Exists(filePath))
                {
                    //如果文件不存在则创建该文件
                    File.Create(filePath).Close();
                }
                FileStream fs = null;
                StreamWriter sw = null;
                try
                {
                    // Append mode adds the message after existing content, and any failure to open
                    // or write is ignored, losing the message.
                    fs = new FileStream(filePath, FileMode.Append, FileAccess.Write);
                    sw = new System.IO.StreamWriter(fs);

                    //开始写入
                    sw.WriteLine((string)message);
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    // The writer is closed before the stream so its buffered text is flushed into
                    // the stream first.
                    if (sw != null)
                    {
                        //清空缓冲区
                        sw.Close();
                        sw.Dispose();
                    }
                    if (fs != null)
                    {
                        //关闭流
                        fs.Close();
                        fs.Dispose();
                    }
                }
            }
        }
    }
}
