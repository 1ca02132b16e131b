using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;

namespace Tests.Client
{
    /// <summary>
    /// 063 CommonHelper's company-logo attachment read (view 49802) and the limit-price page (301) that
    /// LimitPriceVerify opens and hands its rows to; the server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class PageCommonAccessoryTests : System.IDisposable
    {
        private readonly List<DataSet> requests = new List<DataSet>();

        public PageCommonAccessoryTests()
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
            DataSet request = WSSynCaller.UnpackDataSet(command);
            requests.Add(request);
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            DataTable parms = request.Tables["Parms"];
            if (parms == null || !parms.Columns.Contains("ViewType") || System.Convert.ToInt32(parms.Rows[0]["ViewType"]) != 49802)
                return WSSynCaller.PackDataSet(answer);
            result.Columns.Add("AccessoryContent", typeof(string));
            result.Rows.Add("  logo.png ");
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void CompanyLogoIsReadFromTheSupplierPictureRecordTrimmed()
        {
            Assert.Equal("logo.png", CommonHelper.GetImageByCompanyLogo());

            DataRow parms = requests[0].Tables["Parms"].Rows[0];
            Assert.Equal(49802, System.Convert.ToInt32(parms["ViewType"]));
            Assert.Contains("AccessoryBillType =5", parms["Filter"].ToString());
        }

        [Fact]
        public void LimitPricePageShowsTheRowsRegisteredWithIt()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            IPageApp page = RequestPage.GetPageByURLParams("301", "_BizObjID", "10003", "Title", "限价", "BDBillNo", "0");
            using ((Control)page)
            {
                LimitPrice_q limitPrice = Assert.IsType<LimitPrice_q>(page);
                DataTable rows = new DataTable();
                rows.Columns.Add("RowNo", typeof(int));
                rows.Rows.Add(1);
                limitPrice.QueryPresentation.RegisterPresentationData(rows.DefaultView);

                Assert.Same(rows.DefaultView, ((LimitPrice_Presentation)limitPrice.QueryPresentation).GetResultView());
            }
        }
    }
}
