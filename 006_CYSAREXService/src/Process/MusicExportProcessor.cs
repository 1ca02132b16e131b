/*
 * Declares a processor class with only an empty constructor and no behaviour.
 */
using CYSAREX.Service.Data;
using CYSAREX.Service.Message;
using CYSAREX.Common.Log;
using CYSAREX.Service.Process;

namespace CYSAREX.Service.Process
{
    public class MusicExportProcessor
    {
        public MusicExportProcessor()
        {
           
        }
    }

}
