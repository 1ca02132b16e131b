/*
 * Inserts one row into SMInvoiceDetailWPDistrictFittingItem and returns the new row's identity
 * through the caller's ID object. The method builds a text SQL batch and binds the five column
 * values and the ID parameter by name. It runs the batch through DBHelper.ExecuteNonQuery with the
 * caller's DALExecuteArgs, then copies the ID parameter's value into the object that was passed
 * in.
 */
using System.Data.SqlClient;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    using BLL = CYSAREX.DWPUB.BLL;

    public class DALSMInvoiceDetailWPDistrictFittingItem : IDALSMInvoiceDetailWPDistrictFittingItem
    {
        public void SMInvoiceDetailWPDistrictFittingItem_Insert(DALExecuteArgs args,
                                                                ref BLL.t_BigID InvoiceDetailWPDistrictFittingItemID,
                                                                BLL.t_BigID InvoiceDetailWPDistrictID,
                                                                BLL.t_BigID FittingPutModePlaceID,
                                                                BLL.t_BigID ItemNCodeID,
                                                                BLL.t_Qty ItemNQty,
                                                                BLL.t_BigID BOMDoorStructID)
        {
            TSDbParameterCollection parameters;
            string sql;

            // The batch runs the insert, then assigns scope_identity() to
            // @InvoiceDetailWPDistrictFittingItemID. That is the identity value the insert
            // produced in the same scope. The ID column itself is not in the column list, so the
            // caller's incoming ID value is never stored.
            sql = @"
insert SMInvoiceDetailWPDistrictFittingItem
    (   InvoiceDetailWPDistrictID, FittingPutModePlaceID, ItemNCodeID, ItemNQty, BOMDoorStructID )
values(    @InvoiceDetailWPDistrictID, @FittingPutModePlaceID, @ItemNCodeID, @ItemNQty, @BOMDoorStructID)
set	@InvoiceDetailWPDistrictFittingItemID = scope_identity()	
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailWPDistrictFittingItemID", InvoiceDetailWPDistrictFittingItemID, true));
            parameters.Add(new TSDbParameter("InvoiceDetailWPDistrictID", InvoiceDetailWPDistrictID));
            parameters.Add(new TSDbParameter("FittingPutModePlaceID", FittingPutModePlaceID));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("ItemNQty", ItemNQty));
            parameters.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, parameters, false);

            // Reads the value the batch assigned back out of the parameter and writes it into the
            // caller's object. If the insert throws, this line is never reached and the caller's
            // ID stays as it was.
            InvoiceDetailWPDistrictFittingItemID.SetValueWithObject(parameters["InvoiceDetailWPDistrictFittingItemID"].Value);
        }
    }
}
