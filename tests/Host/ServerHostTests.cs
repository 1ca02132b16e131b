// The server host (ZENROVIO.Server.exe, its own process and database) answering the client end: 016's
// ClientHelper.RequestRemoteServer over the tcp remoting channel on 127.0.0.1, with requests packed as the
// client's WSSynCaller packs them (DataSet "IN": one-row "Parms" + the caller's table, XML with schema).
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CYSAREX.Data.Contants;
using CYSAREX.RMT.Base;
using Xunit;
using ZalveZa.Client;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Host
{
    public class ServerHostFixture : IDisposable
    {
        public readonly Process Server;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N"));
        private readonly string configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigHelper.ConfigFileName);
        private readonly string savedConfig;

        public ServerHostFixture()
        {
            Directory.CreateDirectory(folder);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENROVIO.Server.exe");
            Server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" -P" + port)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = folder });
            Server.ErrorDataReceived += (s, e) => { };
            Server.BeginErrorReadLine();
            string line;
            while ((line = Server.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
            Assert.NotNull(line);

            // The client's settings, as the updater leaves them beside the client: Remoting.Config.
            savedConfig = File.Exists(configFile) ? File.ReadAllText(configFile) : null;
            ConfigHelper.ServerName = "127.0.0.1";
            ConfigHelper.Port = port;
            ConfigHelper.WriteXMLConfig();
            ClientHelper.ClientStart();
        }

        public void Dispose()
        {
            ClientHelper.ClientStop();
            if (savedConfig != null) File.WriteAllText(configFile, savedConfig); else File.Delete(configFile);
            Server.Kill();
            Server.WaitForExit();
            Directory.Delete(folder, true);
        }
    }

    public class ServerHostTests : IClassFixture<ServerHostFixture>
    {
        public ServerHostTests(ServerHostFixture fixture) { }

        private static byte[] Pack(object[] namesAndValues, DataTable table = null)
        {
            DataSet ds = new DataSet("IN");
            DataTable parms = ds.Tables.Add("Parms");
            for (int i = 0; i < namesAndValues.Length; i += 2)
                parms.Columns.Add((string)namesAndValues[i], namesAndValues[i + 1].GetType());
            DataRow row = parms.NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2) row[i / 2] = namesAndValues[i + 1];
            parms.Rows.Add(row);
            if (table != null) ds.Tables.Add(table.Copy());
            using (MemoryStream ms = new MemoryStream())
            {
                ds.WriteXml(ms, XmlWriteMode.WriteSchema);
                return ms.ToArray();
            }
        }

        private static DataSet Call(long sessionID, int wsType, byte[] request, out enDataProxyError proxy, out int db, out string message)
        {
            int row;
            byte[] answer = ClientHelper.RequestRemoteServer("", sessionID, "", "", wsType, request, out proxy, out db, out message, out row);
            if (answer == null) return null;
            DataSet ds = new DataSet();
            using (MemoryStream ms = new MemoryStream(answer)) ds.ReadXml(ms, XmlReadMode.ReadSchema);
            return ds;
        }

        private static long Login(string password, out enDataProxyError proxy)
        {
            int db;
            string message;
            DataSet ds = Call(0, WS.WS_Login, Pack(new object[] { "LoginName", "admin", "UserPassword", password, "ClientIP", "127.0.0.1" }),
                out proxy, out db, out message);
            return ds == null ? 0 : Convert.ToInt64(ds.Tables["Result"].Rows[0]["SessionID"]);
        }

        [Fact]
        public void CheckCallIsAnsweredWithoutError()
        {
            int db, row;
            string message;
            enDataProxyError proxy;
            ClientHelper.RequestRemoteServer("", 0, "", "", WS.WS_Check, null, out proxy, out db, out message, out row);
            Assert.Equal(enDataProxyError.None, proxy);
            Assert.Equal(0, db);
        }

        [Fact]
        public void LoginChecksThePasswordAndOnlyASessionIsServed()
        {
            enDataProxyError proxy;
            Assert.Equal(0L, Login("WRONG", out proxy));
            Assert.Equal(enDataProxyError.eError_AccountNotMatch, proxy);

            int db;
            string message;
            Call(12345, WS.WS_DirectQuery, Pack(new object[] { "SQL", "select 1 as One" }), out proxy, out db, out message);
            Assert.Equal(enDataProxyError.eError_NoAuthority, proxy);

            // The seeded administrator: the empty password as the client hashes it.
            long session = Login("D41D8CD98F00B204E9800998ECF8427E", out proxy);
            Assert.Equal(enDataProxyError.None, proxy);
            Assert.True(session > 0);
        }

        [Fact]
        public void ViewQueriesReadTheViewOfTheirSelectType()
        {
            enDataProxyError proxy;
            int db;
            string message;
            long session = Login("D41D8CD98F00B204E9800998ECF8427E", out proxy);
            Call(session, WS.WS_DirectCall, Pack(new object[] { "SQL", "insert dbo.ERP_SPType ( SPType, SPName ) values ( 7000, 'SBUser' ) "
                + "insert dbo.ERP_BizObj ( BizObjID, PKey, QuerySelectType ) values ( 7, 'UserID', 7000 ) "
                + "insert dbo.SBUser ( LoginName ) values ( 'bob' ) insert dbo.SBUser ( LoginName ) values ( 'carl' )" }),
                out proxy, out db, out message);
            Assert.Equal(enDataProxyError.None, proxy);

            DataSet one = Call(session, WS.WS_GetOnePage, Pack(new object[] { "TryCache", false, "ViewType", 7000,
                "SelectFields", "UserID, LoginName", "Filter", "LoginName = 'admin'" }), out proxy, out db, out message);
            Assert.Equal(enDataProxyError.None, proxy);
            Assert.Equal(1, one.Tables["Result"].Rows.Count);
            Assert.Equal("admin", one.Tables["Result"].Rows[0]["LoginName"].ToString().TrimEnd());

            // The object's default select type and key; page 2 of 2 rows a page, in the client's order.
            DataSet page = Call(session, WS.WS_GetPage, Pack(new object[] { "BizObjID", 7, "SelectType", 0, "SelectFields", "",
                "FieldsCriteria", "UserID > 0", "TopRowCount", 0, "OrderBy", "LoginName", "RecordCountPerPage", 2, "ToPageIndex", 2,
                "FromFirstPage", false, "FromLastPage", false }), out proxy, out db, out message);
            Assert.Equal(enDataProxyError.None, proxy);
            Assert.Equal("carl", page.Tables["Result"].Rows.Cast<DataRow>().Single()["LoginName"].ToString().TrimEnd());
            Assert.Equal("UserID", page.Tables["OutParm"].Rows[0]["PKey"]);
            Assert.Equal(3, Convert.ToInt32(page.Tables["OutParm"].Rows[0]["TotalRecordCount"]));
        }

        [Fact]
        public void SPCodeRunsThroughItsBLLObjectToTheDatabase()
        {
            enDataProxyError proxy;
            int db;
            string message;
            long session = Login("D41D8CD98F00B204E9800998ECF8427E", out proxy);
            DataTable input = new DataTable("IN");
            input.Columns.Add("StatisticsDateBy4Material", typeof(int));
            input.Columns.Add("BillDate", typeof(DateTime));
            input.Columns.Add("BillDateTO", typeof(DateTime));
            input.Rows.Add(0, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31));

            // Code 2010500 is registered by the AM part's AssemblyStart (BLLAMSMMaterialHeaderAnalyse); its DAL
            // query reads a material series table that the database does not hold: the database's error comes back.
            DataSet ds = Call(session, WS.WS_Execute, Pack(new object[] { "SPType", 2010500, "LogMoreInfo", "" }, input),
                out proxy, out db, out message);
            Assert.Null(ds);
            Assert.Equal(enDataProxyError.SQLError, proxy);
            Assert.NotEqual(0, db);
            Assert.Contains("IPEX_MeterialSeriesItemsInfo", message);

            Call(session, WS.WS_Execute, Pack(new object[] { "SPType", 1, "LogMoreInfo", "" }, input), out proxy, out db, out message);
            Assert.Equal(enDataProxyError.HandledError, proxy);
            Assert.Contains("SP code 1", message);
        }
    }
}
