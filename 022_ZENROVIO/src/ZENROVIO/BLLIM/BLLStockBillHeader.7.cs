/*
 * Recalculates and writes stock bill prices, and runs stock-bill insert and clean-up operations
 * for the BLLStockBillHeader business object. Reads go through mIMStockBillHeader. Writes submit a
 * named procedure through CallERPDataSource.Submit inside DBHelper.ExecInTrans, which hands the
 * transaction's DALExecuteArgs to the delegate. ReCalculateOutStockPrice derives an average cost
 * from the stock book balance plus later in-stock rows and submits it for each out-stock detail.
 * SavePrice writes a single price and chooses between the submit and a direct update from the
 * header's approve status. The other methods check an item type before clearing zero stock, create
 * in-stock bills from an outer order table, or insert a stock bill from PDA data.
 */
using System;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork.BLL;
using ZENROVIO.DBWork.DBModel.HF;
using ZENROVIO.DBWork.DBModel.IM;
using ZENROVIO.DBWork.DBModel.MM;
using ZENROVIO.DBWork.DBModel.PT;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Constants;
using CYSAREX.RMT.Base;
using ZENROVIO.Install;
using System.Runtime.CompilerServices;

namespace ZENROVIO.BLLIM
{
    /// <summary>
    ///库存
    /// </summary>
    public partial class BLLStockBillHeader : BLLObjectBase, IBLLIM.IBLLStockBillHeader
    {
        /// <summary>
        /// Reprices every out-stock detail row that GetOutStockBillDetail returns for ItemType from
        /// the period date given by GetLastPeriodStatusIM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		//功能：重新计算成本价
        public void ReCalculateOutStockPrice(DALExecuteArgs args, t_BigID SessionID, t_Status ItemType)
        {
              t_DTSmall LastPeriod = default(t_DTSmall);
              t_BigID StockBookNCodeID;
              // LastPeriod is filled by ref and the stock book id by out, and both are reused for
              // every row in the loop.
              mIMStockBillHeader.GetLastPeriodStatusIM(args, ref LastPeriod, out StockBookNCodeID);
              // When no period date comes back, 1900-01-01 is used so the queries start from that
              // date.
              if (!LastPeriod.Value.HasValue)
	          {
		          LastPeriod.SetValueWithObject(DateTime.Parse("1900-01-01"));
	          }

              DataTable dtStockBook = mIMStockBillHeader.GetOutStockBillDetail(args, LastPeriod, ItemType);

            foreach (DataRow dr in dtStockBook.Rows)
	        {
                long StockBillDetailID = Convert.ToInt64(dr["StockBillDetailID"]);
                long StockBillNo = Convert.ToInt64(dr["StockBillNo"]);
                long ItemNCodeID = Convert.ToInt64(dr["ItemNCodeID"]);
                // Numeric attributes 1 to 3 treat DBNull as 0, and text attributes 4 to 6 lose
                // trailing spaces. Together with ItemNCodeID they key both the stock book lookup
                // and the in-stock query.
                decimal ItemAttrib1 = dr["ItemAttrib1"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ItemAttrib1"]);
                decimal ItemAttrib2 = dr["ItemAttrib2"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ItemAttrib2"]);
                decimal ItemAttrib3 = dr["ItemAttrib3"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ItemAttrib3"]);
                string ItemAttrib4 = dr["ItemAttrib4"].ToString().TrimEnd();
                string ItemAttrib5 = dr["ItemAttrib5"].ToString().TrimEnd();
                string ItemAttrib6 = dr["ItemAttrib6"].ToString().TrimEnd();

                t_Qty RestQty;
                t_Qty SndRestQty;
                t_Price RestPrice;
                t_Amount RestAmount;

	            //重新计算库存剩余数量和金额
                mIMStockBillHeader.GetIMStockBookAmount(args, StockBookNCodeID, new t_BigID(ItemNCodeID),
                    new t_Qty(ItemAttrib1), new t_Qty(ItemAttrib2), new t_Qty(ItemAttrib3), new t_nDesc(ItemAttrib4), new t_nDesc(ItemAttrib5), new t_nDesc(ItemAttrib6),
                    out RestQty, out SndRestQty, out RestPrice, out RestAmount);

                // In-stock quantities and amounts from LastPeriod onward are added to the stock
                // book balance. The secondary quantity is summed too, but the price uses only
                // RestQty and RestAmount.
                foreach (DataRow dr1 in mIMStockBillHeader.GetInStockBillDetail(args, LastPeriod, new t_BigID(ItemNCodeID), new t_Qty(ItemAttrib1),
                    new t_Qty(ItemAttrib2), new t_Qty(ItemAttrib3), new t_nDesc(ItemAttrib4), new t_nDesc(ItemAttrib5), new t_nDesc(ItemAttrib6)).Rows)
                {
                    t_Qty PureQty = new t_Qty(Convert.ToDecimal(dr1["PureQty"]));
                    t_Qty SndPureQty = new t_Qty(Convert.ToDecimal(dr1["SndPureQty"]));
                    t_Amount PureAmount = new t_Amount(Convert.ToDecimal(dr1["TotalAmount"]));

                            RestQty.Value  = RestQty.Value + PureQty.Value;
                            SndRestQty.Value = SndRestQty.Value + SndPureQty.Value;
                            RestAmount.Value = RestAmount.Value + PureAmount.Value;
                }

                // Example: a balance of 10 units worth 100 plus one in-stock row of 5 units worth
                // 60 gives 160 / 15 ≈ 10.67. A total quantity of zero or less keeps the price at 0
                // and avoids a division by zero.
                t_Price CostPrice = new t_Price(0m);

                if (RestQty.Value > 0)
                {
                    CostPrice.Value = RestAmount.Value / RestQty.Value;
                }

	            // Each row's price is submitted through its own ExecInTrans call, so rows are
	            // written one at a time inside the loop.
	            DBHelper.ExecInTransDelegate ED = delegate(DALExecuteArgs o) { CallERPDataSource.Submit("PGStockBillDetailPermStock",
	                 new { BillHeaderNo = StockBillNo, BillDetailID = StockBillDetailID, Price = CostPrice, SessionID }, o); };

	            DBHelper.ExecInTrans(args, ED);
	        }
        }

        /// <summary>
        /// Writes one detail price. If no header is found for StockBillNo, the method returns
        /// without writing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        //功能 更新进货单中指定记录的价格。
        //支持事物回滚。
        public void SavePrice(DALExecuteArgs args, t_BigID SessionID, t_BigID StockBillNo, t_BigID StockBillDetailID, t_Price CostPrice)
        {
            t_ID tempApproveStatus = new t_ID();

            DataTable dtStockDataAccrodingStockNo = mIMStockBillHeader.GetStockBillHeader(args, StockBillNo);

            if (dtStockDataAccrodingStockNo.Rows.Count > 0)
            {

                // ApproveStatus is read from the first header row as a 16-bit value and then
                // widened to int.
                tempApproveStatus.Value = (int)Convert.ToInt16(dtStockDataAccrodingStockNo.Rows[0]["ApproveStatus"]);
            }
            else 
            {
                return;
            }

            // Status 2 sends the price through the same PGStockBillDetailPermStock submit that
            // ReCalculateOutStockPrice uses. Any other status updates the detail price directly
            // through UpdateOutStockBillPrice.
            if (tempApproveStatus.IsNotNull && tempApproveStatus.Value == 2)
            {
                DBHelper.ExecInTransDelegate ED = delegate(DALExecuteArgs o) { CallERPDataSource.Submit("PGStockBillDetailPermStock",
                   new { BillHeaderNo = StockBillNo, BillDetailID = StockBillDetailID, Price = CostPrice, SessionID }, o); };

                DBHelper.ExecInTrans(args, ED);
            }
            else
            {
                mIMStockBillHeader.UpdateOutStockBillPrice(args, StockBillDetailID, CostPrice);
            }
        }

        /// <summary>
        /// Only item types 1, 2 and 3 are accepted. Any other value throws before the data layer is
        /// called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        //清空 库存零值或负值的记录
        public void ClearStockZero(DALExecuteArgs args, t_Status ItemType)
        {
            if (ItemType.Value != 1 && ItemType.Value != 2 && ItemType.Value != 3)
            {
                throw new Exception("原材料类型不正确，校对失败");
            }

            mIMStockBillHeader.ClearStockZero(args, ItemType);
        }


        /// <summary>
        /// Creates in-stock bill data from an outer order's detail table in one transactional
        /// submit, then returns a one-row table in args.SelectResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        //功能 由外部订单对应内部进货信息生成
        public void BLLStockBillHeader_CreateOuterOrderOutInStockBill(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID WarehouseNCodeID, DataTable dtDataSource, t_Bool NeedApprove)
        {
            DBHelper.ExecInTransDelegate ED;
            DataRow dataRow = null;

            // The stockBillDetail field is replaced with a new instance on each call.
            stockBillDetail = new BLLIM.BLLStockBillDetail();

            // When NeedApprove has no value, approval defaults to true.
            bool needApprove = true;
            if (NeedApprove.Value.HasValue)
            {
                needApprove = Convert.ToBoolean(NeedApprove.Value.Value);
            }
            string ReceiveStockBillName = "";

            // The source flags are fixed: in-source only, with login checking on and no out-source
            // material bill or stock class.
            ED = delegate(DALExecuteArgs o) {  CallERPDataSource.Submit("AlterIMStockBillHeaderDetail", 
                new { DetailList = dtDataSource, OutSource = false, InSource = true, CheckLogin = true, CreateOutSourceMaterialStockBill = false, OutSourceStockClass = false, ReceiveStockBillName,
                                SupplierNCodeID, SessionID, WarehouseNCodeID, DepartmentNCodeID, NeedApprove = needApprove }, o); };
            DBHelper.ExecInTrans(args, ED);

            // The result table has a single ReceiveStockBillName column holding the
            // ReceiveStockBillName local.
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add("ReceiveStockBillName", typeof(string));
            dataRow = dtResult.NewRow();
            dataRow["ReceiveStockBillName"] = ReceiveStockBillName;
            dtResult.Rows.Add(dataRow);
            args.SelectResult = dtResult;
        }


        //创建PDA盘点信息至库存盘点
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WifiIMStockBillHeaderDetail_Insert(DALExecuteArgs args, out t_BigID StockBillNo, out t_nDesc StockBillName, t_BigID WarehouseNCodeID, t_ID BDBillClassID, t_Status IsRedBill, t_BigID DepartmentNCodeID, t_BigID SupplierNCodeID, t_BigID CustomerNCodeID, t_nDesc Description, t_BigID EmployeeNCodeID, t_nUser StockOutMan, t_BigID StockOutManNCodeID, t_nUser StockInMan, t_BigID StockInManNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_Status PurchaseMode, t_Status SalesMode, t_nDesc ContractNumber, t_BigID PurchaseTypeNCodeID, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress, t_Status StockBillType, t_nDesc DeliveryNo, t_BigID SupplyTypeID, t_Qty ShareQty, t_Status OffersType, t_Table dtDetail)
        {
            // Both out parameters start at their defaults so they are assigned on every path.
            StockBillNo = default(t_BigID);
            StockBillName = default(t_nDesc);
            t_BigID billNo = default(t_BigID);
            t_nDesc billName;
            t_BigID headerId = default(t_BigID);

            // GenerateBillNo fills billName from the bill class and bill date before anything is
            // submitted.
            GenerateBillNo(args, out billName, BDBillClassID, BillDate);

            // The header fields go to WifiIMStockBillHeaderDetail2 together with only the first
            // row of dtDetail, as FirstDetailRow. billNo and headerId are passed at their default
            // values.
            DBHelper.ExecInTransDelegate ED = delegate(DALExecuteArgs o) {
                CallERPDataSource.Submit("WifiIMStockBillHeaderDetail2",
               new
               {
                   StockBillNo = billNo,
                   StockBillName = billName,
                   HeaderID = headerId,
                   WarehouseNCodeID,
                   BDBillClassID,
                   IsRedBill,
                   DepartmentNCodeID,
                   SupplierNCodeID,
                   CustomerNCodeID,
                   Description,
                   EmployeeNCodeID,
                   StockOutMan,
                   StockOutManNCodeID,
                   StockInMan,
                   StockInManNCodeID,
                   MarkUser,
                   MarkUserNCodeID,
                   BillDate,
                   PurchaseMode,
                   SalesMode,
                   ContractNumber,
                   PurchaseTypeNCodeID,
                   DispatchAddress,
                   OrderCustomerAddress,
                   StockBillType,
                   DeliveryNo,
                   SupplyTypeID,
                   ShareQty,
                   OffersType,
                   FirstDetailRow = dtDetail.FirstDataRow

               }, o);
            };
             // After the transactional submit, the out parameters take the Value of billName and
             // billNo.
             DBHelper.ExecInTrans(args, ED);
             StockBillName.Value = billName.Value;
             StockBillNo.Value = billNo.Value;
        }
    }
}
