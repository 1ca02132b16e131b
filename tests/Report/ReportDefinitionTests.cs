using System.IO;
using System.Text;
using Xunit;
using ZalveZa.Report;

namespace Tests.Report
{
    /// <summary>Report templates (part 015): an RDLC definition read, saved and read again; a .tsrpt template
    /// saved and read back as the report-template page does when a template file is chosen.</summary>
    public class ReportDefinitionTests
    {
        const string Rdlc =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<Report xmlns=""http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition"" xmlns:rd=""http://schemas.microsoft.com/SQLServer/reporting/reportdesigner"">
  <DataSources><DataSource Name=""Erp""><ConnectionProperties><DataProvider>SQL</DataProvider><ConnectString /></ConnectionProperties></DataSource></DataSources>
  <DataSets>
    <DataSet Name=""Invoice"">
      <Fields>
        <Field Name=""InvoiceNo""><DataField>InvoiceNo</DataField><rd:TypeName>System.String</rd:TypeName></Field>
        <Field Name=""Qty""><DataField>Qty</DataField><rd:TypeName>System.Decimal</rd:TypeName></Field>
      </Fields>
      <Query><DataSourceName>Erp</DataSourceName><CommandText>select InvoiceNo, Qty from SMInvoiceHeader</CommandText></Query>
    </DataSet>
  </DataSets>
  <ReportParameters>
    <ReportParameter Name=""Customer""><DataType>String</DataType><Nullable>true</Nullable><AllowBlank>true</AllowBlank><Prompt>Customer</Prompt></ReportParameter>
  </ReportParameters>
  <Body>
    <ReportItems>
      <Textbox Name=""txtNo""><Left>1cm</Left><Top>0.5cm</Top><Width>4cm</Width><Height>0.6cm</Height><CanGrow>true</CanGrow><Value>=First(Fields!InvoiceNo.Value, ""Invoice"")</Value></Textbox>
      <Table Name=""tblLines""><DataSetName>Invoice</DataSetName><Top>1.5cm</Top><Width>4cm</Width>
        <Details><TableRows><TableRow><TableCells><TableCell><ReportItems><Textbox Name=""txtQty""><Value>=Fields!Qty.Value</Value></Textbox></ReportItems></TableCell></TableCells><Height>0.6cm</Height></TableRow></TableRows></Details>
        <TableColumns><TableColumn><Width>4cm</Width></TableColumn></TableColumns>
      </Table>
    </ReportItems>
    <Height>5cm</Height>
  </Body>
  <Width>16cm</Width>
</Report>";

        static ZalveZa.Report.Report Read(string xml)
        {
            using (var s = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                return ZalveZa.Report.Report.ReadRdlc(s);
        }

        static void CheckInvoiceReport(ZalveZa.Report.Report report)
        {
            Assert.Single(report.DataSets);
            var ds = report.DataSets[0];
            Assert.Equal("Invoice", ds.Name);
            Assert.Equal(new[] { "InvoiceNo", "Qty" }, ds.Fields.ConvertAll(f => f.Name).ToArray());
            Assert.Equal("System.Decimal", ds.Fields[1].TypeName);
            Assert.Equal("select InvoiceNo, Qty from SMInvoiceHeader", ds.Query.CommandText);
            Assert.Equal("Customer", report.ReportParameters[0].Name);
            var box = Assert.IsType<TextboxType>(report.Body.ReportItems[0]);
            Assert.Equal("txtNo", box.Name);
            Assert.True(box.CanGrow);
            // The designer shows fields in display form; the saved definition keeps the RDL expression.
            Assert.Equal("=First({字段:InvoiceNo},\"Invoice\")", box.Value.Replace(" ", ""));
            var table = Assert.IsType<TableType>(report.Body.ReportItems[1]);
            Assert.Equal("Invoice", table.DataSetName);
            Assert.Equal("4cm", table.TableColumns[0].Width.ToString());
            var qty = Assert.IsType<TextboxType>(table.Details.TableRows[0].TableCells[0].ReportItems[0]);
            Assert.Contains("Fields!Qty.Value", new ExpressionTranslate(report).DeChinesize(qty.Value, "Invoice"));
            Assert.Equal("16cm", report.Width.ToString());
        }

        [Fact]
        public void RdlcDefinitionReadsAndSavesBack()
        {
            var report = Read(Rdlc);
            CheckInvoiceReport(report);

            string saved;
            using (var s = new MemoryStream())
            {
                ZalveZa.Report.Report.WriteRdlc(s, report);
                saved = Encoding.UTF8.GetString(s.ToArray());
            }
            Assert.Contains("reporting/2005/01/reportdefinition", saved);
            Assert.Contains("=First(Fields!InvoiceNo.Value,\"Invoice\")", saved.Replace(" ", ""));
            CheckInvoiceReport(Read(saved));
        }

        [Fact]
        public void TsrptTemplateKeepsItsPageAndDefinition()
        {
            var report = Read(Rdlc);
            report.BizObjID = 30001;
            report.ReportIsFromEditPage = true;
            report.ReportTemplateTypeID = 7;
            using (var s = new MemoryStream())
            {
                ZalveZa.Report.Report.WriteTsrpt(s, report);
                s.Position = 0;
                var back = ZalveZa.Report.Report.ReadTsrpt(s);
                Assert.Equal(30001, back.BizObjID);
                Assert.True(back.ReportIsFromEditPage);
                Assert.Equal(7, back.ReportTemplateTypeID);
                CheckInvoiceReport(back);
            }
        }

        /// <summary>An object of another type, made when it is read.</summary>
        [System.Serializable]
        class NotAReport : System.Runtime.Serialization.ISerializable
        {
            public static int Made;
            public NotAReport() { }
            protected NotAReport(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { Made++; }
            public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }
        }

        [Fact]
        public void TsrptFileOfAnotherTypeIsRefusedWithoutMakingIt()
        {
            using (var s = new MemoryStream())
            {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(s, new NotAReport());
                s.Position = 0;
                Assert.Throws<System.Runtime.Serialization.SerializationException>(() => ZalveZa.Report.Report.ReadTsrpt(s));
                Assert.Equal(0, NotAReport.Made);
            }
        }

        [Fact]
        public void MatrixSubtotalShowsFieldsLikeItsCells()
        {
            var report = Read(Rdlc.Replace("</Table>", @"</Table>
      <Matrix Name=""mtxQty""><DataSetName>Invoice</DataSetName><Top>3cm</Top>
        <RowGroupings><RowGrouping><Width>3cm</Width><DynamicRows><Grouping Name=""grpNo""><GroupExpressions><GroupExpression>=Fields!InvoiceNo.Value</GroupExpression></GroupExpressions></Grouping>
          <ReportItems><Textbox Name=""txtRowNo""><Value>=Fields!InvoiceNo.Value</Value></Textbox></ReportItems>
          <Subtotal><ReportItems><Textbox Name=""txtTotal""><Value>=Sum(Fields!Qty.Value)</Value></Textbox></ReportItems></Subtotal></DynamicRows></RowGrouping></RowGroupings>
        <MatrixColumns><MatrixColumn><Width>2cm</Width></MatrixColumn></MatrixColumns>
        <MatrixRows><MatrixRow><Height>0.6cm</Height><MatrixCells><MatrixCell><ReportItems><Textbox Name=""txtSum""><Value>=Sum(Fields!Qty.Value)</Value></Textbox></ReportItems></MatrixCell></MatrixCells></MatrixRow></MatrixRows>
      </Matrix>"));
            var matrix = Assert.IsType<MatrixType>(report.Body.ReportItems[2]);
            var cell = Assert.IsType<TextboxType>(matrix.MatrixRows[0].MatrixCells[0].ReportItems[0]);
            var total = Assert.IsType<TextboxType>(matrix.RowGroupings[0].DynamicRows.Subtotal.ReportItems[0]);
            Assert.Contains("{字段:Qty}", cell.Value);
            Assert.Equal(cell.Value, total.Value);
        }

        [Fact]
        public void RemovingATableGroupOrItsHeaderCanBeUndone()
        {
            var report = Read(Rdlc.Replace("<TableColumns>", @"<TableGroups><TableGroup><Grouping Name=""grpNo""><GroupExpressions><GroupExpression>=Fields!InvoiceNo.Value</GroupExpression></GroupExpressions></Grouping>
          <Header><TableRows><TableRow><TableCells><TableCell><ReportItems><Textbox Name=""txtGrp""><Value>=Fields!InvoiceNo.Value</Value></Textbox></ReportItems></TableCell></TableCells><Height>0.6cm</Height></TableRow></TableRows></Header></TableGroup></TableGroups>
        <TableColumns>"));
            var table = Assert.IsType<TableType>(report.Body.ReportItems[1]);
            var group = table.TableGroups[0];
            var header = group.Header;
            report.UndoEngine.BeginUndoGroup("header");
            group.Header = null;
            report.UndoEngine.EndUnodGroup();
            report.UndoEngine.BeginUndoGroup("group");
            table.TableGroups.RemoveAt(0);
            report.UndoEngine.EndUnodGroup();

            report.UndoEngine.Undo();
            Assert.Same(group, Assert.Single(table.TableGroups));
            report.UndoEngine.Undo();
            Assert.Same(header, group.Header);
        }

        [Fact]
        public void TotalRowKeepsItsOwnHiddenConditionInTheSavedDefinition()
        {
            var report = Read(Rdlc);
            var table = Assert.IsType<TableType>(report.Body.ReportItems[1]);
            var row = table.Details.TableRows[0];
            row.RowType = TableRowTypeType.Total;
            row.Visibility = new VisibilityType { Hidden = "=Fields!Qty.Value=0" };
            using (var s = new MemoryStream())
            {
                ZalveZa.Report.Report.WriteRdlc(s, report);
                // Hidden where the user's condition holds, or on every row that is not a total row.
                Assert.Contains("=(Fields!Qty.Value=0) or Fields!Column_IsTotal.Value=0", Encoding.UTF8.GetString(s.ToArray()));
            }
        }
    }
}
