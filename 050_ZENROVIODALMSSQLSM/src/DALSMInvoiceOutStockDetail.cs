/*
 * Reads and writes rows of dbo.SMInvoiceOutStockDetail, each of which ties an out-stock header
 * number to an invoice detail and holds seven OutStcok values. Every method builds a
 * TSDbParameterCollection whose names match the @-placeholders in its own T-SQL text, then hands
 * the text, the parameters and the caller's DALExecuteArgs to DBHelper, either as a non-query or
 * as a query that returns a DataTable. The class keeps no fields, so calls share nothing but the
 * database. Insert returns the new row's identity, which the callers then pass to Update, Delete,
 * GetByDetailID and UpdateOtherTransportDescription; DeleteByHeaderNo and GetByInvoiceDetailID
 * select rows by header or invoice detail instead.
 */
namespace ZENROVIO.DALMSSQLSM
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALSM;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// Stateless data-access implementation of IDALSMInvoiceOutStockDetail; each method runs one
    /// SQL batch.
    /// </summary>
    public class DALSMInvoiceOutStockDetail : IDALSMInvoiceOutStockDetail
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, out t_BigID OutStockDetailID, t_BigID OutStockHeaderNo, t_BigID InvoiceDetailID, t_nDesc Description, t_ID OutStcokFrame, t_ID OutStcokFan, t_ID OutStcokGlass, t_ID OutStcokWaist, t_ID OutStcokBoard, t_ID OutStcokFitting, t_ID OutStcokOther)
        {
            // An out parameter must be assigned before use, so the ID starts at its default and is
            // overwritten only after the statement runs.
            OutStockDetailID = default(t_BigID);
            // Description and the seven OutStcok arguments pass through these calls before they
            // are bound, the same way as in Update.
            Description.IsNullToEmpty();
            OutStcokFrame.IsNullToZero();
            OutStcokFan.IsNullToZero();
            OutStcokGlass.IsNullToZero();
            OutStcokWaist.IsNullToZero();
            OutStcokBoard.IsNullToZero();
            OutStcokFitting.IsNullToZero();
            OutStcokOther.IsNullToZero();

            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            // The SQL assigns @OutStockDetailID and the value is read back after execution; the
            // extra true argument goes with that read-back.
            parameters.Add(new TSDbParameter("OutStockDetailID", OutStockDetailID, true));
            parameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("OutStcokFrame", OutStcokFrame));
            parameters.Add(new TSDbParameter("OutStcokFan", OutStcokFan));
            parameters.Add(new TSDbParameter("OutStcokGlass", OutStcokGlass));
            parameters.Add(new TSDbParameter("OutStcokWaist", OutStcokWaist));
            parameters.Add(new TSDbParameter("OutStcokBoard", OutStcokBoard));
            parameters.Add(new TSDbParameter("OutStcokFitting", OutStcokFitting));
            parameters.Add(new TSDbParameter("OutStcokOther", OutStcokOther));

            // Only the header number, description and seven OutStcok values come from the caller;
            // InvoiceNo, item code, both units and the six item attributes are copied from the
            // SMInvoiceDetail row with the given InvoiceDetailID. If no such row exists, the
            // SELECT yields nothing, no row is inserted and scope_identity() gives NULL. If
            // several rows matched, one detail per match would be inserted and only the last
            // identity returned.
            string sql = ("\r\n" +
                          "\r\n" +
                          "insert\tdbo.SMInvoiceOutStockDetail\r\n" +
                          "(\tOutStockHeaderNo, InvoiceDetailID, Description, OutStcokFrame, OutStcokFan, \r\n" +
                          "    OutStcokGlass, OutStcokWaist, OutStcokBoard, OutStcokFitting, OutStcokOther,\r\n" +
                          "    InvoiceNo, ItemNCodeID, UOMID, SndUOMID,\r\n" +
                          "    ItemAttrib1, ItemAttrib2, ItemAttrib3,\r\n" +
                          "    ItemAttrib4, ItemAttrib5, ItemAttrib6)\r\n" +
                          "select\t@OutStockHeaderNo, @InvoiceDetailID, @Description, @OutStcokFrame, @OutStcokFan, \r\n" +
                          "    @OutStcokGlass, @OutStcokWaist, @OutStcokBoard, @OutStcokFitting, @OutStcokOther,\r\n" +
                          "    InvoiceNo, ItemNCodeID, UOMID, SndUOMID,\r\n" +
                          "    ItemAttrib1, ItemAttrib2, ItemAttrib3,\r\n" +
                          "    ItemAttrib4, ItemAttrib5, ItemAttrib6\r\n" +
                          "from SMInvoiceDetail \r\n" +
                          "where InvoiceDetailID = @InvoiceDetailID\r\n" +
                          "\r\n" +
                          "set\t@OutStockDetailID = scope_identity() \r\n");

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
            // Looks the parameter up by name in the collection, so the name here must stay
            // identical to the one added above and to the placeholder in the SQL.
            OutStockDetailID.SetValueWithObject((object)((TSDbParameter)parameters["OutStockDetailID"]).Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockDetailID, t_BigID OutStockHeaderNo, t_BigID InvoiceDetailID, t_nDesc Description, t_ID OutStcokFrame, t_ID OutStcokFan, t_ID OutStcokGlass, t_ID OutStcokWaist, t_ID OutStcokBoard, t_ID OutStcokFitting, t_ID OutStcokOther)
        {
            // Update applies the same handling to its arguments as Insert, so both statements
            // write values that have been through the same calls.
            Description.IsNullToEmpty();
            OutStcokFrame.IsNullToZero();
            OutStcokFan.IsNullToZero();
            OutStcokGlass.IsNullToZero();
            OutStcokWaist.IsNullToZero();
            OutStcokBoard.IsNullToZero();
            OutStcokFitting.IsNullToZero();
            OutStcokOther.IsNullToZero();

            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SessionID", SessionID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parameters.Add(new TSDbParameter("OutStockDetailID", OutStockDetailID));
            parameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("OutStcokFrame", OutStcokFrame));
            parameters.Add(new TSDbParameter("OutStcokFan", OutStcokFan));
            parameters.Add(new TSDbParameter("OutStcokGlass", OutStcokGlass));
            parameters.Add(new TSDbParameter("OutStcokWaist", OutStcokWaist));
            parameters.Add(new TSDbParameter("OutStcokBoard", OutStcokBoard));
            parameters.Add(new TSDbParameter("OutStcokFitting", OutStcokFitting));
            parameters.Add(new TSDbParameter("OutStcokOther", OutStcokOther));

            // Only Description and the seven OutStcok columns are rewritten; OutStockHeaderNo,
            // InvoiceDetailID and the copied invoice and item columns are left as they are. An ID
            // that matches no row updates nothing and raises no error from this statement.
            string sql = ("\r\n" +
                          "\r\n" +
                          "update\tdbo.SMInvoiceOutStockDetail\r\n" +
                          "set Description = @Description,\r\n" +
                          "    OutStcokFrame = @OutStcokFrame,\r\n" +
                          "    OutStcokFan = @OutStcokFan,\r\n" +
                          "    OutStcokGlass = @OutStcokGlass,\r\n" +
                          "    OutStcokWaist = @OutStcokWaist,\r\n" +
                          "    OutStcokBoard = @OutStcokBoard,\r\n" +
                          "    OutStcokFitting = @OutStcokFitting,\r\n" +
                          "    OutStcokOther = @OutStcokOther\r\n" +
                          "where OutStockDetailID = @OutStockDetailID\r\n");

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
        }

        /// <summary>
        /// Removes one detail row by its identity; nothing else in this class deletes a single row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALSMInvoiceOutStockDetail_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockDetailID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SessionID", SessionID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parameters.Add(new TSDbParameter("OutStockDetailID", OutStockDetailID));

            // Deleting an ID that does not exist affects zero rows and is not treated as a failure
            // here.
            string sql = "\r\n\r\ndelete dbo.SMInvoiceOutStockDetail\r\nwhere\tOutStockDetailID = @OutStockDetailID\r\n\r\n";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
        }

        /// <summary>
        /// Removes every detail row under one out-stock header, for example all rows of a header
        /// before the header itself is removed or rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALSMInvoiceOutStockDetail_DeleteByHeaderNo(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockHeaderNo)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SessionID", SessionID));
            parameters.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));

            // The aliased form delete d from ... targets the same table as a plain delete; with no
            // matching header number, zero rows are affected.
            string sql = ("\r\n" +
                          "delete d\r\n" +
                          "from dbo.SMInvoiceOutStockDetail d\r\n" +
                          "where\tOutStockHeaderNo = @OutStockHeaderNo\r\n" +
                          "\r\n");

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
        }

        /// <summary>
        /// Returns at most the rows whose OutStockDetailID matches, with the invoice detail link
        /// and the seven OutStcok columns, but not Description or the copied item columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable DALSMInvoiceOutStockDetail_GetByDetailID(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockDetailID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SessionID", SessionID));
            parameters.Add(new TSDbParameter("OutStockDetailID", OutStockDetailID));

            string sql = ("\r\n" +
                          "select d.OutStockDetailID, d.InvoiceDetailID, \r\n" +
                          "    d.OutStcokFrame, d.OutStcokFan, d.OutStcokGlass, d.OutStcokWaist, \r\n" +
                          "    d.OutStcokBoard, d.OutStcokFitting, d.OutStcokOther\r\n" +
                          "from dbo.SMInvoiceOutStockDetail d\r\n" +
                          "where\tOutStockDetailID = @OutStockDetailID\r\n");

            // Reads through DBHelper.ExecuteQueryUnCommitted rather than the non-query path used
            // by the writers, and casts the result to DataTable.
            return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

        /// <summary>
        /// Writes only OtherTransportDescription, a column that Insert and Update never set; unlike
        /// the other writers it binds no SessionID or LoginName and applies no normalizing call to
        /// its argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALSMInvoiceOutStockDetail_UpdateOtherTransportDescription(DALExecuteArgs args, t_BigID OutStockDetailID, t_nLongDesc OtherTransportDescription)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("OutStockDetailID", OutStockDetailID));
            parameters.Add(new TSDbParameter("OtherTransportDescription", OtherTransportDescription));

            string sql = ("\r\n" +
                          "update dbo.SMInvoiceOutStockDetail\r\n" +
                          "set OtherTransportDescription = @OtherTransportDescription\r\n" +
                          "where\tOutStockDetailID = @OutStockDetailID\r\n" +
                          "\r\n");

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
        }

        /// <summary>
        /// Lists all out-stock details recorded against one invoice detail, so the caller can see
        /// across several headers what has already been booked for that invoice line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable DALSMinvoiceOutStockDetail_GetByInvoiceDetailID(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SessionID", SessionID));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            // The inner join adds the header's BillCoding to each row and drops any detail whose
            // OutStockHeaderNo has no row in SMInvoiceOutStockHeader.
            string sql = ("\r\n" +
                          "select d.OutStockDetailID, d.InvoiceDetailID, \r\n" +
                          "    d.OutStcokFrame, d.OutStcokFan, d.OutStcokGlass, d.OutStcokWaist, \r\n" +
                          "    d.OutStcokBoard, d.OutStcokFitting, d.OutStcokOther, h.BillCoding\r\n" +
                          "from dbo.SMInvoiceOutStockDetail d\r\n" +
                          "inner join dbo.SMInvoiceOutStockHeader h on\r\n" +
                          "    h.OutStockHeaderNo = d.OutStockHeaderNo\r\n" +
                          "where\tInvoiceDetailID = @InvoiceDetailID\r\n");

            // An invoice detail with no out-stock rows yields an empty table, not null, as long as
            // DBHelper returns a table for an empty result.
            return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }
    }
}
