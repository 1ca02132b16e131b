using System.Collections.Generic;
using CYSAREX.Service.Core;

namespace CYSAREX.Service
{
    namespace Export
    {
        // 导出服务接口定义
        public interface IExportService
        {
            // 导出单个数据项，如备份媒体文件、导出通信录等
            int Export(IProcessor objProcessor, IProgressor objProgressor);

            // 导出多个数据项，如导出通讯录、多媒体文件集合等
            int Export(List<IProcessor> objProcessors, IProgressor objProgressor);

            // 终止当前正在进行的导出过程
            void Stop();
        }
    }
}
