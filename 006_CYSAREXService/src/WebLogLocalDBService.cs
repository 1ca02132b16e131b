/*
 * Provides one lazily created, process-wide instance behind a lock. The instance holds a public
 * list of device ids, and the class keeps a database file path fixed under the application's base
 * directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service
{
    public class WebLogLocalDBService
    {
        private static readonly Object locker = new Object();
        private static readonly Object accessDbLocker = new Object();

        private static string DatabaseFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iCareFone.db");
        public List<string> lstDeviceIdCache = new List<string>();

        private static WebLogLocalDBService service;
        /// <summary>
        /// The null check and the creation both run under locker, so concurrent first calls still
        /// get the same single instance from GetInstance.
        /// </summary>
        public static WebLogLocalDBService GetInstance()
        {
            lock (locker)
            {
                if (service == null)
                {
                    service = new WebLogLocalDBService();
                }
            }
            return service;
        }
    }
}
