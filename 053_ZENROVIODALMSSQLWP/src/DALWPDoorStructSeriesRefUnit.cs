/*
 * Reads and writes the WPDoorStructSeriesRefUnit link table, which ties unit programs to a door
 * structure series. Each method builds a parameterized SQL batch and passes it to DBHelper with
 * the caller's DALExecuteArgs. InsertOrDelete adds or removes a link by its pair of IDs, and
 * Update stores the four formula columns on an existing link found by its row ID. The two Query
 * overloads read either every unit program with its link state for one series, or the link rows
 * for one pair.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPDoorStructSeriesRefUnit:IDALWP.IDALWPDoorStructSeriesRefUnit
    {
        #region WPDoorStructSeriesRefUnit

        /// <summary>
        /// Toggles the link for one UnitProgramID/DoorStructSeriesID pair. When IsSelect is 0,
        /// every row for the pair is deleted. Otherwise a row is inserted only if none exists yet,
        /// so repeating a select call adds no duplicate. If the flag reaches SQL as NULL, the = 0
        /// test is not true and the insert branch runs.
        /// </summary>
        public void WPDoorStructSeriesRefUnit_InsertOrDelete(DALExecuteArgs args,
            t_BigID DoorStructSeriesRefUnitID,
            t_BigID UnitProgramID, 
            t_BigID DoorStructSeriesID,
            t_Bool IsSelect)
        {
            var para = new TSDbParameterCollection();

            var sqlText = @"
if (@IsSelect = 0)
begin
    delete dbo.WPDoorStructSeriesRefUnit
    where UnitProgramID = @UnitProgramID and DoorStructSeriesID = @DoorStructSeriesID
end
else if not exists(select 1 from dbo.WPDoorStructSeriesRefUnit 
    where UnitProgramID = @UnitProgramID and DoorStructSeriesID = @DoorStructSeriesID)
begin
    insert dbo.WPDoorStructSeriesRefUnit(UnitProgramID, DoorStructSeriesID)
    values(@UnitProgramID, @DoorStructSeriesID)
end
";
            para.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            para.Add(new TSDbParameter("IsSelect", IsSelect));
            para.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, para, true);
            DoorStructSeriesRefUnitID = new t_BigID();
        }

        public void WPDoorStructSeriesRefUnit_Delete(DALExecuteArgs args,
            t_BigID DoorStructSeriesRefUnitID)
        {
            var para = new TSDbParameterCollection();

            var sqlText = @"
delete dbo.WPDoorStructSeriesRefUnit
where DoorStructSeriesRefUnitID = @DoorStructSeriesRefUnitID
";
            para.Add(new TSDbParameter("DoorStructSeriesRefUnitID", DoorStructSeriesRefUnitID, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, para, true);
        }

        /// <summary>
        /// Writes all four formulas at once, so a caller must pass current values for any it does
        /// not mean to change. An ID that matches no row updates nothing and raises no error.
        /// </summary>
        public void WPDoorStructSeriesRefUnit_Update(DALExecuteArgs args,
            t_BigID DoorStructSeriesRefUnitID,
            t_Formula GlassFanQtyFormula,
            t_Formula GauzeFanQtyFormula,
            t_Formula WidthFormula,
            t_Formula HeightFormula)
        {
            var para = new TSDbParameterCollection();

            var sqlText = @"
update dbo.WPDoorStructSeriesRefUnit
set GlassFanQtyFormula = @GlassFanQtyFormula,
    GauzeFanQtyFormula = @GauzeFanQtyFormula,
    WidthFormula = @WidthFormula,
    HeightFormula = @HeightFormula
where DoorStructSeriesRefUnitID = @DoorStructSeriesRefUnitID
";

            para.Add(new TSDbParameter("GlassFanQtyFormula", GlassFanQtyFormula));
            para.Add(new TSDbParameter("GauzeFanQtyFormula", GauzeFanQtyFormula));
            para.Add(new TSDbParameter("WidthFormula", WidthFormula));
            para.Add(new TSDbParameter("HeightFormula", HeightFormula));
            para.Add(new TSDbParameter("DoorStructSeriesRefUnitID", DoorStructSeriesRefUnitID, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, para, true);
        }

        public DataTable WPDoorStructSeriesRefUnit_Query(DALExecuteArgs args,
            t_BigID DoorStructSeriesID)
        {
            var para = new TSDbParameterCollection();

            // The right join keeps every WPUnitProgram row, and the series filter sits in the ON
            // clause rather than a WHERE, so units with no link to this series still appear with
            // null link columns. Z_Select turns the link ID into a flag: a linked row with ID 57
            // gives isnull 57, converted to bit 1, while an unlinked row gives isnull 0, converted
            // to bit 0.
            var sqlText = @"
select	d.DoorStructSeriesRefUnitID, d.DoorStructSeriesID, u.UnitProgramID, u.UnitProgramName,
        u.UnitProgramType, u.UnitProgramSeq, u.WPUnitType, u.UnitImageByte,
        Z_Select = Convert(bit,isnull(d.DoorStructSeriesRefUnitID,0))
from 	dbo.WPDoorStructSeriesRefUnit d
right join dbo.WPUnitProgram u on
	u.UnitProgramID = d.UnitProgramID and d.DoorStructSeriesID = @DoorStructSeriesID
";

            para.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlText, para);
        }

        public DataTable WPDoorStructSeriesRefUnit_Query(DALExecuteArgs args,
            t_BigID DoorStructSeriesID,
            t_BigID UnitProgramID)
        {
            var para = new TSDbParameterCollection();

            // Returns the link rows for one pair, or an empty table when the pair is not linked.
            var sqlText = @"
select	*
from 	dbo.WPDoorStructSeriesRefUnit
where UnitProgramID = @UnitProgramID and DoorStructSeriesID = @DoorStructSeriesID

";

            para.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            para.Add(new TSDbParameter("UnitProgramID", UnitProgramID));

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlText, para);
        }

        #endregion
    }
}
