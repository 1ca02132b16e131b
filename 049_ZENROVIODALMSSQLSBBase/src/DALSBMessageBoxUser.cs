/*
 * Reads and writes per-user settings for named message boxes, using parameterized SQL run through
 * DBHelper with the caller's DALExecuteArgs. A box is found by name in SBMessageBoxOjbect, and a
 * user's row in SBMessageBoxUser is found by box ID and login name. Rows are added with Insert and
 * changed with Update, and both stamp ConfigTime with the database server's getdate(). The class
 * keeps no state between calls.
 */
using System.Data;

using System.Data.SqlClient;

using ZENROVIO.IDALSBBase;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLSBBase
{
    public class DALSBMessageBoxUser : IDALSBMessageBoxUser
    {
        public DataTable GetSBMessageBoxOjbectByName(DALExecuteArgs args,
                                                    t_Desc MessageBoxOjbectName)
        {
            TSDbParameterCollection parameters = null;
            string sql = string.Empty;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("MessageBoxOjbectName", MessageBoxOjbectName));

            // Both sides are right-trimmed, so trailing spaces in the stored name or in the
            // argument do not stop a match; for example, 'Save  ' matches 'Save'.
            sql = @"
select *
from dbo.SBMessageBoxOjbect
where rtrim(MessageBoxOjbectName) = rtrim(@MessageBoxOjbectName)
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

        public DataTable GetSBMessageBoxUserByObjectID(DALExecuteArgs args, t_BigID MessageBoxOjbectID, t_nUser LoginName)
        {
            TSDbParameterCollection parameters = null;
            string sql = string.Empty;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("MessageBoxOjbectID", MessageBoxOjbectID));
            parameters.Add(new TSDbParameter("LoginName", LoginName));

            // The login name is matched against ConfigUserName, which is the column Insert fills
            // from its LoginName argument, so rows written by Insert are found again here.
            sql = @"
select *
from SBMessageBoxUser
where MessageBoxOjbectID = @MessageBoxOjbectID and ConfigUserName = @LoginName
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID MessageBoxOjbectID, t_nUser LoginName, t_Bool UnPromptNextTime)
        {
            TSDbParameterCollection parameters = null;
            string strSql = string.Empty;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("MessageBoxOjbectID", MessageBoxOjbectID));
            parameters.Add(new TSDbParameter("LoginName", LoginName));
            parameters.Add(new TSDbParameter("UnPromptNextTime", UnPromptNextTime));
            // No check for an existing row for the same box and user runs before inserting, so the
            // choice between Insert and Update rests with the caller, for example using the result
            // of GetSBMessageBoxUserByObjectID.
            strSql = @"
insert SBMessageBoxUser(MessageBoxOjbectID,UnPromptNextTime,ConfigTime,ConfigUserName)
values(@MessageBoxOjbectID , @UnPromptNextTime, getdate(), @LoginName)

";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID MessageBoxUserID, t_Bool UnPromptNextTime)
        {
            TSDbParameterCollection parameters = null;
            string strSql = string.Empty;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("MessageBoxUserID", MessageBoxUserID));
            parameters.Add(new TSDbParameter("UnPromptNextTime", UnPromptNextTime));
            // The row is picked by its own MessageBoxUserID, not by box and user. An ID that
            // matches no row changes nothing, and ConfigTime is refreshed on every matched update.
            strSql = @"
update SBMessageBoxUser
set UnPromptNextTime = @UnPromptNextTime,
    ConfigTime = getdate()
where MessageBoxUserID = @MessageBoxUserID

";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }
    }
}
