using System;
using System.Windows.Forms;
using System.Data;
namespace ZalveZa.PageCommon.HelperCenter
{
    /// <summary>
    /// Plain result holder with public fields and no logic; every field starts at zero, an empty
    /// string or null. This means a consumer cannot tell "nothing reported yet" apart from a real
    /// zero size or rate. FailMsg stays empty unless some caller fills it.
    /// </summary>
    public class ThreadDownloadResult
    {
        /// <summary>
        /// 课件ID
        /// </summary>
        public long TutorialsInfoID = 0;
        /// <summary>
        /// 下载任务Id
        /// </summary>
        public long DownloadTaskNo = 0;
        /// <summary>
        /// 当前任务下载速率
        /// </summary>
        public decimal DecDownloadRate = 0;

        /// <summary>
        /// 下载文件总大小
        /// </summary>
        public long TotalSize = 0;
        /// <summary>
        /// 已经下载文件大小
        /// </summary>
        public long DownLoadedSize = 0;

        /// <summary>
        /// 课件在本地存储的临时文件名
        /// </summary>
        public String strTempName;
        /// <summary>
        /// 课件在本地实际存储（sgc|ext）的文件名 
        /// </summary>
        public String strFileName;
        /// <summary>
        /// 临时文件存储路径
        /// </summary>
        private String strTempFilePath = "";
        /// <summary>
        /// 下载失败原因
        /// </summary>
        public String FailMsg = "";
        /// <summary>
        /// 下载课件详细信息
        /// </summary>
        public DataRow DRInfo = null;
    }
}
