using System.IO;
using System.Text;
using Xunit;
using ZalveZa.Report;

namespace Tests.Report
{
    /// <summary>Report designer expressions (part 015): ExpressionTranslate turns an RDL formula into the display
    /// form the designer shows (dataset, field and parameter display names, globals, row numbers) and back, as
    /// the report reads and saves its text boxes.</summary>
    public class ReportExpressionTests
    {
        const string Rdlc =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<Report xmlns=""http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition"" xmlns:rd=""http://schemas.microsoft.com/SQLServer/reporting/reportdesigner"">
  <DataSets><DataSet Name=""Invoice""><Fields><Field Name=""Qty""><DataField>Qty</DataField></Field></Fields><Query><DataSourceName>Erp</DataSourceName><CommandText>select Qty from SMInvoiceDetail</CommandText></Query></DataSet></DataSets>
  <ReportParameters><ReportParameter Name=""Customer""><DataType>String</DataType><Prompt>Customer</Prompt></ReportParameter></ReportParameters>
  <Body><ReportItems /><Height>5cm</Height></Body>
  <Width>16cm</Width>
</Report>";

        [Fact]
        public void FormulaTurnsIntoDisplayNamesAndBackIntoRdl()
        {
            ZalveZa.Report.Report report;
            using (var s = new MemoryStream(Encoding.UTF8.GetBytes(Rdlc)))
                report = ZalveZa.Report.Report.ReadRdlc(s);
            report.DataSets[0].ChineseName = "发票";
            report.DataSets[0].Fields[0].ChineseName = "数量";
            report.ReportParameters[0].ChineseName = "客户";
            ExpressionTranslate translate = new ExpressionTranslate(report);

            string shown = translate.Chinesize("=Sum( Fields!Qty.Value , \"Invoice\") + Fields!Qty.Value & Parameters!Customer.Value & Globals!PageNumber & RowNumber(\"Invoice\")", "Invoice");
            Assert.Equal("=Sum({字段:数量},\"发票\") + {字段:数量} & {参数:客户} & {全局:页码} & RowNumber(\"发票\")", shown);
            Assert.Equal("=Sum(Fields!Qty.Value,\"Invoice\") + Fields!Qty.Value & Parameters!Customer.Value & Globals!PageNumber & RowNumber(\"Invoice\")",
                translate.DeChinesize(shown, "发票"));

            // Plain text is not a formula and stays as typed.
            Assert.Equal("Fields!Qty.Value", translate.Chinesize("Fields!Qty.Value", "Invoice"));
        }
    }
}
