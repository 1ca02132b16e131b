/*
 * Saves a material-preparation document (齐料单) to SQL Server. It writes one row to
 * PTPutMeterialHeader and child rows to the detail, invoice, optimisation-summary, balance and
 * leftover tables, all keyed by PutMeterialHeaderNo. The header must be inserted first, because
 * only that insert produces the number every child insert takes as input. Each insert sends its
 * INSERT and a scope_identity() assignment as one batch, then copies the output parameter back
 * into the caller's ID variable. Per-table delete methods clear one child set by header number,
 * and PTPutMeterialHeader_Delete clears all six tables in one call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.IDALPT;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryPT;
using CYSAREX.DWPUB.BLL;
using System.Data.SqlClient;  

namespace ZENROVIO.DALMSSQLPT
{
	/// <summary>
	/// 齐料单
	/// </summary>
	public class DALPTPutMeterial : IDALPTPutMeterial
	{
    /// <summary>
    /// 新增齐料单头表
    /// </summary>
    public void PTPutMeterialHeader_Insert(DALExecuteArgs args,
        ref CYSAREX.DWPUB.BLL.t_BigID PutMeterialHeaderNo,
        CYSAREX.DWPUB.BLL.t_nDesc Description,
        CYSAREX.DWPUB.BLL.t_ID CuttingSew,
        CYSAREX.DWPUB.BLL.t_ID RejectLenght,
        CYSAREX.DWPUB.BLL.t_ID ShortLenght,
        CYSAREX.DWPUB.BLL.t_Status OptimizeType,
        CYSAREX.DWPUB.BLL.t_ID MaxShortCount,
        CYSAREX.DWPUB.BLL.t_Bool UseConsiderLenStep,
        CYSAREX.DWPUB.BLL.t_Desc OptimizeRange,
        CYSAREX.DWPUB.BLL.t_ID RegularRuler,
        CYSAREX.DWPUB.BLL.t_ID MaterialNum,
        CYSAREX.DWPUB.BLL.t_Bool IsDisplayCustomBrand,
        CYSAREX.DWPUB.BLL.t_Bool IsDisplayAngle,
        CYSAREX.DWPUB.BLL.t_Bool IsDisCombine,
        CYSAREX.DWPUB.BLL.t_ID InStockMaterialLeft,
        CYSAREX.DWPUB.BLL.t_Status OptimizeLevel,
        CYSAREX.DWPUB.BLL.t_Bool IsLeftFirst,
        CYSAREX.DWPUB.BLL.t_Bool IsConsiderStock,
        CYSAREX.DWPUB.BLL.t_Bool IsContainItemConfig,
        CYSAREX.DWPUB.BLL.t_Bool IsUseOriginalColor,
        CYSAREX.DWPUB.BLL.t_nDesc OriginalColorName
        )
    {
      // The INSERT and the scope_identity() assignment are sent as one batch. scope_identity()
      // returns the identity created in the current scope, so running them as separate calls would
      // lose the new header number. CreateBy comes from the login name and CreateTime from the
      // server clock, not from the caller's arguments.
      string sqlCmd = @"
insert PTPutMeterialHeader
(   
    [Description],CuttingSew,RejectLenght,ShortLenght,
    OptimizeType,MaxShortCount,UseConsiderLenStep,OptimizeRange,RegularRuler,MaterialNum,
    IsDisplayCustomBrand,IsDisplayAngle,IsDisCombine,InStockMaterialLeft,OptimizeLevel,
    IsLeftFirst,IsConsiderStock,IsContainItemConfig,IsUseOriginalColor,OriginalColorName,CreateBy,
    CreateTime
)
values
(
    @Description,@CuttingSew,@RejectLenght,@ShortLenght,@OptimizeType,@MaxShortCount,@UseConsiderLenStep,@OptimizeRange,@RegularRuler,
    @MaterialNum,@IsDisplayCustomBrand,@IsDisplayAngle,@IsDisCombine,@InStockMaterialLeft,@OptimizeLevel,@IsLeftFirst,@IsConsiderStock,
    @IsContainItemConfig,@IsUseOriginalColor,@OriginalColorName,@LoginName,Getdate()
)
    set @PutMeterialHeaderNo = scope_identity()
";

      // The header number is added with the third argument true and is read back after execution,
      // so this parameter carries the new identity out. The value the caller passes in is not
      // written to any column; the batch only assigns it.
      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo, true));
      spParameters.Add(new TSDbParameter("Description", Description));
      spParameters.Add(new TSDbParameter("CuttingSew", CuttingSew));
      spParameters.Add(new TSDbParameter("RejectLenght", RejectLenght));
      spParameters.Add(new TSDbParameter("ShortLenght", ShortLenght));
      spParameters.Add(new TSDbParameter("OptimizeType", OptimizeType));
      spParameters.Add(new TSDbParameter("MaxShortCount", MaxShortCount));
      spParameters.Add(new TSDbParameter("UseConsiderLenStep", UseConsiderLenStep));
      spParameters.Add(new TSDbParameter("OptimizeRange", OptimizeRange));
      spParameters.Add(new TSDbParameter("RegularRuler", RegularRuler));
      spParameters.Add(new TSDbParameter("MaterialNum", MaterialNum));
      spParameters.Add(new TSDbParameter("IsDisplayCustomBrand", IsDisplayCustomBrand));
      spParameters.Add(new TSDbParameter("IsDisplayAngle", IsDisplayAngle));
      spParameters.Add(new TSDbParameter("IsDisCombine", IsDisCombine));
      spParameters.Add(new TSDbParameter("InStockMaterialLeft", InStockMaterialLeft));
      spParameters.Add(new TSDbParameter("OptimizeLevel", OptimizeLevel));
      spParameters.Add(new TSDbParameter("IsLeftFirst", IsLeftFirst));
      spParameters.Add(new TSDbParameter("IsConsiderStock", IsConsiderStock));
      spParameters.Add(new TSDbParameter("IsContainItemConfig", IsContainItemConfig));
      spParameters.Add(new TSDbParameter("IsUseOriginalColor", IsUseOriginalColor));
      spParameters.Add(new TSDbParameter("OriginalColorName", OriginalColorName));
      // The creator is taken from args.LoginName, not from an argument, so each header row records
      // the login of whoever made the call.
      spParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);
      // Reads the output value after execution and stores it into the ref argument through
      // SetValueWithObject. This is how the caller gets the number that every child insert in this
      // class needs.
      PutMeterialHeaderNo.SetValueWithObject(spParameters["PutMeterialHeaderNo"].Value);
    }

    /// <summary>
    /// 新增发票汇总
    /// </summary>
    public void PTPutMeterialInvoice_Insert(DALExecuteArgs args,
        out CYSAREX.DWPUB.BLL.t_BigID PutMeterialInvoiceID,
        CYSAREX.DWPUB.BLL.t_BigID PutMeterialHeaderNo,
        CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID,
        CYSAREX.DWPUB.BLL.t_BigID InvoiceNo)
    {
      // C# requires an out parameter to be assigned before it is read, and the next lines pass it
      // into a TSDbParameter. So it starts as default and only receives the real ID after the
      // insert runs.
      PutMeterialInvoiceID = default(t_BigID);
      // Links one invoice line (InvoiceDetailID under InvoiceNo) to the header. This code makes no
      // duplicate check before inserting.
      string sqlCmd = @"
insert PTPutMeterialInvoice
    (InvoiceDetailID,PutMeterialHeaderNo,InvoiceNo)
values(@InvoiceDetailID,@PutMeterialHeaderNo,@InvoiceNo)
    set @PutMeterialInvoiceID = scope_identity()

";
      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialInvoiceID", PutMeterialInvoiceID, true));
      spParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      spParameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);

      // Copies the scope_identity() output into the out argument, following the same pattern as
      // the header insert.
      PutMeterialInvoiceID.SetValueWithObject(spParameters["PutMeterialInvoiceID"].Value);
    }

    /// <summary>
    /// 新增齐料明细
    /// </summary>
    public void PTPutMeterialDetail_Insert(DALExecuteArgs args,
        out CYSAREX.DWPUB.BLL.t_BigID PutMeterialDetailID,
        CYSAREX.DWPUB.BLL.t_BigID PutMeterialHeaderNo,
        CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,
        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,
        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,
        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3,
        CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4,
        CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5,
        CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6,
        CYSAREX.DWPUB.BLL.t_nDesc CuttingProgram,
        CYSAREX.DWPUB.BLL.t_Qty MeterialLeftLength,
        CYSAREX.DWPUB.BLL.t_Qty PutMeterialQty,
        CYSAREX.DWPUB.BLL.t_Qty SndPutMeterialQty,
        CYSAREX.DWPUB.BLL.t_ID UOMID,
        CYSAREX.DWPUB.BLL.t_ID SndUOMID,
        CYSAREX.DWPUB.BLL.t_Bool IsLockRate,
        CYSAREX.DWPUB.BLL.t_nDesc Description,
        CYSAREX.DWPUB.BLL.t_BigID WarehouseNCodeID,
        CYSAREX.DWPUB.BLL.t_BigID LocationNCodeID,
        CYSAREX.DWPUB.BLL.t_Qty StockBillQty,
        CYSAREX.DWPUB.BLL.t_Qty SndStockBillQty,
        CYSAREX.DWPUB.BLL.t_Qty StockQty,
        CYSAREX.DWPUB.BLL.t_Qty SndStockQty,
        CYSAREX.DWPUB.BLL.t_BigID StockBillUOMID,
        CYSAREX.DWPUB.BLL.t_Qty InStockBillQty,
        CYSAREX.DWPUB.BLL.t_Qty SndInStockBillQty,
        CYSAREX.DWPUB.BLL.t_Qty InStockQty,
        CYSAREX.DWPUB.BLL.t_Qty SndInStockQty,
        CYSAREX.DWPUB.BLL.t_Qty SndRealPureQtyBal,
        CYSAREX.DWPUB.BLL.t_Qty SndRealPureQtyBalContrast,
        CYSAREX.DWPUB.BLL.t_Float SndUOMRate,
        CYSAREX.DWPUB.BLL.t_Bool IsLessStock,
        CYSAREX.DWPUB.BLL.t_BigDesc DetailDescription,
        CYSAREX.DWPUB.BLL.t_Status MeterialType,
        CYSAREX.DWPUB.BLL.t_BigID ChildAItemNCodeID,
        CYSAREX.DWPUB.BLL.t_BigID ChildBItemNCodeID,
        CYSAREX.DWPUB.BLL.t_Desc ChildAItemColor,
        CYSAREX.DWPUB.BLL.t_Desc ChildBItemColor,
        CYSAREX.DWPUB.BLL.t_BigID ChildA2ItemNCodeID,
        CYSAREX.DWPUB.BLL.t_BigID ChildB2ItemNCodeID,
        CYSAREX.DWPUB.BLL.t_Float OptimizeRate
        )
    {
      // Assigned to default first so it can be wrapped as the output parameter below. The real
      // detail ID replaces it only after execution.
      PutMeterialDetailID = default(t_BigID);
      // ChangedBy and ChangedTime are filled from the login name and Getdate(), not from
      // arguments. The column list and the values list pair up position by position. Adding a
      // column means editing both lists and adding a matching TSDbParameter.
      string sqlCmd = @"
insert PTPutMeterialDetail
(
    PutMeterialHeaderNo,ItemNCodeID,ItemAttrib1,ItemAttrib2,
    ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6,CuttingProgram,MeterialLeftLength,
    PutMeterialQty,SndPutMeterialQty,UOMID,SndUOMID,IsLockRate,[Description],ChangedBy,
    ChangedTime,WarehouseNCodeID,LocationNCodeID,StockBillQty,SndStockBillQty,StockQty,
    SndStockQty,StockBillUOMID,InStockBillQty,SndInStockBillQty,InStockQty,SndInStockQty,
    SndRealPureQtyBal,SndRealPureQtyBalContrast,SndUOMRate,IsLessStock,DetailDescription,
    MeterialType,ChildAItemNCodeID,ChildBItemNCodeID,ChildAItemColor,ChildBItemColor,ChildA2ItemNCodeID,ChildB2ItemNCodeID,OptimizeRate
)
values
(
    @PutMeterialHeaderNo,@ItemNCodeID,@ItemAttrib1,@ItemAttrib2,@ItemAttrib3,@ItemAttrib4,@ItemAttrib5,@ItemAttrib6,@CuttingProgram,
    @MeterialLeftLength,@PutMeterialQty,@SndPutMeterialQty,@UOMID,@SndUOMID,@IsLockRate,@Description,@LoginName,Getdate(),@WarehouseNCodeID,
    @LocationNCodeID,@StockBillQty,@SndStockBillQty,@StockQty,@SndStockQty,@StockBillUOMID,@InStockBillQty,@SndInStockBillQty,@InStockQty,
    @SndInStockQty,@SndRealPureQtyBal,@SndRealPureQtyBalContrast,@SndUOMRate,@IsLessStock,@DetailDescription,@MeterialType,@ChildAItemNCodeID,
    @ChildBItemNCodeID,@ChildAItemColor,@ChildBItemColor,@ChildA2ItemNCodeID,@ChildB2ItemNCodeID,@OptimizeRate
)
    set @PutMeterialDetailID = scope_identity()
";

      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      // The output slot for the new detail ID. Its incoming default value is not stored in any
      // column.
      spParameters.Add(new TSDbParameter("PutMeterialDetailID", PutMeterialDetailID, true));
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      spParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
      spParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
      spParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
      spParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
      spParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
      spParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
      spParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
      spParameters.Add(new TSDbParameter("CuttingProgram", CuttingProgram));
      spParameters.Add(new TSDbParameter("MeterialLeftLength", MeterialLeftLength));
      spParameters.Add(new TSDbParameter("PutMeterialQty", PutMeterialQty));
      spParameters.Add(new TSDbParameter("SndPutMeterialQty", SndPutMeterialQty));
      spParameters.Add(new TSDbParameter("UOMID", UOMID));
      spParameters.Add(new TSDbParameter("SndUOMID", SndUOMID));
      spParameters.Add(new TSDbParameter("IsLockRate", IsLockRate));
      spParameters.Add(new TSDbParameter("Description", Description));
      // The login from args becomes ChangedBy, so the caller cannot supply a different editor
      // name.
      spParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
      spParameters.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
      spParameters.Add(new TSDbParameter("LocationNCodeID", LocationNCodeID));
      spParameters.Add(new TSDbParameter("StockBillQty", StockBillQty));
      spParameters.Add(new TSDbParameter("SndStockBillQty", SndStockBillQty));
      spParameters.Add(new TSDbParameter("StockQty", StockQty));
      spParameters.Add(new TSDbParameter("SndStockQty", SndStockQty));
      spParameters.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
      spParameters.Add(new TSDbParameter("InStockBillQty", InStockBillQty));
      spParameters.Add(new TSDbParameter("SndInStockBillQty", SndInStockBillQty));
      spParameters.Add(new TSDbParameter("InStockQty", InStockQty));
      spParameters.Add(new TSDbParameter("SndInStockQty", SndInStockQty));
      spParameters.Add(new TSDbParameter("SndRealPureQtyBal", SndRealPureQtyBal));
      spParameters.Add(new TSDbParameter("SndRealPureQtyBalContrast", SndRealPureQtyBalContrast));
      spParameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
      spParameters.Add(new TSDbParameter("IsLessStock", IsLessStock));
      spParameters.Add(new TSDbParameter("DetailDescription", DetailDescription));
      spParameters.Add(new TSDbParameter("MeterialType", MeterialType));
      spParameters.Add(new TSDbParameter("ChildAItemNCodeID", ChildAItemNCodeID));
      spParameters.Add(new TSDbParameter("ChildBItemNCodeID", ChildBItemNCodeID));
      spParameters.Add(new TSDbParameter("ChildAItemColor", ChildAItemColor));
      spParameters.Add(new TSDbParameter("ChildBItemColor", ChildBItemColor));
      spParameters.Add(new TSDbParameter("ChildA2ItemNCodeID", ChildA2ItemNCodeID));
      spParameters.Add(new TSDbParameter("ChildB2ItemNCodeID", ChildB2ItemNCodeID));
      spParameters.Add(new TSDbParameter("OptimizeRate", OptimizeRate));
      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);

      // Returns the new detail ID to the caller. PurchaseOrderNo_Save later selects detail rows by
      // these same IDs.
      PutMeterialDetailID.SetValueWithObject(spParameters["PutMeterialDetailID"].Value);
    }

    /// <summary>
    /// 新增优化汇总
    /// </summary>
    public void PTPutMeterialCalItem_Insert(DALExecuteArgs args,
        out CYSAREX.DWPUB.BLL.t_BigID PutMeterialCalItemID,
        CYSAREX.DWPUB.BLL.t_BigID PutMeterialHeaderNo,
        CYSAREX.DWPUB.BLL.t_Qty PureQty,
        CYSAREX.DWPUB.BLL.t_Qty SndPureQty,
        CYSAREX.DWPUB.BLL.t_BigID BOMCustomerAutoID,
        CYSAREX.DWPUB.BLL.t_BigID InvoiceNo,
        CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID
        )
    {
      // Initialised to default for the same definite-assignment reason as the other out IDs.
      PutMeterialCalItemID = default(t_BigID);
      // Adds one optimisation-summary row per call. The row ties PureQty and SndPureQty to a
      // BOMCustomerAutoID and to an invoice line under the header.
      string sqlCmd = @"
insert PTPutMeterialCalItem
    (PutMeterialHeaderNo,PureQty,SndPureQty,BOMCustomerAutoID,InvoiceNo,InvoiceDetailID)
values
    (@PutMeterialHeaderNo,@PureQty,@SndPureQty,@BOMCustomerAutoID,@InvoiceNo,@InvoiceDetailID)
    set @PutMeterialCalItemID = scope_identity()
";

      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialCalItemID", PutMeterialCalItemID, true));
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      spParameters.Add(new TSDbParameter("PureQty", PureQty));
      spParameters.Add(new TSDbParameter("SndPureQty", SndPureQty));
      spParameters.Add(new TSDbParameter("BOMCustomerAutoID", BOMCustomerAutoID));
      spParameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
      spParameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);
      // Reads the generated summary ID back from the output parameter once the batch has run.
      PutMeterialCalItemID.SetValueWithObject(spParameters["PutMeterialCalItemID"].Value);
    }



    /// <summary>
    /// 新增平衡项
    /// </summary>
    public void PTPutMeterialBalItem_Insert(DALExecuteArgs args,
        out CYSAREX.DWPUB.BLL.t_BigID PutMeterialBalItemID,
        CYSAREX.DWPUB.BLL.t_BigID PutMeterialHeaderNo,
        CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,
        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,
        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,
        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3,
        CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4,
        CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5,
        CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6,
        CYSAREX.DWPUB.BLL.t_Float SndUOMRate,
        CYSAREX.DWPUB.BLL.t_Qty SndCurrentStockQty,
        CYSAREX.DWPUB.BLL.t_Qty RequireQty
        )
    {
      // Initialised to default so it can be passed into the output parameter before the insert
      // runs.
      PutMeterialBalItemID = default(t_BigID);
      // The balance table and the leftover table use exactly the same column set and differ only
      // in target table. A column change to one usually needs the same change in
      // PTPutMeterialOddItem_Insert.
      string sqlCmd = @"
insert PTPutMeterialBalItem 
    (PutMeterialHeaderNo,ItemNCodeID,ItemAttrib1,ItemAttrib2,ItemAttrib3,
    ItemAttrib4,ItemAttrib5,ItemAttrib6,SndUOMRate,SndCurrentStockQty,RequireQty)
 values
    (@PutMeterialHeaderNo,@ItemNCodeID,@ItemAttrib1,@ItemAttrib2,@ItemAttrib3,@ItemAttrib4,@ItemAttrib5,@ItemAttrib6,
    @SndUOMRate,@SndCurrentStockQty,@RequireQty)
    set @PutMeterialBalItemID = scope_identity()
";

      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialBalItemID", PutMeterialBalItemID, true));
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      spParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
      spParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
      spParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
      spParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
      spParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
      spParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
      spParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
      spParameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
      spParameters.Add(new TSDbParameter("SndCurrentStockQty", SndCurrentStockQty));
      spParameters.Add(new TSDbParameter("RequireQty", RequireQty));

      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);

      // Hands the generated balance-row ID back through the out argument.
      PutMeterialBalItemID.SetValueWithObject(spParameters["PutMeterialBalItemID"].Value);
    }

    /// <summary>
    /// 新增剩余项
    /// </summary>
    public void PTPutMeterialOddItem_Insert(DALExecuteArgs args,
        out CYSAREX.DWPUB.BLL.t_BigID PutMeterialOddItemID,
        CYSAREX.DWPUB.BLL.t_BigID PutMeterialHeaderNo,
        CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,
        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,
        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,
        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3,
        CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4,
        CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5,
        CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6,
        CYSAREX.DWPUB.BLL.t_Float SndUOMRate,
        CYSAREX.DWPUB.BLL.t_Qty SndCurrentStockQty,
        CYSAREX.DWPUB.BLL.t_Qty RequireQty
        )
    {
      // Initialised to default so it can be passed into the output parameter before the insert
      // runs.
      PutMeterialOddItemID = default(t_BigID);
      // Same statement shape as the balance insert, aimed at PTPutMeterialOddItem.
      string sqlCmd = @"
insert PTPutMeterialOddItem 
    (PutMeterialHeaderNo,ItemNCodeID,ItemAttrib1,ItemAttrib2,ItemAttrib3,
    ItemAttrib4,ItemAttrib5,ItemAttrib6,SndUOMRate,SndCurrentStockQty,RequireQty)
 values
    (@PutMeterialHeaderNo,@ItemNCodeID,@ItemAttrib1,@ItemAttrib2,@ItemAttrib3,@ItemAttrib4,@ItemAttrib5,@ItemAttrib6,
    @SndUOMRate,@SndCurrentStockQty,@RequireQty)
    set @PutMeterialOddItemID = scope_identity()
";

      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialOddItemID", PutMeterialOddItemID, true));
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      spParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
      spParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
      spParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
      spParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
      spParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
      spParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
      spParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
      spParameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
      spParameters.Add(new TSDbParameter("SndCurrentStockQty", SndCurrentStockQty));
      spParameters.Add(new TSDbParameter("RequireQty", RequireQty));

      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);

      // Hands the generated leftover-row ID back through the out argument.
      PutMeterialOddItemID.SetValueWithObject(spParameters["PutMeterialOddItemID"].Value);
    }

    /// <summary>
    /// 修改齐料单头表
    /// </summary>
    public void PTPutMeterialHeader_Update(DALExecuteArgs args,
        CYSAREX.DWPUB.BLL.t_BigID PutMeterialHeaderNo,
        CYSAREX.DWPUB.BLL.t_nDesc Description,
        CYSAREX.DWPUB.BLL.t_ID CuttingSew,
        CYSAREX.DWPUB.BLL.t_ID RejectLenght,
        CYSAREX.DWPUB.BLL.t_ID ShortLenght,
        CYSAREX.DWPUB.BLL.t_Status OptimizeType,
        CYSAREX.DWPUB.BLL.t_ID MaxShortCount,
        CYSAREX.DWPUB.BLL.t_Bool UseConsiderLenStep,
        CYSAREX.DWPUB.BLL.t_Desc OptimizeRange,
        CYSAREX.DWPUB.BLL.t_ID RegularRuler,
        CYSAREX.DWPUB.BLL.t_ID MaterialNum,
        CYSAREX.DWPUB.BLL.t_Bool IsDisplayCustomBrand,
        CYSAREX.DWPUB.BLL.t_Bool IsDisplayAngle,
        CYSAREX.DWPUB.BLL.t_Bool IsDisCombine,
        CYSAREX.DWPUB.BLL.t_ID InStockMaterialLeft,
        CYSAREX.DWPUB.BLL.t_Status OptimizeLevel,
        CYSAREX.DWPUB.BLL.t_Bool IsLeftFirst,
        CYSAREX.DWPUB.BLL.t_Bool IsConsiderStock,
        CYSAREX.DWPUB.BLL.t_Bool IsContainItemConfig,
        CYSAREX.DWPUB.BLL.t_Bool IsUseOriginalColor,
        CYSAREX.DWPUB.BLL.t_nDesc OriginalColorName
        )
    {
      // Overwrites the option columns of the one header selected by PutMeterialHeaderNo. CreateBy
      // and CreateTime keep their inserted values. If no header has that number, the statement
      // matches no row.
      string sqlCmd = @"
update PTPutMeterialHeader
set CuttingSew=@CuttingSew,
    RejectLenght=@RejectLenght,
    ShortLenght=@ShortLenght,
    OptimizeType=@OptimizeType,
    MaxShortCount=@MaxShortCount,
    UseConsiderLenStep=@UseConsiderLenStep,
    OptimizeRange=@OptimizeRange,
    RegularRuler=@RegularRuler,
    MaterialNum=@MaterialNum,
    IsDisplayCustomBrand=@IsDisplayCustomBrand,
    IsDisplayAngle=@IsDisplayAngle,
    IsDisCombine=@IsDisCombine,
    InStockMaterialLeft=@InStockMaterialLeft,
    OptimizeLevel=@OptimizeLevel,
    IsLeftFirst=@IsLeftFirst,
    IsConsiderStock=@IsConsiderStock,
    IsContainItemConfig=@IsContainItemConfig,
    IsUseOriginalColor=@IsUseOriginalColor,
    OriginalColorName=@OriginalColorName
where PutMeterialHeaderNo=@PutMeterialHeaderNo
";
      // Here the header number is an ordinary input, unlike in the insert, because it selects the
      // row to update.
      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      spParameters.Add(new TSDbParameter("Description", Description));
      spParameters.Add(new TSDbParameter("CuttingSew", CuttingSew));
      spParameters.Add(new TSDbParameter("RejectLenght", RejectLenght));
      spParameters.Add(new TSDbParameter("ShortLenght", ShortLenght));
      spParameters.Add(new TSDbParameter("OptimizeType", OptimizeType));
      spParameters.Add(new TSDbParameter("MaxShortCount", MaxShortCount));
      spParameters.Add(new TSDbParameter("UseConsiderLenStep", UseConsiderLenStep));
      spParameters.Add(new TSDbParameter("OptimizeRange", OptimizeRange));
      spParameters.Add(new TSDbParameter("RegularRuler", RegularRuler));
      spParameters.Add(new TSDbParameter("MaterialNum", MaterialNum));
      spParameters.Add(new TSDbParameter("IsDisplayCustomBrand", IsDisplayCustomBrand));
      spParameters.Add(new TSDbParameter("IsDisplayAngle", IsDisplayAngle));
      spParameters.Add(new TSDbParameter("IsDisCombine", IsDisCombine));
      spParameters.Add(new TSDbParameter("InStockMaterialLeft", InStockMaterialLeft));
      spParameters.Add(new TSDbParameter("OptimizeLevel", OptimizeLevel));
      spParameters.Add(new TSDbParameter("IsLeftFirst", IsLeftFirst));
      spParameters.Add(new TSDbParameter("IsConsiderStock", IsConsiderStock));
      spParameters.Add(new TSDbParameter("IsContainItemConfig", IsContainItemConfig));
      spParameters.Add(new TSDbParameter("IsUseOriginalColor", IsUseOriginalColor));
      spParameters.Add(new TSDbParameter("OriginalColorName", OriginalColorName));

      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);
    }

    /// <summary>
    /// 删除齐料明细表
    /// </summary>
    public void PTPutMeterialDetail_Delete(DALExecuteArgs args, t_BigID PutMeterialHeaderNo)
    {
      // Removes every detail row of one header. A header with no details simply matches zero rows.
      string sqlCmd = @"
delete PTPutMeterialDetail
where PutMeterialHeaderNo=@PutMeterialHeaderNo
";
      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);
    }

    /// <summary>
    /// 删除优化结果汇总
    /// </summary>
    public void PTPutMeterialCalItem_Delete(DALExecuteArgs args, t_BigID PutMeterialHeaderNo)
    {
      // Clears all optimisation-summary rows for the header so a new set can be inserted with
      // PTPutMeterialCalItem_Insert.
      string sqlCmd = @"
delete PTPutMeterialCalItem
where PutMeterialHeaderNo=@PutMeterialHeaderNo
";
      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);
    }

    /// <summary>
    /// 删除发票汇总表
    /// </summary>
    public void PTPutMeterialInvoice_Delete(DALExecuteArgs args, t_BigID PutMeterialHeaderNo)
    {
      // Clears every invoice link of the header. The invoice rows they point to are untouched.
      string sqlCmd = @"
delete PTPutMeterialInvoice
where PutMeterialHeaderNo=@PutMeterialHeaderNo
";
      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);
    }

    /// <summary>
    /// 删除平衡项表
    /// </summary>
    public void PTPutMeterialBalItem_Delete(DALExecuteArgs args, t_BigID PutMeterialHeaderNo)
    {
      // Clears all balance rows for the header. This touches PTPutMeterialBalItem only; the
      // leftover table has its own delete.
      string sqlCmd = @"
delete PTPutMeterialBalItem
where PutMeterialHeaderNo=@PutMeterialHeaderNo
";
      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);
    }

    /// <summary>
    /// 删除剩余项表
    /// </summary>
    public void PTPutMeterialOddItem_Delete(DALExecuteArgs args, t_BigID PutMeterialHeaderNo)
    {
      // Clears all leftover rows for the header. This touches PTPutMeterialOddItem only.
      string sqlCmd = @"
delete PTPutMeterialOddItem
where PutMeterialHeaderNo=@PutMeterialHeaderNo
";
      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);
    }

    /// <summary>
    /// 查询原材料的基本计量单位
    /// </summary>
    public DataTable MMItemBase_Select(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Desc ItemNCodeIDStr)
    {
      // The collection stays empty because the ID list is spliced into the SQL text instead of
      // being bound. ToIdList keeps only the parts that parse as integers, so nothing else reaches
      // the in (...) clause.
      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      // Returns one row per matched item with the base unit of its unit group. Because of the
      // inner join, an ID with no MMItemBase row, or whose UOMGroupID has no MMUOMGroup row, is
      // simply absent from the result.
      string sqlCmd = string.Format(@"
select mib.NCodeItemID,UOMGroupBaseUOMID 
from dbo.MMItemBase mib
inner join MMUOMGroup mg on mib.UOMGroupID=mg.UOMGroupID
where mib.NCodeItemID in ({0})
", ToIdList(ItemNCodeIDStr.Value.ToString()));

      // The query helper's result is cast to DataTable, the same result type whose Rows
      // GetPurchaseOrderNo reads.
      return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlCmd, spParameters);
    }

    /// <summary>
    /// 删除齐料表各表数据
    /// </summary>
    public void PTPutMeterialHeader_Delete(DALExecuteArgs args, t_BigID PutMeterialHeaderNo)
    {
      // Child tables are deleted before the header row, all in one batch that shares one
      // parameter. A single call therefore removes every row keyed by this header number across
      // all six tables, and nothing has to be cleared separately first.
      string sqlCmd = @"
delete PTPutMeterialDetail
where PutMeterialHeaderNo=@PutMeterialHeaderNo

delete PTPutMeterialInvoice
where PutMeterialHeaderNo=@PutMeterialHeaderNo

delete PTPutMeterialCalItem
where PutMeterialHeaderNo=@PutMeterialHeaderNo

delete PTPutMeterialBalItem
where PutMeterialHeaderNo=@PutMeterialHeaderNo

delete PTPutMeterialOddItem
where PutMeterialHeaderNo=@PutMeterialHeaderNo

delete PTPutMeterialHeader
where PutMeterialHeaderNo=@PutMeterialHeaderNo

";
      TSDbParameterCollection spParameters = new TSDbParameterCollection();
      spParameters.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
      DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);
    }

    /// <summary>
    /// 检查采购单号是否存在
    /// </summary>
    public Boolean GetPurchaseOrderNo(DALExecuteArgs args, t_BigID PurchaseOrderNo)
    {
        string sqlCmd = "";

        // select 1 only tests whether the number exists; no column data is read.
        sqlCmd = @"select 1 from PMPurchaseOrderHeader where PurchaseOrderNo = @PurchaseOrderNo";
        TSDbParameterCollection spParameters = new TSDbParameterCollection();     
        spParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
        
        // Any returned row means the purchase order exists, so true. Zero rows gives false.
        if (DBHelper.ExecuteQueryUnCommitted(args, sqlCmd, spParameters).Rows.Count > 0)
            return true;
        return false;
    }

    /// <summary>
    /// 保存采购单号
    /// </summary>
    public void PurchaseOrderNo_Save(DALExecuteArgs args, t_nDesc PutMeterialDetailIDStr, t_BigID PurchaseOrderNo)
    {
        string sqlCmd = "";
        // Only the purchase order number is bound as a parameter. The detail IDs go into the text
        // as an integer list built by ToIdList.
        TSDbParameterCollection spParameters = new TSDbParameterCollection();     
        spParameters.Add(new TSDbParameter("PurchaseOrderNo", PurchaseOrderNo));
        
        // Every detail row whose ID is in the list gets the same order number, replacing any
        // earlier value. For example, "101,102" sets the column on rows 101 and 102, and IDs that
        // match no row are ignored.
        sqlCmd = string.Format(@"
update PTPutMeterialDetail
set PurchaseOrderNo=@PurchaseOrderNo
where PutMeterialDetailID in ({0})
", ToIdList(PutMeterialDetailIDStr.Value));

        DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, spParameters, true);
    }

    /// <summary>
    /// 将逗号分隔的编号串整理为仅含数字编号的列表
    /// </summary>
    private static string ToIdList(string idStr)
    {
        // A null string yields an empty list rather than throwing.
        if (idStr == null)
            return "";

        // Worked example: "12, '34',abc, 5" splits into "12", " '34'", "abc" and " 5". These parse
        // to 12, 34, a failure, and 5, so the result is "12,34,5". An empty input string gives one
        // empty part, which fails to parse and leaves the list empty.
        List<string> ids = new List<string>();
        foreach (string part in idStr.Split(','))
        {
            long id;
            // Trimming runs in three steps: whitespace, then single quotes, then whitespace again,
            // so quoted entries such as " '34' " still parse. long.TryParse also accepts a leading
            // sign, so "-7" is kept as -7.
            if (long.TryParse(part.Trim().Trim('\'').Trim(), out id))
                ids.Add(id.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        // Parsed values are re-emitted in invariant format and joined with commas, ready to drop
        // between the parentheses of an in (...) clause.
        return string.Join(",", ids.ToArray());
    }
      
	}
}
