// The stock-count Excel import (061): the sheet that IMImportExcelBD read, shown in the import dialog the count's
// bill opens (frmIMExcelDataSource with the kind of count and the count's number), is sent row by row to the
// server's stock-count import (42512) with the item found by its code; a row whose code the server does not know
// is marked with the error and not sent. The server is a fake behind WSSynCaller's Transport seam.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.IM.ExcelImportStock;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class IMStockCheckImportTests : IDisposable
    {
        private readonly List<DataTable> imports = new List<DataTable>();

        public IMStockCheckImportTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            DataRow parms = request.Tables["Parms"].Rows[0];
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            if (wsType == WS.WS_GetOnePage && Convert.ToInt32(parms["ViewType"]) == 308)
            {
                // the items: only code C-01 (item 11) exists
                result.Columns.Add("NCodeItemID", typeof(long));
                result.Columns.Add("NCode", typeof(string));
                if (Convert.ToString(parms["Filter"]) == "NCode='C-01'")
                    result.Rows.Add(11L, "C-01");
            }
            else if (wsType == WS.WS_Execute && Convert.ToInt32(parms["SPType"]) == 42512)
                imports.Add(request.Tables["IN"]);
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void EachMaterialRowIsImportedIntoTheCountWithItsItemAndAnUnknownCodeIsMarked()
        {
            DataSet sheets = new DataSet();
            DataTable sheet = sheets.Tables.Add("型材");
            foreach (string heading in new[] { "型材系列", "型材名称*", "型材编码*", "长度*", "颜色*", "盘点支数*", "盘点重量", "盘点单价", "盘点金额", "单位换算率", "备注" })
                sheet.Columns.Add(heading);
            sheet.Rows.Add("S60", "Frame", "C-01", "6000", "White", "12", "", "", "", "", "shelf 2");
            sheet.Rows.Add("S60", "Sash", "X-99", "5800", "White", "3", "", "", "", "", "");

            using (frmIMExcelDataSource dialog = new frmIMExcelDataSource(sheets, 1, 7))
            {
                // the user presses the dialog's import button
                dialog.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == "btnImport").PerformClick();

                DataRow sent = Assert.Single(imports).Rows.Cast<DataRow>().Single();
                Assert.Equal(7L, sent["StockCheckNo"]);
                Assert.Equal(1, sent["StockBillType"]);
                Assert.Equal(11L, sent["NCodeItemID"]);
                Assert.Equal(new object[] { "C-01", "6000", "White", "12", "shelf 2", DBNull.Value },
                    new[] { "ItemNCode", "ItemAttrib1", "ItemAttrib4", "SndStockCheckQty", "Description", "StockCheckComQty" }.Select(c => sent[c]).ToArray());

                Assert.Equal("", sheet.Rows[0].RowError);
                Assert.Contains("X-99", sheet.Rows[1].RowError);
            }
        }
    }
}
