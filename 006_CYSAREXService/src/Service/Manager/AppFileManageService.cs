namespace CYSAREX.Service.Service.Manager
{/// <summary>
 /// App文件管理服务
 /// </summary>
    public class AppFileManageService : DeviceFileManageService
    {
        protected AppFileManageService() { }
        /// <summary>
        /// Hides the base GetInstance and keeps its own App instance, which it shares with the base
        /// field when that field is still empty.
        /// </summary>
        private static AppFileManageService appFMServInstance;

        public new static IDeviceFileManageService GetInstance()
        {
            if (appFMServInstance == null)
            {
                appFMServInstance = deviceFMServInstance as AppFileManageService ?? new AppFileManageService();
                if (deviceFMServInstance == null)
                {
                    deviceFMServInstance = appFMServInstance;
                }
            }
            return appFMServInstance;
        }
    }
}
