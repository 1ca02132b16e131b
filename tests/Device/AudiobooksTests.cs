using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Audiobooks;
using Xunit;

namespace Tests.Device
{
    // The audiobook parser reading album, playlist and path pages, and HttpReadFile downloading; the
    // site's host is pointed at a listener on this machine through the proxy setting.
    public class AudiobooksTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string local;
        private readonly IWebProxy savedProxy = WebRequest.DefaultWebProxy;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "audiobooks_" + Guid.NewGuid().ToString("N"));
        private readonly byte[] audio = Enumerable.Range(0, 50000).Select(i => (byte)(i % 251)).ToArray();
        private int audioRequests;

        public AudiobooksTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            local = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy(local);
            Directory.CreateDirectory(dir);
        }

        private static string Chapters(int from, int to)
        {
            var sb = new StringBuilder();
            for (int n = from; n <= to; n++)
                sb.AppendFormat("<li class=\"item\" data-section=\"{0}\"><span class=\"title\">&#x7b2c;{0}&#x96c6;</span> <input type=\"checkbox\" value=\"http://audio.example/32/{0}.mp3\"/></li>\n", n);
            return sb.ToString();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                string path = ctx.Request.Url.AbsolutePath, page = null;
                byte[] body = null;
                if (path == "/book/123")
                    page = "<h1 class=\"nowrap\">Tuer und Fenster</h1><a class=\"g-user-shutdown\">Reader A</a>\n<li><span>类型：</span>History</li><li><span>章节：</span>12</li>";
                else if (path == "/ajax/playlist/2/123/1") page = Chapters(1, 10);
                else if (path == "/ajax/playlist/2/123/11") page = Chapters(11, 12);
                else if (path == "/ajax/path/4/123/5") page = "{\"data\":\"https://audio.example/hi/5.mp3?token=abc\",\"status\":0}";
                else if (path == "/5.mp3") { body = audio; Interlocked.Increment(ref audioRequests); }
                else if (path == "/gone.mp3") Interlocked.Increment(ref audioRequests);
                if (page != null) body = Encoding.UTF8.GetBytes(page);
                try
                {
                    if (body == null) ctx.Response.StatusCode = 404;
                    else ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
                catch { }
            }
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = savedProxy;
            listener.Close();
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void ReadsAlbumCatalogAndTheChaptersRealLink()
        {
            var parser = new LrtsParser();

            List<Catalog_Struct> catalog = parser.getCatalog("http://www.lrts.me/book/123");

            Assert.Equal(12, parser._AlbumFnformation.Count);
            Assert.Equal("Tuer und Fenster", parser._AlbumFnformation.AlbumName);
            Assert.Equal("History", parser._AlbumFnformation.classification);
            Assert.Equal(12, catalog.Count);
            Assert.Equal("第5集", catalog[4].title);
            Assert.Equal("http://audio.example/32/5.mp3", catalog[4].mp3_32);
            Assert.Equal("http://www.lrts.me/ajax/path/4/123/5", catalog[4].urlTxt);
            Assert.Equal("https://audio.example/hi/5.mp3?token=abc", parser.getUrl(catalog[4].urlTxt));
        }

        private List<Tuple<sbyte, double>> Download(string url, string file)
        {
            var states = new List<Tuple<sbyte, double>>();
            var done = new ManualResetEventSlim();
            var reader = new HttpReadFile((s, state, id, i) =>
            {
                lock (states) states.Add(Tuple.Create(state, i));
                if ((state == 3 || state == -1) && i == 100) done.Set();
            });
            var headers = new LrtsParser().getRequestHeaders("http://www.lrts.me/playlist", url);
            Assert.True(reader.startDownload(7, url, file, headers));
            Assert.True(done.Wait(30000), "download did not finish");
            return states;
        }

        [Fact]
        public void HttpReadFileSavesTheChapter()
        {
            string file = Path.Combine(dir, "5.mp3");
            var states = Download(local + "5.mp3", file);
            Assert.Equal(Tuple.Create((sbyte)3, 100d), states.Last());
            Assert.Equal(audio, File.ReadAllBytes(file));
        }

        [Fact]
        public void HttpReadFileRetriesThreeTimesThenFails()
        {
            var states = Download(local + "gone.mp3", Path.Combine(dir, "gone.mp3"));
            Assert.Equal(3, states.Count(s => s.Item1 == 6));
            Assert.Equal(4, audioRequests);
            Assert.Equal(-1, states.Last().Item1);
        }

        [Fact]
        public void HttpReadFileStoppedBeforeAnyByteEndsStopped()
        {
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            var states = new List<Tuple<sbyte, double>>();
            var ended = new ManualResetEventSlim();
            var reader = new HttpReadFile((s, state, id, i) =>
            {
                lock (states) states.Add(Tuple.Create(state, i));
                if (i == 100) ended.Set();
            });
            try
            {
                string url = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/5.mp3";
                Assert.True(reader.startDownload(7, url, Path.Combine(dir, "5.mp3"), null));
                using (silent.AcceptTcpClient())
                {
                    reader.Stop();
                    Assert.True(ended.Wait(10000), "download did not end");
                }
                lock (states)
                {
                    Assert.Equal(Tuple.Create((sbyte)0, 100d), states.Last());
                    Assert.DoesNotContain(states, st => st.Item1 == 6);
                }
            }
            finally { silent.Stop(); }
        }
    }
}
