/*
 * Writes and clears invoice adjustment items in SMInvoiceAdjustPriceItem, keyed by
 * InvoiceDetailID, with DBHelper.ExecuteNonQuery. Insert adds one row per call.
 * DeleteByInvoiceDetailID removes every row of a detail, so a caller can clear the rows with it
 * and then call Insert for each new item.
 */
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWebOrder;
using ZENROVIO.DALProfile;

 namespace ZENROVIO.DALMSSQLWebOrder
{
	/// <summary>
	/// 客户发票调差：发票调差项目。
	/// </summary>
	public class DALSMInvoiceAdjustPriceItem : IDALSMInvoiceAdjustPriceItem
	{
		/// <summary>
		/// Each argument is bound to the column of the same name, including the spellings
		/// InvoiceAdjusPrice and Despriction. Nothing is returned to the caller, so the new row's
		/// key is not given back.
		/// </summary>
		public void Insert(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc AdjustProjectName, t_Amount InvoiceAdjusPrice, t_Qty InvoiceAdjusNum, t_Float DiscountRate, t_Amount DiscountAmount, t_nText Despriction, t_BigID AdjustNCodeItemID)
		{
			TSDbParameterCollection parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			parms.Add(new TSDbParameter("AdjustProjectName", AdjustProjectName));
			parms.Add(new TSDbParameter("InvoiceAdjusPrice", InvoiceAdjusPrice));
			parms.Add(new TSDbParameter("InvoiceAdjusNum", InvoiceAdjusNum));
			parms.Add(new TSDbParameter("DiscountRate", DiscountRate));
			parms.Add(new TSDbParameter("DiscountAmount", DiscountAmount));
			parms.Add(new TSDbParameter("Despriction", Despriction));
			parms.Add(new TSDbParameter("AdjustNCodeItemID", AdjustNCodeItemID));
			string sqlText = @"
Insert into SMInvoiceAdjustPriceItem
(InvoiceDetailID, AdjustProjectName, InvoiceAdjusPrice, InvoiceAdjusNum, DiscountRate, DiscountAmount, Despriction,AdjustNCodeItemID)
values
(@InvoiceDetailID, @AdjustProjectName, @InvoiceAdjusPrice, @InvoiceAdjusNum, @DiscountRate, @DiscountAmount, @Despriction,@AdjustNCodeItemID)
";

			// Runs through the caller's DALExecuteArgs. The last argument is false here but true
			// in the delete.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parms, false);
		}

		/// <summary>
		/// Deletes all adjustment items of the given detail. When the detail has none, no rows
		/// change.
		/// </summary>
		public void DeleteByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
		{
			TSDbParameterCollection parms = new TSDbParameterCollection();
			string sqlText = @"
Delete from SMInvoiceAdjustPriceItem
where InvoiceDetailID=@InvoiceDetailID
";

			// The parameter is added after the SQL text is built. The position does not matter
			// because it is matched to @InvoiceDetailID by name.
			parms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parms, true);
		}
	}
}
