/*
 * Nested helper classes of BLLSMInvoiceDetail that each hold the arguments of one invoice-detail
 * operation in public fields and run it against a caller-supplied DALExecuteArgs. The caller fills
 * the fields, including Owner, before calling the Run method, since every step goes through
 * Owner's own methods or its mSMInvoiceDetail object. The steps inside each Run method are ordered
 * calls that share the same DALExecuteArgs.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLSM
{
  public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
  {
    private sealed partial class DeleteHelper
    {
      /// <summary>
      /// Passes every argument unchanged to p_BLL.Delete, so p_BLL must not be null.
      /// </summary>
      internal static void DeleteBomHeader(IBLLMMBOMHeaderAndPram p_BLL, DALExecuteArgs s_DALExecArgs,
        t_BigID p_ID, t_nUser p_User, t_BigID p_ParentID)
      {
        p_BLL.Delete(s_DALExecArgs, p_ID, p_User, p_ParentID);
      }
    }

    #region UnAllowProduce
    /// <summary>
    /// All four fields are read by RunUnAllowProduceFlow, and a null Owner makes it throw on its
    /// first call.
    /// </summary>
    private sealed class AllowProduceContext
    {
      public t_BigID InvoiceId;
      public t_BigID DetailId;
      public t_Status Status;
      public BLLSMInvoiceDetail Owner;

      /// <summary>
      /// 明细行不允许生产
      /// </summary>
      /// <param name="s_DALExecArgs"></param>
      internal void RunUnAllowProduceFlow(DALExecuteArgs s_DALExecArgs)
      {
        #region 明细表
        // The detail rows are updated first, so the check below sees the new flag values.
        Owner.mSMInvoiceDetail.UnAllowProduce2(s_DALExecArgs, InvoiceId);
        #endregion

        #region 主表
        //若所有SMInvoiceDetail.AllowProduceFlag均为false，则更新SMInvoiceHeader.UnAllowProduceFlag = ture。
        if (!Owner.mSMInvoiceDetail.ValidateIfAllUnAllowProduce(s_DALExecArgs, DetailId))
          return;

        // When Status.Value is 4 the header is left unchanged, even if every detail row is now not
        // allowed to produce.
        if (Status.Value != 4)
        {
          // The header business object is fetched by the numeric key 1000500 and cast, so the cast
          // throws if another type comes back.
          IBLLSMInvoiceHeader bLLSMInvoiceHeader = (IBLLSMInvoiceHeader)BLLHelper.RaiseGetBLLObjectEvent(1000500);
          // A default id goes in the first id argument and DetailId in the second.
          bLLSMInvoiceHeader.UnAllowProduce(s_DALExecArgs, default(t_BigID), DetailId);
        }
        #endregion
      }
    }
    #endregion

    #region OutStockPlan
    private sealed class OutStockPlanClosure
    {
      public t_BigID InvoiceId;
      public t_BigID DetailId;
      /// <summary>
      /// Quantity1 to Quantity8 are passed in this order as the positional quantity arguments of
      /// OutStockPlan and OutStockFact.
      /// </summary>
      public t_Qty Quantity1;
      public t_Qty Quantity2;
      public t_Qty Quantity3;
      public t_Qty Quantity4;
      public t_Qty Quantity5;
      public t_Qty Quantity6;
      public t_Qty Quantity7;
      public t_Qty Quantity8;
      public t_DTSmall PlanDate;
      public BLLSMInvoiceDetail Owner;

      /// <summary>
      /// 撤销出库后重新生成出库计划
      /// </summary>
      /// <param name="s_DALExecArgs"></param>
      internal void RunOutStockPlan(DALExecuteArgs s_DALExecArgs)
      {
        // The existing out-stock is undone before the plan is rebuilt with the new quantities and
        // PlanDate.
        Owner.UnOutStock(s_DALExecArgs, InvoiceId, DetailId);
        Owner.OutStockPlan(s_DALExecArgs, InvoiceId, DetailId, Quantity1, Quantity2, Quantity3, Quantity4,
          Quantity5, Quantity6, Quantity7, Quantity8, PlanDate);
      }
    }
    #endregion

    #region OutStock
    private sealed class OutStockFactClosure
    {
      public t_BigID InvoiceId;
      public t_BigID DetailId;
      public t_Qty Quantity1;
      public t_Qty Quantity2;
      public t_Qty Quantity3;
      public t_Qty Quantity4;
      public t_Qty Quantity5;
      public t_Qty Quantity6;
      public t_Qty Quantity7;
      public t_Qty Quantity8;
      public t_DTSmall PlanDate;
      public BLLSMInvoiceDetail Owner;

      /// <summary>
      /// 出库计划、实际出库及出库
      /// </summary>
      /// <param name="s_DALExecArgs"></param>
      internal void RunOutStockFact(DALExecuteArgs s_DALExecArgs)
      {
        // The plan is written first, then the actual out-stock from the same quantities.
        Owner.OutStockPlan(s_DALExecArgs, InvoiceId, DetailId, Quantity1, Quantity2, Quantity3, Quantity4,
          Quantity5, Quantity6, Quantity7, Quantity8, PlanDate);
        Owner.OutStockFact(s_DALExecArgs, InvoiceId, DetailId, Quantity1, Quantity2, Quantity3, Quantity4,
          Quantity5, Quantity6, Quantity7, Quantity8, PlanDate);
        // OutStock receives only Quantity1 and default values for its three flags.
        Owner.OutStock(s_DALExecArgs, InvoiceId, DetailId, default(t_Bool), default(t_Bool), default(t_Bool), Quantity1);
      }
    }
    #endregion

    #region SMInvoiceDetailWPDoorInfo_Update
    private sealed class DoorInfoUpdateContext
    {
      public t_BigID DetailId;
      public t_nDesc Description1;
      public t_nDesc Description2;
      public t_nDesc Description3;
      public BLLSMInvoiceDetail Owner;

      /// <summary>
      /// 对SMInvoiceDetail添加WPDoorid和WPDoorCode。
      /// </summary>
      /// <param name="s_DALExecArgs"></param>
      internal void RunWpDoorInfoUpdate(DALExecuteArgs s_DALExecArgs)
      {
        // All three descriptions are passed straight to the detail data object for the row given
        // by DetailId.
        Owner.mSMInvoiceDetail.SMInvoiceDetailWPDoorInfo_Update(s_DALExecArgs, DetailId, Description1, Description2, Description3);
      }
    }
    #endregion
  }
}
