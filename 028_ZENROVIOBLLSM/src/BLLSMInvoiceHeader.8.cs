/*
 * Implements sales invoice header logic for three tasks: receiving door frames, door leaves,
 * glass, fittings, waist pieces, boards and other items into stock against an invoice; saving the
 * reason an out-stock transfer is allowed; and running the first or second audit. Stock receipt
 * and audit both read the current rows through the data-access members and check them, throwing an
 * exception when a rule fails. Only after that do they run their write step through
 * DBHelper.ExecInTrans, using a delegate on a helper object (DetailBuffer or
 * SuperBillVersionState) that carries the arguments. Each DataTable read is disposed in a finally
 * block once it is no longer needed.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSBBase;



namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 销售单业务逻辑层
    /// </summary>
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {

        /// <summary>
        /// 门框、门扇、板材入库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InStockByHeader(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo, CYSAREX.DWPUB.BLL.t_ID InStockFan, CYSAREX.DWPUB.BLL.t_ID InStockFrame, CYSAREX.DWPUB.BLL.t_ID InStockGlass, CYSAREX.DWPUB.BLL.t_ID InStockFitting, CYSAREX.DWPUB.BLL.t_ID InStockBoard, CYSAREX.DWPUB.BLL.t_ID InStockWaist, CYSAREX.DWPUB.BLL.t_ID InStockOther, CYSAREX.DWPUB.BLL.t_BigDesc InStockDesc)
        {
            DataTable dt1;

            // The session carries the requested quantities into the transactional step, read later
            // through the buffer. Frame goes to HeaderId, leaf to DetailId, glass to BillId,
            // fitting to VersionId, board to ParentId, waist to OwnerId and other to TargetId.
            ImportSession session = new ImportSession();
            session.Owner = this;
            session.HeaderId = InStockFrame;
            session.DetailId = InStockFan;
            session.BillId = InStockGlass;
            session.VersionId = InStockFitting;
            session.ParentId = InStockBoard;
            session.OwnerId = InStockWaist;
            session.TargetId = InStockOther;
            session.HeaderBigId = InvoiceNo;
            session.Description = InStockDesc;

            // Running totals of still-pending quantities per category, summed over every
            // serial-number row of the invoice.
            int tmpFrame = 0;
            int tmpFan = 0;
            int tmpGlass = 0;
            int tmpFitting = 0;
            int tmpWaist = 0;
            int tmpBoard = 0;
            int tmpOther = 0;

            dt1 = (DataTable)mSMInvoiceDetailSN.GetSNQtyByHeader(args, InvoiceNo);
            //********* 循环处理
            try
            {
                foreach (DataRow rw in dt1.Rows)
                {
                    Convert.ToInt64(rw["InvoiceNo"]);

                    // Pending equals actual quantity minus quantity already in stock, with DBNull
                    // counted as 0. For example, rows with 10/4 and 3/null give 6 + 3 = 9 pending
                    // frames. A negative difference lowers the total.
                    int tmp尚未入库门框 = Convert.ToInt32(rw["FactFramSNQty"] == DBNull.Value ? 0 : rw["FactFramSNQty"]) - Convert.ToInt32(rw["InStockedFramSNQty"] == DBNull.Value ? 0 : rw["InStockedFramSNQty"]);
                    tmpFrame += tmp尚未入库门框;
                    int tmp尚未入库门扇 = Convert.ToInt32(rw["FactFanSNQty"] == DBNull.Value ? 0 : rw["FactFanSNQty"]) - Convert.ToInt32(rw["InStockedFanSNQty"] == DBNull.Value ? 0 : rw["InStockedFanSNQty"]);
                    tmpFan += tmp尚未入库门扇;
                    int tmp尚未入库玻璃 = Convert.ToInt32(rw["FactGlassSNQty"] == DBNull.Value ? 0 : rw["FactGlassSNQty"]) - Convert.ToInt32(rw["InStockedGlassSNQty"] == DBNull.Value ? 0 : rw["InStockedGlassSNQty"]);
                    tmpGlass += tmp尚未入库玻璃;
                    int tmp尚未入库配件 = Convert.ToInt32(rw["FactFittingSNQty"] == DBNull.Value ? 0 : rw["FactFittingSNQty"]) - Convert.ToInt32(rw["InStockedFittingSNQty"] == DBNull.Value ? 0 : rw["InStockedFittingSNQty"]);
                    tmpFitting += tmp尚未入库配件;
                    int tmp尚未入库腰头 = Convert.ToInt32(rw["FactWaistSNQty"] == DBNull.Value ? 0 : rw["FactWaistSNQty"]) - Convert.ToInt32(rw["InStockedWaistSNQty"] == DBNull.Value ? 0 : rw["InStockedWaistSNQty"]);
                    tmpWaist += tmp尚未入库腰头;
                    int tmp尚未入库板材 = Convert.ToInt32(rw["FactBoardSNQty"] == DBNull.Value ? 0 : rw["FactBoardSNQty"]) - Convert.ToInt32(rw["InStockedBoardSNQty"] == DBNull.Value ? 0 : rw["InStockedBoardSNQty"]);
                    tmpBoard += tmp尚未入库板材;
                    int tmp尚未入库其他 = Convert.ToInt32(rw["FactOtherSNQty"] == DBNull.Value ? 0 : rw["FactOtherSNQty"]) - Convert.ToInt32(rw["InStockedOhterSNQty"] == DBNull.Value ? 0 : rw["InStockedOhterSNQty"]);
                    tmpOther += tmp尚未入库其他;
                }
            }
            finally
            {
                // Disposal runs even when a conversion above throws.
                if (dt1 != null)
                {
                    dt1.Dispose();
                }
            }

            //门扇 门框入库
            if (InStockFan.Value > tmpFan)
            {
                // All seven categories are checked before anything is written. A request larger
                // than its pending total aborts the receipt with nothing changed. A request equal
                // to the pending total passes, as does a zero request whenever the pending total
                // is zero or more.
                throw new Exception("门扇当前入库数大于未入库数，无法执行入库。");
            }
            if (InStockFrame.Value > tmpFrame)
            {
                throw new Exception("门框当前入库数大于未入库数，无法执行入库。");
            }
            //配件 腰头 板材 玻璃入库
            if (InStockFitting.Value > tmpFitting)
            {
                throw new Exception("配件当前入库数大于未入库数，无法执行入库。");
            }
            if (InStockGlass.Value > tmpGlass)
            {
                throw new Exception("玻璃当前入库数大于未入库数，无法执行入库。");
            }
            if (InStockWaist.Value > tmpWaist)
            {
                throw new Exception("腰头当前入库数大于未入库数，无法执行入库。");
            }
            if (InStockBoard.Value > tmpBoard)
            {
                throw new Exception("板材当前入库数大于未入库数，无法执行入库。");
            }
            if (InStockOther.Value > tmpOther)
            {
                throw new Exception("其他当前入库数大于未入库数，无法执行入库。");
            }

            // The serial-number service is fetched by id and stored on the session for use inside
            // the transaction.
            session.DetailSnService = (ZENROVIO.IBLLSM.IBLLSMInvoiceDetailSN)GetBLLObject(1011805);

            // The quantities are read a second time because dt1 was already disposed. This fresh
            // table is what ApplyReturnQuantities works on.
            DetailBuffer buffer = new DetailBuffer();
            buffer.Session = session;
            //********* 重取一次 (执行器) 
            buffer.Table = (DataTable)mSMInvoiceDetailSN.GetSNQtyByHeader(args, InvoiceNo);
            try
            {
                // ExecInTrans runs ApplyReturnQuantities with args inside a transaction. The
                // finally block below disposes the table whether that step succeeds or throws.
                ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate execInTransDelegate = new ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate(buffer.ApplyReturnQuantities);
                ZENROVIO.DALProfile.DBHelper.ExecInTrans(args, execInTransDelegate);
            }
            finally
            {
                if (buffer.Table != null)
                {
                    buffer.Table.Dispose();
                }
            }
        }


        /// <summary>
        /// 保存允许转单的原因
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveAllowOutStockDesc(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo, CYSAREX.DWPUB.BLL.t_nDesc AllowOutStockDesc)
        {
            // Passes straight to the data layer. No state or quantity checks are made here.
            mSMInvoiceHeader.SaveAllowOutStockDesc(args, InvoiceNo, AllowOutStockDesc);
        }

        #region 审核操作

        /// <summary>
        /// 审核操作
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void VersionDoneBill(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo, CYSAREX.DWPUB.BLL.t_Status VersionDoneType)
        {
            // The state holds the audit type and invoice number so that ApplySuperBillVersion can
            // use them once it runs inside the transaction.
            SuperBillVersionState state = new SuperBillVersionState();
            state.Owner = this;
            state.Status = VersionDoneType;
            state.InvoiceId = InvoiceNo;

            CYSAREX.DWPUB.BLL.t_Amount OriginalInvoiceAmount = new CYSAREX.DWPUB.BLL.t_Amount(0);
            CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID = new CYSAREX.DWPUB.BLL.t_BigID();
            CYSAREX.DWPUB.BLL.t_Status BillVersionDone = new CYSAREX.DWPUB.BLL.t_Status();
            CYSAREX.DWPUB.BLL.t_Status BillVersionDone2 = new CYSAREX.DWPUB.BLL.t_Status();

            DataTable dt = (DataTable)mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, InvoiceNo);
            try
            {
                // When the header row is missing, every status check is skipped and the method
                // goes on to the detail check.
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    int isCanceled = (dr["IsCanceled"] == DBNull.Value) ? 0 : Convert.ToInt32((dr["IsCanceled"]));

                    BillVersionDone.SetValueWithObject((dr["BillVersionDone1"]));
                    BillVersionDone2.SetValueWithObject((dr["BillVersionDone2"]));
                    // Null first and second audit flags count as 0, so an unaudited invoice
                    // compares as not done.
                    BillVersionDone.IsNullToZero();
                    BillVersionDone2.IsNullToZero();

                    if (dr["OriginalInvoiceAmount"] != DBNull.Value && dr["OriginalInvoiceAmount"].ToString().TrimEnd() != "")
                    {
                        OriginalInvoiceAmount.Value = Convert.ToDecimal((dr["OriginalInvoiceAmount"]));
                    }
                    CustomerNCodeID.Value = Convert.ToInt64(dr["CustomerNCodeID"]);

                    string tmpInvalid;
                    // A null or blank overall audit flag counts as "0". Any nonzero value means
                    // the invoice is already audited, and text that is not a number throws inside
                    // Convert.ToInt32.
                    if (dr["BillVersionDone"] == DBNull.Value || dr["BillVersionDone"].ToString().TrimEnd() == "")
                    {
                        tmpInvalid = "0";
                    }
                    else
                    {
                        tmpInvalid = dr["BillVersionDone"].ToString().TrimEnd();
                    }
                    if (Convert.ToInt32(tmpInvalid) != 0)
                    {
                        throw new Exception("该订单已审核，无法再次进行审核！");
                    }

                    // This check runs after the overall audit check, so a cancelled invoice that
                    // is also audited reports the already-audited message.
                    if (isCanceled == 1)
                    {
                        throw new Exception("该订单[" + InvoiceNo.Value + "]已作废，无法执行审核操作！");
                    }

                    // Type 1 is the first audit and type 2 the second. Other values pass both
                    // checks. For example, type 2 with BillVersionDone1 = 1 and BillVersionDone2 =
                    // 0 passes.
                    if (VersionDoneType.Value == 1 && BillVersionDone.Value == 1)
                    {
                        throw new Exception("该订单已执行一审，无法再次进行审核！");
                    }
                    if (VersionDoneType.Value == 2 && BillVersionDone2.Value == 1)
                    {
                        throw new Exception("该订单已执行二审，无法再次进行审核！");
                    }
                }
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }


            DataTable dt1;
            dt1 = (DataTable)mSMInvoiceDetail.GetInvoiceDetailId(args, default(CYSAREX.DWPUB.BLL.t_BigID), InvoiceNo); //根据销售单号查找销售单

            try
            {
                // An invoice with no detail rows cannot be audited.
                if (dt1.Rows.Count <= 0)
                {
                    throw new Exception("审核单据时未成功!请输入至少一条明细");
                }
            }
            finally
            {
                if (dt1 != null)
                {
                    dt1.Dispose();
                }
            }

            // The audit write runs in a transaction only after every check above has passed.
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate execInTransDelegate = new ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate(state.ApplySuperBillVersion);
            ZENROVIO.DALProfile.DBHelper.ExecInTrans(args, execInTransDelegate);

            // The refresh starts after the transaction returns and outside it. It passes a default
            // big id and status 0.
            mBLLAutoFlesh.StartReFlesh(args, InvoiceNo, default(CYSAREX.DWPUB.BLL.t_BigID), new CYSAREX.DWPUB.BLL.t_Status((byte)0));
        }

        #endregion

    }
}
