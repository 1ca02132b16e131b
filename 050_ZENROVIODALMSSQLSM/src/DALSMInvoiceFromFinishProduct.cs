/*
 * Maintains rows of dbo.SMInvoiceFromFinishProduct, each holding an InvoiceDetailID, a
 * FinishProductInvoicDetailID and an InvoiceQty. Insert adds a row and returns its identity
 * through an out parameter, Update overwrites all three columns of the row with that identity, and
 * Delete removes that row. Each method runs one text statement through DBHelper.ExecuteNonQuery
 * with the caller's DALExecuteArgs. No state is kept between calls.
 */
using System.Data.SqlClient;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    using BLL = CYSAREX.DWPUB.BLL;

    public class DALSMInvoiceFromFinishProduct : IDALSMInvoiceFromFinishProduct
    {
        public void Insert(DALExecuteArgs args, out BLL.t_BigID InvoiceFromFinishProductID, BLL.t_BigID InvoiceDetailID, BLL.t_BigID FinishProductInvoicDetailID, BLL.t_Qty InvoiceQty)
        {
            TSDbParameterCollection parameters;
            string sql;

            // An out parameter must be assigned before it is read, so a fresh t_BigID is created
            // here. It is bound as the ID parameter and later filled from the batch's
            // scope_identity() result.
            InvoiceFromFinishProductID = new BLL.t_BigID();

            sql = @"
insert into dbo.SMInvoiceFromFinishProduct(InvoiceDetailID,FinishProductInvoicDetailID,InvoiceQty)
values(@InvoiceDetailID,@FinishProductInvoicDetailID,@InvoiceQty)
set @InvoiceFromFinishProductID = scope_identity()
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceFromFinishProductID", InvoiceFromFinishProductID, true));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("FinishProductInvoicDetailID", FinishProductInvoicDetailID));
            parameters.Add(new TSDbParameter("InvoiceQty", InvoiceQty));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, parameters, false);

            // Copies the identity the batch assigned into the new object the caller receives. If
            // execution throws, the caller gets no usable ID.
            InvoiceFromFinishProductID.SetValueWithObject(parameters["InvoiceFromFinishProductID"].Value);
        }

        public void Update(DALExecuteArgs args, BLL.t_BigID InvoiceFromFinishProductID, BLL.t_BigID InvoiceDetailID, BLL.t_BigID FinishProductInvoicDetailID, BLL.t_Qty InvoiceQty)
        {
            TSDbParameterCollection parameters;
            string sql;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceFromFinishProductID", InvoiceFromFinishProductID));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("FinishProductInvoicDetailID", FinishProductInvoicDetailID));
            parameters.Add(new TSDbParameter("InvoiceQty", InvoiceQty));

            // Every column is overwritten with the values passed in. A caller that changes only
            // InvoiceQty must still pass the current InvoiceDetailID and
            // FinishProductInvoicDetailID. An ID that matches no row updates nothing and raises no
            // SQL error.
            sql = @"
update dbo.SMInvoiceFromFinishProduct
set InvoiceDetailID=@InvoiceDetailID,
FinishProductInvoicDetailID=@FinishProductInvoicDetailID,
InvoiceQty=@InvoiceQty
where InvoiceFromFinishProductID=@InvoiceFromFinishProductID
            ";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, parameters, false);
        }

        public void Delete(DALExecuteArgs args, BLL.t_BigID InvoiceFromFinishProductID)
        {
            TSDbParameterCollection parameters;
            string sql;

            parameters = new DALProfile.TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceFromFinishProductID", InvoiceFromFinishProductID));

            // Removes the row with this identity. An ID that matches no row deletes nothing, and
            // the statement still completes.
            sql = @"
delete dbo.SMInvoiceFromFinishProduct
where InvoiceFromFinishProductID=@InvoiceFromFinishProductID
            ";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, parameters, false);
        }
    }
}
