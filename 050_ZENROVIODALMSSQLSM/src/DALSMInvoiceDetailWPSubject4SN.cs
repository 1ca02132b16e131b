/*
 * Writes, deletes and reads rows of dbo.SMInvoiceDetailWPSubject4SN, and every statement is
 * filtered or keyed by InvoiceDetailID. Each method builds a parameter collection and a text SQL
 * statement, then passes both to DBHelper with the caller's DALExecuteArgs. The insert and the
 * delete go through ExecuteNonQuery, and the two reads go through ExecuteQueryUnCommitted, whose
 * result is cast to DataTable. The class keeps no state between calls, so a caller can delete a
 * detail's rows and insert new ones in separate calls.
 */
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    using BLL = CYSAREX.DWPUB.BLL;

    public class DALSMInvoiceDetailWPSubject4SN : IDALSMInvoiceDetailWPSubject4SN
    {
        public void SMInvoiceDetailWPSubject4SN_Insert(DALExecuteArgs args,
                                                    BLL.t_BigID InvoiceDetailID,
                                                    BLL.t_BigDesc SNDescription,
                                                    BLL.t_Qty SNQty,
                                                    BLL.t_Status DoorSNNameType,
                                                    BLL.t_Qty ItemAttrib1,
                                                    BLL.t_Qty ItemAttrib2,
                                                    BLL.t_nDesc ItemAttrib4,
                                                    BLL.t_Formula SNMoreDescription)
        {
            TSDbParameterCollection parameters;
            string sql;

            // Adds one row per call. Unlike the other inserts here, no identity value is read
            // back, so a caller cannot address this row individually afterwards.
            sql = @"
Insert into dbo.SMInvoiceDetailWPSubject4SN
    ( InvoiceDetailID, SNDescription, SNQty, DoorSNNameType,
    ItemAttrib1, ItemAttrib2, ItemAttrib4, SNMoreDescription)
values
    ( @InvoiceDetailID, @SNDescription, @SNQty, @DoorSNNameType,
    @ItemAttrib1, @ItemAttrib2, @ItemAttrib4, @SNMoreDescription)
";

            parameters = new DALProfile.TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("SNDescription", SNDescription));
            parameters.Add(new TSDbParameter("SNQty", SNQty));
            parameters.Add(new TSDbParameter("DoorSNNameType", DoorSNNameType));
            parameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            parameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            parameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            parameters.Add(new TSDbParameter("SNMoreDescription", SNMoreDescription));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, parameters, true);
        }

        public void SMInvoiceDetailWPSubject4SN_DeleteByInvoiceDetailID(DALExecuteArgs args, BLL.t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters;
            string sql;

            parameters = new DALProfile.TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            // Removes every row for the given InvoiceDetailID, however many there are. An
            // InvoiceDetailID with no rows matches nothing, and the statement still completes.
            sql = @"
Delete dbo.SMInvoiceDetailWPSubject4SN
where InvoiceDetailID = @InvoiceDetailID
";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, parameters, true);
        }

        public System.Data.DataTable SMInvoiceDetailWPSubject4SN_GetSNCount(DALExecuteArgs args, BLL.t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters;
            string sql;

            parameters = new DALProfile.TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            // Returns one row per distinct DoorSNNameType, with the number of entries that carry
            // it. For example, three rows of type 1 and two rows of type 2 give (1, 3) and (2, 2).
            // Rows whose DoorSNNameType is NULL form a single group of their own, and an
            // InvoiceDetailID with no rows yields an empty table.
            sql = @"
select DoorSNNameType, count(1) as Count
from  dbo.SMInvoiceDetailWPSubject4SN 
where InvoiceDetailID = @InvoiceDetailID
group by DoorSNNameType
";

            // The cast throws InvalidCastException if the helper returns a non-null object that is
            // not a DataTable. A null result passes through as null.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

        public System.Data.DataTable SMInvoiceDetailWPSubject4SN_GetALLField(DALExecuteArgs args, BLL.t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters;
            string sql;

            parameters = new DALProfile.TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            // select * returns every column, so the shape of the returned table follows the
            // current table definition rather than a fixed column list.
            sql = @"
select *
from  dbo.SMInvoiceDetailWPSubject4SN 
where InvoiceDetailID = @InvoiceDetailID
";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }
    }
}
