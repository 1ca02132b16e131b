/*
 * Moves an SMInvoiceHeader row through its follow-up states by running fixed UPDATE statements
 * through DBHelper.ExecuteNonQuery, each keyed on @InvoiceNo. Approval, version-done and
 * allow-produce are set together by one method and cleared, apart from allow-produce, by another.
 * Completion is set or cleared only according to whether the invoice's SMInvoiceDetail rows are
 * all planned. The methods share no state: each builds its own parameter collection, and the
 * caller's DALExecuteArgs supplies the login name written into the By columns.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    public class DALOrderFollowManager : IDALOrderFollowManager
    {
        /// <summary>
        /// Sets all three flags in a single statement with ApproveStatus 2. Each By column gets the
        /// caller's login and each Time column gets the database server's getdate(), not the client
        /// clock.
        /// </summary>
        public void AutoApproveAllowProduce( DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo)
        {
            t_nUser LoginName=new t_nUser((string)args.LoginName);

             TSDbParameterCollection p1=new TSDbParameterCollection();
  
            string sql;

            sql =  @"
update dbo.SMInvoiceHeader
set IsAllowProduce = 1,  
    AllowProduceBy =@LoginName,
    AllowProduceTime = getdate(),

    BillVersionDone = 1,
    VersionDoneBy= @LoginName,
    VersionDoneTime= getdate(),

    ApproveStatus= 2,
    ApproveBy =@LoginName,
    ApproveTime = getdate()

where InvoiceNo = @InvoiceNo
";
             
            p1.Add(new TSDbParameter("LoginName", LoginName));            
            p1.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            DBHelper.ExecuteNonQuery(args,CommandType.Text ,sql ,p1 ,false) ;
        }

        /// <summary>
        /// Sets approval, the overall and the two numbered version-done flags, and completion back
        /// to 0, with empty By and null Time. IsAllowProduce and its By/Time columns are left
        /// untouched, so an invoice already allowed to produce stays allowed.
        /// </summary>
        public void AutoUnApprove(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo)
        {
            TSDbParameterCollection p1 = new TSDbParameterCollection();

            string sql;
        
            sql=@"
update dbo.SMInvoiceHeader
set BillVersionDone1=0,
    VersionDoneBy1='',
    VersionDoneTime1=null,
    BillVersionDone2=0,
    VersionDoneBy2='',
    VersionDoneTime2=null,
    
    ApproveStatus= 0,
    ApproveBy = '',
    ApproveTime = null,
    BillVersionDone = 0,
    VersionDoneBy = '',
    VersionDoneTime = null,
    IsCompleted = 0,
    CompleteBy = '',
    CompleteTime = null

where InvoiceNo = @InvoiceNo
";
            p1.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, p1,false);
        }

        /// <summary>
        /// Completes the header only when no detail row has IsPlanned at 0 or null; isnull counts
        /// null as unplanned. Detail rows with 1, 1 and null leave it incomplete. An invoice with
        /// no detail rows at all passes the test and is completed.
        /// </summary>
        public void AutoComplete(DALExecuteArgs args,
            CYSAREX.DWPUB.BLL.t_BigID InvoiceNo)
        {
            TSDbParameterCollection p1 = null;


            string sql;
            sql = @"
if not exists(
    select 1
    from dbo.SMInvoiceDetail
    where isnull(IsPlanned,0) = 0 and
        InvoiceNo = @InvoiceNo
)
begin
    update dbo.SMInvoiceHeader
    set IsCompleted = 1,
        CompleteBy = @LoginName,
        CompleteTime = getdate()
    where InvoiceNo = @InvoiceNo
end
";

                p1=new TSDbParameterCollection();

                p1.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));            
                p1.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

                DBHelper.ExecuteNonQuery(args,CommandType.Text ,sql ,p1,false ) ;
        }

        /// <summary>
        /// Does the reverse of AutoComplete. It clears completion only while at least one detail
        /// row is unplanned, so an invoice whose rows are all planned, or that has none, is left
        /// unchanged.
        /// </summary>
        public void AutoUnComplete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo)
        {
            TSDbParameterCollection p1 = null;
            string sql;
            sql = @"
if  exists(
    select 1
    from dbo.SMInvoiceDetail
    where isnull(IsPlanned,0) = 0 and
        InvoiceNo = @InvoiceNo
)
begin
    update dbo.SMInvoiceHeader
    set IsCompleted = 0,
        CompleteBy = '',
        CompleteTime = null
    where InvoiceNo = @InvoiceNo
end
";
                p1 = new TSDbParameterCollection();

                p1.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
                p1.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

                DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, p1, false);
        }
    }
}
