namespace CYSAREX.Service.Service.Manager
{/// <summary>
 /// App文件管理服务
 /// </summary>
    public class AppFileManageService : DeviceFileManageService
    {
        protected AppFileManageService() { }
        /// <summary>
        /// Hides the base GetInstance but uses the same static field, so the first caller of either
        /// method decides which type every caller gets.
        /// </summary>
        public new static IDeviceFileManageService GetInstance()
        {
            if (deviceFMServInstance == null)
            {
                deviceFMServInstance = new AppFileManageService();
            }
            return deviceFMServInstance;
        }
    }
}
