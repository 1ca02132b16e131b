/*
 * Inserts, updates and deletes OuterOrdeOutStockDetail rows. The two WithMaterial variants also
 * keep a set of per-colour split rows in step with each detail. Every public operation follows the
 * same path: it reads the order header for the bill class and supplier, checks and normalises the
 * input, and resolves the colour to store from the supplier colour table. The material and delete
 * variants then hand a per-call private data object to DBHelper.ExecInTrans, and that object's
 * method does the writes; the plain Insert and Update call the DAL directly. Split rows arrive as
 * three parallel strings that are cut into arrays and indexed together. The unit rates and modes
 * returned by ref from GetOutStockDetailWithView drive the quantity conversion for every split
 * row.
 */
using System;
using System.Linq;
using System.Data;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALPT;
using ZENROVIO.BLLCommon;


namespace ZENROVIO.BLLPT
{
    /// <summary>
    /// Owns the DAL and bill-service objects that all five operations use. The private nested data
    /// classes reach them through a back-reference to the instance that created them, so their
    /// writes go through the same DAL objects as the reads done before the transaction.
    /// </summary>
    public class BLLPTOuterOrdeOutStockDetail : BLLObjectBase
    {

        /// <summary>
        /// The nested data classes call mPTOuterOrderOutStockDetail, mPTOuterOrderSplitColor and
        /// mIBLLBDBill through mBLLPTOuterOrdeOutStockDetail from inside ExecInTrans, while the
        /// public methods use the same fields for their header, item and colour lookups.
        /// </summary>
        public IDALPTOuterOrdeOutStockDetail mPTOuterOrderOutStockDetail;
        public IDALPTOuterOrdeInStockDetail mPTOuterOrdeInStockDetail;
        public IDALPTOuterOrderSplitColor mPTOuterOrderSplitColor;
        public IDALPTOuterOrderHeader mPTOuterOrderHeader;
        /// <summary>
        /// Bill service used by RefWriteBack after a WithMaterial insert or update, and by
        /// RefDetailDel before a delete. Unlike the DAL fields, it comes from BLLHelper's event.
        /// </summary>
        public ZENROVIO.IBLLBD.IBLLBDBill mIBLLBDBill;
        public BLLPTOuterOrdeOutStockDetail()
        {
            // Each factory result is cast to its interface. A factory that returns an object of
            // another type makes the cast throw InvalidCastException, so the failure shows at
            // construction and not on first use.
            mPTOuterOrderOutStockDetail = (IDALPTOuterOrdeOutStockDetail)DataOpeartion.CreatePTOuterOrdeOutStockDetail();
            mPTOuterOrdeInStockDetail = (IDALPTOuterOrdeInStockDetail)DataOpeartion.CreatePTOuterOrdeInStockDetail();
            mPTOuterOrderSplitColor = (IDALPTOuterOrderSplitColor)DataOpeartion.CreatePTOuterOrderSplitColor();
            mPTOuterOrderHeader = (IDALPTOuterOrderHeader)DataOpeartion.CreatePTOuterOrderHeader();
            // The code 1009900 is passed to RaiseGetBLLObjectEvent as it is. The result is cast to
            // IBLLBDBill, so a handler returning another type makes construction throw.
            mIBLLBDBill = (ZENROVIO.IBLLBD.IBLLBDBill)BLLHelper.RaiseGetBLLObjectEvent(1009900);
        }


        /// <summary>
        /// Maps a numeric operation code to the name of one public method of this class. 2003200
        /// and 2003201 select the WithMaterial insert and update, 2003202 selects the delete,
        /// 2003203 the plain insert and 2003204 the plain update.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                case 2003200:
                    {
                        return "BLLPTOuterOrdeOutStockDetail_InsertWithMaterial";
                    }
                case 2003201:
                    {
                        return "BLLPTOuterOrdeOutStockDetail_UpdateWithMaterial";
                    }
                case 2003202:
                    {
                        return "BLLPTOuterOrdeOutStockDetail_Delete";
                    }
                case 2003204:
                    {
                        return "BLLPTOuterOrdeOutStockDetail_Update";
                    }
                case 2003203:
                    {
                        return "BLLPTOuterOrdeOutStockDetail_Insert";
                    }
                default:
                    // Any other code yields an empty string rather than an exception, so an
                    // unknown code shows only as an empty method name.
                    return "";
            }
        }




        #region BLLPTOuterOrdeOutStockDetail_InsertWithMaterial
        /// <summary>
        /// update the proc: BLLPTOuterOrdeOutStockDetail_InsertWithMaterial
        /// </summary>
        /// <param name="args">db execute args</param> 
		/// <param name="SessionID">t_BigID</param>
		/// <param name="OuterOrdeOutStockDetailID">t_BigID</param>
		/// <param name="OuterOrderHeaderNo">t_BigID</param>
		/// <param name="ItemNCodeID">t_BigID</param>
		/// <param name="UOMID">t_ID</param>
		/// <param name="OrderQty">t_Qty</param>
		/// <param name="SndUOMID">t_ID</param>
		/// <param name="SndUOMRate">t_Float</param>
		/// <param name="SndOrderQty">t_Qty</param>
		/// <param name="ItemAttrib1">t_Qty</param>
		/// <param name="ItemAttrib2">t_Qty</param>
		/// <param name="ItemAttrib3">t_Qty</param>
		/// <param name="ItemAttrib4">t_nDesc</param>
		/// <param name="ItemAttrib5">t_nDesc</param>
		/// <param name="ItemAttrib6">t_nDesc</param>
		/// <param name="CustomerRequireDate">t_DTSmall</param>
		/// <param name="Description">t_nDesc</param>
		/// <param name="IsLockRate">t_Bool</param>
		/// <param name="CommonQty">t_Qty</param>
		/// <param name="StockBillUOMID">t_BigID</param>
		/// <param name="StockBillDetailID">t_BigID</param>
		/// <param name="StockBillNo">t_BigID</param>
		/// <param name="StockInItemNCodeID">t_BigID</param>
		/// <param name="OuterOrderColorstr">t_BigDesc</param>
		/// <param name="SndPureQtystr">t_BigDesc</param>
		/// <param name="OuterOrdeInStockDetailIDstr">t_BigDesc</param>
		/// <param name="TaxRate">t_Float</param>
		/// <param name="BundleQtyDesc">t_nLongDesc</param>
		/// <param name="QualityRequireDesc">t_nLongDesc</param>
		/// <param name="PurchaseOrderDetailID">t_BigID</param>
		/// <param name="PurchaseOrderNo">t_BigID</param>
		/// <param name="MachiningPrice">t_Price</param>
		/// <param name="MachiningAmount">t_Amount</param>
		public void BLLPTOuterOrdeOutStockDetail_InsertWithMaterial(DALExecuteArgs args,
			t_BigID SessionID,
			out t_BigID OuterOrdeOutStockDetailID,
			t_BigID OuterOrderHeaderNo,
			t_BigID ItemNCodeID,
			t_ID UOMID,
			t_Qty OrderQty,
			t_ID SndUOMID,
			t_Float SndUOMRate,
			t_Qty SndOrderQty,
			t_Qty ItemAttrib1,
			t_Qty ItemAttrib2,
			t_Qty ItemAttrib3,
			t_nDesc ItemAttrib4,
			t_nDesc ItemAttrib5,
			t_nDesc ItemAttrib6,
			t_DTSmall CustomerRequireDate,
			t_nDesc Description,
			t_Bool IsLockRate,
			t_Qty CommonQty,
			t_BigID StockBillUOMID,
			t_BigID StockBillDetailID,
			t_BigID StockBillNo,
			t_BigID StockInItemNCodeID,
			t_BigDesc OuterOrderColorstr,
			t_BigDesc SndPureQtystr,
			ref t_BigDesc OuterOrdeInStockDetailIDstr,
			t_Float TaxRate,
			t_nLongDesc BundleQtyDesc,
			t_nLongDesc QualityRequireDesc,
			t_BigID PurchaseOrderDetailID,
			t_BigID PurchaseOrderNo,
			t_Price MachiningPrice,
			t_Amount MachiningAmount) 
        {


            #region "cut"          
            // This object collects every input and every value derived below. Its
            // InsertWithMaterial method runs later inside ExecInTrans and reads only its own
            // fields, so everything it needs must be set on it before that call.
            BLLPTOuterOrdeOutStockDetail_InsertWithMaterialData bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData = new BLLPTOuterOrdeOutStockDetail_InsertWithMaterialData();
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.mBLLPTOuterOrdeOutStockDetail = this;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SessionIDv = SessionID;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.OuterOrderHeaderNov = OuterOrderHeaderNo;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemNCodeIDv = ItemNCodeID;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.UOMIDv = UOMID;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.OrderQtyv = OrderQty;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SndUOMIDv = SndUOMID;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SndUOMRatev = SndUOMRate;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SndOrderQtyv = SndOrderQty;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib1v = ItemAttrib1;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib2v = ItemAttrib2;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib3v = ItemAttrib3;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib4v = ItemAttrib4;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib5v = ItemAttrib5;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib6v = ItemAttrib6;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.CustomerRequireDatev = CustomerRequireDate;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.Descriptionv = Description;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.IsLockRatev = IsLockRate;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.CommonQtyv = CommonQty;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockBillUOMIDv = StockBillUOMID;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockBillDetailIDv = StockBillDetailID;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockBillNov = StockBillNo;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockInItemNCodeIDv = StockInItemNCodeID;
            // Cleared here, then filled through the out parameter of the DAL Insert inside the
            // transaction. The split-row loop and RefWriteBack both use it as the parent detail
            // ID.
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.OuterOrdeOutStockDetailIDv = default(t_BigID);
            // The two long descriptions are written to the detail row and to every split row that
            // the loop inserts or updates.
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.QualityRequireDescstr = QualityRequireDesc;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.BundleQtyDescstr = BundleQtyDesc;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.TaxRatev = TaxRate;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.PurchaseOrderDetailIDv = PurchaseOrderDetailID;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.PurchaseOrderNov = PurchaseOrderNo;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.MachiningPricev = MachiningPrice;
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.MachiningAmountv = MachiningAmount;

            // Local copy of the caller's list of existing split IDs. It is cut into
            // InStockDetailIDArray and copied back to the ref parameter at the end.
            t_BigDesc inStockDetailIDstr = default(t_BigDesc);
            // uomgroupID receives the out-stock item's unit group from GetOutStockDetailWithView,
            // and temp_UOMGroupID receives the in-stock item's group from GetItemData. The two are
            // compared only when the items differ.
            t_ID uomgroupID = default(t_ID);
            t_ID temp_UOMGroupID = default(t_ID);
            t_BigID temp_SupplierNCodeID = default(t_BigID);
            // Stays 0 when SndOrderQty is blank, so any positive split total then fails the total
            // check further down.
            decimal decimalSndOrderQty = 0;
            // Set only inside the branch for a different in-stock item, and read only under the
            // same condition.
            bool useItemAttrib4 = false;

            // Given a default here and overwritten with the inserted detail's ID once ExecInTrans
            // returns. If the transaction call throws, the caller never sees that copy.
            OuterOrdeOutStockDetailID = default(t_BigID);
            inStockDetailIDstr.Value = OuterOrdeInStockDetailIDstr.Value;

            // The header supplies the bill class for RefWriteBack and the supplier for the colour
            // lookup. Rows[0] is read without a count check, so a header number with no row throws
            // IndexOutOfRangeException before anything is written.
            using (DataTable tblOut = mPTOuterOrderOutStockDetail.GetPTOuterOrderHeader(args, bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.OuterOrderHeaderNov))
            {
                DataRow row = tblOut.Rows[0];
                bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SupplierDocClassID.Value = Convert.ToInt32(row["BDBillClassID"]);
                temp_SupplierNCodeID.Value = Convert.ToInt64(row["SupplierNCodeID"]);
            }

            // When the stock-bill unit equals the order unit, OrderQty is replaced by CommonQty.
            // Example: with both unit IDs 5 and CommonQty 12, OrderQty becomes 12 whatever the
            // caller passed. The result is stored on the detail row.
            if (bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockBillUOMIDv.Value == bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.UOMIDv.Value)
            {
                bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.OrderQtyv.Value = bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.CommonQtyv.Value;
            }

            // Colours are separated by carriage returns, while quantities and split IDs are
            // separated by commas. TrimEnd runs before the split, so a trailing '\r' adds no empty
            // colour, but a trailing comma still leaves an empty last entry in the comma lists.
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ColorArray = OuterOrderColorstr.Value.ToString().TrimEnd().Split(new char[] { '\r' });
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SndPureQtyArray = SndPureQtystr.Value.ToString().TrimEnd().Split(new char[] { ',' });
            // Blank entries are skipped, and every other entry must parse as a decimal or
            // Convert.ToDecimal throws FormatException. Example: "10,,5" gives ["10", "", "5"] and
            // TotalPureQty 15.
            foreach (string pureQty in bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SndPureQtyArray)
            {
                if (pureQty != "")
                {
                    bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.TotalPureQty = bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.TotalPureQty + Convert.ToDecimal(pureQty);
                }
            }
            // The transaction loop reads this array and ColorArray at the same index as
            // SndPureQtyArray. Each needs at least as many entries as the quantity array,
            // otherwise the loop throws IndexOutOfRangeException inside ExecInTrans.
            bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.InStockDetailIDArray = inStockDetailIDstr.Value.ToString().TrimEnd().Split(new char[] { ',' });

            // When a different in-stock item is named, its item settings decide which attributes
            // survive. Attributes 1-3, 5 and 6 are set to null when that item does not use them,
            // and its unit group and attribute-4 flag are kept for the split checks.
            if (bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemNCodeIDv.Value != bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockInItemNCodeIDv.Value)
            {
                using (DataTable inStockItemTable = mPTOuterOrderSplitColor.GetItemData(args, bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockInItemNCodeIDv))
                {
                    // Rows[0] is read without a count check, so an in-stock item ID that returns
                    // no row throws IndexOutOfRangeException here.
                    DataRow row = inStockItemTable.Rows[0];
                    temp_UOMGroupID = new t_ID(Convert.ToInt32(row["UOMGroupID"]));
                    bool useItemAttrib1 = Convert.ToBoolean(row["UseItemAttrib1"]);
                    bool useItemAttrib2 = Convert.ToBoolean(row["UseItemAttrib2"]);
                    bool useItemAttrib3 = Convert.ToBoolean(row["UseItemAttrib3"]);
                    // Attribute 4 is never cleared in this block. Its flag feeds only the split
                    // check, while its value is still used for the supplier colour lookup and for
                    // split-row updates.
                    useItemAttrib4 = Convert.ToBoolean(row["UseItemAttrib4"]);
                    bool useItemAttrib5 = Convert.ToBoolean(row["UseItemAttrib5"]);
                    bool useItemAttrib6 = Convert.ToBoolean(row["UseItemAttrib6"]);
                    if (!useItemAttrib1)
                    {
                        bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib1v.Value = null;
                    }
                    if (!useItemAttrib2)
                    {
                        bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib2v.Value = null;
                    }
                    if (!useItemAttrib3)
                    {
                        bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib3v.Value = null;
                    }
                    if (!useItemAttrib5)
                    {
                        bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib5v.Value = null;
                    }
                    if (!useItemAttrib6)
                    {
                        bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib6v.Value = null;
                    }
                }
            }

            // A blank secondary quantity leaves decimalSndOrderQty at 0. Any other value is
            // converted to decimal for the comparison with the split total.
            if (bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SndOrderQtyv.Value.ToString().TrimEnd() != "")
            {
                decimalSndOrderQty = Convert.ToDecimal(bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SndOrderQtyv.Value);
            }

            // StockBillUOM is set only when a stock-bill unit was given. Only newly inserted split
            // rows receive it.
            if (bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockBillUOMIDv.Value.HasValue)
            {
                bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockBillUOM.SetValueWithObject(bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockBillUOMIDv.Value);
            }

            // Fills four values by ref from the session, the out-stock item and the two units: the
            // item's unit group, the stock-bill unit rate, its mode and the secondary unit's rate
            // mode. The rate and both modes are kept on the data object because the split loop
            // converts each colour quantity with them, so this call must precede ExecInTrans.
            mPTOuterOrderOutStockDetail.GetOutStockDetailWithView(args, bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SessionIDv, bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemNCodeIDv,
                bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockBillUOMIDv, bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SndUOMIDv, ref uomgroupID,
                ref bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockBillUOMRate, ref bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockBillUOMRateMode, ref bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SndUOMRateMode);

            // The split validations run only when colour split quantities are entered.
            if (bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.TotalPureQty != 0)
            {
                // Splitting requires a secondary unit, so a blank SndUOMID throws before any
                // write.
                if (bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.SndUOMIDv.Value.ToString().TrimEnd() == "")
                {
                    throw new Exception("只能对有辅助单位的物料进行分色");
                }
                // A different in-stock item must share the out-stock item's unit group and must
                // use attribute 4. Otherwise the insert is refused before the transaction starts.
                if (bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemNCodeIDv.Value != bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.StockInItemNCodeIDv.Value)
                {
                    if (uomgroupID.Value != temp_UOMGroupID.Value)
                    {
                        throw new Exception("出库与入库的物料的计量单位组必须一致");
                    }
                    if (!useItemAttrib4)
                    {
                        throw new Exception("入库的物料必须启用颜色的辅助属性");
                    }
                }
                // Example: a secondary quantity of 20 with splits "12,10" gives a total of 22 and
                // throws, while "12,8" passes with a total of 20.
                if (bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.TotalPureQty != 0 && bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.TotalPureQty > decimalSndOrderQty)
                {
                    throw new Exception("入库的总数量不能大于出库的辅助数量");
                }
            }

            // Only an amount that is null or 0 is recomputed, and a null quantity or null price
            // counts as 1 in the product. Example: CommonQty 12 and price 3.5 give 42, while
            // CommonQty 12 with no price gives 12. The update-with-material path has no such step.
            if (bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.MachiningAmountv.Value == null || bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.MachiningAmountv.Value == 0)
            {
                decimal commonQty = bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.CommonQtyv.Value ?? decimal.One;
                decimal machiningPrice = bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.MachiningPricev.Value ?? decimal.One;
                bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.MachiningAmountv.SetValueWithObject(commonQty * machiningPrice);
            }

            // The supplier's own colour text for the value in ItemAttrib4 is preferred. If the
            // lookup returns no row, or its first row has a blank SupplierColor, the ItemAttrib4
            // value itself is stored as DivideColor.
            using (DataTable supplierColorTable = mPTOuterOrderHeader.GetSupplierColor(args, temp_SupplierNCodeID, bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib4v))
            {
                if (supplierColorTable.Rows.Count > 0 && !string.IsNullOrWhiteSpace(supplierColorTable.Rows[0]["SupplierColor"].ToString()))
                {
                    bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.DivideColor.Value = supplierColorTable.Rows[0]["SupplierColor"].ToString();
                }
                else
                {
                    bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.DivideColor.Value = bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.ItemAttrib4v.Value;
                }
            }

            // Every write happens inside this call, in this order: the detail insert, the bill
            // write-back, then the split rows. An exception thrown there, such as one for a
            // negative split quantity, leaves through this line, and the lines below do not run.
            DBHelper.ExecInTrans(args, new DBHelper.ExecInTransDelegate(bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.InsertWithMaterial));

            // Copies the ID produced by the DAL insert. It may be null or 0, and in that case no
            // split rows were written.
            OuterOrdeOutStockDetailID.Value = bLLPTOuterOrdeOutStockDetail_InsertWithMaterialData.OuterOrdeOutStockDetailIDv.Value;
            // The ref string goes back exactly as it was passed. IDs of split rows created by the
            // insert are not added to it.
            OuterOrdeInStockDetailIDstr.Value = inStockDetailIDstr.Value;
            #endregion  
        }
        #endregion

        #region BLLPTOuterOrdeOutStockDetail_UpdateWithMaterial
        /// <summary>
        /// update the proc: BLLPTOuterOrdeOutStockDetail_UpdateWithMaterial
        /// </summary>
        /// <param name="args">db execute args</param> 
		/// <param name="SessionID">t_BigID</param>
		/// <param name="LockerID">t_BigID</param>
		/// <param name="OuterOrdeOutStockDetailID">t_BigID</param>
		/// <param name="OuterOrderHeaderNo">t_BigID</param>
		/// <param name="ItemNCodeID">t_BigID</param>
		/// <param name="UOMID">t_ID</param>
		/// <param name="OrderQty">t_Qty</param>
		/// <param name="SndUOMID">t_ID</param>
		/// <param name="SndUOMRate">t_Float</param>
		/// <param name="SndOrderQty">t_Qty</param>
		/// <param name="ItemAttrib1">t_Qty</param>
		/// <param name="ItemAttrib2">t_Qty</param>
		/// <param name="ItemAttrib3">t_Qty</param>
		/// <param name="ItemAttrib4">t_nDesc</param>
		/// <param name="ItemAttrib5">t_nDesc</param>
		/// <param name="ItemAttrib6">t_nDesc</param>
		/// <param name="CustomerRequireDate">t_DTSmall</param>
		/// <param name="Description">t_nDesc</param>
		/// <param name="IsLockRate">t_Bool</param>
		/// <param name="CommonQty">t_Qty</param>
		/// <param name="StockBillUOMID">t_BigID</param>
		/// <param name="StockInItemNCodeID">t_BigID</param>
		/// <param name="OuterOrderColorstr">t_BigDesc</param>
		/// <param name="SndPureQtystr">t_BigDesc</param>
		/// <param name="OuterOrdeInStockDetailIDstr">t_BigDesc</param>
		/// <param name="TaxRate">t_Float</param>
		/// <param name="BundleQtyDesc">t_nLongDesc</param>
		/// <param name="QualityRequireDesc">t_nLongDesc</param>
		/// <param name="PurchaseOrderDetailID">t_BigID</param>
		/// <param name="PurchaseOrderNo">t_BigID</param>
		/// <param name="MachiningPrice">t_Price</param>
		/// <param name="MachiningAmount">t_Amount</param>
		public void BLLPTOuterOrdeOutStockDetail_UpdateWithMaterial(DALExecuteArgs args,
			t_BigID SessionID,
			t_BigID LockerID,
			t_BigID OuterOrdeOutStockDetailID,
			t_BigID OuterOrderHeaderNo,
			t_BigID ItemNCodeID,
			t_ID UOMID,
			t_Qty OrderQty,
			t_ID SndUOMID,
			t_Float SndUOMRate,
			t_Qty SndOrderQty,
			t_Qty ItemAttrib1,
			t_Qty ItemAttrib2,
			t_Qty ItemAttrib3,
			t_nDesc ItemAttrib4,
			t_nDesc ItemAttrib5,
			t_nDesc ItemAttrib6,
			t_DTSmall CustomerRequireDate,
			t_nDesc Description,
			t_Bool IsLockRate,
			t_Qty CommonQty,
			t_BigID StockBillUOMID,
			t_BigID StockInItemNCodeID,
			t_BigDesc OuterOrderColorstr,
			t_BigDesc SndPureQtystr,
			ref t_BigDesc OuterOrdeInStockDetailIDstr,
			t_Float TaxRate,
			t_nLongDesc BundleQtyDesc,
			t_nLongDesc QualityRequireDesc,
			t_BigID PurchaseOrderDetailID,
			t_BigID PurchaseOrderNo,
			t_Price MachiningPrice,
			t_Amount MachiningAmount) 
        {

            #region "cut"

            // Prepared like the insert-with-material data object, plus LockerID and the existing
            // detail ID. The DAL Update and UpdateVerify use both to address the row.
            BLLPTOuterOrdeOutStockDetail_UpdateWithMaterial_Data updateDateParser = new BLLPTOuterOrdeOutStockDetail_UpdateWithMaterial_Data();
            updateDateParser.mBLLPTOuterOrdeOutStockDetail = this;

            updateDateParser.SessionIDv = SessionID;
            updateDateParser.LockerIDv = LockerID;
            updateDateParser.OuterOrdeOutStockDetailIDv = OuterOrdeOutStockDetailID;
            updateDateParser.OuterOrderHeaderNov = OuterOrderHeaderNo;
            updateDateParser.ItemNCodeIDv = ItemNCodeID;
            updateDateParser.UOMIDv = UOMID;
            updateDateParser.OrderQtyv = OrderQty;
            updateDateParser.SndUOMIDv = SndUOMID;
            updateDateParser.SndUOMRatev = SndUOMRate;
            updateDateParser.SndOrderQtyv = SndOrderQty;
            updateDateParser.ItemAttrib1v = ItemAttrib1;
            updateDateParser.ItemAttrib2v = ItemAttrib2;
            updateDateParser.ItemAttrib3v = ItemAttrib3;
            updateDateParser.ItemAttrib4v = ItemAttrib4;
            updateDateParser.ItemAttrib5v = ItemAttrib5;
            updateDateParser.ItemAttrib6v = ItemAttrib6;
            updateDateParser.CustomerRequireDatev = CustomerRequireDate;
            updateDateParser.Descriptionv = Description;
            updateDateParser.IsLockRatev = IsLockRate;
            updateDateParser.CommonQtyv = CommonQty;
            updateDateParser.StockBillUOMIDv = StockBillUOMID;
            updateDateParser.TaxRatev = TaxRate;
            updateDateParser.QualityRequireDescstr = QualityRequireDesc;
            updateDateParser.BundleQtyDescstr = BundleQtyDesc;
            updateDateParser.PurchaseOrderDetailIDv = PurchaseOrderDetailID;
            updateDateParser.PurchaseOrderNov = PurchaseOrderNo;
            updateDateParser.MachiningPricev = MachiningPrice;
            updateDateParser.MachiningAmountv = MachiningAmount;
            updateDateParser.StockInItemNCodeIDv = StockInItemNCodeID;

            t_BigDesc inStockDetailIDstr = default(t_BigDesc);
            t_ID temp_UOMGroupID = default(t_ID);
            t_ID uomgroupID = default(t_ID);
            t_BigID temp_SupplierNCodeID = default(t_BigID);
            decimal decimalOut = 0;
            bool useItemAttrib4 = false;

            // Local copy of the caller's split-ID list. It is cut into InStockDetailIDArray below
            // and returned unchanged through the ref parameter.
            inStockDetailIDstr.Value = OuterOrdeInStockDetailIDstr.Value;

            // Same header read as on insert: the bill class for RefWriteBack and the supplier for
            // the colour lookup. A header number with no row throws on Rows[0].
            using (DataTable tblOut = mPTOuterOrderOutStockDetail.GetPTOuterOrderHeader(args, updateDateParser.OuterOrderHeaderNov))
            {
                DataRow row = tblOut.Rows[0];
                updateDateParser.SupplierDocClassID.Value = Convert.ToInt32(row["BDBillClassID"]);
                temp_SupplierNCodeID.Value = Convert.ToInt64(row["SupplierNCodeID"]);
            }

            // Same rule as on insert: equal stock-bill and order unit IDs make OrderQty take
            // CommonQty's value.
            if (updateDateParser.StockBillUOMIDv.Value == updateDateParser.UOMIDv.Value)
            {
                updateDateParser.OrderQtyv.Value = updateDateParser.CommonQtyv.Value;
            }

            updateDateParser.ColorArray = OuterOrderColorstr.Value.ToString().TrimEnd().Split(new char[] { '\r' });
            updateDateParser.SndPureQtyArray = SndPureQtystr.Value.ToString().TrimEnd().Split(new char[] { ',' });
            // Unlike on insert, TotalPureQty is summed only after the verification and the split
            // checks below.
            updateDateParser.InStockDetailIDArray = inStockDetailIDstr.Value.ToString().TrimEnd().Split(new char[] { ',' });

            if (updateDateParser.ItemNCodeIDv.Value != updateDateParser.StockInItemNCodeIDv.Value)
            {
                using (DataTable inStockDetailTable = mPTOuterOrderSplitColor.GetItemData(args, updateDateParser.StockInItemNCodeIDv))
                {

                    // An in-stock item that returns no row is refused with an explicit message
                    // before Rows[0] is read.
                    if (inStockDetailTable.Rows.Count <= 0)
                    {
                        throw new Exception("没有填写入库物料编码或无该物料相对应的分色配置！操作失败");
                    }

                    DataRow row = inStockDetailTable.Rows[0];
                    temp_UOMGroupID = new t_ID(Convert.ToInt32(row["UOMGroupID"]));
                    bool useItemAttrib1 = Convert.ToBoolean(row["UseItemAttrib1"]);
                    bool useItemAttrib2 = Convert.ToBoolean(row["UseItemAttrib2"]);
                    bool useItemAttrib3 = Convert.ToBoolean(row["UseItemAttrib3"]);
                    useItemAttrib4 = Convert.ToBoolean(row["UseItemAttrib4"]);
                    bool useItemAttrib5 = Convert.ToBoolean(row["UseItemAttrib5"]);
                    bool useItemAttrib6 = Convert.ToBoolean(row["UseItemAttrib6"]);
                    if (!useItemAttrib1)
                    {
                        updateDateParser.ItemAttrib1v.Value = null;
                    }
                    if (!useItemAttrib2)
                    {
                        updateDateParser.ItemAttrib2v.Value = null;
                    }
                    if (!useItemAttrib3)
                    {
                        updateDateParser.ItemAttrib3v.Value = null;
                    }
                    if (!useItemAttrib5)
                    {
                        updateDateParser.ItemAttrib5v.Value = null;
                    }
                    if (!useItemAttrib6)
                    {
                        updateDateParser.ItemAttrib6v.Value = null;
                    }
                }
            }

            // A blank secondary quantity leaves decimalOut at 0, so any positive split total fails
            // the check below.
            if (updateDateParser.SndOrderQtyv.Value.ToString().TrimEnd() != "")
            {
                decimalOut = Convert.ToDecimal(updateDateParser.SndOrderQtyv.Value);
            }

            // Only new split rows receive StockBillUOM, and it is set only when a stock-bill unit
            // was given.
            if (updateDateParser.StockBillUOMIDv.Value.HasValue)
            {
                updateDateParser.StockBillUOM.SetValueWithObject(updateDateParser.StockBillUOMIDv.Value);
            }

            // Fills the unit group, the stock-bill rate and both rate modes for the checks and for
            // the split loop, exactly as on insert. It must run before ExecInTrans.
            mPTOuterOrderOutStockDetail.GetOutStockDetailWithView(args, updateDateParser.SessionIDv, updateDateParser.ItemNCodeIDv, updateDateParser.StockBillUOMIDv, updateDateParser.SndUOMIDv,
                ref uomgroupID, ref updateDateParser.StockBillUOMRate, ref updateDateParser.StockBillUOMRateMode, ref updateDateParser.SndUOMRateMode);

            t_nDesc verifyMessage = default(t_nDesc);
            // The DAL check gets the detail, the header, the item, all six attributes after the
            // clearing above, and the secondary unit, and reports through verifyMessage. Any
            // non-blank message is thrown as it stands, so the caller receives the DAL's own text
            // and nothing is written.
            mPTOuterOrderOutStockDetail.UpdateVerify(args, updateDateParser.OuterOrdeOutStockDetailIDv, updateDateParser.OuterOrderHeaderNov, updateDateParser.ItemNCodeIDv,
                updateDateParser.ItemAttrib1v, updateDateParser.ItemAttrib2v, updateDateParser.ItemAttrib3v, updateDateParser.ItemAttrib4v, updateDateParser.ItemAttrib5v, updateDateParser.ItemAttrib6v,
                updateDateParser.SndUOMIDv, out verifyMessage);
            if (!string.IsNullOrWhiteSpace(verifyMessage.Value))
            {
                throw new Exception(verifyMessage.Value);
            }

            // Here the split checks run on every update, not only when split quantities were
            // entered. An update through this method with a blank secondary unit therefore always
            // throws.
            if (updateDateParser.SndUOMIDv.Value.ToString().TrimEnd() == "")
            {
                throw new Exception("只能对有辅助单位的物料进行分色");
            }
            // A different in-stock item must match the out-stock item's unit group and must use
            // attribute 4, as on insert.
            if (updateDateParser.ItemNCodeIDv.Value != updateDateParser.StockInItemNCodeIDv.Value)
            {
                if (uomgroupID.Value != temp_UOMGroupID.Value)
                {
                    throw new Exception("出库与入库的物料的计量单位组必须一致");
                }
                if (!useItemAttrib4)
                {
                    throw new Exception("入库的物料必须启用颜色的辅助属性");
                }
            }

            // Sums the non-blank entries, and an unparsable entry throws FormatException. Example:
            // "4,6" gives 10, which fails the next check if SndOrderQty is 8.
            foreach (string pureQty in updateDateParser.SndPureQtyArray)
            {
                if (pureQty != "")
                {
                    updateDateParser.TotalPureQty = updateDateParser.TotalPureQty + Convert.ToDecimal(pureQty);
                }
            }
            if (updateDateParser.TotalPureQty != 0 && updateDateParser.TotalPureQty > decimalOut)
            {
                throw new Exception("入库的总数量不能大于出库的辅助数量");
            }

            // Same colour rule as on insert: the first row's non-blank SupplierColor is used,
            // otherwise the ItemAttrib4 value.
            using (DataTable supplierColorTable = mPTOuterOrderHeader.GetSupplierColor(args, temp_SupplierNCodeID, updateDateParser.ItemAttrib4v))
            {
                if (supplierColorTable.Rows.Count > 0 && !string.IsNullOrWhiteSpace(supplierColorTable.Rows[0]["SupplierColor"].ToString()))
                {
                    updateDateParser.DivideColor.Value = supplierColorTable.Rows[0]["SupplierColor"].ToString();
                }
                else
                {
                    updateDateParser.DivideColor.Value = updateDateParser.ItemAttrib4v.Value;
                }
            }

            // The writes run inside this call through UpdateWithMaterial. The detail ID is an
            // input here, so nothing but the unchanged split-ID string is handed back.
            DBHelper.ExecInTrans(args, new DBHelper.ExecInTransDelegate(updateDateParser.UpdateWithMaterial));

            OuterOrdeInStockDetailIDstr.Value = inStockDetailIDstr.Value;
            #endregion

        }
        #endregion

        #region BLLPTOuterOrdeOutStockDetail_Delete
        /// <summary>
        /// update the proc: BLLPTOuterOrdeOutStockDetail_Delete
        /// </summary>
        /// <param name="args">db execute args</param> 
		/// <param name="SessionID">t_BigID</param>
		/// <param name="LockerID">t_BigID</param>
		/// <param name="OuterOrdeOutStockDetailID">t_BigID</param>
		public void BLLPTOuterOrdeOutStockDetail_Delete(DALExecuteArgs args,
			t_BigID SessionID,
			t_BigID LockerID,
			t_BigID OuterOrdeOutStockDetailID) 
        {
            #region "cut"

            // Delete needs only the session, the locker and the detail ID. The bill class comes
            // from the header that owns the detail.
            BLLPTOuterOrdeOutStockDetail_DeleteData BLLPTOuterOrdeOutStockDetail_DeleteData = new BLLPTOuterOrdeOutStockDetail_DeleteData();
            BLLPTOuterOrdeOutStockDetail_DeleteData.mBLLPTOuterOrdeOutStockDetail = this;

            BLLPTOuterOrdeOutStockDetail_DeleteData.SessionIDv = SessionID;
            BLLPTOuterOrdeOutStockDetail_DeleteData.LockerIDv = LockerID;
            BLLPTOuterOrdeOutStockDetail_DeleteData.OuterOrdeOutStockDetailIDv = OuterOrdeOutStockDetailID;

            // Looks up the header through the detail ID. Reading Rows[0] with no row throws, so
            // the detail must still exist when delete is called.
            using (DataTable tbl = mPTOuterOrderOutStockDetail.GetPTOuterOrderHeaderByDetailID(args, BLLPTOuterOrdeOutStockDetail_DeleteData.OuterOrdeOutStockDetailIDv))
            {
                DataRow row = tbl.Rows[0];
                BLLPTOuterOrdeOutStockDetail_DeleteData.SupplierDocClassID.Value = Convert.ToInt32(row["BDBillClassID"]);
            }

            // Delete removes the bill references and then the detail, both inside this call.
            DBHelper.ExecInTrans(args, new DBHelper.ExecInTransDelegate(BLLPTOuterOrdeOutStockDetail_DeleteData.Delete));

            #endregion


        }
        #endregion


        /// <summary>
        /// Inserts one detail directly through the DAL, with no validation, no split rows and no
        /// bill write-back. Only the supplier colour is resolved first, and the single DAL call
        /// runs outside ExecInTrans.
        /// </summary>
        public void BLLPTOuterOrdeOutStockDetail_Insert(DALExecuteArgs args,
            t_BigID SessionID,
            out t_BigID OuterOrdeOutStockDetailID,
            t_BigID OuterOrderHeaderNo,
            t_BigID ItemNCodeID,
            t_ID UOMID,
            t_Qty OrderQty,
            t_ID SndUOMID,
            t_Float SndUOMRate,
            t_Qty SndOrderQty,
            t_Qty ItemAttrib1,
            t_Qty ItemAttrib2,
            t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6,
            t_DTSmall CustomerRequireDate,
            t_nDesc Description,
            t_Bool IsLockRate,
            t_Qty CommonQty,
            t_BigID StockBillUOMID,
            t_BigID StockBillDetailID,
            t_BigID StockBillNo,
            t_BigID OuterOrdeInStockDetailID,
            t_Desc DisconnectType,
            t_nDesc DivideColor,
            t_ID InputIndex,
            t_Status InputMode,
            t_BigID PurchaseOrderDetailID,
            t_BigID PurchaseOrderNo,
            t_Price MachiningPrice,
            t_Amount MachiningAmount)
        {
            // Given a fresh value, then passed straight to the DAL Insert, which sets it through
            // its own out parameter.
            OuterOrdeOutStockDetailID = new t_BigID();
            t_BigID temp_SupplierNCodeID = new t_BigID();
            t_nDesc DivideColorOut = new t_nDesc();

            // Only the supplier is read from the header. Rows[0] throws when the header number has
            // no row.
            using (DataTable tbl = mPTOuterOrderOutStockDetail.GetPTOuterOrderHeader(args, OuterOrderHeaderNo))
            {
                temp_SupplierNCodeID.Value = Convert.ToInt64(tbl.Rows[0]["SupplierNCodeID"]);
            }

            // Same colour rule as the material variants: the first row's non-blank SupplierColor,
            // otherwise ItemAttrib4.
            using (DataTable supplierColorTable = mPTOuterOrderHeader.GetSupplierColor(args, temp_SupplierNCodeID, ItemAttrib4))
            {
                if (supplierColorTable.Rows.Count > 0 && !string.IsNullOrWhiteSpace(supplierColorTable.Rows[0]["SupplierColor"].ToString()))
                {
                    DivideColorOut.Value = supplierColorTable.Rows[0]["SupplierColor"].ToString();
                }
                else
                {
                    DivideColorOut.Value = ItemAttrib4.Value;
                }
            }

            // Both long descriptions are written as defaults, and the resolved colour is passed
            // last. The caller's OuterOrdeInStockDetailID, DisconnectType, InputIndex and
            // InputMode are passed through to the DAL.
            mPTOuterOrderOutStockDetail.Insert(args, SessionID, out OuterOrdeOutStockDetailID, OuterOrderHeaderNo, ItemNCodeID,
              UOMID, OrderQty, SndUOMID, SndUOMRate, SndOrderQty, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5,
              ItemAttrib6, CustomerRequireDate, Description, IsLockRate, CommonQty, StockBillUOMID,
              StockBillDetailID, StockBillNo, OuterOrdeInStockDetailID, DisconnectType, InputIndex, InputMode,
              default(t_nLongDesc), default(t_nLongDesc),
              PurchaseOrderDetailID, PurchaseOrderNo, MachiningPrice, MachiningAmount, DivideColorOut);
        }

        /// <summary>
        /// Updates one detail directly through the DAL after resolving the supplier colour. There
        /// is no verification, no split handling and no bill write-back.
        /// </summary>
        public void BLLPTOuterOrdeOutStockDetail_Update(DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID LockerID,
            t_BigID OuterOrdeOutStockDetailID,
            t_BigID OuterOrderHeaderNo,
            t_BigID ItemNCodeID,
            t_ID UOMID,
            t_Qty OrderQty,
            t_ID SndUOMID,
            t_Float SndUOMRate,
            t_Qty SndOrderQty,
            t_Qty ItemAttrib1,
            t_Qty ItemAttrib2,
            t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6,
            t_DTSmall CustomerRequireDate,
            t_nDesc Description,
            t_Bool IsLockRate,
            t_Qty CommonQty,
            t_BigID StockBillUOMID,
            t_ID InputIndex,
              t_Status InputMode,
            t_BigID PurchaseOrderDetailID,
            t_BigID PurchaseOrderNo,
            t_Price MachiningPrice,
            t_Amount MachiningAmount)
        {
            t_BigID temp_SupplierNCodeID = new t_BigID();
            t_nDesc DivideColorOut = new t_nDesc();

            using (DataTable tbl = mPTOuterOrderOutStockDetail.GetPTOuterOrderHeader(args, OuterOrderHeaderNo))
            {
                temp_SupplierNCodeID.Value = Convert.ToInt64(tbl.Rows[0]["SupplierNCodeID"]);
            }

            using (DataTable supplierColorTable = mPTOuterOrderHeader.GetSupplierColor(args, temp_SupplierNCodeID, ItemAttrib4))
            {
                if (supplierColorTable.Rows.Count > 0 && !string.IsNullOrWhiteSpace(supplierColorTable.Rows[0]["SupplierColor"].ToString()))
                {
                    DivideColorOut.Value = supplierColorTable.Rows[0]["SupplierColor"].ToString();
                }
                else
                {
                    DivideColorOut.Value = ItemAttrib4.Value;
                }
            }

            // InputIndex and InputMode come from the caller here, whereas the material variant
            // passes defaults. The long descriptions are written as defaults.
            mPTOuterOrderOutStockDetail.Update(args, SessionID, LockerID, OuterOrdeOutStockDetailID, OuterOrderHeaderNo, ItemNCodeID,
               UOMID, OrderQty, SndUOMID, SndUOMRate, SndOrderQty, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5,
            ItemAttrib6, CustomerRequireDate, Description, IsLockRate, CommonQty, StockBillUOMID, InputIndex, InputMode,
            default(t_nLongDesc), default(t_nLongDesc), PurchaseOrderDetailID, PurchaseOrderNo, MachiningPrice, MachiningAmount, DivideColorOut);

        }


        /// <summary>
        /// Carries one insert-with-material call's inputs and derived values into the transaction.
        /// A new instance is made for each call, so calls do not share split arrays or totals.
        /// </summary>
        private sealed class BLLPTOuterOrdeOutStockDetail_InsertWithMaterialData
        {
            public t_BigID SessionIDv;
            public t_BigID OuterOrdeOutStockDetailIDv;
            public t_BigID OuterOrderHeaderNov;
            public t_BigID ItemNCodeIDv;
            public t_ID UOMIDv;
            public t_Qty OrderQtyv;
            public t_ID SndUOMIDv;
            public t_Float SndUOMRatev;
            public t_Qty SndOrderQtyv;
            public t_Qty ItemAttrib1v;
            public t_Qty ItemAttrib2v;
            public t_Qty ItemAttrib3v;
            public t_nDesc ItemAttrib4v;
            public t_nDesc ItemAttrib5v;
            public t_nDesc ItemAttrib6v;
            public t_DTSmall CustomerRequireDatev;
            public t_nDesc Descriptionv;
            public t_Bool IsLockRatev;
            public t_Qty CommonQtyv;
            public t_BigID StockBillUOMIDv;
            public t_BigID StockBillDetailIDv;
            public t_BigID StockBillNov;
            /// <summary>
            /// Long descriptions written to the detail and passed to every split-row insert and
            /// update.
            /// </summary>
            public t_nLongDesc BundleQtyDescstr;
            public t_nLongDesc QualityRequireDescstr;
            public t_BigID PurchaseOrderDetailIDv;
            public t_BigID PurchaseOrderNov;
            public t_Price MachiningPricev;
            public t_Amount MachiningAmountv;
            /// <summary>
            /// Colour stored on the detail, resolved from the supplier colour table before the
            /// transaction.
            /// </summary>
            public t_nDesc DivideColor;
            /// <summary>
            /// Bill class read from the order header and passed to RefWriteBack.
            /// </summary>
            public t_ID SupplierDocClassID;
            /// <summary>
            /// Parallel arrays cut from the three input strings. Index i in each describes one
            /// colour split: its quantity, its colour and any existing split ID.
            /// </summary>
            public string[] SndPureQtyArray;
            public string[] ColorArray;
            public string[] InStockDetailIDArray;
            /// <summary>
            /// The rate and both modes are filled by GetOutStockDetailWithView. In the loop, mode 0
            /// and any other value choose opposite conversion directions.
            /// </summary>
            public t_Status SndUOMRateMode;
            public t_Status StockBillUOMRateMode;
            public t_Float StockBillUOMRate;
            public t_BigID StockInItemNCodeIDv;
            public t_Float TaxRatev;
            /// <summary>
            /// Stock-bill unit copied from StockBillUOMIDv when present, and used only for new
            /// split rows.
            /// </summary>
            public t_ID StockBillUOM;
            /// <summary>
            /// Sum of the non-blank split quantities, computed before the transaction and written
            /// to the detail by UpdateOutBillReQty.
            /// </summary>
            public decimal TotalPureQty;
            public BLLPTOuterOrdeOutStockDetail mBLLPTOuterOrdeOutStockDetail;

            /// <summary>
            /// Runs inside the transaction. The detail insert comes first because it produces the
            /// ID that RefWriteBack and every split row refer to.
            /// </summary>
            internal void InsertWithMaterial(DALExecuteArgs args)
            {
                mBLLPTOuterOrdeOutStockDetail.mPTOuterOrderOutStockDetail.Insert(args, SessionIDv, out OuterOrdeOutStockDetailIDv, OuterOrderHeaderNov, ItemNCodeIDv,
                    UOMIDv, OrderQtyv, SndUOMIDv, SndUOMRatev, SndOrderQtyv, ItemAttrib1v, ItemAttrib2v, ItemAttrib3v, ItemAttrib4v, ItemAttrib5v,
                    ItemAttrib6v, CustomerRequireDatev, Descriptionv, IsLockRatev, CommonQtyv, StockBillUOMIDv, StockBillDetailIDv, StockBillNov,
                    default(t_BigID), default(t_Desc), default(t_ID), default(t_Status), BundleQtyDescstr, QualityRequireDescstr,
                    PurchaseOrderDetailIDv, PurchaseOrderNov, MachiningPricev, MachiningAmountv, DivideColor);

                // The write-back runs even when the insert returned no ID. The check below stops
                // only the split rows.
                mBLLPTOuterOrdeOutStockDetail.mIBLLBDBill.RefWriteBack(args, SupplierDocClassID, OuterOrderHeaderNov, OuterOrdeOutStockDetailIDv);

                if (OuterOrdeOutStockDetailIDv.Value == null || OuterOrdeOutStockDetailIDv.Value == 0)
                {
                    return;
                }

                // Each index is one split. A non-zero quantity with an existing ID updates that
                // row, and a non-zero quantity without an ID inserts one. A blank or zero quantity
                // with an ID deletes that row, and one without an ID is ignored.
                for (int i = 0; i < SndPureQtyArray.Length; i++)
                {
                    string pureQtyText = SndPureQtyArray[i].ToString().TrimEnd();
                    string colorText = ColorArray[i].ToString().TrimEnd();
                    string inStockDetailIDText = InStockDetailIDArray[i].ToString().TrimEnd();
                    t_BigID inStockDetailID = default(t_BigID);
                    // A non-blank ID must parse as a 64-bit integer, otherwise Convert.ToInt64
                    // throws FormatException and the remaining splits are not processed.
                    if (inStockDetailIDText != "")
                    {
                        inStockDetailID = new t_BigID(Convert.ToInt64(inStockDetailIDText));
                    }

                    // A zero entry such as "0" or "0.00" counts as no quantity, so an existing
                    // split carrying that ID is deleted instead of updated.
                    if (pureQtyText != "" && Convert.ToDecimal(pureQtyText) != 0)
                    {
                        t_Qty pureQty = new t_Qty(Convert.ToDecimal(pureQtyText));
                        t_nDesc color = new t_nDesc(colorText);
                        pureQty.IsNullToZero();
                        // A negative quantity throws and leaves the loop. Splits at earlier
                        // indexes have already been written in this call.
                        if (pureQty.Value < 0)
                        {
                            throw new Exception("数量必须大于0");
                        }

                        // OrderQty and CommonQty are overwritten for each split with that split's
                        // converted quantities. The detail was already inserted with the earlier
                        // values, so only split rows see these.
                        if (SndUOMRatev.Value.HasValue && SndUOMRatev.Value != 0)
                        {
                            // Example: a split quantity of 20 with SndUOMRate 4 gives OrderQty 5
                            // in mode 0 and 80 in any other mode.
                            if (SndUOMRateMode.Value == 0)
                            {
                                OrderQtyv.Value = pureQty.Value / SndUOMRatev.Value;
                            }
                            else
                            {
                                OrderQtyv.Value = pureQty.Value * SndUOMRatev.Value;
                            }

                            // Example: OrderQty 5 with StockBillUOMRate 2 gives CommonQty 10 in
                            // mode 0 and 2.5 in any other mode. In the other modes a zero rate
                            // gives 0 rather than dividing, while mode 0 multiplies without
                            // checking the rate.
                            if (StockBillUOMRateMode.Value == 0)
                            {
                                CommonQtyv.Value = OrderQtyv.Value * StockBillUOMRate.Value;
                            }
                            else if (StockBillUOMRate.Value != 0)
                            {
                                CommonQtyv.Value = OrderQtyv.Value / StockBillUOMRate.Value;
                            }
                            else
                            {
                                CommonQtyv.Value = 0;
                            }
                        }
                        else
                        {
                            // Without a non-zero secondary rate, both quantities of the split row
                            // become 0, while pureQty is still stored.
                            OrderQtyv.Value = 0;
                            CommonQtyv.Value = 0;
                        }

                        // An existing split row is updated with the quantity, the in-stock item,
                        // the pricing fields and ItemAttrib4v; this entry's colour text is not
                        // passed.
                        if (inStockDetailIDText != "")
                        {
                            mBLLPTOuterOrdeOutStockDetail.mPTOuterOrderSplitColor.Update(args, inStockDetailID, StockInItemNCodeIDv, pureQty, ItemAttrib4v,
                                OuterOrdeOutStockDetailIDv, TaxRatev, BundleQtyDescstr, QualityRequireDescstr, MachiningPricev, MachiningAmountv);
                        }
                        else
                        {
                            // A new split row takes this entry's colour text and the converted
                            // quantities, and the ID it receives is not kept.
                            t_BigID splitColorID = default(t_BigID);
                            mBLLPTOuterOrdeOutStockDetail.mPTOuterOrderSplitColor.Insert(args, out splitColorID, StockInItemNCodeIDv, pureQty, color,
                                UOMIDv, OrderQtyv, SndUOMIDv, SndUOMRatev, ItemAttrib1v, ItemAttrib2v, ItemAttrib3v, ItemAttrib5v, ItemAttrib6v,
                                CustomerRequireDatev, Descriptionv, IsLockRatev, CommonQtyv, StockBillUOM, OuterOrderHeaderNov, OuterOrdeOutStockDetailIDv,
                                TaxRatev, BundleQtyDescstr, QualityRequireDescstr, MachiningPricev, MachiningAmountv);
                        }
                    }
                    else if (inStockDetailIDText != "")
                    {
                        // Reached only for a blank or zero quantity that carries an existing split
                        // ID.
                        mBLLPTOuterOrdeOutStockDetail.mPTOuterOrderSplitColor.Delete(args, inStockDetailID);
                    }
                }

                // Writes the total of all entered split quantities to the detail together with its
                // description, even when every split was blank.
                mBLLPTOuterOrdeOutStockDetail.mPTOuterOrderSplitColor.UpdateOutBillReQty(args, OuterOrdeOutStockDetailIDv, new t_Qty(TotalPureQty), Descriptionv);
            }
        }

        /// <summary>
        /// Carries one update-with-material call's inputs and derived values into the transaction,
        /// fresh for each call.
        /// </summary>
        private sealed class BLLPTOuterOrdeOutStockDetail_UpdateWithMaterial_Data
        {
            public t_BigID SessionIDv;
            public t_BigID LockerIDv;
            public t_BigID OuterOrdeOutStockDetailIDv;
            public t_BigID OuterOrderHeaderNov;
            public t_BigID ItemNCodeIDv;
            public t_ID UOMIDv;
            public t_Qty OrderQtyv;
            public t_ID SndUOMIDv;
            public t_Float SndUOMRatev;
            public t_Qty SndOrderQtyv;
            public t_Qty ItemAttrib1v;
            public t_Qty ItemAttrib2v;
            public t_Qty ItemAttrib3v;
            public t_nDesc ItemAttrib4v;
            public t_nDesc ItemAttrib5v;
            public t_nDesc ItemAttrib6v;
            public t_DTSmall CustomerRequireDatev;
            public t_nDesc Descriptionv;
            public t_Bool IsLockRatev;
            public t_Qty CommonQtyv;
            public t_BigID StockBillUOMIDv;
            public t_nLongDesc BundleQtyDescstr;
            public t_nLongDesc QualityRequireDescstr;
            public t_BigID PurchaseOrderDetailIDv;
            public t_BigID PurchaseOrderNov;
            public t_Price MachiningPricev;
            public t_Amount MachiningAmountv;
            public t_nDesc DivideColor;
            public t_ID SupplierDocClassID;
            public string[] SndPureQtyArray;
            public string[] ColorArray;
            public string[] InStockDetailIDArray;
            /// <summary>
            /// The rate and both modes are filled by GetOutStockDetailWithView before the
            /// transaction and drive the per-split conversion.
            /// </summary>
            public t_Float StockBillUOMRate;
            public t_Status SndUOMRateMode;
            public t_Status StockBillUOMRateMode;
            public t_BigID StockInItemNCodeIDv;
            public t_Float TaxRatev;
            public t_ID StockBillUOM;
            /// <summary>
            /// Total of the split quantities, summed after validation and written to the detail at
            /// the end of the loop.
            /// </summary>
            public decimal TotalPureQty;
            public BLLPTOuterOrdeOutStockDetail mBLLPTOuterOrdeOutStockDetail;

            /// <summary>
            /// Same sequence as the insert variant, but the detail is updated in place, so
            /// OuterOrdeOutStockDetailIDv holds the caller's ID. InputIndex and InputMode are
            /// passed as defaults.
            /// </summary>
            internal void UpdateWithMaterial(DALExecuteArgs args)
            {
                mBLLPTOuterOrdeOutStockDetail.mPTOuterOrderOutStockDetail.Update(args, SessionIDv, LockerIDv, OuterOrdeOutStockDetailIDv, OuterOrderHeaderNov, ItemNCodeIDv,
                    UOMIDv, OrderQtyv, SndUOMIDv, SndUOMRatev, SndOrderQtyv, ItemAttrib1v, ItemAttrib2v, ItemAttrib3v, ItemAttrib4v, ItemAttrib5v,
                    ItemAttrib6v, CustomerRequireDatev, Descriptionv, IsLockRatev, CommonQtyv, StockBillUOMIDv, default(t_ID), default(t_Status),
                    BundleQtyDescstr, QualityRequireDescstr, PurchaseOrderDetailIDv, PurchaseOrderNov, MachiningPricev, MachiningAmountv, DivideColor);

                // SupplierDocClassID.Value.Value unwraps the nullable, which was set from the
                // header row before ExecInTrans was called.
                mBLLPTOuterOrdeOutStockDetail.mIBLLBDBill.RefWriteBack(args, new t_ID(SupplierDocClassID.Value.Value), OuterOrderHeaderNov, OuterOrdeOutStockDetailIDv);

                // A null or 0 detail ID skips the split rows, after the write-back has run.
                if (OuterOrdeOutStockDetailIDv.Value == null || OuterOrdeOutStockDetailIDv.Value == 0)
                {
                    return;
                }

                for (int i = 0; i < SndPureQtyArray.Length; i++)
                {
                    string pureQtyText = SndPureQtyArray[i].ToString().TrimEnd();
                    string colorText = ColorArray[i].ToString().TrimEnd();
                    string inStockDetailIDText = InStockDetailIDArray[i].ToString().TrimEnd();
                    t_BigID inStockDetailID = default(t_BigID);
                    // IsNullToZero is applied to the rate on every pass, before the rate is
                    // compared with zero below.
                    StockBillUOMRate.IsNullToZero();
                    if (inStockDetailIDText != "")
                    {
                        inStockDetailID = new t_BigID(Convert.ToInt64(inStockDetailIDText));
                    }

                    // As on insert, "0" or a blank entry with an existing split ID leads to
                    // deleting that split.
                    if (pureQtyText != "" && Convert.ToDecimal(pureQtyText) != 0)
                    {
                        t_Qty pureQty = new t_Qty(Convert.ToDecimal(pureQtyText));
                        t_nDesc color = new t_nDesc(colorText);
                        pureQty.IsNullToZero();
                        // A negative split quantity throws. Splits at earlier indexes have already
                        // been written in this call.
                        if (pureQty.Value < 0)
                        {
                            throw new Exception("数量必须大于0");
                        }

                        // Example: a split quantity of 20 with SndUOMRate 4 gives OrderQty 5 in
                        // mode 0 and 80 in any other mode. A missing or zero rate sets both
                        // quantities to 0.
                        if (SndUOMRatev.Value.HasValue && SndUOMRatev.Value != 0)
                        {
                            if (SndUOMRateMode.Value == 0)
                            {
                                OrderQtyv.Value = pureQty.Value / SndUOMRatev.Value;
                            }
                            else
                            {
                                OrderQtyv.Value = pureQty.Value * SndUOMRatev.Value;
                            }

                            // Unlike on insert, mode 0 also needs a non-zero rate, so a zero rate
                            // gives CommonQty 0 in every mode. Example: OrderQty 5 with rate 2
                            // gives 10 in mode 0 and 2.5 otherwise.
                            if (StockBillUOMRateMode.Value == 0 && StockBillUOMRate.Value != 0)
                            {
                                CommonQtyv.Value = OrderQtyv.Value * StockBillUOMRate.Value;
                            }
                            else if (StockBillUOMRate.Value != 0)
                            {
                                CommonQtyv.Value = OrderQtyv.Value / StockBillUOMRate.Value;
                            }
                            else
                            {
                                CommonQtyv.Value = 0;
                            }
                        }
                        else
                        {
                            OrderQtyv.Value = 0;
                            CommonQtyv.Value = 0;
                        }

                        if (inStockDetailIDText != "")
                        {
                            // Existing split rows get the quantity, the in-stock item,
                            // ItemAttrib4v and the pricing fields. The entry's colour text is used
                            // only for new rows.
                            mBLLPTOuterOrdeOutStockDetail.mPTOuterOrderSplitColor.Update(args, inStockDetailID, StockInItemNCodeIDv, pureQty, ItemAttrib4v,
                                OuterOrdeOutStockDetailIDv, TaxRatev, BundleQtyDescstr, QualityRequireDescstr, MachiningPricev, MachiningAmountv);
                        }
                        else
                        {
                            t_BigID splitColorID = default(t_BigID);
                            mBLLPTOuterOrdeOutStockDetail.mPTOuterOrderSplitColor.Insert(args, out splitColorID, StockInItemNCodeIDv, pureQty, color,
                                UOMIDv, OrderQtyv, SndUOMIDv, SndUOMRatev, ItemAttrib1v, ItemAttrib2v, ItemAttrib3v, ItemAttrib5v, ItemAttrib6v,
                                CustomerRequireDatev, Descriptionv, IsLockRatev, CommonQtyv, StockBillUOM, OuterOrderHeaderNov, OuterOrdeOutStockDetailIDv,
                                TaxRatev, BundleQtyDescstr, QualityRequireDescstr, MachiningPricev, MachiningAmountv);
                        }
                    }
                    else if (inStockDetailIDText != "")
                    {
                        // Deletes an existing split whose entered quantity is blank or zero.
                        mBLLPTOuterOrdeOutStockDetail.mPTOuterOrderSplitColor.Delete(args, inStockDetailID);
                    }
                }

                // The detail receives the summed split total and its description after all splits
                // have been processed.
                mBLLPTOuterOrdeOutStockDetail.mPTOuterOrderSplitColor.UpdateOutBillReQty(args, OuterOrdeOutStockDetailIDv, new t_Qty(TotalPureQty), Descriptionv);
            }
        }

        /// <summary>
        /// Carries the IDs and the bill class that a delete needs into the transaction.
        /// </summary>
        private sealed class BLLPTOuterOrdeOutStockDetail_DeleteData
        {
            public t_ID SupplierDocClassID;
            public t_BigID OuterOrdeOutStockDetailIDv;
            public t_BigID SessionIDv;
            public t_BigID LockerIDv;
            public BLLPTOuterOrdeOutStockDetail mBLLPTOuterOrdeOutStockDetail;

            internal void Delete(DALExecuteArgs args)
            {
                // Bill references for the detail are removed before the detail row itself, within
                // the same ExecInTrans call. SupplierDocClassID.Value.Value relies on the header
                // read that ran before the transaction.
                mBLLPTOuterOrdeOutStockDetail.mIBLLBDBill.RefDetailDel(args, new t_ID(SupplierDocClassID.Value.Value), OuterOrdeOutStockDetailIDv);
                mBLLPTOuterOrdeOutStockDetail.mPTOuterOrderOutStockDetail.Delete(args, SessionIDv, LockerIDv, OuterOrdeOutStockDetailIDv);
            }
        }
    }
}
