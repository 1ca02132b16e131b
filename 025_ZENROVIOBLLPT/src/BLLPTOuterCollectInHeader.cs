/*
 * Business-layer operations for an outer collection-in bill header: each public method may check
 * the header's stored status through the header DAL, then delegates writes to the header and
 * detail DAL objects. Multi-step writes run through DBHelper.ExecInTrans, and the inner calls use
 * the DALExecuteArgs the delegate receives, not the outer args. Approval is the main path: it
 * spreads each detail's pending secondary quantity over matching in-stock detail rows and gathers
 * the split rows in a DataTable. Then, in one ExecInTrans call, it inserts and approves a stock
 * bill built from those rows, approves the header and writes the generated quantities back to the
 * details. UnApprove reverses this by writing quantities back, unapproving and deleting the linked
 * stock bills and unapproving the header. Apart from the collaborator fields created per instance,
 * no state is kept between calls.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPT;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IDALIM;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IBLLIM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLPT;

namespace ZENROVIO.BLLPT
{
    /// <summary>
    /// 加工汇总单表头
    /// </summary>
    public class BLLPTOuterCollectInHeader : BLLObjectBase
    {
        /// <summary>
        /// Data-access objects are built from the PT, BD and IM factories and cast to their
        /// interfaces; each instance of this class creates and holds its own set.
        /// </summary>
        public IDALPTOuterCollectInHeader mPTOuterCollectInHeader = (IDALPTOuterCollectInHeader)ZENROVIO.DALFactoryPT.DataOpeartion.CreatePTOuterCollectInHeader();
        public IDALPTOuterCollectInDetail mPTOuterCollectInDetail = (IDALPTOuterCollectInDetail)ZENROVIO.DALFactoryPT.DataOpeartion.CreatePTOuterCollectInDetail();
        public IDALBDBill mBDBill = (IDALBDBill)ZENROVIO.DALFactoryBD.DataOpeartion.CreateBDBill();
        public IDALStockBillHeader mIMStockBillHeader = (IDALStockBillHeader)ZENROVIO.DALFactoryIM.DataOpeartion.CreateIMStockBillHeader();
        public IDALStockBillDetail mStockBillDetail = (IDALStockBillDetail)ZENROVIO.DALFactoryIM.DataOpeartion.CreateStockBillDetail();
        IBLLStockBillHeader bt = (IBLLStockBillHeader)BLLHelper.RaiseGetBLLObjectEvent(1014303);

        /// <summary>
        /// Resolved through BLLHelper.RaiseGetBLLObjectEvent by a numeric key, like the field above
        /// it; Approve calls its RefWriteBack once for each stock bill detail it inserts.
        /// </summary>
        public IBLLBDBill mIBLLBDBill = (IBLLBDBill)BLLHelper.RaiseGetBLLObjectEvent(1009900);//业务单据
        
        #region BLLPTOuterCollectInHeader -- 构造函数
        /// <summary>
        /// 构造函数。
        /// </summary>
        public BLLPTOuterCollectInHeader()
        {
        }
        #endregion


        #region OnGetSPTypeMethod - 获取存储过程名 - 重载BLLObjectBase类
        /// <summary>
        /// 获取存储过程名
        /// </summary>
        /// <param name="iSPType">存储过程类型</param>
        /// <returns>存储过程名</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Maps a numeric operation code to a stored procedure name for the base class; codes
            // 2006000 to 2006007 each map to one PTOuterCollectInHeader procedure.
            string SPTypeMethod;
            switch (iSPType)
            {
                case 2006000:
                    //新增
                    SPTypeMethod="PTOuterCollectInHeader_Insert";
                    break;
                case 2006001:
                    //修改
                    SPTypeMethod="PTOuterCollectInHeader_Update";
                    break;
                case 2006002:
                    //删除
                    SPTypeMethod="PTOuterCollectInHeader_Delete";
                    break;
                case 2006003:
                    //审核
                    SPTypeMethod="PTOuterCollectInHeader_Approve";
                    break;
                case 2006004:
                    //反审核
                    SPTypeMethod="PTOuterCollectInHeader_UnApprove";
                    break;
                case 2006005:
                    //变更状态（作废）
                    SPTypeMethod="PTOuterCollectInHeader_Cancel";
                    break;
                case 2006006:
                    //变更状态（完成）
                    SPTypeMethod="PTOuterCollectInHeader_Complete";
                    break;
                case 2006007:
                    //变更状态（反完成）
                    SPTypeMethod="PTOuterCollectInHeader_UnComplete";
                    break;
                // Any code outside the listed range falls here and yields no procedure name.
                default:
                    SPTypeMethod = "";
                    break;
            }
            return SPTypeMethod;
        }

        #endregion

        #region PTOuterCollectInHeader_Insert -- 新增

        /// <summary>
        /// 新增【缺省】
        /// </summary>
        public void PTOuterCollectInHeader_Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OuterCollectInHeaderNo, t_BigID SupplierNCodeID,
            t_Desc Description, t_DTSmall BillDate, t_Desc OuterCollectInCoding, t_BigID BDBillClassID, t_Bool IsRedBill)
        {
            // The value the caller finally receives is the one the DAL Insert writes through its
            // own out parameter; this line only gives it a starting value.
            OuterCollectInHeaderNo = default(t_BigID);
            // Only the two text fields and IsRedBill are normalised here; the IDs, BillDate and
            // BDBillClassID reach the DAL exactly as the caller passed them.
            Description.IsNullToEmpty();
            OuterCollectInCoding.IsNullToEmpty();
            IsRedBill.IsNullToZero();
            
            mPTOuterCollectInHeader.Insert(args, SessionID, out OuterCollectInHeaderNo,
                SupplierNCodeID, Description, BillDate, OuterCollectInCoding, BDBillClassID, IsRedBill);
        }
        #endregion

        #region PTOuterCollectInHeader_Update -- 更新

        /// <summary>
        /// 更新【缺省】
        /// </summary>
        public void PTOuterCollectInHeader_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo, t_BigID SupplierNCodeID,
            t_Desc Description, t_DTSmall BillDate, t_Desc OuterCollectInCoding)
        {
            // Same normalisation as Insert for the two text fields; no status check is made before
            // updating, so an approved header is not blocked at this layer.
            OuterCollectInCoding.IsNullToEmpty();
            Description.IsNullToEmpty();
 
            mPTOuterCollectInHeader.Update(args, SessionID, OuterCollectInHeaderNo, SupplierNCodeID,
                Description, BillDate, OuterCollectInCoding);
        }
        #endregion

        #region PTOuterCollectInHeader_Delete -- 删除

        /// <summary>
        /// 删除【缺省】
        /// </summary>
        public void PTOuterCollectInHeader_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo)
        {
            t_ID ApproveStatus = default(t_ID), BillVersionDone = default(t_ID);
            t_Bool IsRedBill = default(t_Bool);
            DataTable mBDBill_Dataset;
            // Status is read from the stored header, not from the caller; if no row comes back the
            // check is skipped and the delete still runs.
            mBDBill_Dataset = (DataTable)mPTOuterCollectInHeader.GetPTOuterCollectInHeaderInfo(args, SessionID, OuterCollectInHeaderNo);
            if (mBDBill_Dataset.Rows.Count > 0)
            {
                // These conversions have no DBNull guard, unlike the ones in UnApprove, so all
                // three columns are expected to hold values.
                BillVersionDone.Value = Convert.ToInt16(mBDBill_Dataset.Rows[0]["BillVersionDone"]);
                ApproveStatus.Value = Convert.ToInt16(mBDBill_Dataset.Rows[0]["ApproveStatus"]);
                IsRedBill.Value = Convert.ToByte(mBDBill_Dataset.Rows[0]["IsRedBill"]);
                // ApproveStatus 2 or BillVersionDone 1 blocks deletion; IsRedBill is read but
                // takes no part in the decision.
                if (ApproveStatus.Value == 2 || BillVersionDone.Value == 1)
                {
                    throw new Exception( "该库存单已审核，无法删除！");
                }
            }
            // Details are deleted before the header, and both deletes go through one ExecInTrans
            // call with the executeArgs it supplies.
            DBHelper.ExecInTransDelegate execInTransMethod = delegate(DALExecuteArgs executeArgs)
            {
                //删除明细
                mPTOuterCollectInDetail.DeletebyHeader(executeArgs, SessionID, OuterCollectInHeaderNo);
                //删除表头
                mPTOuterCollectInHeader.Delete(executeArgs, SessionID, OuterCollectInHeaderNo);
            };
            //事务处理
            DBHelper.ExecInTrans(args, execInTransMethod);
        }
        #endregion

        #region PTOuterCollectInHeader_Approve -- 生成入库单

        /// <summary>
        /// 生成入库单
        /// </summary>
        public void PTOuterCollectInHeader_Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo,
            t_Status ApproveStatus, t_BigID SupplierNCodeID)
        {
            t_BigID ItemNCodeID = default(t_BigID);
            t_Qty ItemAttrib1 = default(t_Qty), ItemAttrib2 = default(t_Qty), ItemAttrib3 = default(t_Qty);
            t_nDesc ItemAttrib4 = default(t_nDesc), ItemAttrib5 = default(t_nDesc), ItemAttrib6 = default(t_nDesc);

            DataTable StockBill_Dataset;//库存单数据集
            DataTable PTOuterCollectInDetail_Dataset;//汇总单明细数据集
            DataTable InStockDetail_Dataset;//外协入库明细数据集

            // The guard tests the ApproveStatus passed in by the caller, not the stored value, and
            // only when the header row exists; any value other than 0 aborts.
            if (((DataTable)mPTOuterCollectInHeader.GetPTOuterCollectInHeaderInfo(args, SessionID, OuterCollectInHeaderNo)).Rows.Count > 0)
            {
                if (ApproveStatus.Value != 0)
                {
                    throw new Exception( "单据已审核，不允许执行审核！");
                }
            }

            StockBill_Dataset = new DataTable();
            // The detail rows are loaded once, outside the transaction; this same DataTable is
            // later updated in memory and written back inside it.
            PTOuterCollectInDetail_Dataset = (DataTable)mPTOuterCollectInDetail.GetPTOuterCollectInDetailInfo(args, SessionID, OuterCollectInHeaderNo);
            // A header with no detail rows cannot be approved at all, even before any stock
            // matching is tried.
            if (PTOuterCollectInDetail_Dataset.Rows.Count == 0)
            {
                throw new Exception( "该单据没有明细行，不能执行审核！");
            }

            //按汇总单明细的待入库数量分摊到外协入库明细
            foreach (DataRow drDetail in PTOuterCollectInDetail_Dataset.Rows)
            {
                // SndPureQty is the quantity still to place for this detail; Convert.ToInt32
                // rounds a fractional value to a whole number, and rows at 0 or below are skipped.
                int iRemainQty = Convert.ToInt32(drDetail["SndPureQty"] == System.DBNull.Value ? 0 : drDetail["SndPureQty"]);
                if (iRemainQty <= 0)
                {
                    continue;
                }
                // The SupplierNCodeID parameter is overwritten for each detail that passes the
                // quantity check, so the stock bill header inserted later uses the supplier of the
                // last such detail.
                SupplierNCodeID.SetValueWithObject(drDetail["SupplierNCodeID"]);
                ItemNCodeID.SetValueWithObject(drDetail["ItemNCodeID"]);
                ItemAttrib1.Value = drDetail["ItemAttrib1"] is System.DBNull ? 0M : Convert.ToDecimal(drDetail["ItemAttrib1"]);
                ItemAttrib2.Value = drDetail["ItemAttrib2"] is System.DBNull ? 0M : Convert.ToDecimal(drDetail["ItemAttrib2"]);
                ItemAttrib3.Value = drDetail["ItemAttrib3"] is System.DBNull ? 0M : Convert.ToDecimal(drDetail["ItemAttrib3"]);
                ItemAttrib4.Value = drDetail["ItemAttrib4"] is System.DBNull ? "" : drDetail["ItemAttrib4"].ToString();
                ItemAttrib5.Value = drDetail["ItemAttrib5"] is System.DBNull ? "" : drDetail["ItemAttrib5"].ToString();
                ItemAttrib6.Value = drDetail["ItemAttrib6"] is System.DBNull ? "" : drDetail["ItemAttrib6"].ToString();
                // Finds in-stock detail rows for the same supplier, item and all six attributes;
                // the order of the returned rows decides which rows are filled first.
                InStockDetail_Dataset = (DataTable)mPTOuterCollectInHeader.GetInStockDetailInfo(args, SessionID, SupplierNCodeID, ItemNCodeID,
                    ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6);
                // Added before the empty check so every returned table has the column;
                // DataColumnCollection.Add with only a name creates a string column, so shares are
                // stored as text and parsed back later.
                if (!InStockDetail_Dataset.Columns.Contains("ShareSndPureQty"))
                {
                    InStockDetail_Dataset.Columns.Add("ShareSndPureQty");
                }
                if (InStockDetail_Dataset.Rows.Count == 0)
                {
                    continue;
                }
                // The first non-empty result supplies the schema, including ShareSndPureQty; Clone
                // copies only columns, and rows are added one by one with ImportRow.
                if (StockBill_Dataset.Columns.Count <= 0)
                {
                    StockBill_Dataset = InStockDetail_Dataset.Clone();
                }

                // Greedy split in row order: with 10 to place and rows offering 4, 3 and 8, the
                // shares are 4, 3 and 3 and the loop stops; with only 4 and 3 on offer, 7 is
                // placed and 3 stays unplaced.
                int iShareQty = 0;
                for (int i = 0; i < InStockDetail_Dataset.Rows.Count; i++)
                {
                    DataRow drInStock = InStockDetail_Dataset.Rows[i];
                    int iSndOrderQty = Convert.ToInt32(drInStock["SndOrderQty"] == System.DBNull.Value ? 0 : drInStock["SndOrderQty"]);
                    decimal dbSndUOMRate = Convert.ToDecimal(drInStock["SndUOMRate"] == System.DBNull.Value ? 0 : drInStock["SndUOMRate"]);
                    decimal dbMachiningPrice = Convert.ToDecimal(drInStock["MachiningPrice"] == System.DBNull.Value ? 0 : drInStock["MachiningPrice"]);
                    // The row can take the whole remainder, so only the remainder is booked on it
                    // and the search for this detail ends.
                    if (iSndOrderQty >= iRemainQty)
                    {
                        iShareQty += iRemainQty;
                        drInStock["ShareSndPureQty"] = iRemainQty;
                        // Quantities are scaled by the row's own rate: share 4 with SndUOMRate 2.5
                        // gives CommonQty and OrderQty 10, and a MachiningPrice of 3 then gives
                        // MachiningAmount 30.
                        drInStock["CommonQty"] = dbSndUOMRate * iRemainQty;
                        drInStock["OrderQty"] = dbSndUOMRate * iRemainQty;
                        drInStock["MachiningAmount"] = Convert.ToDecimal(drInStock["CommonQty"]) * dbMachiningPrice;
                        iRemainQty = 0;
                        // The edits are made on the source row first so ImportRow copies the
                        // updated values into the stock bill table.
                        StockBill_Dataset.ImportRow(drInStock);
                        break;
                    }
                    // The row is used in full; a row with SndOrderQty 0 still falls through here
                    // and is imported with a share of 0.
                    iShareQty += iSndOrderQty;
                    drInStock["ShareSndPureQty"] = iSndOrderQty;
                    iRemainQty -= iSndOrderQty;
                    drInStock["CommonQty"] = dbSndUOMRate * iSndOrderQty;
                    drInStock["OrderQty"] = dbSndUOMRate * iSndOrderQty;
                    drInStock["MachiningAmount"] = Convert.ToDecimal(drInStock["CommonQty"]) * dbMachiningPrice;
                    StockBill_Dataset.ImportRow(drInStock);
                }
                // Stored only in the in-memory detail row, in secondary units and scaled by the
                // detail's own rate; details skipped earlier keep the values they were loaded
                // with.
                drDetail["GenedSndInStockQty"] = iShareQty;
                drDetail["GenedInStockQty"] = iShareQty * Convert.ToDecimal(drDetail["SndUOMRate"] == System.DBNull.Value ? 0 : drDetail["SndUOMRate"]);
            }

            //库存单表头
            t_BigID StockBillNo = default(t_BigID);
            // Stock bill header fields start at their defaults, and apart from StockStatus, most
            // are never set, so the inserted header carries those defaults.
            t_BigID IMWarehouseNCodeID = default(t_BigID);
            t_ID BDBillClassID = default(t_ID);
            t_BigID DeptNCodeID = default(t_BigID);
            t_BigID BusinessNCodeID = default(t_BigID);
            t_nDesc Description = default(t_nDesc);
            t_BigID HandlerNCodeID = default(t_BigID);
            t_nUser Handler = default(t_nUser);
            t_BigID MakerNCodeID = default(t_BigID);
            t_nUser Maker = default(t_nUser);
            t_BigID ApproverNCodeID = default(t_BigID);
            t_nUser Approver = default(t_nUser);
            t_BigID CurrencyNCodeID = default(t_BigID);
            t_Status StockApproveStatus = default(t_Status);
            t_Status ExchangeStatus = default(t_Status);
            t_nDesc SpareTextA = default(t_nDesc);
            t_BigID TicketHeaderID = default(t_BigID);
            t_nDesc SpareTextB = default(t_nDesc);
            t_nDesc SpareTextC = default(t_nDesc);
            // StockStatus 1 is also the filter passed to GetDefaultWarehouse below.
            t_Status StockStatus = new t_Status((byte)1);
            t_nDesc ShareAuditID = default(t_nDesc);
            t_BigID BDExcRateRefHeaderNo = default(t_BigID);
            t_Status SndStockStatus = default(t_Status);
            t_DTSmall IMBillDate = default(t_DTSmall);
            t_nDesc AccountBillNo = default(t_nDesc);
            t_Qty SumQty = default(t_Qty);

            //库存单明细
            t_BigID StockBillDetailID = default(t_BigID);
            t_BigID DefaultLocationNCodeID = default(t_BigID);
            t_nDesc DetailDescription = default(t_nDesc);
            t_ID UOMID = default(t_ID);
            t_Qty OrderQty = default(t_Qty);
            t_Qty SndOrderQty = default(t_Qty);
            t_ID SndUOMID = default(t_ID);
            t_Float SndUOMRate = default(t_Float);
            t_Qty ShareSndPureQty = default(t_Qty);
            t_Qty ShareAuditQty = default(t_Qty);
            t_Status DetailExchangeStatus = default(t_Status);
            t_Price CostPrice = default(t_Price);
            t_Price Price1 = default(t_Price);
            t_Price Price2 = default(t_Price);
            t_Price Price3 = default(t_Price);
            t_Amount CostAmount = default(t_Amount);
            t_Amount TaxAmount = default(t_Amount);
            t_BigID ContainerNo = default(t_BigID);
            t_BigID BisHSNCodeID = default(t_BigID);
            t_nDesc ContainerBarCode = default(t_nDesc);
            t_Bool IsPresent = default(t_Bool);
            t_Bool IsLockRate = default(t_Bool);
            t_ID StockBillUOMID = default(t_ID);
            t_Qty CommonQty = default(t_Qty);
            t_Status DetailStockStatus = default(t_Status);
            t_Price Price = default(t_Price);
            t_Amount Amount = default(t_Amount);
            t_ID UOMGroupID = default(t_ID);
            t_Qty SndPureQty = default(t_Qty);
            t_Amount OtherAmount = default(t_Amount);
            t_Qty RemindStockQty = default(t_Qty);
            t_Qty IRemindQty = default(t_Qty);
            t_nDesc DetailSpareText = default(t_nDesc);
            t_Qty SndShareAuditQty = default(t_Qty);
            t_Price MachiningPrice = default(t_Price);
            t_Amount MachiningAmount = default(t_Amount);
            t_BigID SrcBillHeaderNo = default(t_BigID);
            t_BigID SrcBillDetailID = default(t_BigID);
            t_BigID ChangeTypeNCodeID = default(t_BigID);
            t_BigID OuterOrderHeaderNo = default(t_BigID);
            t_BigID InStockHeaderNo = default(t_BigID);
            t_BigID OuterOrdeInStockDetailID = default(t_BigID);
            t_Qty GenedInStockQty = default(t_Qty);
            t_Qty GenedSndInStockQty = default(t_Qty);

            // Only these header and detail fields are normalised; the rest go to the inserts at
            // their default values.
            Handler.IsNullToEmpty();
            Maker.IsNullToEmpty();
            Approver.IsNullToEmpty();
            SpareTextA.IsNullToEmpty();
            SpareTextC.IsNullToEmpty();
            AccountBillNo.IsNullToEmpty();
            SndStockStatus.IsNullToZero();
            SpareTextB.IsNullToEmpty();
            DetailExchangeStatus.IsNullToZero();
            CostPrice.IsNullToZero();
            Price1.IsNullToZero();
            Price2.IsNullToZero();
            Price3.IsNullToZero();
            CostAmount.IsNullToZero();
            ContainerBarCode.IsNullToEmpty();
            CommonQty.IsNullToZero();
            Price.IsNullToZero();
            OtherAmount.IsNullToZero();
            DetailSpareText.IsNullToEmpty();
            OrderQty.IsNullToZero();

            //缺省仓库
            if (!IMWarehouseNCodeID.Value.HasValue)
            {
                // No warehouse is ever set before this point here, so the first row of the default
                // warehouse query supplies it; if there is none, the warehouse stays unset.
                using (DataTable dtWarehouse = (DataTable)mIMStockBillHeader.GetDefaultWarehouse(args, StockStatus))
                {
                    if (dtWarehouse.Rows.Count > 0)
                    {
                        IMWarehouseNCodeID.Value = Convert.ToInt64(dtWarehouse.Rows[0]["NCodeItemID"]);
                    }
                }
            }
            //缺省仓位
            if (!DefaultLocationNCodeID.Value.HasValue)
            {
                // A location is chosen first from the warehouse's own DefaultLocationNCodeID, then
                // from the first location returned for the warehouse.
                using (DataTable dtWarehouseInfo = (DataTable)mStockBillDetail.GetIMWarehouse(args, IMWarehouseNCodeID))
                {
                    if (dtWarehouseInfo.Rows.Count > 0)
                    {
                        // A DBNull default location is left unset so the next fallback can supply
                        // one.
                        if (dtWarehouseInfo.Rows[0]["DefaultLocationNCodeID"] != System.DBNull.Value)
                        {
                            DefaultLocationNCodeID.Value = Convert.ToInt64(dtWarehouseInfo.Rows[0]["DefaultLocationNCodeID"]);
                        }
                        if (!DefaultLocationNCodeID.Value.HasValue)
                        {
                            using (DataTable dtLocation = (DataTable)mStockBillDetail.GetIMLocation(args, IMWarehouseNCodeID))
                            {
                                if (dtLocation.Rows.Count > 0)
                                {
                                    DefaultLocationNCodeID.Value = Convert.ToInt64(dtLocation.Rows[0]["NCodeItemID"]);
                                }
                            }
                        }
                        // The error is raised only when the warehouse row exists but yields no
                        // location; if the warehouse lookup returns no rows, approval goes on with
                        // no location.
                        if (!DefaultLocationNCodeID.Value.HasValue)
                        {
                            throw new Exception("请指定当前明细行的收货仓位或者指定当前仓库的缺省收货仓位。");
                        }
                    }
                }
            }

            // The stock bill class is fixed here and reused for RefWriteBack; the header
            // description carries the collection header number.
            BDBillClassID.Value = 108;
            Description.Value = "由汇总单[" + OuterCollectInHeaderNo.Value.ToString() + "]审核生成";
            // Local server time, taken before the transaction starts.
            IMBillDate.Value = DateTime.Now;

            // Every write in this delegate goes through executeArgs so the stock bill, its details
            // and the header updates run in one ExecInTrans call.
            DBHelper.ExecInTransDelegate execInTransMethod = delegate(DALExecuteArgs executeArgs)
            {
                // When no in-stock rows matched any detail, no stock bill is created, but the
                // collection header below is still approved.
                if (StockBill_Dataset.Rows.Count > 0)
                {
                    //根据汇总单生成库存单
                    mIMStockBillHeader.IMStockBillHeader_Insert(executeArgs, ref StockBillNo, IMWarehouseNCodeID, BDBillClassID, DeptNCodeID, SupplierNCodeID,
                        BusinessNCodeID, Description, HandlerNCodeID, Handler, MakerNCodeID, Maker, ApproverNCodeID, Approver, CurrencyNCodeID,
                        StockApproveStatus, ExchangeStatus, SpareTextA, TicketHeaderID, SpareTextB, SpareTextC, StockStatus, ShareAuditID,
                        BDExcRateRefHeaderNo, SndStockStatus, IMBillDate, AccountBillNo, SumQty, default(t_Status));
                    //更新加工汇总单中的关联库存单ID
                    mPTOuterCollectInHeader.UpdateStock_OuterCollectInHeaderNo(executeArgs, StockBillNo, OuterCollectInHeaderNo);

                    // One stock bill detail is inserted per split row; the per-item variables are
                    // reused and overwritten on each pass.
                    foreach (DataRow drStock in StockBill_Dataset.Rows)
                    {
                        ItemNCodeID.SetValueWithObject(drStock["ItemNCodeID"]);
                        ItemAttrib1.Value = Convert.ToDecimal(drStock["ItemAttrib1"] == System.DBNull.Value ? 0 : drStock["ItemAttrib1"]);
                        ItemAttrib2.Value = Convert.ToDecimal(drStock["ItemAttrib2"] == System.DBNull.Value ? 0 : drStock["ItemAttrib2"]);
                        ItemAttrib3.Value = Convert.ToDecimal(drStock["ItemAttrib3"] == System.DBNull.Value ? 0 : drStock["ItemAttrib3"]);
                        ItemAttrib4.Value = (drStock["ItemAttrib4"] == System.DBNull.Value ? "" : drStock["ItemAttrib4"]).ToString();
                        ItemAttrib5.Value = (drStock["ItemAttrib5"] == System.DBNull.Value ? "" : drStock["ItemAttrib5"]).ToString();
                        ItemAttrib6.Value = (drStock["ItemAttrib6"] == System.DBNull.Value ? "" : drStock["ItemAttrib6"]).ToString();
                        UOMID.SetValueWithObject(drStock["UOMID"]);
                        SndUOMID.SetValueWithObject(drStock["SndUOMID"]);
                        SndUOMRate.Value = Convert.ToDecimal(drStock["SndUOMRate"] == System.DBNull.Value ? 0 : drStock["SndUOMRate"]);
                        // ShareSndPureQty was stored as text in the string column added earlier,
                        // so it is parsed back to an integer here.
                        ShareSndPureQty.Value = Convert.ToInt32(drStock["ShareSndPureQty"] == System.DBNull.Value ? 0 : drStock["ShareSndPureQty"]);
                        IsLockRate.Value = Convert.ToByte(drStock["IsLockRate"] == System.DBNull.Value ? 0 : drStock["IsLockRate"]);
                        StockBillUOMID.SetValueWithObject(drStock["StockBillUOMID"]);
                        CommonQty.Value = Convert.ToDecimal(drStock["CommonQty"] == System.DBNull.Value ? 0 : drStock["CommonQty"]);
                        // Both the general price and amount and the machining price and amount
                        // take the machining values computed during the split.
                        Price.Value = Convert.ToDecimal(drStock["MachiningPrice"] == System.DBNull.Value ? 0 : drStock["MachiningPrice"]);
                        Amount.Value = Convert.ToDecimal(drStock["MachiningAmount"] == System.DBNull.Value ? 0 : drStock["MachiningAmount"]);
                        MachiningPrice.Value = Convert.ToDecimal(drStock["MachiningPrice"] == System.DBNull.Value ? 0 : drStock["MachiningPrice"]);
                        MachiningAmount.Value = Convert.ToDecimal(drStock["MachiningAmount"] == System.DBNull.Value ? 0 : drStock["MachiningAmount"]);
                        OuterOrdeInStockDetailID.SetValueWithObject(drStock["OuterOrdeInStockDetailID"]);
                        // OrderQty keeps the decimal value the split computed as a rate times a
                        // quantity.
                        OrderQty.Value = Convert.ToDecimal(drStock["OrderQty"] == System.DBNull.Value ? 0 : drStock["OrderQty"]);
                        DetailDescription.Value = (drStock["Description"] == System.DBNull.Value ? "" : drStock["Description"]).ToString();
                        OuterOrderHeaderNo.SetValueWithObject(drStock["OuterOrderHeaderNo"]);

                        // SndOrderQty, SndPureQty and several other detail arguments are never
                        // assigned, so they stay at their defaults; StockBillDetailID is
                        // overwritten by each insert and then used for the write-back below.
                        mStockBillDetail.IMStockBillDetail_Insert(executeArgs, out StockBillDetailID, StockBillNo, IMWarehouseNCodeID, DefaultLocationNCodeID,
                            ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, UOMID, OrderQty, SndOrderQty,
                            SndUOMID, SndUOMRate, ShareSndPureQty, ShareAuditQty, DetailExchangeStatus, CostPrice, Price1, Price2, Price3, CostAmount,
                            TaxAmount, DetailDescription, ContainerNo, BisHSNCodeID, ContainerBarCode, IsPresent, IsLockRate, StockBillUOMID, CommonQty,
                            DetailStockStatus, Price, Amount, UOMGroupID, SndPureQty, OtherAmount, RemindStockQty, IRemindQty, DetailSpareText,
                            SndShareAuditQty, MachiningPrice, MachiningAmount, SrcBillHeaderNo, SrcBillDetailID, ChangeTypeNCodeID, OuterOrderHeaderNo,
                            InStockHeaderNo, OuterOrdeInStockDetailID);
                        //业务单据引用回写
                        mIBLLBDBill.RefWriteBack(executeArgs, new t_ID((int)BDBillClassID.Value), StockBillNo, StockBillDetailID);
                    }

                    //生成库存单后自动审核
                    bt.IMStockBillHeader_Approve(executeArgs, SessionID, StockBillNo);
                }

                //汇总单审核
                mPTOuterCollectInHeader.PTOuterCollectInHeader_Approve(executeArgs, SessionID, OuterCollectInHeaderNo);

                //更新汇总单明细的已生成入库量
                foreach (DataRow drDetail in PTOuterCollectInDetail_Dataset.Rows)
                {
                    // Runs over every detail row, including those that got no share, using the
                    // quantities set in memory during the split.
                    t_BigID OuterCollectInDetailID = new t_BigID(drDetail["OuterCollectInDetailID"]);
                    GenedSndInStockQty = new t_Qty(drDetail["GenedSndInStockQty"]);
                    GenedInStockQty = new t_Qty(drDetail["GenedInStockQty"]);
                    // Details that generated nothing are not written, so their stored generated
                    // quantities stay unchanged.
                    if (Convert.ToInt32(GenedSndInStockQty.Value) <= 0)
                    {
                        continue;
                    }
                    mPTOuterCollectInHeader.Update_PTOuterCollectInDetail(executeArgs, SessionID, OuterCollectInDetailID, GenedSndInStockQty, GenedInStockQty);
                }
            };
            //事务处理
            DBHelper.ExecInTrans(args, execInTransMethod);
        }

        #endregion

        #region PTOuterCollectInHeader_UnApprove -- 清除入库单

        /// <summary>
        /// 清除入库单
        /// </summary>
        public void PTOuterCollectInHeader_UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo)
        {
            DataTable PTOuterCollectInHeader_DataSet;
            DataTable ICStockDataTableDel;
            DataTable StockBillDetailDataTable;
            DataTable IMStockBillDetailDataTable;

            t_ID ApproveStatus = default(t_ID);
            t_BigID StockBillNo;
            t_ID BillVersionDone = default(t_ID);
            t_Bool IsRedBill = default(t_Bool), IsCompleted = default(t_Bool);


            // The header is read outside the transaction; when no row is found the status check is
            // skipped.
            PTOuterCollectInHeader_DataSet = (DataTable)mPTOuterCollectInHeader.GetPTOuterCollectInHeaderInfo(args, SessionID, OuterCollectInHeaderNo);


            //检查单据状态，单据必须已审核且未完成，才可以取消审核。
            if (PTOuterCollectInHeader_DataSet.Rows.Count > 0)
            {
                // Unlike Delete and Complete, each column treats DBNull as 0 before the check.
                BillVersionDone.Value = Convert.ToInt32(PTOuterCollectInHeader_DataSet.Rows[0]["BillVersionDone"] == System.DBNull.Value ? 0 : PTOuterCollectInHeader_DataSet.Rows[0]["BillVersionDone"]);
                ApproveStatus.Value = Convert.ToInt32(PTOuterCollectInHeader_DataSet.Rows[0]["ApproveStatus"] == System.DBNull.Value ? 0 : PTOuterCollectInHeader_DataSet.Rows[0]["ApproveStatus"]);
                IsRedBill.Value = Convert.ToByte(PTOuterCollectInHeader_DataSet.Rows[0]["IsRedBill"] == System.DBNull.Value ? 0 : PTOuterCollectInHeader_DataSet.Rows[0]["IsRedBill"]);
                IsCompleted.Value = Convert.ToByte(PTOuterCollectInHeader_DataSet.Rows[0]["IsCompleted"] == System.DBNull.Value ? 0 : PTOuterCollectInHeader_DataSet.Rows[0]["IsCompleted"]);
                // Only a header at ApproveStatus 2 that is not completed may be unapproved;
                // BillVersionDone and IsRedBill are read but not tested.
                if (ApproveStatus.Value != 2 || IsCompleted.Value == 1)
                {
                    throw new Exception("单据状态不正确，不允许执行取消确认！") ;
                }
            }

            // The linked stock bill numbers, the collection details and the generated stock bill
            // details are all loaded before the transaction and are not re-read inside it.
            ICStockDataTableDel = (DataTable)mPTOuterCollectInHeader.Select_StockBillNo(args, OuterCollectInHeaderNo);
            StockBillDetailDataTable = (DataTable)mPTOuterCollectInDetail.GetPTOuterCollectInDetailInfo(args, SessionID, OuterCollectInHeaderNo);
            IMStockBillDetailDataTable = (DataTable)mPTOuterCollectInHeader.GetIMStockBillDetail(args, OuterCollectInHeaderNo);
            StockBillNo = default(t_BigID);

            DBHelper.ExecInTransDelegate execInTransMethod = delegate(DALExecuteArgs executeArgs)
            {
                // Quantity write-back and stock bill removal happen only when linked stock bills
                // exist; the header is unapproved in either case.
                if (ICStockDataTableDel.Rows.Count > 0)
                {
                    //回写汇总单明细的数量
                    foreach (DataRow drInArray in StockBillDetailDataTable.Rows)
                    {
                        t_BigID OuterCollectInDetailID = default(t_BigID);
                        t_BigID ItemNCodeID = default(t_BigID);
                        t_Qty ItemAttrib1 = new t_Qty(drInArray["ItemAttrib1"] == System.DBNull.Value ? 0 : drInArray["ItemAttrib1"]);
                        t_Qty ItemAttrib2 = new t_Qty(drInArray["ItemAttrib2"] == System.DBNull.Value ? 0 : drInArray["ItemAttrib2"]);
                        t_Qty ItemAttrib3 = new t_Qty(drInArray["ItemAttrib3"] == System.DBNull.Value ? 0 : drInArray["ItemAttrib3"]);
                        t_nDesc ItemAttrib4 = new t_nDesc(drInArray["ItemAttrib4"] == System.DBNull.Value ? "" : drInArray["ItemAttrib4"]);
                        t_nDesc ItemAttrib5 = new t_nDesc(drInArray["ItemAttrib5"] == System.DBNull.Value ? "" : drInArray["ItemAttrib5"]);
                        t_nDesc ItemAttrib6 = new t_nDesc(drInArray["ItemAttrib6"] == System.DBNull.Value ? "" : drInArray["ItemAttrib6"]);
                        OuterCollectInDetailID.SetValueWithObject(drInArray["OuterCollectInDetailID"]);
                        ItemNCodeID.SetValueWithObject(drInArray["ItemNCodeID"]);

                        // A DataTable.Select expression on item and all six attributes; single
                        // quotes in the text attributes are doubled so the quoted literals stay
                        // intact.
                        string strFilter = string.Format("ItemNCodeID={0} and ItemAttrib1={1} and ItemAttrib2={2} and ItemAttrib3={3} and ItemAttrib4='{4}' and ItemAttrib5='{5}' and ItemAttrib6='{6}'",
                            ItemNCodeID.Value, ItemAttrib1.Value, ItemAttrib2.Value, ItemAttrib3.Value,
                            (ItemAttrib4.Value ?? "").Replace("'", "''"), (ItemAttrib5.Value ?? "").Replace("'", "''"), (ItemAttrib6.Value ?? "").Replace("'", "''"));

                        int iSndPureQty = 0;
                        // Matching is by item and attributes only, so every collection detail with
                        // the same item and attributes sums the same stock rows.
                        DataRow[] foundRows = IMStockBillDetailDataTable.Select(strFilter);
                        for (int i = 0; i < foundRows.Length; i++)
                        {
                            iSndPureQty += Convert.ToInt32(foundRows[i]["SndPureQty"] == System.DBNull.Value ? 0 : foundRows[i]["SndPureQty"]);
                        }

                        // Generated minus matched stock quantity: a detail that generated 10 with
                        // 10 found in stock gets 0, and one that generated 10 with 6 found gets 4.
                        t_Qty RefSndQty = new t_Qty((decimal)(Convert.ToInt32(drInArray["GenedSndInStockQty"] == System.DBNull.Value ? 0 : drInArray["GenedSndInStockQty"]) - iSndPureQty));
                        // The rate is kept as a decimal when scaling, so a fractional SndUOMRate
                        // such as 2.5 is applied as is.
                        t_Qty RefQty = new t_Qty((decimal)(Convert.ToInt32(RefSndQty.Value) * Convert.ToDecimal(drInArray["SndUOMRate"] == System.DBNull.Value ? 0 : drInArray["SndUOMRate"])));
                        // The secondary quantity and the rate-scaled quantity are passed to the
                        // DAL together for this detail.
                        mPTOuterCollectInHeader.RefWriteBack_PTOuterCollectInDetail(executeArgs, OuterCollectInDetailID, RefQty, RefSndQty);
                    }

                    //反审核并删除生成的库存单
                    foreach (DataRow drInArray in ICStockDataTableDel.Rows)
                    {
                        // For each linked stock bill, the ticket header link is updated first,
                        // then the bill is unapproved before it is deleted.
                        StockBillNo.SetValueWithObject(drInArray["StockBillNo"]);
                        mPTOuterCollectInHeader.Update_TicketHeaderID(executeArgs, StockBillNo);
                        bt.IMStockBillHeader_UnApprove(executeArgs, SessionID, StockBillNo);
                        bt.IMStockBillHeader_Delete(executeArgs, StockBillNo);
                    }
                }
                //汇总单反审核
                mPTOuterCollectInHeader.PTOuterCollectInHeader_UnApprove(executeArgs, SessionID, OuterCollectInHeaderNo);
            };
            //事务处理
            DBHelper.ExecInTrans(args, execInTransMethod);
        }
        #endregion

        #region PTOuterCollectInHeader_Cancel -- 取消单据

        /// <summary>
        /// 取消单据
        /// </summary>
        public void PTOuterCollectInHeader_Cancel(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo)
        {
            //变更加工汇总单的单据状态
            mPTOuterCollectInHeader.PTOuterCollectInHeader_Cancel(args, SessionID, OuterCollectInHeaderNo);
        }
        #endregion

        #region PTOuterCollectInHeader_Complete -- 完成单据

        /// <summary>
        /// 完成单据
        /// </summary>
        public void PTOuterCollectInHeader_Complete(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo)
        {
            DataTable dtinfo;
            t_ID ApproveStatus = default(t_ID);
            t_Bool IsRedBill = default(t_Bool), IsCompleted = default(t_Bool);
            t_ID BillVersionDone = default(t_ID);
            //检查单据状态，单据必须已审核，才可以结单。

            dtinfo = (DataTable)mPTOuterCollectInHeader.GetPTOuterCollectInHeaderInfo(args, SessionID, OuterCollectInHeaderNo);
            // If the header is not found, the approval check is skipped and the complete call
            // still runs.
            if (dtinfo.Rows.Count > 0)
            {
                BillVersionDone.Value = Convert.ToInt16(dtinfo.Rows[0]["BillVersionDone"]);
                ApproveStatus.Value = Convert.ToInt16(dtinfo.Rows[0]["ApproveStatus"]);
                IsRedBill.Value = Convert.ToByte(dtinfo.Rows[0]["IsRedBill"]);
                IsCompleted.Value = Convert.ToByte(dtinfo.Rows[0]["IsCompleted"]);

                // Only ApproveStatus is tested; IsCompleted is read but an already completed
                // header is not rejected here.
                if (ApproveStatus.Value != 2)
                {
                    throw new Exception("单据状态不正确，不允许执行结单！");
                }
            }
            mPTOuterCollectInHeader.PTOuterCollectInHeader_Complete(args, SessionID, OuterCollectInHeaderNo);
        }
        #endregion

        #region PTOuterCollectInHeader_UnComplete -- 反完成单据

        /// <summary>
        /// 反完成单据
        /// </summary>
        public void PTOuterCollectInHeader_UnComplete(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo)
        {
            DataTable dtinfo;
            t_ID ApproveStatus = default(t_ID);
            t_Bool IsRedBill = default(t_Bool), IsCompleted = default(t_Bool);
            t_ID BillVersionDone = default(t_ID);

            dtinfo = (DataTable)mPTOuterCollectInHeader.GetPTOuterCollectInHeaderInfo(args, SessionID, OuterCollectInHeaderNo);
            if (dtinfo.Rows.Count > 0)
            {
                BillVersionDone.Value = Convert.ToInt16(dtinfo.Rows[0]["BillVersionDone"]);
                ApproveStatus.Value = Convert.ToInt16(dtinfo.Rows[0]["ApproveStatus"]);
                IsRedBill.Value = Convert.ToByte(dtinfo.Rows[0]["IsRedBill"]);
                IsCompleted.Value = Convert.ToByte(dtinfo.Rows[0]["IsCompleted"]);

                // Reversal is allowed only when IsCompleted is 1; approval status is not
                // rechecked, and a missing header skips the check.
                if (IsCompleted.Value != 1)
                {
                    throw new Exception("单据状态不正确，不允许执行取消确认！");
                }
            }
            mPTOuterCollectInHeader.PTOuterCollectInHeader_UnComplete(args, SessionID, OuterCollectInHeaderNo);
        }
        #endregion
    }
}
