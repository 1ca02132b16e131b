using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CYSAREX.Downloader;
using Xunit;

namespace Tests.Downloader
{
    // DownloadBase's HTTP helpers against a listener on this machine.
    public class DownloadBaseTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string prefix;

        public DownloadBaseTests()
        {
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
                try
                {
                    if (ctx.Request.Url.AbsolutePath == "/file.txt")
                    {
                        byte[] body = Encoding.UTF8.GetBytes("Tür und Fenster");
                        ctx.Response.AddHeader("ETag", "\"v42\"");
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    else
                    {
                        ctx.Response.StatusCode = 404;
                    }
                    ctx.Response.Close();
                }
                catch { } // the ETag request leaves after the headers
            }
        }

        public void Dispose() { listener.Close(); }

        [Fact]
        public async Task ReadsBodyAsUtf8AndEtagFromTheServer()
        {
            Assert.Equal("Tür und Fenster", await DownloadBase.GetHtmlContent(prefix + "file.txt"));
            Assert.Equal("\"v42\"", await DownloadBase.GetUrlEtagInfo(prefix + "file.txt"));
        }

        [Fact]
        public async Task FailedRequestsAndBlankUrlsGiveEmptyText()
        {
            Assert.Equal(string.Empty, await DownloadBase.GetHtmlContent(prefix + "missing"));
            Assert.Equal(string.Empty, await DownloadBase.GetUrlEtagInfo(prefix + "missing"));
            Assert.Equal(string.Empty, await DownloadBase.GetHtmlContent("  "));
        }
    }
}
