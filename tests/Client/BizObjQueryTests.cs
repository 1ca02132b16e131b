using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BizObj;
using ZalveZa.Data;

namespace Tests.Client
{
    /// <summary>
    /// A business object's query goes through ERPBizObjBase (071) to the data gateway WSSynCaller: the object's
    /// configuration is asked of the server first, then the page query carries the grid criteria and the
    /// object's criteria table. The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BizObjQueryTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();
        private readonly Dictionary<string, DataTable> config = new Dictionary<string, DataTable>();

        public BizObjQueryTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            requests.Add(new KeyValuePair<int, DataSet>(wsType, request));
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            if (wsType == CYSAREX.DWPUB.ServiceBase.WSParam.WSType.WS_BizObjConfig)
            {
                DataTable table;
                string name = Convert.ToString(request.Tables["Parms"].Rows[0]["TableName"]);
                answer.Tables.Add(config.TryGetValue(name, out table) ? table.Copy() : new DataTable("Result"));
                answer.Tables[0].TableName = "Result";
            }
            else if (wsType == CYSAREX.DWPUB.ServiceBase.WSParam.WSType.WS_GetPage)
            {
                DataTable result = answer.Tables.Add("Result");
                result.Columns.Add("ItemCode", typeof(string));
                result.Rows.Add("A-100");
                DataTable outParm = answer.Tables.Add("OutParm");
                outParm.Columns.Add("TotalRecordCount", typeof(int));
                outParm.Rows.Add(1);
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static DataTable Criteria()
        {
            DataTable t = new DataTable("Result");
            t.Columns.Add("FieldName", typeof(string));
            t.Columns.Add("DataType", typeof(string));
            t.Columns.Add("AggregateComputeDftType", typeof(string));
            t.Columns.Add("AggregateGroupDftSeq", typeof(int));
            t.Rows.Add("ItemCode", "t_Code", DBNull.Value, DBNull.Value);
            return t;
        }

        [Fact]
        public void GetPageSendsTheGridCriteriaAndTheCriteriaTableToTheServer()
        {
            config["_BizCriteria"] = Criteria();
            ERPBizObjBase biz = new ERPBizObjBase(3100);
            int total;
            string pkey;
            List<DataColumn> added;
            int errorDataBase = 0;
            enDataProxyError errorDataProxy = enDataProxyError.None;
            string errorDescription = "";

            DataView page = biz.GetPage(0, false, false, 0, 0, 50, 1, true, false, "", "", "ItemCode like 'A%'", false, "",
                new string[] { "ItemCode" }, out total, out pkey, out added, ref errorDataBase, ref errorDataProxy, ref errorDescription);

            DataSet query = requests.Find(r => r.Key == CYSAREX.DWPUB.ServiceBase.WSParam.WSType.WS_GetPage).Value;
            Assert.NotNull(query);
            DataRow parms = query.Tables["Parms"].Rows[0];
            Assert.Equal(3100, Convert.ToInt32(parms["BizObjID"]));
            Assert.Equal("(ItemCode like 'A%')", Convert.ToString(parms["FieldsCriteria"]));
            Assert.Equal("ItemCode", Convert.ToString(parms["OrderBy"]));
            Assert.True(query.Tables.Count > 1);
            Assert.Equal("ItemCode", Convert.ToString(query.Tables[1].Rows[0]["FieldName"]));
            Assert.Equal(1, page.Count);
            Assert.Equal(1, total);
            Assert.Contains(requests, r => r.Key == CYSAREX.DWPUB.ServiceBase.WSParam.WSType.WS_BizObjConfig
                && Convert.ToString(r.Value.Tables["Parms"].Rows[0]["TableName"]) == "_BizObj");
        }
    }
}
