/*
 * Writes a factory series' forbidden-mouse-menu links and its per-unit-program constraint ranges
 * to SQL Server tables. Each method puts a fixed T-SQL batch in a string and builds a parameter
 * collection whose names match the batch's placeholders. It then passes both, with the caller's
 * args, to ExecuteNonQuery as a text command. The methods share no fields and need no call order;
 * the existence checks inside each batch decide between insert, update, delete or doing nothing.
 */
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    public partial class DALWPFactorySeries : IDALWPFactorySeries
    {
        #region 工厂系列禁止右键菜单
        /// <summary>
        /// NoInlining makes the JIT keep this method as its own frame rather than folding it into
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesMouseRightForbid_Save(ZENROVIO.DALProfile.DALExecuteArgs args,
                t_BigID FactorySeriesID, t_BigID MouseMenuID
                
                )
        {
                // The insert runs only when no row already pairs this series with this menu, so
                // saving the same pair twice leaves a single row and raises no duplicate error.
                string sqlCommand = @"
if not exists  
(select 1 from dbo.WPFactorySeriesMouseMenuForbid where FactorySeriesID = @FactorySeriesID and MouseMenuID = @MouseMenuID)
begin
    insert dbo.WPFactorySeriesMouseMenuForbid(
        FactorySeriesID,MouseMenuID)
    values(
        @FactorySeriesID,@MouseMenuID)  
end
";
                // Parameter names carry no @ prefix here but must correspond to the
                // @FactorySeriesID and @MouseMenuID placeholders, so renaming either side alone
                // breaks binding.
                TSDbParameterCollection __sqlParamsByArgs = new TSDbParameterCollection();
                __sqlParamsByArgs.Add(new TSDbParameter(@"FactorySeriesID", FactorySeriesID));

                __sqlParamsByArgs.Add(new TSDbParameter(@"MouseMenuID", MouseMenuID));

                 
                // The batch returns no rows; whether a row was inserted or already present is not
                // reported back to the caller.
                ExecuteNonQuery(args, CommandType.Text, sqlCommand, __sqlParamsByArgs);
            }
        #endregion
        #region 工厂系列禁止右键菜单
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesMouseRightForbid_Delete(ZENROVIO.DALProfile.DALExecuteArgs args,
                t_BigID FactorySeriesID, t_BigID MouseMenuID
                )
        {
                // The delete matches on both keys, so only the one series and menu pair is
                // removed. If no row matches, nothing changes and no error is raised.
                string sqlCommand = @"
if exists  
(select 1 from dbo.WPFactorySeriesMouseMenuForbid where FactorySeriesID = @FactorySeriesID and MouseMenuID = @MouseMenuID)
begin
delete from WPFactorySeriesMouseMenuForbid where FactorySeriesID = @FactorySeriesID and MouseMenuID = @MouseMenuID
end
";
                // Both key values are bound for the batch, whose exists check and delete each
                // filter on the same pair.
                TSDbParameterCollection __sqlParamsByArgs = new TSDbParameterCollection();
                __sqlParamsByArgs.Add(new TSDbParameter(@"FactorySeriesID", FactorySeriesID));

                __sqlParamsByArgs.Add(new TSDbParameter(@"MouseMenuID", MouseMenuID));

                 
                ExecuteNonQuery(args, CommandType.Text, sqlCommand, __sqlParamsByArgs);
            }
    #endregion
    #region WPFactorySeriesConstraintUnit
    /// <summary>
    /// Keyed on the pair (FactorySeriesID, UnitProgramID); each flag is passed alongside its min
    /// and max range values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesConstraintUnit_Save(ZENROVIO.DALProfile.DALExecuteArgs args,
                t_BigID FactorySeriesID, t_BigID UnitProgramID, t_Bool CheckedOneFan, t_Bool CheckedOneFanArea, t_Float OneFanAreaMin, t_Float OneFanAreaMax, t_Bool CheckedOneFanHeight,
                t_Float OneFanHeightMin, t_Float OneFanHeightMax, t_Bool CheckedOneFanWidth, t_Float OneFanWidthMin, t_Float OneFanWidthMax

                )
        {
                // An update when the key pair exists, otherwise an insert. The update overwrites
                // all ten non-key columns, so a caller must send current values even for fields it
                // does not mean to change.
                string sqlCommand = @"
if  exists  
(select 1 from dbo.WPFactorySeriesConstraintUnit where FactorySeriesID = @FactorySeriesID and UnitProgramID = @UnitProgramID)
begin
    update dbo.WPFactorySeriesConstraintUnit
    set 
        CheckedOneFan = @CheckedOneFan,
        CheckedOneFanArea = @CheckedOneFanArea,
        OneFanAreaMin = @OneFanAreaMin,
        OneFanAreaMax = @OneFanAreaMax,
        CheckedOneFanHeight = @CheckedOneFanHeight,
        OneFanHeightMin = @OneFanHeightMin,
        OneFanHeightMax = @OneFanHeightMax,
        CheckedOneFanWidth = @CheckedOneFanWidth,
        OneFanWidthMin = @OneFanWidthMin,
        OneFanWidthMax = @OneFanWidthMax
    where FactorySeriesID = @FactorySeriesID and UnitProgramID = @UnitProgramID
end
else
begin
    insert dbo.WPFactorySeriesConstraintUnit(
        FactorySeriesID,UnitProgramID,
        CheckedOneFan,
        CheckedOneFanArea,OneFanAreaMin, OneFanAreaMax, 
        CheckedOneFanHeight,OneFanHeightMin, OneFanHeightMax, 
        CheckedOneFanWidth, OneFanWidthMin,OneFanWidthMax)
    values(
        @FactorySeriesID,@UnitProgramID,
        @CheckedOneFan,
        @CheckedOneFanArea,@OneFanAreaMin, @OneFanAreaMax, 
        @CheckedOneFanHeight,@OneFanHeightMin, @OneFanHeightMax, 
        @CheckedOneFanWidth, @OneFanWidthMin,@OneFanWidthMax)  
end
";
                // Twelve parameters, one for each @ placeholder in the batch; each name must match
                // its placeholder for the value to bind.
                TSDbParameterCollection __sqlParamsByArgs = new TSDbParameterCollection();
                __sqlParamsByArgs.Add(new TSDbParameter(@"FactorySeriesID", FactorySeriesID));

                __sqlParamsByArgs.Add(new TSDbParameter(@"UnitProgramID", UnitProgramID));

                __sqlParamsByArgs.Add(new TSDbParameter(@"CheckedOneFan", CheckedOneFan));

                __sqlParamsByArgs.Add(new TSDbParameter(@"CheckedOneFanArea", CheckedOneFanArea));

                __sqlParamsByArgs.Add(new TSDbParameter(@"OneFanAreaMin", OneFanAreaMin));

                __sqlParamsByArgs.Add(new TSDbParameter(@"OneFanAreaMax", OneFanAreaMax));

                __sqlParamsByArgs.Add(new TSDbParameter(@"CheckedOneFanHeight", CheckedOneFanHeight));

                __sqlParamsByArgs.Add(new TSDbParameter(@"OneFanHeightMin", OneFanHeightMin));

                __sqlParamsByArgs.Add(new TSDbParameter(@"OneFanHeightMax", OneFanHeightMax));

                __sqlParamsByArgs.Add(new TSDbParameter(@"CheckedOneFanWidth", CheckedOneFanWidth));

                __sqlParamsByArgs.Add(new TSDbParameter(@"OneFanWidthMin", OneFanWidthMin));

                __sqlParamsByArgs.Add(new TSDbParameter(@"OneFanWidthMax", OneFanWidthMax));

                 
                // Runs as plain text through the same ExecuteNonQuery path as the two methods
                // above.
                ExecuteNonQuery(args, CommandType.Text, sqlCommand, __sqlParamsByArgs);
            }
    #endregion
    }
}
