/*
 * Wraps the application manager obtained from the shared application context and forwards each
 * device call to it, returning its status code unchanged. Only GetApplications adds behaviour of
 * its own: it clears the caller's list and rejects a blank device id before delegating.
 */
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Restore;
using CYSAREX.Foundation.Data.App;

namespace CYSAREX.Service.ManagerEncaps
{
    public class AppManager : ManagerBase, IAppManager
    {
        /// <summary>
        /// Resolved once in the constructor; every method below delegates to it.
        /// </summary>
        IAppManager _iAppManager;
        private List<AppInfoWrapper> apps = new List<AppInfoWrapper>();
        public List<AppInfoWrapper> Apps
        {
            get
            {
                return apps;
            }
        }
        public AppManager()
        {
            this._iAppManager = _AppContext.GetAppManager();
        }

        /// <summary>
        /// The list is cleared before the id check, so a caller always gets an empty list on a -1
        /// return. For deviceId "  " the result is -1 and the implementation is never called. A
        /// null list throws on Clear.
        /// </summary>
        public int GetApplications(string deviceId, ref List<AppInfoWrapper> apps, bool getUserApps = true)
        {
            apps.Clear();

            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return -1;
            }

            return _iAppManager.GetApplications(deviceId, ref apps,getUserApps);
        }

        public int GetApplicationsSize(string deviceId, ref List<AppInfoWrapper> apps)
        {
            return _iAppManager.GetApplicationsSize(deviceId, ref apps);
        }
        public int GetApplicationsIcon(string deviceId, ref List<AppInfoWrapper> apps)
        {
            return _iAppManager.GetApplicationsIcon(deviceId, ref apps);
        }

        public int InstallApp(string deviceId, string pkg)
        {
            return _iAppManager.InstallApp(deviceId, pkg);
        }
        public int UninstallApp(string deviceId, string appid)
        {
            return _iAppManager.UninstallApp(deviceId, appid);
        }
        #region ios
        public byte[] GetHomeWallPaper(string deviceId)
        {
            return _iAppManager.GetHomeWallPaper(deviceId);
        }

        public void CancelInstallApp()
        {
            _iAppManager.CancelInstallApp();
        }
        #endregion
    }
}
