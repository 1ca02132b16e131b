/*
 * Passes an integer SP type to a handler and collects extra log text back through the settable
 * LogMoreInfo.
 */
namespace ZalveZa.Plugin
{
    public class GetLogMoreInfoEventArgs
    {
        int fSPType;
        /// <summary>
        /// Starts empty, not null, so a handler that sets nothing yields an empty string.
        /// </summary>
        string fLogMoreInfo = "";

        /// <summary>
        /// SP的类型
        /// </summary>
        public int SPType
        {
            get
            {
                return fSPType;
            }
        }

        /// <summary>
        /// 日志记录中的参数、返回值.换行、回车、#1d
        /// </summary>
        public string LogMoreInfo
        {
            get
            {
                return fLogMoreInfo;
            }
            set
            {
                fLogMoreInfo = value;
            }
        }

        public GetLogMoreInfoEventArgs(int iSPType)
        {
            fSPType = iSPType;
        }
    }
}
