using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;

namespace Tests.Client
{
    /// <summary>
    /// BD's work-procedure page (31035), opened by its URL through 058's BDPageFactory as the module loader joins it:
    /// selecting a procedure shows the QR image of its serial number beside the grid. The server is a fake behind
    /// WSSynCaller's Transport seam.
    /// </summary>
    public class BDWorkProcedurePageTests : System.IDisposable
    {
        public BDWorkProcedurePageTests()
        {
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            answer.Tables.Add("Result");
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl31035ShowsTheSelectedProceduresSerialNumberAsAQrImage()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("31035?_BizObjID=31035");
            using ((Control)page)
            {
                ZalveZa.BD.PTRoute.PTWorkProcedure_q workPage = Assert.IsType<ZalveZa.BD.PTRoute.PTWorkProcedure_q>(page);
                DataGridView grid = (DataGridView)typeof(ZalveZa.UIBase.UIQuery)
                    .GetField("grdMain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(workPage);
                PictureBox image = (PictureBox)typeof(ZalveZa.BD.PTRoute.PTWorkProcedure_q)
                    .GetField("pbSNBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(workPage);

                grid.DataSource = null;
                grid.Columns.Clear();
                grid.Columns.Add("WorkProcedureSN", "WorkProcedureSN");
                grid.Rows.Add("WP-0042");
                grid.Rows.Add("   ");
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Assert.NotNull(image.Image);
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, image.Image.RawFormat.Guid);

                // a blank serial number clears the image
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Assert.Null(image.Image);
            }
        }
    }
}
