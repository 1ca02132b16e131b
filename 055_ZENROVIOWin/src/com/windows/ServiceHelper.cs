/*
 * Finds the Windows service named in the XML config and starts or stops it through one shared
 * ServiceController. startService() reads the config and launches a background thread that binds
 * the controller to the configured name and reads its status, retrying up to 10 times. The
 * overloads with an out flag start or stop that controller, wait up to one minute for the target
 * state, and report success through the flag. They act on whatever service name the detection
 * thread assigned.
 */
using System;
using CYSAREX.RMT.Base;
using CYSAREX.RMT.Base.Model;
using ZENROVIOWin.Model;
using ZENROVIOWin.DAO;

namespace com.windows
{
    /// <summary>
    /// ERP系统服务帮助类
    /// </summary>
    class ServiceHelper
    {
        /// <summary>
        /// One controller is shared by every method here; only the detection thread assigns its
        /// ServiceName.
        /// </summary>
        private static System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController();
        private static System.Threading.Thread thread;
        /// <summary>
        /// flag turns true once a status read succeeds. count holds failed reads and is never
        /// reset, so all calls together allow at most 10 failures.
        /// </summary>
        private static bool flag = false; 
        private static int count = 0;

        public static System.ServiceProcess.ServiceController getService()
        {
            return ServiceHelper.service;
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        public static void startService() {
            try
            {
                ConfigHelper.ReadXMLConfig();
                // Detection runs on a background thread, so startService returns at once and the
                // thread does not keep the process alive.
                ServiceHelper.thread = new System.Threading.Thread(new System.Threading.ThreadStart(ServiceHelper.flagThread));
                ServiceHelper.thread.IsBackground = true;
                ServiceHelper.thread.Start();
            }
            catch (Exception e)
            {
                // A config read or thread start failure surfaces only as this message; the
                // original exception is not passed on.
                throw new Exception("找不到ERP系统服务！");
            }
        }

        /// <summary>
        /// 检测ERP系统服务
        /// </summary>
        private static void flagThread() {
            try
            {
                // Once the service has been found, later detection runs do nothing.
                if (!ServiceHelper.flag)
                {
                    while (ServiceHelper.count < 10)
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(1000);
                            // The name is reassigned on every attempt from the config value.
                            ServiceHelper.service.ServiceName = ConfigHelper.ServiceName;
                            ServiceHelper.service.Refresh();
                            //读取状态以确认服务存在
                            System.ServiceProcess.ServiceControllerStatus status = ServiceHelper.service.Status;
                            // Reaching this line means reading Status did not throw, so the
                            // service exists.
                            ServiceHelper.flag = true;
                            endThread();
                            break;
                        }
                        catch
                        {
                            // Each failed attempt sleeps about one second before and one after, so
                            // ten failures take roughly 20 seconds before the error is logged.
                            ServiceHelper.count++;
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                    if (!ServiceHelper.flag)
                    {
                        Log4Helper.Error("找不到ERP系统服务！");
                    }
                }
            }
            catch (Exception e)
            {
                endThread();
                Log4Helper.Error("找不到ERP系统服务！");
            }
            endThread();
        }
        /// <summary>
        /// 停止事件
        /// </summary>
        private static void endThread() {
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        /// <param name="e"></param>
        public static void stopService(out bool e)
        {
            // Starts false so that any exception leaves the caller with a failure result.
            e = false;
            try
            {
                // Only a Running service is stopped; success is reported only when the service
                // ends up Stopped.
                if (ServiceHelper.service.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    ServiceHelper.service.Stop();
                    //加上等待时间
                    ServiceHelper.getService().WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, TimeSpan.Parse("00:01:00"));
                    // Refresh discards cached status so the check below sees the current state.
                    ServiceHelper.service.Refresh();
                }
                // If the service was not Running, e only reflects whether it was already Stopped.
                // For example, StopPending gives false.
                e = ServiceHelper.service.Status == System.ServiceProcess.ServiceControllerStatus.Stopped;
            }
            catch (Exception message)
            {
                Log4Helper.Error("停止ERP系统服务时出错：请手动重新启动ERP服务[" + ServiceHelper.service.ServiceName + "]" + Environment.NewLine + message.Message);
            }
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="e"></param>
        public static void startService(out bool e)
        {
            e = false;
            try
            {
                // Only a Stopped service is started; success is reported only when the service
                // ends up Running.
                if (ServiceHelper.service.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    ServiceHelper.service.Start();
                    //加上等待时间
                    ServiceHelper.getService().WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, TimeSpan.Parse("00:01:00"));
                    ServiceHelper.service.Refresh();
                }
                // As with stopping, a service already Running reports true, and StartPending
                // reports false.
                e = ServiceHelper.service.Status == System.ServiceProcess.ServiceControllerStatus.Running;
            }
            catch (Exception message)
            {
                Log4Helper.Error("启动ERP系统服务时出错：请手动重新ERP服务启动[" + ServiceHelper.service.ServiceName + "]" + Environment.NewLine + message.Message);
            }
        }
    }
}
