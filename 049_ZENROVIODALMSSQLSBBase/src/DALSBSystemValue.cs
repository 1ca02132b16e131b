/*
 * Reads and writes values in dbo.SBSystemValue, keyed by SBSystemKey, by running parameterised SQL
 * through DBHelper.ExecuteNonQuery. Get selects the stored value into a bound parameter and copies
 * what comes back into its out argument. Save inserts the key when no row has it and otherwise
 * overwrites the stored value. Together the two methods act as a keyed settings store.
 */
using System;
using System.Data;
using ZENROVIO.IDALSBBase;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLSBBase
{
    public class DALSBSystemValue : IDALSBSystemValue
    {
        #region 获取系统参数
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Get( DALExecuteArgs args, t_Desc SBSystemKey, out t_nDesc SBSystemValue )
        {
            if ( true )
            {
                TSDbParameterCollection _DbParameters;
                String _SQLText;
                #region "Text" 文本命令
                // The out value is reset before it is bound, and the bound parameter is read back
                // after execution. A T-SQL select that matches no row leaves the variable
                // unassigned, so a missing key returns this reset value rather than an error.
                SBSystemValue = default( t_nDesc );
                _SQLText = @"
select	@SBSystemValue = SBSystemValue
from	dbo.SBSystemValue
where	SBSystemKey = @SBSystemKey

";
                _DbParameters = new TSDbParameterCollection();
                _DbParameters.Add( new TSDbParameter( "LoginName", new t_nUser( args.LoginName ) ) );
                _DbParameters.Add( new TSDbParameter( "SBSystemKey", SBSystemKey ) );
                _DbParameters.Add( new TSDbParameter( "SBSystemValue", SBSystemValue, true ) );
                DBHelper.ExecuteNonQuery( args, CommandType.Text, _SQLText, _DbParameters, true );
                SBSystemValue.SetValueWithObject( _DbParameters[ "SBSystemValue" ].Value );
                return;
                #endregion
            }
        }
        #endregion

        #region 保存系统参数
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Save( DALExecuteArgs args, t_Desc SBSystemKey, t_nDesc SBSystemValue )
        {
            if ( true )
            {
                TSDbParameterCollection _DbParameters;
                String _SQLText;
                #region "Text" 文本命令
                // This is an upsert in one batch. The first save of a key inserts its row, and
                // later saves of the same key overwrite the value in the existing row instead of
                // adding another one.
                _SQLText = @"
if not exists(
    select 1
    from dbo.SBSystemValue
    where	SBSystemKey = @SBSystemKey
)
begin
    insert dbo.SBSystemValue(SBSystemKey,SBSystemValue)
    values(@SBSystemKey,@SBSystemValue)
end
else
begin
    update	dbo.SBSystemValue
    set	SBSystemValue = @SBSystemValue
    where	SBSystemKey = @SBSystemKey
end

";
                _DbParameters = new TSDbParameterCollection();
                _DbParameters.Add( new TSDbParameter( "SBSystemKey", SBSystemKey ) );
                _DbParameters.Add( new TSDbParameter( "SBSystemValue", SBSystemValue ) );

                DBHelper.ExecuteNonQuery( args, CommandType.Text, _SQLText, _DbParameters, true );
                return;
                #endregion
            }
        }
        #endregion
    }
}
