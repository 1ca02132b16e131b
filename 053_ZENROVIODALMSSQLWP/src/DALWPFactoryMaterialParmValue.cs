/*
 * Stores parameter values in dbo.WPFactoryMaterialParmValue, one row per pair of series material
 * and material parameter. Each method builds its own parameter collection and runs parameterised
 * T-SQL through DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. Save inserts or updates
 * one pair, Delete and DeleteAll remove one pair or all pairs of a series material, and Copy
 * duplicates a series material's values under another ID.
 */
using System.Data;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.DALMSSQLWP
{
     public class DALWPFactoryMaterialParmValue : IDALWPFactoryMaterialParmValue
    {
         /// <summary>
         /// Rows are matched on FactorySeriesMaterialID plus MaterialParmID, not on
         /// FactoryMaterialParmValueID, so saving the same pair twice updates its value instead of
         /// adding a second row.
         /// </summary>
         public void WPFactoryMaterialParmValue_Save(DALExecuteArgs args, ref t_BigID FactoryMaterialParmValueID, t_BigID FactorySeriesMaterialID, t_BigID MaterialParmID, t_Qty SeriesParmValue)
         {
            TSDbParameterCollection Paras = null;
  
            string StrSQL = null;

            SeriesParmValue.IsNullToZero();

            Paras = new TSDbParameterCollection();
            // Only the insert branch assigns this parameter, from scope_identity(). After an
            // update, the ref argument receives whatever the parameter holds, not the existing
            // row's ID.
            Paras.Add(new TSDbParameter("FactoryMaterialParmValueID", FactoryMaterialParmValueID, true));
            Paras.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            Paras.Add(new TSDbParameter("MaterialParmID", MaterialParmID));
            Paras.Add(new TSDbParameter("SeriesParmValue", SeriesParmValue));


            #region create sql

            StrSQL = @"
if exists(select 1 from dbo.WPFactoryMaterialParmValue 
    where FactorySeriesMaterialID = @FactorySeriesMaterialID and MaterialParmID = @MaterialParmID)
begin
    update dbo.WPFactoryMaterialParmValue
        set SeriesParmValue = @SeriesParmValue
    where FactorySeriesMaterialID = @FactorySeriesMaterialID and MaterialParmID = @MaterialParmID
end
else
begin
    insert dbo.WPFactoryMaterialParmValue(FactorySeriesMaterialID, MaterialParmID, SeriesParmValue)
    values(@FactorySeriesMaterialID, @MaterialParmID, @SeriesParmValue)
    set @FactoryMaterialParmValueID = scope_identity()
end
";

            #endregion

            DBHelper.ExecuteNonQuery(args, CommandType.Text, StrSQL, Paras, true);

            // Copies the parameter's post-execution value into the caller's ref variable. For
            // example, if the insert creates row 57, scope_identity() yields 57 and the caller's
            // variable becomes 57.
            FactoryMaterialParmValueID.SetValueWithObject(Paras["FactoryMaterialParmValueID"].Value);

         }


        /// <summary>
        /// Removes only the row for the given pair. A pair with no row affects zero rows.
        /// </summary>
        public void WPFactoryMaterialParmValue_Delete(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_BigID MaterialParmID)
        {

            TSDbParameterCollection Paras = null;
  
            string StrSQL = null;

            Paras = new TSDbParameterCollection();
            Paras.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            Paras.Add(new TSDbParameter("MaterialParmID", MaterialParmID));

            StrSQL = @"
delete dbo.WPFactoryMaterialParmValue 
where FactorySeriesMaterialID = @FactorySeriesMaterialID and MaterialParmID = @MaterialParmID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, StrSQL, Paras, true);
        }

        /// <summary>
        /// Removes every value row of one series material, whatever its MaterialParmID.
        /// </summary>
        public void WPFactoryMaterialParmValue_DeleteAll(DALExecuteArgs args, t_BigID FactorySeriesMaterialID)
        {
            TSDbParameterCollection Paras = null;

            string StrSQL = null;

            Paras = new TSDbParameterCollection();
            Paras.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));

            StrSQL = @"
delete dbo.WPFactoryMaterialParmValue 
where FactorySeriesMaterialID = @FactorySeriesMaterialID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, StrSQL, Paras, true);
        }

        /// <summary>
        /// Copies all source rows in one insert-select, keeping MaterialParmID and SeriesParmValue.
        /// A source with no rows inserts nothing, and the new rows' identities are not returned.
        /// </summary>
        public void WPFactoryMaterialParmValue_Copy(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_BigID NewFactorySeriesMaterialID)
        {
            TSDbParameterCollection Paras = null;

            Paras = new TSDbParameterCollection();
            Paras.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            Paras.Add(new TSDbParameter("NewFactorySeriesMaterialID", NewFactorySeriesMaterialID));

            string StrSQL = @"
insert  dbo.WPFactoryMaterialParmValue(FactorySeriesMaterialID, MaterialParmID, SeriesParmValue)
select  @NewFactorySeriesMaterialID, MaterialParmID, SeriesParmValue
from    dbo.WPFactoryMaterialParmValue
where   FactorySeriesMaterialID = @FactorySeriesMaterialID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, StrSQL, Paras, true);
        }
    }
}
