/*
 * Windows helpers for the web and the network. OpenWebSite hands a URL to the shell and falls back
 * to the Open With dialog. IsNetworkAvailable checks adapter state and traffic counters, and
 * NetworkPing sends one ping. GetHtmlContent fetches page text with HttpClient and a browser-style
 * User-Agent, built from the OS version that WMI reports. Errors are swallowed and come back as
 * false or an empty string.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace CYSAREX.Common.Helper
{
    public static class WebSiteHelper
    {
        public static void OpenWebSite(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }
            try
            {
                // Lets the shell open the URL with its default handler; the empty using disposes
                // the returned Process, which may be null.
                using (Process.Start(url))
                {
                }
            }
            catch
            {
                try
                {
                    string system32 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "shell32.dll");
                    url = system32 + ",OpenAs_RunDLL " + url;
                    // As a fallback, rundll32 runs shell32's OpenAs_RunDLL, the Open With dialog,
                    // for the URL; a failure here is only logged.
                    Process.Start("rundll32.exe", url);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteTestExceptionLog("OpenWebSite exception", ex);
                }
            }
        }

        /// <summary>
        /// 判断当前网络是否可用
        /// </summary>
        /// <returns></returns>
        public static bool IsNetworkAvailable()
        {
            //先确定本机网络可用（指硬件）
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return false;
            }

            //获取本地网卡列表
            NetworkInterface[] netWorkCards = NetworkInterface.GetAllNetworkInterfaces();
            if (netWorkCards == null || netWorkCards.Length == 0)
            {
                return false;
            }

            // 逐个获取是否在传输数据
            return netWorkCards
                     .Where(p => p.OperationalStatus == OperationalStatus.Up && (p.NetworkInterfaceType != NetworkInterfaceType.Tunnel && p.NetworkInterfaceType != NetworkInterfaceType.Loopback))
                     .Select(p => p.GetIPv4Statistics())
                     .Any(p => p.BytesReceived > 0 && p.BytesSent > 0);
        }

        public static bool NetworkPing(string url)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    // Send expects a host name or an IP address; a value it cannot resolve throws
                    // and ends as false.
                    PingReply pingReply = ping.Send(url);
                    return pingReply.Status == IPStatus.Success;
                }
            }
            catch
            {
            }
            return false;
        }

        public static async Task<string> GetHtmlContent(string url, int timeOut = 30000)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return string.Empty;
            }

            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.Timeout = TimeSpan.FromMilliseconds(timeOut);
                    httpClient.DefaultRequestHeaders.UserAgent.ParseAdd(GetHttpUserAgent());
                    // Any failure is swallowed, including a non-success status, the timeOut in
                    // milliseconds running out, or a bad URL, so an empty string can mean an error
                    // as well as an empty page.
                    return await httpClient.GetStringAsync(url);
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        private static string GetHttpUserAgent()
        {
            string osVersion = GetOSVersion();
            // A WMI failure yields an empty version, which is replaced by 10.0.
            osVersion = string.IsNullOrWhiteSpace(osVersion) ? "10.0" : osVersion;

            string is64Bit = (Environment.Is64BitOperatingSystem) ? "; Win64; x64" : string.Empty;

            const string ChromeVersion = "86.0.4240.75";

            return $"Mozilla/5.0 (Windows NT {osVersion}{is64Bit}) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/{ChromeVersion} Safari/537.36";
        }

        private static string GetOSVersion()
        {
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_OperatingSystem"))
                using (ManagementObjectCollection moc = mc.GetInstances())
                {
                    // Only the first instance's Version is used, cut to major.minor. Version.Parse
                    // needs at least two parts, and a missing value throws into the catch.
                    var osVersion = Version.Parse(moc.Cast<ManagementObject>().Select(p => p.Properties["Version"].Value).FirstOrDefault().ToString());
                    return $"{osVersion.Major}.{osVersion.Minor}";
                }
            }
            catch { }
            return string.Empty;
        }
    }
}
