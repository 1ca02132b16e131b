// The client's error dialog (071 WinFunction.DealWithError): shows an exception with the company and product
// name, and writes it to a dated log file in the log folder. Written from its caller.
using System;
using System.IO;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class TSErrorShower : IDisposable
    {
        private readonly Exception error;
        private readonly string company;
        private readonly string product;
        private readonly string logFolder;

        public TSErrorShower(Exception error, string company, string product, string logFolder)
        {
            this.error = error;
            this.company = company ?? "";
            this.product = product ?? "";
            this.logFolder = logFolder ?? "";
        }

        /// <summary>Shows the error's message; the exception with its stack goes to the day's log (WriteLogByDateTime).</summary>
        public void ShowDialog(bool bShowOpenFileDialog)
        {
            MessageBox.Show(error.Message, (company + " " + product).Trim(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Appends the error to the log of the day (yyyyMMdd.log in the log folder, the program folder when none is set).</summary>
        public void WriteLogByDateTime(DateTime time)
        {
            string folder = logFolder != "" ? logFolder : AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, time.ToString("yyyyMMdd") + ".log"),
                time.ToString("yyyy-MM-dd HH:mm:ss") + " " + error + Environment.NewLine);
        }

        public void Close() { }

        public void Dispose() { }
    }
}
