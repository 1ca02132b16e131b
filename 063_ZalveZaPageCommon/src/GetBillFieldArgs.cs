/*
 * Supplies an empty header table with BillDate and CreateTime columns typed as DateTime.
 */
using System;
using System.Data;

namespace ZalveZa.PageCommon
{
    public class GetBillFieldArgs
    {
        public DataTable dtHeader;
        public GetBillFieldArgs()
        {
            // Each instance gets its own table.
            dtHeader = new DataTable();
            dtHeader.Columns.Add("BillDate", typeof(DateTime));
            dtHeader.Columns.Add("CreateTime", typeof(DateTime));
        }
    }
}
