using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using CYSAREX.Base;
using CYSAREX.Common.FlashBack;
using CYSAREX.Common.Helper;
using StoreServer;
using Xunit;

namespace Tests.Device
{
    public class CommonHelperTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "commonhelper_" + Guid.NewGuid().ToString("N"));

        public CommonHelperTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        [Fact]
        public void AppConfigKeepsValuesEncryptedAndReadsThemBackOnlyWithItsKey()
        {
            string path = Path.Combine(dir, "app.json");
            var config = new AppConfigHelper(path, false);
            config.WriteConfig(new KeyValuePair<string, string>("Account", "door@example.com"));
            config.WriteConfig(new KeyValuePair<string, string>("Account", "window@example.com"));

            Assert.Equal("window@example.com", config.ReadConfig("Account"));
            Assert.DoesNotContain("example.com", File.ReadAllText(path));
            Assert.Equal(string.Empty, new AppConfigHelper(path, false, "another key").ReadConfig("Account"));
            Assert.Equal(string.Empty, config.ReadConfig("Missing"));
        }

        private class GA : IGAManager
        {
            public readonly List<string> Reports = new List<string>();
            public void AsynSendGAReport(string ca, string a, string l) { lock (Reports) Reports.Add(a); }
        }

        private class FlashLog : IFlashBackLog
        {
            public void Info(string message) { }
            public void Warn(string message, Exception ex) { }
            public void Fatal(string message) { }
        }

        [Fact]
        public void AStartWithoutTheLastCloseIsReportedAsAbnormal()
        {
            string config = Path.Combine(dir, "flash.config");
            var ga = new GA();
            var collect = new FlashBackCollect("ZalveZaTest", new FlashLog(), config, ga, null, null);

            collect.StartProgram();
            collect.CloseProgram();
            collect.StartProgram();
            Assert.DoesNotContain("AbnormalClose", ga.Reports);

            collect.StartProgram();
            Assert.Contains("AbnormalClose", ga.Reports);
        }

        // PCUpgradeHelper keeps the first client it is given, so it gets one that forwards to Server.
        private class Forward : IHttpRequestBase
        {
            public static IHttpRequestBase Server;
            public HttpResponseBase Get(string url, Dictionary<string, string> h, uint c, uint r) => Server.Get(url, h, c, r);
            public HttpResponseBase Post(string url, string b, Dictionary<string, string> h, uint c, uint r) => Server.Post(url, b, h, c, r);
        }

        private class Orders : IHttpRequestBase
        {
            public string Json;
            public HttpResponseBase Get(string url, Dictionary<string, string> h, uint c, uint r) => null;
            public HttpResponseBase Post(string url, string b, Dictionary<string, string> h, uint c, uint r) =>
                new HttpResponseBase { Status = HttpStatusCode.OK, Content = Json };
        }

        [Fact]
        public void PurchaseChecksFindNothingAtTheStoreStandIn()
        {
            PCUpgradeHelper.Instance.Init(new Forward(), new NoLog());
            Forward.Server = new StoreServerStandIn();

            Assert.Null(PCUpgradeHelper.Instance.GetGoodsAuth(new[] { 101 }, "door@example.com"));
            Assert.Null(PCUpgradeHelper.Instance.GetGoodsInfo(new List<GoodsInfoParam> { new GoodsInfoParam { Pid = 101, Currency = "USD" } }));
        }

        [Fact]
        public void GoodsAuthTakesANonExpiringItemElseTheLatestExpiry()
        {
            PCUpgradeHelper.Instance.Init(new Forward(), new NoLog());
            var orders = new Orders();
            Forward.Server = orders;
            const string list = "{{\"code\":0,\"data\":{{\"list\":[{{\"items\":[{{\"pid\":101,\"expired_time\":{0}}},{{\"pid\":202,\"expired_time\":1}}]}},{{\"items\":[{{\"pid\":101,\"expired_time\":1700}}]}}]}}}}";

            orders.Json = string.Format(list, 0);
            Assert.Equal(0, PCUpgradeHelper.Instance.GetGoodsAuth(new[] { 101 }, "door@example.com").Expired_time);
            orders.Json = string.Format(list, 1500);
            Assert.Equal(1700, PCUpgradeHelper.Instance.GetGoodsAuth(new[] { 101 }, "door@example.com").Expired_time);
            Assert.Null(PCUpgradeHelper.Instance.GetGoodsAuth(new[] { 101 }, " "));
        }

        private class NoLog : ILogBase
        {
            public void Info(string format, params object[] args) { }
            public void Error(string message, Exception ex) { }
            public void Log(object message, LogLevel level) { }
        }

        [Fact]
        public void AppConfigKeyWrittenInAnotherCaseReplacesTheValue()
        {
            var config = new AppConfigHelper(Path.Combine(dir, "case.json"), false);
            config.WriteConfig(new KeyValuePair<string, string>("Account", "door@example.com"));
            config.WriteConfig(new KeyValuePair<string, string>("account", "window@example.com"));

            Assert.Equal("window@example.com", config.ReadConfig("Account"));
        }

        private class Piece { public string Name { get; set; } public int Qty; }

        [Fact]
        public void CopyIntoNoDestinationHandsBackACopyOfTheSource()
        {
            var source = new Piece { Name = "door", Qty = 2 };
            Piece copy = null;
            CYSAREX.Common.Helper.Reflection.CloneUtil.Copy(ref copy, source);
            Assert.NotSame(source, copy);
            Assert.Equal("door", copy.Name);
            Assert.Equal(2, copy.Qty);
        }

        [Fact]
        public void AppConfigWriteThatCannotSaveThrows()
        {
            var config = new AppConfigHelper(Path.Combine(dir, "missing", "app.json"), false);

            Assert.ThrowsAny<IOException>(() => config.WriteConfig(new KeyValuePair<string, string>("Account", "door@example.com")));
        }
    }
}
