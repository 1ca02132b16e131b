/*
 * Turns data-layer result tables into ledger reports by adding each row's period movement and
 * closing balance, then hands the finished table back through args.SelectResult. The fund-book
 * method works per row as debit minus credit. The vendor method sorts its rows and carries one
 * running balance down from an opening figure. The vendor list method works per row from each
 * row's own opening balance. All three leave the data layer to choose the rows.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALAM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;
using ZENROVIO.DALFactoryAM;
namespace ZENROVIO.BLLAM
{
    /// <summary>
    /// 应收往来账， 对应表t_RPCurrent ORM系统
    ///</summary>
    public partial class BLLRPCurrent : BLLObjectBase
    {
        /// <summary>
        /// 资金账簿归总，计算本期发生额和本期余额。
        /// </summary>
        /// <param name="args">数据参数</param>
        /// <param name="BookDate">单据日期开始段。</param>
        /// <param name="BookDateTo">单据日期结束段。</param>
        /// <param name="BankNCodeID">银行帐号的ID。这个ID应该是内部银行账号ID。</param>
        /// <param name="AccountNCodeID">会计科目的ID。</param>
        /// <param name="IsForBidden">期初余额的属性。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AccountForCMFundBook(DALExecuteArgs args, t_DTSmall BookDate, t_DTSmall BookDateTo, t_BigID BankNCodeID, t_BigID AccountNCodeID,t_Bool IsForBidden)
        {
            // Only this method treats a DBNull amount as 0; the two vendor methods convert cells
            // directly.
            DataTable ary = (DataTable)mRPCurrent.DALRPCurrent_AccountForCMFundBook(args, BookDate, BookDateTo, BankNCodeID, AccountNCodeID,IsForBidden);
        // The columns are added only if the query has not already returned them, so a returned
        // column is overwritten in place.
        if (ary.Columns["CurrentBalance"] == null)
            ary.Columns.Add("CurrentBalance", typeof(decimal));
             if (ary.Columns["CurrentAmount"] == null)
            ary.Columns.Add("CurrentAmount", typeof(decimal));

        foreach (DataRow record in ary.Rows)
        {
            decimal CreditAmount = record["CreditAmount"] == System.DBNull.Value ? 0 : Convert.ToDecimal(record["CreditAmount"]);
            decimal DebitAmount = record["DebitAmount"] == System.DBNull.Value ? 0 : Convert.ToDecimal(record["DebitAmount"]);
            decimal OldBalance = record["OldBalance"] == System.DBNull.Value ? 0 : Convert.ToDecimal(record["OldBalance"]);
            // A positive movement means debit exceeded credit, for example debit 500 and credit
            // 200 give 300.
            record["CurrentAmount"] = DebitAmount - CreditAmount;
            // Each row's closing balance comes from its own OldBalance, not from the row before
            // it, so row order does not matter here.
            record["CurrentBalance"] = OldBalance + (DebitAmount - CreditAmount);
        }

            #region 返回结果。
            args.SelectResult = ary;
            #endregion
        }

        /// <summary>
        /// 应付款归总。
        /// </summary>
        /// <param name="BillDate">单据日期的开始段。</param>
        /// <param name="BillDateTo">单据日期的结束段。</param>
        /// <param name="SupplierNCodeID">供应商的内码。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AccountForVenderAmount(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_BigID SupplierNCodeID)
        {
            // These start at default and are filled as out parameters by the data-layer call
            // below; a null Value is later read as 0.
            t_Amount OldBalance = default(t_Amount);
            t_Amount ReturnsBalance = default(t_Amount);
            t_Amount OthersBalance = default(t_Amount);

            // 1. 获取应付款的归算数据。
            DataTable ary = mRPCurrent.DALRPCurrent_AccountForPurchaseInStock(args, out ReturnsBalance, out OthersBalance, out OldBalance, BillDate, BillDateTo, SupplierNCodeID);

            // An empty table is returned unchanged, without sorting or balances.
            if (ary.Rows.Count > 0)
            {
                // 2. 排序。
                ary.DefaultView.Sort = "BillDate,BillTypeSeq,BillID";
                // ToTable builds a new table in the sorted order, which the index-based loop and
                // its look-back at the previous row depend on.
                ary = ary.DefaultView.ToTable();

                decimal balance = 0;
                int Cursor = 0;
                for (Cursor = 0; Cursor < ary.Rows.Count; Cursor++)
                {
                    DataRow Record = ary.Rows[Cursor];
                    decimal CurrentPurchaseAmount = Convert.ToDecimal(Record["CurrentPurchaseAmount"]);
                    decimal CurrentPaymentAmount = Convert.ToDecimal(Record["CurrentPaymentAmount"]);
                    decimal OriginalAmount4Discount = Convert.ToDecimal(Record["OriginalAmount4Discount"]);

                    // Only the first row takes the opening figure; every later row continues from
                    // the closing balance of the row before it.
                    if (Cursor == 0)
                    {
                        // For example, old balance 1000, returns 100 and others 50 give an opening
                        // of 850.
                        balance = (OldBalance.Value ?? 0m) - (ReturnsBalance.Value ?? 0m) - (OthersBalance.Value ?? 0m);
                    }
                    else
                    {
                        // This reads the CurrentBalance written in the previous pass, so rows must
                        // be handled strictly in order.
                        balance = Convert.ToDecimal(ary.Rows[Cursor - 1]["CurrentBalance"]);
                    }

                    Record["OldBalance"] = balance;

                    // Continuing the example, purchases 300, payments 200 and discount 10 give 90,
                    // so CurrentBalance becomes 940.
                    decimal LocalCurrAmount = CurrentPurchaseAmount - CurrentPaymentAmount - OriginalAmount4Discount;

                    Record["CurrentBalance"] = balance + LocalCurrAmount;
                }
            }

            #region 返回结果。
            args.SelectResult = ary;
            #endregion
        }



        /// <summary>
        /// 应付款归总 部分业务为性能问题抽离。
        /// </summary>
        /// <param name="BillDate">单据日期的开始段。</param>
        /// <param name="BillDateTo">单据日期的结束段。</param>
        /// <param name="SupplierNCodeID">供应商的内码。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AccountForVenderAmountList(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_BigID SupplierNCodeID)
        {
            
            // 1. 获取应付款的归算数据。
            DataTable ary = mRPCurrent.DALRPCurrent_AccountForPurchaseInStockList(args, BillDate, BillDateTo, SupplierNCodeID);

            // Columns added here are given no type, so they take the DataTable default string type
            // and the decimals are stored as text.
            if (ary.Columns["CurrentAmount"] == null)
                ary.Columns.Add("CurrentAmount");
            if (ary.Columns["CurrentBalance"] == null)
                ary.Columns.Add("CurrentBalance");

            foreach (DataRow Record in ary.Rows)
            {
                // These values are converted with no DBNull check, so a null cell makes
                // Convert.ToDecimal throw.
                decimal OldBalance = Convert.ToDecimal(Record["OldBalance"]);
                decimal CurrentPurchaseAmount = Convert.ToDecimal(Record["CurrentPurchaseAmount"]);
                decimal CurrentPaymentAmount = Convert.ToDecimal(Record["CurrentPaymentAmount"]);
                decimal OriginalAmount4Discount = Convert.ToDecimal(Record["OriginalAmount4Discount"]);
                // Purchases raise the payable and payments and discounts lower it; CurrentAmount
                // holds only this row's movement.
                decimal LocalCurrAmount = CurrentPurchaseAmount - CurrentPaymentAmount - OriginalAmount4Discount;
                Record["CurrentAmount"] = LocalCurrAmount;
                decimal CurrentBalance = OldBalance + LocalCurrAmount;
                Record["CurrentBalance"] = CurrentBalance;
            }

            #region 返回结果。
            args.SelectResult = ary;
            #endregion
        }


       
    }
}
