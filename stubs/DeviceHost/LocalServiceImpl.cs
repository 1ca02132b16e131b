// A stand-in for the device toolkit's LocalServiceImpl (CYSAREX.Implement), which 006's iTunesService uses to
// start and stop Apple's device service on this machine. It asks the service control manager through
// System.ServiceProcess; where there is none (or no such service), the call answers false.
using System;
using System.ServiceProcess;

namespace CYSAREX.Implement
{
    public static class LocalServiceImpl
    {
        public static bool Start(string serviceName)
        {
            return Control(serviceName, s =>
            {
                if (s.Status != ServiceControllerStatus.Running) s.Start();
                s.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
            });
        }

        public static bool Stop(string serviceName)
        {
            return Control(serviceName, s =>
            {
                if (s.Status != ServiceControllerStatus.Stopped) s.Stop();
                s.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
            });
        }

        private static bool Control(string serviceName, Action<ServiceController> action)
        {
            try
            {
                using (var service = new ServiceController(serviceName))
                {
                    action(service);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
