/*
 * Reads and writes report files in two formats, choosing the format from the file extension.
 * ReportFactory opens the file and hands the stream to ReportRdlc for .rdlc files or to
 * ReportTsrpt for anything else. Both implementations only forward to static read and write
 * methods on Report, and the factory closes the stream afterwards, even when reading or writing
 * throws.
 */
namespace ZalveZa.Report {

    public interface IReport {

        void WriteFile(System.IO.Stream stream, Report report);

        Report ReadFile(System.IO.Stream stream);
    }
}

namespace ZalveZa.Report.Util {

    public class ReportFactory {

        /// <summary>
        /// 按扩展名读取报表文件：
        /// .rdlc 文件按 UTF-8 编码读取，其余按 .tsrpt 文件读取
        /// </summary>
        /// <param name="file">报表文件路径</param>
        /// <returns>读取的报表</returns>
        public static Report ReadFile(string file) {

            System.IO.Stream stream = null;
            Report report = null;
            try {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);
                stream = fileInfo.OpenRead();
                // The extension check ignores case, so .RDLC also counts; any other extension, or
                // none, is read as a tsrpt file.
                if (string.Compare(fileInfo.Extension, ReportRdlc.FileExt, true) == 0) {
                    // The first stream is closed and replaced by the reader's underlying stream,
                    // so the finally block closes the stream that was actually handed on.
                    System.IO.StreamReader srReader = new System.IO.StreamReader(file, System.Text.Encoding.UTF8);
                    stream.Close();
                    stream = srReader.BaseStream;
                    report = new ReportRdlc().ReadFile(srReader.BaseStream);

                }
                else {
                    report = new ReportTsrpt().ReadFile(stream);
                }
            }
            finally {
                if (stream != null) {
                    stream.Close();
                }
            }
            return report;

        }

        public static void WriteFile(string file, Report report) {

            System.IO.FileStream stream = null;
            try {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);
                // FileMode.Create makes a new file or empties an existing one before anything is
                // written, so a failed write leaves the old contents gone.
                stream = System.IO.File.Open(file, System.IO.FileMode.Create);
                if (string.Compare(System.IO.Path.GetExtension(file), ReportRdlc.FileExt, true) == 0) {
                    new ReportRdlc().WriteFile(stream, report);
                }
                else {
                    new ReportTsrpt().WriteFile(stream, report);
                }
            }
            finally {
                if (stream != null) {
                    stream.Close();
                }
            }
        }
    }

    public class ReportRdlc : IReport {

        public static string FileExt { get { return ".rdlc"; } }
        #region IReport Members

        public void WriteFile(System.IO.Stream stream, Report report) {
            Report.WriteRdlc(stream, report);
        }

        public Report ReadFile(System.IO.Stream stream) {
            return Report.ReadRdlc(stream);
        }

        #endregion
    }
    /// <summary>
    /// 简易报表开发平台报表文件读写工具
    /// 该文件是Xml文件
    /// </summary>
    public class ReportTsrpt : IReport {

        public static string FileExt { get { return ".tsrpt"; } }
        #region IReport Members

        public void WriteFile(System.IO.Stream stream, Report report) {
            Report.WriteTsrpt(stream, report);
        }

        public Report ReadFile(System.IO.Stream stream) {
            return Report.ReadTsrpt(stream);
        }

        #endregion
    }
}
