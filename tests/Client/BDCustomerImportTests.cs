using System;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;
using ZalveZa.BD.Presentation;

namespace Tests.Client
{
    /// <summary>
    /// BD's customer import: BDImport reads the customer sheet of the exported Excel template (captions on the
    /// fourth row, customers below) into a table for the customer page to save.
    /// </summary>
    public class BDCustomerImportTests : IDisposable
    {
        private static readonly string[] Captions =
        {
            "名称*", "专营业务员", "接单文员", "发货物流/地址", "经营品牌", "区域名称*", "联系人", "电话", "传真号码", "手机号码",
            "邮政编码", "收货物流/送货地址", "货场联系电话", "货场地址", "备注", "可支配预收金额", "是否需要收订金", "收订比例",
            "完全收款后才允许发货", "客户结款方式", "客户信用等级", "货运路线", "货场"
        };

        private readonly string path = Path.Combine(Path.GetTempPath(), "bd-customers-" + Guid.NewGuid().ToString("N") + ".xlsx");

        public void Dispose()
        {
            if (File.Exists(path))
                File.Delete(path);
        }

        private void Write(string sheetName, string[] captions, params string[][] customers)
        {
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet(sheetName);
            for (int r = 0; r < 3; r++)
                sheet.CreateRow(r).CreateCell(0).SetCellValue("客户资料导入模板");
            IRow head = sheet.CreateRow(3);
            for (int c = 0; c < captions.Length; c++)
                head.CreateCell(c).SetCellValue(captions[c]);
            for (int i = 0; i < customers.Length; i++)
            {
                if (customers[i] == null)
                    continue;
                IRow row = sheet.CreateRow(4 + i);
                for (int c = 0; c < customers[i].Length; c++)
                    row.CreateCell(c).SetCellValue(customers[i][c]);
            }
            using (FileStream fs = File.Create(path))
                book.Write(fs);
        }

        private static string[] Customer(string name, string depositNeeded, string payFirst)
        {
            string[] v = new string[Captions.Length];
            for (int c = 0; c < v.Length; c++)
                v[c] = "";
            v[0] = name;
            v[5] = "华南";
            v[7] = "020-1234567 ";
            v[16] = depositNeeded;
            v[18] = payFirst;
            return v;
        }

        [Fact]
        public void TheCustomerSheetIsReadUnderItsCaptionsWithTheYesNoColumnsAsBooleans()
        {
            Write("客户资料", Captions, Customer("Acme Doors", "True", ""), Customer("Bolt Windows", "no", "TRUE"));

            DataSet ds;
            BDImport.StartImportExcelDB(path, out ds);

            DataTable t = ds.Tables[0];
            string[] names = new string[t.Columns.Count];
            for (int c = 0; c < names.Length; c++)
                names[c] = t.Columns[c].ColumnName;
            Assert.Equal(Captions, names);
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal("Acme Doors", t.Rows[0]["名称*"]);
            Assert.Equal("华南", t.Rows[0]["区域名称*"]);
            Assert.Equal("020-1234567", t.Rows[0]["电话"]);
            Assert.Equal(typeof(bool), t.Columns["是否需要收订金"].DataType);
            Assert.Equal(true, t.Rows[0]["是否需要收订金"]);
            Assert.Equal(false, t.Rows[0]["完全收款后才允许发货"]);
            Assert.Equal(false, t.Rows[1]["是否需要收订金"]);
            Assert.Equal(true, t.Rows[1]["完全收款后才允许发货"]);
        }

        [Fact]
        public void ACustomerBelowAnUntouchedRowIsStillRead()
        {
            Write("客户资料", Captions, Customer("Acme Doors", "", ""), null, Customer("Bolt Windows", "", ""));

            DataSet ds;
            BDImport.StartImportExcelDB(path, out ds);

            DataTable t = ds.Tables[0];
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal("Bolt Windows", t.Rows[1]["名称*"]);
        }

        [Fact]
        public void ASheetWhoseCaptionsAreNotTheTemplatesIsRefused()
        {
            string[] captions = (string[])Captions.Clone();
            captions[7] = "手机号码";
            captions[9] = "电话";
            Write("客户资料", captions, Customer("Acme Doors", "", ""));

            DataSet ds;
            Exception e = Assert.Throws<Exception>(() => BDImport.StartImportExcelDB(path, out ds));
            Assert.Contains("[客户资料]数据格式不正确", e.Message);
        }

        [Fact]
        public void AWorkbookWithoutTheCustomerSheetIsRefused()
        {
            Write("Sheet1", Captions, Customer("Acme Doors", "", ""));

            DataSet ds;
            Exception e = Assert.Throws<Exception>(() => BDImport.StartImportExcelDB(path, out ds));
            Assert.Contains("没找到适合的页签", e.Message);
        }
    }
}
