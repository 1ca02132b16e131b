using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.PageCommon.PageCommonHelper;

namespace Tests.Client
{
    /// <summary>
    /// The shared data calls of every module (063 ClientExcuteSQL) go through the gateway WSSynCaller; the
    /// server is a fake behind its Transport seam that answers views with rows and can report an error.
    /// </summary>
    public class PageCommonClientExcuteSQLTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();
        private string serverError = "";

        public PageCommonClientExcuteSQLTests()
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
            requests.Add(new KeyValuePair<int, DataSet>(wsType, WSSynCaller.UnpackDataSet(command)));
            errorDataBase = 0;
            errorRowIndex = 0;
            errorDescription = serverError;
            errorDataProxy = serverError == "" ? enDataProxyError.None : enDataProxyError.SQLError;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            result.Columns.Add("WarehouseName", typeof(string));
            result.Rows.Add("原料仓");
            result.Rows.Add("成品仓");
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void ViewQuerySendsTheViewAndFilterAndReturnsTheServersRows()
        {
            DataView dv = ClientExcuteSQL.ExecuteViewQuery(46200, "ItemNCodeName='框料60'");

            Assert.Equal(2, dv.Count);
            Assert.Equal("成品仓", dv[1]["WarehouseName"]);
            DataRow parms = requests[0].Value.Tables["Parms"].Rows[0];
            Assert.Equal(CYSAREX.DWPUB.ServiceBase.WSParam.WSType.WS_GetOnePage, requests[0].Key);
            Assert.Equal(46200, Convert.ToInt32(parms["ViewType"]));
            Assert.Equal("ItemNCodeName='框料60'", parms["Filter"]);
        }

        [Fact]
        public void ExecuteSendsTheTableAsINAndThrowsTheServersErrorText()
        {
            DataTable dtIN = new DataTable("Anything");
            dtIN.Columns.Add("StockBillNo", typeof(string));
            dtIN.Rows.Add("RK-0001");
            DataView dv = null;
            DataSet ds = null;

            ClientExcuteSQL.ExecuteSP(38001, dtIN, ref dv, ref ds);

            DataSet sent = requests[0].Value;
            Assert.Equal(38001, Convert.ToInt32(sent.Tables["Parms"].Rows[0]["SPType"]));
            Assert.Equal("RK-0001", sent.Tables["IN"].Rows[0]["StockBillNo"]);

            serverError = "单据已审核，不能修改";
            Exception ex = Assert.Throws<Exception>(() => ClientExcuteSQL.ExecuteSP(38001, dtIN, ref dv, ref ds));
            Assert.Contains("单据已审核，不能修改", ex.Message);
        }
    }
}
