using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests.Updater
{
    /// <summary>
    /// The updater (ZalveZa.SmartClient.exe) started as a desktop shortcut starts it (-RMain), in its own folder
    /// with a client version App1, against the object-storage stand-in serving a local folder (version 2).
    /// Run under MONO_IOMAP=all, as the code builds its paths with "\".
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));

        public UpdaterTests()
        {
            foreach (string f in new[] { "ZalveZa.SmartClient.exe", "ZENROVIOWin.OSS.dll", "Aliyun.OSS.dll", "ZENROVIO.Setting.dll",
                "CYSAREX.RMT.Base.dll", "CYSAREX.Data.dll", "CYSAREX.DWPUB.ServiceBase.dll", "Newtonsoft.Json.dll" })
            {
                Directory.CreateDirectory(dir);
                File.Copy(Path.Combine(Bin, f), Path.Combine(dir, f));
            }
            string store = Path.Combine(dir, "ObjectStorage", "bucket1");
            Directory.CreateDirectory(Path.Combine(store, "ENV1"));
            File.WriteAllText(Path.Combine(store, "ENV1", "Version.ini"), "2\n");
            File.WriteAllText(Path.Combine(store, "ENV1", "Same.dll"), "new-same\n");
            File.WriteAllText(Path.Combine(store, "ENV1", "Newer.dll"), "newer content\n");

            DataTable files = new DataTable("ClientFile");
            foreach (string c in new[] { "FileName", "RelativePath", "ObjectKey" })
                files.Columns.Add(c, typeof(string));
            files.Columns.Add("FileSize", typeof(long));
            files.Columns.Add("LastWriteTime", typeof(DateTime));
            files.Columns.Add("LastVersion", typeof(long));
            files.Rows.Add("Version.ini", "Version.ini", "ENV1/Version.ini", 2L, DateTime.Now, 2L);
            // Same size, last changed in the client's version 1: taken from App1.
            files.Rows.Add("Same.dll", "Same.dll", "ENV1/Same.dll", 9L, DateTime.Now, 1L);
            // Changed in version 2: downloaded.
            files.Rows.Add("Newer.dll", "Newer.dll", "ENV1/Newer.dll", 14L, DateTime.Now, 2L);
            files.WriteXml(Path.Combine(store, "ENV1", "ClientFile.xml"), XmlWriteMode.WriteSchema);

            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int closedPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            File.WriteAllText(Path.Combine(dir, "TSTestURL.ini"),
                "[webservice]\nNeedLog=true\nPingHost=127.0.0.1\nNewWebRegister=http://127.0.0.1:" + closedPort + "/NewWebRegister.asmx\n" +
                "[OSS]\nBucketName=bucket1\nCDNUrl=" + new Uri(store).AbsoluteUri + "\nServerCode=ENV1\n");
            File.WriteAllText(Path.Combine(dir, "RENVATORSaasURL.xml"), "<Customers><CustomerType value=\"1001\" /></Customers>");
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>The installed client version: folder App&lt;version&gt; with its Version.ini, Same.dll and Newer.dll.</summary>
        private void Client(string version, string newer)
        {
            string app = Path.Combine(dir, "App" + version);
            Directory.CreateDirectory(app);
            File.WriteAllText(Path.Combine(app, "Version.ini"), version + "\n");
            File.WriteAllText(Path.Combine(app, "Same.dll"), "old-same\n");
            File.WriteAllText(Path.Combine(app, "Newer.dll"), newer);
        }

        private Process StartUpdater()
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "ZalveZa.SmartClient.exe") + "\" -RMain")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = dir
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        private static bool Wait(Func<bool> done, int seconds)
        {
            for (int i = 0; i < seconds * 10 && !done(); i++)
                Thread.Sleep(100);
            return done();
        }

        private string Log()
        {
            string logDir = Path.Combine(dir, "Log");
            StringBuilder sb = new StringBuilder();
            if (Directory.Exists(logDir))
                foreach (string f in Directory.GetFiles(logDir))
                    sb.Append(File.ReadAllText(f));
            return sb.ToString();
        }

        [Fact]
        public void NewerFileIsDownloadedAndUpToDateFileTakenFromTheClientVersion()
        {
            Client("1", "old\n");
            using (Process p = StartUpdater())
            {
                try
                {
                    string app2 = Path.Combine(dir, "App2");
                    // The update ends by removing the old version folder.
                    Assert.True(Wait(() => !Directory.Exists(Path.Combine(dir, "App1")), 60), Log());
                    Assert.Equal("newer content\n", File.ReadAllText(Path.Combine(app2, "Newer.dll")));
                    Assert.Equal("old-same\n", File.ReadAllText(Path.Combine(app2, "Same.dll")));
                    Assert.Equal("2\n", File.ReadAllText(Path.Combine(app2, "Version.ini")));
                    Assert.Contains("Start:ENV1/Newer.dll", Log());
                    Assert.DoesNotContain("Start:ENV1/Same.dll", Log());
                }
                finally { if (!p.HasExited) p.Kill(); }
            }
        }

        [Fact]
        public void CurrentClientVersionIsKeptAndNothingDownloaded()
        {
            Client("2", "newer content\n");
            using (Process p = StartUpdater())
            {
                try
                {
                    string app2 = Path.Combine(dir, "App2");
                    // The update ends by copying Remoting.Config into the version folder.
                    Assert.True(Wait(() => File.Exists(Path.Combine(app2, "Remoting.Config")), 60), Log());
                    Thread.Sleep(2000);
                    Assert.Equal("old-same\n", File.ReadAllText(Path.Combine(app2, "Same.dll")));
                    Assert.DoesNotContain("Start:", Log());
                    // No error about a client file (the update ends with its errors shown and logged).
                    Assert.DoesNotContain(".dll", Log());
                }
                finally { if (!p.HasExited) p.Kill(); }
            }
        }
    }
}
