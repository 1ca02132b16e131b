/*
 * Holds one file's upload state and turns it into a status text: a non-empty FailMsg wins,
 * otherwise the rate picks the message (0 waiting, below 100 uploading, 100 or more done).
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace ZalveZa.PageCommon.HelperCenter
{
    /// <summary>
    /// 多线程上传结果
    /// </summary>
    public class ThreadUploadResult
    {
        public long lUploadTaskNo;
        public FileInfo uploadFileInfo;
        public Decimal decUploadRate ;
        public string UploadMsg
        {
            get
            {
                // A null FailMsg also passes this check, and concatenating it with "" returns an
                // empty string.
                if (FailMsg != "")
                {
                    return "" + this.FailMsg;
                }
                else if (decUploadRate == 0)
                {
                    return "等待上传";
                }
                else if (decUploadRate< 100)
                {
                    return "正在上传";
                }
                else
                {
                    return "上传成功";
                }
            }
        }
        public long UpLoadedSize;
        public ThreadUploadResult()
        {
            // Starting empty lets UploadMsg fall through to the rate checks.
            FailMsg = "";
        }
        private string uploadNote;
        public string FailMsg;
    }
}
