/*
 * Stores and maintains hinge-fitting rows of dbo.WPFactorySeriesHingeFitting by running inline
 * T-SQL through DBHelper.ExecuteNonQuery. Each call builds a fresh TSDbParameterCollection whose
 * names match the @ placeholders in its statement. Insert, update and delete each act on one row
 * keyed by FactorySeriesHingeFittingID, and insert returns the new key through the ID object it
 * was given. Copy works per factory series and fan type: it carries the fitting settings from one
 * WPFactorySeries row to another, then replaces the target's rows for that fan type with copies of
 * the source's.
 */
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLWP
{   
    /// <summary>
    /// Holds no fields, so the methods share no state and can be called in any order; each relies
    /// only on the args and values passed in.
    /// </summary>
    public class DALWPFactorySeriesHingeFitting: ZENROVIO.IDALWP.IDALWPFactorySeriesHingeFitting
    {
        #region WPFactorySeriesHingeFitting

        /// <summary>
        /// Adds one row and reports its new key, so the incoming value of
        /// FactorySeriesHingeFittingID is never read by the SQL, only assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

       public void WPFactorySeriesHingeFitting_Insert(ZENROVIO.DALProfile.DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID FactorySeriesHingeFittingID
            , CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID
            , CYSAREX.DWPUB.BLL.t_Formula EffectFormula
            , CYSAREX.DWPUB.BLL.t_BigID HingeItemNCodeID
            , CYSAREX.DWPUB.BLL.t_Formula HingeItemQtyFormula
            , CYSAREX.DWPUB.BLL.t_BigID SlipItemNCodeID
            , CYSAREX.DWPUB.BLL.t_Formula SlipItemQtyFormula
            , CYSAREX.DWPUB.BLL.t_Status FanType)
        {
            #region
            DALProfile.TSDbParameterCollection param = default(DALProfile.TSDbParameterCollection);
	        // scope_identity() runs in the same batch as the insert, so it returns the key of this
	        // insert rather than one created by a trigger on the table.
	        string sql = 		
"\r\n" +
"insert	dbo.WPFactorySeriesHingeFitting\r\n" +
"(	FactorySeriesID, EffectFormula, HingeItemNCodeID, HingeItemQtyFormula, SlipItemNCodeID, SlipItemQtyFormula, FanType )\r\n" +
"values(	@FactorySeriesID, @EffectFormula, @HingeItemNCodeID, @HingeItemQtyFormula, @SlipItemNCodeID, @SlipItemQtyFormula, @FanType )\r\n" +
"set	@FactorySeriesHingeFittingID = scope_identity()\r\n";
	
	        param = new DALProfile.TSDbParameterCollection();		
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"FactorySeriesID", FactorySeriesID));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"EffectFormula", EffectFormula));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"HingeItemNCodeID", HingeItemNCodeID));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"HingeItemQtyFormula", HingeItemQtyFormula));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"SlipItemNCodeID", SlipItemNCodeID));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"SlipItemQtyFormula", SlipItemQtyFormula));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"FanType", FanType));
         
	            // The SQL assigns this parameter instead of inserting it, and its value is read
	            // back after execution.
	            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"FactorySeriesHingeFittingID", FactorySeriesHingeFittingID ,true));
	
	        ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, param, false);
	        
	            // Writes the identity into the existing t_BigID rather than replacing the
	            // reference, so the caller's object holds the new key; if the insert produces
	            // identity 42, FactorySeriesHingeFittingID holds 42 afterwards.
	            FactorySeriesHingeFittingID.SetValueWithObject(((ZENROVIO.DALProfile.TSDbParameter)param[@"FactorySeriesHingeFittingID"]).Value);

#endregion
        }

        /// <summary>
        /// Overwrites every data column of the matching row, FactorySeriesID included, so callers
        /// must pass all current values, not just the ones that changed. No row count is checked,
        /// so an unknown key changes nothing and this method reports nothing for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

       public void WPFactorySeriesHingeFitting_Update(ZENROVIO.DALProfile.DALExecuteArgs args, 
            CYSAREX.DWPUB.BLL.t_BigID FactorySeriesHingeFittingID
            , CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID
            , CYSAREX.DWPUB.BLL.t_Formula EffectFormula
            , CYSAREX.DWPUB.BLL.t_BigID HingeItemNCodeID
            , CYSAREX.DWPUB.BLL.t_Formula HingeItemQtyFormula
            , CYSAREX.DWPUB.BLL.t_BigID SlipItemNCodeID
            , CYSAREX.DWPUB.BLL.t_Formula SlipItemQtyFormula
            , CYSAREX.DWPUB.BLL.t_Status FanType)
        {
            #region
            DALProfile.TSDbParameterCollection param = default(DALProfile.TSDbParameterCollection);
	        string sql = 		
"\r\n" +
"update	dbo.WPFactorySeriesHingeFitting\r\n" +
"set	FactorySeriesID = @FactorySeriesID,\r\n" +
"	EffectFormula = @EffectFormula,\r\n" +
"	HingeItemNCodeID = @HingeItemNCodeID,\r\n" +
"	HingeItemQtyFormula = @HingeItemQtyFormula,\r\n" +
"	SlipItemNCodeID = @SlipItemNCodeID,\r\n" +
"	SlipItemQtyFormula = @SlipItemQtyFormula,\r\n" +
"	FanType = @FanType\r\n" +
"where	FactorySeriesHingeFittingID = @FactorySeriesHingeFittingID\r\n";
	
	        param = new DALProfile.TSDbParameterCollection();
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"FactorySeriesHingeFittingID", FactorySeriesHingeFittingID));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"FactorySeriesID", FactorySeriesID));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"EffectFormula", EffectFormula));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"HingeItemNCodeID", HingeItemNCodeID));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"HingeItemQtyFormula", HingeItemQtyFormula));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"SlipItemNCodeID", SlipItemNCodeID));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"SlipItemQtyFormula", SlipItemQtyFormula));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"FanType", FanType));
         
	
	        ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, param, false);
#endregion
        }

        /// <summary>
        /// Removes the row keyed by FactorySeriesHingeFittingID; a key that matches no row deletes
        /// nothing, and no row count is checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

       public void WPFactorySeriesHingeFitting_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesHingeFittingID)
        {
            #region
            DALProfile.TSDbParameterCollection param = default(DALProfile.TSDbParameterCollection);
	        string sql = 		
"\r\n" +
"delete	dbo.WPFactorySeriesHingeFitting\r\n" +
"where	FactorySeriesHingeFittingID = @FactorySeriesHingeFittingID\r\n";
	
	        param = new DALProfile.TSDbParameterCollection();
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"FactorySeriesHingeFittingID", FactorySeriesHingeFittingID));
         
	
	        ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, param, false);
#endregion
        }
        
        /// <summary>
        /// Copies one fan type's fitting setup from series FactorySeriesID to FactorySeriesIDNew in
        /// a single batch. It passes true as the last ExecuteNonQuery argument, where the other
        /// methods pass false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

       public void WPFactorySeriesHingeFitting_Copy(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesIDNew, CYSAREX.DWPUB.BLL.t_ID FanType)
        {
            #region 
            DALProfile.TSDbParameterCollection param = default(DALProfile.TSDbParameterCollection);
	        // If the source series is missing, the batch returns before any update, delete or
	        // insert, so the target is left unchanged. FanType 0 copies the glass columns and
	        // FanType 1 copies the screen columns; any other value skips both settings updates but
	        // still runs the delete and the insert. The target's rows are deleted before the
	        // insert, so the copy replaces them rather than merging. When both IDs are equal, the
	        // delete empties the rows the insert would select, so nothing is reinserted.
	        string sql = 
"\r\n" +
"declare @UseGlassFittingSetting t_Bool,\r\n" +
"        @UseScreenFittingSetting    t_Bool,\r\n" +
"        @DetaultUseGlassFittingSetting  t_ID,\r\n" +
"        @DetaultUseScreenFittingSetting t_ID\r\n" +
"\r\n" +
"select  @UseGlassFittingSetting = UseGlassFittingSetting,\r\n" +
"        @UseScreenFittingSetting = UseScreenFittingSetting,\r\n" +
"        @DetaultUseGlassFittingSetting = DetaultUseGlassFittingSetting,\r\n" +
"        @DetaultUseScreenFittingSetting = DetaultUseScreenFittingSetting\r\n" +
"from    dbo.WPFactorySeries\r\n" +
"where   FactorySeriesID = @FactorySeriesID\r\n" +
"\r\n" +
"if  @@rowcount = 0\r\n" +
"    return\r\n" +
"\r\n" +
"if  @FanType = 0 -- 玻璃扇\r\n" +
"begin\r\n" +
"    update  dbo.WPFactorySeries\r\n" +
"    set UseGlassFittingSetting = @UseGlassFittingSetting,\r\n" +
"        DetaultUseGlassFittingSetting = @DetaultUseGlassFittingSetting\r\n" +
"    where   FactorySeriesID = @FactorySeriesIDNew\r\n" +
"end\r\n" +
"\r\n" +
"else if @FanType = 1 -- 纱扇\r\n" +
"begin\r\n" +
"    update  dbo.WPFactorySeries\r\n" +
"    set UseScreenFittingSetting = @UseScreenFittingSetting,\r\n" +
"        DetaultUseScreenFittingSetting = @DetaultUseScreenFittingSetting\r\n" +
"    where   FactorySeriesID = @FactorySeriesIDNew\r\n" +
"end\r\n" +
"    \r\n" +
"delete  dbo.WPFactorySeriesHingeFitting\r\n" +
"where   FactorySeriesID = @FactorySeriesIDNew and FanType = @FanType\r\n" +
"\r\n" +
"insert	dbo.WPFactorySeriesHingeFitting\r\n" +
"(	FactorySeriesID, EffectFormula, HingeItemNCodeID, HingeItemQtyFormula, SlipItemNCodeID, SlipItemQtyFormula, FanType )\r\n" +
"select  @FactorySeriesIDNew,  EffectFormula, HingeItemNCodeID, HingeItemQtyFormula, \r\n" +
"        SlipItemNCodeID, SlipItemQtyFormula, FanType\r\n" +
"from    dbo.WPFactorySeriesHingeFitting\r\n" +
"where   FactorySeriesID = @FactorySeriesID and FanType = @FanType\r\n";
	
	        // Only these three placeholders come from outside the batch; the @Use... and
	        // @Detault... variables are declared inside the SQL and need no parameters.
	        param = new DALProfile.TSDbParameterCollection();
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"FactorySeriesID", FactorySeriesID));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"FactorySeriesIDNew", FactorySeriesIDNew));
            param.Add(new ZENROVIO.DALProfile.TSDbParameter(@"FanType", FanType));
         
	
	        ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, param, true);
#endregion

        }
         
        #endregion

    }
}
