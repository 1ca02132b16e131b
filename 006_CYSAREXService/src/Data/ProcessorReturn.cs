// Written from its callers in 006 (the local export processors compare their int results with it);
// the project's file that held it is missing.
namespace CYSAREX.Service.Data
{
    public static class ProcessorReturn
    {
        public const int PROCESSOR_SUCCEED = 0;
    }
}
