/*
 * Runs the stock bill header's status changes: reversing price approval, completing and
 * un-completing, cancelling and un-cancelling. It also passes through calls that make stock take
 * effect and that fetch a header with its details. Each status method reads the header row through
 * mIMStockBillHeader.GetHeaderForUpdate and checks the row's flags before calling the matching
 * write on mIMStockBillHeader. In the four complete and cancel methods, mBDBill verifies the
 * transition between the read and the write. The same DALExecuteArgs is passed to every call, and
 * a non-null fetched DataTable is disposed in a finally block whether the operation succeeds or
 * throws.
 */
using System;
using System.Data;
using System.Transactions;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.IDALIM;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLIM;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryBD;
using CYSAREX.DWPUB.Contants;


namespace ZENROVIO.BLLIM
{
	//单据已审核.单据已执行.单据已作废
    public partial class BLLStockBillHeader : BLLObjectBase, IBLLStockBillHeader
    {
        #region 确认单价
        /// <summary>
        /// 反确认单价
        /// </summary>
        /// <param name="args"></param>
        /// <param name="StockBillNo"></param>
        public void UnApprovePrice(DALExecuteArgs args, t_BigID StockBillNo)
        {
            DataTable aTable = null;
            try
            {
                // The header is read first so its flags can be checked before anything changes.
                // The checks run only when a row comes back, so an empty result skips both checks
                // and still reaches the update below.
                aTable = (DataTable)mIMStockBillHeader.GetHeaderForUpdate(args, StockBillNo);
                if (aTable.Rows.Count > 0)
                {
                    t_Status aApproveStatus = new t_Status(aTable.Rows[0]["ApproveStatus"]);
                    // Convert.ToByte throws on DBNull, so IsCompleted and IsApprovePrice must be
                    // non-null here. Complete and the other methods instead keep default values
                    // for null columns.
                    t_Bool aIsComplet = new t_Bool(Convert.ToByte(aTable.Rows[0]["IsCompleted"]));
                    t_Bool aIsApprovePrice = new t_Bool(Convert.ToByte(aTable.Rows[0]["IsApprovePrice"]));
                    // The completed check comes first, so a bill with IsCompleted=1 and
                    // IsApprovePrice=0 gets the completed-bill message, not the never-approved
                    // one.
                    if (aIsComplet.Value == 1)
                    {
                        throw new Exception("该库存单已结单，无法取消确认单价，请先对该入库单进行反结单操作。");
                    }
                    if (aIsApprovePrice.Value == 0)
                    {
                        throw new Exception("该库存单未执行确认单价，无法取消确认单价。");
                    }
                }
            }
            finally
            {
                if (aTable != null)
                {
                    aTable.Dispose();
                }
            }
            // Runs after the finally block has disposed the table, since only the row values were
            // needed. An exception from either check skips this write.
            this.mIMStockBillHeader.UnApprovePrice(args, StockBillNo);
        }
        #endregion

        #region 结单处理
        /// <summary>
        /// 结单处理
        /// </summary>
        /// <param name="args"></param>
        /// <param name="StockBillNo"></param>
        public void Complete(DALExecuteArgs args, t_BigID SessionID, t_BigID StockBillNo)
        {
            // Unlike UnApprovePrice, a missing header is an error here: a null table and a table
            // with no rows both raise the same "document no longer exists" exception.
            DataTable aTable = (DataTable)this.mIMStockBillHeader.GetHeaderForUpdate(args, StockBillNo);
            try
            {
                if (aTable == null)
                {
                    throw new Exception("单据已不存在");
                }
                if (aTable.Rows.Count == 0)
                {
                    throw new Exception("单据已不存在");
                }
                DataRow aRow = aTable.Rows[0];
                t_ID aBDBillClassID = new t_ID();
                // A DBNull column leaves its typed value at the default from its parameterless
                // constructor instead of failing, so the verifier sees unset flags as defaults.
                if (aRow["BDBillClassID"] != System.DBNull.Value)
                {
                    aBDBillClassID.SetValueWithObject(aRow["BDBillClassID"]);
                }
                t_Bool aIsCanceled = new t_Bool();
                if (aRow["IsCanceled"] != System.DBNull.Value)
                {
                    aIsCanceled.SetValueWithObject(aRow["IsCanceled"]);
                }
                t_Bool aIsCompleted = new t_Bool();
                if (aRow["IsCompleted"] != System.DBNull.Value)
                {
                    aIsCompleted.SetValueWithObject(aRow["IsCompleted"]);
                }
                t_Status aApproveStatus = new t_Status();
                if (aRow["ApproveStatus"] != System.DBNull.Value)
                {
                    aApproveStatus.SetValueWithObject(aRow["ApproveStatus"]);
                }
                t_Bool aBillVersionDone = new t_Bool();
                if (aRow["BillVersionDone"] != System.DBNull.Value)
                {
                    aBillVersionDone.SetValueWithObject(aRow["BillVersionDone"]);
                }
                // GetUser's result is cast to string, so a non-string user object throws
                // InvalidCastException before verification runs.
                t_nUser aOperator = new t_nUser((string)args.GetUser());
                // Verification gets the full state (class, version flag, approval, completed,
                // cancelled) and runs before the header write. An exception from it therefore
                // leaves the header untouched.
                this.mBDBill.Bill_CompleteVerify(args, SessionID, aOperator, aBDBillClassID,
                    aBillVersionDone, aApproveStatus,
                    aIsCompleted, aIsCanceled);
                // Reached only when Bill_CompleteVerify returns normally.
                this.mIMStockBillHeader.Complete(args, StockBillNo);
            }
            finally
            {
                if (aTable != null)
                {
                    aTable.Dispose();
                }
            }

        }
        #endregion

        #region 反结单处理
        /// <summary>
        /// 反结单处理
        /// </summary>
        /// <param name="args"></param>
        /// <param name="StockBillNo"></param>
        public void UnComplete(DALExecuteArgs args,t_BigID SessionID, t_BigID StockBillNo)
        {
            // Same sequence as Complete: read, null and empty checks, default-on-DBNull
            // conversion, then verification by Bill_UnCompleteVerify.
            DataTable aTable = (DataTable)this.mIMStockBillHeader.GetHeaderForUpdate(args, StockBillNo);
            try
            {
                if (aTable == null)
                {
                    throw new Exception("单据已不存在");
                }
                if (aTable.Rows.Count == 0)
                {
                    throw new Exception("单据已不存在");
                }
                DataRow aRow = aTable.Rows[0];
                t_ID aBDBillClassID = new t_ID();
                if (aRow["BDBillClassID"] != System.DBNull.Value)
                {
                    aBDBillClassID.SetValueWithObject(aRow["BDBillClassID"]);
                }
                t_Bool aIsCanceled = new t_Bool();
                if (aRow["IsCanceled"] != System.DBNull.Value)
                {
                    aIsCanceled.SetValueWithObject(aRow["IsCanceled"]);
                }
                t_Bool aIsCompleted = new t_Bool();
                if (aRow["IsCompleted"] != System.DBNull.Value)
                {
                    aIsCompleted.SetValueWithObject(aRow["IsCompleted"]);
                }
                t_Status aApproveStatus = new t_Status();
                if (aRow["ApproveStatus"] != System.DBNull.Value)
                {
                    aApproveStatus.SetValueWithObject(aRow["ApproveStatus"]);
                }
                t_Bool aBillVersionDone = new t_Bool();
                if (aRow["BillVersionDone"] != System.DBNull.Value)
                {
                    aBillVersionDone.SetValueWithObject(aRow["BillVersionDone"]);
                }
                t_nUser aOperator = new t_nUser((string)args.GetUser());
                // Receives the same arguments, in the same order, as Bill_CompleteVerify in
                // Complete, so the verifier judges the reverse transition from the same state.
                this.mBDBill.Bill_UnCompleteVerify(args, SessionID, aOperator, aBDBillClassID,
                    aBillVersionDone, aApproveStatus, aIsCompleted, aIsCanceled);
                // Reached only when Bill_UnCompleteVerify returns normally.
                this.mIMStockBillHeader.UnComplete(args, StockBillNo);
            }
            finally
            {
                if (aTable != null)
                {
                    aTable.Dispose();
                }
            }
        }
        #endregion

        #region 作废处理
        /// <summary>
        /// 作废处理
        /// </summary>
        /// <param name="args"></param>
        /// <param name="StockBillNo"></param>
        public void Cancel(DALExecuteArgs args, t_BigID SessionID, t_BigID StockBillNo)
        {
            // The typed values and the operator are built before the read. Any value not
            // overwritten from the row reaches the verifier at its default.
            t_ID aBDBillClassID = new t_ID();
            t_Status aApproveStatus = new t_Status();
            t_Bool aBillVersionDone = new t_Bool();
            t_Bool aIsCanceled = new t_Bool();
            t_Bool aIsCompleted = new t_Bool();
            t_nUser aOperator = new t_nUser((string)args.GetUser());

            DataTable aTable = (DataTable)this.mIMStockBillHeader.GetHeaderForUpdate(args, StockBillNo);
            try
            {
                // Rows[0] is read without a row-count check, so this method expects the header to
                // exist. BDBillClassID is converted with ToolFun.GetInt, not SetValueWithObject,
                // and feeds both verification and RefCancelDel.
                aBDBillClassID.Value=ToolFun.GetInt(aTable.Rows[0]["BDBillClassID"]);
                DataRow aRow = aTable.Rows[0];
                if (aRow["BillVersionDone"] != System.DBNull.Value)
                {
                    aBillVersionDone.SetValueWithObject(aRow["BillVersionDone"]);
                }
                if (aRow["ApproveStatus"] != System.DBNull.Value)
                {
                    aApproveStatus.SetValueWithObject(aRow["ApproveStatus"]);
                }
                if (aRow["IsCompleted"] != System.DBNull.Value)
                {
                    aIsCompleted.SetValueWithObject(aRow["IsCompleted"]);
                }
                if (aRow["IsCanceled"] != System.DBNull.Value)
                {
                    aIsCanceled.SetValueWithObject(aRow["IsCanceled"]);
                }
                // Must succeed before any write, since both the header cancel and the reference
                // call below follow it.
                this.mBDBill.Bill_CancelVerify(args, SessionID, aOperator, aBDBillClassID,
                    aBillVersionDone, aApproveStatus, aIsCompleted, aIsCanceled);
                // The header is cancelled before RefCancelDel is called with the same args, bill
                // class and bill number.
                this.mIMStockBillHeader.Cancel(args, StockBillNo);
                this.mBDBill.RefCancelDel(args, aBDBillClassID, StockBillNo);
            }
            finally
            {
                if (aTable != null)
                {
                    aTable.Dispose();
                }
            }
        }
        #endregion

        #region 反作废处理
        /// <summary>
        /// 反作废
        /// </summary>
        /// <param name="args"></param>
        /// <param name="StockBillNo"></param>
        public void UnCancel(DALExecuteArgs args, t_BigID SessionID, t_BigID StockBillNo)
        {
            t_ID aBDBillClassID = new t_ID();
            t_Status aApproveStatus = new t_Status();
            t_Bool aBillVersionDone = new t_Bool();
            t_Bool aIsCanceled = new t_Bool();
            t_Bool aIsCompleted = new t_Bool();
            t_nUser aOperator = new t_nUser((string)args.GetUser());

            DataTable aTable = (DataTable)this.mIMStockBillHeader.GetHeaderForUpdate(args, StockBillNo);
            try
            {
                // The class ID is set with SetValueWithObject and, unlike the other columns, has
                // no DBNull guard.
                aBDBillClassID.SetValueWithObject(aTable.Rows[0]["BDBillClassID"]); 
                DataRow aRow = aTable.Rows[0];
                if (aRow["BillVersionDone"] != System.DBNull.Value)
                {
                    aBillVersionDone.SetValueWithObject(aRow["BillVersionDone"]);
                }
                if (aRow["ApproveStatus"] != System.DBNull.Value)
                {
                    aApproveStatus.SetValueWithObject(aRow["ApproveStatus"]);
                }
                if (aRow["IsCompleted"] != System.DBNull.Value)
                {
                    aIsCompleted.SetValueWithObject(aRow["IsCompleted"]);
                }
                if (aRow["IsCanceled"] != System.DBNull.Value)
                {
                    aIsCanceled.SetValueWithObject(aRow["IsCanceled"]);
                }
                // Only the completed and cancelled flags reach Bill_UnCancelVerify. The class ID
                // read above is used afterwards for RefUnCancel.
                this.mBDBill.Bill_UnCancelVerify(args, SessionID, aOperator, aIsCompleted, aIsCanceled);
                // The header write sits between verification and the reference call, in the same
                // order as Cancel.
                this.mIMStockBillHeader.UnCancel(args, StockBillNo);
                this.mBDBill.RefUnCancel(args, aBDBillClassID, StockBillNo);
            }
            finally
            {
                if (aTable != null)
                {
                    aTable.Dispose();
                }
            }
        }
        #endregion


        #region 【2013-10-08】生效库存
        /// <summary>
        /// 生效库存
        /// </summary>
        /// <param name="args"></param>
        /// <param name="StockBillNo"></param>
        public void TakeEffect(DALExecuteArgs args, t_BigID StockBillNo, t_ID Mode, t_Bool IgnoreMinusBal)
        {
            // Pure pass-through: Mode and IgnoreMinusBal go to the data layer unchanged, with no
            // header read or verification here.
            mIMStockBillHeader.TakeEffect(args, StockBillNo, Mode, IgnoreMinusBal);
        }
        #endregion

        #region 获取单据头和明细
        /// <summary>
        /// 获取单据头和明细
        /// </summary>
        /// <param name="args"></param>
        /// <param name="Criterial"></param>
        public void GetHeaderDetailByCriterial(DALExecuteArgs args, t_nDesc Criterial)
        {
            // Nothing is returned. The DataSet is handed back by storing it in args.DataTable, so
            // callers read that property after this call.
            DataSet aDataSet = this.mIMStockBillHeader.GetHeaderDetailByCriterial(args,Criterial);
            args.DataTable = aDataSet;
        }
        #endregion
    }
}
