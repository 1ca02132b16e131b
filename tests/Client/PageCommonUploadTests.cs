using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.PageCommon.HelperCenter;

namespace Tests.Client
{
    /// <summary>
    /// The upload progress dialog (063 BTUploadProcess) sends a file to the server block by block (1 MB each)
    /// under its upload task number and takes the progress the server reports; the server is a fake behind
    /// WSSynCaller's Transport seam.
    /// </summary>
    public class PageCommonUploadTests : IDisposable
    {
        private readonly List<DataTable> blocks = new List<DataTable>();
        private readonly string path = Path.Combine(Path.GetTempPath(), "pc_upload_" + Guid.NewGuid().ToString("N") + ".bin");
        private string serverError = "";

        public PageCommonUploadTests()
        {
            WSSynCaller.Transport = Serve;
            File.WriteAllBytes(path, new byte[2500000]);
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            File.Delete(path);
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            blocks.Add(request.Tables["IN"]);
            errorDataBase = 0;
            errorRowIndex = 0;
            errorDescription = serverError;
            errorDataProxy = serverError == "" ? enDataProxyError.None : enDataProxyError.NormalError;
            long sent = 0;
            foreach (DataTable t in blocks)
                sent += ((byte[])t.Rows[0]["DocumentByte"]).Length;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            result.Columns.Add("@UpLoadPercent", typeof(decimal));
            result.Columns.Add("@UpLoadedSize", typeof(long));
            result.Rows.Add(Math.Round(sent * 100m / 2500000m, 2), sent);
            return WSSynCaller.PackDataSet(answer);
        }

        private ThreadUploadResult Upload()
        {
            ThreadUploadResult task = new ThreadUploadResult { lUploadTaskNo = 7001, uploadFileInfo = new FileInfo(path) };
            using (BTUploadProcess dialog = new BTUploadProcess(new List<FileInfo> { task.uploadFileInfo }, new List<FileInfo>()))
            {
                typeof(BTUploadProcess).GetField("isUploading", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, true);
                dialog.UploadProcess(task);
            }
            return task;
        }

        [Fact]
        public void TheFileGoesUpInBlocksAndTheServersProgressIsKept()
        {
            ThreadUploadResult task = Upload();

            Assert.Equal(new[] { 1048576, 1048576, 402848 }, blocks.ConvertAll(t => ((byte[])t.Rows[0]["DocumentByte"]).Length));
            Assert.All(blocks, t => Assert.Equal(7001L, t.Rows[0]["UpLoadTaskNo"]));
            Assert.Equal(100m, task.decUploadRate);
            Assert.Equal(2500000L, task.UpLoadedSize);
            Assert.Equal("上传成功", task.UploadMsg);
        }

        [Fact]
        public void AServerErrorStopsTheUploadWithItsText()
        {
            serverError = "磁盘空间不足";

            ThreadUploadResult task = Upload();

            Assert.Single(blocks);
            Assert.Equal("磁盘空间不足", task.FailMsg);
        }
    }
}
