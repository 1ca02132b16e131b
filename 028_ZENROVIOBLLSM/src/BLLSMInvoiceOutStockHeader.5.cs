#region
/*****************************
*类名：ZENROVIO.BLLSM
*描述：对SMInvoiceOutStockHeader表的具体BLL操作接口集合
*********************************/
#endregion

using System; 
using System.Data;       
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSM;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// BLLSMInvoiceOutStockHeader类的摘要说明
    /// </summary>  
    public partial class BLLSMInvoiceOutStockHeader:ZENROVIO.BLLCommon.BLLObjectBase
    {
     /// <summary>
     /// Approves an outbound stock bill, then updates every invoice detail line that the bill's
     /// labels cover. Approve records the approval and reads the bill's detail rows. For each row
     /// it works out the new status and shipped quantity, stores them, and writes the delivery
     /// description, address and remarks onto the detail. It then refreshes invoice completion and
     /// adds the same quantity to any bound finished-product line. UnSubmit reverses the quantities
     /// the same way by subtracting instead of adding. Both methods set the label status of the
     /// whole bill only after the loop, so an exception thrown inside the loop skips that final
     /// update.
     /// </summary>
     public  void SMInvoiceOutStockHeader_Approve(ZENROVIO.DALProfile.DALExecuteArgs executeArgs,t_BigID OutStockBillID,t_nUser CheckUser,t_BigID CheckDate,t_Desc EmptyDeliverDescription,t_Desc ActualAddress,t_nDesc Remarks)
{
    
 // The approval is written before the detail rows are read. Each detail row supplies the line's
 // label count (SNQty), its stored shipped quantity and this bill's label total for that line.
 mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_Approve(executeArgs, OutStockBillID, CheckUser, CheckDate);
 DataTable dtDetail = (DataTable)mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_GetPrintDetail(executeArgs, OutStockBillID);
 t_BigID InvoiceNo;
 t_BigID InvoiceDetailID;
 t_Bool ifAutoComplete;

 // InStockStatus and InStockedQty keep the row's stored values. The Cur variables hold the new
 // values computed below, and both pairs are passed to OutStock.
 t_Status InStockStatus;
 t_Qty InStockedQty;
 t_Status CurInStockStatus;
 t_Qty CurInStockedQty;
 foreach (DataRow row in dtDetail.Rows)
 {

     InvoiceNo = new t_BigID( Convert.ToInt64(row["InvoiceNo"]));
     InvoiceDetailID = new t_BigID(Convert.ToInt64(row["InvoiceDetailID"]));
     InStockStatus = new t_Status(Convert.ToInt16(row["InStockStatus"]));
     InStockedQty = new t_Qty(Convert.ToInt32(row["InStockedQty"]));
     int ProductSNQty = Convert.ToInt32(row["SNQty"]);
     int CurOutStockedQty = Convert.ToInt32(row["OutStockedQty"]);

     int ProductOutStockedQty = Convert.ToInt32(row["OutStockDetailTotalSNQty"]);
     // The new total is the stored shipped quantity plus this bill's total. With SNQty 10 and 6
     // already shipped: a bill total of 4 gives 10, so the line becomes All with 10. A bill total
     // of 3 gives 9, so it becomes Part with 9. A bill total of 5 gives 11 and throws, which stops
     // the remaining rows as well.
     if ((CurOutStockedQty + ProductOutStockedQty) == ProductSNQty)
     {
         CurInStockStatus = new t_Status(Convert.ToByte((byte)InStockStatus_SM.All));
         // In this branch the sum equals SNQty, so storing SNQty is the same as storing the sum.
         CurInStockedQty = new t_Qty(Convert.ToInt32(ProductSNQty));
        
     }
     else if ((CurOutStockedQty + ProductOutStockedQty) < ProductSNQty)
     {
         CurInStockStatus = new t_Status(Convert.ToByte((byte)InStockStatus_SM.Part));
         CurInStockedQty = new t_Qty(Convert.ToInt32(CurOutStockedQty + ProductOutStockedQty));
        
     }
     else
     {
         //出库详细出错处理
         throw new Exception("本次发货数与已发货数的和大于标签数，审核失败！");
        

     }
      // 入库详细
     mSMInvoiceDetail.OutStock(executeArgs,InvoiceNo, InvoiceDetailID, InStockStatus, InStockedQty, CurInStockStatus, CurInStockedQty);

     //对比发货说明

                string El = "";

     // The description is written only when it is non-empty. If the row already has a BillCode,
     // that code comes first, joined by a comma. For example, "A1" and " late " become "A1,late".
     // Otherwise only the trimmed description is used.
     if ((string)EmptyDeliverDescription.Value != "")
     {
         //准备拼接备注说明
         El = ""; 

         //当标签有备注信息时，把原备注信息复制到发货说明备注中，和新填的用，连接
         if(row["BillCode"] != DBNull.Value && ((string)row["BillCode"].ToString()).Trim() != "")
         {
             El = (string)((string)row["BillCode"].ToString()).Trim()+","+((string)EmptyDeliverDescription.Value).Trim();
          

         }
         else
         {
             El = (string)((string)EmptyDeliverDescription.Value).Trim();
          
         }

        
         // SaveBillCode replaces the detail's BillCode with the combined text, so each approval
         // builds on whatever code the row carried.
         mSMInvoiceDetailEX.SaveBillCode(executeArgs, InvoiceDetailID, new t_Desc((string)El));
       
     }
     //如果购物诚信收货地址不为空添加该地址
     if ((string)ActualAddress.Value != "")
     {
         // The same address is saved on every detail line of the bill, but only when it is
         // non-empty.
         mSMInvoiceDetailEX.SaveActualAddress(executeArgs, InvoiceDetailID, ActualAddress);
     }
     //发货说明不为空时保存
     if ((string)Remarks.Value != "")
     {
         // Remarks are stored per line and attributed to the current login name.
         mSMInvoiceDetail.OutStockDescription_Update(executeArgs, InvoiceNo, new t_nUser(executeArgs.LoginName), InvoiceDetailID, Remarks);
     }
     //调用BLL自动完成功能，判断单据是否启用自动完成功能，如启用则自动完成
     InvoiceCompletion.CompletionUpdater.RefreshInvoiceCompletion(executeArgs, InvoiceNo, out ifAutoComplete);
     // Completion is refreshed after this row's OutStock, so the out flag reflects the quantities
     // just written. The flag is then handed to AutoComplete for this invoice.
     mSMInvoiceHeader.AutoComplete(executeArgs, InvoiceNo, ifAutoComplete);

     long FinishProductInvoiceDetailID;
     long FinishProductInvoiceNo;
     decimal FinishProductActualOutStockedQty;

     #region 成品条码绑定
     // The extension table links this detail to a finished-product detail line. Only its first row
     // is read, and the using block disposes of the table.
     using (DataTable dtInvoiceDetailEX = (DataTable)mSMInvoiceDetailEX.GetSMInvoiceDetailEXFew(executeArgs, InvoiceDetailID))
     {
     if (dtInvoiceDetailEX.Rows.Count != 0)
     {
         DataRow dr = (DataRow)dtInvoiceDetailEX.Rows[0];
         //用成品明细ID进行查询
         if (dr["FinishProductInvoiceDetailID"] != DBNull.Value)
         {
             FinishProductInvoiceDetailID = Convert.ToInt64(dr["FinishProductInvoiceDetailID"]);

         }
         else
         {
             // A null link becomes 0, and the check below skips the binding for any value of 0 or
             // less.
             FinishProductInvoiceDetailID = 0;
         }
         if (FinishProductInvoiceDetailID > 0)
         {          
             //找到夹胶玻璃的明细后在查找与之绑定的发货单
             DataTable dtFProductInvoiceDetail = (DataTable)mSMInvoiceDetail.GetSMInvoiceDetailByInvoiceDetailIDFew(executeArgs, new t_BigID(),new t_BigID(Convert.ToInt64(FinishProductInvoiceDetailID)));
             //如果找到则获取发货单的实际单据实发数
             if (dtFProductInvoiceDetail.Rows.Count > 0)
             {
             // The bound line's invoice number and stored shipped quantity come from the first
             // matching row. A null quantity counts as 0.
             FinishProductInvoiceNo = Convert.ToInt64(dtFProductInvoiceDetail.Rows[0]["InvoiceNo"]);
             if (dtFProductInvoiceDetail.Rows[0]["OutStockedQty"] != DBNull.Value)
             {
                 FinishProductActualOutStockedQty = Convert.ToDecimal(dtFProductInvoiceDetail.Rows[0]["OutStockedQty"]);
             }
             else
             {
                 FinishProductActualOutStockedQty = 0;
             }
             // The bound line gets this bill's label total added to it. For example, 8 stored plus
             // 4 on this bill gives 12. It is updated with the current line's status values
             // (InStockStatus and CurInStockStatus).
             FinishProductActualOutStockedQty = FinishProductActualOutStockedQty + ProductOutStockedQty;
             //绑定发货单完成
             if (FinishProductInvoiceDetailID > 0 && FinishProductInvoiceNo > 0)
             {
                 //找到发货单明细后修改发货详细上的实发数
                 mSMInvoiceDetail.OutStock(executeArgs, new t_BigID(Convert.ToInt64(FinishProductInvoiceNo)), new t_BigID( Convert.ToInt64(FinishProductInvoiceDetailID)), InStockStatus, InStockedQty, CurInStockStatus, new t_Qty(Convert.ToDecimal(FinishProductActualOutStockedQty)));
                 //发货单明细修改完成后,并且ifAutoComplete=1,查询发货单头表中的数据，如果是发货完成状态，修改头表中的入库状况为全部入库
                 int iFlag = 0;
                 // After the bound line is updated, its invoice header is read. The flag becomes 1
                 // only when the dispatch status and the in-stock status, trimmed as text, both
                 // equal the byte value of All. In every other case, including a missing header
                 // row, 0 is passed.
                 DataTable dtInvoiceHeader = (DataTable)mSMInvoiceHeader.GetSMInvoiceHeaderFew(executeArgs, new t_BigID(Convert.ToInt64(FinishProductInvoiceNo)));
                 if (dtInvoiceHeader.Rows.Count > 0 && dtInvoiceHeader.Rows[0]["InvoiceDispatchStatus"] != DBNull.Value && ((string)dtInvoiceHeader.Rows[0]["InvoiceDispatchStatus"].ToString().Trim() == ((byte)OutStockStatus.All).ToString()) && dtInvoiceHeader.Rows[0]["InvoiceInStockStatus"] != DBNull.Value && ((string)dtInvoiceHeader.Rows[0]["InvoiceInStockStatus"].ToString().Trim() == ((byte)InStockStatus_SM.All).ToString()))
                 {
                     iFlag = 1;
                 }
                 mSMInvoiceHeader.AutoComplete(executeArgs, new t_BigID(Convert.ToInt64(FinishProductInvoiceNo)),new t_Bool((object)iFlag ));
             }
             }

         }

     }
     }
     #endregion

 }
     //修改整个单据的标签状态
 mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(executeArgs, OutStockBillID, new t_Status((Byte)OutStockStatus.All));

    
}
     /// <summary>
     /// Reverses an outbound bill's submission. It records the unsubmit and resets the planned
     /// outstock time on the bill's details. Then, for each detail row, it subtracts this bill's
     /// label total from the line and from any bound finished-product line.
     /// </summary>
     public  void SMInvoiceOutStockHeader_UnSubmit(ZENROVIO.DALProfile.DALExecuteArgs executeArgs,t_BigID OutStockBillID,t_nUser SubmitUser,t_BigID SubmitDate)
{
    
 mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UnSubmit(executeArgs, OutStockBillID, SubmitUser, SubmitDate);
 // The planned time is reset once for the whole bill before the per-row loop, keyed by
 // OutStockBillID.
 mSMInvoiceDetail.UpdateOutStockPlanTimeByOutStockBillUnSubmit(executeArgs, OutStockBillID, new t_DTSmall("2001-01-01"));
 //取消发货的时候，对应销售订单的实发时间更新为2001-01-01

 DataTable dtDetail = (DataTable)mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_GetPrintDetail(executeArgs, OutStockBillID);
 t_BigID InvoiceNo;
 t_BigID InvoiceDetailID;

 t_Status InStockStatus;
 t_Qty InStockedQty;
 foreach (DataRow row in dtDetail.Rows)
 {
     InvoiceNo = new t_BigID(Convert.ToInt64(row["InvoiceNo"]));
     InvoiceDetailID = new t_BigID(Convert.ToInt64(row["InvoiceDetailID"]));
     // The row's stored in-stock values pass through unchanged. Only the shipped status and
     // quantity are recomputed.
     InStockStatus = new t_Status(Convert.ToInt16(row["InStockStatus"]));
     InStockedQty = new t_Qty(Convert.ToInt32(row["InStockedQty"]));
     int intProductSNQty = Convert.ToInt32(row["SNQty"]);
     int intOutStockedQty = Convert.ToInt32(row["OutStockedQty"]);

     int intOutStockDetailTotalSNQty = Convert.ToInt32(row["OutStockDetailTotalSNQty"]);
     t_Status CurOutStockStatus;
     t_Qty CurOutStockedQty;
     // The new shipped quantity is the stored shipped quantity minus this bill's label total.
     // For example, a total of 4 with 10 already shipped gives Part with 6, while a result of 0
     // or below makes the line UnAll with 0.
     if (intOutStockedQty - intOutStockDetailTotalSNQty > 0)
     {
         CurOutStockStatus = new t_Status((byte)OutStockStatus.Part);
         CurOutStockedQty = new t_Qty(Convert.ToInt32(intOutStockedQty - intOutStockDetailTotalSNQty));
        
     }
     else
     {
         CurOutStockStatus = new t_Status((byte)OutStockStatus.UnAll);
         // Clamping to 0 keeps the stored shipped quantity from going negative when the bill's
         // total exceeds what was recorded.
         CurOutStockedQty = new t_Qty(0);
        
     }
     mSMInvoiceDetail.OutStock(executeArgs, InvoiceNo, InvoiceDetailID, InStockStatus, InStockedQty, CurOutStockStatus, CurOutStockedQty);

     #region 成品条码绑定
     decimal FinishProductActualOutStockedQty;
     long FinishProductInvoiceDetailID;
     long FinishProductInvoiceNo;
     // This is the same extension lookup as in Approve. Only the first row is used, and a null
     // link is treated as 0.
     DataTable dtInvoiceDetailEX = (DataTable)mSMInvoiceDetailEX.GetSMInvoiceDetailEXFew(executeArgs, InvoiceDetailID);
     if (dtInvoiceDetailEX.Rows.Count != 0)
     {

         DataRow dr = (DataRow)dtInvoiceDetailEX.Rows[0];
         if (dr["FinishProductInvoiceDetailID"] != DBNull.Value)
         {
             FinishProductInvoiceDetailID = Convert.ToInt64(dr["FinishProductInvoiceDetailID"]);
         }
         else
         {
             FinishProductInvoiceDetailID = 0;
         }
         if (FinishProductInvoiceDetailID > 0)
         {
             //用发货单明细单编号查询成品绑定信息查询对应的发货单明细
             DataTable dtFProductInvoiceDetail = (DataTable)mSMInvoiceDetail.GetSMInvoiceDetailByInvoiceDetailIDFew(executeArgs,new t_BigID(), new t_BigID(Convert.ToInt64(FinishProductInvoiceDetailID)));

             //如果找到则获取该条发货单明细数据，把实发数减去当前单据实发数量
             if (dtFProductInvoiceDetail.Rows.Count > 0) //找到对于绑定关系
             {
                 FinishProductInvoiceNo = Convert.ToInt64(dtFProductInvoiceDetail.Rows[0]["InvoiceNo"]);
                 if (dtFProductInvoiceDetail.Rows[0]["OutStockedQty"] != DBNull.Value)
                 {
                     FinishProductActualOutStockedQty = Convert.ToDecimal(dtFProductInvoiceDetail.Rows[0]["OutStockedQty"]);
                 }
                 else
                 {
                     FinishProductActualOutStockedQty = 0;
                 }
                 // The bill's label total is subtracted from the bound line's stored quantity. For
                 // example, 5 stored minus 7 gives -2, which the OutStock call clamps to 0.
                 FinishProductActualOutStockedQty = FinishProductActualOutStockedQty - Convert.ToInt32(intOutStockDetailTotalSNQty);
                 //更改对应发货单明细状态
                 if (FinishProductInvoiceNo >0 && FinishProductInvoiceNo > 0)
                 {
                     // The bound line is always given status InStockStatus_SM.UnAll, whatever
                     // quantity remains. Unlike Approve, no completion refresh or AutoComplete
                     // follows here.
                     mSMInvoiceDetail.OutStock(executeArgs, new t_BigID(Convert.ToInt64(FinishProductInvoiceNo)), new t_BigID(Convert.ToInt64(FinishProductInvoiceDetailID)), InStockStatus, InStockedQty, new t_Status(new t_Status((Byte)InStockStatus_SM.UnAll)), new t_Qty(new t_Qty(Convert.ToDecimal(FinishProductActualOutStockedQty <= 0 ? 0 : FinishProductActualOutStockedQty))));

                 
                 }
             }

        }

    }
    #endregion
}

 //修改整个单据的标签状态
  mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(executeArgs, OutStockBillID, new t_Status((Byte)OutStockStatus.UnAll));

    }
    }
}
