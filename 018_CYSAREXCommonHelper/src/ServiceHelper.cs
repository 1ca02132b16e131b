using System;
using System.Linq;
using System.ServiceProcess;

namespace CYSAREX.Common.Helper
{
    public static class ServiceHelper
    {
        /// <summary>
        /// Whether a Windows service of this name is installed; false where the service list cannot
        /// be read.
        /// </summary>
        public static bool IsServiceExisted(string serviceName)
        {
            try
            {
                return ServiceController.GetServices().Any(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
            }
            catch
            {
                return false;
            }
        }
    }
}
