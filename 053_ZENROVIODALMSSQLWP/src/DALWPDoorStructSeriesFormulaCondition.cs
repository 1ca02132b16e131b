/*
 * Maintains the condition rows attached to a formula in dbo.WPDoorStructSeriesFormulaCondition,
 * and each row holds a condition, a value formula and a DetailIndex. Each method sends one T-SQL
 * batch through DBHelper with the caller's DALExecuteArgs. Insert returns the new identity, Update
 * inserts instead when the ID is not found, and two bulk deletes work by parent formula ID. One of
 * them keeps only the condition IDs given in a comma-separated list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPDoorStructSeriesFormulaCondition : ZENROVIO.IDALWP.IDALWPDoorStructSeriesFormulaCondition
    {
        #region IDALWPDoorStructSeriesFormulaCondition Members

        /// <summary>
        /// WPDoorStructSeriesFormulaCondition_Insert
        /// </summary>
        public void WPDoorStructSeriesFormulaCondition_Insert( DALExecuteArgs args, out t_BigID DoorStructSeriesFormulaConditionID, t_BigID DoorStructSeriesFormulaID, 
            t_nText ConditionFormula, t_Formula ValueFormula, t_ID DetailIndex)
        {

            TSDbParameterCollection parameters = null;

            // No duplicate or order check is made, so any DetailIndex, including one already in
            // use for the same formula, is stored as given.
            string sql = @"
insert dbo.WPDoorStructSeriesFormulaCondition(DoorStructSeriesFormulaID, ConditionFormula, ValueFormula, DetailIndex)
values(@DoorStructSeriesFormulaID, @ConditionFormula, @ValueFormula, @DetailIndex)

set @DoorStructSeriesFormulaConditionID = scope_identity()
";

            DoorStructSeriesFormulaConditionID = new t_BigID();

            parameters = new TSDbParameterCollection();
            // The true argument marks this parameter for reading back at the end. The batch sets
            // it from scope_identity() after the insert.
            parameters.Add( new TSDbParameter("DoorStructSeriesFormulaConditionID", DoorStructSeriesFormulaConditionID, true) );
            parameters.Add( new TSDbParameter("DoorStructSeriesFormulaID", DoorStructSeriesFormulaID) );
            parameters.Add( new TSDbParameter("ConditionFormula", ConditionFormula) );
            parameters.Add( new TSDbParameter("ValueFormula", ValueFormula) );
            parameters.Add( new TSDbParameter("DetailIndex", DetailIndex) );

            DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );

            // Copies the generated identity into the caller's out value, which was created empty
            // at the start of the method.
            DoorStructSeriesFormulaConditionID.SetValueWithObject( ((TSDbParameter)parameters["DoorStructSeriesFormulaConditionID"]).Value );

        }

        /// <summary>
        /// WPDoorStructSeriesFormulaCondition_Update
        /// </summary>
        public void WPDoorStructSeriesFormulaCondition_Update( DALExecuteArgs args, t_BigID DoorStructSeriesFormulaConditionID, t_BigID DoorStructSeriesFormulaID, 
            t_nText ConditionFormula, t_Formula ValueFormula, t_ID DetailIndex)
        {

            TSDbParameterCollection parameters = null;

            // This acts as an upsert. An unknown DoorStructSeriesFormulaConditionID makes the
            // batch insert a new row instead, and that row gets a fresh identity rather than the
            // ID passed in. The new ID is not returned. The update branch changes only the
            // condition, value formula and index, never the parent formula.
            string sql = @"
if exists (select 1 from dbo.WPDoorStructSeriesFormulaCondition where DoorStructSeriesFormulaConditionID = @DoorStructSeriesFormulaConditionID)
begin
    update  dbo.WPDoorStructSeriesFormulaCondition
    set     ConditionFormula = @ConditionFormula,
            ValueFormula = @ValueFormula,
            DetailIndex = @DetailIndex
    where   DoorStructSeriesFormulaConditionID = @DoorStructSeriesFormulaConditionID
end
else
begin
    insert dbo.WPDoorStructSeriesFormulaCondition(DoorStructSeriesFormulaID, ConditionFormula, ValueFormula, DetailIndex)
    values(@DoorStructSeriesFormulaID, @ConditionFormula, @ValueFormula, @DetailIndex)
end
";

            parameters = new TSDbParameterCollection();
            parameters.Add( new TSDbParameter("DoorStructSeriesFormulaConditionID", DoorStructSeriesFormulaConditionID) );
            // DoorStructSeriesFormulaID is only read by the insert branch of the batch above.
            parameters.Add( new TSDbParameter("DoorStructSeriesFormulaID", DoorStructSeriesFormulaID) );
			parameters.Add( new TSDbParameter("ConditionFormula", ConditionFormula) );
            parameters.Add( new TSDbParameter("ValueFormula", ValueFormula) );
            parameters.Add( new TSDbParameter("DetailIndex", DetailIndex) );

            DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );

        }

        /// <summary>
        /// WPDoorStructSeriesFormulaCondition_Delete
        /// </summary>
        public void WPDoorStructSeriesFormulaCondition_Delete( DALExecuteArgs args, t_BigID DoorStructSeriesFormulaConditionID)
        {

            TSDbParameterCollection parameters = null;

            string sql = @"
delete  dbo.WPDoorStructSeriesFormulaCondition
where   DoorStructSeriesFormulaConditionID = @DoorStructSeriesFormulaConditionID
";

            parameters = new TSDbParameterCollection();
            parameters.Add( new TSDbParameter("DoorStructSeriesFormulaConditionID", DoorStructSeriesFormulaConditionID) );

            DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );

        }

        /// <summary>
        /// 按公式ID删除
        /// </summary>
        public void DeleteByDoorStructSeriesFormulaID(DALExecuteArgs args, t_BigID DoorStructSeriesFormulaID)
        {
            TSDbParameterCollection parameters = null;

            // Removes every condition of one formula. Calling it leaves no conditions attached to
            // that formula.
            string sql = @"
delete	dbo.WPDoorStructSeriesFormulaCondition
where	DoorStructSeriesFormulaID = @DoorStructSeriesFormulaID
";

            parameters = new TSDbParameterCollection();
            parameters.Add( new TSDbParameter("DoorStructSeriesFormulaID", DoorStructSeriesFormulaID) );

            DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
        }


        /// <summary>
        /// 删除不在条件ID中的数据
        /// </summary>
        public void DeleteByDoorStructSeriesFormulaConditionIDstr( DALExecuteArgs args, t_BigID DoorStructSeriesFormulaID, t_nDesc DoorStructSeriesFormulaConditionIDstr )
        {
            TSDbParameterCollection parameters = null;

            // The {0} placeholder receives the list of IDs to keep. It is filled by string.Format
            // because a list cannot be passed as a single parameter.
            string sql = @"
delete	dbo.WPDoorStructSeriesFormulaCondition
where	DoorStructSeriesFormulaID = @DoorStructSeriesFormulaID and 
        DoorStructSeriesFormulaConditionID not in ({0})
";

            List<string> conditionIDs = new List<string>();
            // Convert.ToString turns a null Value into an empty string, and the ?? below covers
            // null as well.
            string idText = Convert.ToString( DoorStructSeriesFormulaConditionIDstr.Value );
            // RemoveEmptyEntries drops only truly empty pieces. With "1, ,2", the piece " "
            // survives and becomes "" after Trim, so the parse fails.
            foreach( string item in ( idText ?? "" ).Split( new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries ) )
            {
                long conditionID;
                if( !long.TryParse( item.Trim(), out conditionID ) )
                {
                    // One bad piece cancels the whole call, and nothing is deleted.
                    return;
                }
                // The text rebuilt from each parsed long places only integers into the IN list.
                // For example, " 12, 15" becomes "12,15".
                conditionIDs.Add( conditionID.ToString() );
            }

            if( conditionIDs.Count == 0 )
            {
                // With no IDs, NOT IN (0) deletes every condition of the formula except one whose
                // ID is 0.
                sql = string.Format( sql, 0 );
            }
            else
            {
                sql = string.Format( sql, string.Join( ",", conditionIDs.ToArray() ) );
            }

            parameters = new TSDbParameterCollection();
            parameters.Add( new TSDbParameter("DoorStructSeriesFormulaID", DoorStructSeriesFormulaID) );

            // Only rows of this formula can be deleted, because the IN list narrows a query that
            // already filters on DoorStructSeriesFormulaID.
            DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
        }





        #endregion
    }
}
