/*
 * Saves an invoice out-stock (dispatch) header with its detail rows, and audits such a header, as
 * two nested context classes that each work from their own fields and an owner object's data
 * components. Saving inserts the header first. The new HeaderId then keys the bill code, every
 * detail and barcode row, the planned-quantity update on each invoice detail and the closing
 * status update. Auditing always writes the header status. Only when this is the last expected
 * step does it approve the bill. It then rolls the shipped barcode counts onto each invoice
 * detail, and onto any linked finished-product detail, and refreshes invoice completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.DWPUB.BLL;//用到真实数据类型时引用
using ZENROVIO.DALProfile;         //用到数据层参数类型时引用
using ZENROVIO.BLLCommon;          //基础业务层接口类型
using ZENROVIO.IBLLSM;            //用到接口时引用
using ZENROVIO.IDALSM;            //用到事务级数据层接口时引用
using System.Data;
using InvoiceCompletion;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceOutStockHeader : BLLObjectBase
    {
        private sealed partial class BuildContext
        {
            /// <summary>
            /// The header insert must come first because it fills HeaderId through the out
            /// parameter, and every later step in this method uses that id.
            /// </summary>
            internal void SaveHeaderWithDetails(DALExecuteArgs o)
            {
                Dictionary<string, ITSDbType> d;
                t_Desc returnValue = default(t_Desc);
                t_Bool isUse = default(t_Bool);

                Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_Insert(o, out HeaderId
                    , Description
                    , DispatchType
                    , HeaderRemark);

                // The dictionary hands the new header id and the current code to the named special
                // rule. A result that is not blank replaces BillCoding's value, while a blank or
                // whitespace-only result leaves the code as it was.
                d = new Dictionary<string, ITSDbType>();
                d.Add("OutStockHeaderNo", HeaderId);
                d.Add("BillCoding", BillCoding);
                Owner.mBDBillCodingRule.BuildSpecRule(o, new t_Desc("SBC_InvoiceOutStockHeader_Insert"), new t_Object(d), out returnValue);

                if (returnValue.Value.TrimEnd() != "")
                {
                    BillCoding.Value = returnValue.Value;
                }

                // BillCoding is passed by ref, so this call can change the code again. The update
                // that follows writes whatever value is left onto the header's OutStockHeaderNo in
                // SMInvoiceOutStockHeader.
                Owner.mBDBillCodingRule.CreateBillCoding_New(o, new t_BigID(222), HeaderId, CurrentTable, PreviousTable,
                    new t_Desc("OutStockHeaderNo")
                        , ref BillCoding, new t_Bool((byte)0), out isUse);
                Owner.mBDBill.UpdateBillCoding_New(o, new t_nDesc(BillCoding.Value), new t_Desc("OutStockHeaderNo"), HeaderId, new t_nDesc("SMInvoiceOutStockHeader"), new t_Desc(""));

                // The DataRow indexer returns DBNull.Value rather than null for an empty cell, so
                // the check below always reassigns this string for each row. DBNull converts to an
                // empty string, so a row without barcodes gets no SN insert.
                string strSNCodeStr = "";            //临时条码字符串
                foreach (DataRow dr in DetailRows.Rows)
                {
                    #region 算本次发货数量
                    int mGlassOutStockPlanQty;    //晒版数                               
                    int mFramOutStockPlanQty;
                    int mWaistOutStockPlanQty;
                    int mFanOutStockPlanQty;      //成型风机数
                    int mFittingOutStockPlanQty;    //配件
                    int mBoardOutStockPlanQty;        //板材
                    int mOtherOutStockPlanQty;    //其它数            


                    int mCurrentGlassOutStockPlanQty;
                    int mCurrentFramOutStockPlanQty;
                    int mCurrentWaistOutStockPlanQty;
                    int mCurrentBoardOutStockPlanQty;
                    int mCurrentFittingOutStockPlanQty;
                    int mCurrentFanOutStockPlanQty;
                    int mCurrentOtherOutStockPlanQty;

                    // Convert.ToInt64 and Convert.ToInt32 throw on DBNull. InvoiceDetailID and the
                    // seven Current* columns must therefore hold numbers in every row, unlike the
                    // previous-plan columns further down, where blank text counts as zero.
                    t_BigID mInvoiceDetailEXID = new CYSAREX.DWPUB.BLL.t_BigID(Convert.ToInt64(dr["InvoiceDetailID"]));

                    //本次发货=晒版数+成型数+掉落网数+板材数+成型风机+配件+ 其他数

                    #region 获取本次晒版、框架、掉落网、板材、配件、成型风机、其它

                    //计划发货的晒版数量
                    mCurrentGlassOutStockPlanQty = Convert.ToInt32(dr["CurrentGlassOutStockPlanQty"]);
                    //计划发货的成型网框数量                          
                    mCurrentFramOutStockPlanQty = Convert.ToInt32(dr["CurrentFramOutStockPlanQty"]);
                    //计划发货的掉落网数量
                    mCurrentWaistOutStockPlanQty = Convert.ToInt32(dr["CurrentWaistOutStockPlanQty"]);
                    //计划发货的板材数量                    
                    mCurrentBoardOutStockPlanQty = Convert.ToInt32(dr["CurrentBoardOutStockPlanQty"]);
                    //计划发货的配件数 
                    mCurrentFittingOutStockPlanQty = Convert.ToInt32(dr["CurrentFittingOutStockPlanQty"]);
                    //计划发货的成型风机数
                    mCurrentFanOutStockPlanQty = Convert.ToInt32(dr["CurrentFanOutStockPlanQty"]);
                    //计划发货的其它数量   
                    mCurrentOtherOutStockPlanQty = Convert.ToInt32(dr["CurrentOtherOutStockPlanQty"]);

                    #endregion

                    #region 插入子表
                    if (dr["SNCodeStr"] != null)
                    {
                        strSNCodeStr = dr["SNCodeStr"].ToString();
                    }
                    t_BigID outID = default(t_BigID);
                    // outID receives the new detail row's id, and that id is what the barcode
                    // string is attached to.
                    Owner.mSMInvoiceOutStockDetail.Insert(o, out outID, HeaderId, mInvoiceDetailEXID, new t_nDesc(""), new CYSAREX.DWPUB.BLL.t_ID(mCurrentFramOutStockPlanQty),
                        new CYSAREX.DWPUB.BLL.t_ID(mCurrentFanOutStockPlanQty), new CYSAREX.DWPUB.BLL.t_ID(mCurrentGlassOutStockPlanQty), new CYSAREX.DWPUB.BLL.t_ID(mCurrentBoardOutStockPlanQty),
                                            new CYSAREX.DWPUB.BLL.t_ID(mCurrentWaistOutStockPlanQty), new CYSAREX.DWPUB.BLL.t_ID(mCurrentFittingOutStockPlanQty), new CYSAREX.DWPUB.BLL.t_ID(mCurrentOtherOutStockPlanQty));
                    if (strSNCodeStr != "")
                    {
                        Owner.mSMInvoiceOutStockDetailSN.DALSMInvoiceOutStockDetailSN_Insert(o, outID, new t_nDesc(strSNCodeStr));
                    }
                    #endregion

                    #region 计划发货数量

                    //计划发货的成型网框数量                          
                    mFramOutStockPlanQty = dr["FramOutStockPlanQty"].ToString().TrimEnd()=="" ? 0: Convert.ToInt32(dr["FramOutStockPlanQty"].ToString().TrimEnd());
                    //计划发货的成型风机数
                    mFanOutStockPlanQty = dr["FanOutStockPlanQty"].ToString().TrimEnd()=="" ? 0:Convert.ToInt32(dr["FanOutStockPlanQty"].ToString().TrimEnd());
                    //计划发货的晒版数量
                    mGlassOutStockPlanQty = dr["GlassOutStockPlanQty"].ToString().TrimEnd()=="" ? 0:Convert.ToInt32(dr["GlassOutStockPlanQty"].ToString().TrimEnd());
                    //计划发货的掉落网数量
                    mWaistOutStockPlanQty = dr["WaistOutStockPlanQty"].ToString().TrimEnd()=="" ? 0:Convert.ToInt32(dr["WaistOutStockPlanQty"].ToString().TrimEnd());
                    //计划发货的板材数量                    
                    mBoardOutStockPlanQty = dr["BoardOutStockPlanQty"].ToString().TrimEnd()=="" ? 0:Convert.ToInt32(dr["BoardOutStockPlanQty"].ToString().TrimEnd());
                    //计划发货的配件数 
                    mFittingOutStockPlanQty = dr["FittingOutStockPlanQty"].ToString().TrimEnd()=="" ? 0:Convert.ToInt32(dr["FittingOutStockPlanQty"].ToString().TrimEnd());
                    //计划发货的其它数量   
                    mOtherOutStockPlanQty = dr["OtherOutStockPlanQty"].ToString().TrimEnd() == "" ? 0 : Convert.ToInt32(dr["OtherOutStockPlanQty"].ToString().TrimEnd());

                    #endregion

                    // The raw cell, DBNull included, is handed to SetValueWithObject and then
                    // passed on to OutStockPlan unchanged.
                    t_DTSmall dtPlanTime = default(t_DTSmall);
                    dtPlanTime.SetValueWithObject(dr["OutStockPlanTime"]);

                    #region 赋值
                    // Each category's new plan total is its previously planned quantity plus this
                    // shipment's quantity. For example, 3 glass already planned plus 2 shipped now
                    // gives 5.
                    mFramOutStockPlanQty += mCurrentFramOutStockPlanQty;
                    mFanOutStockPlanQty += mCurrentFanOutStockPlanQty;
                    mGlassOutStockPlanQty += mCurrentGlassOutStockPlanQty;
                    mWaistOutStockPlanQty += mCurrentWaistOutStockPlanQty;
                    mBoardOutStockPlanQty += mCurrentBoardOutStockPlanQty;
                    mFittingOutStockPlanQty += mCurrentFittingOutStockPlanQty;
                    mOtherOutStockPlanQty += mCurrentOtherOutStockPlanQty;

                    #endregion

                    #region 计算总的标签数
                    //计算总的标签数
                    int SumOutStockNoSNQty = mGlassOutStockPlanQty + mBoardOutStockPlanQty + mWaistOutStockPlanQty + mFramOutStockPlanQty + mFanOutStockPlanQty + mFittingOutStockPlanQty + mOtherOutStockPlanQty;
                    #endregion
                    #endregion

                    // The first quantity is the sum of all seven new totals. For example, glass 5,
                    // frame 4 and every other category 0 give 9. The leading id argument is always
                    // zero here.
                    Owner.mSMInvoiceDetail.OutStockPlan(ExecArgs, new CYSAREX.DWPUB.BLL.t_BigID(0), mInvoiceDetailEXID, new CYSAREX.DWPUB.BLL.t_Qty(SumOutStockNoSNQty)
                        , new CYSAREX.DWPUB.BLL.t_Qty(mFramOutStockPlanQty), new CYSAREX.DWPUB.BLL.t_Qty(mFanOutStockPlanQty), new CYSAREX.DWPUB.BLL.t_Qty(mGlassOutStockPlanQty)
                        , new CYSAREX.DWPUB.BLL.t_Qty(mBoardOutStockPlanQty), new CYSAREX.DWPUB.BLL.t_Qty(mWaistOutStockPlanQty), new CYSAREX.DWPUB.BLL.t_Qty(mFittingOutStockPlanQty)
                        , new CYSAREX.DWPUB.BLL.t_Qty(mOtherOutStockPlanQty), dtPlanTime);
                }
                // Runs once, after every detail row has been handled, and sets the header's status
                // to 1.
                Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(o, HeaderId, new t_Status(1));
            }
        }

        private sealed partial class AuditContext
        {
            /// <summary>
            /// HeaderNo and HeaderStatus drive the status write. ExpectedCount and CurrentCount
            /// decide whether this is the final step. HeaderId and BillId key the approval and the
            /// detail lookup, and Owner supplies the data components.
            /// </summary>
            public t_nDesc HeaderNo;
            public t_Status HeaderStatus;
            public int ExpectedCount;
            public int CurrentCount;
            public t_BigID HeaderId;
            public t_BigID BillId;
            public BLLSMInvoiceOutStockHeader Owner;

            internal void AuditOutStock(DALExecuteArgs o)
            {
                // The status is written before the count check, so it is applied even when the
                // method returns early.
                Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(o, HeaderNo, HeaderStatus);

                // Approval and quantity roll-up happen only on the final step. For example,
                // ExpectedCount 3 with CurrentCount 2 proceeds, while CurrentCount 1 returns here.
                if (ExpectedCount != CurrentCount + 1)
                {
                    return;
                }

                CallApprove(Owner.mSMInvoiceOutStockHeader, o, HeaderId, new t_nUser((string)Owner.GetLoginName(o)), BillId);

                // A null or empty detail table throws after the approval call, leaving the outcome
                // to whatever undoes the work done through o.
                DataTable dtMain = (DataTable)GetInvoiceOutStockDetail3(Owner.mSMInvoiceOutStockHeader, o, BillId);
                if (dtMain == null)
                {
                    throw new Exception("没有找到对应单据明细,审核失败");
                }
                if (dtMain.Rows.Count <= 0)
                {
                    throw new Exception("没有找到对应单据明细,审核失败");
                }

                #region 修改备货单的已发货数及订单的发货状态
                foreach (DataRow dr in dtMain.Rows)
                {
                    t_BigID invoiceNo = new t_BigID(dr["InvoiceNo"]);
                    t_BigID invoiceDetailId = new t_BigID(dr["InvoiceDetailID"]);
                    t_Status inStockStatus = new t_Status(dr["InStockStatus"]);
                    t_Qty inStockedQty = new t_Qty(dr["InStockedQty"]);
                    t_Status outStockStatus = default(t_Status);
                    t_Qty outStockedQty = default(t_Qty);

                    // SNQty is the row's barcode count, OutStockedQty is what has already shipped,
                    // and OutStockDetailTotalSNQty is what this out-stock ships now.
                    int snQty = Convert.ToInt32(dr["SNQty"]);
                    int outStockedSum = Convert.ToInt32(dr["OutStockedQty"]);
                    int currentSNQty = Convert.ToInt32(dr["OutStockDetailTotalSNQty"]);

                    // With SNQty 10 and 6 already shipped, shipping 4 gives status 2 with quantity
                    // 10. Shipping 3 gives status 1 with quantity 9. Shipping 5 goes past the
                    // barcode count and throws, which stops the audit.
                    if (outStockedSum + currentSNQty == snQty)
                    {
                        outStockStatus = new t_Status(2);
                        outStockedQty = new t_Qty((decimal)snQty);
                    }
                    else if (outStockedSum + currentSNQty < snQty)
                    {
                        outStockStatus = new t_Status(1);
                        outStockedQty = new t_Qty((decimal)(outStockedSum + currentSNQty));
                    }
                    else
                    {
                        throw new Exception("本次发货数与已发货数的和大于标签数，审核失败！");
                    }

                    // The row's in-stock status and quantity are passed back unchanged, and only
                    // the out-stock status and quantity take new values.
                    CallOutStock(Owner.mSMInvoiceDetail, o, HeaderId, invoiceDetailId, inStockStatus, inStockedQty, outStockStatus, outStockedQty);

                    t_Bool isComplete;
                    // The completion flag is recomputed after each detail update and applied to
                    // that detail's invoice at once, so an invoice with several rows is refreshed
                    // once per row.
                    CompletionUpdater.RefreshInvoiceCompletion(o, invoiceNo, out isComplete);
                    CallAutoComplete(Owner.mSMInvoiceHeader, o, invoiceNo, isComplete);

                    long finishDetailId = 0L;
                    long finishInvoiceNo = 0L;
                    decimal finishOutStockedQty = 0m;
                    // A detail without an extension row skips the finished-product step. The
                    // continue sits inside try, so finally still disposes dtEx.
                    DataTable dtEx = (DataTable)GetDetailExFew(Owner.mSMInvoiceDetailEX, o, invoiceDetailId);
                    try
                    {
                        if (dtEx.Rows.Count == 0)
                        {
                            continue;
                        }
                        DataRow drEx = dtEx.Rows[0];
                        // A DBNull link counts as zero, meaning there is no finished-product
                        // detail. A link whose detail lookup finds no row leaves the invoice
                        // number at zero.
                        finishDetailId = drEx["FinishProductInvoiceDetailID"] == DBNull.Value ? 0L : Convert.ToInt64(drEx["FinishProductInvoiceDetailID"]);
                        if (finishDetailId > 0L)
                        {
                            DataTable dtFinish = (DataTable)GetDetailByDetailId(Owner.mSMInvoiceDetail, o, default(t_BigID), new t_BigID(finishDetailId));
                            if (dtFinish.Rows.Count > 0)
                            {
                                finishInvoiceNo = Convert.ToInt64(dtFinish.Rows[0]["InvoiceNo"]);
                                finishOutStockedQty = dtFinish.Rows[0]["OutStockedQty"] == DBNull.Value ? 0m : Convert.ToDecimal(dtFinish.Rows[0]["OutStockedQty"]);
                            }
                        }
                    }
                    finally
                    {
                        if (dtEx != null)
                        {
                            dtEx.Dispose();
                        }
                    }

                    // This shipment's count is added to the finished-product detail's shipped
                    // quantity. For example, 7 already shipped plus 4 gives 11, but it is only
                    // used when both ids below are positive.
                    finishOutStockedQty = finishOutStockedQty + currentSNQty;
                    if (finishDetailId > 0L && finishInvoiceNo > 0L)
                    {
                        // The finished-product detail gets the same in-stock values and out-stock
                        // status as the source row, with its own accumulated quantity.
                        CallOutStock(Owner.mSMInvoiceDetail, o, HeaderId, new t_BigID(finishDetailId), inStockStatus, inStockedQty, outStockStatus, new t_Qty(finishOutStockedQty));

                        int finishComplete = 0;
                        DataTable dtFinishHeader = (DataTable)GetHeaderFew(Owner.mSMInvoiceHeader, o, new t_BigID(finishInvoiceNo));
                        // The finished-product invoice counts as complete only when its header
                        // exists and both its dispatch and in-stock statuses are the text 2. A
                        // DBNull or any other value gives 0.
                        if (dtFinishHeader.Rows.Count > 0
                            && dtFinishHeader.Rows[0]["InvoiceDispatchStatus"] != DBNull.Value
                            && dtFinishHeader.Rows[0]["InvoiceDispatchStatus"].ToString().Trim() == "2"
                            && dtFinishHeader.Rows[0]["InvoiceInStockStatus"] != DBNull.Value
                            && dtFinishHeader.Rows[0]["InvoiceInStockStatus"].ToString().Trim() == "2")
                        {
                            finishComplete = 1;
                        }
                        CallAutoComplete(Owner.mSMInvoiceHeader, o, new t_BigID(finishInvoiceNo), new t_Bool((object)finishComplete));
                    }
                }
                #endregion
            }
        }
    }
}
