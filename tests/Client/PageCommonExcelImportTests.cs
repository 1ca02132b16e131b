using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;
using ZalveZa.PageCommon.ImportExcel;

namespace Tests.Client
{
    /// <summary>
    /// Excel import of the shared page code (063 IMImportExcelBD): each named sheet becomes a table whose
    /// columns are the names on the fourth row and whose rows are read from the fifth row on, through NPOI.
    /// </summary>
    public class PageCommonExcelImportTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), "pc_import_" + Guid.NewGuid().ToString("N") + ".xlsx");

        public void Dispose()
        {
            if (File.Exists(path))
                File.Delete(path);
        }

        private void WriteBook(params string[][][] sheets)
        {
            IWorkbook book = new XSSFWorkbook();
            foreach (string[][] rows in sheets)
            {
                ISheet sheet = book.CreateSheet(rows[0][0]);
                for (int r = 1; r < rows.Length; r++)
                {
                    IRow row = sheet.CreateRow(r - 1);
                    for (int c = 0; c < rows[r].Length; c++)
                        row.CreateCell(c).SetCellValue(rows[r][c]);
                }
            }
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                book.Write(fs);
        }

        private static string[][] ProfileSheet(string name)
        {
            return new[]
            {
                new[] { name },
                new[] { "盘点单" }, new[] { "" }, new[] { "说明" },
                new[] { "型材名称", "长度", "颜色" },
                new[] { "框料60", "6000", "白色" },
                new[] { " ", "", "" },
                new[] { "扇料45", "5800", "灰色" },
            };
        }

        [Fact]
        public void ImportReadsTheNamedSheetsRowsUnderTheFourthRowHeader()
        {
            WriteBook(ProfileSheet("型材"));

            DataSet ds;
            IMImportExcelBD.StartImportExcelDB(path, out ds, new List<string> { "型材" });

            DataTable dt = ds.Tables["型材"];
            Assert.Equal(new[] { "型材名称", "长度", "颜色" }, new[] { dt.Columns[0].ColumnName, dt.Columns[1].ColumnName, dt.Columns[2].ColumnName });
            // the all-blank row between the two profiles is not imported
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("框料60", dt.Rows[0]["型材名称"]);
            Assert.Equal("5800", dt.Rows[1]["长度"]);
            Assert.Equal("灰色", dt.Rows[1]["颜色"]);
        }

        [Fact]
        public void SheetsMissingFromTheBookAreLeftOutWhileTheOthersLoad()
        {
            WriteBook(ProfileSheet("型材"), ProfileSheet("配件"));

            DataSet ds;
            IMImportExcelBD.StartImportExcelDB(path, out ds, new List<string> { "玻璃", "配件", "型材" });

            Assert.Equal(2, ds.Tables.Count);
            Assert.False(ds.Tables.Contains("玻璃"));
            Assert.Equal(2, ds.Tables["配件"].Rows.Count);
        }

        [Fact]
        public void AFileThatDoesNotExistGivesAnEmptySet()
        {
            DataSet ds;
            IMImportExcelBD.StartImportExcelDB(path, out ds, new List<string> { "型材" });

            Assert.NotNull(ds);
            Assert.Empty(ds.Tables);
        }
    }
}
