/*
 * Data access for the dbo.WPUnitProgram table on SQL Server. Each method builds a
 * TSDbParameterCollection and a T-SQL batch, then passes them to DBHelper, which either runs the
 * command or returns a DataTable. The write methods are Insert, Update, Delete and SaveFormula.
 * Before changing rows, the Insert, Update and Delete batches check either that WPUnitType is
 * unique or that no other table still references the row, and they stop with raiserror when a
 * check fails. The read methods return all rows, rows of one type, programs joined to door
 * structure series links, or rows filtered by a condition the caller supplies. IsIdList checks the
 * two comma-separated lists that WPUniProgram_GetRefUnit writes into its SQL text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
 

namespace ZENROVIO.DALMSSQLWP
{
	/// <summary>
	/// 数据层-窗系统-图库设置
	/// </summary>
	public class DALWPUnitProgram:IDALWPUnitProgram
	{

		///<summary>
		/// 新增一条数据
		///</summary>
		public void Insert (DALExecuteArgs args ,out t_BigID UnitProgramID ,t_nDesc UnitProgramName ,t_Status WPUnitProgramType ,t_ID UnitProgramSeq ,t_ID WPUnitType ,t_Image UnitImageByte ,t_Image EuropeUnitImageByte, t_Image UnitImageByte4Draw)
		{
			TSDbParameterCollection dbParas=null;
			string sqlStr=null;
			// The out parameter gets a fresh t_BigID so it can be passed as the ID parameter
			// before the database has produced a value; it is filled in after the batch runs.
			UnitProgramID=new t_BigID();
			
			// The loop body runs once and leaves through break, so it only groups the parameter
			// and SQL setup.
			while(true)
			{
			    dbParas = new TSDbParameterCollection();
			    // This is the parameter the batch assigns with scope_identity() and that is read
			    // back after execution; the other parameters are only inputs.
			    dbParas.Add(new TSDbParameter("UnitProgramID",UnitProgramID,true));
			    dbParas.Add(new TSDbParameter("UnitProgramName",UnitProgramName));
			    dbParas.Add(new TSDbParameter("WPUnitProgramType",WPUnitProgramType));
			    dbParas.Add(new TSDbParameter("UnitProgramSeq",UnitProgramSeq));
			    dbParas.Add(new TSDbParameter("WPUnitType",WPUnitType));
			    dbParas.Add(new TSDbParameter("UnitImageByte",UnitImageByte));
			    dbParas.Add(new TSDbParameter("EuropeUnitImageByte",EuropeUnitImageByte));
			    dbParas.Add(new TSDbParameter("UnitImageByte4Draw", UnitImageByte4Draw));
			    // WPUnitType must be unique across the table: if any row already has it, raiserror
			    // reports the duplicate and return ends the batch before the insert, so no row is
			    // written.
			    sqlStr =
@"
if exists (select 1 from dbo.WPUnitProgram where WPUnitType = @WPUnitType)
begin
    raiserror( 80001, 11, 1, 60004,'结构图库类型已存在，不能重复！' )
    return
end

insert dbo.WPUnitProgram(UnitProgramName, WPUnitProgramType, UnitProgramSeq, WPUnitType, UnitImageByte, EuropeUnitImageByte,UnitImageByte4Draw)
values(@UnitProgramName, @WPUnitProgramType, @UnitProgramSeq, @WPUnitType, @UnitImageByte, @EuropeUnitImageByte,@UnitImageByte4Draw)
set @UnitProgramID = scope_identity()
";
			    break;
			}
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlStr,dbParas,true);
			// Copies the identity produced by scope_identity() from the parameter into the
			// caller's out value; for example, a new row with identity 42 leaves UnitProgramID
			// holding 42.
			UnitProgramID.SetValueWithObject(dbParas["UnitProgramID"].Value);
		}
 		

		///<summary>
		/// 根据主键更新一条数据
		///</summary>
		public void Update (DALExecuteArgs args ,t_BigID UnitProgramID ,t_nDesc UnitProgramName ,t_Status WPUnitProgramType ,t_ID UnitProgramSeq ,t_ID WPUnitType ,t_Image UnitImageByte ,t_Image EuropeUnitImageByte, t_Image UnitImageByte4Draw)
		{
			TSDbParameterCollection dbParas = new TSDbParameterCollection();
			dbParas.Add(new TSDbParameter("UnitProgramID",UnitProgramID,true));
			dbParas.Add(new TSDbParameter("UnitProgramName",UnitProgramName));
			dbParas.Add(new TSDbParameter("WPUnitProgramType",WPUnitProgramType));
			dbParas.Add(new TSDbParameter("UnitProgramSeq",UnitProgramSeq));
			dbParas.Add(new TSDbParameter("WPUnitType",WPUnitType));
			dbParas.Add(new TSDbParameter("UnitImageByte",UnitImageByte));
			dbParas.Add(new TSDbParameter("EuropeUnitImageByte",EuropeUnitImageByte));
			dbParas.Add(new TSDbParameter("UnitImageByte4Draw", UnitImageByte4Draw));
			// The uniqueness check leaves out the row being updated, so saving a row with its own
			// unchanged WPUnitType passes, while taking a type already held by another ID raises
			// the error. Every listed column is overwritten, including the three image columns,
			// while the formula columns and SpecialGauge are left as they are.
			string sqlStr =
@"
if exists (select 1 from dbo.WPUnitProgram where WPUnitType = @WPUnitType and UnitProgramID <> @UnitProgramID)
begin
    raiserror( 80001, 11, 1, 60004,'结构图库类型已存在，不能重复！' )
    return
end

update dbo.WPUnitProgram
set UnitProgramName = @UnitProgramName,
    WPUnitProgramType = @WPUnitProgramType,
    UnitProgramSeq = @UnitProgramSeq,
    WPUnitType = @WPUnitType,
    UnitImageByte = @UnitImageByte,
    EuropeUnitImageByte = @EuropeUnitImageByte,
    UnitImageByte4Draw = @UnitImageByte4Draw
where UnitProgramID = @UnitProgramID
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlStr,dbParas,true);
		}

		///<summary>
		/// 根据主键值删除数据
		///</summary>
		public void Delete(DALExecuteArgs args ,t_BigID UnitProgramID)
		{
			TSDbParameterCollection dbParas=null;
			string sqlStr=null;
			
			while(true)
			{
			    dbParas = new TSDbParameterCollection();
			    dbParas.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
			    // Deletion is refused while the ID is linked from WPDoorStructSeriesRefUnit or has
			    // rows in WPUnitFormula. Otherwise its WPUnitProgramDefaultConnect rows are
			    // removed first and then the program row, so no connect rows remain for a missing
			    // program.
			    sqlStr =
@"
if exists (select 1 from dbo.WPDoorStructSeriesRefUnit where UnitProgramID = @UnitProgramID)
begin
    raiserror( 80001, 11, 1, 60004,'单元已被窗型类别选择，不能删除！' )
    return
end

if exists (select 1 from dbo.WPUnitFormula where UnitProgramID = @UnitProgramID)
begin
    raiserror( 80001, 11, 1, 60004,'单元公式已设置，不能删除！' )
    return
end

delete dbo.WPUnitProgramDefaultConnect
where  UnitProgramID = @UnitProgramID

delete dbo.WPUnitProgram
where  UnitProgramID = @UnitProgramID
";					    
				break;
			}
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlStr,dbParas,true);
		}

        /// <summary>
        /// 保存公式
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UnitProgramID"></param>
        /// <param name="WidthFormula"></param>
        /// <param name="HeightFormula"></param>
        /// <param name="GlassFanQtyFormula"></param>
        /// <param name="GauzeFanQtyFormula"></param>
        public void SaveFormula(DALExecuteArgs args, t_BigID UnitProgramID, t_Formula WidthFormula, t_Formula HeightFormula, t_Formula GlassFanQtyFormula, t_Formula GauzeFanQtyFormula)
        {
            TSDbParameterCollection dbParas = null;
            string sqlStr = null;

            // g is set true on the first pass, so the loop body runs exactly once.
            bool g = false;
            while (!g)
            {
                g = true;
                dbParas = new TSDbParameterCollection();
                dbParas.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
                dbParas.Add(new TSDbParameter("WidthFormula", WidthFormula));
                dbParas.Add(new TSDbParameter("HeightFormula", HeightFormula));
                dbParas.Add(new TSDbParameter("GlassFanQtyFormula", GlassFanQtyFormula));
                dbParas.Add(new TSDbParameter("GauzeFanQtyFormula", GauzeFanQtyFormula));
                // Only the four formula columns are written; if no row has this UnitProgramID, the
                // update affects nothing and the batch raises no error.
                sqlStr =
@"
update dbo.WPUnitProgram
set WidthFormula = @WidthFormula,
    HeightFormula = @HeightFormula,
    GlassFanQtyFormula = @GlassFanQtyFormula,
    GauzeFanQtyFormula = @GauzeFanQtyFormula
where UnitProgramID = @UnitProgramID
";
            }
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStr, dbParas, true);
        }


		///<summary>
		/// 根据查询条件获取数据
		///</summary>
		public DataTable WPUnitProgram_GetByType(DALExecuteArgs args ,t_ID WPUnitType)
		{
			TSDbParameterCollection dbParas=null;
			string sqlStr=null;
			
			while(true)
			{
			    dbParas = new TSDbParameterCollection();
			    dbParas.Add(new TSDbParameter("WPUnitType", WPUnitType));
			        sqlStr =
@"select * from dbo.WPUnitProgram where WPUnitType=@WPUnitType";	
			    break;
			}
			// Selects every column, including image data, for the rows with the given WPUnitType;
			// because Insert and Update keep WPUnitType unique, this normally returns at most one
			// row.
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sqlStr,dbParas);
		}

		///<summary>
		/// 获取所有数据
		///</summary>
		public DataTable WPUnitProgram_GetAll(DALExecuteArgs args)
		{
			// Returns the list columns plus SpecialGauge, without image or formula columns.
			string sqlStr=
@"
select UnitProgramID, UnitProgramName, WPUnitProgramType, UnitProgramSeq, WPUnitType,SpecialGauge
from dbo.WPUnitProgram";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sqlStr);
		}

        /// <summary>
        /// 获取所有数据 根据条件
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ForbidUnitProgramIDStr"></param>
        /// <param name="WPUnitProgramTypeStr"></param>
        /// <param name="DoorStructSeriesID"></param>
        /// <param name="IsEditMode"></param>
        /// <returns></returns>
        public DataTable WPUniProgram_GetRefUnit(DALExecuteArgs args, t_nDesc ForbidUnitProgramIDStr, t_nDesc WPUnitProgramTypeStr, t_BigID DoorStructSeriesID, t_Bool IsEditMode)
        {
			// The SQL is built by text substitution: {0} receives DoorStructSeriesID, {1} the type
			// list and {2} the optional exclusion clause.
			string sqlStr=null;
			bool g = false;
			while(!g)
			{
				g = true;
				string str = "";
        // A null or empty forbid list adds no filter; otherwise the list must pass IsIdList before
        // it is placed in a not-in clause, so "5,7" becomes " and d.UnitProgramID not in (5,7)".
        if (!string.IsNullOrEmpty(ForbidUnitProgramIDStr.Value))
        {
            if (!IsIdList(ForbidUnitProgramIDStr.Value))
            {
                throw new ArgumentException("ForbidUnitProgramIDStr");
            }
            str = string.Format(" and d.UnitProgramID not in ({0})", ForbidUnitProgramIDStr.Value);
        }
        // A null type list skips the character check; a non-null list is checked the same way
        // because it goes into the in clause unquoted.
        if (WPUnitProgramTypeStr.Value != null && !IsIdList(WPUnitProgramTypeStr.Value))
        {
            throw new ArgumentException("WPUnitProgramTypeStr");
        }
        // In edit mode the right join keeps every unit program of the listed types and attaches
        // the link row for the given series when one exists, leaving the d columns null for
        // programs that have no link.
        if (IsEditMode.Value == 1)
        {
                sqlStr =
@"
select	d.DoorStructSeriesRefUnitID, d.DoorStructSeriesID, u.UnitProgramID, u.UnitProgramName,
        u.WPUnitProgramType, u.UnitProgramSeq, u.WPUnitType, d.WidthFormula, d.HeightFormula,
        d.GlassFanQtyFormula, d.GauzeFanQtyFormula, uc.UnitProgramCustomerName
from 	dbo.WPDoorStructSeriesRefUnit d
right join dbo.WPUnitProgram u on
	u.UnitProgramID = d.UnitProgramID and d.DoorStructSeriesID in ( {0} )
left join dbo.WPUnitProgramCustomer uc on
	u.UnitProgramID = uc.UnitProgramID
where   u.WPUnitProgramType in ( {1} ){2}
";

                // Example: series 10, types "1,2" and forbid list "5" give "d.DoorStructSeriesID
                // in ( 10 )" in the join and "where u.WPUnitProgramType in ( 1,2 ) and
                // d.UnitProgramID not in (5)".
                sqlStr = string.Format(sqlStr, DoorStructSeriesID.Value, WPUnitProgramTypeStr.Value, str);
                break;
        }
			    else
			    {
                    // Outside edit mode the query starts from the link table, so only programs
                    // linked to the series are returned, each with the series-specific formulas
                    // taken from d.
                    sqlStr =
                @"
select	d.DoorStructSeriesRefUnitID, d.DoorStructSeriesID, u.UnitProgramID, u.UnitProgramName,
        u.WPUnitProgramType, u.UnitProgramSeq, u.WPUnitType, d.WidthFormula, d.HeightFormula,
        d.GlassFanQtyFormula, d.GauzeFanQtyFormula, uc.UnitProgramCustomerName
from 	dbo.WPDoorStructSeriesRefUnit d
left join dbo.WPUnitProgram u on
	u.UnitProgramID = d.UnitProgramID
left join dbo.WPUnitProgramCustomer uc on
	u.UnitProgramID = uc.UnitProgramID
where   d.DoorStructSeriesID in ( {0}) and u.WPUnitProgramType in ( {1} ){2}
";

                    sqlStr = string.Format(sqlStr, DoorStructSeriesID.Value, WPUnitProgramTypeStr.Value, str);
			        break;
			    }
			}
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sqlStr);
        }

        /// <summary>
        /// 获取所有数据 根据传入的sql语句查询数数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strCondition"></param>
        /// <returns></returns>
        public DataTable WPUniProgram_Get(DALExecuteArgs args, t_nDesc strCondition)
        {
            string strSql = @"
select UnitProgramID, UnitProgramName, WPUnitProgramType, UnitProgramSeq, WPUnitType,SpecialGauge
from dbo.WPUnitProgram";

            // The loop runs at most once: a null or empty condition returns all rows, and
            // otherwise the condition text is appended after WHERE as given, so "WPUnitType = 3"
            // keeps only rows of that type.
            while (strCondition.Value != null && strCondition.Value != "")
            {
                strSql += " WHERE " + strCondition.Value;
                break;
            }

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql);
        }

        /// <summary>
        /// Accepts only digits, commas, spaces and minus signs, so "3, -1,12" passes and "1;2" or
        /// "abc" fails. Only the character set is checked, not how the characters are arranged, and
        /// an empty string passes because no character is rejected.
        /// </summary>
        private static bool IsIdList(string value)
        {
            foreach (char c in value)
            {
                if ((c < '0' || c > '9') && c != ',' && c != ' ' && c != '-')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
