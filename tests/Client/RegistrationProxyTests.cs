using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;
using ZalveZa.PageCommon;

namespace Tests.Client
{
    /// <summary>
    /// The client's registration-service caller (063's WebServiceHelper, through its WebRegister proxy) against
    /// the refusing stand-in (stubs/RegisterService), started on a free port that the client's setting
    /// ZalveZa_WebReference_WebRegister points at. The client runs in an application domain of its own: on Mono
    /// the first SOAP proxy of a domain hands its configuration to System.Web's, which holds none of the
    /// tests' connection strings.
    /// </summary>
    public class RegistrationProxyTests : IDisposable
    {
        private readonly StringBuilder serviceLog = new StringBuilder();
        private Process service;
        private AppDomain client;

        public void Dispose()
        {
            if (client != null) AppDomain.Unload(client);
            if (service != null && !service.HasExited) service.Kill();
        }

        private int StartService()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegisterService.exe");
            service = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port)
            {
                UseShellExecute = false, RedirectStandardOutput = true
            });
            service.OutputDataReceived += (s, e) => { lock (serviceLog) serviceLog.AppendLine(e.Data); };
            service.BeginOutputReadLine();
            for (int i = 0; i < 200 && !Log().Contains("refusing"); i++) Thread.Sleep(100);
            return port;
        }

        private string Log()
        {
            lock (serviceLog) return serviceLog.ToString();
        }

        /// <summary>The client's side, in its own domain.</summary>
        public class Client : MarshalByRefObject
        {
            public int AgentRows(string url)
            {
                SettingsBase settings = (SettingsBase)typeof(WebServiceHelper).Assembly
                    .GetType("ZalveZa.Properties.Settings").GetProperty("Default").GetValue(null);
                settings["ZalveZa_WebReference_WebRegister"] = url;
                return WebServiceHelper.GetAgentInformation(42).Rows.Count;
            }
        }

        [Fact]
        public void AgentInformationRefusedGivesNoRows()
        {
            int port = StartService();
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            client = AppDomain.CreateDomain("client", null, setup);
            Client c = (Client)client.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName);
            int rows = c.AgentRows("http://127.0.0.1:" + port + "/WebRegister.asmx");
            Assert.Contains("/WebRegister.asmx GetAgentInfo -> refused", Log());
            Assert.Equal(0, rows);
        }
    }
}
