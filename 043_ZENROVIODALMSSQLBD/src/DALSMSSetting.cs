/*
 * Stores SMS template settings in dbo.SMSSetting. Insert creates a row and returns its identity,
 * Update rewrites every column of one row by id, and Delete removes it. Insert and Update both
 * stamp ChangedBy from the caller's login in args and ChangeTime from the database clock, so the
 * audit columns are never taken from the field values passed in. Each method builds a parameter
 * collection and runs one text command through DBHelper.ExecuteNonQuery.
 */
using System.Data;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// 短信设置数据访问类
	/// DALSMSSetting
	/// </summary>
	public class DALSMSSetting : ZENROVIO.IDALBD.IDALSMSSetting
	{
		#region 详细增、删、改函数


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID SMSSettingID, CYSAREX.DWPUB.BLL.t_Status OrderType, CYSAREX.DWPUB.BLL.t_nDesc SMSTempletName, CYSAREX.DWPUB.BLL.t_nDesc SMSStart, CYSAREX.DWPUB.BLL.t_nDesc SMSEnd, CYSAREX.DWPUB.BLL.t_Bool SMSAuto, CYSAREX.DWPUB.BLL.t_nText SMSFormulaText, CYSAREX.DWPUB.BLL.t_nText SMSFormulaField)

		{
			ZENROVIO.DALProfile.TSDbParameterCollection commandParameters = null;
			// This must be assigned first because it is an out parameter, and this instance is
			// what the output parameter below is built from.
			SMSSettingID = default(CYSAREX.DWPUB.BLL.t_BigID);


			// The insert and the identity capture share one batch, so scope_identity() sees this
			// insert's identity and not one produced by a trigger.
			string strSQL = @"
insert	dbo.SMSSetting
(	OrderType, SMSTempletName, SMSStart, SMSEnd, SMSAuto, 
	SMSFormulaText, SMSFormulaField, ChangedBy, ChangeTime	)
values
(	@OrderType, @SMSTempletName, @SMSStart, @SMSEnd, @SMSAuto, 
	@SMSFormulaText, @SMSFormulaField, @LoginName, getdate()	)

set	@SMSSettingID = scope_identity()
";
			if (true)
			{
				commandParameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
				// The extra true argument marks the only parameter in this collection that is read
				// back after execution.
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSSettingID", SMSSettingID, true));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("OrderType", OrderType));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSTempletName", SMSTempletName));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSStart", SMSStart));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSEnd", SMSEnd));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSAuto", SMSAuto));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSFormulaText", SMSFormulaText));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSFormulaField", SMSFormulaField));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LoginName", new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName)));
			}

			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, commandParameters, true);
			// This must follow the execute call, since no identity has been written to the
			// parameter before the batch runs.
			SMSSettingID.SetValueWithObject(commandParameters["SMSSettingID"].Value);
			return;

		}


		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SMSSettingID, CYSAREX.DWPUB.BLL.t_Status OrderType, CYSAREX.DWPUB.BLL.t_nDesc SMSTempletName, CYSAREX.DWPUB.BLL.t_nDesc SMSStart, CYSAREX.DWPUB.BLL.t_nDesc SMSEnd, CYSAREX.DWPUB.BLL.t_Bool SMSAuto, CYSAREX.DWPUB.BLL.t_nText SMSFormulaText, CYSAREX.DWPUB.BLL.t_nText SMSFormulaField)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection commandParameters = null;
			// Every column is overwritten, so callers must pass all current values and not just
			// the changed ones. An unmatched SMSSettingID updates no row, and this method reports
			// nothing.
			string strSQL = @"
Update	dbo.SMSSetting
set	OrderType = @OrderType, 
	SMSTempletName = @SMSTempletName, 
	SMSStart = @SMSStart, 
	SMSEnd = @SMSEnd, 
	SMSAuto = @SMSAuto, 
	SMSFormulaText = @SMSFormulaText, 
	SMSFormulaField = @SMSFormulaField, 
	ChangedBy = @LoginName, 
	ChangeTime = getdate()
where	SMSSettingID = @SMSSettingID
";
			if (true)
			{
				commandParameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSSettingID", SMSSettingID));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("OrderType", OrderType));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSTempletName", SMSTempletName));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSStart", SMSStart));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSEnd", SMSEnd));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSAuto", SMSAuto));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSFormulaText", SMSFormulaText));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSFormulaField", SMSFormulaField));
				// The editor's name comes from args and not from the field values, so ChangedBy
				// always reflects the user carrying out this call.
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LoginName", new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName)));
			}
			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, commandParameters, true);
		}


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SMSSettingID)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection commandParameters = null;
			// A missing SMSSettingID deletes nothing, and this method does not report it.
			string strSQL = @"
Delete	dbo.SMSSetting
where	SMSSettingID = @SMSSettingID
";
			if (true)
			{
				commandParameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SMSSettingID", SMSSettingID));
			}
			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, commandParameters, true);
		}


		#endregion
		
		#region 其他函数
		#endregion

	}
}
