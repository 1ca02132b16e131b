/*
 * Validates and writes the detail rows of stock bills. Insert and update read the bill header,
 * reject bills that are completed, canceled or approved, fill in a missing location from the
 * warehouse, and check item attributes through the item-base service. They also make quantities
 * and amounts negative for red bills before calling the data layer. Every write method except
 * UpdateOptimizeToStockBillNo runs its data-layer write and a recalculation of the header amount
 * together in one DBHelper.ExecInTrans call. OnGetSPTypeMethod maps operation codes to the names
 * of these methods.
 */
using System;
using System.Data;

using ZENROVIO.DALFactoryIM;
using ZENROVIO.IDALIM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLBD;
using DALExecuteArgs = ZENROVIO.DALProfile.DALExecuteArgs;

namespace ZENROVIO.BLLIM
{
    /// <summary>
	/// 库存单明细行
	/// </summary>
  public class BLLStockBillDetail :ZENROVIO.BLLCommon.BLLObjectBase,ZENROVIO.IBLLIM.IBLLStockBillDetail
	{
    /// <summary>
    /// Codes passed to BLLHelper.RaiseGetBLLObjectEvent in the constructor to obtain the item-base
    /// service and the bill service.
    /// </summary>
    private const int BLLTypeMMItemBase = 1001900;
    private const int BLLTypeBDBill = 1009900;

    /// <summary>
    /// Operation codes that OnGetSPTypeMethod turns into method names; each of these six codes maps
    /// to the name of one public method of this class.
    /// </summary>
    private const int SPTypeInsert = 1014400;
    private const int SPTypeUpdate = 1014401;
    private const int SPTypeDelete = 1014402;
    private const int SPTypeUpdatePrice = 1014403;
    private const int SPTypeUpdateOptimizeToStockBillNo = 1014900;
    private const int SPTypeWifiUpdate = 1014901;

    /// <summary>
    /// Data-access and service objects set once in the constructor and shared by every method
    /// below. They are public fields, so code outside this class can read or replace them.
    /// </summary>
    public ZENROVIO.IDALIM.IDALStockBillHeader mIMStockBillHeader;  
    public ZENROVIO.IDALIM.IDALStockBillDetail mStockBillDetail;
    public ZENROVIO.IBLLMM.IBLLMMItemBase mIBLLMMItemBase;
    public ZENROVIO.IBLLBD.IBLLBDBill mIBLLBDBill;
    
    //应用类实例
    private BLLStockBillHeader mBLLStockBillHeader;

  
    #region  构造
		//--------------------------------------------------------
		//  构造函数
		//--------------------------------------------------------
		public BLLStockBillDetail():base()
		{
               // Header logic is created directly, data-access objects come from the DataOpeartion
               // factory, and services come from the event by code. The explicit casts throw
               // InvalidCastException if a returned object does not implement the expected
               // interface.
               mBLLStockBillHeader = new BLLStockBillHeader();
               mStockBillDetail = (IDALStockBillDetail)DataOpeartion.CreateStockBillDetail();
               mIMStockBillHeader = (IDALStockBillHeader)DataOpeartion.CreateIMStockBillHeader();
      mIBLLMMItemBase = (IBLLMMItemBase)BLLHelper.RaiseGetBLLObjectEvent(BLLTypeMMItemBase);

      mIBLLBDBill = (IBLLBDBill)BLLHelper.RaiseGetBLLObjectEvent(BLLTypeBDBill);
		}

    #endregion

    #region 重写获取数据访问操作服务方法

    /// <summary>
    /// 获取数据访问操作服务方法
    /// </summary>
    protected override string OnGetSPTypeMethod(int iSPType)
    {
        string strMethod;

        // Each returned name equals the name of a public method of this class. Delete, for
        // example, maps to the Delete method, not to a name with the IMStockBillDetail_ prefix.
        switch (iSPType)
        {
            case SPTypeInsert:
                {
                    strMethod = "IMStockBillDetail_Insert";
                    break;
                }
            case SPTypeUpdate:
                {
                    strMethod = "IMStockBillDetail_Update";
                    break;
                }
            case SPTypeDelete:
                {
                    strMethod = "Delete";
                    break;
                }
            case SPTypeUpdatePrice:
                {
                    strMethod = "UpdatePrice";
                    break;
                }
            case SPTypeUpdateOptimizeToStockBillNo:
                {
                    strMethod = "UpdateOptimizeToStockBillNo";
                    break;
                }
            case SPTypeWifiUpdate:
                {
                    strMethod = "WifiIMStockBillDetail_Update";
                    break;
                }
            // Any code not listed above yields an empty string.
            default:
                {
                    strMethod = "";
                    break;
                }
        }
        return strMethod;
    }

    #endregion

    #region 库存单明细行录入[IMStockBillDetail_Insert]

    public void IMStockBillDetail_Insert(DALExecuteArgs args, out t_BigID StockBillDetailID, t_BigID StockBillNo, ref t_BigID LocationNCodeID, t_BigID ItemNCodeID,
t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
t_ID UOMID, t_Qty PureQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty SndPureQty, t_Status SalePriceType,
t_Price SalePrice, ref CYSAREX.DWPUB.BLL.t_Price CostPrice, ref CYSAREX.DWPUB.BLL.t_Price BasePrice, t_Price PurchasePrice, ref CYSAREX.DWPUB.BLL.t_Amount TotalAmount,
t_nDesc Description, t_BigID PurchaseOrderNo, t_BigID PurchaseOrderDetailID, t_nDesc ItemBatch, t_Bool IsLockRate, t_ID StockBillUOMID,
t_Qty CommonQty, t_Status GenType, t_Price MateriaPrice, t_ID DetailIndex, t_Qty WallThickness, t_Amount SaleAmount, t_Qty MeterLong, t_Qty Weight, t_nDesc SMDetailCustomBrand,
t_Qty CustomerTare, t_Price MachiningPrice, t_Amount MachiningAmount, t_BigID InvoiceDetailID, t_BigID InvoiceNo, t_BigID BOMCustomerAutoID, t_BigID OuterOrderHeaderNo, t_BigID OuterOrdeOutStockDetailID, t_BigID OuterOrdeInStockDetailID)
    {
        // C# requires an out parameter to be assigned before a normal return, so it is assigned
        // here and filled from the new id after the transaction.
        StockBillDetailID = new t_BigID();

        // CostPrice, BasePrice and TotalAmount are ref parameters, so whatever these calls change
        // is also seen by the caller.
        CostPrice.IsNullToZero();//成本价
        BasePrice.IsNullToZero();
        SaleAmount.IsNullToZero();//销售金额
        TotalAmount.IsNullToZero();//明细行金额
        PureQty.IsNullToZero();//基本数量
        SndPureQty.IsNullToZero();//辅助数量
        SalePrice.IsNullToZero();//销售单价
        PurchasePrice.IsNullToZero();//采购价
        Description.IsNullToEmpty();//备注
        CommonQty.IsNullToZero();
        ItemBatch.IsNullToEmpty();
        MateriaPrice.IsNullToZero();
        SMDetailCustomBrand.IsNullToEmpty();
        SalePriceType.IsNullToZero();//价格取价方式

        // Insert takes no IsIgnoreItemBatch argument; a fresh t_Bool is always passed to the data
        // layer, whereas update passes the caller's value.
        t_Bool IsIgnoreItemBatch = new t_Bool();
        t_BigID CustomerNCodeID = new t_BigID();//往来单位的用户编码
        t_BigID SupplierNCodeID = new t_BigID();//供应商的用户编码
        t_BigID WarehouseNCodeID = new t_BigID();//仓库编码
        t_BigID BDBillClassID = new t_BigID();
        t_Bool rbIsRedBill = new t_Bool();//是否红单
        t_DTSmall BillDate = new t_DTSmall();//单据日期
        // Material amount is price times base quantity as given, before the red-bill sign
        // handling: MateriaPrice 2.5 and PureQty 4 give 10, even on a red bill.
        t_Amount MateriaAmount = new t_Amount(MateriaPrice.Value * PureQty.Value);

        #region 获取库存单头信息
        // The bill must exist: if the header query returns no rows, Rows[0] throws before any
        // check runs.
        using (DataTable dt = mIMStockBillHeader.GetStockBillHeader(args, StockBillNo) as DataTable)
        {
            DataRow dr = dt.Rows[0];
            // A flag counts as set only when it is not DBNull and is non-zero; a DBNull flag is
            // treated as clear.
            if (dr["IsCompleted"] != System.DBNull.Value && Convert.ToByte(dr["IsCompleted"]) != 0)
            {
                throw new Exception("当前单据已结单不允许修改！");
            }
            if (dr["IsCanceled"] != System.DBNull.Value && Convert.ToByte(dr["IsCanceled"]) != 0)
            {
                throw new Exception("当前单据已作废不允许修改！");
            }
            // Either a finished bill version or any non-zero approve status blocks the change,
            // both with the same already-approved message.
            if ((dr["BillVersionDone"] != System.DBNull.Value && Convert.ToByte(dr["BillVersionDone"]) != 0)
                || (dr["ApproveStatus"] != System.DBNull.Value && Convert.ToByte(dr["ApproveStatus"]) != 0))
            {
                throw new Exception("当前单据已审核不允许修改！");
            }
            if (dr["CustomerNCodeID"] != System.DBNull.Value)
            {
                CustomerNCodeID.Value = Convert.ToInt64(dr["CustomerNCodeID"]);
            }
            if (dr["SupplierNCodeID"] != System.DBNull.Value)
            {
                SupplierNCodeID.Value = Convert.ToInt64(dr["SupplierNCodeID"]);
            }
            // These four columns are converted without a DBNull check, so the header must carry a
            // warehouse, a bill class, a red-bill flag and a date.
            WarehouseNCodeID.Value = Convert.ToInt64(dr["WarehouseNCodeID"]);
            BDBillClassID.Value = Convert.ToInt64(dr["BDBillClassID"]);
            rbIsRedBill.Value = Convert.ToByte(dr["IsRedBill"]);
            BillDate.Value = Convert.ToDateTime(dr["BillDate"]);
        }
        #endregion

        #region //获取（可修改）仓位
        //当外部没有指定仓位时，使用当前仓库的缺省收货仓位为该行的收货仓位。如当前仓库没有指定缺省收货仓位，提示错误。
        if (LocationNCodeID.Value == null)
        {
            // The fallback runs only when the caller passes no location. It tries the warehouse's
            // default location first, then the first row of the warehouse's location list. If the
            // warehouse query returns no rows, no error is raised and the location stays null.
            using (DataTable dtWarehouse = mStockBillDetail.GetIMWarehouse(args, WarehouseNCodeID) as DataTable)
            {
                if (dtWarehouse.Rows.Count > 0)
                {
                    if (dtWarehouse.Rows[0]["DefaultLocationNCodeID"] != System.DBNull.Value)
                    {
                        LocationNCodeID.Value = Convert.ToInt64(dtWarehouse.Rows[0]["DefaultLocationNCodeID"]);
                    }
                    if (LocationNCodeID.Value == null)
                    {
                        using (DataTable dt1 = mStockBillDetail.GetIMLocation(args, WarehouseNCodeID) as DataTable)
                        {
                            if (dt1.Rows.Count > 0)
                            {
                                // The first location row returned is taken; which row is first
                                // depends on how the data layer orders the result.
                                LocationNCodeID.Value = Convert.ToInt64(dt1.Rows[0]["NCodeItemID"]);
                            }
                        }
                    }
                    // The error is raised only if both sources gave nothing. Because
                    // LocationNCodeID is ref, the location chosen here flows back to the caller.
                    if (LocationNCodeID.Value == null)
                    {
                        throw new Exception("请指定当前明细行的收货仓位或者指定当前仓库的缺省收货仓位。");
                    }
                }
            }
        }
        #endregion

        #region //校验物料属性栏
        // Attributes 1 to 3 are passed by ref, so the item-base service may rewrite them before
        // they are stored. Attributes 4 to 6 and the secondary unit are passed without ref.
        mIBLLMMItemBase.VerifyItemAttrib(args, ItemNCodeID, ref ItemAttrib1, ref ItemAttrib2, ref ItemAttrib3,
            ItemAttrib4, ItemAttrib5, ItemAttrib6, SndUOMID);
        #endregion

        // A secondary quantity needs a secondary unit. SndUOMID null or 0 with SndPureQty 3
        // throws; SndPureQty 0 passes whatever the unit is.
        if ((SndUOMID.Value == null || SndUOMID.Value == 0) && SndPureQty.Value != 0)
        {
            throw new Exception("当前物料没有定义辅助单位，不允许输入辅助数量！");
        }

        #region //入库数量
        t_Qty PureQtyReal = new t_Qty();
        t_Qty SndPureQtyReal = new t_Qty();
        t_Amount TotalAmountReal = new t_Amount();

        // Red bills store signed "real" values alongside the unsigned ones: PureQty 5, SndPureQty
        // 2 and TotalAmount 100 become -5, -2 and -100 in the Real fields.
        if (rbIsRedBill.Value != 0)//红字单据:入库数量(负)=数量*(-1)
        {
            PureQtyReal.Value = -PureQty.Value;//基本数量
            SndPureQtyReal.Value = -SndPureQty.Value;//辅助数量
            TotalAmountReal.Value = -TotalAmount.Value;
        }
        else
        {
            PureQtyReal.Value = PureQty.Value;//基本数量
            SndPureQtyReal.Value = SndPureQty.Value;//辅助数量
            TotalAmountReal.Value = TotalAmount.Value;
        }
        #endregion

        // These copies are needed because C# does not allow ref or out parameters inside the
        // anonymous method below. newStockBillDetailID receives the id produced by the data layer.
        t_BigID newStockBillDetailID = new t_BigID();
        t_BigID FLocationNCodeID = new t_BigID(LocationNCodeID.Value);//所在仓位
        t_Amount FTotalAmount = new t_Amount(TotalAmount.Value);
        t_Price FCostPrice = new t_Price(CostPrice.Value);
        t_Price FBasePrice = new t_Price(BasePrice.Value);

        // The detail insert, the reference write-back and the header recompute run in this order
        // in one ExecInTrans call, on the callback's args. The header total is recomputed after
        // the row is written, so it includes the new row.
        ZENROVIO.DALProfile.DBHelper.ExecInTrans(args, delegate(DALExecuteArgs argsCallBack)
           {
               //调用数据逻辑处理端
               mStockBillDetail.IMStockBillDetail_Insert(argsCallBack, out newStockBillDetailID, StockBillNo, WarehouseNCodeID, FLocationNCodeID, ItemNCodeID,
                 ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,
                 UOMID, PureQty, PureQtyReal, SndUOMID, SndUOMRate, SndPureQty, SndPureQtyReal, SalePriceType,
                 SalePrice, FCostPrice, FBasePrice, PurchasePrice, FTotalAmount, TotalAmountReal,
                 Description, PurchaseOrderNo, PurchaseOrderDetailID, ItemBatch, IsIgnoreItemBatch, IsLockRate, StockBillUOMID,
                 CommonQty, GenType, MateriaPrice, MateriaAmount, DetailIndex, WallThickness, SaleAmount, MeterLong, Weight, SMDetailCustomBrand,
                 CustomerTare, MachiningPrice, MachiningAmount, InvoiceDetailID, InvoiceNo, BOMCustomerAutoID, OuterOrderHeaderNo, OuterOrdeOutStockDetailID, OuterOrdeInStockDetailID);

               // The bill class id read from the header is narrowed from long to int for t_ID.
               // Value.Value unwraps the nullable value that was set from the header above.
               mIBLLBDBill.RefWriteBack(argsCallBack, new t_ID((int)BDBillClassID.Value.Value), StockBillNo, newStockBillDetailID);

               mBLLStockBillHeader.UpdateHeaderAmount(argsCallBack, StockBillNo);
           }
   );

        // The new id is only copied to the out parameter after the transaction returns, so on
        // failure the caller gets the empty t_BigID created at the top.
        StockBillDetailID.Value = newStockBillDetailID.Value;
    }

    #endregion

    #region 库存单明细行修改[IMStockBillDetail_Update]

    /// <summary>
    /// Unlike insert, the bill number is not passed in: it is looked up from the existing detail
    /// row. The caller's IsIgnoreItemBatch is passed through to the data layer.
    /// </summary>
    public void IMStockBillDetail_Update(DALExecuteArgs args, t_BigID StockBillDetailID, ref t_BigID LocationNCodeID, t_BigID ItemNCodeID,
t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
t_ID UOMID, t_Qty PureQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty SndPureQty, t_Status SalePriceType,
t_Price SalePrice, ref CYSAREX.DWPUB.BLL.t_Price CostPrice, ref CYSAREX.DWPUB.BLL.t_Price BasePrice, t_Price PurchasePrice, ref CYSAREX.DWPUB.BLL.t_Amount TotalAmount,
t_nDesc Description, t_BigID PurchaseOrderNo, t_BigID PurchaseOrderDetailID, t_nDesc ItemBatch, t_Bool IsIgnoreItemBatch, t_Bool IsLockRate, t_ID StockBillUOMID, t_Qty CommonQty,
 t_Price MateriaPrice, t_ID DetailIndex, t_Qty WallThickness, t_Amount SaleAmount, t_Qty MeterLong, t_Qty Weight,
 t_nDesc SMDetailCustomBrand, t_Qty CustomerTare,t_Price MachiningPrice, t_Amount MachiningAmount,
t_BigID InvoiceDetailID, t_BigID InvoiceNo, t_BigID BOMCustomerAutoID, t_BigID OuterOrdeInStockDetailID)
    {
        CostPrice.IsNullToZero();//成本价
        BasePrice.IsNullToZero();
        TotalAmount.IsNullToZero();//明细行金额
        SaleAmount.IsNullToZero();//销售金额
        PureQty.IsNullToZero();//基本数量
        SndPureQty.IsNullToZero();//辅助数量
        SalePrice.IsNullToZero();//销售单价
        PurchasePrice.IsNullToZero();//采购价
        Description.IsNullToEmpty();//备注
        CommonQty.IsNullToZero();
        ItemBatch.IsNullToEmpty();
        MateriaPrice.IsNullToZero();
        SMDetailCustomBrand.IsNullToEmpty();
        SalePriceType.IsNullToZero();//价格取价方式

        t_BigID StockBillNo = new t_BigID();//库存单用户编码
        t_BigID CustomerNCodeID = new t_BigID();//往来单位的用户编码
        t_BigID SupplierNCodeID = new t_BigID();//供应商的用户编码
        t_BigID WarehouseNCodeID = new t_BigID();//仓库编码
        t_BigID BDBillClassID = new t_BigID();
        t_Bool rbIsRedBill = new t_Bool();//是否红单
        t_DTSmall BillDate = new t_DTSmall();//单据日期
        t_Status rsBillVersionDone = new t_Status();
        t_Status rsApproveStatus = new t_Status();
        t_Status rsIsCompleted = new t_Status();
        t_Status rsIsCanceled = new t_Status();
        t_Amount MateriaAmount = new t_Amount(MateriaPrice.Value * PureQty.Value);

        // The detail row must exist; its StockBillNo locates the header, whose state is checked
        // before anything is written.
        using (DataTable dt = mStockBillDetail.GetStockBillDetail(args, StockBillDetailID) as DataTable)
        {
            if (dt.Rows.Count == 0)
            {
                throw new Exception("该明细行不存在！");
            }
            StockBillNo.SetValueWithObject(dt.Rows[0]["StockBillNo"]);
        }

        #region 获取库存单头信息
        using (DataTable dtTable = mIMStockBillHeader.GetStockBillHeader(args, StockBillNo) as DataTable)
        {
            DataRow dr = dtTable.Rows[0];
            if (dr["CustomerNCodeID"] != System.DBNull.Value)
            {
                CustomerNCodeID.Value = Convert.ToInt64(dr["CustomerNCodeID"]);
            }
            if (dr["SupplierNCodeID"] != System.DBNull.Value)
            {
                SupplierNCodeID.Value = Convert.ToInt64(dr["SupplierNCodeID"]);
            }
            WarehouseNCodeID.Value = Convert.ToInt64(dr["WarehouseNCodeID"]);
            BDBillClassID.Value = Convert.ToInt64(dr["BDBillClassID"]);
            rbIsRedBill.Value = Convert.ToByte(dr["IsRedBill"]);
            BillDate.Value = Convert.ToDateTime(dr["BillDate"]);
            // Here the status flags are read with Convert.ToByte directly. They are checked after
            // the read, in the same order as insert: completed, then canceled, then approved.
            rsBillVersionDone.Value = Convert.ToByte(dr["BillVersionDone"]);
            rsApproveStatus.Value = Convert.ToByte(dr["ApproveStatus"]);
            rsIsCompleted.Value = Convert.ToByte(dr["IsCompleted"]);
            rsIsCanceled.Value = Convert.ToByte(dr["IsCanceled"]);
        }
        #endregion

        #region //判断该库存单是否审核
        if (rsIsCompleted.Value != 0)
        {
            throw new Exception("当前单据已结单不允许修改！");
        }
        if (rsIsCanceled.Value != 0)
        {
            throw new Exception("当前单据已作废不允许修改！");
        }
        if (rsBillVersionDone.Value != 0 || rsApproveStatus.Value != 0)
        {
            throw new Exception("当前单据已审核不允许修改！");
        }
        #endregion

        #region //获取（可修改）仓位
        //当外部没有指定仓位时，使用当前仓库的缺省收货仓位为该行的收货仓位。如当前仓库没有指定缺省收货仓位，提示错误。
        if (LocationNCodeID.Value == null)
        {
            // Same location fallback as insert. A chosen default also flows back through the ref
            // parameter.
            using (DataTable dt3 = mStockBillDetail.GetIMWarehouse(args, WarehouseNCodeID) as DataTable)
            {
                if (dt3.Rows.Count > 0)
                {
                    if (dt3.Rows[0]["DefaultLocationNCodeID"] != System.DBNull.Value)
                    {
                        LocationNCodeID.Value = Convert.ToInt64(dt3.Rows[0]["DefaultLocationNCodeID"]);
                    }
                    if (LocationNCodeID.Value == null)
                    {
                        using (DataTable dt2 = mStockBillDetail.GetIMLocation(args, WarehouseNCodeID) as DataTable)
                        {
                            if (dt2.Rows.Count > 0)
                            {
                                LocationNCodeID.Value = Convert.ToInt64(dt2.Rows[0]["NCodeItemID"]);
                            }
                        }
                    }
                    if (LocationNCodeID.Value == null)
                    {
                        throw new Exception("请指定当前明细行的收货仓位或者指定当前仓库的缺省收货仓位。");
                    }
                }
            }
        }
        #endregion

        // Same attribute verification and secondary-quantity rule as insert, applied before any
        // write.
        mIBLLMMItemBase.VerifyItemAttrib(args, ItemNCodeID, ref ItemAttrib1, ref ItemAttrib2, ref ItemAttrib3,
            ItemAttrib4, ItemAttrib5, ItemAttrib6, SndUOMID);

        if ((SndUOMID.Value == null || SndUOMID.Value == 0) && SndPureQty.Value != 0)
        {
            throw new Exception("当前物料没有定义辅助单位，不允许输入辅助数量！");
        }

        #region //入库数量
        t_Qty PureQtyReal = new t_Qty();
        t_Qty SndPureQtyReal = new t_Qty();
        t_Amount TotalAmountReal = new t_Amount();

        // Same red-bill sign rule as insert: on a red bill, PureQty 5 stores PureQtyReal -5.
        if (rbIsRedBill.Value != 0)//红字单据:入库数量(负)=数量*(-1)
        {
            PureQtyReal.Value = -PureQty.Value;//基本数量
            SndPureQtyReal.Value = -SndPureQty.Value;//辅助数量
            TotalAmountReal.Value = -TotalAmount.Value;
        }
        else
        {
            PureQtyReal.Value = PureQty.Value;//基本数量
            SndPureQtyReal.Value = SndPureQty.Value;//辅助数量
            TotalAmountReal.Value = TotalAmount.Value;
        }
        #endregion

        // As in insert, these ref parameters are copied into locals so the anonymous method can
        // use them.
        t_BigID FLocationNCodeID = new t_BigID(LocationNCodeID.Value);
        t_Amount FTotalAmount = new t_Amount(TotalAmount.Value);
        t_Price FCostPrice = new t_Price(CostPrice.Value);
        t_Price FBasePrice = new t_Price(BasePrice.Value);

        // The update, the write-back for the existing detail id and the header recompute run in
        // that order in one ExecInTrans call.
        ZENROVIO.DALProfile.DBHelper.ExecInTrans(args, delegate(DALExecuteArgs argsCallBack)
           {
               //调用数据逻辑处理端
              mStockBillDetail.IMStockBillDetail_Update(argsCallBack, StockBillDetailID, WarehouseNCodeID, FLocationNCodeID, ItemNCodeID,
              ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,
               UOMID, PureQty, PureQtyReal, SndUOMID, SndUOMRate, SndPureQty, SndPureQtyReal, SalePriceType, SalePrice,
              FCostPrice, FBasePrice, PurchasePrice, FTotalAmount, TotalAmountReal, Description, PurchaseOrderNo, PurchaseOrderDetailID,
               ItemBatch, IsIgnoreItemBatch, IsLockRate, StockBillUOMID, CommonQty,
             MateriaPrice, MateriaAmount, DetailIndex, WallThickness, SaleAmount, MeterLong, Weight, SMDetailCustomBrand, CustomerTare,
               MachiningPrice, MachiningAmount,
               InvoiceDetailID, InvoiceNo, BOMCustomerAutoID);

               mIBLLBDBill.RefWriteBack(argsCallBack, new t_ID((int)BDBillClassID.Value.Value), StockBillNo, StockBillDetailID);

               mBLLStockBillHeader.UpdateHeaderAmount(argsCallBack, StockBillNo);
           });
    }

    #endregion

    #region 库存单明细行删除[IMStockBillDetail_Delete]

    /// <summary>
    /// Bill-state checks go through the bill service rather than inline checks: the header flags
    /// and the login name are handed to Bill_VerifyUpdateStatus, which decides whether the bill can
    /// still be changed.
    /// </summary>
    public void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID StockBillDetailID)
    {
        t_BigID StockBillNo = new t_BigID();
        t_BigID BDBillClassID = new t_BigID();
        t_Qty PureQty = new t_Qty();
        t_Qty SndPureQty = new t_Qty();
        t_BigID OuterOrdeInStockDetailID = new t_BigID();
        t_Bool rbIsRedBill = new t_Bool();

        // The detail row must exist; its StockBillNo is used to find the header.
        using (DataTable dt1 = mStockBillDetail.GetStockBillDetail(args, StockBillDetailID) as DataTable)
        {
            if (dt1.Rows.Count == 0)
            {
                throw new Exception("该明细行不存在！");
            }
            StockBillNo.SetValueWithObject(dt1.Rows[0]["StockBillNo"]);
            SndPureQty.SetValueWithObject(dt1.Rows[0]["SndPureQty"]);//辅助数量
            PureQty.SetValueWithObject(dt1.Rows[0]["PureQty"]);//基本数量
            OuterOrdeInStockDetailID.SetValueWithObject(dt1.Rows[0]["OuterOrdeInStockDetailID"]);
        }

        #region 验证

        t_Bool rbIsBillVersionDone = new t_Bool();
        t_Status rsApproveStatus = new t_Status();
        t_Bool rbIsCompleted = new t_Bool();
        t_Bool rbIsCanceled = new t_Bool();
        // The login name from args is passed to the status check as the acting user.
        t_nUser rnApproveUser = new t_nUser((string)args.LoginName);

        using (DataTable dt = mIMStockBillHeader.GetStockBillHeader(args, StockBillNo) as DataTable)
        {
            #region 获取库存单头信息
            DataRow dr = dt.Rows[0];
            BDBillClassID.Value = Convert.ToInt64(dr["BDBillClassID"]);
            // DBNull flags are not converted, so the freshly created values are left as they are.
            if (dr["BillVersionDone"] != System.DBNull.Value)
            {
                rbIsBillVersionDone.SetValueWithObject(dr["BillVersionDone"]);
            }
            if (dr["ApproveStatus"] != System.DBNull.Value)
            {
                rsApproveStatus.SetValueWithObject(dr["ApproveStatus"]);
            }
            if (dr["IsCompleted"] != System.DBNull.Value)
            {
                rbIsCompleted.SetValueWithObject(dr["IsCompleted"]);
            }
            if (dr["IsCanceled"] != System.DBNull.Value)
            {
                rbIsCanceled.SetValueWithObject(dr["IsCanceled"]);
            }
            rbIsRedBill.Value = Convert.ToByte(dr["IsRedBill"]);//是否红单
            #endregion
        }

        // The status check runs before the transaction and outside it, so a rejected bill stops
        // the delete before anything is written.
        mIBLLBDBill.Bill_VerifyUpdateStatus(args, SessionID, rnApproveUser, rbIsBillVersionDone, rsApproveStatus, rbIsCompleted, rbIsCanceled);
        #endregion

        ZENROVIO.DALProfile.DBHelper.ExecInTrans(args, delegate(DALExecuteArgs argsCallBack)
        {
            #region //执行删除的操作
            // Reference cleanup runs before the row itself is deleted. The header total is then
            // recomputed without the row, all in one ExecInTrans call.
            mIBLLBDBill.RefDetailDel(argsCallBack, new t_ID((int)BDBillClassID.Value.Value), StockBillDetailID);

            mStockBillDetail.Delete(argsCallBack, StockBillDetailID);

            mBLLStockBillHeader.UpdateHeaderAmount(argsCallBack, StockBillNo);
            #endregion
        });
    }

    #endregion

    #region 修改单价时的出库库存单编辑操作[IMStockBillDetail_UpdatePrice]

    public void UpdatePrice(DALExecuteArgs args, t_BigID StockBillNo, t_BigID StockBillDetailID,
CYSAREX.DWPUB.BLL.t_Price SalePrice, CYSAREX.DWPUB.BLL.t_Price CostPrice, CYSAREX.DWPUB.BLL.t_Price BasePrice,
CYSAREX.DWPUB.BLL.t_Amount TotalAmount)
    {
        // Only a header whose IsApprovePrice equals 1 blocks the price change. If the header query
        // returns no rows, the check is skipped and the update goes ahead.
        t_Bool rbIsApprovePrice = new t_Bool();
        using (DataTable dt = mIMStockBillHeader.GetStockBillHeader(args, StockBillNo) as DataTable)
        {
            if (dt.Rows.Count > 0)
            {
                rbIsApprovePrice = new t_Bool(Convert.ToByte(dt.Rows[0]["IsApprovePrice"]));
                if (rbIsApprovePrice.Value == 1)
                {
                    throw new Exception("该库存单已执行确认单价，无法修改明细行单价。");
                }
            }
        }

        ZENROVIO.DALProfile.DBHelper.ExecInTrans(args, delegate(DALExecuteArgs argsCallBack)
           {
               // The price change and the header amount recompute share one ExecInTrans call, so
               // the header total reflects the new line amount.
               mStockBillDetail.UpdatePrice(argsCallBack, StockBillDetailID, SalePrice, ref CostPrice, ref BasePrice, ref TotalAmount);
               //更新整单的金额
               mBLLStockBillHeader.UpdateHeaderAmount(argsCallBack, StockBillNo);
           }
        );
    }

    #endregion

    #region 更新优化屏当成品库存单号[IMStockBillDetail_UpdateOptimizeToStockBillNo]

    public void UpdateOptimizeToStockBillNo(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigDesc InvoiceDetailIDStr, t_BigID OptimizeToStockBillNo)
    {
        // The call goes straight to the data layer, with no bill-state check and no ExecInTrans of
        // its own. InvoiceDetailIDStr is handed over as a single t_BigDesc value.
        mStockBillDetail.UpdateOptimizeToStockBillNo(args, InvoiceDetailIDStr, OptimizeToStockBillNo);
    }

    #endregion

    #region WIFI库存单编辑Update接口[WifiIMStockBillDetail_Update]
    /// <summary>
    /// Applies a whole table of detail rows straight to the data layer. Each row already carries
    /// its signed Real values and its material amount, so none of the header-state, location,
    /// attribute or red-bill logic of the single-row update runs here.
    /// </summary>
    public void WifiIMStockBillDetail_Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Table dtDetail)
    {
        t_BigID InvoiceNo = new t_BigID();
        t_BigID StockBillNo = new t_BigID();

        // All row updates, the header recompute and the approval share one ExecInTrans call.
        ZENROVIO.DALProfile.DBHelper.ExecInTrans(args, delegate(DALExecuteArgs argsCallBack)
        {
            foreach (DataRow dr in dtDetail.Value.Rows)
            {
                // InvoiceNo and StockBillNo are reused across iterations; each row overwrites them
                // before its update.
                InvoiceNo.SetValueWithObject(dr["InvoiceNo"]);
                StockBillNo.SetValueWithObject(dr["StockBillNo"]);

                //调用数据逻辑处理端
                mStockBillDetail.IMStockBillDetail_Update(argsCallBack,
                  new t_BigID(dr["StockBillDetailID"]), new t_BigID(dr["WarehouseNCodeID"]), new t_BigID(dr["LocationNCodeID"]), new t_BigID(dr["ItemNCodeID"]),
                  new t_Qty(dr["ItemAttrib1"]), new t_Qty(dr["ItemAttrib2"]), new t_Qty(dr["ItemAttrib3"]),
                  new t_nDesc(dr["ItemAttrib4"]), new t_nDesc(dr["ItemAttrib5"]), new t_nDesc(dr["ItemAttrib6"]),
                  new t_ID(dr["UOMID"]), new t_Qty(dr["PureQty"]), new t_Qty(dr["PureQtyReal"]),
                  new t_ID(dr["SndUOMID"]), new t_Float(dr["SndUOMRate"]), new t_Qty(dr["SndPureQty"]), new t_Qty(dr["SndPureQtyReal"]),
                  new t_Status(dr["SalePriceType"]), new t_Price(dr["SalePrice"]), new t_Price(dr["CostPrice"]), new t_Price(dr["BasePrice"]), new t_Price(dr["PurchasePrice"]),
                  new t_Amount(dr["TotalAmount"]), new t_Amount(dr["TotalAmountReal"]), new t_nDesc(dr["Description"]),
                  new t_BigID(dr["PurchaseOrderNo"]), new t_BigID(dr["PurchaseOrderDetailID"]), new t_nDesc(dr["ItemBatch"]),
                  new t_Bool(), new t_Bool(Convert.ToByte(dr["IsLockRate"])), new t_ID(dr["StockBillUOMID"]),
                  new t_Qty(dr["CommonQty"]), new t_Price(dr["MateriaPrice"]), new t_Amount(dr["MateriaAmount"]), new t_ID(dr["DetailIndex"]),
                  new t_Qty(dr["WallThickness"]), new t_Amount(dr["SaleAmount"]), new t_Qty(dr["MeterLong"]), new t_Qty(dr["Weight"]),
                  new t_nDesc(dr["SMDetailCustomBrand"]), new t_Qty(dr["CustomerTare"]), new t_Price(dr["MachiningPrice"]), new t_Amount(dr["MachiningAmount"]),
                  new t_BigID(dr["InvoiceDetailID"]), InvoiceNo, new t_BigID(dr["BOMCustomerAutoID"]));
            }

            // After the loop, StockBillNo holds the last row's bill number, so only that bill is
            // recomputed and approved. With an empty table it is still the empty value created
            // above.
            mBLLStockBillHeader.UpdateHeaderAmount(argsCallBack, StockBillNo);

            // Approval comes after the amount recompute, with a fresh t_BigID passed as its second
            // argument.
            mBLLStockBillHeader.IMStockBillHeader_Approve(argsCallBack, new t_BigID(), StockBillNo);
        }
        );
    }

    #endregion
  }
}
