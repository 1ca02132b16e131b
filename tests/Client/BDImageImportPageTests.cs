using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// BD's image import page (31005), opened by its URL through 058's BDPageFactory: each picture of the chosen folder
    /// is matched by its file name to an item's code (view 30804) and saved as that item's picture (procedure 49904);
    /// a picture no single item matches is not saved. The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDImageImportPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "bd-image-import-" + Guid.NewGuid().ToString("N"));

        public BDImageImportPageTests()
        {
            WSSynCaller.Transport = Serve;
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            Directory.Delete(folder, true);
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            requests.Add(new KeyValuePair<int, DataSet>(wsType, request));
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            DataTable parms = request.Tables["Parms"];
            if (wsType == WS.WS_GetOnePage && Convert.ToInt32(parms.Rows[0]["ViewType"]) == 30804)
            {
                // the items: code D-100 is item 901
                result.Columns.Add("NCodeItemID", typeof(long));
                if (Convert.ToString(parms.Rows[0]["Filter"]).Trim() == "NCode= 'D-100' and NCodeClassID= 3")
                    result.Rows.Add(901L);
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl31005SavesEachPictureAsThePictureOfTheItemItsNameCodes()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            byte[] picture;
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(2, 2))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                picture = stream.ToArray();
            }
            File.WriteAllBytes(Path.Combine(folder, "D-100.png"), picture);
            File.WriteAllBytes(Path.Combine(folder, "D-999.png"), picture);

            IPageApp page = RequestPage.GetPageByURL("31005");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.BD.ImageInPage_d>(page);
                // the user matches by code and picks the folder: the page keeps its two pictures
                Field<ZalveZa.Controls.TSEditor>(page, "tsImageName").InitSelectedValue("1", "1", "编码");
                Set(page, "strPath", Directory.GetFiles(folder).OrderBy(f => f).ToArray());
                Set(page, "imageCount", 2);
                Field<Button>(page, "btnSure").PerformClick();
            }

            DataSet save = requests.Single(r => r.Key == WS.WS_Execute).Value;
            Assert.Equal(49904, Convert.ToInt32(save.Tables["Parms"].Rows[0]["SPType"]));
            DataRow saved = save.Tables["IN"].Rows[0];
            Assert.Equal(901L, Convert.ToInt64(saved["AccessoryBillID"]));
            Assert.Equal(ZalveZa.UIControl.CommonFuntion.GetValue4DBFromFile(Path.Combine(folder, "D-100.png")), saved["AccessoryContent"]);
            Assert.Equal(2, requests.Count(r => r.Key == WS.WS_GetOnePage));
        }

        private static T Field<T>(IPageApp page, string name)
        {
            return (T)typeof(ZalveZa.BD.ImageInPage_d).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
        }

        private static void Set(IPageApp page, string name, object value)
        {
            typeof(ZalveZa.BD.ImageInPage_d).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, value);
        }
    }
}
