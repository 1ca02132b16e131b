using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;

namespace Tests.Client
{
    /// <summary>
    /// 063's picture page (304, ImagePage_d, opened by URL through PageCommon's router as the attachment pages do)
    /// reads the attachment picture of its bill (view 49802) and shows it; saved, it sends the picture back under the
    /// same bill, type and file name (49904), and the page opened again shows the saved picture. The server is a
    /// fake behind WSSynCaller's Transport seam that keeps the saved picture.
    /// </summary>
    public class PageCommonImagePageTests : IDisposable
    {
        private readonly List<string> filters = new List<string>();
        private readonly List<DataRow> saved = new List<DataRow>();
        private string stored;

        public PageCommonImagePageTests()
        {
            WSSynCaller.Transport = Serve;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            stored = Picture(3, 2);
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
        }

        private static string Picture(int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            DataTable parms = request.Tables["Parms"];
            DataTable input = request.Tables["IN"];
            if (input != null && input.Columns.Contains("AccessoryContent"))
            {
                saved.Add(input.Rows[0]);
                stored = input.Rows[0]["AccessoryContent"].ToString();
            }
            else if (parms != null && parms.Columns.Contains("ViewType") && Convert.ToInt32(parms.Rows[0]["ViewType"]) == 49802)
            {
                filters.Add(parms.Rows[0]["Filter"].ToString());
                result.Columns.Add("AccessoryContent", typeof(string));
                result.Rows.Add(stored + "  ");
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static ImagePage_d Open()
        {
            IPageApp page = RequestPage.GetPageByURLParams("304", "AccessoryBillID", "5", "AccessoryBillType", "2",
                "AccessoryFileName", "door.png", "ImageDefaultName", "door", "Editor", "True");
            ImagePage_d imagePage = Assert.IsType<ImagePage_d>(page);
            imagePage.PreShowPage();
            return imagePage;
        }

        private static TSPicture PictureOf(Control page)
        {
            return page.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<TSPicture>().Single();
        }

        [Fact]
        public void ThePagesPictureIsReadSavedUnderItsBillAndReadBack()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            using (ImagePage_d page = Open())
            {
                Assert.Equal("AccessoryBillID= 5 and AccessoryBillType =2 and AccessoryFileName = 'door.png'", filters.Single());
                Assert.Equal(new Size(3, 2), PictureOf(page).Image.Size);

                PictureOf(page).Image = new Bitmap(4, 7);
                ToolStrip tools = page.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<ToolStrip>().First(t => t.Items.Cast<ToolStripItem>().Any(i => i.Text == "保存图片"));
                tools.Items.Cast<ToolStripItem>().Single(i => i.Text == "保存图片").PerformClick();
            }

            DataRow row = saved.Single();
            Assert.Equal(5L, row["AccessoryBillID"]);
            Assert.Equal(2, row["AccessoryBillType"]);
            Assert.Equal("door.png", row["AccessoryFileName"]);

            using (ImagePage_d page = Open())
            {
                Assert.Equal(new Size(4, 7), PictureOf(page).Image.Size);
            }
        }
    }
}
