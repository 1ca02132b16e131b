using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.CM.CommonFunction;
using ZalveZa.Data;

namespace Tests.Client
{
    /// <summary>
    /// CM's report-configuration export (MakeSQLConfig): the chosen reports, their types and the report table are
    /// read through the data gateway and written out as a delete + insert script. The server is a fake behind
    /// WSSynCaller's Transport seam that answers the export's queries from tables held here.
    /// </summary>
    public class CMReportConfigExportTests : IDisposable
    {
        private readonly List<string> queries = new List<string>();
        private string failWith;
        private DateTime? typeChangeTime;

        public CMReportConfigExportTests()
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
            string sql = Convert.ToString(request.Tables["Parms"].Rows[0]["SQL"]);
            queries.Add(sql);
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            if (failWith != null)
            {
                errorDataProxy = enDataProxyError.SQLError;
                errorDescription = failWith;
                return WSSynCaller.PackDataSet(new DataSet("OUT"));
            }
            DataTable result;
            if (sql.Contains("syscolumns"))
            {
                // the identity column of the table the export asks about
                result = new DataTable("Result");
                result.Columns.Add("name", typeof(string));
                if (sql.Contains("'bdreportinfo'"))
                    result.Rows.Add("ReportInfoID");
            }
            else if (sql.ToLowerInvariant().Contains("bdreportinfo"))
            {
                result = new DataTable("Result");
                result.Columns.Add("ReportInfoID", typeof(long));
                result.Columns.Add("ReportInfoName", typeof(string));
                result.Columns.Add("TemplateData", typeof(byte[]));
                result.Columns.Add("IsSys", typeof(bool));
                result.Columns.Add("Memo", typeof(string));
                result.Rows.Add(3L, "O'Neil label", new byte[] { 0x0A, 0xFF }, true, DBNull.Value);
            }
            else
            {
                result = new DataTable("Result");
                result.Columns.Add("ReportTypeID", typeof(int));
                result.Columns.Add("ReportTypeName", typeof(string));
                result.Rows.Add(7, "Labels");
                if (typeChangeTime != null)
                {
                    result.Columns.Add("ChangeTime", typeof(DateTime));
                    result.Rows[0]["ChangeTime"] = typeChangeTime.Value;
                }
            }
            DataSet answer = new DataSet("OUT");
            answer.Tables.Add(result);
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void ExportWritesADeleteAndTheRowsAsInsertsForEachTable()
        {
            string script;
            new MakeSQLConfig().BuildDeriveReportSQL("3", out script);

            Assert.Contains("delete from BDReportInfo", script);
            Assert.Contains("delete from dbo.BDReportType", script);
            Assert.Contains("delete from dbo.BDReportInfo where ReportInfoID in (3)", script);
            Assert.Contains("insert bdreporttype (ReportTypeID,ReportTypeName ) values(7,'Labels')", script);
            // the identity column is left to the target database; text is quoted with its quotes doubled, binary
            // goes as a hex literal, a bool as 1, a null as null
            Assert.Contains("insert bdreportinfo (ReportInfoName,TemplateData,IsSys,Memo ) values('O''Neil label',0x0AFF,1,null)", script);
            Assert.Contains("select * from dbo.BDReportInfo where ReportInfoID in (3)", queries);
        }

        [Fact]
        public void ADateIsWrittenTheSameWayWhateverTheCultureOfTheExportingMachine()
        {
            typeChangeTime = new DateTime(2024, 3, 5, 14, 7, 9);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            string script;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                new MakeSQLConfig().BuildDeriveReportSQL("3", out script);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // an ISO date, which the server reads alike whatever its language or date format
            Assert.Contains("insert bdreporttype (ReportTypeID,ReportTypeName,ChangeTime ) values(7,'Labels','2024-03-05T14:07:09.000')", script);
        }

        [Fact]
        public void ReportIdsAreWrittenAsIntegersAndBlankEntriesSkipped()
        {
            string script;
            new MakeSQLConfig().BuildDeriveReportSQL(" 3, ,12", out script);

            Assert.Contains("select * from dbo.BDReportInfo where ReportInfoID in (3,12)", queries);
        }

        [Fact]
        public void AnIdThatIsNotANumberStopsTheExportBeforeItReachesTheQuery()
        {
            string script;
            Assert.Throws<FormatException>(() => new MakeSQLConfig().BuildDeriveReportSQL("3) or (1=1", out script));

            Assert.DoesNotContain(queries, q => q.Contains("1=1"));
        }

        [Fact]
        public void AQueryTheServerRefusesStopsTheExportWithItsMessage()
        {
            failWith = "Invalid object name 'BDReportInfo'.";
            string script = null;
            Exception e = Assert.ThrowsAny<Exception>(() => new MakeSQLConfig().BuildDeriveReportSQL("3", out script));

            Assert.Contains("Invalid object name", e.Message);
            Assert.Single(queries);
        }

        [Fact]
        public void NoReportsGiveAnEmptyScriptAndNoQuery()
        {
            string script;
            new MakeSQLConfig().BuildDeriveReportSQL("", out script);

            Assert.Equal("", script);
            Assert.Empty(queries);
        }
    }
}
