/*
 * Stores and reads formula rows in the SQL Server table dbo.WPDoorStructSeriesFormula, where each
 * row belongs to a door structure series and a unit program. Each method builds one parameterised
 * T-SQL batch and runs it through DBHelper with the caller's DALExecuteArgs. Insert and Update
 * keep FormulaCode unique within each (DoorStructSeriesID, UnitProgramID) pair. They check this in
 * the same batch, before any write. Insert hands back the new identity through an output
 * parameter, and WPDoorStructSeriesFormula_Get lists every formula in one series/program pair.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPDoorStructSeriesFormula : ZENROVIO.IDALWP.IDALWPDoorStructSeriesFormula
    {
        #region IDALWPDoorStructSeriesFormula Members

        /// <summary>
        /// Insert
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID DoorStructSeriesFormulaID, t_BigID DoorStructSeriesID, t_BigID UnitProgramID, 
            t_nCode FormulaCode, t_nDesc FormulaName, t_Status DoorParmDBType, t_nText FormulaSQL)
        {

            TSDbParameterCollection parameters = null;

            // The existence check runs before the insert, and its return ends the batch. So a code
            // that already exists in the same series and program raises user message 80001 at
            // severity 11 and writes no row. For example, inserting code A twice under series 3
            // and program 9 fails on the second call.
            string sql = @"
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

            // An out parameter must be assigned before the method returns, so an empty t_BigID is
            // created here and filled only after the batch runs.
            DoorStructSeriesFormulaID = new t_BigID();

            parameters = new TSDbParameterCollection();
            // The extra true argument marks the one parameter whose value is read back at the end,
            // and the batch fills it from scope_identity().
            parameters.Add( new TSDbParameter("DoorStructSeriesFormulaID", DoorStructSeriesFormulaID, true) );
            parameters.Add( new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID) );
            parameters.Add( new TSDbParameter("UnitProgramID", UnitProgramID) );
            parameters.Add( new TSDbParameter("FormulaCode", FormulaCode) );
            parameters.Add( new TSDbParameter("FormulaName", FormulaName) );
            parameters.Add( new TSDbParameter("DoorParmDBType", DoorParmDBType) );
            parameters.Add( new TSDbParameter("FormulaSQL", FormulaSQL) );

            DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );

            // This reads the identity that the batch assigned and copies it into the caller's out
            // value. If the duplicate check returned early, the SQL variable was never set.
            DoorStructSeriesFormulaID.SetValueWithObject( ((TSDbParameter)parameters["DoorStructSeriesFormulaID"]).Value );

        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID DoorStructSeriesFormulaID, t_BigID DoorStructSeriesID, t_BigID UnitProgramID, 
            t_nCode FormulaCode, t_nDesc FormulaName, t_Status DoorParmDBType, t_nText FormulaSQL)
        {


            TSDbParameterCollection parameters = null;

            // The duplicate check leaves out the row being edited, so saving a formula with its
            // own unchanged code passes. If row 5 tries to take a code that row 7 already holds in
            // the same series and program, the batch raises the error. The SET list does not
            // include DoorStructSeriesID or UnitProgramID, so the row is never moved. Those two
            // values only define the scope of the check, and FormulaCode is stored right-trimmed.
            string sql = @"
if exists (select 1 from dbo.WPDoorStructSeriesFormula 
	where DoorStructSeriesID = @DoorStructSeriesID and UnitProgramID = @UnitProgramID and
            FormulaCode = @FormulaCode and DoorStructSeriesFormulaID <> @DoorStructSeriesFormulaID)
begin
	raiserror( 80001, 11, 1, 60004,'编码已存在，不能重复！' )
	return
end

update  dbo.WPDoorStructSeriesFormula
set        FormulaCode = rtrim(@FormulaCode),
        FormulaName = @FormulaName,
        DoorParmDBType = @DoorParmDBType,
        FormulaSQL = @FormulaSQL
where   DoorStructSeriesFormulaID = @DoorStructSeriesFormulaID
";

            parameters = new TSDbParameterCollection();
            parameters.Add( new TSDbParameter("DoorStructSeriesFormulaID", DoorStructSeriesFormulaID) );
            parameters.Add( new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID) );
            parameters.Add( new TSDbParameter("UnitProgramID", UnitProgramID) );
            parameters.Add( new TSDbParameter("FormulaCode", FormulaCode) );
            parameters.Add( new TSDbParameter("FormulaName", FormulaName) );
            parameters.Add( new TSDbParameter("DoorParmDBType", DoorParmDBType) );
            parameters.Add( new TSDbParameter("FormulaSQL", FormulaSQL) );

            DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );

        }

        /// <summary>
        /// Delete
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID DoorStructSeriesFormulaID)
        {
            TSDbParameterCollection parameters = null;

            // This removes only the formula row. Condition rows that point to this ID stay in
            // their own table, and DeleteByDoorStructSeriesFormulaID in the condition class
            // removes them.
            string sql = @"
delete  dbo.WPDoorStructSeriesFormula
where   DoorStructSeriesFormulaID = @DoorStructSeriesFormulaID
";

            parameters = new TSDbParameterCollection();
            parameters.Add( new TSDbParameter("DoorStructSeriesFormulaID", DoorStructSeriesFormulaID) );

            DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );

        }

        /// <summary>
        /// WPDoorStructSeriesFormula_Get
        /// </summary>
        public DataTable WPDoorStructSeriesFormula_Get( DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID UnitProgramID)
        {

            TSDbParameterCollection parameters = null;

            // Returns every column for all formulas of one series and program, with no ordering. A
            // pair with no formulas gives no rows.
            string sql = @"
select *
from dbo.WPDoorStructSeriesFormula
where DoorStructSeriesID = @DoorStructSeriesID and UnitProgramID = @UnitProgramID
";

            parameters = new TSDbParameterCollection();
            parameters.Add( new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID) );
            parameters.Add( new TSDbParameter("UnitProgramID", UnitProgramID) );

            // The query goes through DBHelper's uncommitted-read path, and the result is cast to
            // DataTable.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted( args, sql, parameters );


        }
        #endregion
    }
}
