/*
 * Writes and removes rows of dbo.MCMobileMsg, the table of outgoing mobile text messages. Insert
 * records the receiver, phone number, text and booked send time. It takes the sender from the
 * caller's login and the submit time from the database clock, then hands back the new row's
 * identity. Delete removes a row by that identity. Both run plain parameterized SQL through
 * DBHelper.ExecuteNonQuery with the caller's args.
 */
using System.Data;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// 手机短信数据访问类
	/// DALSMSMobileMsg
	/// </summary>
	public class DALSMSMobileMsg : ZENROVIO.IDALBD.IDALSMSMobileMsg
	{
		#region 详细增、删函数


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, out CYSAREX.DWPUB.BLL.t_BigID MobileMsgID, CYSAREX.DWPUB.BLL.t_Status MsgReceiverType, CYSAREX.DWPUB.BLL.t_nDesc MsgReceiverName, CYSAREX.DWPUB.BLL.t_nDesc MobilePhoneNo, CYSAREX.DWPUB.BLL.t_nLongDesc MobileMsgContent, CYSAREX.DWPUB.BLL.t_DTSmall MsgBookTime)

		{
			ZENROVIO.DALProfile.TSDbParameterCollection commandParameters = null;
			// An out parameter must be assigned before use, and this default instance is also what
			// the output parameter below is built from.
			MobileMsgID = default(CYSAREX.DWPUB.BLL.t_BigID);


			// The insert and the identity capture run as one batch, so scope_identity() returns
			// the identity created by this insert rather than one produced by a trigger, and the
			// set copies it into the output parameter.
			string strSQL = @"
insert	dbo.MCMobileMsg
(	MsgReceiverType, MsgReceiverName, MobilePhoneNo, MobileMsgContent, 
	MsgSentBy, MsgSubmitTime, MsgBookTime )
values(	@MsgReceiverType, @MsgReceiverName, @MobilePhoneNo, @MobileMsgContent, 
	@LoginName, getdate(), @MsgBookTime )

set	@MobileMsgID = scope_identity()
";
			if (true)
			{
				commandParameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MobileMsgID", MobileMsgID, true));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MsgReceiverType", MsgReceiverType));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MsgReceiverName", MsgReceiverName));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MobilePhoneNo", MobilePhoneNo));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MobileMsgContent", MobileMsgContent));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LoginName", new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName)));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MsgBookTime", MsgBookTime));
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("SessionID", SessionID));

			}

			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, commandParameters, true);
			// This read must come after the execute call, because the parameter holds the new
			// identity only once the batch has run.
			MobileMsgID.SetValueWithObject(commandParameters["MobileMsgID"].Value);
			return;

		}


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID MobileMsgID)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection commandParameters = null;
			// A MobileMsgID that matches no row deletes nothing, and this method does not report
			// it.
			string strSQL = @"

delete	dbo.MCMobileMsg
where	MobileMsgID = @MobileMsgID
";
			if (true)
			{
				commandParameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
				commandParameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MobileMsgID", MobileMsgID));
			}
			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, commandParameters, true);

		}


		#endregion
		
		#region 其他函数
		#endregion

	}
}
