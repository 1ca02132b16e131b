/*
 * Reads and writes the price-calculation fields of SMInvoiceDetail rows and counts the door
 * serial-number subject rows of one invoice detail, each method running its own inline T-SQL on
 * SQL Server. Every method builds a fresh TSDbParameterCollection, binds its arguments by name and
 * hands the text to DBHelper. The two reads go through ExecuteQueryUnCommitted and cast the result
 * to DataTable. The two writes go through ExecuteNonQuery with the final flag set to false. The
 * methods share no state, so callers may use them in any order.
 */
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.DALFactoryMM; 
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;


namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMBOMHeaderCal : ZENROVIO.IDALMM.IDALMMBOMHeaderCal
    {
        /// <summary>
        /// 设置核价保存人及保存时间
        /// </summary>
        /// <param name="BOMHeaderID">产品ID</param>
        public void SaveCalItemSaveByAndTime(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            // The filter is BOMHeaderID, not a detail ID, so every SMInvoiceDetail row of that
            // product is stamped at once; if no row matches, nothing changes. The time comes from
            // the server's getdate(), not the client clock.
            TSDbParameterCollection paras = new TSDbParameterCollection();

            paras.Add(new TSDbParameter("LoginName", (new t_nUser(args.LoginName))));

            paras.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));

            string strSql = @"
update SMInvoiceDetail
set CalItemSaveBy = @LoginName,
    CalItemSaveTime = getdate()
where BOMHeaderID = @BOMHeaderID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, paras, false);
        }
        /// <summary>
        /// Returns a one-column table holding InvoiceQty, with zero rows when the ID does not
        /// exist.
        /// </summary>
        public DataTable GetInvoiceDetailFewField(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = new TSDbParameterCollection();

            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));



            string strSql = @"
select  d.InvoiceQty
from dbo.SMInvoiceDetail d 
where d.InvoiceDetailID=@InvoiceDetailID
";
            return DBHelper.ExecuteQueryUnCommitted(args, strSql, paras) as DataTable;
        }
        /// <param name="MaterialAmount">材料价</param>
        public void UpdateInvoiceDetailField(DALExecuteArgs args, t_Bool CalItemSuccess,t_BigID InvoiceDetailID, t_Bool IsCalculateMeterial, t_Bool IsCreateProcessSN,t_Status OrderDetailEditStatus,t_Amount MaterialAmount)
        {
            TSDbParameterCollection paras = new TSDbParameterCollection();

            

 

            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID) );



            paras.Add(new TSDbParameter("IsCalculateMeterial", IsCalculateMeterial) );

            paras.Add(new TSDbParameter("IsCreateProcessSN", IsCreateProcessSN) );

            paras.Add(new TSDbParameter("OrderDetailEditStatus", OrderDetailEditStatus));
            paras.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            // Forcing a null flag to zero means it reaches the CASE tests as 0. For example, a
            // success of 1 stamps the login and the current time, while 0 or null resets both save
            // fields to null.
            CalItemSuccess.IsNullToZero();
            paras.Add(new TSDbParameter("CalItemSuccess", CalItemSuccess));

            paras.Add(new TSDbParameter("MaterialAmount", MaterialAmount));


            // The three flags and MaterialAmount are always overwritten, whatever CalItemSuccess
            // is; only the save-by and save-time fields depend on it.
            string strSql = @"
update d
set IsCalculateMeterial= @IsCalculateMeterial, IsCreateProcessSN = @IsCreateProcessSN, OrderDetailEditStatus = @OrderDetailEditStatus
    ,MaterialAmount = @MaterialAmount, 
  CalItemSaveBy = case when @CalItemSuccess=1 then @LoginName else null end,
    CalItemSaveTime = case when @CalItemSuccess=1 then getdate() else null end
from dbo.SMInvoiceDetail d 
where d.InvoiceDetailID=@InvoiceDetailID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, paras, false);
        }

        public DataTable DALMMBOMHeaderCal_GetWPSubjectSNCount(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = new TSDbParameterCollection();

            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            // Gives one row per DoorSNNameType with its row count; a type with no rows for this
            // detail is absent from the result rather than shown with zero.
            string strSql = @"
select DoorSNNameType, count(1) as Count
from  SMInvoiceDetailWPSubject4SN 
where InvoiceDetailID=@InvoiceDetailID
group by DoorSNNameType
";
            return DBHelper.ExecuteQueryUnCommitted(args, strSql, paras) as DataTable;
        }

    }
}
