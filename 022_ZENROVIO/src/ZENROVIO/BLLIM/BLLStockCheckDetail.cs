/*
 * Business logic for stock-check detail lines. It validates and completes each line, then passes
 * it to the IDALStockCheckDetail data layer for insert, update or delete. OnGetSPTypeMethod maps
 * numeric operation codes to the names of the public operations declared here. Plain inserts and
 * updates get warehouse and location from Verify and adjust item attributes through the item-base
 * BLL. The color and Excel-import paths first look up book stock and existing detail rows, then
 * derive counted quantity, amount and differences against the book figures, mostly through
 * CalculateCheckAmounts. The color paths take a packed string of attribute/quantity pairs and
 * write one detail row per pair.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALIM;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLBD;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLIM
{
    /// <summary>
    /// Holds one DAL object per table it touches and BLL collaborators for item and code data.
    /// Public operations pass the caller's DALExecuteArgs unchanged to the DAL, except inside
    /// DBHelper.ExecInTrans, which hands its own Args to the delegate.
    /// </summary>
    public class BLLStockCheckDetail: BLLObjectBase
    {
        /// <summary>
        /// Detail-row data access: the duplicate check, Verify, insert, update and delete, and the
        /// lookup queries used by the color and Excel paths.
        /// </summary>
        public IDALStockCheckDetail mIDALStockCheckDetail;
        /// <summary>
        /// Used here only for the warehouse and location lookups when an inserted line ends up with
        /// no location.
        /// </summary>
        public IDALStockBillDetail mStockBillDetail;
        /// <summary>
        /// Item-base BLL. VerifyItemAttrib runs on every write path except the color update and the
        /// existing-row branch of the Excel import.
        /// </summary>
        public IBLLMMItemBase mIBLLMMItemBase;
        /// <summary>
        /// Code BLL used to register new ItemAttrib4 names during Excel import. The constructor
        /// does not set it; IMExcelImportStockCheckDetail resolves it at the start of each call.
        /// </summary>
        public IBLLBDNCode mIBLLBDNCode;

        public BLLStockCheckDetail()
        { 
            // RaiseInitDALEvent runs before the DAL objects are created through DALFactoryIM.
            RaiseInitDALEvent(this);
            mIDALStockCheckDetail=(IDALStockCheckDetail)DALFactoryIM.DataOpeartion.CreateStockCheckDetail();
            mStockBillDetail = (IDALStockBillDetail)DALFactoryIM.DataOpeartion.CreateStockBillDetail();
            // The item-base BLL is fetched by its numeric key through BLLHelper and cast directly.
            // A returned object that does not implement IBLLMMItemBase makes the cast throw
            // InvalidCastException.
            mIBLLMMItemBase = (IBLLMMItemBase)BLLHelper.RaiseGetBLLObjectEvent(1001900);
        }

        /// <summary>
        /// Maps an operation code to the name of the matching public method in this class. The
        /// 425xx codes cover plain detail rows, the price update, the Excel import and the
        /// book-quantity lookup; the 11136xx codes cover the color variants.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any code not listed in the switch returns this empty string.
            string vSPType = "";
            switch (iSPType)
            {
                #region 盘点单明细表
                case 42501:
                    vSPType = "IMStockCheckDetail_Insert";
                    break;
                case 42502:
                    vSPType = "IMStockCheckDetail_Update";
                    break;
                case 42500:
                    vSPType = "IMStockCheckDetail_Delete";
                    break;
                #endregion
                #region 盘点单花式明细表
                case 1113601:
                    vSPType = "IMStockCheckDetailColor_Update";
                    break;
                case 1113602:
                    vSPType = "IMStockCheckColorDetail_Delete";
                    break;
                case 1113603:
                    vSPType = "IMStockCheckColorDetail_Insert";
                    break;
                #endregion
                case 42512:
                    vSPType = "IMExcelImportStockCheckDetail";
                    break;
                case 42513:
                    vSPType = "IMGetStockDetailBookQty";
                    break;
                case 42503:
                    vSPType = "IMStockCheckDetailPrice_Update";
                    break;
            }
            return vSPType;
        }

        #region 盘点单明细表
        /// <summary>
        /// 盘点单明细表
        /// </summary>  
        public void IMStockCheckDetail_Insert(DALExecuteArgs args, out t_BigID StockCheckDetailID, 
             t_BigID StockCheckNo, out t_BigID LocationNCodeID
            , t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6
            , t_ID UOMID, t_Qty StockBookQty, t_Qty StockCheckQty, t_ID SndUOMID, t_Qty SndStockBookQty, t_Qty SndStockCheckQty
            , t_nDesc Description, t_Bool IsLockRate, t_ID StockBillUOMID, t_Qty StockBookComQty, t_Qty StockCheckComQty, t_Qty StockDiffComQty
            , t_Float SndUOMRate, t_Price StockBookPrice, t_Price StockCheckPrice, t_Amount StockBookAmount, t_Amount StockCheckAmount, t_Amount StockDiffAmount)
        {
            // The warehouse is not a parameter: it starts empty and is filled by Verify, which
            // receives the check number.
            t_BigID WarehouseNCodeID = new t_BigID();
            // LocationNCodeID is filled by Verify or the fallback below and returned to the
            // caller. StockCheckDetailID gets the new row's ID from Insert by ref.
            StockCheckDetailID = new t_BigID();
            LocationNCodeID = new t_BigID();
            // Optional inputs go through the IsNullToEmpty/IsNullToZero helpers before validation
            // and the DAL insert.
            Description.IsNullToEmpty();
            IsLockRate.IsNullToZero();
            StockBookComQty.IsNullToZero();
            StockBookQty.IsNullToZero();
            // A second line with the same check, item and six attribute values throws here, so a
            // repeated entry never reaches Insert. Update has no such check.
            if (mIDALStockCheckDetail.ExistenceStockCheck(args, StockCheckNo, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6))
            {
                throw new Exception("该物料已盘点过,请勿重复录入。");
            }
            // Verify takes location and warehouse by ref; the test below depends on what it leaves
            // in LocationNCodeID.
            mIDALStockCheckDetail.Verify(args, StockCheckNo, ref LocationNCodeID, ref  WarehouseNCodeID);
            // Attributes 1–3 are passed by ref, so the values inserted are whatever
            // VerifyItemAttrib leaves in them.
            mIBLLMMItemBase.VerifyItemAttrib(args, ItemNCodeID, ref ItemAttrib1, ref ItemAttrib2, ref ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SndUOMID);

            // Location fallback chain: the warehouse's default location, then the first location
            // listed for the warehouse, then an exception asking the user to specify one.
            if (!LocationNCodeID.Value.HasValue)
            {
                #region 如果仓位为空,先寻找当前行的仓库的缺省仓位,如果依然没有找到,则最终抛出指定仓位的异常
                // Queried with the warehouse ID that Verify produced.
                DataTable vIMWarehouse = (DataTable)mStockBillDetail.GetIMWarehouse(args, WarehouseNCodeID);
                try
                {
                    if (vIMWarehouse.Rows.Count > 0)
                    {
                        #region 指定当前行的缺省仓位
                        // Only the first warehouse row is read. A DBNull default location leaves
                        // the value empty for the next step.
                        if (vIMWarehouse.Rows[0]["DefaultLocationNCodeID"] != DBNull.Value)
                        {
                            LocationNCodeID.Value = Convert.ToInt64(vIMWarehouse.Rows[0]["DefaultLocationNCodeID"]);
                        }
                        #endregion
                        #region 未找到当前行的缺省仓位，尝试找寻当前仓库的缺省仓位
                        if (LocationNCodeID.Value==null)
                        {
                            // The location table is disposed by using. Its first row's NCodeItemID
                            // becomes the location, so the result depends on the query's row
                            // order.
                            using (DataTable dtLocation = (DataTable)mStockBillDetail.GetIMLocation(args, WarehouseNCodeID))
                            {
                                if (dtLocation.Rows.Count > 0)
                                {
                                    LocationNCodeID.Value = Convert.ToInt64(dtLocation.Rows[0]["NCodeItemID"]);
                                }

                            }
                        }
                        #endregion
                        #region 仍然未找到，抛出指定仓位的异常信息
                        // Throwing here stops the insert before any detail row is written.
                        if (LocationNCodeID.Value==null)
                        {
                            throw new Exception("请指定当前明细行的收货仓位或者指定当前仓库的缺省收货仓位。");
                        }
                        #endregion
                    }
                }
                finally
                {
                    // The warehouse table is disposed in finally, whether the fallback succeeds or
                    // throws.
                    if (vIMWarehouse != null) vIMWarehouse.Dispose();
                }
                #endregion
            }

            // The resolved IDs and the caller's quantities, prices and amounts are written as
            // given; this method derives no differences itself.
            mIDALStockCheckDetail.Insert(args, ref StockCheckDetailID, StockCheckNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6
            , UOMID, StockBookQty, StockCheckQty, SndUOMID, SndStockBookQty, SndStockCheckQty
            , Description, IsLockRate, StockBillUOMID, StockBookComQty, StockCheckComQty, StockDiffComQty
            , SndUOMRate, StockBookPrice, StockCheckPrice, StockBookAmount, StockCheckAmount, StockDiffAmount);
        }


        /// <summary>
        /// 盘点单明细表
        /// </summary> 
        public void IMStockCheckDetail_Update(DALExecuteArgs args, t_BigID StockCheckDetailID, t_BigID StockCheckNo, t_BigID LocationNCodeID
            ,  t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6
            , t_ID UOMID, t_Qty StockBookQty, t_Qty StockCheckQty, t_ID SndUOMID, t_Qty SndStockBookQty, t_Qty SndStockCheckQty
            , t_nDesc Description, t_Bool IsLockRate, t_ID StockBillUOMID, t_Qty StockBookComQty, t_Qty StockCheckComQty, t_Qty StockDiffComQty
            , t_Float SndUOMRate, t_Price StockBookPrice, t_Price StockCheckPrice, t_Amount StockBookAmount, t_Amount StockCheckAmount, t_Amount StockDiffAmount)
        {
            // Follows the insert flow but has no duplicate check and no location fallback, so
            // whatever location Verify leaves is written.
            t_BigID WarehouseNCodeID = new t_BigID();
            Description.IsNullToEmpty();
            IsLockRate.IsNullToZero();
            StockBookComQty.IsNullToZero();
            StockBookQty.IsNullToZero();

            // Verify takes the location by ref, so an update can have its location replaced before
            // it is saved.
            mIDALStockCheckDetail.Verify(args, StockCheckNo, ref LocationNCodeID, ref  WarehouseNCodeID);
            mIBLLMMItemBase.VerifyItemAttrib(args, ItemNCodeID, ref ItemAttrib1, ref ItemAttrib2, ref ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SndUOMID);
            mIDALStockCheckDetail.Update(args, StockCheckDetailID, StockCheckNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6
            , UOMID, StockBookQty, StockCheckQty, SndUOMID, SndStockBookQty, SndStockCheckQty
            , Description, IsLockRate, StockBillUOMID, StockBookComQty, StockCheckComQty, StockDiffComQty
            , SndUOMRate, StockBookPrice, StockCheckPrice, StockBookAmount, StockCheckAmount, StockDiffAmount);
        }

        /// <summary>
        /// 盘点单明细表
        /// </summary> 
        public void IMStockCheckDetail_Delete(DALExecuteArgs args, t_BigID StockCheckDetailID)
        {
            // Deletes a single detail row by ID; nothing is validated at this level.
            mIDALStockCheckDetail.Delete(args, StockCheckDetailID);
        }
        #endregion
        /// <summary>
        /// 盘点单花式明细表
        /// </summary>  
        public void IMStockCheckDetailColor_Update(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID LocationNCodeID, t_nDesc ItemNCode, t_BigDesc StockCheckColor, t_nDesc Description
            , t_Float SndUOMRate, t_Bool IsLockRate, t_Float TheoreticalPieceWeight
            , t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            // All row fields start empty and are reused across the loop. Each processed pair fills
            // them from a fetched detail row before writing.
            t_BigID StockCheckDetailID = new t_BigID(), WarehouseNCodeID = new t_BigID();
            t_ID UOMID = new t_ID();
            t_Qty StockBookQty = new t_Qty(), StockCheckQty = new t_Qty();
            t_ID SndUOMID = new t_ID();
            t_Qty SndStockBookQty = new t_Qty(), SndStockCheckQty = new t_Qty();
            t_ID StockBillUOMID = new t_ID();
            t_Qty StockBookComQty = new t_Qty(), StockCheckComQty = new t_Qty(), StockDiffComQty = new t_Qty();
            t_Price StockBookPrice = new t_Price(), StockCheckPrice = new t_Price();
            t_Amount StockBookAmount = new t_Amount(), StockCheckAmount = new t_Amount(), StockDiffAmount = new t_Amount();
            t_nDesc ItemAttrib4 = new t_nDesc();
            // Location and warehouse are verified once for the whole call, before any pair is
            // processed.
            mIDALStockCheckDetail.Verify(args, StockCheckNo, ref LocationNCodeID, ref  WarehouseNCodeID);
            // StockCheckColor holds entries separated by ';', each of the form
            // "ItemAttrib4,quantity". "A,3;B,2.6" yields two entries. An entry without exactly one
            // comma, including an empty string, is skipped silently.
            string[] vColor=StockCheckColor.Value.Split(';');
            int vIndex=0;
            while (vIndex < vColor.Length)
            {
                string[] vCheckWeight = vColor[vIndex].Split(',');

                if (vCheckWeight.Length == 2)
                {
                    ItemAttrib4.SetValueWithObject(vCheckWeight[0]);
                    // The quantity text is parsed as decimal, then rounded to int by
                    // Convert.ToInt32, which rounds half to even: "2.6" gives 3 and "2.5" gives 2.
                    // Non-numeric text throws FormatException.
                    int vCheckQty = Convert.ToInt32(Convert.ToDecimal(vCheckWeight[1]));
                    DataTable vIMInstantStockDetail;
                    // Fetches this check's rows for the item and attributes 1, 2, 3, 5 and 6; the
                    // query is repeated for every pair. Attribute 4 is matched in memory below. If
                    // no rows come back, the pair is ignored and nothing is written.
                    vIMInstantStockDetail = (DataTable)mIDALStockCheckDetail.GetStockCheckDetailColor(args, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib5, ItemAttrib6, StockCheckNo, ItemNCodeID);
                    if (vIMInstantStockDetail.Rows.Count > 0)
                    {
                        DataRow[] vRow;
                        // Filters by ItemAttrib4 with a DataTable expression. Single quotes in the
                        // entered text are doubled so the expression stays valid, and a NULL
                        // column compares as an empty string.
                        vRow = (DataRow[])vIMInstantStockDetail.Select("isnull(ItemAttrib4,'') = '" + vCheckWeight[0].Replace("'", "''") + "'");
                        DataRow vDetailRow;
                        // No row carries this attribute value. The item's first row becomes a
                        // template with a fresh detail ID and zeroed book figures, so the pair is
                        // inserted as a new row that carries only counted quantities.
                        if (vRow.Length == 0)
                        {
                            vDetailRow = vIMInstantStockDetail.Rows[0];
                            StockCheckDetailID = new t_BigID();
                            SndStockBookQty.SetValueWithObject(0);
                            StockBookComQty.SetValueWithObject(0);
                            StockBookAmount.SetValueWithObject(0);
                        }
                        else
                        {
                            // A matching row keeps its own ID and book figures and is updated.
                            vDetailRow = vRow[0];
                            StockCheckDetailID.SetValueWithObject(vDetailRow["StockCheckDetailID"]);
                            SndStockBookQty.SetValueWithObject(vDetailRow["SndStockBookQty"]);
                            StockBookComQty.SetValueWithObject(vDetailRow["StockBookComQty"]);
                            StockBookAmount.SetValueWithObject(vDetailRow["StockBookAmount"]);
                        }
                        // These fields come from whichever row was chosen, template or match.
                        WarehouseNCodeID.SetValueWithObject(vDetailRow["WarehouseNCodeID"]);
                        UOMID.SetValueWithObject(vDetailRow["UOMID"]);
                        StockBookQty.SetValueWithObject(vDetailRow["StockBookQty"]);
                        StockCheckQty.SetValueWithObject(vDetailRow["StockCheckQty"]);
                        SndUOMID.SetValueWithObject(vDetailRow["SndUOMID"]);
                        // The entered count is stored as the secondary-unit counted quantity.
                        SndStockCheckQty.SetValueWithObject(vCheckQty);
                        StockBillUOMID.SetValueWithObject(vDetailRow["StockBillUOMID"]);
                        StockBookPrice.SetValueWithObject(vDetailRow["StockBookPrice"]);
                        StockCheckPrice.SetValueWithObject(vDetailRow["StockCheckPrice"]);
                        // Derived figures use the caller's SndUOMRate; a null rate converts to 0.
                        // Example: count 3, rate 2.5, book price 10, book com qty 4 and book
                        // amount 40 give com qty 7.5, difference 3.5, counted amount 75 and amount
                        // difference 35.
                        StockCheckComQty.SetValueWithObject(Convert.ToDecimal(SndStockCheckQty.Value) * Convert.ToDecimal(SndUOMRate.Value));
                        StockDiffComQty.SetValueWithObject(Convert.ToDecimal(StockCheckComQty.Value) - Convert.ToDecimal(StockBookComQty.Value));
                        // The counted amount here is priced at StockBookPrice from the row, not at
                        // StockCheckPrice.
                        StockCheckAmount.SetValueWithObject(Convert.ToDecimal(StockBookPrice.Value) * Convert.ToDecimal(SndUOMRate.Value) * Convert.ToDecimal(vCheckQty));
                        StockDiffAmount.SetValueWithObject(Convert.ToDecimal(StockCheckAmount.Value) - Convert.ToDecimal(StockBookAmount.Value));

                        // A template row is inserted, and its new ID comes back by ref; a matched
                        // row is updated.
                        if (vRow.Length == 0)
                        {
                            mIDALStockCheckDetail.Insert(args, ref StockCheckDetailID, StockCheckNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6
                            , UOMID, StockBookQty, StockCheckQty, SndUOMID, SndStockBookQty, SndStockCheckQty
                            , Description, IsLockRate, StockBillUOMID, StockBookComQty, StockCheckComQty, StockDiffComQty
                            , SndUOMRate, StockBookPrice, StockCheckPrice, StockBookAmount, StockCheckAmount, StockDiffAmount);
                        }
                        else
                        {
                            mIDALStockCheckDetail.Update(args, StockCheckDetailID, StockCheckNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6
                            , UOMID, StockBookQty, StockCheckQty, SndUOMID, SndStockBookQty, SndStockCheckQty
                            , Description, IsLockRate, StockBillUOMID, StockBookComQty, StockCheckComQty, StockDiffComQty
                            , SndUOMRate, StockBookPrice, StockCheckPrice, StockBookAmount, StockCheckAmount, StockDiffAmount);
                        }
                    }
                }

                vIndex++;
            }
        }
        /// <summary>
        /// 盘点单花式明细表
        /// </summary>
        public void IMStockCheckColorDetail_Delete(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID ItemNCodeID, t_BigDesc StockCheckColor
            , t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            // The DAL delete runs inside ExecInTrans with the Args it supplies. It is keyed by
            // check, item and attributes 1, 2, 3, 5 and 6, with no attribute 4 value passed.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs Args)
            {
                mIDALStockCheckDetail.StockCheckColorDetail_Delete(Args, StockCheckNo, ItemNCodeID
               , ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib5, ItemAttrib6);
                
            }
                );
        }

        /// <summary>
        /// 盘点单花式明细表
        /// </summary>  
        public void IMStockCheckColorDetail_Insert(DALExecuteArgs args, t_nDesc ItemNCode, t_BigID StockCheckNo
            , t_BigID ItemNCodeID, t_BigDesc StockCheckColor, t_Qty ItemAttrib1, t_ID SndUOMID, t_ID StockBillUOMID,t_Float SndUOMRate,t_nDesc Description, t_ID UOMID, t_Price StockCheckPrice)
        {
            // Attributes 2, 3, 5 and 6 stay empty, so each row is keyed by item, ItemAttrib1 and
            // the attribute 4 taken from the packed string.
            t_Qty ItemAttrib2 = new t_Qty();
            t_Qty ItemAttrib3 = new t_Qty();
            t_nDesc ItemAttrib5 = new t_nDesc();
            t_nDesc ItemAttrib6 = new t_nDesc();
            t_BigID StockCheckDetailID = new t_BigID();
            t_Qty StockBookQty = new t_Qty(), StockCheckQty = new t_Qty(), SndStockBookQty = new t_Qty(), StockBookComQty = new t_Qty(), StockDiffComQty;
            // Book price starts at 0, so a pair with no book row still has a numeric book price.
            t_Price StockBookPrice = new t_Price(0);
            t_Amount StockBookAmount = new t_Amount(), StockDiffAmount;
            t_BigID LocationNCodeID = new t_BigID();
            t_Bool IsLockRate = new t_Bool();
            t_Qty StockCheckComQty = new t_Qty();
            t_Amount StockCheckAmount = new t_Amount();
            t_Qty SndStockCheckQty = new t_Qty();
            t_BigID WarehouseNCodeID = new t_BigID();
            t_DTSmall vDocDate = new t_DTSmall();
            t_Bool IMInstantStock = new t_Bool();
            t_nDesc ItemAttrib4;
            DataTable vIMInstantStockInfo;
            DataRow vIMInstantStockRow;
            // The header's end date, instant-stock flag and warehouse are read once and feed every
            // pair's book-stock lookup. With no header row they stay empty.
            vIMInstantStockInfo = (DataTable)mIDALStockCheckDetail.GetStockCheckHeaderByExcelInfo(args, StockCheckNo);
            if (vIMInstantStockInfo.Rows.Count > 0)
            {
                vIMInstantStockRow=vIMInstantStockInfo.Rows[0];
                vDocDate.SetValueWithObject(vIMInstantStockRow["EndDate"]);
                IMInstantStock.SetValueWithObject(vIMInstantStockRow["IMInstantStock"]);
                WarehouseNCodeID.SetValueWithObject(vIMInstantStockRow["WarehouseNCodeID"]);
            }
            ItemAttrib4 = new t_nDesc();
            // Uses the same packed format as the color update, with malformed entries skipped.
            string[] vColor = StockCheckColor.Value.Split(';');
            int vIndex = 0;
            while (vIndex < vColor.Length)
            {
                string[] vCheckWeight = vColor[vIndex].Split(',');
                if (vCheckWeight.Length == 2)
                {
                    // Unlike the update path, the quantity text is stored without rounding to an
                    // integer.
                    SndStockCheckQty.SetValueWithObject(vCheckWeight[1]);
                    // Attribute 4 is trimmed, so " A" and "A" count as the same value.
                    ItemAttrib4.SetValueWithObject(vCheckWeight[0].Trim());
                    // Book stock comes through the public IMGetStockDetailBookQty, which also sets
                    // args.SelectResult on each pair.
                    DataTable vBookQty = IMGetStockDetailBookQty(args, StockCheckNo, WarehouseNCodeID, vDocDate, ItemNCode, ItemAttrib1, new t_Qty(), new t_Qty(), ItemAttrib4, new t_nDesc(), new t_nDesc(), IMInstantStock);
                    if (vBookQty.Rows.Count > 0)
                    {
                        // Only the first book row is used.
                        DataRow vBookQtyRow = vBookQty.Rows[0];
                        WarehouseNCodeID.SetValueWithObject(vBookQtyRow["WarehouseNCodeID"]);
                        UOMID.SetValueWithObject(vBookQtyRow["UOMID"]);
                        StockBookQty.SetValueWithObject(vBookQtyRow["StockBookQty"]);
                        StockCheckQty.SetValueWithObject(vBookQtyRow["StockCheckQty"]);
                        SndUOMID.SetValueWithObject(vBookQtyRow["SndUOMID"]);
                        StockBillUOMID.SetValueWithObject(vBookQtyRow["StockBillUOMID"]);
                        StockBookPrice.SetValueWithObject(vBookQtyRow["StockBookPrice"]);
                        StockCheckPrice.SetValueWithObject(vBookQtyRow["StockCheckPrice"]);
                        LocationNCodeID.SetValueWithObject(vBookQtyRow["LocationNCodeID"]);
                        IsLockRate.SetValueWithObject(vBookQtyRow["IsLockRate"]);
                        // A rate given by the caller wins; the row's rate fills it only when none
                        // was given.
                        if (!SndUOMRate.Value.HasValue)
                        {
                            SndUOMRate.SetValueWithObject(vBookQtyRow["SndUOMRate"]);
                        }
                        SndStockBookQty.SetValueWithObject(vBookQtyRow["SndStockBookQty"]);
                        StockBookComQty.SetValueWithObject(vBookQtyRow["StockBookComQty"]);
                        StockBookAmount.SetValueWithObject(vBookQtyRow["StockBookAmount"]);
                        StockCheckDetailID.SetValueWithObject(vBookQtyRow["StockCheckDetailID"]);
                    }
                    else
                    {
                        // With no book stock, the book quantities and amount are zeroed, so the
                        // whole count shows up as difference.
                        StockBookComQty.SetValueWithObject(0);
                        StockBookAmount.SetValueWithObject(0);
                        SndStockBookQty.SetValueWithObject(0);
                        StockBookQty.SetValueWithObject(0);
                        StockCheckQty.SetValueWithObject(0);
                    }
                    // Verify runs for each pair, after the book row may have replaced warehouse
                    // and location.
                    mIDALStockCheckDetail.Verify(args, StockCheckNo, ref LocationNCodeID, ref WarehouseNCodeID);
                    // Bill type 1 selects the price × rate × count rule in CalculateCheckAmounts.
                    CalculateCheckAmounts(ref StockCheckComQty, ref StockCheckAmount, out StockDiffComQty, out StockDiffAmount, SndStockCheckQty, SndUOMRate, StockBookComQty, StockBookPrice, StockBookAmount, StockCheckPrice, new t_ID(1));
                    mIBLLMMItemBase.VerifyItemAttrib(args, ItemNCodeID, ref ItemAttrib1, ref ItemAttrib2, ref ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SndUOMID);
                    // Each well-formed pair goes to Insert, never Update. No ExecInTrans wraps the
                    // loop.
                    mIDALStockCheckDetail.Insert(args, ref StockCheckDetailID, StockCheckNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, UOMID, StockBookQty, StockCheckQty, SndUOMID, SndStockBookQty, SndStockCheckQty, Description, IsLockRate, StockBillUOMID, StockBookComQty, StockCheckComQty, StockDiffComQty, SndUOMRate, StockBookPrice, StockCheckPrice, StockBookAmount, StockCheckAmount, StockDiffAmount);
                }
                vIndex++;
            }
        }


        /// <summary>
        /// 盘点单明细Excel导入
        /// </summary> 
        public void IMExcelImportStockCheckDetail(DALExecuteArgs args, t_BigID StockCheckNo, 
            t_nDesc ItemNCode, t_nDesc Description, t_Float SndUOMRate, t_Qty StockCheckComQty, t_Qty SndStockCheckQty
            , t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6
            , t_Price StockCheckPrice, t_Amount StockCheckAmount, t_ID SndUOMID, t_BigID NCodeItemID, t_ID StockBillUOMID, t_ID UOMID, t_ID StockBillType)
        {
            // Resolved on every call because the constructor leaves this field unset.
            mIBLLBDNCode = (IBLLBDNCode)BLLHelper.RaiseGetBLLObjectEvent(1001700);
            t_BigID StockCheckDetailID = new t_BigID();
            t_BigID WarehouseNCodeID = new t_BigID();
            t_Qty StockBookQty = new t_Qty();
            t_Qty StockCheckQty = new t_Qty();
            t_Qty SndStockBookQty = new t_Qty();
            t_Qty StockBookComQty = new t_Qty();
            t_Qty StockDiffComQty = new t_Qty();
            t_Price StockBookPrice = new t_Price(0);
            t_Amount StockBookAmount = new t_Amount();
            t_Amount StockDiffAmount = new t_Amount();
            t_BigID LocationNCodeID = new t_BigID();
            t_Bool IsLockRate = new t_Bool();
            t_DTSmall vDocDate = new t_DTSmall();
            t_Bool IMInstantStock = new t_Bool();

            DataTable vIMInstantStockDetail;
            // Looks for an existing detail on this check that matches item NCodeItemID and all six
            // attributes. No match leads to an insert; a match leads to an update of that row.
            vIMInstantStockDetail = (DataTable)mIDALStockCheckDetail.GetStockCheckDetailByExcelInfo(args, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, StockCheckNo, NCodeItemID);

            if (vIMInstantStockDetail.Rows.Count == 0)
            {
                // For a new line, the header's end date, instant-stock flag and warehouse feed the
                // book-stock query.
                DataTable vIMInstantStockInfo = (DataTable)mIDALStockCheckDetail.GetStockCheckHeaderByExcelInfo(args, StockCheckNo);
                if (vIMInstantStockInfo.Rows.Count > 0)
                {
                    DataRow vIMInstantStockRow = vIMInstantStockInfo.Rows[0];
                    vDocDate.SetValueWithObject(vIMInstantStockRow["EndDate"]);
                    IMInstantStock.SetValueWithObject(vIMInstantStockRow["IMInstantStock"]);
                    WarehouseNCodeID.SetValueWithObject(vIMInstantStockRow["WarehouseNCodeID"]);
                }

                // This is the same query IMGetStockDetailBookQty runs, called directly, so
                // args.SelectResult is left untouched. Item code and attributes 1–3 are each
                // passed twice in a row, and the current time is passed as the second date.
                DataTable vBookQty = (DataTable)mIDALStockCheckDetail.GetStockBookQty(args, StockCheckNo, WarehouseNCodeID, new t_Bool(), vDocDate, new t_DTSmall(DateTime.Now), ItemNCode, ItemNCode
                    , ItemAttrib1, ItemAttrib1, ItemAttrib2, ItemAttrib2, ItemAttrib3, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, new t_Bool(), IMInstantStock, new t_BigID());
                if (vBookQty.Rows.Count > 0)
                {
                    DataRow vBookQtyRow = vBookQty.Rows[0];
                    WarehouseNCodeID.SetValueWithObject(vBookQtyRow["WarehouseNCodeID"]);
                    UOMID.SetValueWithObject(vBookQtyRow["UOMID"]);
                    StockBookQty.SetValueWithObject(vBookQtyRow["StockBookQty"]);
                    StockCheckQty.SetValueWithObject(vBookQtyRow["StockCheckQty"]);
                    SndUOMID.SetValueWithObject(vBookQtyRow["SndUOMID"]);
                    StockBillUOMID.SetValueWithObject(vBookQtyRow["StockBillUOMID"]);
                    StockBookPrice.SetValueWithObject(vBookQtyRow["StockBookPrice"]);
                    LocationNCodeID.SetValueWithObject(vBookQtyRow["LocationNCodeID"]);
                    IsLockRate.SetValueWithObject(vBookQtyRow["IsLockRate"]);
                    SndStockBookQty.SetValueWithObject(vBookQtyRow["SndStockBookQty"]);
                    StockBookComQty.SetValueWithObject(vBookQtyRow["StockBookComQty"]);
                    StockBookAmount.SetValueWithObject(vBookQtyRow["StockBookAmount"]);
                    StockCheckDetailID.SetValueWithObject(vBookQtyRow["StockCheckDetailID"]);
                    // The caller's rate and check price are replaced only when exactly 0. Under
                    // lifted comparison a null value is not equal to 0, so it is kept and
                    // CalculateCheckAmounts applies its defaults.
                    if (SndUOMRate.Value == 0)
                    {
                        SndUOMRate.SetValueWithObject(vBookQtyRow["SndUOMRate"]);
                    }
                    if (StockCheckPrice.Value == 0)
                    {
                        StockCheckPrice.SetValueWithObject(vBookQtyRow["StockCheckPrice"]);
                    }
                }
                else
                {
                    // With no book stock, the book figures are zeroed; the base-unit book quantity
                    // is later copied from the zero com quantity.
                    StockBookComQty.SetValueWithObject(0);
                    StockBookAmount.SetValueWithObject(0);
                    SndStockBookQty.SetValueWithObject(0);
                }
                // Verify runs after the book row, so it checks the warehouse and location that row
                // supplied.
                mIDALStockCheckDetail.Verify(args, StockCheckNo, ref LocationNCodeID, ref  WarehouseNCodeID);
                // StockBillType is passed through and chooses between the two amount rules.
                CalculateCheckAmounts(ref StockCheckComQty, ref StockCheckAmount, out StockDiffComQty, out StockDiffAmount, SndStockCheckQty, SndUOMRate, StockBookComQty, StockBookPrice, StockBookAmount, StockCheckPrice, StockBillType);
                // Base-unit book and counted quantities are forced to the com quantities, so the
                // written row always has StockBookQty equal to StockBookComQty and StockCheckQty
                // equal to StockCheckComQty.
                if (StockBookQty.Value != StockBookComQty.Value)
                {
                    StockBookQty.Value = StockBookComQty.Value;
                }
                if (StockCheckQty.Value != StockCheckComQty.Value)
                {
                    StockCheckQty.Value = StockCheckComQty.Value;
                }
                // Attributes 1–3 may be adjusted by ref before the insert.
                mIBLLMMItemBase.VerifyItemAttrib(args, NCodeItemID, ref ItemAttrib1, ref ItemAttrib2, ref ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SndUOMID);
                // The insert and the code registration run together inside ExecInTrans, using the
                // Args it supplies.
                DBHelper.ExecInTrans(args, delegate(DALExecuteArgs Args)
                {
                    mIDALStockCheckDetail.Insert(Args, ref StockCheckDetailID, StockCheckNo, WarehouseNCodeID, LocationNCodeID, NCodeItemID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6
                        , UOMID, StockBookQty, StockCheckQty, SndUOMID, SndStockBookQty, SndStockCheckQty
                        , Description, IsLockRate, StockBillUOMID, StockBookComQty, StockCheckComQty, StockDiffComQty
                        , SndUOMRate, StockBookPrice, StockCheckPrice, StockBookAmount, StockCheckAmount, StockDiffAmount);
                    // When ItemAttrib4 is non-blank and no code exists under that name, the text
                    // is inserted through mIBLLBDNCode with the fixed first argument 1008. The
                    // returned ID and number are discarded.
                    if (!mIDALStockCheckDetail.GetExistsBDNCode4Name(Args, ItemAttrib4) && !string.IsNullOrWhiteSpace(ItemAttrib4.Value))
                    {
                        t_BigID vNCodeItemID = new t_BigID();
                        t_NumCode vNumCode = new t_NumCode();
                        mIBLLBDNCode.Insert(Args, out vNCodeItemID, new t_ID(1008), ref vNumCode, ItemAttrib4, new t_nDesc(), new t_BigID(), new t_Bool((byte)1), new t_Bool((byte)0));
                    }
                }
                   );
            }
            else
            {
                // For an existing row, warehouse, location, units and book figures come from that
                // row. This branch skips the header read, the book query, Verify and
                // VerifyItemAttrib.
                DataRow vIMInstantStockDetailRow = vIMInstantStockDetail.Rows[0];
                WarehouseNCodeID.SetValueWithObject(vIMInstantStockDetailRow["WarehouseNCodeID"]);
                UOMID.SetValueWithObject(vIMInstantStockDetailRow["UOMID"]);
                StockBookQty.SetValueWithObject(vIMInstantStockDetailRow["StockBookQty"]);
                StockCheckQty.SetValueWithObject(vIMInstantStockDetailRow["StockCheckQty"]);
                SndUOMID.SetValueWithObject(vIMInstantStockDetailRow["SndUOMID"]);
                StockBillUOMID.SetValueWithObject(vIMInstantStockDetailRow["StockBillUOMID"]);
                // The check price and, below, the rate follow the same 0-only override rule as in
                // the new-line branch.
                if (StockCheckPrice.Value == 0)
                {
                    StockCheckPrice.SetValueWithObject(vIMInstantStockDetailRow["StockCheckPrice"]);
                }
                StockBookPrice.SetValueWithObject(vIMInstantStockDetailRow["StockBookPrice"]);
                LocationNCodeID.SetValueWithObject(vIMInstantStockDetailRow["LocationNCodeID"]);
                IsLockRate.SetValueWithObject(vIMInstantStockDetailRow["IsLockRate"]);
                if (SndUOMRate.Value == 0)
                {
                    SndUOMRate.SetValueWithObject(vIMInstantStockDetailRow["SndUOMRate"]);
                }
                SndStockBookQty.SetValueWithObject(vIMInstantStockDetailRow["SndStockBookQty"]);
                StockBookComQty.SetValueWithObject(vIMInstantStockDetailRow["StockBookComQty"]);
                StockBookAmount.SetValueWithObject(vIMInstantStockDetailRow["StockBookAmount"]);
                StockCheckDetailID.SetValueWithObject(vIMInstantStockDetailRow["StockCheckDetailID"]);
                // Counted figures are derived as for a new line, and the base quantities are
                // aligned the same way.
                CalculateCheckAmounts(ref StockCheckComQty, ref StockCheckAmount, out StockDiffComQty, out StockDiffAmount, SndStockCheckQty, SndUOMRate, StockBookComQty, StockBookPrice, StockBookAmount, StockCheckPrice, StockBillType);
                if (StockBookQty.Value != StockBookComQty.Value)
                {
                    StockBookQty.Value = StockBookComQty.Value;
                }
                if (StockCheckQty.Value != StockCheckComQty.Value)
                {
                    StockCheckQty.Value = StockCheckComQty.Value;
                }

                // The update and the same conditional code registration run inside one
                // ExecInTrans.
                DBHelper.ExecInTrans(args, delegate(DALExecuteArgs Args)
                {
                    mIDALStockCheckDetail.Update(Args, StockCheckDetailID, StockCheckNo, WarehouseNCodeID, LocationNCodeID, NCodeItemID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6
                        , UOMID, StockBookQty, StockCheckQty, SndUOMID, SndStockBookQty, SndStockCheckQty
                        , Description, IsLockRate, StockBillUOMID, StockBookComQty, StockCheckComQty, StockDiffComQty
                        , SndUOMRate, StockBookPrice, StockCheckPrice, StockBookAmount, StockCheckAmount, StockDiffAmount);
                    if (!mIDALStockCheckDetail.GetExistsBDNCode4Name(Args, ItemAttrib4) && !string.IsNullOrWhiteSpace(ItemAttrib4.Value))
                    {
                        t_BigID vNCodeItemID = new t_BigID();
                        t_NumCode vNumCode = new t_NumCode();
                        mIBLLBDNCode.Insert(Args, out vNCodeItemID, new t_ID(1008), ref vNumCode, ItemAttrib4, new t_nDesc(), new t_BigID(), new t_Bool((byte)1), new t_Bool((byte)0));
                    }
                }
                   );
            }

        }

        /// <summary>
        /// Fills the counted com quantity only when it is empty, and the counted amount when it is
        /// empty or zero. Both differences against the book figures are always recomputed. Example,
        /// bill type 1: count 4, rate 2.5, price 6 give com qty 10 and amount 60; with book com qty
        /// 8 and book amount 50 the differences are 2 and 10.
        /// </summary>
        private void CalculateCheckAmounts(ref t_Qty StockCheckComQty, ref t_Amount StockCheckAmount, out t_Qty StockDiffComQty, out t_Amount StockDiffAmount
            , t_Qty SndStockCheckQty, t_Float SndUOMRate, t_Qty StockBookComQty, t_Price StockBookPrice, t_Amount StockBookAmount, t_Price StockCheckPrice, t_ID StockBillType)
        {
            StockDiffComQty = new t_Qty();
            StockDiffAmount = new t_Amount();
            // The count defaults to 1 and stays 1 when the entered quantity's text is exactly "0".
            decimal vCheckQty = 1;
            try
            {
                // A missing rate counts as 1.
                decimal vRate = SndUOMRate.Value.HasValue ? Convert.ToDecimal(SndUOMRate.Value) : 1;
                // The test compares text. A null quantity prints as an empty string, which
                // Convert.ToDecimal rejects, and that failure surfaces through the catch below.
                if (SndStockCheckQty.Value.ToString() != "0")
                {
                    vCheckQty = Convert.ToDecimal(SndStockCheckQty.Value.ToString());
                }
                // A missing check price counts as 0.
                decimal vCheckPrice = StockCheckPrice.Value.HasValue ? StockCheckPrice.Value.Value : 0;
                if (!StockCheckComQty.Value.HasValue)
                {
                    StockCheckComQty.SetValueWithObject(vCheckQty * vRate);
                }
                if (!StockCheckAmount.Value.HasValue || StockCheckAmount.Value.Value == 0)
                {
                    // Bill type 3 prices the com quantity directly: com qty 12 at price 6 gives
                    // 72, and a com quantity of 0 is priced as one unit. Other types use price ×
                    // rate × count.
                    if (StockBillType.Value == 3)
                    {
                        decimal vComQty = StockCheckComQty.Value == 0 ? 1 : Convert.ToDecimal(StockCheckComQty.Value);
                        StockCheckAmount.SetValueWithObject(vComQty * vCheckPrice);
                    }
                    else
                    {
                        StockCheckAmount.SetValueWithObject(vCheckPrice * vRate * vCheckQty);
                    }
                }
                // Null book figures convert to 0, so a missing book side makes each difference
                // equal the counted figure.
                StockDiffComQty.SetValueWithObject(Convert.ToDecimal(StockCheckComQty.Value) - Convert.ToDecimal(StockBookComQty.Value));
                StockDiffAmount.SetValueWithObject(Convert.ToDecimal(StockCheckAmount.Value) - Convert.ToDecimal(StockBookAmount.Value));
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message is the original's
                // full ToString text, stack trace included. The original is not attached as
                // InnerException.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 取出该仓库当前日期下的库存数量
        /// </summary>
        public DataTable IMGetStockDetailBookQty(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_DTSmall EndDate
			, t_nDesc ItemNCode, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6
            , t_Bool IMInstantStock)
        {
            // Item code and attributes 1–3 are each passed twice in a row, with the given end date
            // and the current time. The remaining flags and the final ID are passed empty.
            DataTable result = (DataTable)mIDALStockCheckDetail.GetStockBookQty(args, StockCheckNo, WarehouseNCodeID, default(t_Bool), EndDate, new t_DTSmall(DateTime.Now), ItemNCode, ItemNCode
			, ItemAttrib1, ItemAttrib1, ItemAttrib2, ItemAttrib2, ItemAttrib3, ItemAttrib3
			, ItemAttrib4, ItemAttrib5, ItemAttrib6, new t_Bool(), IMInstantStock, new t_BigID());
            // The table is also stored in args.SelectResult, so each call replaces what an earlier
            // call left there.
            args.SelectResult = result;
            return result;
        }
        /// <summary>
        /// 更新库存
        /// </summary> 
        public void IMStockCheckDetailPrice_Update(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            // Hands the price update for the whole check to the DAL; nothing is validated here.
            mIDALStockCheckDetail.Price_Update(args, StockCheckNo);
        }
    }
}
