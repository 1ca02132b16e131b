// The SQL Server stand-in's translation rules, run with SQL texts copied from the DAL (parts 043, 044,
// 045, 053) through System.Data.Common, on a database made from database/schema.sql.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using SqlServerStandIn;
using Xunit;

namespace Tests.SqlServerStandIn
{
    public class TranslationTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
        readonly DbConnection conn;

        public TranslationTests()
        {
            conn = SqlStandInFactory.Instance.CreateConnection();
            conn.ConnectionString = "Data Source=" + folder + ";Initial Catalog=ZalveZa";
            conn.Open();
        }

        public void Dispose() { conn.Dispose(); Directory.Delete(folder, true); }

        DbCommand Cmd(string sql, params object[] nameValues)
        {
            var c = conn.CreateCommand();
            c.CommandText = sql;
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                var p = c.CreateParameter();
                string n = (string)nameValues[i];
                p.ParameterName = "@" + n.TrimEnd('!');
                p.Value = nameValues[i + 1] ?? DBNull.Value;
                if (n.EndsWith("!")) p.Direction = ParameterDirection.InputOutput;
                c.Parameters.Add(p);
            }
            return c;
        }

        DataTable Query(string sql, params object[] nameValues)
        {
            var a = SqlStandInFactory.Instance.CreateDataAdapter();
            a.SelectCommand = Cmd(sql, nameValues);
            var t = new DataTable();
            a.Fill(t);
            return t;
        }

        // DALMMUOM.InsertUOMGroupAndUOM
        const string InsertUOM = @"

insert mmuomgroup 
    (UOMGroup,UOMGroupBaseUOMID,Description,ChangedBy,ChangeTime,
    ApproveStatus,ApproveBy,ApproveTime,IsSysConfig ) 
values(@UOM,null,@Description,'admin',getdate(),
    2,'admin',getdate(),0)
set	@UOMGroupID = scope_identity()

insert mmuom 
    (UOMGroupID,UOM,ConvertRate,IsBaseUOM,
    ConvertRateDirect,ConvertRateType,ConvertRateFormulaDsp,ConvertRateFormula,
    Description,ChangedBy,ChangeTime,DoorConvertRateFormula,IsSysConfig ) 
values
    (@UOMGroupID,@UOM,1.0000000000,1,
    0,0,'','',
    '','admin',getdate(),'',0)
set	@UOMID = scope_identity()

update mmuomgroup
set UOMGroupBaseUOMID = @UOMID
where UOMGroupID = @UOMGroupID

";

        // DALMMUOM.GetUOMByGroup
        const string GetUOMByGroup = @"
select	UOMID
from	dbo.MMUOM
where	UOMGroupID = @UOMGroupID	and
	IsBaseUOM <> 0
";

        DbCommand NewUOM(string uom)
        {
            return Cmd(InsertUOM, "UOMID!", DBNull.Value, "UOMGroupID!", DBNull.Value, "UOM", uom, "Description", "pieces");
        }

        [Fact]
        public void Scope_identity_fills_output_parameters_and_the_rows_read_back()
        {
            NewUOM("box").ExecuteNonQuery();
            var c = NewUOM("pcs");
            Assert.Equal(3, c.ExecuteNonQuery());
            long group = Convert.ToInt64(c.Parameters["@UOMGroupID"].Value), uom = Convert.ToInt64(c.Parameters["UOMID"].Value);
            Assert.Equal(2, group);
            Assert.Equal(2, uom);

            var t = Query(GetUOMByGroup, "UOMGroupID", group);
            Assert.Single(t.Rows);
            Assert.Equal(uom, Convert.ToInt64(t.Rows[0]["UOMID"]));
            var g = Query("select UOMGroup, UOMGroupBaseUOMID, ChangeTime from dbo.MMUOMGroup where UOMGroupID = @id", "id", group);
            Assert.Equal("pcs", g.Rows[0]["UOMGroup"]);
            Assert.Equal(uom, Convert.ToInt64(g.Rows[0]["UOMGroupBaseUOMID"]));
            Assert.Equal(DateTime.Today, ((DateTime)g.Rows[0]["ChangeTime"]).Date);
        }

        [Fact]
        public void A_rolled_back_transaction_leaves_no_rows()
        {
            using (var tx = conn.BeginTransaction())
            {
                var c = NewUOM("box");
                c.Transaction = tx;
                c.ExecuteNonQuery();
                Assert.Single(Query("select * from MMUOM").Rows);
                tx.Rollback();
            }
            Assert.Equal(0L, Convert.ToInt64(Cmd("select count(*) from dbo.MMUOMGroup").ExecuteScalar()));
        }

        // DALWPDoorStructSeriesFormula.Insert
        const string InsertFormula = @"
if exists (select 1 from dbo.WPDoorStructSeriesFormula 
	where DoorStructSeriesID = @DoorStructSeriesID and UnitProgramID = @UnitProgramID and FormulaCode = @FormulaCode)
begin
	raiserror( 80001, 11, 1, 60004,'编码已存在，不能重复！' )
	return
end

insert dbo.WPDoorStructSeriesFormula(DoorStructSeriesID, UnitProgramID, FormulaCode, FormulaName, DoorParmDBType, FormulaSQL)
values(@DoorStructSeriesID, @UnitProgramID, @FormulaCode, @FormulaName, @DoorParmDBType, @FormulaSQL)

set @DoorStructSeriesFormulaID = scope_identity()
";

        [Fact]
        public void If_exists_raiserror_refuses_a_duplicate_with_the_message()
        {
            Func<string, DbCommand> insert = code => Cmd(InsertFormula, "DoorStructSeriesFormulaID!", DBNull.Value, "DoorStructSeriesID", 7L,
                "UnitProgramID", 1L, "FormulaCode", code, "FormulaName", "width", "DoorParmDBType", 0, "FormulaSQL", "select 1");
            var first = insert("W");
            first.ExecuteNonQuery();
            Assert.Equal(1L, first.Parameters["DoorStructSeriesFormulaID"].Value);

            var e = Assert.ThrowsAny<DbException>(() => insert("w").ExecuteNonQuery());
            Assert.Equal(80001, ((SqlStandInException)e).Number);
            Assert.Equal("60004: 编码已存在，不能重复！", e.Message);
            Assert.Single(Query("select * from WPDoorStructSeriesFormula").Rows);
        }

        // DALIMWarehouse.Insert / DALBDNCode.Insert: the next sequence number of a code
        const string NextCode = @"
declare	@NCodeItemIDSeq t_BigID
select top 1 @NCodeItemIDSeq= NCodeItemIDSeq
from	dbo.BDNCode
where	NCodeClassID= @NCodeClassID and
	rtrim(NCodeCurrent) = @NCode
order by NCodeItemIDSeq desc

if	@@rowcount <> 0
begin
	set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)+1
end
else
begin
	set	@NCodeItemIDSeq =0
end

set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)

if	@NCodeItemIDSeq>0
begin
	set	@NCode = rtrim(@NCode)+ rtrim(ltrim(str(@NCodeItemIDSeq)))
end	
";

        [Fact]
        public void Top_assignment_rowcount_isnull_and_str_give_the_next_code()
        {
            Func<string, object> next = code => { var c = Cmd(NextCode, "NCodeClassID", 3, "NCode!", code); c.ExecuteNonQuery(); return c.Parameters["NCode"].Value; };
            Assert.Equal("ABC", next("ABC"));
            Cmd("insert dbo.BDNCode (NCodeClassID, NCode, NCodeCurrent, NCodeItemIDSeq, ChangeTime) values (3, 'ABC', 'ABC ', null, getdate())").ExecuteNonQuery();
            Assert.Equal("ABC1", next("ABC"));
            Cmd("insert dbo.BDNCode (NCodeClassID, NCode, NCodeCurrent, NCodeItemIDSeq) values (3, 'ABC1', 'ABC', 4)").ExecuteNonQuery();
            Assert.Equal("ABC5", next("ABC"));
        }

        [Fact]
        public void Update_from_a_join_and_delete_without_from_change_the_matching_rows()
        {
            NewUOM("box").ExecuteNonQuery();
            NewUOM("pcs").ExecuteNonQuery();
            int n = Cmd(@"update u set Description = g.UOMGroup + '/' + u.UOM
from dbo.MMUOM u inner join dbo.MMUOMGroup g on g.UOMGroupID = u.UOMGroupID
where g.UOMGroup = @g", "g", "pcs").ExecuteNonQuery();
            Assert.Equal(1, n);
            Assert.Equal("pcs/pcs", Cmd("select Description from MMUOM where UOM = 'PCS'").ExecuteScalar());
            Assert.Equal("", Cmd("select Description from MMUOM where UOM = 'box'").ExecuteScalar());
            Assert.Equal(1, Cmd("Delete MMUOM where UOM = @u", "u", "box").ExecuteNonQuery());
            Assert.Single(Query("select UOM from MMUOM").Rows);
        }

        [Fact]
        public void A_statement_it_cannot_run_fails_naming_the_statement()
        {
            var e = Assert.ThrowsAny<DbException>(() =>
                Cmd("declare @Name t_nDesc\nselect @Name = dbo.FN_BDReportTemplate_SetName(1, @ReportInfoName, 0)", "ReportInfoName", "门").ExecuteNonQuery());
            Assert.Contains("FN_BDReportTemplate_SetName", e.Message);
            Assert.Contains("select @Name =", e.Message);
        }
    }
}
