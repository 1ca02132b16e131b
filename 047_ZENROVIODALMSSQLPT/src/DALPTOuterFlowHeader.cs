/*
 * Reads and writes outer-flow bill headers in the dbo.PTOuterFlowHeader table: insert, update,
 * delete, a status read, and approve or unapprove. Each method builds its own
 * TSDbParameterCollection and parameterized SQL text, then hands both to DBHelper along with the
 * caller's DALExecuteArgs. Every write except delete stamps args.LoginName into an audit column
 * together with the server time from getdate(). The class has no fields, so calls share no state,
 * and insert returns the new key through an out argument that is filled after the statement runs.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPT;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLPT
{
    public class DALPTOuterFlowHeader : IDALPT.IDALPTOuterFlowHeader
    {
        #region 新增外流单
        /// <summary>
        /// Insert
        /// </summary>
        public void PTOuterFlowHeader_Insert(
            DALExecuteArgs args,
            out t_BigID OuterFlowHeaderNo,
            t_DTSmall BillDate,
            t_Desc Description,
            t_Desc OuterFlowCoding,
            t_Bool IsRedBill
)
        {
            TSDbParameterCollection dbParameters = null;
            string sqlTemplate = null;

            // The out argument must be assigned before the method returns; this same instance is
            // bound below and receives the generated key at the end.
            OuterFlowHeaderNo = new t_BigID();
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            // scope_identity() returns the identity created in the current scope, so the key
            // cannot come from an insert made inside a trigger; CreatedBy gets the login and
            // CreateTime the server clock.
            sqlTemplate =
@"
insert dbo.PTOuterFlowHeader
    (BillDate,Description
    ,BillCoding,IsRedBill,CreatedBy,CreateTime)
values(@BillDate,@Description,@OuterFlowCoding,@IsRedBill,@LoginName, getdate())

    set @OuterFlowHeaderNo = scope_identity()";

            dbParameters.Add(new TSDbParameter("OuterFlowHeaderNo", OuterFlowHeaderNo, true));

            dbParameters.Add(new TSDbParameter("BillDate", BillDate, true));
            dbParameters.Add(new TSDbParameter("Description", Description));
            // The caller's OuterFlowCoding value is stored in the BillCoding column; only the
            // parameter name differs.
            dbParameters.Add(new TSDbParameter("OuterFlowCoding", OuterFlowCoding));
            dbParameters.Add(new TSDbParameter("IsRedBill", IsRedBill));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlTemplate, dbParameters, true);

            // After execution, the value the SQL assigned to @OuterFlowHeaderNo is looked up by
            // name in the collection and copied into the out argument, so the caller receives the
            // new row's key.
            OuterFlowHeaderNo.SetValueWithObject(((TSDbParameter)dbParameters["OuterFlowHeaderNo"]).Value);
        }
        #endregion

        #region 修改外流单
        /// <summary>
        /// Update
        /// </summary>
        public void PTOuterFlowHeader_Update(
            DALExecuteArgs args,
            t_BigID OuterFlowHeaderNo,
            t_DTSmall BillDate,
            t_Desc Description,
            t_Desc OuterFlowCoding
)
        {
            TSDbParameterCollection dbParameters = null;
            string sqlTemplate = null;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            // IsRedBill, approval fields and creation stamps are left untouched; only the date,
            // description and coding change, plus ChangedBy and ChangeTime. The statement does not
            // test ApproveStatus, and an unknown key affects zero rows.
            sqlTemplate =
@"
update dbo.PTOuterFlowHeader 
    set BillDate=@BillDate,
        Description=@Description,
        BillCoding = @OuterFlowCoding,
        ChangedBy = @LoginName,
        ChangeTime = getdate()
    where OuterFlowHeaderNo = @OuterFlowHeaderNo";
            dbParameters.Add(new TSDbParameter("OuterFlowHeaderNo", OuterFlowHeaderNo));

            dbParameters.Add(new TSDbParameter("BillDate", BillDate));
            dbParameters.Add(new TSDbParameter("Description", Description));
            dbParameters.Add(new TSDbParameter("OuterFlowCoding", OuterFlowCoding));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlTemplate, dbParameters, true);
        }
        #endregion

        #region 删除外流单
        /// <summary>
        /// Delete
        /// </summary>
        public void PTOuterFlowHeader_Delete(
            DALExecuteArgs args,
            t_BigID OuterFlowHeaderNo
)
        {
            TSDbParameterCollection dbParameters = null;
            string sqlTemplate = null;

            dbParameters = new TSDbParameterCollection();
            // Deletes only the matching header row; no audit columns are written, so LoginName is
            // not bound here.
            sqlTemplate =
@"
delete dbo.PTOuterFlowHeader
where OuterFlowHeaderNo=@OuterFlowHeaderNo";

            dbParameters.Add(new TSDbParameter("OuterFlowHeaderNo", OuterFlowHeaderNo));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlTemplate, dbParameters, true);
        }
        #endregion

        #region 查询外流单冗余信息
        /// <summary>
        /// GetPTOuterFlowHeaderInfo
        /// </summary>
        public DataTable GetPTOuterFlowHeaderInfo(
            DALExecuteArgs args,
            t_BigID OuterFlowHeaderNo
)
        {
            TSDbParameterCollection dbParameters = null;
            string sqlTemplate = null;

            dbParameters = new TSDbParameterCollection();
            // Returns the approval, completion, cancellation and red-bill flags plus the bill date
            // for a single header.
            sqlTemplate =
@"
select 
    BillVersionDone,ApproveStatus,IsCompleted,IsCanceled , BillDate,IsRedBill,IsCompleted
from 
    dbo.PTOuterFlowHeader 
where OuterFlowHeaderNo=@OuterFlowHeaderNo
";

            dbParameters.Add(new TSDbParameter("OuterFlowHeaderNo", OuterFlowHeaderNo));

            // The helper's result is cast directly to DataTable, so it must return that type for
            // this query.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlTemplate, dbParameters);
        }
        #endregion
        #region 外流单审批
        /// <summary>
        /// Approve
        /// </summary>
        public void PTOuterFlowHeader_Approve(
            DALExecuteArgs args,
            t_BigID OuterFlowHeaderNo
            )
        {
            TSDbParameterCollection dbParameters = null;
            string sqlTemplate = null;

            // Sets ApproveStatus to 2 and stamps the approver and the last changer with the same
            // login and server time.
            sqlTemplate =
@"
update 
    dbo.PTOuterFlowHeader
set 
    ApproveStatus = 2,
    ApproveBy = @LoginName, 
    ApproveTime = getdate(),
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where 
    OuterFlowHeaderNo = @OuterFlowHeaderNo";
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("OuterFlowHeaderNo", OuterFlowHeaderNo));
            dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlTemplate, dbParameters, true);
        }
        #endregion
        #region 外流单消审
        /// <summary>
        /// UnApprove
        /// </summary>
        public void PTOuterFlowHeader_UnApprove(
            DALExecuteArgs args,
            t_BigID OuterFlowHeaderNo
            )
        {
            TSDbParameterCollection dbParameters = null;
            string sqlTemplate = null;

            // Reverses approval: ApproveStatus goes back to 0, ApproveBy becomes an empty string
            // and ApproveTime null, while ChangedBy and ChangeTime still record who made the
            // change.
            sqlTemplate = @"
update	dbo.PTOuterFlowHeader
set	ApproveStatus = 0,
	ApproveBy = '',
	ApproveTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	OuterFlowHeaderNo = @OuterFlowHeaderNo
";
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("OuterFlowHeaderNo", OuterFlowHeaderNo));
            dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlTemplate, dbParameters, true);
        }
        #endregion
    }
}
