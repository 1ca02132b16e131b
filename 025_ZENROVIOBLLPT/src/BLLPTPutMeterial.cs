/*
 * Business-logic layer for saving and deleting put-meterial records and setting a purchase order
 * number on them, built on BLLObjectBase and two data-access objects created by DataOpeartion in
 * the constructor. OnGetSPTypeMethod maps three SPType codes to the names of this class's public
 * operations. PTPutMeterial_Save reads several caller-supplied DataTables, prepares filtered and
 * de-duplicated row sets outside the transaction, then, inside one DBHelper.ExecInTrans delegate,
 * writes the header and replaces its invoice, detail, calculated, balance, odd and other-cost
 * rows. The header number flows in and out through a ref parameter: an existing number leads to
 * update-and-replace, a missing one to insert.
 */
using System;
using System.Data;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLPT
{
    /// <summary>
    /// Holds the two data-access objects that every operation below goes through; they are public
    /// fields and are not reassigned after construction.
    /// </summary>
    public class BLLPTPutMeterial : BLLObjectBase
    {

        /// <summary>
        /// Data access for the header and its invoice, detail, cal, bal and odd child rows, plus
        /// the item base lookup and the purchase order number check and save.
        /// </summary>
        public ZENROVIO.IDALPT.IDALPTPutMeterial mPTPutMeterial;
        /// <summary>
        /// Data access used only for the other-cost rows, which PTPutMeterial_Save touches only
        /// when a non-null cost table is passed in.
        /// </summary>
        public ZENROVIO.IDALPT.IDALPTPutMeterialOtherCost mPTPutMeterialOtherCost;

        public BLLPTPutMeterial()
        {
            // The factory results are cast to the interface types, so an object of another type
            // fails here with an InvalidCastException rather than later.
            mPTPutMeterial = (ZENROVIO.IDALPT.IDALPTPutMeterial)DataOpeartion.CreatePTPutMeterial();
            mPTPutMeterialOtherCost = (ZENROVIO.IDALPT.IDALPTPutMeterialOtherCost)DataOpeartion.CreatePTPutMeterialOtherCost(); 
        }

        #region 属性，方法
        /// <summary>
        /// 获取表名
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Starts empty and is returned unchanged for any code not matched below.
            string spName = "";
            switch (iSPType)
            {
                // The names returned are the names of the three public methods of this class, so
                // each SPType code selects one operation.
                case (int)SPType.DS_OP_2007700:     //保存进料资料
                    {
                        spName = "PTPutMeterial_Save";
                    }
                    break;

                case (int)SPType.DS_OP_2007701:     //删除进料资料
                    {
                        spName = "PTPutMeterialHeader_Delete";
                    }
                    break;
                case (int)SPType.DS_OP_2007702:     //更新采购订单号
                    {
                        spName = "PurchaseOrderNo_Save";
                    }
                    break;
            }
            // For example, passing DS_OP_2007701 returns "PTPutMeterialHeader_Delete".
            return spName;
        }

        #endregion 属性，方法

        #region 保存进料资料

        /// <summary>
        /// 保存进料资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="PutMeterialHeaderNo"></param>
        /// <param name="CuttingSew"></param>
        /// <param name="RejectLenght"></param>
        /// <param name="ShortLenght"></param>
        /// <param name="OptimizeType"></param>
        /// <param name="MaxShortCount"></param>
        /// <param name="UseConsiderLenStep"></param>
        /// <param name="OptimizeRange"></param>
        /// <param name="RegularRuler"></param>
        /// <param name="MaterialNum"></param>
        /// <param name="IsDisplayCustomBrand"></param>
        /// <param name="IsDisplayAngle"></param>
        /// <param name="IsDisCombine"></param>
        /// <param name="InStockMaterialLeft"></param>
        /// <param name="OptimizeLevel"></param>
        /// <param name="IsLeftFirst"></param>
        /// <param name="IsConsiderStock"></param>
        /// <param name="IsContainItemConfig"></param>
        /// <param name="IsUseOriginalColor"></param>
        /// <param name="OriginalColorName"></param>
        /// <param name="dtResult"></param>
        /// <param name="dtLeftOptimizeResult"></param>
        /// <param name="dtMeterialStockResult"></param>
        /// <param name="dtInvoiceOptimizeResult"></param>
        /// <param name="dtOtherCost"></param>
        public void PTPutMeterial_Save(DALExecuteArgs args, ref t_BigID PutMeterialHeaderNo, t_ID CuttingSew, t_ID RejectLenght
            , t_ID ShortLenght, t_Status OptimizeType, t_ID MaxShortCount, t_Bool UseConsiderLenStep, t_Desc OptimizeRange
            , t_ID RegularRuler, t_ID MaterialNum, t_Bool IsDisplayCustomBrand, t_Bool IsDisplayAngle, t_Bool IsDisCombine
            , t_ID InStockMaterialLeft, t_Status OptimizeLevel
            , t_Bool IsLeftFirst, t_Bool IsConsiderStock, t_Bool IsContainItemConfig
            , t_Bool IsUseOriginalColor, t_nDesc OriginalColorName
            , t_Object dtResult, t_Object dtLeftOptimizeResult
            , t_Object dtMeterialStockResult, t_Object dtInvoiceOptimizeResult
            ,t_Object dtOtherCost)
        {
            // Works on a copy of the header number, so the caller's object is written only at the
            // end, after the transactional delegate returns; if that work throws, the end is never
            // reached and the caller's value is left as it was.
            t_BigID po_PutMeterialHeaderNo = new t_BigID(PutMeterialHeaderNo.Value);
            // Never filled from input; it is normalized by IsNullToEmpty below and then sent to
            // both the header and every detail insert.
            t_nDesc po_DeviationRangeRemark = new t_nDesc();
            t_ID po_CuttingSew = CuttingSew;
            t_ID po_RejectLenght = RejectLenght;
            t_ID po_ShortLenght = ShortLenght;
            t_Status po_OptimizeType = OptimizeType;
            t_ID po_MaxShortCount = MaxShortCount;
            t_Bool po_UseConsiderLenStep = UseConsiderLenStep;
            t_Desc po_OptimizeRange = OptimizeRange;
            t_ID po_RegularRuler = RegularRuler;
            t_ID po_MaterialNum = MaterialNum;
            t_Bool po_IsDisplayCustomBrand = IsDisplayCustomBrand;
            t_Bool po_IsDisplayAngle = IsDisplayAngle;
            t_Bool po_IsDisCombine = IsDisCombine;
            t_ID po_InStockMaterialLeft = InStockMaterialLeft;
            t_Status po_OptimizeLevel = OptimizeLevel;
            t_Bool po_IsLeftFirst = IsLeftFirst;
            t_Bool po_IsConsiderStock = IsConsiderStock;
            t_Bool po_IsContainItemConfig = IsContainItemConfig;
            t_Bool po_IsUseOriginalColor = IsUseOriginalColor;
            t_nDesc po_OriginalColorName = OriginalColorName;

            // Out targets for the IDs produced by each child insert; they are overwritten on every
            // row and are not read afterwards.
            t_BigID po_PutMeterialInvoiceID = new t_BigID();
            t_BigID po_PutMeterialDetailID = new t_BigID();
            t_BigID po_CalItemID = new t_BigID();
            t_BigID po_BalItemID = new t_BigID();
            t_BigID po_OddItemID = new t_BigID();
            t_BigID po_OtherCostID = new t_BigID();
            t_Qty po_ChildItemQty = new t_Qty();
            t_Qty po_ChildItemSndQty = new t_Qty();
            t_BigID po_InvoiceID = new t_BigID();
            t_BigID po_InvoiceDetailID = new t_BigID();

            // The weight-balance and UOM quantities are never set from the input rows; the same
            // constructed values go to every detail insert, and only po_IsLocalUsedUOM is
            // normalized with IsNullToZero.
            t_Bool po_IsLocalUsedUOM = new t_Bool();
            t_Qty po_WeightBalanceMaxDeviation = new t_Qty();
            t_Qty po_WeightBalanceMinDeviation = new t_Qty();
            t_Qty po_WeightBalanceDeviation = new t_Qty();
            t_Qty po_SelfUOMQty = new t_Qty();
            t_Qty po_SelfUOMQtyManage = new t_Qty();
            t_Qty po_StockBillQty = new t_Qty();
            t_Qty po_StockBillQtyManage = new t_Qty();
            t_Qty po_SrcUOMQty = new t_Qty();
            po_IsLocalUsedUOM.IsNullToZero();

            t_Bool po_IsLockRate = new t_Bool();
            t_ID po_UOMID = new t_ID();
            t_BigID po_ChildA2ItemNCodeID = new t_BigID();
            t_BigID po_ChildB2ItemNCodeID = new t_BigID();
            t_Float po_SndUOMRate = new t_Float();
            t_Float po_ItemRate = new t_Float();
            t_Status po_PutMeterialCostType = new t_Status();
            // The normalized item rate is the one value sent as the rate for every bal and odd
            // row.
            po_ItemRate.IsNullToZero();
            t_Qty po_SndPutMeterialQty = new t_Qty();

            // The `as` casts give null for a value that is not a DataTable; the stock and result
            // tables have Select called on them below, and the other-cost table is checked for
            // null before use.
            DataTable dtAccPanelStyle = dtResult.Value as DataTable;
            DataTable dtLeftOptimizeResult1 = dtLeftOptimizeResult.Value as DataTable;
            DataTable dtMeterialStockResult1 = dtMeterialStockResult.Value as DataTable;
            // Only stock rows with Z_Select set to true become balance rows.
            DataRow[] InvoicesResult = dtMeterialStockResult1.Select("Z_Select=True");
            DataTable dtInvoiceOptimizeResult1 = dtInvoiceOptimizeResult.Value as DataTable;
            DataTable dtOtherCost1 = dtOtherCost.Value as DataTable;
            po_DeviationRangeRemark.IsNullToEmpty();
            // Rows chosen in the result table that also carry a BOMCustomerAutoID; these feed both
            // the invoice list and the cal rows.
            DataRow[] drCustomerBOM = dtAccPanelStyle.Select("Z_Select=True and BOMCustomerAutoID is not null");

            DataTable dtInvoices = new DataTable();
            // Clone copies only the schema, so dtInvoices starts empty with the same columns as
            // the result table.
            dtInvoices = dtAccPanelStyle.Clone();
            for (int i = 0; i < drCustomerBOM.Length; i++)
            {
                DataRow drRows = drCustomerBOM[i];
                // Keeps only the first row for each InvoiceDetailID. For example, three chosen
                // rows with InvoiceDetailID 7, 7 and 9 import two rows, so each invoice detail is
                // linked to the header once.
                if (dtInvoices.Select(string.Format("InvoiceDetailID={0} ", drRows["InvoiceDetailID"])).Length == 0)
                {
                    dtInvoices.ImportRow(drRows);
                }
            }

            // Joins the ItemNCodeID of every optimize row with commas. For example, rows 101, 205
            // and 101 give "101,205,101", and duplicates are kept.
            string strItemNCodeIDs = "";
            foreach (DataRow drInvoiceOptimize in dtInvoiceOptimizeResult1.Rows)
            {
                if (strItemNCodeIDs != "")
                {
                    strItemNCodeIDs += ",";
                }
                strItemNCodeIDs += drInvoiceOptimize["ItemNCodeID"].ToString();
            }

            DataTable dtItemBase = new DataTable();
            // The item base query runs only when at least one ID text was gathered; with no
            // optimize rows it is skipped and the detail loop below has nothing to do.
            if (strItemNCodeIDs != "")
            {
                dtItemBase = mPTPutMeterial.MMItemBase_Select(args, new t_Desc(strItemNCodeIDs.TrimEnd()));
            }

            // All writes below go through execArgs from this delegate, not through args; the item
            // base read above runs before it.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs execArgs)
            {
                // A header number that already has a value means an existing record: its header is
                // updated and its child rows are deleted so the inserts below fully replace them.
                if (po_PutMeterialHeaderNo.Value.HasValue)
                {
                    mPTPutMeterial.PTPutMeterialHeader_Update(execArgs, po_PutMeterialHeaderNo, po_DeviationRangeRemark, po_CuttingSew, po_RejectLenght,
                        po_ShortLenght, po_OptimizeType, po_MaxShortCount, po_UseConsiderLenStep, po_OptimizeRange,
                        po_RegularRuler, po_MaterialNum, po_IsDisplayCustomBrand, po_IsDisplayAngle, po_IsDisCombine,
                        po_InStockMaterialLeft, po_OptimizeLevel,
                        po_IsLeftFirst, po_IsConsiderStock, po_IsContainItemConfig,
                        po_IsUseOriginalColor, po_OriginalColorName);

                    mPTPutMeterial.PTPutMeterialInvoice_Delete(execArgs, po_PutMeterialHeaderNo);
                    mPTPutMeterial.PTPutMeterialDetail_Delete(execArgs, po_PutMeterialHeaderNo);
                    mPTPutMeterial.PTPutMeterialCalItem_Delete(execArgs, po_PutMeterialHeaderNo);
                    mPTPutMeterial.PTPutMeterialBalItem_Delete(execArgs, po_PutMeterialHeaderNo);
                    mPTPutMeterial.PTPutMeterialOddItem_Delete(execArgs, po_PutMeterialHeaderNo);
                    // Other costs are cleared only when a cost table is supplied, so passing null
                    // leaves the stored cost rows untouched.
                    if (dtOtherCost1 != null)
                    {
                        mPTPutMeterialOtherCost.PTPutMeterialOtherCost_Delete(execArgs, po_PutMeterialHeaderNo);
                    }
                }
                else
                {
                    // Inserting a new header fills po_PutMeterialHeaderNo through ref, and every
                    // child insert below uses that new number.
                    mPTPutMeterial.PTPutMeterialHeader_Insert(execArgs, ref po_PutMeterialHeaderNo, po_DeviationRangeRemark, po_CuttingSew, po_RejectLenght,
                        po_ShortLenght, po_OptimizeType, po_MaxShortCount, po_UseConsiderLenStep, po_OptimizeRange,
                        po_RegularRuler, po_MaterialNum, po_IsDisplayCustomBrand, po_IsDisplayAngle, po_IsDisCombine,
                        po_InStockMaterialLeft, po_OptimizeLevel,
                        po_IsLeftFirst, po_IsConsiderStock, po_IsContainItemConfig,
                        po_IsUseOriginalColor, po_OriginalColorName);
                }

                // One invoice link per distinct InvoiceDetailID from the de-duplicated table.
                foreach (DataRow drInvoice in dtInvoices.Rows)
                {
                    po_InvoiceID.SetValueWithObject(drInvoice["InvoiceNo"]);
                    po_InvoiceDetailID.SetValueWithObject(drInvoice["InvoiceDetailID"]);

                    mPTPutMeterial.PTPutMeterialInvoice_Insert(execArgs, out po_PutMeterialInvoiceID, po_PutMeterialHeaderNo, po_InvoiceDetailID, po_InvoiceID);
                }

                // One detail row per optimize result row, inserted in table order.
                foreach (DataRow drMeterialStock in dtInvoiceOptimizeResult1.Rows)
                {
                    // A DBNull lock flag becomes 0 and so false; any other value goes through
                    // Convert.ToBoolean. For example, DBNull gives false and a stored true gives
                    // true.
                    po_IsLockRate = new t_Bool(Convert.ToBoolean(drMeterialStock["IsLockRate"] == DBNull.Value ? 0 : drMeterialStock["IsLockRate"]));
                    po_IsLockRate.IsNullToZero();
                    po_UOMID = new t_ID(drMeterialStock["UOMID"]);

                    // Looks up the item base row whose NCodeItemID equals this row's ItemNCodeID.
                    DataRow[] drItemBase = dtItemBase.Select(string.Format("NCodeItemID={0}", drMeterialStock["ItemNCodeID"].ToString()));
                    if (drItemBase.Length != 0)
                    {
                        // When an item base row is found, its UOMGroupBaseUOMID replaces the UOMID
                        // from the optimize row. For example, a row with UOMID 3 whose item maps
                        // to base UOM 1 is saved with 1; with no match it keeps 3.
                        po_UOMID = new t_ID(drItemBase[0]["UOMGroupBaseUOMID"]);
                    }

                    po_ChildA2ItemNCodeID = new t_BigID(drMeterialStock["ChildA2ItemNCodeID"]);
                    po_ChildB2ItemNCodeID = new t_BigID(drMeterialStock["ChildB2ItemNCodeID"]);

                    // Most values are wrapped straight from the row's columns; the lock flag and
                    // UOM chosen above and the shared constructed values fill the rest.
                    mPTPutMeterial.PTPutMeterialDetail_Insert(execArgs, out po_PutMeterialDetailID, po_PutMeterialHeaderNo, new t_BigID(drMeterialStock["ItemNCodeID"]), new t_Qty(drMeterialStock["ItemAttrib1"])
                        , new t_Qty(drMeterialStock["ItemAttrib2"]), new t_Qty(drMeterialStock["ItemAttrib3"]), new t_nDesc(drMeterialStock["ItemAttrib4"]), new t_nDesc(drMeterialStock["ItemAttrib5"])
                        , new t_nDesc(drMeterialStock["ItemAttrib6"]), new t_nDesc(drMeterialStock["CuttingProgram"]), new t_Qty(drMeterialStock["MeterialLeftLength"])
                        , new t_Qty(drMeterialStock["PutMeterialQty"]), new t_Qty(drMeterialStock["SndPutMeterialQty"]), po_UOMID, new t_ID(drMeterialStock["SndUOMID"])
                        , po_IsLockRate, po_DeviationRangeRemark
                        , new t_BigID(drMeterialStock["WarehouseNCodeID"]), new t_BigID(drMeterialStock["LocationNCodeID"])
                        , po_WeightBalanceMaxDeviation, po_WeightBalanceMinDeviation, po_WeightBalanceDeviation, po_SelfUOMQty
                        , new t_BigID(drMeterialStock["StockBillUOMID"])
                        , po_SelfUOMQtyManage, po_StockBillQty, po_StockBillQtyManage, po_SrcUOMQty
                        , new t_Qty(drMeterialStock["SndRealPureQtyBal"]), new t_Qty(drMeterialStock["SndRealPureQtyBalContrast"])
                        , new t_Float(drMeterialStock["SndUOMRate"]), po_IsLocalUsedUOM, new t_BigDesc(drMeterialStock["BillCustomBrand"]), new t_Status(drMeterialStock["OptimizeItemType"]), new t_BigID(drMeterialStock["ChildAItemNCodeID"]), new t_BigID(drMeterialStock["ChildBItemNCodeID"])
                        , new t_Desc(drMeterialStock["ChildAItemColor"]), new t_Desc(drMeterialStock["ChildBItemColor"])
                        , po_ChildA2ItemNCodeID, po_ChildB2ItemNCodeID, po_SndUOMRate);
                }

                // Uses every chosen BOM row, including rows whose InvoiceDetailID was skipped as a
                // duplicate above, so one invoice detail can have several cal rows.
                foreach (DataRow drResult in drCustomerBOM)
                {
                    po_ChildItemQty = new t_Qty(drResult["ChildItemQty"]);
                    po_ChildItemSndQty = new t_Qty(drResult["ChildItemSndQty"]);
                    po_InvoiceID.SetValueWithObject(drResult["InvoiceNo"]);
                    po_InvoiceDetailID.SetValueWithObject(drResult["InvoiceDetailID"]);

                    // Missing quantities are normalized with IsNullToZero before the insert.
                    po_ChildItemQty.IsNullToZero();
                    po_ChildItemSndQty.IsNullToZero();
                    mPTPutMeterial.PTPutMeterialCalItem_Insert(execArgs, out po_CalItemID, po_PutMeterialHeaderNo, po_ChildItemQty, po_ChildItemSndQty
                        , new t_BigID(drResult["BOMCustomerAutoID"]), po_InvoiceID, po_InvoiceDetailID);
                }

                // Bal rows take their quantity from SndRealPureQtyBal, normalized with
                // IsNullToZero.
                foreach (DataRow drBalResult in InvoicesResult)
                {
                    po_SndPutMeterialQty = new t_Qty(drBalResult["SndRealPureQtyBal"]);
                    po_SndPutMeterialQty.IsNullToZero();
                    mPTPutMeterial.PTPutMeterialBalItem_Insert(execArgs, out po_BalItemID, po_PutMeterialHeaderNo, new t_BigID(drBalResult["ItemNCodeID"]), new t_Qty(drBalResult["ItemAttrib1"]),
                                                new t_Qty(drBalResult["ItemAttrib2"]), new t_Qty(drBalResult["ItemAttrib3"]), new t_nDesc(drBalResult["ItemAttrib4"]), new t_nDesc(drBalResult["ItemAttrib5"])
                                                , new t_nDesc(drBalResult["ItemAttrib6"]), po_ItemRate, po_SndPutMeterialQty, new t_Qty(drBalResult["RequireQty"]));
                }

                // Odd rows come from every row of the left optimize table, with no selection
                // filter, and take their quantity from SndPutMeterialQty.
                foreach (DataRow drDetailResult in dtLeftOptimizeResult1.Rows)
                {
                    po_SndPutMeterialQty = new t_Qty(drDetailResult["SndPutMeterialQty"]);
                    po_SndPutMeterialQty.IsNullToZero();
                    mPTPutMeterial.PTPutMeterialOddItem_Insert(execArgs, out po_OddItemID, po_PutMeterialHeaderNo, new t_BigID(drDetailResult["ItemNCodeID"]), new t_Qty(drDetailResult["ItemAttrib1"]),
                                                new t_Qty(drDetailResult["ItemAttrib2"]), new t_Qty(drDetailResult["ItemAttrib3"]), new t_nDesc(drDetailResult["ItemAttrib4"]), new t_nDesc(drDetailResult["ItemAttrib5"])
                                                , new t_nDesc(drDetailResult["ItemAttrib6"]), po_ItemRate, po_SndPutMeterialQty, new t_Qty(drDetailResult["RequireQty"]));
                }

                // Same null check as the delete branch: with no cost table, no costs are deleted
                // or inserted.
                if (dtOtherCost1 != null)
                {
                    foreach (DataRow drOtherCost in dtOtherCost1.Rows)
                    {
                        // The cost type is normalized with IsNullToZero; the other cost columns
                        // are wrapped as they are.
                        po_PutMeterialCostType = new t_Status(drOtherCost["PutMeterialCostType"]);
                        po_PutMeterialCostType.IsNullToZero();
                        mPTPutMeterialOtherCost.PTPutMeterialOtherCost_Insert(execArgs, out po_OtherCostID, po_PutMeterialHeaderNo, new t_nDesc(drOtherCost["CostText"]), new t_Qty(drOtherCost["CostQty"]), new t_Price(drOtherCost["CostPrice"]), new t_Float(drOtherCost["CostManagePercent"]), po_PutMeterialCostType);
                    }
                }
            });

            // Gives the caller the saved header number, which for a new record is the one the
            // insert returned.
            PutMeterialHeaderNo.Value = po_PutMeterialHeaderNo.Value;
        }
        #endregion 保存进料资料

        #region 删除进料资料

        /// <summary>
        /// 删除进料资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="PutMeterialHeaderNo"></param>
        public void PTPutMeterialHeader_Delete(DALExecuteArgs args, t_BigID PutMeterialHeaderNo)
        {
            // Passes the call straight to the data layer in one call, with no transaction wrapper
            // and no check here.
            mPTPutMeterial.PTPutMeterialHeader_Delete(args, PutMeterialHeaderNo);
        }

        #endregion 删除进料资料

        #region 更新采购订单号

        /// <summary>
        /// 更新采购订单号
        /// </summary>
        /// <param name="args"></param>
        /// <param name="PutMeterialDetailIDStr"></param>
        /// <param name="PurchaseOrderNo"></param>
        public void PurchaseOrderNo_Save(DALExecuteArgs args, t_nDesc PutMeterialDetailIDStr, t_BigID PurchaseOrderNo)
        {
            // The purchase order number is saved only when GetPurchaseOrderNo returns true;
            // otherwise the method returns without writing and without signalling anything, and
            // the ID string is passed on unchanged.
            if (mPTPutMeterial.GetPurchaseOrderNo(args, PurchaseOrderNo))
            {
                mPTPutMeterial.PurchaseOrderNo_Save(args, PutMeterialDetailIDStr, PurchaseOrderNo);
            }
        }

        #endregion 更新采购订单号
    }
}
