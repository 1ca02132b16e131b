/*
 * Removes an invoice header and its dependent rows in one SQL batch sent through
 * DBHelper.ExecuteNonQuery, with every statement keyed only by InvoiceNo.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.IDALWebOrder;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants.Code.ErrorProcess;
using CYSAREX.DWPUB.Contants.Code.DBAccess;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWebOrder
{
	public partial class DALSMInvoiceHeader : IDALSMInvoiceHeader
	{
		/// <summary>
		/// Deletes the extension row, then logs the header in BDBillDelete, then deletes its
		/// BDBill row and the header.
		/// </summary>
		public void Delete( DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
		{
            TSDbParameterCollection dbParameterList = new TSDbParameterCollection() { new TSDbParameter("SessionID", SessionID), 
            new TSDbParameter("LoginName", new t_nUser(args.LoginName)), new TSDbParameter("InvoiceNo", InvoiceNo) 
            };

            // The BDBillDelete insert and the BDBill delete both read SMInvoiceHeader, so they
            // must run before the header row is deleted. If the last delete ran earlier, no log
            // entry would be written and the BDBill row would be left behind. An InvoiceNo with no
            // match makes every statement affect zero rows, and this batch raises no error for it.
            string sql = @"

delete dbo.EXSMInvoiceHeader
where	InvoiceNo = @InvoiceNo

--添加到删除记录表
insert  dbo.BDBillDelete(PKeyValueID, BDBillNo, BDBillClassID, BillCoding, CreateTime, DeleteBy, DeleteTime)
select  d.InvoiceNo, d.BDBillNo, d.BDBillClassID, d.BillCoding, d.CreateTime, @LoginName, getdate()
from    dbo.SMInvoiceHeader d
where   d.InvoiceNo = @InvoiceNo

delete  b
from    dbo.BDBill b
	inner join dbo.SMInvoiceHeader h on
		b.BDBillNo = h.BDBillNo
where   h.InvoiceNo = @InvoiceNo

delete	dbo.SMInvoiceHeader
where	InvoiceNo = @InvoiceNo
";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, dbParameterList, false);
        }

    }
}
