using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.PageCommon.HelperCenter;

namespace Tests.Client
{
    /// <summary>
    /// The teaching-video download dialog (063 BTDownloadProcess, opened by the video page with the chosen row)
    /// asks the server whether the file may be downloaded and its size, then fetches it block by block under its
    /// download task number into a temporary file it renames when complete; the server is a fake behind
    /// WSSynCaller's Transport seam.
    /// </summary>
    public class PageCommonDownloadTests : IDisposable
    {
        private const int BlockSize = 1048576;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pc_download_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly byte[] video = new byte[2500000];
        private readonly List<DataTable> requests = new List<DataTable>();
        private bool allowed = true;
        private int sent;

        public PageCommonDownloadTests()
        {
            new Random(5).NextBytes(video);
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataTable request = WSSynCaller.UnpackDataSet(command).Tables["IN"];
            requests.Add(request);
            errorDataBase = 0;
            errorRowIndex = 0;
            errorDescription = "";
            errorDataProxy = enDataProxyError.None;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            if (request.Columns.Contains("TutorialsInfoID"))
            {
                result.Columns.Add("@IsAllowDownLoad", typeof(bool));
                result.Columns.Add("@TotalSize", typeof(long));
                result.Rows.Add(allowed, (long)video.Length);
            }
            else
            {
                byte[] block = new byte[Math.Min(BlockSize, video.Length - sent)];
                Array.Copy(video, sent, block, 0, block.Length);
                sent += block.Length;
                result.Columns.Add("@DocumentByte", typeof(byte[]));
                result.Rows.Add(new object[] { block });
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private BTDownloadProcess Download()
        {
            DataTable videos = new DataTable();
            videos.Columns.Add("TutorialsInfoID", typeof(long));
            videos.Columns.Add("TutorialsName", typeof(string));
            videos.Columns.Add("TutorialsExtension", typeof(string));
            videos.Rows.Add(31L, "门窗下单  ", ".mp4 ");
            BTDownloadProcess dialog = new BTDownloadProcess(new List<DataRow> { videos.Rows[0] });
            const BindingFlags hidden = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(BTDownloadProcess).GetField("downloadProcessPathFull", hidden).SetValue(dialog, folder);
            typeof(BTDownloadProcess).GetMethod("BTDownloadProcess_Load", hidden).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
            Thread worker = (Thread)typeof(BTDownloadProcess).GetField("thread", hidden).GetValue(dialog);
            Assert.True(worker.Join(30000));
            return dialog;
        }

        [Fact]
        public void TheVideoIsFetchedInBlocksUnderItsTaskNumberAndRenamedWhenComplete()
        {
            using (BTDownloadProcess dialog = Download())
            {
                Assert.Equal(31L, requests[0].Rows[0]["TutorialsInfoID"]);
                long task = (long)requests[0].Rows[0]["DownLoadTaskNo"];
                Assert.Equal(4, requests.Count);
                Assert.All(requests, t => Assert.Equal(task, t.Rows[0]["DownLoadTaskNo"]));
                Assert.Equal(folder + "门窗下单.mp4", dialog.DictDownLoadPath[31L]);
                Assert.Equal(video, File.ReadAllBytes(folder + "门窗下单.mp4"));
                Assert.False(File.Exists(folder + "门窗下单.mp4.temp!"));
            }
        }

        [Fact]
        public void AVideoTheServerDoesNotAllowIsNotFetched()
        {
            allowed = false;

            using (BTDownloadProcess dialog = Download())
            {
                Assert.Single(requests);
                Assert.Empty(dialog.DictDownLoadPath);
                Assert.False(Directory.Exists(folder) && Directory.GetFiles(folder).Length > 0);
            }
        }
    }
}
