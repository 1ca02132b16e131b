/*
 * Business-logic layer for invoice out-stock detail lines: it creates, updates and deletes a
 * detail row and keeps the invoice detail's planned out-stock quantities and the line's
 * serial-number (SN) codes in step with it. The constructor wires the DAL and BLL collaborators,
 * and OnGetSPTypeMethod maps a numeric operation type to the name of one of the public methods.
 * Update is the central path: it reads the stored header and detail, adjusts per-component
 * quantities by the quantities of the SN codes being added or removed, then runs every write in
 * one transaction. Delete reverses the line's planned quantities before removing its SN rows and
 * the line itself.
 */
using System;
using System.Text;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLMM;


namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 业务逻辑类
    /// </summary>
    public class BLLSMInvoiceOutStockDetail : BLLObjectBase, IBLLSMInvoiceOutStockDetail
    {
        /// <summary>
        /// 初始化数据
        /// </summary>
        public BLLSMInvoiceOutStockDetail()
        {
            //IDAL对象赋值
            mSMInvoiceOutStockDetail = (IDALSM.IDALSMInvoiceOutStockDetail)DALFactorySM.DataOpeartion.CreateSMInvoiceOutStockDetail();
            // Unlike the DAL objects created from DALFactorySM, these three BLL collaborators are
            // obtained through a BLLHelper event keyed by a numeric id and cast to the expected
            // interface.
            mIBILLSMInvoiceDetail = (IBLLSM.IBLLSMInvoiceDetail)BLLHelper.RaiseGetBLLObjectEvent(1000104);
            mSBPermissionCustomerData = (IBLLSBBase.IBLLSBPermissionCustomerData)BLLHelper.RaiseGetBLLObjectEvent(1010700);
            mBDBillCodingRule = (IBLLBD.IBLLBDBillCodingRule)BLLHelper.RaiseGetBLLObjectEvent(39500);
            mSMInvoiceOutStockHeader = (IDALSM.IDALSMInvoiceOutStockHeader)DALFactorySM.DataOpeartion.CreateSMInvoiceOutStockHeader();
            mSMInvoiceDetail = (IDALSM.IDALSMInvoiceDetail)DALFactorySM.DataOpeartion.CreateSMInvoiceDetail();
            mSMInvoiceOutStockDetailSN = (IDALSM.IDALSMInvoiceOutStockDetailSN)DALFactorySM.DataOpeartion.CreateSMInvoiceOutStockDetailSN();
        }

        #region 定义变量

        /// <summary>
        /// 内部变量
        /// </summary>
        public IDALSM.IDALSMInvoiceOutStockDetail mSMInvoiceOutStockDetail;
        /// <summary>
        /// Each of these public collaborators is assigned once, in the constructor, and shared by
        /// every method of the instance.
        /// </summary>
        public IBLLSM.IBLLSMInvoiceDetail mIBILLSMInvoiceDetail;
        public IBLLSBBase.IBLLSBPermissionCustomerData mSBPermissionCustomerData;
        public IBLLBD.IBLLBDBillCodingRule mBDBillCodingRule;
        public IDALSM.IDALSMInvoiceOutStockHeader mSMInvoiceOutStockHeader;
        public IDALSM.IDALSMInvoiceDetail mSMInvoiceDetail;
        public IDALSM.IDALSMInvoiceOutStockDetailSN mSMInvoiceOutStockDetailSN;
        #endregion

        /// <summary>
        /// 重载要执行的数据库过程的方法
        /// </summary>
        /// <param name="iSPType">要执行的过程的类型</param>
        /// <returns>要执行的数据库过程名</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Each recognised type code returns the name of the matching public method of this
            // class, and any other code returns string.Empty.
            string methodName;
            switch (iSPType)
            {
                case 1022300:
                    methodName = "BLLSMInvoiceOutStockDetail_Insert";
                    break;
                case 1022301:
                    methodName = "BLLSMInvoiceOutStockDetail_Update";
                    break;
                case 1022302:
                    methodName = "BLLSMInvoiceOutStockDetail_Delete";
                    break;
                case 1022303:
                    methodName = "BLLSMInvoiceOutStockDetail_UpdateOtherTransportDescription";
                    break;

                default:
                    methodName = string.Empty;
                    break;
            }
            return methodName;
        }

        /// <summary>
        /// 新增
        /// </summary>
        public void BLLSMInvoiceOutStockDetail_Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OutStockDetailID,
            t_BigID OutStockHeaderNo, t_BigID BDBillNo,
            t_BigID InvoiceDetailID, t_nDesc Description,
            t_ID OutStcokFrame, t_ID OutStcokFan, t_ID OutStcokGlass, t_ID OutStcokWaist, t_ID OutStcokBoard, t_ID OutStcokFitting, t_ID OutStcokOther,
            t_BigID CustomerNCodeID)
        {
            // The customer permission check comes before any other step, so no input normalisation
            // or id assignment happens ahead of it.
            mSBPermissionCustomerData.VerifyPermissionDirect(args, new t_nUser(args.LoginName), CustomerNCodeID, new t_Status((byte)4));
            OutStcokFrame.IsNullToZero();
            OutStcokFan.IsNullToZero();
            OutStcokGlass.IsNullToZero();
            OutStcokWaist.IsNullToZero();
            OutStcokBoard.IsNullToZero();
            OutStcokFitting.IsNullToZero();
            OutStcokOther.IsNullToZero();

            Description.IsNullToEmpty();
            // OutStockDetailID is handed back as a freshly constructed t_BigID, and this method
            // makes no DAL call of its own.
            OutStockDetailID = new t_BigID();
        }


        /// <summary>
        /// 更新
        /// </summary>
        public void BLLSMInvoiceOutStockDetail_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockDetailID,
            t_BigID OutStockHeaderNo, t_nDesc Description,
           t_ID OutStcokFrame, t_ID OutStcokFan, t_ID OutStcokGlass, t_ID OutStcokWaist, t_ID OutStcokBoard, t_ID OutStcokFitting, t_ID OutStcokOther,
           t_nDesc AddSNCodeStr, t_nDesc DeleteSNCodeStr)
        {
            // All inputs are normalised first so that the later ToString calls and comparisons
            // against "" work on non-null values.
            Description.IsNullToEmpty();
            OutStcokFrame.IsNullToZero();
            OutStcokFan.IsNullToZero();
            OutStcokGlass.IsNullToZero();
            OutStcokWaist.IsNullToZero();
            OutStcokBoard.IsNullToZero();
            OutStcokFitting.IsNullToZero();
            OutStcokOther.IsNullToZero();
            AddSNCodeStr.IsNullToEmpty();
            DeleteSNCodeStr.IsNullToEmpty();

            // The header must exist before the detail is looked up, and both lookups raise the
            // same message when nothing is found.
            DataRowCollection rows = ((DataTable)mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_GetInvoiceOutStockHeader(args, OutStockHeaderNo)).Rows;
            if (rows.Count <= 0)
            {
                throw new Exception("找不到该订单的明细，请重新查询！");
            }
            // The detail row is read through the header DAL object, and its first row supplies the
            // invoice detail id, plan time and the quantities already stored for this line.
            object obj = ((DataTable)mSMInvoiceOutStockHeader.GetInvoiceOutStockDetailByID(args, OutStockDetailID)).Rows;
            if (((DataRowCollection)obj).Count <= 0)
            {
                throw new Exception("找不到该订单的明细，请重新查询！");
            }
            DataRow dr = ((DataRowCollection)obj)[0];
            t_BigID InvoiceDetailId = new t_BigID(Convert.ToInt64(dr["InvoiceDetailID"]));
            t_DTSmall OutStockPlanTime = new t_DTSmall();
            OutStockPlanTime.SetValueWithObject(dr["OutStockPlanTime"]);
            string addSNCodes = AddSNCodeStr.Value.ToString();
            string deleteSNCodes = DeleteSNCodeStr.Value.ToString();

            //明细原出库数量
            t_ID OutStockFrame = new t_ID(dr["OutStcokFrame"]);
            t_ID OutStockFan = new t_ID(dr["OutStcokFan"]);
            t_ID OutStockGlass = new t_ID(dr["OutStcokGlass"]);
            t_ID OutStockBoard = new t_ID(dr["OutStcokBoard"]);
            t_ID OutStockWaist = new t_ID(dr["OutStcokWaist"]);
            t_ID OutStockFitting = new t_ID(dr["OutStcokFitting"]);
            t_ID OutStockOther = new t_ID(dr["OutStcokOther"]);

            int TotalQty = 0;
            // A DBNull or blank plan quantity counts as zero, while any other value goes to
            // Convert.ToInt32 unchanged. For example, DBNull gives 0, "  " gives 0 and 5 gives 5.
            int FrameQty = Convert.ToInt32(dr["FramOutStockPlanQty"] == DBNull.Value || dr["FramOutStockPlanQty"].ToString().TrimEnd() == "" ? "0" : dr["FramOutStockPlanQty"]);
            int FanQty = Convert.ToInt32(dr["FanOutStockPlanQty"] == DBNull.Value || dr["FanOutStockPlanQty"].ToString().TrimEnd() == "" ? "0" : dr["FanOutStockPlanQty"]);
            int GlassQty = Convert.ToInt32(dr["GlassOutStockPlanQty"] == DBNull.Value || dr["GlassOutStockPlanQty"].ToString().TrimEnd() == "" ? "0" : dr["GlassOutStockPlanQty"]);
            int WaistQty = Convert.ToInt32(dr["WaistOutStockPlanQty"] == DBNull.Value || dr["WaistOutStockPlanQty"].ToString().TrimEnd() == "" ? "0" : dr["WaistOutStockPlanQty"]);
            int BoardQty = Convert.ToInt32(dr["BoardOutStockPlanQty"] == DBNull.Value || dr["BoardOutStockPlanQty"].ToString().TrimEnd() == "" ? "0" : dr["BoardOutStockPlanQty"]);
            int FittingQty = Convert.ToInt32(dr["FittingOutStockPlanQty"] == DBNull.Value || dr["FittingOutStockPlanQty"].ToString().TrimEnd() == "" ? "0" : dr["FittingOutStockPlanQty"]);
            int OtherQty = Convert.ToInt32(dr["OtherOutStockPlanQty"] == DBNull.Value || dr["OtherOutStockPlanQty"].ToString().TrimEnd() == "" ? "0" : dr["OtherOutStockPlanQty"]);

            // The working line quantities start from the stored values and are then moved by the
            // SN adjustments below.
            int FrameInvoiceQty = OutStockFrame.Value.Value;
            int FanInvoiceQty = OutStockFan.Value.Value;
            int GlassInvoiceQty = OutStockGlass.Value.Value;
            int BoardInvoiceQty = OutStockBoard.Value.Value;
            int WaistInvoiceQty = OutStockWaist.Value.Value;
            int FittingInvoiceQty = OutStockFitting.Value.Value;
            int OtherInvoiceQty = OutStockOther.Value.Value;

            // Added SN codes are checked before anything is written, so that a code already in use
            // aborts the whole update.
            if (addSNCodes != "")
            {
                //检查SN是否被使用过
                using (DataTable dt = (DataTable)mSMInvoiceOutStockDetailSN.DALSMInvoiceOutStockDetailSN_VerifyBeforeInsert(args, new t_BigID(0L), new t_nDesc(addSNCodes)))
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Every conflicting row contributes one formatted line (SN code and bill
                        // coding) after a leading blank line, and all of them are raised together
                        // as one exception message.
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine("");
                        foreach (DataRow varDr in dt.Rows)
                        {
                            string SNCode = varDr["SNCode"].ToString().Trim();
                            string BillCoding = varDr["BillCoding"].ToString().Trim();
                            sb.AppendLine(string.Format(ErrorString.SM_InvoiceOutStockSNUsedError, SNCode, BillCoding));
                        }
                        throw new Exception(sb.ToString());
                    }
                }

                //加上新增SN码的数量
                using (DataTable dtSNQty = (DataTable)mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_GetSNQtyBySNCodes(args, InvoiceDetailId, addSNCodes))
                {
                    // When the quantity lookup returns no rows, the method returns at once, so
                    // nothing is written and the transaction below never runs.
                    if (dtSNQty.Rows.Count <= 0)
                    {
                        return;
                    }
                    DataRow qtyRow = dtSNQty.Rows[0];
                    int snFrameQty = Convert.ToInt32(qtyRow["FrameQty"]);
                    int snFanQty = Convert.ToInt32(qtyRow["FanQty"]);
                    int snGlassQty = Convert.ToInt32(qtyRow["GlassQty"]);
                    int snWaistQty = Convert.ToInt32(qtyRow["WaistQty"]);
                    int snBoardQty = Convert.ToInt32(qtyRow["BoardQty"]);
                    int snFittingQty = Convert.ToInt32(qtyRow["FittingQty"]);
                    int snOtherQty = Convert.ToInt32(qtyRow["OtherQty"]);

                    // The SN quantities raise both the line's own quantities and the invoice plan
                    // quantities. For example, a stored frame quantity of 3, a plan of 5 and added
                    // SNs with frame quantity 2 give 5 and 7.
                    FrameInvoiceQty = FrameInvoiceQty + snFrameQty;
                    FanInvoiceQty = FanInvoiceQty + snFanQty;
                    GlassInvoiceQty = GlassInvoiceQty + snGlassQty;
                    BoardInvoiceQty = BoardInvoiceQty + snBoardQty;
                    WaistInvoiceQty = WaistInvoiceQty + snWaistQty;
                    FittingInvoiceQty = FittingInvoiceQty + snFittingQty;
                    OtherInvoiceQty = OtherInvoiceQty + snOtherQty;

                    FrameQty = FrameQty + snFrameQty;
                    FanQty = FanQty + snFanQty;
                    GlassQty = GlassQty + snGlassQty;
                    BoardQty = BoardQty + snBoardQty;
                    WaistQty = WaistQty + snWaistQty;
                    FittingQty = FittingQty + snFittingQty;
                    OtherQty = OtherQty + snOtherQty;
                }
            }

            // Deletion is applied after addition, so with both strings present the two adjustments
            // combine. Continuing the example, removed SNs with frame quantity 1 turn 5 and 7 into
            // 4 and 6.
            if (deleteSNCodes != "")
            {
                //减去删除SN码的数量
                using (DataTable dtSNQty = (DataTable)mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_GetSNQtyBySNCodes(args, InvoiceDetailId, deleteSNCodes))
                {
                    if (dtSNQty.Rows.Count <= 0)
                    {
                        // As with the added codes, an empty quantity result ends the method here
                        // before the transaction, even if some codes were already added to the
                        // totals above.
                        return;
                    }
                    DataRow qtyRow = dtSNQty.Rows[0];
                    int snFrameQty = Convert.ToInt32(qtyRow["FrameQty"]);
                    int snFanQty = Convert.ToInt32(qtyRow["FanQty"]);
                    int snGlassQty = Convert.ToInt32(qtyRow["GlassQty"]);
                    int snWaistQty = Convert.ToInt32(qtyRow["WaistQty"]);
                    int snBoardQty = Convert.ToInt32(qtyRow["BoardQty"]);
                    int snFittingQty = Convert.ToInt32(qtyRow["FittingQty"]);
                    int snOtherQty = Convert.ToInt32(qtyRow["OtherQty"]);

                    FrameInvoiceQty = FrameInvoiceQty - snFrameQty;
                    FanInvoiceQty = FanInvoiceQty - snFanQty;
                    GlassInvoiceQty = GlassInvoiceQty - snGlassQty;
                    BoardInvoiceQty = BoardInvoiceQty - snBoardQty;
                    WaistInvoiceQty = WaistInvoiceQty - snWaistQty;
                    FittingInvoiceQty = FittingInvoiceQty - snFittingQty;
                    OtherInvoiceQty = OtherInvoiceQty - snOtherQty;

                    FrameQty = FrameQty - snFrameQty;
                    FanQty = FanQty - snFanQty;
                    GlassQty = GlassQty - snGlassQty;
                    BoardQty = BoardQty - snBoardQty;
                    WaistQty = WaistQty - snWaistQty;
                    FittingQty = FittingQty - snFittingQty;
                    OtherQty = OtherQty - snOtherQty;
                }
            }

            // With no SN changes, the line keeps exactly its stored quantities, and the plan
            // quantities stay as read from the row.
            if (addSNCodes == "" && deleteSNCodes == "")
            {
                FrameInvoiceQty = OutStockFrame.Value.Value;
                FanInvoiceQty = OutStockFan.Value.Value;
                GlassInvoiceQty = OutStockGlass.Value.Value;
                BoardInvoiceQty = OutStockBoard.Value.Value;
                WaistInvoiceQty = OutStockWaist.Value.Value;
                FittingInvoiceQty = OutStockFitting.Value.Value;
                OtherInvoiceQty = OutStockOther.Value.Value;
            }

            // The total is the sum of all seven adjusted plan quantities. For example, plans of 6,
            // 2, 0, 0, 0, 1 and 0 give 9.
            TotalQty = FrameQty + FanQty + GlassQty + BoardQty + WaistQty + FittingQty + OtherQty;

            // Every write below is done inside one transaction, and each call receives the
            // transaction's outargs in place of the caller's args.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs outargs)
            {
                // The header's SN out-stock status is set to 0 at the start of the transaction and
                // to 1 at its end, around all the other writes.
                mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(outargs, OutStockHeaderNo, new t_Status((byte)0));

                //回写发票出库数量
                mSMInvoiceDetail.UnOutStockPlan(outargs, InvoiceDetailId, OutStockFrame, OutStockFan, OutStockGlass, OutStockBoard, OutStockWaist, OutStockFitting, OutStockOther);
                // The plan is written with a new t_BigID built from 0L as its first id, the
                // recomputed total and component quantities, and the plan time read from the
                // stored row.
                mSMInvoiceDetail.OutStockPlan(outargs, new t_BigID(0L), InvoiceDetailId, new t_Qty((decimal)TotalQty), new t_Qty((decimal)FrameQty), new t_Qty((decimal)FanQty), new t_Qty((decimal)GlassQty), new t_Qty((decimal)BoardQty), new t_Qty((decimal)WaistQty), new t_Qty((decimal)FittingQty), new t_Qty((decimal)OtherQty), OutStockPlanTime);

                //删除SN码
                if (DeleteSNCodeStr.Value != "")
                {
                    // SN rows are removed before new ones are inserted, and both use the same
                    // detail id as the row updated next.
                    mSMInvoiceOutStockDetailSN.DALSMInvoiceOutStockDetailSN_DeleteBySNCode(outargs, OutStockDetailID, DeleteSNCodeStr);
                }

                //增加SN码
                if (AddSNCodeStr.Value != "")
                {
                    mSMInvoiceOutStockDetailSN.DALSMInvoiceOutStockDetailSN_Insert(outargs, OutStockDetailID, AddSNCodeStr);
                }

                // The line itself is saved with the adjusted quantities, not the OutStcok* values
                // passed in by the caller.
                mSMInvoiceOutStockDetail.Update(outargs, SessionID, OutStockDetailID, OutStockHeaderNo, InvoiceDetailId, Description,
                     new t_ID(FrameInvoiceQty), new t_ID(FanInvoiceQty), new t_ID(GlassInvoiceQty), new t_ID(WaistInvoiceQty), new t_ID(BoardInvoiceQty), new t_ID(FittingInvoiceQty), new t_ID(OtherInvoiceQty));

                mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(outargs, OutStockHeaderNo, new t_Status((byte)1));
            });
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void BLLSMInvoiceOutStockDetail_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockDetailID)
        {
            // The lookup is keyed by both session and detail id, and when no row is found the
            // exception message includes the requested id.
            DataRowCollection rows = ((DataTable)mSMInvoiceOutStockDetail.DALSMInvoiceOutStockDetail_GetByDetailID(args, SessionID, OutStockDetailID)).Rows;
            if (rows.Count == 0)
            {
                throw new Exception(string.Format("找不到该明细行({0}),请检查后再操作", OutStockDetailID.Value));
            }
            else
            {
                DataRow dr = rows[0];

                // Although the variable is named InvoiceID, it holds the row's InvoiceDetailID
                // column, which is the key UnOutStockPlan expects.
                t_BigID InvoiceID = new t_BigID(Convert.ToInt32(dr["InvoiceDetailID"]));
                // These are the quantities stored on the line being deleted, and they are exactly
                // what is taken back off the invoice detail's plan.
                int OutStcokFrame = Convert.ToInt32(dr["OutStcokFrame"]);
                int OutStcokFan = Convert.ToInt32(dr["OutStcokFan"]);
                int OutStcokGlass = Convert.ToInt32(dr["OutStcokGlass"]);
                int OutStcokBoard = Convert.ToInt32(dr["OutStcokBoard"]);
                int OutStcokWaist = Convert.ToInt32(dr["OutStcokWaist"]);
                int OutStcokFitting = Convert.ToInt32(dr["OutStcokFitting"]);
                int OutStcokOther = Convert.ToInt32(dr["OutStcokOther"]);

                t_ID OutStockFrame = new t_ID(OutStcokFrame);
                t_ID OutStockFan = new t_ID(OutStcokFan);
                t_ID OutStockGlass = new t_ID(OutStcokGlass);
                t_ID OutStockBoard = new t_ID(OutStcokBoard);
                t_ID OutStockWaist = new t_ID(OutStcokWaist);
                t_ID OutStockFitting = new t_ID(OutStcokFitting);
                t_ID OutStockOther = new t_ID(OutStcokOther);

                // Inside one transaction, the plan is reversed first, then the line's SN rows are
                // deleted and finally the detail row itself, so the SN rows are gone before the
                // line they belong to.
                DBHelper.ExecInTrans(args, delegate(DALExecuteArgs outargs)
                {
                    //回写发票出库数量
                    mSMInvoiceDetail.UnOutStockPlan(outargs, InvoiceID, OutStockFrame, OutStockFan, OutStockGlass, OutStockBoard, OutStockWaist, OutStockFitting, OutStockOther);

                    mSMInvoiceOutStockDetailSN.DALSMInvoiceOutStockDetailSN_Delete(outargs, OutStockDetailID);
                    mSMInvoiceOutStockDetail.DALSMInvoiceOutStockDetail_Delete(outargs, SessionID, OutStockDetailID);
                });
            }

        }

        /// <summary>
        /// 更新备注
        /// </summary>
        public void BLLSMInvoiceOutStockDetail_UpdateOtherTransportDescription(DALExecuteArgs args,
t_BigID OutStockDetailID, t_nLongDesc OtherTransportDescription)
        {
            
            // The call passes straight through to the DAL with the caller's args, with no
            // permission check, no existence check and no transaction opened here.
            mSMInvoiceOutStockDetail.DALSMInvoiceOutStockDetail_UpdateOtherTransportDescription(args, OutStockDetailID, OtherTransportDescription);
        }
    }
}
