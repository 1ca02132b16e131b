// The two install folders that 063's ini helpers and 058's registration read their files from: the client's
// own folder, and the folder above it that holds strSoftWareType.ini and Register.ini (058's WeixinBuyRegist
// and WeixinTryFunction read the same files from the client folder's parent).
using System.IO;
using System.Windows.Forms;

namespace ZalveZa.PageCommon
{
    public class StartupPathHelp
    {
        public string WinStartupPath
        {
            get { return Application.StartupPath; }
        }

        public string ServerStartupPath
        {
            get { return Directory.GetParent(Application.StartupPath).FullName; }
        }
    }
}
