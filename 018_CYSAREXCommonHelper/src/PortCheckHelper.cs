/*
 * Finds whether a local port has a TCP listener, which process owns it, and where that process's
 * executable lives. IsPortOccuped checks the system's active TCP listeners.
 * GetPortOccupedProcessID then parses the output of netstat -a -n -o to find the owning PID.
 * LookupProcess turns a PID into a path, falling back to a WMI query when the process module can't
 * be read. Each step swallows its own errors and returns 0, -1 or an empty result instead of
 * throwing.
 */
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Net;
using System.Linq;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 功能：端口检查及进程查询工具类     
    /// </summary>
    public class PortCheckHelper
    {
        #region 检查某个端口是否被占用
        /// <summary>
        /// 判断某个端口是否被占用
        /// </summary>
        /// <param name="port">端口</param>        
        /// <returns>true/false</returns>
        public static bool IsPortOccuped(int port)
        {
            // Only TCP listeners are checked, so a port bound only over UDP counts as free. An
            // exception while listing gives false.
            bool isUsed = false;
            try
            {
                foreach (IPEndPoint endPoint in IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners())
                {
                    if (endPoint.Port == port)
                    {
                        isUsed = true;
                        break;
                    }
                }
            }
            catch (System.Exception ) {             
            }
            return isUsed;
        }
        #endregion

        /// <summary>
        /// 通过端口号得到占用该端口的进程ID
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public static int GetPortOccupedProcessID(int port)
        {
            // Returns 0 when nothing listens on the port, and -1 when no row matches or parsing
            // fails.
            if (!IsPortOccuped(port))
            {
                return 0;
            }
            int processID = -1;
            try
            {
                using (Process p = new Process())
                {
                    ProcessStartInfo ps = new ProcessStartInfo();
                    ps.Arguments = "-a -n -o";
                    ps.FileName = "netstat.exe";
                    ps.UseShellExecute = false;
                    ps.WindowStyle = ProcessWindowStyle.Hidden;
                    ps.CreateNoWindow = true;
                    ps.RedirectStandardInput = true;
                    ps.RedirectStandardOutput = true;
                    ps.RedirectStandardError = true;
                    p.StartInfo = ps;
                    p.Start();
                    StreamReader stdOutput = p.StandardOutput;
                    StreamReader stdError = p.StandardError;

                    string content = stdOutput.ReadToEnd() + stdError.ReadToEnd();
                    p.WaitForExit();
                    int exitCode = p.ExitCode;

                    string[] rows = Regex.Split(content, "\r\n");
                    foreach (string row in rows)
                    {
                        string[] tokens = Regex.Split(row, "\\s+");
                        if (tokens.Length > 4)
                        {
                            if (tokens[1].Equals("UDP") || tokens[1].Equals("TCP"))
                            {
                                //UDP 地址认定比较特殊                                
                                string ipAddress = Regex.Replace(tokens[2], @"\[(.*?)\]", "1.1.1.1").Split(':')[1];
                                int ipPort = 0;
                                int.TryParse(ipAddress, out ipPort);
                                // The first row whose local port matches wins, whatever its state.
                                // UDP rows have no state column, so their PID is tokens[4]; TCP
                                // rows carry it in tokens[5]. A non-numeric PID throws, the
                                // message is printed to the console, and -1 is returned.
                                if (ipPort == port)
                                {
                                    processID = tokens[1] == "UDP" ?
                                    System.Convert.ToInt32(tokens[4])
                                    :
                                    System.Convert.ToInt32(tokens[5]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            return processID;
        }
        /// <summary>
        /// 获取某个端口中正在监听的Exe
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public static string GetExePathForPort(int port)
        {
            if (!IsPortOccuped(port))
            {
                return string.Empty;
            }
            var pid = GetPortOccupedProcessID(port);
            return LookupProcess(pid);
        }

        protected static string LookupProcess(int pid)
        {
            string processName = string.Empty;
            try
            {
                // Reading MainModule can throw, e.g. for a process with other bitness or higher
                // rights; the WMI query below is then tried.
                processName = Process.GetProcessById(pid).MainModule.FileName;
            }
            catch { }

            try
            {
                if (string.IsNullOrEmpty(processName))
                {
                    using (var searcher = new System.Management.ManagementObjectSearcher("SELECT ProcessId, ExecutablePath, CommandLine FROM Win32_Process"))
                    using (var results = searcher.Get())
                    {
                        // The join's outer key is pid itself, not each process's id. So every pair
                        // produced carries the ExecutablePath of the WMI row whose ProcessId
                        // equals pid. The first pair is taken, and a null path from WMI is
                        // returned as null.
                        var query = from p in Process.GetProcesses()
                                    join mo in results.Cast<System.Management.ManagementObject>()
                                    on pid equals (int)(uint)mo["ProcessId"]
                                    select new
                                    {
                                        Path = (string)mo["ExecutablePath"],
                                        CommandLine = (string)mo["CommandLine"]
                                    };
                        foreach (var item in query)
                        {
                            processName = item.Path;
                            break;
                        }
                    }
                }
            }
            catch { }
            return processName;
        }
    }
}
