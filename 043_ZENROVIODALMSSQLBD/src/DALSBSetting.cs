/*
 * Changes the stored value of a named business setting in dbo.SBSetting by sending a parameterized
 * UPDATE through DBHelper.ExecuteNonQuery, keyed on SettingFieldName rather than on a numeric id.
 */
using System.Data;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// 商务设置数据访问类
	/// DALSBSetting
	/// </summary>
	public class DALSBSetting : ZENROVIO.IDALBD.IDALSBSetting
	{
		#region 详细增、删、改函数


		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Status SettingFieldValue, CYSAREX.DWPUB.BLL.t_nText SettingFieldName)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection commandParameters = null;
			// Matches on the name only, so every row sharing that name gets the new value, and an
			// unknown name changes nothing without this method reporting it.
			string strSQL = @"
Update	dbo.SBSetting
set	SettingFieldValue = @SettingFieldValue
where	SettingFieldName = @SettingFieldName
";
			if (true)
			{
				commandParameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SettingFieldValue", SettingFieldValue));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SettingFieldName", SettingFieldName));
			}
			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, commandParameters, false);
		}

		#endregion
		
		#region 其他函数
		
		#endregion
	}
}
