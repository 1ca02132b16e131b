// The client's start (ZalveZa.MainForm.exe, the program the updater launches): the transport to the server
// (016's ClientHelper over the remoting channel that Remoting.Config names), then the main form, which shows
// the login and, after it, creates the modules' start classes and the menus.
using System;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Client;
using ZalveZa.Data;

namespace ZalveZa.MainForm
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ClientHelper.ClientStart();
            Start();
            FrmMain main = new FrmMain();
            if (main.LogIn())
                Application.Run(main);
            ClientHelper.ClientStop();
        }

        /// <summary>Joins the data calls to the server.</summary>
        public static void Start()
        {
            WSSynCaller.Transport = RequestRemoteServer;
        }

        private static byte[] RequestRemoteServer(string sessionID, int wsType, byte[] commandBytes,
            out enDataProxyError errorDataProxy, out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            try
            {
                return ClientHelper.RequestRemoteServer("", Convert.ToInt64(sessionID), "", "", wsType, commandBytes,
                    out errorDataProxy, out errorDataBase, out errorDescription, out errorRowIndex);
            }
            catch (Exception ex) when (ex is RemotingException || ex is SocketException)
            {
                errorDataProxy = enDataProxyError.UnKnownError;
                errorDataBase = 0;
                errorRowIndex = 0;
                errorDescription = "无法连接服务器：" + ex.Message;
                return null;
            }
        }
    }
}
