/*
 * Forwards screenshot service start, capture and stop calls for a device to the desktop manager
 * from the system context, returning its results as they come.
 */
using CYSAREX.Foundation;

namespace CYSAREX.Service.ManagerEncaps
{
    public class DesktopManager : ManagerBase, IDesktopManager
    {
        private IDesktopManager _iDesktopManager;
        public DesktopManager()
        {
            _iDesktopManager = _AppContext.GetSystemContext().GetDesktopManager();
        }

        public long StartScreenShotService(string deviceID)
        {  
                return _iDesktopManager.StartScreenShotService(deviceID);
        }

        /// <summary>
        /// Image bytes and their size come back through the two ref arguments, alongside the long
        /// return value.
        /// </summary>
        public long TakeScreenShot(string deviceID, ref byte[] imagedata, ref long imagesize)
        {           
            return _iDesktopManager.TakeScreenShot(deviceID, ref imagedata, ref imagesize); ;
        }

        public void StopScreenShotService(string deviceID)
        {
             _iDesktopManager.StopScreenShotService(deviceID);
        }
    }
}
