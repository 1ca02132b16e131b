using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using CYSAREX.Downloader;
using Xunit;

namespace Tests.Device
{
    // BlockDownloadClient fetching a file in Range blocks from a listener on this machine.
    public class BlockDownloadClientTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string prefix;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "blockdl_" + Guid.NewGuid().ToString("N"));
        private readonly byte[] file = new byte[2 * 1024 * 1024 + 12345];
        private long firstRangeStart = long.MaxValue;

        public BlockDownloadClientTests()
        {
            for (int i = 0; i < file.Length; i++) file[i] = (byte)(i * 7 + i / 1000);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            prefix = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            try
            {
                if (ctx.Request.Url.AbsolutePath != "/pkg.bin")
                {
                    ctx.Response.StatusCode = 404;
                    return;
                }
                long start = 0, end = file.Length - 1;
                var m = Regex.Match(ctx.Request.Headers["Range"] ?? "", @"bytes=(\d+)-(\d+)");
                if (m.Success)
                {
                    start = long.Parse(m.Groups[1].Value);
                    end = long.Parse(m.Groups[2].Value);
                    lock (file) firstRangeStart = Math.Min(firstRangeStart, start);
                    ctx.Response.StatusCode = 206;
                }
                ctx.Response.ContentLength64 = end - start + 1;
                ctx.Response.OutputStream.Write(file, (int)start, (int)(end - start + 1));
            }
            catch { }
            finally { try { ctx.Response.Close(); } catch { } }
        }

        public void Dispose()
        {
            listener.Close();
            try { Directory.Delete(folder, true); } catch { }
        }

        private AsyncCompletedEventArgs Download(string url)
        {
            var client = BlockDownloadClient.Instance;
            AsyncCompletedEventArgs result = null;
            var done = new ManualResetEventSlim();
            AsyncCompletedEventHandler handler = (s, e) => { result = e; done.Set(); };
            client.DownloadFileCompleted += handler;
            client.BlockBufferSize = 1;
            try
            {
                client.DownloadFileAsync(url, folder, "pkg.bin");
                Assert.True(done.Wait(60000), "download did not finish");
            }
            finally
            {
                client.DownloadFileCompleted -= handler;
            }
            return result;
        }

        [Fact]
        public void DownloadsTheFileInOrderedBlocks()
        {
            var result = Download(prefix + "pkg.bin");
            Assert.Null(result.Error);
            Assert.Equal(file, File.ReadAllBytes(Path.Combine(folder, "pkg.bin")));
        }

        [Fact]
        public void ResumesAfterTheBytesAlreadyOnDisk()
        {
            Directory.CreateDirectory(folder);
            var part = new byte[300000];
            Array.Copy(file, part, part.Length);
            File.WriteAllBytes(Path.Combine(folder, "pkg.bin"), part);

            var result = Download(prefix + "pkg.bin");

            Assert.Null(result.Error);
            Assert.Equal(part.Length, firstRangeStart);
            Assert.Equal(file, File.ReadAllBytes(Path.Combine(folder, "pkg.bin")));
        }

        [Fact]
        public void AMissingFileEndsWithTheError()
        {
            var result = Download(prefix + "gone.bin");
            Assert.NotNull(result.Error);
            Assert.Equal(0, new FileInfo(Path.Combine(folder, "pkg.bin")).Length);
        }
    }
}
