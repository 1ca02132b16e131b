/*
 * Runs the confirm, unconfirm, one-key allow-produce and cancel steps for an order, and changes
 * its preference bill. Each public method except the last fills a small context object, setting
 * Owner to this instance, HeaderId from SessionID and ProfileId from InvoiceNo. It then binds one
 * of that object's methods to a DBHelper.ExecInTransDelegate and passes it with args to
 * DBHelper.ExecInTrans. The two undo methods first throw if any detail row has IsPlanned equal to
 * 1. Confirm4Simple runs only when a header row exists.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IDALBD;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.IDALIM;
using ZENROVIO.IDALPM;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IDALPT;
using ZENROVIO.IBLLSL;
using ZENROVIO.DALFactorySN;
using ZENROVIO.IBLLSN;
using ZENROVIO.IDALSN;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLPT;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 订单头 - 业务逻辑 。
    /// </summary>
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSM.IBLLSMInvoiceHeader
    {
        /// <summary>
        /// 取消确认并算料 - 简单
        /// 订单下如果已存在派单的生产单则不能取消确认并算料
        /// </summary>
        public void UnSubmitToCal4Simple(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            RollbackSteps steps = new RollbackSteps();
            steps.Owner = this;
            steps.HeaderId = SessionID;
            steps.ProfileId = InvoiceNo;

            DataTable detailTable = (DataTable)CallGetDetailByInvoiceNoFew(mSMInvoiceDetail, args, steps.HeaderId, steps.ProfileId);
            // One t_Bool is reused for every row, and each pass overwrites it from the current row
            // before the test.
            t_Bool isPlanned = default(t_Bool);
            foreach (DataRow row in detailTable.Rows)
            {
                isPlanned.SetValueWithObject(row["IsPlanned"]);
                if (isPlanned.Value == 1)
                {
                    // The first planned row throws before any delegate is built, so
                    // ExecuteRollback never runs for such an order.
                    throw new Exception("该订单存在已派单的生产单，不能取消确认并算料");
                }
            }

            // The delegate is bound to steps, so Owner and both ids must already be assigned above
            // when ExecInTrans calls it.
            DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(steps.ExecuteRollback);
            DBHelper.ExecInTrans(args, execDelegate);
        }

        /// <summary>
        /// 确认并算料 - 简单
        /// </summary>
        public void Confirm4Simple(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            ConfirmSimpleState state = new ConfirmSimpleState();
            state.Owner = this;
            state.HeaderId = SessionID;
            state.ProfileId = InvoiceNo;

            // The table is disposed when the block ends. If no header row comes back for
            // InvoiceNo, the method returns quietly without doing anything.
            using (DataTable headerTable = (DataTable)mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, state.ProfileId))
            {
                if (headerTable.Rows.Count > 0)
                {
                    DataRow headerRow = headerTable.Rows[0];
                    ApprovalSteps steps = new ApprovalSteps();
                    // The state object carries Owner and both ids into the approval steps through
                    // Context.
                    steps.Context = state;
                    // DBNull, or a value that is blank after trimming trailing spaces, becomes 0.
                    // Otherwise the trimmed text is parsed, so "1 " becomes 1, and non-numeric
                    // text makes Convert.ToInt32 throw.
                    steps.AllowProduce3 = Convert.ToInt32(headerRow["IsAllowProduce"] == DBNull.Value || headerRow["IsAllowProduce"].ToString().TrimEnd() == "" ? "0" : headerRow["IsAllowProduce"].ToString().TrimEnd());
                    // PreferenceBill must convert to a byte in the range 0 to 255, and it is
                    // wrapped as a nullable byte inside a t_Status.
                    steps.Status = new t_Status(new byte?(Convert.ToByte(headerRow["PreferenceBill"])));

                    DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(steps.ExecuteApproval);
                    DBHelper.ExecInTrans(args, execDelegate);
                }
            }
        }

        /// <summary>
        /// 取消订单确认
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        public void UnConfirm4Simple(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            UnConfirmSimpleState state = new UnConfirmSimpleState();
            state.Owner = this;
            state.HeaderId = SessionID;
            state.ProfileId = InvoiceNo;

            // This is the same planned-detail check, with the same message as
            // UnSubmitToCal4Simple, and it runs before ExecuteUndo is bound.
            DataTable detailTable = (DataTable)CallGetDetailByInvoiceNoFew(mSMInvoiceDetail, args, state.HeaderId, state.ProfileId);
            t_Bool isPlanned = default(t_Bool);
            foreach (DataRow row in detailTable.Rows)
            {
                isPlanned.SetValueWithObject(row["IsPlanned"]);
                if (isPlanned.Value == 1)
                {
                    throw new Exception("该订单存在已派单的生产单，不能取消确认并算料");
                }
            }

            DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(state.ExecuteUndo);
            DBHelper.ExecInTrans(args, execDelegate);
        }

        /// <summary>
        /// 一键确认
        /// </summary>
        /// <param name="InvoiceNo"></param>
        public void OneKeyAllowProduce(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo, t_DTSmall VersionDoneTime)
        {
            OneKeyAllowProduceContext context = new OneKeyAllowProduceContext();
            context.Owner = this;
            context.HeaderId = SessionID;
            context.ProfileId = InvoiceNo;
            // VersionDoneTime reaches the submit step only through SubmitDate, and it is not
            // checked here.
            context.SubmitDate = VersionDoneTime;
            DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(context.ExecuteSubmit);
            DBHelper.ExecInTrans(args, execDelegate);
        }

        /// <summary>
        /// 取消一键确认
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        public void CancelOneKeyAllowProduce(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            CancelOneKeyAllowProduceContext context = new CancelOneKeyAllowProduceContext();
            context.Owner = this;
            context.HeaderId = SessionID;
            context.ProfileId = InvoiceNo;
            // Unlike the undo methods, no planned-detail check runs before the cancel delegate is
            // executed.
            DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(context.ExecuteCancel);
            DBHelper.ExecInTrans(args, execDelegate);
        }

        /// <summary>
        /// 改变订单优先顺序
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <param name="PreferenceBill"></param>
        public void BLLSMInvoiceHeader_ChangePreferenceBill(DALExecuteArgs args, t_BigID InvoiceNo, t_Status PreferenceBill)
        {
            // Forwards straight to CallChangePreferenceBill with mSMInvoiceHeader. It takes no
            // session id and is not wrapped in DBHelper.ExecInTrans here.
            CallChangePreferenceBill(mSMInvoiceHeader, args, InvoiceNo, PreferenceBill);
        }
    }//end BLLSMInvoiceHeader
}//end namespace
