using System.Data;

namespace ZalveZa.SM
{
    // SMBatchCalculate's lost pieces, declared from their use: the print list (30005) hands the batch
    // calculation its operation log's data.
    public partial class SMBatchCalculate
    {
        /// <summary>
        /// 算料操作日志信息
        /// </summary>
        public LogInfo LogArgs { get; set; }

        public class LogInfo
        {
            public int BizObjID { get; set; }
            public string PKey { get; set; }
            public DataTable ResultConfigData { get; set; }
            public string RecordLogKeyFieldName { get; set; }
            public string ModuleLog { get; set; }
            public string OperationLog { get; set; }
        }
    }
}
