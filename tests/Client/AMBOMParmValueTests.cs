using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.AM.CommonFunction;
using ZalveZa.Data;

namespace Tests.Client
{
    /// <summary>
    /// AM (056) order detail statistics: the door parameters of each BOM header are asked of the server in one
    /// call and turned into one column per displayed parameter (SMCommonFunction.FunctionForGetParmValue).
    /// </summary>
    public class AMBOMParmValueTests : IDisposable
    {
        private DataSet sent;

        public AMBOMParmValueTests()
        {
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            sent = WSSynCaller.UnpackDataSet(command);
            errorDataBase = 0;
            errorRowIndex = 0;
            errorDescription = "";
            errorDataProxy = enDataProxyError.None;

            DataTable parms = new DataTable("DTAllParm");
            parms.Columns.Add("BOMDoorParmID", typeof(long));
            parms.Columns.Add("ColumnName", typeof(string));
            parms.Columns.Add("ParamType", typeof(int));
            parms.Columns.Add("IsDisplay", typeof(int));
            parms.Columns.Add("ParmCodeContent", typeof(string));
            parms.Rows.Add(7L, "门高", 0, 1, "");
            parms.Rows.Add(8L, "门宽", 0, 1, "");
            parms.Rows.Add(9L, "隐藏", 0, 0, "");
            parms.Rows.Add(11L, "锁型", 1, 1, "");
            parms.Rows.Add(10L, "门高", 0, 1, "");
            DataTable values = new DataTable("DTParmValue");
            values.Columns.Add("BOMDoorParmID", typeof(long));
            values.Columns.Add("BOMHeaderID", typeof(long));
            values.Columns.Add("BOMDoorParmValue", typeof(string));
            values.Rows.Add(7L, 12L, "2100");
            values.Rows.Add(8L, 12L, "900");
            values.Rows.Add(7L, 15L, "2050");
            values.Rows.Add(10L, 15L, "9999");
            values.Rows.Add(11L, 15L, "A");

            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            result.Columns.Add("@DTAllParm", typeof(DataTable));
            result.Columns.Add("@DTParmValue", typeof(DataTable));
            result.Rows.Add(parms, values);
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void DisplayedParametersBecomeColumnsFilledPerHeader()
        {
            DataTable all;
            Dictionary<long, DataTable> perHeader;

            SMCommonFunction.FunctionForGetParmValue(new List<string> { "12", "15" }, out all, out perHeader);

            Assert.Equal(1000113, Convert.ToInt32(sent.Tables["Parms"].Rows[0]["SPType"]));
            Assert.Equal("12,15", sent.Tables["IN"].Rows[0]["BOMHeaderIDstr"]);
            Assert.Equal(new[] { "BOMHeaderID", "门高", "门宽" }, all.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("2100", all.Rows[0]["门高"]);
            Assert.Equal("900", all.Rows[0]["门宽"]);
            Assert.Equal("2050", all.Rows[1]["门高"]);
            Assert.Equal(DBNull.Value, all.Rows[1]["门宽"]);
            Assert.Equal(2, perHeader[12].Rows.Count);
            Assert.Equal(3, perHeader[15].Rows.Count);
        }
    }
}
