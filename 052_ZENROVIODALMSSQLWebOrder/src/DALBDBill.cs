/*
 * Reads bill rows and runs checks and coding updates on them. Lookups go either to dbo.BDBill or
 * to a table whose name and key column are given at call time. Values always travel as named
 * parameters, while table and column names are put into the SQL text through QuoteIdentifier. Each
 * method builds its own parameter collection and passes the SQL to DBHelper with the caller's
 * args. The class keeps no state.
 */
using System.Data;
using System.Data.Common;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALWebOrder;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWebOrder
{
    public class DALBDBill : IDALBDBill
    {
        /// <summary>
        /// The stored BillCoding is right-trimmed before the comparison, and the class filter means
        /// a coding is matched within one bill class only.
        /// </summary>
        public DataTable GetBDBill(DALExecuteArgs args, t_Desc BillCoding, t_BigID BDBillClassID)
        {
            TSDbParameterCollection dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("BillCoding", BillCoding));
            dbParams.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            string strSql = "select * from dbo.BDBill where rtrim(BillCoding) = @BillCoding and BDBillClassID = @BDBillClassID";
            return DBHelper.ExecuteQuery(args, strSql, dbParams) as DataTable;
        }
        public DataTable GetBDBill(DALExecuteArgs args, t_BigID BDBillNo)
        {
            string strSql = "select * from dbo.BDBill where BDBillNo=" + BDBillNo.Value;
            return DBHelper.ExecuteQuery(args, strSql) as DataTable;
        }

        public void Bill_VerifyUpdateStatus(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, 
            t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled )
        {
            TSDbParameterCollection dbParams = null;
            string strSql = null;
            #region verify logic

            // The batch only checks the flags passed in, and it raises an error when the version
            // is done, ApproveStatus is above 0, or the bill is completed or canceled. For
            // example, all flags 0 with ApproveStatus 0 passes silently, while ApproveStatus 1
            // stops. Severity 11 is reported to the client as an error, and WITH SETERROR sets
            // @@ERROR.
            strSql = @"

if	@BillVersionDone <> 0		or
	@ApproveStatus > 0		or
	@IsCompleted <> 0		or
	@IsCanceled <> 0
begin
	-- 单据当前状态不允许更改，操作被取消。
	raiserror( 80000, 11, 1, 63039 ) with seterror
    return
end
";

            #endregion
            #region Update to DB
            dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("SessionID", SessionID));
            dbParams.Add(new TSDbParameter("LoginName", LoginName));
            dbParams.Add(new TSDbParameter("BillVersionDone", BillVersionDone));
            dbParams.Add(new TSDbParameter("ApproveStatus", ApproveStatus));
            dbParams.Add(new TSDbParameter("IsCompleted", IsCompleted));
            dbParams.Add(new TSDbParameter("IsCanceled", IsCanceled));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, dbParams);
            #endregion
        }

        public DataTable GetBDBill_New(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_nDesc TableName)
        {
            TSDbParameterCollection dbParams = null;
            string strSql = null;

            dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("BillCoding", BillCoding));
            dbParams.Add(new TSDbParameter("BDBillClassID", BDBillClassID));

            // The table name goes into the text in brackets under the fixed dbo schema, while the
            // values stay parameters.
            strSql = string.Format(@"
select  * 
from    dbo.{0} 
where   rtrim(BillCoding) = @BillCoding and BDBillClassID = @BDBillClassID"
        , QuoteIdentifier(TableName.Value));

            return DBHelper.ExecuteQuery(args, strSql, dbParams) as DataTable;
        }
        public DataTable GetBDBill_New(DALExecuteArgs args, t_BigID TableKeyNameValue, t_nDesc TableName, t_Desc TableKeyName)
        {
            TSDbParameterCollection dbParams = null;
            string strSql = null;

            dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("TableKeyNameValue", TableKeyNameValue));

            // This selects the rows whose named key column equals the value. For example,
            // TableKeyName X gives where [X] = @TableKeyNameValue.
            strSql = string.Format(@"
select  * 
from    dbo.{0} 
where   {1} = @TableKeyNameValue"
                , QuoteIdentifier(TableName.Value), QuoteIdentifier(TableKeyName.Value));

            return DBHelper.ExecuteQuery(args, strSql, dbParams) as DataTable;
        }
        public DataTable GetBDBill_New(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_Desc TableKeyName
            , t_BigID TableKeyNameValue, t_nDesc TableName)
        {
            TSDbParameterCollection dbParams = null;
            string strSql = null;

            dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("BillCoding", BillCoding));
            dbParams.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            dbParams.Add(new TSDbParameter("TableKeyNameValue", TableKeyNameValue));

            // This returns the other rows in the same class that share the coding but have a
            // different key value. Unlike the first overload, BillCoding is compared here without
            // rtrim.
            strSql = string.Format(@"
select  * 
from    dbo.{0} 
where   BillCoding = @BillCoding and {1} <> @TableKeyNameValue and BDBillClassID = @BDBillClassID"
                , QuoteIdentifier(TableName.Value), QuoteIdentifier(TableKeyName.Value));

            return DBHelper.ExecuteQuery(args, strSql, dbParams) as DataTable;
        }

        public void UpdateBillCoding_New(DALExecuteArgs args, t_nDesc BillCoding, t_Desc TableKeyName, t_BigID TableKeyValue
            , t_nDesc TableName, t_Desc ExtBillCodingName)
        {
            TSDbParameterCollection dbParams = null;
            string strSql = null;

            dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("TableKeyValue", TableKeyValue));
            dbParams.Add(new TSDbParameter("BillCoding", BillCoding));

            // {2} is empty when ExtBillCodingName is null or blank, so only BillCoding is set.
            // Otherwise a second quoted column gets the same trimmed coding; for example, X gives
            // set BillCoding = rtrim(@BillCoding) ,[X] = rtrim(@BillCoding).
            strSql = string.Format(@"
update  dbo.{0}
set BillCoding = rtrim(@BillCoding)
    {2}
where {1} = @TableKeyValue
"
                , QuoteIdentifier(TableName.Value), QuoteIdentifier(TableKeyName.Value)
                , string.IsNullOrWhiteSpace(ExtBillCodingName.Value) ? string.Empty : string.Format(",{0} = rtrim(@BillCoding)", QuoteIdentifier(ExtBillCodingName.Value)) 
                );
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, dbParams, true);
        }

        /// <summary>
        /// This wraps a name in square brackets and doubles every ], so a name cannot close the
        /// bracket early: a]b becomes [a]]b]. A dotted name stays one identifier and is not split
        /// into schema and table.
        /// </summary>
        private static string QuoteIdentifier(object name)
        {
            return "[" + System.Convert.ToString(name).Replace("]", "]]") + "]";
        }
    }
}
