/*
 * Links outbound stock detail rows to serial numbers held in IMSN, and reports serial codes
 * already linked elsewhere. Insert adds link rows for a list of serial codes, and three delete
 * methods remove links by detail line, by detail line plus codes, or by header. A verification
 * query lists codes already linked under other headers, so a caller can check before inserting.
 * Each method builds its SQL text, binds the ID as a parameter and runs it through DBHelper with
 * the caller's DALExecuteArgs.
 */
using System.Linq;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using System.Data;
using System.Data.SqlClient;

namespace ZENROVIO.DALMSSQLSM
{
    public class DALSMInvoiceOutStockDetailSN : IDALSMInvoiceOutStockDetailSN
    {
        /// <summary>
        /// 向SNODetail新增数据
        /// </summary>
        /// <param name="args">数据库现场环境</param>
        /// <param name="OutStockDetailID">订单明细ID</param>
        /// <param name="SNCode">SN号列表</param>
        public void DALSMInvoiceOutStockDetailSN_Insert(DALExecuteArgs args, t_BigID OutStockDetailID, t_nDesc SNCode)
        {
            // The value goes straight into the IN (...) clause through string.Format, so it must
            // already be text that forms a valid SQL list; only the detail ID is bound as a
            // parameter.
            string strSNCodeList = SNCode.Value;

            TSDbParameterCollection para = null;

            #region  Inserting
            para = new TSDbParameterCollection();
            para.Add(new TSDbParameter("OutStockDetailID", OutStockDetailID));

            // Rows come from IMSN, so a code with no IMSN match adds nothing. A code matching two
            // IMSN rows adds two links, and nothing here stops an SNID already linked to this
            // detail from being linked again.
            string sql = string.Format(@"
insert	dbo.SMInvoiceOutStockDetailSN
    ( OutStockDetailID,SNID )
select @OutStockDetailID, SNID
from IMSN
where SNCode in ({0})
", strSNCodeList);

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, para, false);
            #endregion


        }      

        /// <summary>
        /// 删除掉SNODetail
        /// </summary>
        /// <param name="args">数据库现场环境</param>
        /// <param name="OutStockDetailID">订单明细ID</param>
        public void DALSMInvoiceOutStockDetailSN_Delete(DALExecuteArgs args, t_BigID OutStockDetailID)
        {
            #region  Deleting
            

            // The status reset must run before the delete because it finds serials through the
            // link rows; in the other order the join matches nothing and SNOuStockStatus stays
            // unchanged.
            string sql = @"
Update sn 
set sn.SNOuStockStatus = 0
from IMSN sn 
inner join SMInvoiceOutStockDetailSN dsn on
    dsn.SNID = sn.SNID
where dsn.OutStockDetailID = @OutStockDetailID

Delete dbo.SMInvoiceOutStockDetailSN
where OutStockDetailID = @OutStockDetailID
";
            TSDbParameterCollection para = new TSDbParameterCollection();
            para.Add(new TSDbParameter("OutStockDetailID", OutStockDetailID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, para, false);
            #endregion

        }

        /// <summary>
        /// 删除数据值
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockDetailID"></param>
        /// <param name="SNCode"></param>
        public void DALSMInvoiceOutStockDetailSN_DeleteBySNCode(DALExecuteArgs args, t_BigID OutStockDetailID, t_nDesc SNCode)
        {
            string strSNCodeList = SNCode.Value;

            TSDbParameterCollection para = null;

            #region  Deleting
            
            // Only this detail's links whose SNID matches a listed code are removed. Unlike the
            // detail-wide delete, SNOuStockStatus in IMSN is not reset here.
            string sql = string.Format(@"
Delete	dbo.SMInvoiceOutStockDetailSN
where OutStockDetailID = @OutStockDetailID
    and SNID in (select SNID from IMSN where SNCode in ({0}))
", strSNCodeList);
            para = new TSDbParameterCollection();
            para.Add(new TSDbParameter("OutStockDetailID", OutStockDetailID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, para, false);
            #endregion            
        }

        /// <summary>
        /// 根据单据号删除掉SN记录
        /// </summary>
        /// <param name="args">数据库现场环境</param>
        /// <param name="OutStockHeaderNo">单据号</param>
        public void DALSMInvoiceOutStockDetailSN_DeleteByHeaderNo(DALExecuteArgs args, t_BigID OutStockHeaderNo)
        {
            #region  Deleting


                      
            // The join removes the links of every detail line under the header. The detail rows
            // and IMSN statuses are left as they are.
            string sql = @"
Delete sn
from dbo.SMInvoiceOutStockDetailSN sn 
inner join SMInvoiceOutStockDetail d on
    sn.OutStockDetailID = d.OutStockDetailID
where d.OutStockHeaderNo = @OutStockHeaderNo
";
            TSDbParameterCollection para = new TSDbParameterCollection();
            para.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, para, false);
            #endregion

        }

        /// <summary>
        /// 检查SN是否存在
        /// </summary>
        /// <param name="args">数据库现场环境</param>
        /// <param name="OutStockHeaderNo">单据号</param>
        /// <param name="SNCode">SNCode</param>
        /// <returns>返回已在其他单据中使用的SN记录</returns>
        public DataTable DALSMInvoiceOutStockDetailSN_VerifyBeforeInsert(DALExecuteArgs args
            , t_BigID OutStockHeaderNo, t_nDesc SNCode)
        {
            string strSNCodeList = SNCode.Value;


            // Only links under headers other than the given one are returned, each with that
            // header's BillCoding, so the document's own serials are not reported. A code linked
            // under two other headers yields two rows.
            string sql=string.Format(@"
select  h.BillCoding, sn.SNCode
from dbo.IMSN sn
inner join SMInvoiceOutStockDetailSN dsn on
    dsn.SNID = sn.SNID
inner join SMInvoiceOutStockDetail d on
    d.OutStockDetailID = dsn.OutStockDetailID
inner join SMInvoiceOutStockHeader h on
    h.OutStockHeaderNo = d.OutStockHeaderNo
where h.OutStockHeaderNo <> @OutStockHeaderNo and
    SNCode in ({0})
", strSNCodeList);

            TSDbParameterCollection para = new TSDbParameterCollection();
            para.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, para);
        }

    }
}
