using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;
using ZalveZa.IM.ExcelImportStock;

namespace Tests.Client
{
    /// <summary>
    /// Stock count by Excel (061 IMImportExcelBD): the stock rows of a kind are written into the count
    /// sheet of the template under its header row, and the filled sheet is imported back as a table.
    /// </summary>
    public class IMStockCheckExcelTests : IDisposable
    {
        private static readonly string[] Header = { "型材系列", "型材名称*", "型材编码*", "长度*", "颜色*", "盘点支数*", "盘点重量", "盘点单价", "盘点金额", "单位换算率", "备注" };
        private readonly string path = Path.Combine(Path.GetTempPath(), "im_check_" + Guid.NewGuid().ToString("N") + ".xlsx");

        public IMStockCheckExcelTests()
        {
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("型材");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("型材盘点单");
            sheet.CreateRow(1).CreateCell(0).SetCellValue("");
            sheet.CreateRow(2).CreateCell(0).SetCellValue("带*号为必填");
            IRow head = sheet.CreateRow(3);
            for (int i = 0; i < Header.Length; i++)
                head.CreateCell(i).SetCellValue(Header[i]);
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                book.Write(fs);
        }

        public void Dispose()
        {
            if (File.Exists(path))
                File.Delete(path);
        }

        private static DataView Stock(params object[][] rows)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("MeterialSeriesNCodeName", typeof(string));
            dt.Columns.Add("ItemNCodeName", typeof(string));
            dt.Columns.Add("ItemNCode", typeof(string));
            dt.Columns.Add("ItemAttrib1", typeof(decimal));
            dt.Columns.Add("ItemAttrib4", typeof(string));
            dt.Columns.Add("SndUOMRate", typeof(decimal));
            foreach (object[] r in rows)
                dt.Rows.Add(r);
            return dt.DefaultView;
        }

        private DataTable ImportBack()
        {
            DataSet ds;
            IMImportExcelBD.StartImportExcelDB(path, out ds, new List<string> { "型材" });
            return ds.Tables["型材"];
        }

        [Fact]
        public void StockRowsWrittenToTheCountSheetAreImportedBack()
        {
            IMImportExcelBD.StockCheckDataToExcel("型材", Stock(
                new object[] { "60系列", "框料60", "K60-01", 6000m, "白色", 1.2m },
                new object[] { "60系列", "扇料60", "S60-02", 5800m, "灰色", 1.1m }), path);

            DataTable dt = ImportBack();

            Assert.Equal(Header.Length, dt.Columns.Count);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("框料60", dt.Rows[0]["型材名称*"]);
            Assert.Equal("K60-01", dt.Rows[0]["型材编码*"]);
            Assert.Equal("6000", dt.Rows[0]["长度*"]);
            Assert.Equal("灰色", dt.Rows[1]["颜色*"]);
            // the count columns are left for the stock taker to fill in
            Assert.Equal(DBNull.Value, dt.Rows[0]["盘点支数*"]);
        }

        [Fact]
        public void AnEmptyValueEndsThatStockRowInTheSheet()
        {
            IMImportExcelBD.StockCheckDataToExcel("型材", Stock(
                new object[] { "60系列", "框料60", "", 6000m, "白色", 1.2m }), path);

            DataTable dt = ImportBack();

            Assert.Equal("框料60", dt.Rows[0]["型材名称*"]);
            Assert.Equal(DBNull.Value, dt.Rows[0]["型材编码*"]);
            Assert.Equal(DBNull.Value, dt.Rows[0]["长度*"]);
        }
    }
}
