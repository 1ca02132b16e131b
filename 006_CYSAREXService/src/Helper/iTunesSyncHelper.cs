/*
 * Starts a sync for one device by passing its id and a fixed endpoint to the device media manager
 * taken from the application context. The shared single instance is created by the static
 * constructor.
 */
using System.Collections.Generic;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.Helper
{
    public class iTunesSyncHelper
    {
        public static iTunesSyncHelper Instance { get; }

        static iTunesSyncHelper()
        {
            Instance = new iTunesSyncHelper();
        }

        private HashSet<string> _excutedDevice = new HashSet<string>();

        private iTunesSyncHelper()
        {
        }

        /// <summary>
        /// Returns without acting or logging when the id is empty or when the context or media
        /// manager can't be obtained. The media manager's result code is only logged and is not
        /// returned.
        /// </summary>
        public void Execute(string deviceId)
        {

            if (string.IsNullOrEmpty(deviceId))
            {
                return;
            }

            ApplicationContext context = IoC.Get<ApplicationContext>();
            if (null == context)
            {
                return ;
            }

            IDeviceMediaManager mediaManager = context.GetDeviceMediaManager();
            if (mediaManager == null)
            {
                return ;
            }

            LoggerHelper.Info("Start iTunesSyncing");
            int iTunesSyncingRes = mediaManager.iTunesSyncing(deviceId, "https://sync.app.example/sync");
            LoggerHelper.Info($"iTunesSyncHelper iTunesSyncingRes = {iTunesSyncingRes}");
        }
    }
}
