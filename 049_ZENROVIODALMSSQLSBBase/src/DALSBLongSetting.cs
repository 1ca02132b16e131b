/*
 * Writes a long text value into the existing dbo.SBLongSetting row whose name matches.
 */
using System;
using System.Data;
using ZENROVIO.IDALSBBase;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSBBase
{
	/// <summary>
	/// Object:	dbo.SBLongSetting
	/// </summary>
	public class DALSBLongSetting : IDALSBLongSetting
	{
		/// <summary>
		/// 更新长参数
		/// </summary>
		public void Update( DALExecuteArgs args, t_nDesc LongSettingFieldName, t_nText LongSettingFieldValue )
		{
			TSDbParameterCollection parameters=new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("LongSettingFieldName",LongSettingFieldName));
			parameters.Add(new TSDbParameter("LongSettingFieldValue",LongSettingFieldValue));

			// Only an existing row is changed. When no row has the given name, nothing is inserted
			// and the statement affects no rows.
			string strSQL=@"
update dbo.SBLongSetting
    set LongSettingFieldValue=@LongSettingFieldValue
    where LongSettingFieldName=@LongSettingFieldName
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSQL,parameters,true);
		}
	}
}
