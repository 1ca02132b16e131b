// BLL jobs end to end as the server runs them: BLLHelper hands out the part's BLL for the SP code, its
// Execute binds the IN table, the BLL calls the MSSQL DAL, the DAL's T-SQL goes through DBHelper to the
// database of the test assembly's App.config (the SQL Server stand-in, testdata/ZalveZaTests.sqlite).
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using CYSAREX.DWPUB.BLL;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class BLLJobsTests : IDisposable
    {
        private static readonly object started = Start();

        private static object Start()
        {
            new ZENROVIO.BLLPT.Factory.AssemblyStart();
            // BD's AssemblyStart is not built yet: its code-item BLL is registered here for the code
            // the PT jobs ask for (BLLFactory_BD_NCodeItem).
            BLLHelper.GetBLLObjectEvent += e =>
            {
                if (e.BLLObject == null && e.SPType == 1001702) e.BLLObject = new ZENROVIO.BLLBD.BLLBDNCode();
            };
            return new object();
        }

        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public BLLJobsTests()
        {
            Assert.NotNull(started);
            if (Directory.Exists("testdata")) Directory.Delete("testdata", true);
        }

        public void Dispose()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete("testdata", true); } catch (IOException) { }
        }

        private DataSet Run(int spType, DataTable input)
        {
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private static DataTable In(params object[] namesAndValues)
        {
            DataTable t = new DataTable("IN");
            for (int i = 0; i < namesAndValues.Length; i += 2) t.Columns.Add((string)namesAndValues[i], namesAndValues[i + 1].GetType());
            DataRow row = t.NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2) row[i / 2] = namesAndValues[i + 1];
            t.Rows.Add(row);
            return t;
        }

        private DataTable Step(long id)
        {
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("ID", new t_BigID(id)));
            return DBHelper.ExecuteQuery(args, "select b.NCode, b.NCodeClassID, w.NCodeName, w.WorkProcedureType, w.WorkProcedureSN from dbo.BDNCode b left join dbo.PTWorkProcedure w on w.WorkProcedureNCodeID = b.NCodeItemID where b.NCodeItemID = @ID", p);
        }

        [Fact]
        public void WorkProcedureIsInsertedUpdatedAndDeleted()
        {
            DataRow first = Run(1012400, In("WorkProcedureNCodeName", "下料", "WorkProcedureType", 1)).Tables[0].Rows[0];
            long id = Convert.ToInt64(first["@WorkProcedureNCodeID"]);
            Assert.Equal("1301015000016", first["@WorkProcedureSN"]);
            DataRow stored = Step(id).Rows[0];
            Assert.Equal(90, Convert.ToInt32(stored["NCodeClassID"]));
            Assert.Equal("下料", stored["NCodeName"]);
            // The code is the name's pinyin initials, made by the database's FN_BDNCode_PY.
            Assert.Equal("XL", first["@WorkProcedureNCode"]);
            Assert.Equal("XL", stored["NCode"]);
            Assert.Equal(1, Convert.ToInt32(stored["WorkProcedureType"]));
            Assert.Equal("1301015000016", stored["WorkProcedureSN"]);

            // The next serial follows the highest stored one.
            DataRow second = Run(1012400, In("WorkProcedureNCodeName", "Welding", "WorkProcedureType", 2)).Tables[0].Rows[0];
            Assert.Equal("1301015000023", second["@WorkProcedureSN"]);

            // A name already used in the class is refused; nothing is written.
            Exception duplicate = Assert.ThrowsAny<Exception>(() => Run(1012400, In("WorkProcedureNCodeName", "下料", "WorkProcedureType", 1)));
            Assert.Contains("下料", duplicate.Message);
            Assert.Equal(2, DBHelper.ExecuteQuery(args, "select * from dbo.PTWorkProcedure").Rows.Count);

            Run(1012401, In("WorkProcedureNCodeID", id, "WorkProcedureNCodeName", "Sawing", "Description", "", "WorkProcedureType", 3));
            stored = Step(id).Rows[0];
            Assert.Equal("Sawing", stored["NCodeName"]);
            Assert.Equal(3, Convert.ToInt32(stored["WorkProcedureType"]));

            // A step a route uses is not deleted.
            long welding = Convert.ToInt64(second["@WorkProcedureNCodeID"]);
            TSDbParameterCollection route = new TSDbParameterCollection();
            route.Add(new TSDbParameter("ID", new t_BigID(welding)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, "insert dbo.PTRouteDetail (WorkProcedureNCodeID) values (@ID)", route);
            Exception used = Assert.ThrowsAny<Exception>(() => Run(1012402, In("WorkProcedureNCodeID", welding)));
            Assert.Equal("该工序已被生产跟踪或者生产路线引用，无法删除！", used.Message);

            Run(1012402, In("WorkProcedureNCodeID", id));
            Assert.Equal(0, Step(id).Rows.Count);
            Assert.Equal(1, DBHelper.ExecuteQuery(args, "select * from dbo.PTWorkProcedure").Rows.Count);
        }
        [Fact]
        public void OuterFlowBillIsApprovedAndUnapproved()
        {
            long no = Convert.ToInt64(Run(2004100, In("BillDate", new DateTime(2026, 3, 1), "Description", "loss", "OuterFlowCoding", "OF-1")).Tables[0].Rows[0]["@OuterFlowHeaderNo"]);
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("No", new t_BigID(no)));
            const string read = "select ApproveStatus, ApproveBy, BillCoding from dbo.PTOuterFlowHeader where OuterFlowHeaderNo = @No";
            Assert.Equal("OF-1", DBHelper.ExecuteQuery(args, read, p).Rows[0]["BillCoding"]);

            Run(2004103, In("OuterFlowHeaderNo", no, "ApproveStatus", 0));
            DataRow bill = DBHelper.ExecuteQuery(args, read, p).Rows[0];
            Assert.Equal(2, Convert.ToInt32(bill["ApproveStatus"]));
            Assert.Equal("admin", bill["ApproveBy"]);

            // A bill the client shows as approved is not approved again.
            Exception again = Assert.ThrowsAny<Exception>(() => Run(2004103, In("OuterFlowHeaderNo", no, "ApproveStatus", 2)));
            Assert.Equal("单据已审核，不允许执行审核！", again.Message);

            Run(2004104, In("OuterFlowHeaderNo", no));
            Assert.Equal(0, Convert.ToInt32(DBHelper.ExecuteQuery(args, read, p).Rows[0]["ApproveStatus"]));
        }
        private long Color(string name)
        {
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("Name", new t_nDesc(name)));
            return Convert.ToInt64(DBHelper.ExecuteQuery(args, "insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, @Name, @Name) select scope_identity() as ID", p).Rows[0]["ID"]);
        }

        [Fact]
        public void OrderColorsAreSavedInOneTransactionAndARepeatedColorIsRefused()
        {
            long white = Color("White"), black = Color("Black"), white2 = Color("White");
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("No", new t_BigID(5)));
            const string read = "select NCodeItemID, ColorName from dbo.PTOuterOrderColorConfig where OuterOrderHeaderNo = @No order by NCodeItemID";

            // Two colour items of one name: the DAL's check refuses the set, and the inserts roll back.
            DbException repeated = Assert.ThrowsAny<DbException>(() => Run(2003300, In("OuterOrderHeaderNo", 5L, "NCodeItemIDstr", white + "," + white2)));
            Assert.Equal(80001, ((global::SqlServerStandIn.SqlStandInException)repeated).Number);
            Assert.Contains("不能存在相同颜色的设置！", repeated.Message);
            Assert.Equal(0, DBHelper.ExecuteQuery(args, read, p).Rows.Count);

            Run(2003300, In("OuterOrderHeaderNo", 5L, "NCodeItemIDstr", white + "," + black));
            DataTable saved = DBHelper.ExecuteQuery(args, read, p);
            Assert.Equal(2, saved.Rows.Count);
            Assert.Equal("White", saved.Rows[0]["ColorName"]);

            // The colours left out of the list are removed.
            Run(2003300, In("OuterOrderHeaderNo", 5L, "NCodeItemIDstr", black.ToString()));
            saved = DBHelper.ExecuteQuery(args, read, p);
            Assert.Equal(1, saved.Rows.Count);
            Assert.Equal("Black", saved.Rows[0]["ColorName"]);
        }
    }
}
