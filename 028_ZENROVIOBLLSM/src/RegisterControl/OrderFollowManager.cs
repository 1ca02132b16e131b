/*
 * Passes bill actions on an invoice to order-follow data routines. It does this only when
 * DisplaySMBZ is off and DisplaySMSL is on, the same flag combination CompletionUpdater uses for
 * its planning-only completion rule.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALSM;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactorySM;

namespace ZENROVIO.BLLSM.RegisterControl
{
    public class OrderFollowManager
    {
        public static RegisterProgram M_RegisterProgram = RegisterProgram.RPM4OrderLine;

        /// <summary>
        /// 订单进度跟踪方法
        /// </summary>
        /// <param name="args">DALExecuteArgs，操作参数</param>
        /// <param name="eCurrentActionType">CurrentActionType</param>
        /// <param name="InvoiceNo">t_BigID，出货单单号</param>
        /// <param name="InvoiceDetailID">t_BigID，出货单明细ID</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OrderFollowAction(ZENROVIO.DALProfile.DALExecuteArgs args,
            CurrentActionType eCurrentActionType,
            t_BigID InvoiceNo, t_BigID InvoiceDetailID)
        {
            // Any other flag combination returns before a data-access object is created.
            if (PermissionControl.DisplaySMBZ || !PermissionControl.DisplaySMSL)
            {
                return;
            }

            // A new data-access object is made on each call; the cast throws if the factory
            // returns something that is not an IDALOrderFollowManager.
            IDALOrderFollowManager dalOFM4OrderLine = (IDALOrderFollowManager)DataOpeartion.CreateOrderFollowManager();

            // Only four action types do anything; every other value falls to default and does
            // nothing.
            switch (eCurrentActionType)
            {
                case CurrentActionType.ApproveBill:
                    dalOFM4OrderLine.AutoApproveAllowProduce(args, InvoiceNo);
                    break;
                case CurrentActionType.UnAllowProcedureBill:
                    dalOFM4OrderLine.AutoUnApprove(args, InvoiceNo);
                    break;
                // Arranging a bill triggers automatic completion and un-arranging reverses it,
                // parallel to the approve/unapprove pair above.
                case CurrentActionType.ArrangeBill:
                    //增加自动完成
                    dalOFM4OrderLine.AutoComplete(args, InvoiceNo);
                    break;
                case CurrentActionType.UnArrangeBill:
                    //增加自动取消完成
                    dalOFM4OrderLine.AutoUnComplete(args, InvoiceNo);
                    break;
                default:
                    break;
            }
        }
    }
}
