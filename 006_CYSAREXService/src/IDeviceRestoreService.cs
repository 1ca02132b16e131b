using System.Collections.Generic;
using CYSAREX.Service.Core;

namespace CYSAREX.Service
{
    namespace Restore
    {
        // 恢复服务接口定义
        public interface IDeviceRestoreService
        {
            // 恢复单个数据项，如恢复媒体文件、通信录等
            int Restore(IProcessor objProcessor, IProgressor objProgressor);

            // 恢复多个数据项，如通讯录、多媒体文件集合等
            int Restore(List<IProcessor> objProcessors, IProgressor objProgressor);

            // 终止当前正在进行的恢复过程
            void Stop();
        }
    }
}
