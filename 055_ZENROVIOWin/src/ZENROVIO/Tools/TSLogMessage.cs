/*
 * Appends timestamped lines to TSLogMessage.log in the application's startup folder and swallows
 * every error, so logging never interrupts the caller. Each Log call first rotates the file once
 * it reaches 1 MB: it copies the file into the TSLogBackUp subfolder and deletes it. It then
 * creates an empty file if none exists, and finally appends the line.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ZENROVIO.Tools
{
    /// <summary>
    /// 日志记录类
    /// </summary>
    internal class TSLogMessage
    {
        /// <summary>
        /// 写入信息到文件
        /// </summary>
        /// <param name="message"></param>
        public static void Log(object message)
        {
            // Any failure is caught and the entry is dropped without notice, including a
            // non-string message failing the string cast below.
            try
            {
                string apppath = Application.StartupPath + "\\" + "TSLogMessage.log";

                // Rotation runs before NewLogfile, so a log that rotation just deleted is
                // recreated empty before the append.
                CreateLogfile("TSLogMessage.log");//检测日志文件大小

                NewLogfile(apppath);//文件不存在时新建文件

                message = DateTime.Now.ToString("yy-MM-dd HH:mm:ss") + "----" + (string)message;//创建写入信息

                if (File.Exists(apppath))//检测文件是否存在
                {
                    using (StreamWriter addoutput = File.AppendText(apppath))//新建写入流写入文本
                    {
                        addoutput.WriteLine(message);//写入信息
                        addoutput.Close();//关闭流
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// 检测日志文件是否大于1M,如果大于1M则备份文件并删除原文件
        /// </summary>
        /// <param name="pathfile"></param>

        private static void CreateLogfile(object pathfile)
        {
            string apppath = Application.StartupPath + "\\TSLogBackUp";//备份存放文件夹
            string fileName = Application.StartupPath + "\\" + (string)pathfile;//记录日志路径

            if (!File.Exists(fileName))//检测文件是否存在
                return;

            FileInfo fi = new FileInfo(fileName);

            // 1048576 bytes is 1 MiB, so a file of exactly that size is already rotated.
            if (fi.Length < 1048576)//小于1MB不处理
                return;

            if (!Directory.Exists(apppath))//检测备份存放文件夹是否存在
            {
                Directory.CreateDirectory(apppath);
            }

            // The backup name prefixes the log name with ten digits of month, day, hour, minute
            // and second, and File.Copy here does not overwrite an existing file of that name.
            File.Copy(fileName, apppath + "\\" + DateTime.Now.ToString("MMddHHmmss") + "-" + (string)pathfile);//备份文件到存放文件夹

            File.Delete(fileName);//删除原文件
        }

        /// <summary>
        /// 日志文件不存在时新建文件
        /// </summary>
        /// <param name="name"></param>
        private static void NewLogfile(object name)
        {
            string text;

            text = (string)name;

            if (File.Exists(text))
            {
                return;
            }

            // FileMode.Create is reached only when the file is absent, so it creates rather than
            // truncates, and writing an empty string leaves a zero-length file.
            using (FileStream DeleteOldFaile = new FileStream(text, FileMode.Create))
            {
                using (StreamWriter newWriter = new StreamWriter(DeleteOldFaile))
                {
                    newWriter.Write("");
                }
            }
        }
    }
}
