/*
 * Reads and writes purchase order detail rows in dbo.PMPurchaseOrderDetail, joined where needed to
 * the order header, item base and invoice detail tables. Each method builds T-SQL text, fills a
 * TSDbParameterCollection and runs it through DBHelper with the caller's DALExecuteArgs. The same
 * DALExecuteArgs supplies the login name that write methods stamp into ChangedBy, next to a
 * server-side getdate() in ChangeTime. Insert passes the new row's identity back through an out
 * parameter. The query methods return DataTables. The class keeps no fields, so calls share no
 * state and need no set order.
 */
using System;
using System.Collections.Generic;
using CYSAREX.DWPUB.BLL;
using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLPM
{
    /// <summary>
    /// Implements the purchase order detail data-access contract and holds no fields, so one
    /// instance can serve any number of calls; every value travels in through method arguments and
    /// out through return values or out parameters.
    /// </summary>
    public class DALPurchaseOrderDetail : ZENROVIO.IDALPM.IDALPurchaseOrderDetail
    {
        #region IDALPurchaseOrderDetail 成员

        /// <summary>
        /// Adds one detail row under the order PurchaseOrderNo and returns its generated key in
        /// PurchaseOrderDetailID. TaxRate and DiscountRate are taken as percentages and stored as
        /// fractions. ChangedBy and ChangeTime are filled from the caller's login and the server
        /// clock, not from arguments.
        /// </summary>
        public void Insert(DALExecuteArgs args,
                           t_BigID PurchaseOrderNo, out t_BigID PurchaseOrderDetailID,
                           t_BigID SupplierNCodeID, t_BigID ItemNCodeID,
                           t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
                           t_ID UOMID, t_Qty PurchaseQty,
                           t_ID SndUOMID, t_Float SndUOMRate, t_Qty SndPurchaseQty,
                           t_Price BillPrice, t_Price OriginalBillPrice, t_Price BillPrice4Tax, t_Price OriginalBillPrice4Tax,
                           t_Price RealBillPrice4Tax, t_Price OriginalRealBillPrice4Tax,
                           t_Float TaxRate, t_Amount TaxAmount, t_Amount OriginalTaxAmount,
                           t_Amount TotalAmount, t_Amount OriginalTotalAmount,
                           t_Float DiscountRate, t_Amount DiscountAmount, t_Amount OriginalDiscountAmount,
                           t_Amount TotalAmount4Tax, t_Amount OriginalTotalAmount4Tax,
                           t_nDesc Description,
						   t_BigID SourceApplicationNo, t_BigID SourceApplicationDetialID, t_DTSmall PromiseDate, t_Price PurchaseLatestPrice,
						   t_Price OriginalPurchaseLatestPrice, t_Bool IsLockRate, t_ID PurchaseUOMID, t_Qty CommonQty, t_BigID LatestSupplierNCodeID, 
                           t_BigID ProductionPutItemDetailID, t_nDesc SupplierColor, t_nDesc SupplierItemCode, t_nDesc SupplierItemName, t_nDesc SMDetailCustomBrand,
t_BigID BOMCustomerAutoID, t_Qty MinComputePriceArea, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_Qty CustomerTare)
        {
            // The rates are divided by 100 inside the SQL, so a caller passing TaxRate 13 stores
            // 0.13 and DiscountRate 5 stores 0.05. Update applies the same conversion, so the two
            // statements must change together. scope_identity() returns the identity created by
            // this insert in this scope, which keeps identities from other scopes out of the
            // result.
            string SQL = @"
insert	dbo.PMPurchaseOrderDetail
	(	PurchaseOrderNo, SupplierNCodeID, 
		ItemNCodeID, ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6, UOMID, PurchaseQty, SndUOMID, SndUOMRate, SndPurchaseQty,	
		BillPrice, OriginalBillPrice, BillPrice4Tax, OriginalBillPrice4Tax, RealBillPrice4Tax, OriginalRealBillPrice4Tax, 
		TaxRate, TaxAmount, OriginalTaxAmount, 
		TotalAmount, OriginalTotalAmount, 
		DiscountRate, DiscountAmount, OriginalDiscountAmount, 
		TotalAmount4Tax, OriginalTotalAmount4Tax, 		
		Description, ChangedBy, ChangeTime,
		SourceApplicationNo, SourceApplicationDetialID, PromiseDate, PurchaseLatestPrice,
		OriginalPurchaseLatestPrice,IsLockRate, PurchaseUOMID, CommonQty, LatestSupplierNCodeID, 
        SupplierColor, SupplierItemCode, SupplierItemName,SMDetailCustomBrand,BOMCustomerAutoID, MinComputePriceArea, InvoiceNo, InvoiceDetailID,
        CustomerTare )
	values(	@PurchaseOrderNo, @SupplierNCodeID, 
		@ItemNCodeID, @ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6, @UOMID, @PurchaseQty, @SndUOMID, 
		@SndUOMRate, @SndPurchaseQty, @BillPrice, @OriginalBillPrice, @BillPrice4Tax, @OriginalBillPrice4Tax, @RealBillPrice4Tax, @OriginalRealBillPrice4Tax,  
		(@TaxRate/100), @TaxAmount, @OriginalTaxAmount, 
		@TotalAmount, @OriginalTotalAmount, 
		(@DiscountRate/100), @DiscountAmount, @OriginalDiscountAmount, 
		@TotalAmount4Tax, @OriginalTotalAmount4Tax, 		
		@Description, @LoginName, getdate(),
		@SourceApplicationNo, @SourceApplicationDetialID, @PromiseDate, @PurchaseLatestPrice,
		@OriginalPurchaseLatestPrice,@IsLockRate, @PurchaseUOMID, @CommonQty, @LatestSupplierNCodeID , 
        @SupplierColor,@SupplierItemCode, @SupplierItemName, @SMDetailCustomBrand,@BOMCustomerAutoID, @MinComputePriceArea, @InvoiceNo, @InvoiceDetailID,
        @CustomerTare )

	set	@PurchaseOrderDetailID = scope_identity()
";
            // C# requires an out parameter to be assigned before it is read. The default value
            // also serves as the initial value of the output parameter below, and execution
            // overwrites it.
            PurchaseOrderDetailID = default(t_BigID);
            TSDbParameterCollection parameters = new TSDbParameterCollection();

            Description.IsNullToEmpty();

            parameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
            // This parameter carries the extra true flag because the SQL sets
            // @PurchaseOrderDetailID from scope_identity() and the value is read back from the
            // collection after execution; the other parameters are inputs only.
            parameters.Add(new TSDbParameter("PurchaseOrderDetailID", PurchaseOrderDetailID, true));
            parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            parameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            parameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            parameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            parameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            parameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            parameters.Add(new TSDbParameter("UOMID", UOMID));
            parameters.Add(new TSDbParameter("PurchaseQty", PurchaseQty));
            parameters.Add(new TSDbParameter("SndUOMID", SndUOMID));
            parameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            parameters.Add(new TSDbParameter("SndPurchaseQty", SndPurchaseQty));
            parameters.Add(new TSDbParameter("BillPrice", BillPrice));
            parameters.Add(new TSDbParameter("OriginalBillPrice", OriginalBillPrice));
            parameters.Add(new TSDbParameter("BillPrice4Tax", BillPrice4Tax));
            parameters.Add(new TSDbParameter("OriginalBillPrice4Tax", OriginalBillPrice4Tax));
            parameters.Add(new TSDbParameter("RealBillPrice4Tax", RealBillPrice4Tax));
            parameters.Add(new TSDbParameter("OriginalRealBillPrice4Tax", OriginalRealBillPrice4Tax));
            parameters.Add(new TSDbParameter("TaxRate", TaxRate));
            parameters.Add(new TSDbParameter("TaxAmount", TaxAmount));
            parameters.Add(new TSDbParameter("OriginalTaxAmount", OriginalTaxAmount));
            parameters.Add(new TSDbParameter("TotalAmount", TotalAmount));
            parameters.Add(new TSDbParameter("OriginalTotalAmount", OriginalTotalAmount));
            parameters.Add(new TSDbParameter("DiscountRate", DiscountRate));
            parameters.Add(new TSDbParameter("DiscountAmount", DiscountAmount));
            parameters.Add(new TSDbParameter("OriginalDiscountAmount", OriginalDiscountAmount));
            parameters.Add(new TSDbParameter("TotalAmount4Tax", TotalAmount4Tax));
            parameters.Add(new TSDbParameter("OriginalTotalAmount4Tax", OriginalTotalAmount4Tax));
            parameters.Add(new TSDbParameter("Description", Description));
            // The login name comes from the execution arguments rather than from a method
            // parameter, so callers cannot choose what is written to ChangedBy.
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("SourceApplicationNo", SourceApplicationNo));
            parameters.Add(new TSDbParameter("SourceApplicationDetialID", SourceApplicationDetialID));
            parameters.Add(new TSDbParameter("PromiseDate", PromiseDate));
            parameters.Add(new TSDbParameter("PurchaseLatestPrice", PurchaseLatestPrice));
            parameters.Add(new TSDbParameter("OriginalPurchaseLatestPrice", OriginalPurchaseLatestPrice));
            parameters.Add(new TSDbParameter("IsLockRate", IsLockRate));
            parameters.Add(new TSDbParameter("PurchaseUOMID", PurchaseUOMID));
            parameters.Add(new TSDbParameter("CommonQty", CommonQty));
            parameters.Add(new TSDbParameter("LatestSupplierNCodeID", LatestSupplierNCodeID));
            parameters.Add(new TSDbParameter("ProductionPutItemDetailID", ProductionPutItemDetailID));
            parameters.Add(new TSDbParameter("SupplierColor", SupplierColor));
            parameters.Add(new TSDbParameter("SupplierItemCode", SupplierItemCode));
            parameters.Add(new TSDbParameter("SupplierItemName", SupplierItemName));
            parameters.Add(new TSDbParameter("SMDetailCustomBrand", SMDetailCustomBrand));
            parameters.Add(new TSDbParameter("BOMCustomerAutoID", BOMCustomerAutoID));
            parameters.Add(new TSDbParameter("MinComputePriceArea", MinComputePriceArea));
            parameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("CustomerTare", CustomerTare));
            // The insert and the identity assignment run as one command text, so the identity is
            // already in the output parameter when this call returns.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameters, true);
            // Copies the identity value from the collection into the caller's out variable. The
            // lookup is by parameter name, so that name must match the one used when the parameter
            // was added and the variable set in the SQL.
            PurchaseOrderDetailID.SetValueWithObject(parameters["PurchaseOrderDetailID"].Value);

        }

        /// <summary>
        /// Overwrites the editable columns of the row whose key is PurchaseOrderDetailID.
        /// PurchaseOrderNo, InvoiceNo and InvoiceDetailID are not in the set list, so a detail row
        /// cannot move to another order or invoice through this method. If no row has that key, the
        /// statement changes nothing.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID PurchaseOrderDetailID,
                           t_BigID SupplierNCodeID, t_BigID ItemNCodeID,
                           t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
                           t_ID UOMID, t_Qty PurchaseQty,
                           t_ID SndUOMID, t_Float SndUOMRate, t_Qty SndPurchaseQty,
                           t_Price BillPrice, t_Price OriginalBillPrice, t_Price BillPrice4Tax, t_Price OriginalBillPrice4Tax,
                           t_Price RealBillPrice4Tax, t_Price OriginalRealBillPrice4Tax,
                           t_Float TaxRate, t_Amount TaxAmount, t_Amount OriginalTaxAmount,
                           t_Amount TotalAmount, t_Amount OriginalTotalAmount,
                           t_Float DiscountRate, t_Amount DiscountAmount, t_Amount OriginalDiscountAmount,
                           t_Amount TotalAmount4Tax, t_Amount OriginalTotalAmount4Tax,
                           t_nDesc Description,
						   t_BigID SourceApplicationNo, t_BigID SourceApplicationDetialID, t_DTSmall PromiseDate, t_Price PurchaseLatestPrice,
						   t_Price OriginalPurchaseLatestPrice, t_Bool IsLockRate, t_ID PurchaseUOMID, t_Qty CommonQty, t_BigID LatestSupplierNCodeID, 
                           t_nDesc SupplierColor, t_nDesc SupplierItemCode, t_nDesc SupplierItemName, t_nDesc SMDetailCustomBrand,
                           t_BigID BOMCustomerAutoID, t_Qty MinComputePriceArea, t_Qty CustomerTare)
        {
            // Every listed column is replaced, so callers must pass the full current state of the
            // row, not just the changed fields. TaxRate and DiscountRate go through the same /100
            // conversion as in Insert: a caller passing 17 stores 0.17.
            string SQL = @"
update	dbo.PMPurchaseOrderDetail
set SupplierNCodeID = @SupplierNCodeID,
    ItemNCodeID = @ItemNCodeID,
    ItemAttrib1 = @ItemAttrib1,
    ItemAttrib2 = @ItemAttrib2,
    ItemAttrib3 = @ItemAttrib3,
    ItemAttrib4 = @ItemAttrib4,
    ItemAttrib5 = @ItemAttrib5,
    ItemAttrib6 = @ItemAttrib6,
    UOMID = @UOMID,
    PurchaseQty = @PurchaseQty,
    SndUOMID = @SndUOMID,
    SndUOMRate = @SndUOMRate,
    SndPurchaseQty = @SndPurchaseQty,
    BillPrice = @BillPrice,
    OriginalBillPrice = @OriginalBillPrice,
    BillPrice4Tax = @BillPrice4Tax,
    OriginalBillPrice4Tax = @OriginalBillPrice4Tax,
    RealBillPrice4Tax = @RealBillPrice4Tax,
    OriginalRealBillPrice4Tax = @OriginalRealBillPrice4Tax,
    TaxRate = (@TaxRate/100),
    TaxAmount = @TaxAmount,
    OriginalTaxAmount = @OriginalTaxAmount,
    TotalAmount = @TotalAmount,
    OriginalTotalAmount = @OriginalTotalAmount,
    DiscountRate = (@DiscountRate/100),
    DiscountAmount = @DiscountAmount,
    OriginalDiscountAmount = @OriginalDiscountAmount,
    TotalAmount4Tax = @TotalAmount4Tax,
    OriginalTotalAmount4Tax = @OriginalTotalAmount4Tax,
    Description = @Description,
    ChangedBy = @LoginName,
    ChangeTime = getdate(),
    SourceApplicationNo = @SourceApplicationNo,
    SourceApplicationDetialID = @SourceApplicationDetialID,
    PromiseDate = @PromiseDate,
    PurchaseLatestPrice = @PurchaseLatestPrice,
    OriginalPurchaseLatestPrice = @OriginalPurchaseLatestPrice,
    IsLockRate = @IsLockRate,
    PurchaseUOMID = @PurchaseUOMID,
    CommonQty = @CommonQty,
    LatestSupplierNCodeID = @LatestSupplierNCodeID,
    SupplierColor = @SupplierColor,
    SupplierItemCode = @SupplierItemCode,
    SupplierItemName = @SupplierItemName,
    SMDetailCustomBrand = @SMDetailCustomBrand,
    BOMCustomerAutoID = @BOMCustomerAutoID,
    MinComputePriceArea = @MinComputePriceArea,
    CustomerTare = @CustomerTare
where PurchaseOrderDetailID = @PurchaseOrderDetailID

";
            // Only input parameters are used here; unlike Insert, nothing is read back after
            // execution.
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            Description.IsNullToEmpty();
            
            parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            parameters.Add(new TSDbParameter("PurchaseOrderDetailID", PurchaseOrderDetailID));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            parameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            parameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            parameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            parameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            parameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            parameters.Add(new TSDbParameter("UOMID", UOMID));
            parameters.Add(new TSDbParameter("PurchaseQty", PurchaseQty));
            parameters.Add(new TSDbParameter("SndUOMID", SndUOMID));
            parameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            parameters.Add(new TSDbParameter("SndPurchaseQty", SndPurchaseQty));
            parameters.Add(new TSDbParameter("BillPrice", BillPrice));
            parameters.Add(new TSDbParameter("OriginalBillPrice", OriginalBillPrice));
            parameters.Add(new TSDbParameter("BillPrice4Tax", BillPrice4Tax));
            parameters.Add(new TSDbParameter("OriginalBillPrice4Tax", OriginalBillPrice4Tax));
            parameters.Add(new TSDbParameter("RealBillPrice4Tax", RealBillPrice4Tax));
            parameters.Add(new TSDbParameter("OriginalRealBillPrice4Tax", OriginalRealBillPrice4Tax));
            parameters.Add(new TSDbParameter("TaxRate", TaxRate));
            parameters.Add(new TSDbParameter("TaxAmount", TaxAmount));
            parameters.Add(new TSDbParameter("OriginalTaxAmount", OriginalTaxAmount));
            parameters.Add(new TSDbParameter("TotalAmount", TotalAmount));
            parameters.Add(new TSDbParameter("OriginalTotalAmount", OriginalTotalAmount));
            parameters.Add(new TSDbParameter("DiscountRate", DiscountRate));
            parameters.Add(new TSDbParameter("DiscountAmount", DiscountAmount));
            parameters.Add(new TSDbParameter("OriginalDiscountAmount", OriginalDiscountAmount));
            parameters.Add(new TSDbParameter("TotalAmount4Tax", TotalAmount4Tax));
            parameters.Add(new TSDbParameter("OriginalTotalAmount4Tax", OriginalTotalAmount4Tax));
            parameters.Add(new TSDbParameter("Description", Description));
            // ChangedBy is refreshed on every update from the current login, and ChangeTime from
            // getdate() in the statement.
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("SourceApplicationNo", SourceApplicationNo));
            parameters.Add(new TSDbParameter("SourceApplicationDetialID", SourceApplicationDetialID));
            parameters.Add(new TSDbParameter("PromiseDate", PromiseDate));
            parameters.Add(new TSDbParameter("PurchaseLatestPrice", PurchaseLatestPrice));
            parameters.Add(new TSDbParameter("OriginalPurchaseLatestPrice", OriginalPurchaseLatestPrice));
            parameters.Add(new TSDbParameter("IsLockRate", IsLockRate));
            parameters.Add(new TSDbParameter("PurchaseUOMID", PurchaseUOMID));
            parameters.Add(new TSDbParameter("CommonQty", CommonQty));
            parameters.Add(new TSDbParameter("LatestSupplierNCodeID", LatestSupplierNCodeID));
            parameters.Add(new TSDbParameter("SupplierColor", SupplierColor));
            parameters.Add(new TSDbParameter("SupplierItemCode", SupplierItemCode));
            parameters.Add(new TSDbParameter("SupplierItemName", SupplierItemName));
            parameters.Add(new TSDbParameter("SMDetailCustomBrand", SMDetailCustomBrand));
            parameters.Add(new TSDbParameter("BOMCustomerAutoID", BOMCustomerAutoID));
            parameters.Add(new TSDbParameter("MinComputePriceArea", MinComputePriceArea));
            parameters.Add(new TSDbParameter("CustomerTare", CustomerTare));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameters, true);
        }

        /// <summary>
        /// Removes a single detail row by its key. A key that matches nothing deletes zero rows,
        /// and this code raises no error for that.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID PurchaseOrderDetailID)
        {
            // Other tables may refer to this detail row, for example through the invoice detail
            // join in the lookup below; this statement touches only dbo.PMPurchaseOrderDetail.
            string SQL = @"
delete dbo.PMPurchaseOrderDetail
where PurchaseOrderDetailID = @PurchaseOrderDetailID
";
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("PurchaseOrderDetailID", PurchaseOrderDetailID));
                
            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameters, true);
        }

        /// <summary>
        /// Removes every detail row of one order, matched on PurchaseOrderNo. An order without
        /// details simply deletes nothing. This method does not touch the header row in any table.
        /// </summary>
        public void DeleteByHeader(DALExecuteArgs args, t_BigID PurchaseOrderNo)
        {
            string SQL = @"
delete dbo.PMPurchaseOrderDetail
where PurchaseOrderNo = @PurchaseOrderNo
";
            TSDbParameterCollection parameters = new TSDbParameterCollection();
                
            parameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameters, true);
        }
        /// <summary>
        /// Returns all detail rows of one order in a DataTable, built through
        /// DBHelper.ExecuteQueryUnCommitted. An order with no details yields a table with no rows.
        /// </summary>
        public DataTable GetPurchaseOrderDetail4HeaderNo(DALExecuteArgs args, t_BigID PurchaseOrderNo)
        {
            // select * makes the result columns follow the table layout. TaxRate and DiscountRate
            // come back as the stored fractions, for example 0.13 rather than the 13 that was
            // passed to Insert or Update.
            string SQL = @"
select *
from dbo.PMPurchaseOrderDetail
where PurchaseOrderNo = @PurchaseOrderNo
";
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            
            parameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL, parameters);
        }

		/// <summary>
		/// 更新采购订单明细的审核状态
		/// </summary>
		public void DALPurchaseOrderDetail_Update4MaterialSale(DALExecuteArgs args, t_BigID PurchaseOrderNo, t_Bool CheckStatus)
		{
			// Sets CheckStatus on every detail row of the order at once, not on a single line.
			// ChangedBy and ChangeTime are stamped on each of those rows in the same statement.
			string SQL = @" 
update	dbo.PMPurchaseOrderDetail 
set CheckStatus = @CheckStatus, 
    ChangedBy = @LoginName,
    ChangeTime = getdate()
where PurchaseOrderNo = @PurchaseOrderNo 
";
			TSDbParameterCollection parameters = new TSDbParameterCollection();
            // The login name is taken from the execution arguments, as in the other write methods.
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
			parameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
			parameters.Add(new TSDbParameter("CheckStatus", CheckStatus));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameters, true);
		}

        /// <summary>
        /// 查询采购订单明细（通过发票明细ID）
        /// </summary>
        public DataTable GetPMPurchaseOrderDetailByInvoiceDetailID(DALExecuteArgs args, t_nDesc InvoiceDetailID)
        {
            // Collects the invoice detail ids as canonical integer text. Only these strings reach
            // the SQL text built further down, because the list cannot be passed as a single
            // parameter.
            List<string> ids = new List<string>();
            // Convert.ToString turns a null Value into an empty string. That case skips parsing
            // and falls through to the empty-list branch.
            string idText = Convert.ToString(InvoiceDetailID.Value);
            if (!string.IsNullOrEmpty(idText))
            {
                // The input is a comma-separated list. Each piece is handled on its own, so one
                // bad piece is dropped without affecting the others.
                foreach (string part in idText.Split(','))
                {
                    long id;
                    // Spaces and single quotes are trimmed before parsing, so quoted lists are
                    // accepted. Pieces that do not parse as long are skipped. Trace: "12,
                    // '34',abc" gives 12 and 34, and abc is discarded.
                    if (long.TryParse(part.Trim(' ', '\''), out id))
                    {
                        // Writing back id.ToString() rather than the original text normalises each
                        // entry. For example, " 007" becomes "7", and no characters other than an
                        // optional sign and digits are added to the list.
                        ids.Add(id.ToString());
                    }
                }
            }
            // With no valid ids the list becomes the literal null. The clause then reads in
            // (null), which matches no row, so the query returns an empty table instead of failing
            // on an empty in ().
            string idList = ids.Count > 0 ? string.Join(",", ids.ToArray()) : "null";

            // Returns the order coding and type plus item name and model for detail rows linked to
            // the given invoice details. The join also requires all six attributes, the quantity
            // and the second-unit quantity to equal the invoice detail's values; isnull maps
            // missing numbers to 0 and missing texts to ''. So a detail whose PurchaseQty is 10
            // while the invoice line's InvoiceQty is 8 is excluded.
            string SQL = string.Format(@"
select 
	ph.BillCoding as PurchaseOrderCoding,ph.PurchaseOrderNo,ph.PurchaseBillType,
	pd.InvoiceDetailID,pd.InvoiceNo,
	pd.ItemNCodeID,ib.NCodeName as ItemNCodeName,
    pd.ItemAttrib1,pd.ItemAttrib2,pd.ItemAttrib3,pd.ItemAttrib4,pd.ItemAttrib5,pd.ItemAttrib6,ib.ItemModel 
from dbo.PMPurchaseOrderDetail pd 
inner join PMPurchaseOrderHeader ph on pd.PurchaseOrderNo = ph.PurchaseOrderNo
inner join MMItemBase ib on pd.ItemNCodeID = ib.NCodeItemID
inner join SMInvoiceDetail smd on pd.InvoiceDetailID = smd.InvoiceDetailID and 
    isnull(pd.ItemAttrib1,0) = isnull(smd.ItemAttrib1,0) and 
    isnull(pd.ItemAttrib2,0) = isnull(smd.ItemAttrib2,0) and 
    isnull(pd.ItemAttrib3,0) = isnull(smd.ItemAttrib3,0) and 
    isnull(pd.ItemAttrib4,'') = isnull(smd.ItemAttrib4,'') and 
    isnull(pd.ItemAttrib5,'') = isnull(smd.ItemAttrib5,'') and 
    isnull(pd.ItemAttrib6,'') = isnull(smd.ItemAttrib6,'') and
    isnull(pd.PurchaseQty,0) = isnull(smd.InvoiceQty,0) and 
    isnull(pd.SndPurchaseQty,0) = isnull(smd.SndInvoiceQty,0) 
where  
    isnull(pd.InvoiceDetailID,0) in ({0})
", idList);
            // No parameter collection is passed here, because the ids are already written into the
            // SQL text.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQL);
        }

        #endregion
    }
}
