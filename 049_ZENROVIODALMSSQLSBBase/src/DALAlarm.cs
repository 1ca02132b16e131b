/*
 * Reads and writes alarm definitions and per-user alarm rows in SQL Server tables through
 * DBHelper, each call receiving a DALExecuteArgs that carries the connection context and login
 * name. Read methods bind their values as parameters, run a select through ExecuteQueryUnCommitted
 * and return a DataTable; GetAlarmResult instead hands its criteria to GetPage.Work with paging
 * on. Write methods build one T-SQL batch, adding one statement per input row with its own
 * numbered parameter, and send the whole batch in a single ExecuteNonQuery call. Inside each
 * batch, deletes come before inserts, so the new rows replace the old set rather than adding to
 * it.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.Data.Contants;
using ZENROVIO.DBWork;

namespace ZENROVIO.DALMSSQLSBBase
{
	/// <summary>
	/// Implements the IDALAlarm contract for SQL Server and keeps no fields, so every call builds
	/// its own parameters and SQL.
	/// </summary>
	public class DALAlarm:ZENROVIO.IDALSBBase.IDALAlarm
	{
		/// <summary>
		/// Returns every row and column of ACAlarm with no filter.
		/// </summary>
		public System.Data.DataTable GetAllAlarm(ZENROVIO.DALProfile.DALExecuteArgs args)
		{
			string sql = @"
				select *
				from dbo.ACAlarm
";

			// The helper's result is cast to DataTable, so any other return type would throw
			// InvalidCastException here.
			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql);
		}

  /// <summary>
  /// Matches AlermConfigName exactly through a bound parameter, so the name text is never spliced
  /// into the SQL.
  /// </summary>
  public System.Data.DataTable GetAlarmByName(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Desc AlermConfigName,CYSAREX.DWPUB.BLL.t_ID UserID)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection parameters;

			parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlermConfigName",AlermConfigName));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("UserID",UserID));

			string sql = @"
				select *
				from dbo.ACAlarm
				where AlermConfigName = @AlermConfigName
";

			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql,parameters);
		}

		/// <summary>
		/// An AlarmID with no matching row yields an empty table rather than null.
		/// </summary>
		public System.Data.DataTable GetAlarmByID(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID AlarmID)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmID",AlarmID));

			string sql = @"
				select *
				from dbo.ACAlarm
				where AlarmID = @AlarmID
";

			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql,parameters);
		}

		/// <summary>
		/// Delegates to GetPage.Work with pagination on and tooltips off, passing strAlarmCriteria
		/// through as the criteria text. Its out values (total count, sort name, error code, record
		/// count, tooltip) land in locals that are then dropped, so callers see only the returned
		/// table.
		/// </summary>
		public System.Data.DataTable GetAlarmResult(ZENROVIO.DALProfile.DALExecuteArgs args,string strAlarmCriteria)
		{
			int TotalCount = 0;			
			string sortname = null;
			string strTooltip = "";
			int lgRecordCount=0;
			bool bolPagination= true;
			bool bolTooltip=false;
			CYSAREX.Data.Contants.enDataProxyError enError=CYSAREX.Data.Contants.enDataProxyError.None;
			return ZENROVIO.DBWork.GetPage.Work(0,0,true,args.DBName,0,args.LoginName,80301,"",null,strAlarmCriteria,0,null,0,0,bolPagination
				,bolTooltip,out TotalCount,out sortname,out enError,out lgRecordCount,out strTooltip);

		}

    #region UserAlarm

        /// <summary>
        /// All three values must match, so this returns the user's stored rows for one alarm at one
        /// exact AlarmTime.
        /// </summary>
        public System.Data.DataTable GetUserAlarmResult(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID AlarmID,CYSAREX.DWPUB.BLL.t_DTSmall AlarmTime,CYSAREX.DWPUB.BLL.t_ID UserID)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection parameters;

			parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmID",AlarmID));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("UserID",UserID));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmTime",AlarmTime));


			string sql =@"
			select * 
			from dbo.ACAlermUserConfig where UserID = @UserID and AlarmTime = @AlarmTime and AlermID = @AlarmID

";

			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql,parameters);
		}

		/// <summary>
		/// The inner join pairs each of the user's rows with its ACAlarm definition and drops rows
		/// whose AlarmID has no alarm.
		/// </summary>
		public System.Data.DataTable GetUserAlarmResultUnRead(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_ID UserID)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection parameters;

			parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("UserID",UserID));


			string sql =@"
			select *
			from dbo.ACAlermUserConfig au
				inner join dbo.ACAlarm am on
					am.AlarmID = au.AlarmID
			where  au.UserID = @UserID
			order by am.AlarmID asc

";

			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql,parameters);
		}

		/// <summary>
		/// Replaces the user's stored key values for one alarm and AlarmTime with the keys found in
		/// dtAlarmResult, each inserted with AlarmIsRead 0.
		/// </summary>
		public void SetUserAlarm(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID AlarmID,
			CYSAREX.DWPUB.BLL.t_Desc AlarmPKeyName,
			CYSAREX.DWPUB.BLL.t_DTSmall AlarmTime,CYSAREX.DWPUB.BLL.t_ID UserID,DataTable dtAlarmResult)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection parameters;
			// Names the dtAlarmResult column that holds each row's key; a name that is not a
			// column makes dr[pkType] throw.
			string pkType = AlarmPKeyName.Value.ToString();
			string strsql = "";

			parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmID",AlarmID));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("UserID",UserID));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmTime",AlarmTime));

			// The delete leads the batch, so calling again with the same alarm, user and time
			// replaces the earlier rows instead of duplicating them.
			strsql = @"
				if exists(select 1 from dbo.ACAlermUserConfig where UserID = @UserID and AlarmTime = @AlarmTime and AlermID = @AlarmID)
				begin
					delete dbo.ACAlermUserConfig where UserID = @UserID and AlarmTime = @AlarmTime and AlermID = @AlarmID
				end			
";

			// Each row gets its own parameter: three rows add @AlarmPKeyValue0 to @AlarmPKeyValue2
			// and three inserts after the delete. An empty table leaves only the delete.
			int iKeyIndex = 0;
			foreach(System.Data.DataRow dr in dtAlarmResult.Rows)
			{
				parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmPKeyValue" + iKeyIndex,new CYSAREX.DWPUB.BLL.t_nDesc(dr[pkType].ToString())));
				strsql = strsql +"insert into dbo.ACAlermUserConfig (AlermID,UserID,AlarmPKeyValue,AlarmIsRead,AlarmTime)\r\n" +
					"\t\t\t\t\t\t\tvalues(@AlarmID,@UserID,@AlarmPKeyValue" + iKeyIndex + ",0,@AlarmTime)";
				iKeyIndex++;
			}

			DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text,strsql,parameters,true);
		}

		/// <summary>
		/// Returns the distinct values of the key column strPKeyName in table strDBTable that
		/// appear in strKeyFilter, optionally narrowed by a status condition chosen by AlarmID.
		/// </summary>
		public System.Data.DataTable GetFilterResult(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID AlarmID,string strKeyFilter,
			string strPKeyName,string strDBTable,int iSMInvoiceDetailCompleteReceive)
		{     
			string strsql,strFilter = "";
			// strKeyFilter is placed as-is inside in(...), so it must already be a list SQL
			// accepts there, e.g. "1,2,3".
			strsql =@"
select distinct " + strPKeyName + @"
from " + strDBTable + @"
where " + strPKeyName + " in (" + strKeyFilter + ") " + @"
";
			// AlarmIDs 8 and 10 add the same condition; any ID not listed adds none.
			switch(AlarmID.Value.ToString())
			{
				case "1":
					strFilter = "\r\nBillVersionDone=0\r\n";
					break;
				case "8":
					strFilter = "\r\nBillVersionDone=1 and ApproveStatus = 0\r\n";
					break;
				case "10":
					strFilter = "\r\nBillVersionDone=1 and ApproveStatus = 0\r\n";
					break;
				case "13":
					strFilter = "\r\nIsAllowProduce=0 and ApproveStatus = 2\r\n";
					break;
				case "15":
					strFilter = "\r\nIsAllowProduce=1 and IsPlanned = 0\r\n";                    
					break;
				case "19":
					strFilter = "\r\nIsPlanned=1 and InStockStatus <> 2\r\n";
					break;
				case "22":
					strFilter = "\r\nInvoiceDispatchStatus<>2\r\n";
					break;
				// For alarm 27, iSMInvoiceDetailCompleteReceive values 0, 1 and 2 each select a
				// different status check, and any other value adds no condition.
				case "27":
					if(iSMInvoiceDetailCompleteReceive==0)
					{
						strFilter = "InStockStatus=2 and OutStockStatus<>2";
					}
					else if(iSMInvoiceDetailCompleteReceive==1)
					{
						strFilter = "GatheringStatus = 2 and OutStockStatus<>2";
					}
					else if(iSMInvoiceDetailCompleteReceive==2)
					{
						strFilter = "IsAllowOutStock=1 and OutStockStatus<>2";
					}
					else
					{
						strFilter = "";
					}
					break;
				default:
					strFilter = "";
					break;
			}
			// The condition joins the in(...) clause with " and "; for AlarmID 22 the query ends
			// in "in (...) and InvoiceDispatchStatus<>2".
			if(strFilter !="")
			{
				strsql = strsql + " and " + strFilter;
			}
			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args,strsql);			
		}

		/// <summary>
		/// Saves an alarm's schedule fields, receiver list and config values, then removes user
		/// alarm rows for users who are no longer receivers, all in one batch.
		/// </summary>
		public void UpdateAlarm  (ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID AlarmID,
			CYSAREX.DWPUB.BLL.t_Status AlarmRateByDayType,
			CYSAREX.DWPUB.BLL.t_Desc AlarmDayRate,
			CYSAREX.DWPUB.BLL.t_Desc AlarmTimePeriod,
			CYSAREX.DWPUB.BLL.t_Desc AlarmDayStartTime,
			CYSAREX.DWPUB.BLL.t_Desc AlarmDayEndTime,
			CYSAREX.DWPUB.BLL.t_Table DTReceiverConfig,
			CYSAREX.DWPUB.BLL.t_Table DTAlarmConfig)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection parameters;

			parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();			
			// The caller's login name becomes ChangedBy on every receiver row inserted below.
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LoginName",new CYSAREX.DWPUB.BLL.t_nDesc(args.LoginName)));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmID",AlarmID));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmRateByDayType",AlarmRateByDayType));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmDayRate",AlarmDayRate));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmTimePeriod",AlarmTimePeriod));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmDayStartTime",AlarmDayStartTime));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmDayEndTime",AlarmDayEndTime));

			// All receivers of the alarm are deleted before the inserts, so afterwards the
			// receiver list is exactly the rows of DTReceiverConfig.
			string strsql = @"
				update dbo.ACAlarm
				set AlarmRateByDayType = @AlarmRateByDayType,
					AlarmDayRate = @AlarmDayRate,
					AlarmTimePeriod = @AlarmTimePeriod,
					AlarmDayStartTime = @AlarmDayStartTime,
					AlarmDayEndTime = @AlarmDayEndTime
				where AlarmID = @AlarmID

				delete dbo.ACAlarmReceiveUser where AlarmID = @AlarmID
";

			string strusers = "";
			int iUserIndex = 0;
			// Each receiver adds a numbered parameter, an insert, and an entry in strusers; two
			// rows give "@ReceiveUserID0,@ReceiveUserID1" for the not in clause later.
			foreach(System.Data.DataRow dr in DTReceiverConfig.Value.Rows)
			{       
				parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ReceiveUserID" + iUserIndex,new CYSAREX.DWPUB.BLL.t_nDesc(dr["UserID"].ToString())));
				if(strusers=="")
				{
					strusers = "@ReceiveUserID" + iUserIndex;
				}
				else strusers = strusers + ",@ReceiveUserID" + iUserIndex;

				strsql = strsql + " insert into dbo.ACAlarmReceiveUser(AlarmID,AlarmReceiveUserID,ChangedBy,ChangeTime)\r\n" +
					"\t\t\t\t\t\t\tvalues( @AlarmID,@ReceiveUserID" + iUserIndex + ",@LoginName,getdate())";
				iUserIndex++;
			}

			int iConfigIndex = 0;
			// Each config row updates the ACAlarmObject row with the same AlarmID and
			// AlarmConfigName; a name with no existing row changes nothing, since no insert is
			// issued.
			foreach(System.Data.DataRow dr in DTAlarmConfig.Value.Rows)
			{
				parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmConfigValue" + iConfigIndex,new CYSAREX.DWPUB.BLL.t_nDesc(dr["AlarmConfigValue"].ToString())));
				parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmConfigName" + iConfigIndex,new CYSAREX.DWPUB.BLL.t_nDesc(dr["AlarmConfigName"].ToString())));
				parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmStartUse" + iConfigIndex,new CYSAREX.DWPUB.BLL.t_nDesc(dr["AlarmStartUse"].ToString())));
				strsql = strsql +" update dbo.ACAlarmObject\r\n" +
					"\t\t\t\t\t\t\tset AlarmConfigValue=@AlarmConfigValue" + iConfigIndex + ",\r\n"+ 
					"\t\t\t\t\t\t\t\tAlarmStartUse=@AlarmStartUse" + iConfigIndex +"\r\n"+
					"\t\t\t\t\t\t\twhere\tAlarmID = @AlarmID and \r\n"+
					"\t\t\t\t\t\t\t\t\tAlarmConfigName = @AlarmConfigName" + iConfigIndex;
				iConfigIndex++;
			}

			// With receivers, user rows survive only for those users; with none, every user row of
			// the alarm is deleted, which also avoids an empty not in().
			if(strusers !="")
			{
				strsql = strsql + " delete dbo.ACAlermUserConfig where AlarmID=@AlarmID and UserID not in(" + strusers +")";
			}
			else
			{
				strsql = strsql + " delete dbo.ACAlermUserConfig where AlarmID=@AlarmID";
			}

			DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text,strsql,parameters,true);           
		}

		/// <summary>
		/// Marks all of the user's rows for this alarm as read, across every AlarmTime and key
		/// value.
		/// </summary>
		public void SetUserAlarmIsRead(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_ID UserID,CYSAREX.DWPUB.BLL.t_BigID AlarmID)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection parameters;

			parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("UserID",UserID));
			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("AlarmID",AlarmID));

			string strSql = @"
				update dbo.ACAlermUserConfig
				set AlarmIsRead = 1
				where UserID = @UserID and
						AlarmID = @AlarmID
";
			DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text,strSql,parameters,true);
		}	
	#endregion
	}
}
