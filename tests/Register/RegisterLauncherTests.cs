using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests.Register
{
    /// <summary>
    /// Register.exe (RegisterLauncher.Program.Main) run as the main program runs it: a copy in its own
    /// folder with a Register.ini, its arguments, and the refusing registration-service stand-in.
    /// </summary>
    public class RegisterLauncherTests : IDisposable
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "reg" + Guid.NewGuid().ToString("N"));
        private readonly int port = FreePort();
        private Process service;
        private readonly StringBuilder serviceLog = new StringBuilder();

        public RegisterLauncherTests()
        {
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "Register.exe", "ZENROVIO.Setting.dll", "CYSAREX.RMT.Base.dll" })
                File.Copy(Path.Combine(Bin, f), Path.Combine(dir, f));
            File.WriteAllText(Path.Combine(dir, "Register.exe.config"),
                File.ReadAllText(Path.Combine(Bin, "Register.exe.config")).Replace("127.0.0.1:8071", "127.0.0.1:" + port));
            File.WriteAllText(Path.Combine(dir, "Register.ini"), "[RegesterTask]\nRegisterID=42\nIsReged=1\n");
        }

        public void Dispose()
        {
            if (service != null && !service.HasExited) service.Kill();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        private void StartService()
        {
            service = Start(Path.Combine(Bin, "RegisterService.exe"), port.ToString(), serviceLog);
            Wait(() => serviceLog.ToString().Contains("refusing"), 20);
        }

        private static Process Start(string exe, string args, StringBuilder output)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            Process p = Process.Start(psi);
            p.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            p.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        private static bool Wait(Func<bool> done, int seconds)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                if (done()) return true;
                Thread.Sleep(100);
            }
            return done();
        }

        private string Ini()
        {
            return File.ReadAllText(Path.Combine(dir, "Register.ini"));
        }

        private Process RunRegister(string args, StringBuilder output)
        {
            return Start(Path.Combine(dir, "Register.exe"), args, output);
        }

        [Fact]
        public void RefusedVerificationRecordsNotRegistered()
        {
            StartService();
            StringBuilder output = new StringBuilder();
            using (Process p = RunRegister("RegisterID=42 SoftWareType=0", output))
            {
                try
                {
                    Assert.True(Wait(() => Ini().Contains("IsReged=0"), 60), output.ToString());
                    Assert.Contains("IsVerify=1", Ini());
                    Assert.Contains("GetEncryptionTxt -> refused", serviceLog.ToString());
                    // The refusal leads to the selection form, which stays open.
                    Assert.True(Wait(() => output.ToString().Contains("Start frmSelectRegister()"), 20), output.ToString());
                    Assert.False(p.HasExited);
                }
                finally { if (!p.HasExited) p.Kill(); }
            }
        }

        [Fact]
        public void OtherRegisterIDRecordsNotRegisteredAndExits()
        {
            StringBuilder output = new StringBuilder();
            using (Process p = RunRegister("RegisterID=7 SoftWareType=3", output))
            {
                Assert.True(p.WaitForExit(60000), output.ToString());
                Assert.Contains("IsReged=0", Ini());
                Assert.Contains("IsVerify=1", Ini());
                Assert.DoesNotContain("frmVerifyRegister", output.ToString());
            }
        }

        [Fact]
        public void UnknownSoftWareTypeStopsBeforeRegisterIni()
        {
            StringBuilder output = new StringBuilder();
            using (Process p = RunRegister("RegisterID=7 SoftWareType=1", output))
            {
                try
                {
                    Assert.True(Wait(() => output.ToString().Contains("Main() : Start"), 60), output.ToString());
                    Thread.Sleep(3000);
                    Assert.DoesNotContain("Read Register.ini", output.ToString());
                    Assert.Equal("[RegesterTask]\nRegisterID=42\nIsReged=1\n", Ini());
                }
                finally { if (!p.HasExited) p.Kill(); }
            }
        }

        [Fact]
        public void RepeatedArgumentEndsTheProgram()
        {
            StringBuilder output = new StringBuilder();
            using (Process p = RunRegister("RegisterID=42 RegisterID=42 SoftWareType=0", output))
            {
                Assert.True(p.WaitForExit(60000));
                Assert.NotEqual(0, p.ExitCode);
                Assert.Contains("ArgumentException", output.ToString());
                Assert.Equal("[RegesterTask]\nRegisterID=42\nIsReged=1\n", Ini());
            }
        }
    }
}
