using System.Collections.Generic;
using System.Data;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// The client-wide caches of bill coding rules that 063's BillCodingPage_Field fills and reads (and BD's
    /// coding-rule bill reads): per bill class, its coding rule rows and its [UseBillCodingRule,
    /// AllowUserEditBillCoding] flags. Only the members the files use.
    /// </summary>
    public class RAPIHelper
    {
        public static Dictionary<int, DataTable> dictBillCodingConfig = new Dictionary<int, DataTable>();
        public static Dictionary<int, string[]> dictBillClassConfig = new Dictionary<int, string[]>();
    }
}
