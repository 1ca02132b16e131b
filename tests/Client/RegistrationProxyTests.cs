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
    /// ZalveZa_WebReference_WebRegister points at.
    /// </summary>
    public class RegistrationProxyTests : IDisposable
    {
        private const string Setting = "ZalveZa_WebReference_WebRegister";
        private readonly SettingsBase settings = (SettingsBase)typeof(WebServiceHelper).Assembly
            .GetType("ZalveZa.Properties.Settings").GetProperty("Default").GetValue(null);
        private readonly object url;
        private readonly StringBuilder serviceLog = new StringBuilder();
        private Process service;

        public RegistrationProxyTests()
        {
            url = settings[Setting];
            // ErrorTxtFileLog reads its switch (TSTestURL.ini NeedLog) through HelperCenter.IniClass, which calls
            // kernel32, not on Mono: here it is off, as with no TSTestURL.ini beside the program.
            typeof(ErrorTxtFileLog).GetField("NeedPrintLog", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        public void Dispose()
        {
            settings[Setting] = url;
            if (service != null && !service.HasExited) service.Kill();
        }

        private void StartService()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            settings[Setting] = "http://127.0.0.1:" + port + "/WebRegister.asmx";
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegisterService.exe");
            service = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port)
            {
                UseShellExecute = false, RedirectStandardOutput = true
            });
            service.OutputDataReceived += (s, e) => { lock (serviceLog) serviceLog.AppendLine(e.Data); };
            service.BeginOutputReadLine();
            for (int i = 0; i < 200 && !Log().Contains("refusing"); i++) Thread.Sleep(100);
        }

        private string Log()
        {
            lock (serviceLog) return serviceLog.ToString();
        }

        [Fact]
        public void AgentInformationRefusedGivesNoRows()
        {
            StartService();
            DataTable agent = WebServiceHelper.GetAgentInformation(42);
            Assert.Contains("/WebRegister.asmx GetAgentInfo -> refused", Log());
            Assert.Equal(0, agent.Rows.Count);
        }
    }
}
