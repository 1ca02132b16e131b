/*
 * Declares a plain current/total counter pair and a class holding one integer constant.
 */
namespace CYSAREX.Service.Service.Backup
{
    public class AnalysisProgressInfo
    {
        public int Current { get; set; }
        public int Total { get; set; }
    }

    public class EnumScanTypeEnumHelper
    {
        public const int SCAN_PODCAST_TYPE = 29;
    }
}
