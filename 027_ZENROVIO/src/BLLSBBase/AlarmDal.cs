/*
 * Builds T-SQL text for alarm definitions, alarm recipients, per-user alarm records and workshop
 * device and process logging. Each statement runs through one private helper, which hands the text
 * to DBTools.DirectQuery against the database named by the caller's Alarm.DBInfo object. Every
 * public method is static and takes that connection context as an untyped object, so callers must
 * pass that DBInfo type. Numbers are concatenated straight into the SQL; text values go through
 * SqlText, which doubles single quotes. Table-returning methods give back the first result table
 * or null, and write methods discard the proxy's message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DBTools=CYSAREX.Data.Proxy.DBTools;
using CYSAREX.Data.Contants;

namespace ZENROVIO.BLLSBBase
{
    /// <summary>
    /// Holds no fields, so calls share nothing but the database rows they read and write.
    /// </summary>
    internal class AlarmDal
    {
        #region ---报警事件相关
        /// <summary>
        /// 取得可以用的报警类型
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetAlarmTable(object obj)
        {
            System.Data.DataSet ds;
            string rs;
            string Sql = @"
				select *
				from dbo.ACAlarm";
            // The proxy message in rs is ignored, and an empty ACAlarm yields null rather than an
            // empty table, so callers must test for null.
            ExecSql(obj, Sql, out ds, out rs);
            if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
            {
                return null;
            }
            return ds.Tables[0];
        }
        /// <summary>
        /// 取得AlarmId报警类型报警信息
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="AlarmID"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetAlarmTable(object obj, long AlarmID)
        {
            System.Data.DataSet ds;
            // AlarmID is appended as its decimal text, so 17 gives "where AlarmID = 17".
            string Sql = @"
				select *
				from dbo.ACAlarm
				where AlarmID = " + AlarmID;
            string rs;
            ExecSql(obj, Sql, out ds, out rs);
            if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
            {
                return null;
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// 获取超期订单产生的报警  老方法
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetOverStockAlarmForOrder(object obj)
        {
            System.Data.DataSet ds = null;
            string rs;
            // Runs two checks configured in ACAlarmObject and collects invoices that fail them. An
            // empty AlarmConfigValue becomes 0 through nullif and isnull. A row is deleted, and so
            // raises no alarm, when its quantity is 0 or days elapsed divided by quantity is below
            // the threshold. For example, 30 days over quantity 10 gives 3, which a threshold of 2
            // keeps. The first pass leaves AlarmKind null, so the second pass's delete, limited to
            // AlarmKind = 2, never removes first-pass rows. @AlarmStartUse is reset to 0 because a
            // select that matches no row leaves the variable unchanged. The final distinct removes
            // an invoice caught by both checks.
            string sql = @"
declare	@AllInvoiceHeader		table
(
	InvoiceNo				bigint,
	ProduceBeginDate			datetime,
	ProduceEndDate				datetime,
	InvoiceQty				numeric(18,2),
	AlarmKind				int
)
declare @AlarmStartUse		t_Bool
declare @ProduceDays		t_ID

select @AlarmStartUse = AlarmStartUse,
	@ProduceDays = isnull(nullif(AlarmConfigValue,''),0)
from dbo.ACAlarmObject
where AlarmConfigName ='OverFlow_ProduceDate'

if @AlarmStartUse = 1
begin
	insert @AllInvoiceHeader(InvoiceNo,ProduceBeginDate,ProduceEndDate,InvoiceQty)
	select  InvoiceNo,AllowProduceTime,isnull(InvoiceInStockTime,getdate()),
			(select sum(InvoiceQty) from dbo.SMInvoiceDetail where InvoiceNo = h.InvoiceNo)
	from    dbo.SMInvoiceHeader h
	where   IsAllowProduce = 1 and
		AllowProduceTime is not null and
		IsAllowOutStock = 0

	delete @AllInvoiceHeader
	where InvoiceQty = 0 or
		DATEDIFF(day,ProduceBeginDate,ProduceEndDate)/InvoiceQty<@ProduceDays
end

set @AlarmStartUse = 0
select @AlarmStartUse = AlarmStartUse,
	@ProduceDays = isnull(nullif(AlarmConfigValue,''),0)
from dbo.ACAlarmObject
where AlarmConfigName ='OverFlow_RequireDate'

if @AlarmStartUse = 1
begin
	insert @AllInvoiceHeader(InvoiceNo,ProduceBeginDate,ProduceEndDate,InvoiceQty,AlarmKind)
	select  InvoiceNo,VersionDoneTime,isnull(InvoiceOutStockTime,getdate()),
			(select sum(InvoiceQty) from dbo.SMInvoiceDetail where InvoiceNo = h.InvoiceNo),2
	from    dbo.SMInvoiceHeader h
	where   BillVersionDone = 1 and
		VersionDoneTime is not null

	delete @AllInvoiceHeader
	where AlarmKind = 2 and (InvoiceQty = 0 or
		DATEDIFF(day,ProduceBeginDate,ProduceEndDate)/InvoiceQty<@ProduceDays)
end

select distinct InvoiceNo 
from @AllInvoiceHeader  ";
            try
            {
                // The catch only rethrows, so exceptions from ExecSql reach the caller unchanged.
                ExecSql(obj, sql, out ds, out rs);
            }
            catch { throw; }
            if (ds == null)
            {
                return null;
            }
            // A result table is returned even when it has no rows, unlike GetAlarmTable.
            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
                return null;
        }

        /// <summary>
        /// Builds "select &lt;AlarmSQL&gt; from &lt;AlarmTable&gt; where &lt;AlarmId&gt;" from
        /// three caller-supplied fragments, with AlarmId serving as the whole where condition. For
        /// example, "InvoiceNo", "dbo.SMInvoiceHeader" and "IsAllowProduce = 1" give "select
        /// InvoiceNo from dbo.SMInvoiceHeader where IsAllowProduce = 1".
        /// </summary>
        public static System.Data.DataTable GetOverStockAlarmForOrder(object obj, object AlarmId, object AlarmSQL, object AlarmTable)
        {
            System.Data.DataSet ds = null;
            string rs = "";
            string Sql = "\r\n\r\n				select " + AlarmSQL + @"
				from " + AlarmTable + @"
				where " + AlarmId;
            try
            {
                ExecSql(obj, Sql, out ds, out rs);
            }
            catch { }
            if (ds == null)
            {
                return null;
            }
            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
                return null;
        }

        /// <summary>
        /// 取得报警时应该出来报警的人员
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="AlarmId"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetAlarmReceiveUser(object obj, long AlarmId)
        {
            System.Data.DataSet ds;
            string rs;
            // The result may have zero rows; only a missing data set or table gives null.
            string sql = @"
			select * 
			from dbo.ACAlarmReceiveUser where  AlarmID = " + AlarmId + @"
";
            ExecSql(obj, sql, out ds, out rs);
            if (ds == null)
            {
                return null;
            }
            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
                return null;
        }

        /// <summary>
        /// 更新报警用户配置表
        /// </summary>
        /// <param name="o"></param>
        /// <param name="AlarmID"></param>
        /// <param name="AlarmTime"></param>
        /// <param name="ReceiveUsers"></param>
        /// <param name="AlarmPKeyValues"></param>
        public static void UpdateAlermUserConfig(object o, object AlarmID, DateTime AlarmTime, object ReceiveUsers, object AlarmPKeyValues)
        {
            string sql = "";
            // ReceiveUsers must be a DataTable with an AlarmReceiveUserID column convertible to
            // int, or the cast or conversion throws. For each user, the batch first removes that
            // user's existing rows for this alarm and then inserts fresh ones.
            foreach (System.Data.DataRow dr in ((System.Data.DataTable)ReceiveUsers).Rows)
            {
                int userId = Convert.ToInt32(dr["AlarmReceiveUserID"]);
                if (sql != "")
                    sql = sql + "\n";
                sql = sql + "\r\n\t\t\t\tif exists(select 1 from dbo.ACAlermUserConfig where UserID=" + userId + " and AlarmID = " + AlarmID
                    + ") delete dbo.ACAlermUserConfig where UserID=" + userId + " and AlarmID = " + AlarmID;
                sql = sql + "\n";

                // The seen-key list is rebuilt per user, so duplicates are dropped within one
                // user's inserts while every user still gets every distinct key.
                List<string> colPKeyValue = new List<string>();
                // With AlarmPKeyValues null, only the deletes are generated, which clears the
                // users' records for this alarm.
                if (AlarmPKeyValues != null)
                {
                    foreach (System.Data.DataRow keyRow in ((System.Data.DataTable)AlarmPKeyValues).Rows)
                    {
                        // Only trailing spaces are trimmed, so "A1 " and "A1" count as one key but
                        // " A1" does not; blank keys are skipped.
                        string curPKeyValue = keyRow[0].ToString().TrimEnd();
                        if (curPKeyValue == "")
                            continue;
                        if (colPKeyValue.Contains(curPKeyValue))
                            continue;
                        colPKeyValue.Add(curPKeyValue);
                        if (sql != "")
                            sql = sql + "\n";
                        // Each new row starts unread (AlarmIsRead 0), and the "s" format writes
                        // the time as yyyy-MM-ddTHH:mm:ss.
                        sql = sql + "\r\n\t\t\t\t\tinsert into dbo.ACAlermUserConfig(AlarmID,AlarmPKeyValue,AlarmIsRead,AlarmTime,UserID)\r\n\t\t\t\t\tvalues("
                            + AlarmID + ",'" + SqlText(curPKeyValue) + "',0,'" + AlarmTime.ToString("s") + "'," + userId + ")";
                    }
                }
            }
            System.Data.DataSet ds;
            string rs;
            // Every statement for every user is sent as one batch in a single ExecSql call.
            ExecSql(o, sql, out ds, out rs);
        }

        /// <summary>
        /// 删除所有用户已经读取过该报警事件的记录
        /// </summary>
        /// <param name="o"></param>
        /// <param name="AlarmID"></param>
        public static void DeleteAlermUserConfig(object o, object AlarmID)
        {
            // Clears the records of all users for the alarm, whether read or not.
            string sql = "delete dbo.ACAlermUserConfig where AlarmID = " + AlarmID;
            System.Data.DataSet ds;
            string rs;
            ExecSql(o, sql, out ds, out rs);
        }
        /// <summary>
        /// 删除不再是该报警接收人员的用户记录
        /// </summary>
        /// <param name="o"></param>
        /// <param name="AlarmID"></param>
        public static void DeleteAlermUserConfigOfNonReceivers(object o, object AlarmID)
        {
            // Keeps only records whose user is still listed in ACAlarmReceiveUser for the same
            // alarm.
            string sql = "\r\n\t\t\t\tdelete dbo.ACAlermUserConfig \r\n\t\t\t\twhere AlarmID = " + AlarmID + " and \r\n\t\t\t\t\t\tUserID not in (select AlarmReceiveUserID from dbo.ACAlarmReceiveUser \r\n\t\t\t\t\t\t\t\t\t\twhere AlarmID = " + AlarmID + ")";

            System.Data.DataSet ds;
            string rs;
            ExecSql(o, sql, out ds, out rs);
        }

        /// <summary>
        ///  取到具体的报警类型
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="AlarmTypeId"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetAlarmObjectTable(object obj, object AlarmTypeId)
        {
            System.Data.DataSet ds;
            string rs;
            // Only enabled alarm objects (AlarmStartUse = 1) are returned. AlarmTypeId is inserted
            // through its ToString.
            string Sql = String.Format("\r\n\t\t\tselect * \r\n\t\t\tfrom dbo.ACAlarmObject where  AlarmID = {0} and AlarmStartUse = 1\r\n", AlarmTypeId);
            ExecSql(obj, Sql, out ds, out rs);
            if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
            {
                return null;
            }
            return ds.Tables[0];
        }
        #endregion
        #region  ---设备相关

        /// <summary>
        /// 获取系统报警开关状态
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool GetSystemAlarmSignStatus(object obj)
        {
            string sql = @"
			select ConfigValue
			from dbo.SBConfigValue
            where  ConfigKey='UseSystemAlarm'
";
            System.Data.DataSet ds;
            string rs;
            ExecSql(obj, sql, out ds, out rs);
            if (ds == null || ds.Tables.Count <= 0)
                return false;

            System.Data.DataTable dt = ds.Tables[0];
            if (dt.Rows.Count <= 0)
                return false;

            // True only when the first row's ConfigValue, minus trailing spaces, is exactly "1". A
            // missing table or row, or a database null, gives false.
            return dt.Rows[0]["ConfigValue"].ToString().TrimEnd() == "1";
        }
        /// <summary>
        /// 设备异常(设备异常)根据设备类型编号取得相关的工序编号
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="DeviceTypeName"></param>
        /// <returns></returns>
        public static DataTable GetProcedureTypeCode(object obj, object DeviceTypeName)
        {
            System.Data.DataSet ds;
            string rs;
            // Starts from ERP_ConstConfig rows whose ConstText equals the device type name, then
            // maps ConstValue to devices and on to procedures. Because both joins are left outer
            // joins, a known device type with no linked procedure still returns a row with null
            // procedure columns.
            string sql = @"
select	d.WorkProcedureNCodeId, p.NCode as WorkProcedureNCode, p.NCodeName as WorkProcedureNCodeName
from	dbo.ERP_ConstConfig	c
	left outer join dbo.PTWorkProcedureRefDevice d on 
		c.ConstValue = d.DeviceType 
	left outer join dbo.PTWorkProcedure p on 
		p.WorkProcedureNCodeID = d.WorkProcedureNCodeID
where   c.FieldName = 'DeviceTypeName' and c.ConstText = '" + SqlText(DeviceTypeName) + "'\r\n";
            ExecSql(obj, sql, out ds, out rs);
            if (ds == null)
                return null;
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0];
            }
            else
                return null;
        }

        /// <summary>
        /// 按运输单取得已经验货的明细
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="InvoiceSN"></param>
        /// <returns></returns>
        public static DataTable GetSMInvoiceDetailByNo(object obj, object InvoiceSN)
        {
            System.Data.DataSet ds;
            string rs;
            // Matches detail rows by InvoiceSNCode and returns null when none exist.
            string Sql = "\r\n\t\t\tselect InvoiceDetailID,CustomBrand\r\n\t\t\tfrom dbo.SMInvoiceDetail \r\n            where  InvoiceSNCode='" + SqlText(InvoiceSN) + "'\r\n";
            ExecSql(obj, Sql, out ds, out rs);
            if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
                return null;
            return ds.Tables[0];
        }
        /// <summary>
        /// 通知车间生产计划单，完成车间加工
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="WorkProcedureNCodeId"></param>
        /// <param name="InvoiceDetailID"></param>
        public static void UpdateWorkProcedureSynchroLog(object obj, long WorkProcedureNCodeId, long InvoiceDetailID)
        {
            // Stamps both actual begin and end with the server's current time, marking the process
            // step done in one update. No matching row means nothing changes and no error is
            // raised.
            string Sql = @"
             update dbo.PTProductionProcess
            set ActualBeginDate = getdate(),
                ActualEndDate =getdate()
            where InvoiceDetailID = " + InvoiceDetailID + " and WorkProcedureNCodeID = " + WorkProcedureNCodeId;
            System.Data.DataSet ds;
            string rs;
            ExecSql(obj, Sql, out ds, out rs);
        }

        /// <summary>
        /// 记录车间加工日志
        /// </summary>
        /// <param name="o"></param>
        /// <param name="WorkProcedureNCodeName"></param>
        /// <param name="DeviceTypeName"></param>
        /// <param name="SourceInvoiceSNCode"></param>
        /// <param name="CustomBrand"></param>
        /// <param name="SynchroMsg"></param>
        /// <param name="xtresult"></param>
        public static void SetWorkProcedureSynchroLog(object o, object WorkProcedureNCodeName, object DeviceTypeName, object SourceInvoiceSNCode,
                                                object CustomBrand, object SynchroMsg, object xtresult)
        {
            // Placeholders {0} to {5} are name, device type, serial code, brand, message and
            // result. When the result is not the success text '成功' and a non-success entry already
            // exists for the same serial code, the batch returns without inserting. Repeated
            // failures for one code are therefore logged once, while successes are always logged.
            string Sql = "\r\n            \r\nif '{5}'<>'成功' and exists(select 1 from dbo.PTWorkProcedureSynchroLog where SourceInvoiceSNCode='{2}' and SynchroStatus<>'成功')\r\nbegin\r\n    return\r\nend\r\n             insert dbo.PTWorkProcedureSynchroLog(SynchroTime, SynchroFrom, SynchroBy, WorkProcedureNCodeName, DeviceTypeName, SourceInvoiceSNCode, CustomBrand, SynchroMsg,SynchroStatus)\r\n             values(getdate() ,'服务器','服务器','{0}','{1}','{2}','{3}','{4}','{5}')";

            // Every value goes through SqlText before formatting, because each one sits inside a
            // quoted SQL literal.
            Sql = String.Format(Sql, SqlText(WorkProcedureNCodeName), SqlText(DeviceTypeName), SqlText(SourceInvoiceSNCode),
                                SqlText(CustomBrand), SqlText(SynchroMsg), SqlText(xtresult));

            System.Data.DataSet ds;
            string rs;
            ExecSql(o, Sql, out ds, out rs);
        }
        #endregion
        #region 参数(接口)
        /// <summary>
        /// The message and data set are reset before each call. The error code and affected-row
        /// count stay local and are discarded. "SelectType" is passed for every statement, deletes
        /// and inserts included.
        /// </summary>
        private static void ExecSql(object o, object xsql, out System.Data.DataSet argds, out string argmsg)
        {
            enDataProxyError argerror = default(enDataProxyError);
            int argaffectRowsCount = 0;
            argmsg = "";
            argds = new System.Data.DataSet();
            // xsql must be a string, and o must be an Alarm.DBInfo whose DBName selects the
            // database; either cast throws otherwise.
            string sql = (string)xsql;
            DBTools.DirectQuery(((ZENROVIO.BLLSBBase.Alarm.DBInfo)o).DBName, "", sql, argds, "SelectType", ref argerror, ref argaffectRowsCount, ref argmsg);
        }

        /// <summary>
        /// Null becomes an empty string. Otherwise each single quote is doubled, so "it's" becomes
        /// "it''s" and stays inside its quoted SQL literal.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
        #endregion
    }
}
