/*
 * Maps invoice detail rows in dbo.RPInvoiceDetail to inline T-SQL run through DBHelper. Insert,
 * Update and Delete each fill a TSDbParameterCollection and call ExecuteNonQuery, and Insert then
 * reads the new row's identity back from its parameter. Insert and Update both copy TotalAmount
 * into TotalAmountReal and OriginalTotalAmount into OriginalTotalAmountReal, and stamp ChangedBy
 * with args.LoginName and ChangeTime with the server's getdate(). UpdateStockBillHeaderCharge
 * shifts a stock bill header's ChargeAmount by a difference instead of overwriting it, GeDetail
 * returns a detail as a DataTable, and the constructor calls InitializeRuntime and then
 * RegisterInstance.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALRP;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLRP
{
    public partial class DALRPInvoiceDetail : IDALRPInvoiceDetail
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, out t_BigID InvoiceDetailID, t_BigID BDBillNo, t_BigID InvoiceNo, t_BigID ChargeNCodeID, t_Amount TotalAmount, t_Amount OriginalTotalAmount, t_Float DiscountRate, t_Amount DiscountAmount, t_Amount OriginalDiscountAmount, t_nDesc Description, t_Price BillPrice, t_Price OriginalBillPrice, t_Qty ChargeQty, t_nDesc ChargeName)
        {
            // The out parameter must be assigned before it can be wrapped, so this default value
            // is what gets bound; the real identity replaces it once the command has run.
            InvoiceDetailID = default(t_BigID);
            Description.IsNullToEmpty();
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // Only this parameter is built with the extra true argument, and it is the only one
            // read back afterwards: the SQL assigns scope_identity(), the identity produced by
            // this insert in this scope, to @InvoiceDetailID.
            parameters.Add(new TSDbParameter("InvoiceDetailID", (ITSDbType)InvoiceDetailID, true));
            parameters.Add(new TSDbParameter("BDBillNo", (ITSDbType)BDBillNo));
            parameters.Add(new TSDbParameter("InvoiceNo", (ITSDbType)InvoiceNo));
            parameters.Add(new TSDbParameter("ChargeNCodeID", (ITSDbType)ChargeNCodeID));
            parameters.Add(new TSDbParameter("TotalAmount", (ITSDbType)TotalAmount));
            parameters.Add(new TSDbParameter("OriginalTotalAmount", (ITSDbType)OriginalTotalAmount));
            parameters.Add(new TSDbParameter("DiscountRate", (ITSDbType)DiscountRate));
            parameters.Add(new TSDbParameter("DiscountAmount", (ITSDbType)DiscountAmount));
            parameters.Add(new TSDbParameter("OriginalDiscountAmount", (ITSDbType)OriginalDiscountAmount));
            parameters.Add(new TSDbParameter("Description", (ITSDbType)Description));
            parameters.Add(new TSDbParameter("BillPrice", (ITSDbType)BillPrice));
            parameters.Add(new TSDbParameter("OriginalBillPrice", (ITSDbType)OriginalBillPrice));
            parameters.Add(new TSDbParameter("ChargeQty", (ITSDbType)ChargeQty));
            // ChangedBy comes from the caller's login in args, wrapped as t_nUser, not from a
            // method argument.
            parameters.Add(new TSDbParameter("LoginName", (ITSDbType)new t_nUser((string)args.LoginName)));
            parameters.Add(new TSDbParameter("ChargeName", (ITSDbType)ChargeName));
            // @TotalAmount and @OriginalTotalAmount each fill two columns, so the Real columns
            // start equal to the entered amounts. InvoiceNo and BDBillNo are written only here;
            // Update has no way to change them.
            string commandText = "\r\ninsert\tdbo.RPInvoiceDetail\r\n(\tInvoiceNo, BDBillNo, \r\n\tChargeNCodeID,\r\n\tChargeQty,\r\n\tBillPrice, OriginalBillPrice, \r\n\tTotalAmount, TotalAmountReal, OriginalTotalAmount, OriginalTotalAmountReal, \r\n\tDiscountRate, DiscountAmount, OriginalDiscountAmount, \r\n\tDescription, ChangedBy, ChangeTime, ChargeName\t)\r\nvalues\r\n(\t@InvoiceNo, @BDBillNo, \r\n\t@ChargeNCodeID,\r\n\t@ChargeQty, \r\n\t@BillPrice, @OriginalBillPrice, \r\n\t@TotalAmount, @TotalAmount, @OriginalTotalAmount, @OriginalTotalAmount, \r\n\t@DiscountRate, @DiscountAmount, @OriginalDiscountAmount, \r\n\t@Description, @LoginName, getdate(), @ChargeName\t)\r\n\t\r\nset\t@InvoiceDetailID = scope_identity()\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);
            // Copies the identity out of the parameter after execution. For example, if the insert
            // produced identity 5001, InvoiceDetailID holds 5001 when the method returns.
            InvoiceDetailID.SetValueWithObject(((TSDbParameter)parameters["InvoiceDetailID"]).Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ChargeNCodeID, t_Amount TotalAmount, t_Amount OriginalTotalAmount, t_Float DiscountRate, t_Amount DiscountAmount, t_Amount OriginalDiscountAmount, t_nDesc Description, t_Price BillPrice, t_Price OriginalBillPrice, t_Qty ChargeQty, t_nDesc ChargeName)
        {
            Description.IsNullToEmpty();
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // InvoiceDetailID serves only as the where-clause key. If no row matches, the
            // statement updates nothing.
            parameters.Add(new TSDbParameter("InvoiceDetailID", (ITSDbType)InvoiceDetailID));
            parameters.Add(new TSDbParameter("ChargeNCodeID", (ITSDbType)ChargeNCodeID));
            parameters.Add(new TSDbParameter("TotalAmount", (ITSDbType)TotalAmount));
            parameters.Add(new TSDbParameter("OriginalTotalAmount", (ITSDbType)OriginalTotalAmount));
            parameters.Add(new TSDbParameter("DiscountRate", (ITSDbType)DiscountRate));
            parameters.Add(new TSDbParameter("DiscountAmount", (ITSDbType)DiscountAmount));
            parameters.Add(new TSDbParameter("OriginalDiscountAmount", (ITSDbType)OriginalDiscountAmount));
            parameters.Add(new TSDbParameter("Description", (ITSDbType)Description));
            parameters.Add(new TSDbParameter("BillPrice", (ITSDbType)BillPrice));
            parameters.Add(new TSDbParameter("OriginalBillPrice", (ITSDbType)OriginalBillPrice));
            parameters.Add(new TSDbParameter("ChargeQty", (ITSDbType)ChargeQty));
            parameters.Add(new TSDbParameter("LoginName", (ITSDbType)new t_nUser((string)args.LoginName)));
            parameters.Add(new TSDbParameter("ChargeName", (ITSDbType)ChargeName));
            // The Real columns are set again from the same parameters on every update. Any value
            // they held that differed from TotalAmount or OriginalTotalAmount is lost.
            string commandText = "\r\n\r\nupdate\tdbo.RPInvoiceDetail\r\nset\tChargeNCodeID = @ChargeNCodeID,\r\n\tTotalAmount = @TotalAmount,\r\n\tTotalAmountReal = @TotalAmount,\r\n\tOriginalTotalAmount = @OriginalTotalAmount,\r\n\tOriginalTotalAmountReal = @OriginalTotalAmount,\r\n\tDiscountRate = @DiscountRate,\r\n\tDiscountAmount = @DiscountAmount,\r\n\tOriginalDiscountAmount = @OriginalDiscountAmount,\r\n\tChargeQty = @ChargeQty,\r\n\tBillPrice = @BillPrice, \r\n\tOriginalBillPrice = @OriginalBillPrice, \r\n\tDescription = @Description,\r\n\tChangedBy = @LoginName,\r\n\tChangeTime = getdate(),\r\n    ChargeName = @ChargeName\r\nwhere\tInvoiceDetailID = @InvoiceDetailID\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", (ITSDbType)InvoiceDetailID));
            // Removes the matching detail row only. IMStockBillHeader.ChargeAmount is not adjusted
            // here; that is done by the separate UpdateStockBillHeaderCharge call.
            string commandText = "\r\ndelete dbo.RPInvoiceDetail\r\nwhere\tInvoiceDetailID = @InvoiceDetailID\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateStockBillHeaderCharge(DALExecuteArgs args, t_BigID StockBillNo, t_Amount TotalAmount, t_Amount TotalAmount4Org)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockBillNo", (ITSDbType)StockBillNo));
            parameters.Add(new TSDbParameter("TotalAmount", (ITSDbType)TotalAmount));
            parameters.Add(new TSDbParameter("TotalAmount4Org", (ITSDbType)TotalAmount4Org));
            // Applies a difference, not a new total: a null ChargeAmount counts as 0, the old
            // amount is subtracted and the new one added. For example, ChargeAmount 100 with
            // TotalAmount4Org 30 and TotalAmount 45 becomes 100 - 30 + 45 = 115. If no header has
            // this StockBillNo, nothing changes.
            string commandText = "\r\nupdate\t dbo.IMStockBillHeader\r\n\tset\tChargeAmount = isnull(ChargeAmount,0) - @TotalAmount4Org + @TotalAmount\r\n\twhere\t@StockBillNo = StockBillNo\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GeDetail(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", (ITSDbType)InvoiceDetailID));
            string commandText = "\r\nselect *\r\nfrom dbo.RPInvoiceDetail\r\nwhere\tInvoiceDetailID = @InvoiceDetailID\r\n";
            // The select * returns every column of the rows whose InvoiceDetailID matches. The
            // object returned by ExecuteQueryUnCommitted is cast straight to DataTable.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, parameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DALRPInvoiceDetail()
        {
            // InitializeRuntime runs before RegisterInstance receives this, so every new instance
            // goes through both steps in this order.
            InitializeRuntime();
            RegisterInstance(this);
        }

        /// <summary>
        /// Static, so it needs no instance, yet the constructor calls it again each time an
        /// instance is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            c.h.dr();
        }
    }
}
