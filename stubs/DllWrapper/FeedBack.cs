// A stand-in for DllWrapper.FeedBack, the client that uploads log files and sends feedback mail to the vendor's
// support server. That server is not part of this project and is not rebuilt: this stand-in has no server to send
// to, so every upload answers -1 and every mail false, and nothing leaves the machine.
namespace DllWrapper.FeedBack
{
    public static class FeedBack
    {
        /// <summary>Result of an upload that found no support server.</summary>
        private const int NoSupportServer = -1;

        public static int ReportFile(int productId, string name, string path)
        {
            return NoSupportServer;
        }

        public static bool SendMail(int productId, string email, string reportData, string attachment)
        {
            return false;
        }
    }
}
