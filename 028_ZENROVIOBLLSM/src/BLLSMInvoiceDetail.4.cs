using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.BLLSM;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using ZENROVIO.IDALIM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IBLLPT;


namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
    {
        /// <summary>
        /// 计划发货更新
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="CurrentOutStockPlanQty">本次计划发货数量</param>
        /// <param name="CurrentFramOutStockPlanQty">本次门框计划发货数量</param>
        /// <param name="CurrentFanOutStockPlanQty">本次门板计划发货数量</param>
        /// <param name="CurrentGlassOutStockPlanQty">本次玻璃计划发货数量</param>
        /// <param name="CurrentBoardOutStockPlanQty">本次板材计划发货数量</param>
        /// <param name="CurrentWaistOutStockPlanQty">本次腰头计划发货数量</param>
        /// <param name="CurrentFittingOutStockPlanQty">本次成品计划发货数量</param>
        /// <param name="CurrentOtherOutStockPlanQty">本次其他计划发货数量</param>
        /// <param name="OutStockPlanTime">计划发货时间</param>
        public void OutStockPlan(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID, t_Qty CurrentOutStockPlanQty, t_Qty CurrentFramOutStockPlanQty, t_Qty CurrentFanOutStockPlanQty, t_Qty CurrentGlassOutStockPlanQty, t_Qty CurrentBoardOutStockPlanQty, t_Qty CurrentWaistOutStockPlanQty, t_Qty CurrentFittingOutStockPlanQty, t_Qty CurrentOtherOutStockPlanQty, t_DTSmall OutStockPlanTime)
        {
            // Both bill checks run before the try block and before the detail row is read, so if
            // either throws, no table has been created and the finally block has nothing to
            // dispose.
            VerifyBillNotModified(mIBLLSMModifyBillHeader, args, InvoiceDetailID);
            VerifyBillIsClosed(args, InvoiceDetailID);
            // NoticeID starts empty and is filled from the detail row's InvoiceNo column below; it
            // is the key later handed to BillAutoComplete once the plan quantities have been
            // written.
            t_BigID NoticeID = new t_BigID();
            // The table is declared outside the try and starts as null so the finally block can
            // tell whether GetRWForUpdate ever returned a table that needs disposing.
            DataTable dtInvoiceDetail = null;
            // Every read, check and write for the plan update happens inside this try, so the
            // fetched table is disposed on both success and failure.
            try
            {
                #region ////校验计划发货数是否满足条件
                //获取
                dtInvoiceDetail = (DataTable)mSMInvoiceDetail.GetRWForUpdate(args, SessionID, InvoiceDetailID);//明细
                // An empty result stops the update with an exception; when several rows come back,
                // only Rows[0] is read from here on.
                if (dtInvoiceDetail.Rows.Count <= 0) { throw (new Exception("找不到该明细行！")); }

                // This permission check has to follow the fetch because the customer key comes
                // from the detail row. It checks the calling user against that customer with
                // status 4.
                mSBPermissionCustomerData.VerifyPermissionByWhere(args, new t_nUser(UserID(args)), new t_BigID(dtInvoiceDetail.Rows[0]["CustomerNCodeID"]), new t_Status((byte)4));
                // Convert.ToInt64 on a DBNull InvoiceNo throws InvalidCastException, so the row
                // must carry an invoice number before any quantity is checked.
                NoticeID.Value = Convert.ToInt64(dtInvoiceDetail.Rows[0]["InvoiceNo"]);

                // A null quantity for any of the seven parts counts as zero, so the caller may
                // send only the parts being planned this time.
                decimal dCurrentFramOutStockPlanQty = CurrentFramOutStockPlanQty.Value ?? 0;
                decimal dCurrentFanOutStockPlanQty = CurrentFanOutStockPlanQty.Value ?? 0;
                decimal dCurrentGlassOutStockPlanQty = CurrentGlassOutStockPlanQty.Value ?? 0;
                decimal dCurrentBoardOutStockPlanQty = CurrentBoardOutStockPlanQty.Value ?? 0;
                decimal dCurrentWaistOutStockPlanQty = CurrentWaistOutStockPlanQty.Value ?? 0;
                decimal dCurrentFittingOutStockPlanQty = CurrentFittingOutStockPlanQty.Value ?? 0;
                decimal dCurrentOtherOutStockPlanQty = CurrentOtherOutStockPlanQty.Value ?? 0;
                // The total for this call is the sum of the seven part quantities. For example,
                // frame 2, fan 3 and the rest null gives 5.
                decimal dCurrentOutStockPlanQty = dCurrentFramOutStockPlanQty + dCurrentFanOutStockPlanQty + dCurrentGlassOutStockPlanQty + dCurrentBoardOutStockPlanQty + dCurrentWaistOutStockPlanQty + dCurrentFittingOutStockPlanQty + dCurrentOtherOutStockPlanQty;

                // Each stored quantity becomes 0 when it is DBNull or text that is blank after
                // TrimEnd. Otherwise the text is parsed with Convert.ToDecimal, which throws
                // FormatException on non-numeric text. These seven are the quantities already
                // shipped for each part.
                decimal dFramOutStockFactQty = (dtInvoiceDetail.Rows[0]["FramOutStockFactQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["FramOutStockFactQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["FramOutStockFactQty"].ToString().TrimEnd());
                decimal dFanOutStockFactQty = (dtInvoiceDetail.Rows[0]["FanOutStockFactQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["FanOutStockFactQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["FanOutStockFactQty"].ToString().TrimEnd());
                decimal dGlassOutStockFactQty = (dtInvoiceDetail.Rows[0]["GlassOutStockFactQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["GlassOutStockFactQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["GlassOutStockFactQty"].ToString().TrimEnd());
                decimal dBoardOutStockFactQty = (dtInvoiceDetail.Rows[0]["BoardOutStockFactQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["BoardOutStockFactQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["BoardOutStockFactQty"].ToString().TrimEnd());
                decimal dWaistOutStockFactQty = (dtInvoiceDetail.Rows[0]["WaistOutStockFactQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["WaistOutStockFactQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["WaistOutStockFactQty"].ToString().TrimEnd());
                decimal dFittingOutStockFactQty = (dtInvoiceDetail.Rows[0]["FittingOutStockFactQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["FittingOutStockFactQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["FittingOutStockFactQty"].ToString().TrimEnd());
                decimal dOtherOutStockFactQty = (dtInvoiceDetail.Rows[0]["OtherOutStockFactQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["OtherOutStockFactQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["OtherOutStockFactQty"].ToString().TrimEnd());

                // These are the per-part plan quantities already stored on the row; the new values
                // for this call are added to them.
                decimal dInvoiceDetailFramOutStockPlanQty = (dtInvoiceDetail.Rows[0]["FramOutStockPlanQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["FramOutStockPlanQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["FramOutStockPlanQty"].ToString().TrimEnd());
                decimal dInvoiceDetailFanOutStockPlanQty = (dtInvoiceDetail.Rows[0]["FanOutStockPlanQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["FanOutStockPlanQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["FanOutStockPlanQty"].ToString().TrimEnd());
                decimal dInvoiceDetailGlassOutStockPlanQty = (dtInvoiceDetail.Rows[0]["GlassOutStockPlanQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["GlassOutStockPlanQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["GlassOutStockPlanQty"].ToString().TrimEnd());
                decimal dInvoiceDetailBoardOutStockPlanQty = (dtInvoiceDetail.Rows[0]["BoardOutStockPlanQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["BoardOutStockPlanQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["BoardOutStockPlanQty"].ToString().TrimEnd());
                decimal dInvoiceDetailWaistOutStockPlanQty = (dtInvoiceDetail.Rows[0]["WaistOutStockPlanQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["WaistOutStockPlanQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["WaistOutStockPlanQty"].ToString().TrimEnd());
                decimal dInvoiceDetailFittingOutStockPlanQty = (dtInvoiceDetail.Rows[0]["FittingOutStockPlanQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["FittingOutStockPlanQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["FittingOutStockPlanQty"].ToString().TrimEnd());
                decimal dInvoiceDetailOtherOutStockPlanQty = (dtInvoiceDetail.Rows[0]["OtherOutStockPlanQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["OtherOutStockPlanQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["OtherOutStockPlanQty"].ToString().TrimEnd());

                // These are the stored plan total, the shipped total and SNQty; SNQty is the cap
                // on the cumulative plan total.
                decimal dInvoiceDetailOutStockPlanQty = (dtInvoiceDetail.Rows[0]["OutStockPlanQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["OutStockPlanQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["OutStockPlanQty"].ToString().TrimEnd());
                decimal dOutStockFactQty = (dtInvoiceDetail.Rows[0]["OutStockFactQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["OutStockFactQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["OutStockFactQty"].ToString().TrimEnd());
                decimal dSNQty = (dtInvoiceDetail.Rows[0]["SNQty"] == System.DBNull.Value || dtInvoiceDetail.Rows[0]["SNQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dtInvoiceDetail.Rows[0]["SNQty"].ToString().TrimEnd());

                // The upper bound applies only to the total, and equality passes. With SNQty 10
                // and a stored plan of 6, a current total of 5 gives 11 and throws, while 4 gives
                // 10 and passes. No part has its own upper limit here.
                if ((dCurrentOutStockPlanQty + dInvoiceDetailOutStockPlanQty) > dSNQty)
                { throw (new Exception("本次输入的计划发货数与累计计划发货数的和大于标签数，发货失败！")); }

                // Current quantities may be negative and lower the plan, but the cumulative total
                // may not fall below what has already shipped. With a stored plan of 8 and 5
                // shipped, a current total of -4 gives 4 and throws.
                if ((dCurrentOutStockPlanQty + dInvoiceDetailOutStockPlanQty) < dOutStockFactQty)
                { throw (new Exception("本次输入的计划发货总数与累计计划发货总数的和小于累计实际发货总数，发货失败！")); }

                // Each part has the same lower bound as the total. For example, a stored frame
                // plan of 3, 3 frames shipped and a current frame quantity of -1 gives 2, which is
                // less than 3 and throws.
                if ((dCurrentFramOutStockPlanQty + dInvoiceDetailFramOutStockPlanQty) < dFramOutStockFactQty)
                { throw (new Exception("本次输入的门框计划发货数与累计门框计划发货数的和小于累计门框实际发货数，发货失败！")); }

                if ((dCurrentFanOutStockPlanQty + dInvoiceDetailFanOutStockPlanQty) < dFanOutStockFactQty)
                { throw (new Exception("本次输入的门扇计划发货数与累计门扇计划发货数的和小于累计门扇实际发货数，发货失败！")); }

                // These checks run in a fixed order and the first failure throws with that part's
                // message, so a later part is not reported while an earlier one fails.
                if ((dCurrentGlassOutStockPlanQty + dInvoiceDetailGlassOutStockPlanQty) < dGlassOutStockFactQty)
                { throw (new Exception("本次输入的玻璃计划发货数与累计玻璃计划发货数的和小于累计玻璃实际发货数，发货失败！")); }

                if ((dCurrentBoardOutStockPlanQty + dInvoiceDetailBoardOutStockPlanQty) < dBoardOutStockFactQty)
                { throw (new Exception("本次输入的板材计划发货数 与 累计板材计划发货数的和小于累计板材实际发货数，发货失败！")); }

                if ((dCurrentWaistOutStockPlanQty + dInvoiceDetailWaistOutStockPlanQty) < dWaistOutStockFactQty)
                { throw (new Exception("本次输入的腰头计划发货数与累计腰头计划发货数的和小于累计腰头实际发货数，发货失败！")); }

                if ((dCurrentFittingOutStockPlanQty + dInvoiceDetailFittingOutStockPlanQty) < dFittingOutStockFactQty)
                { throw (new Exception("本次输入的配件计划发货数与累计配件计划发货数的和小于累计配件实际发货数，发货失败！")); }

                // This is the last check. Because every check comes before the write below, any
                // failure leaves the stored plan quantities untouched by this method.
                if ((dCurrentOtherOutStockPlanQty + dInvoiceDetailOtherOutStockPlanQty) < dOtherOutStockFactQty)
                { throw (new Exception("本次输入的其他计划发货数与累计其他计划发货数的和小于累计其他实际发货数，发货失败！")); }
                #endregion

                #region //进行计划发货更新
                // The values written are cumulative, not the increments for this call. The total
                // is stored plan plus current, for example 6 + 4 = 10. The total is written as
                // sent, so it is not rebuilt from the stored part columns.
                t_Qty OutStockPlanQty = new t_Qty();
                OutStockPlanQty.Value = dCurrentOutStockPlanQty + dInvoiceDetailOutStockPlanQty;
                t_Qty FramOutStockPlanQty = new t_Qty();
                // The same stored-plus-current sum is built for each part, for example a stored
                // frame plan of 3 plus a current 2 gives 5 frames.
                FramOutStockPlanQty.Value = dCurrentFramOutStockPlanQty + dInvoiceDetailFramOutStockPlanQty;
                t_Qty FanOutStockPlanQty = new t_Qty();
                FanOutStockPlanQty.Value = dCurrentFanOutStockPlanQty + dInvoiceDetailFanOutStockPlanQty;
                t_Qty GlassOutStockPlanQty = new t_Qty();
                GlassOutStockPlanQty.Value = dCurrentGlassOutStockPlanQty + dInvoiceDetailGlassOutStockPlanQty;
                t_Qty BoardOutStockPlanQty = new t_Qty();
                BoardOutStockPlanQty.Value = dCurrentBoardOutStockPlanQty + dInvoiceDetailBoardOutStockPlanQty;
                t_Qty WaistOutStockPlanQty = new t_Qty();
                WaistOutStockPlanQty.Value = dCurrentWaistOutStockPlanQty + dInvoiceDetailWaistOutStockPlanQty;
                t_Qty FittingOutStockPlanQty = new t_Qty();
                FittingOutStockPlanQty.Value = dCurrentFittingOutStockPlanQty + dInvoiceDetailFittingOutStockPlanQty;
                t_Qty OtherOutStockPlanQty = new t_Qty();
                OtherOutStockPlanQty.Value = dCurrentOtherOutStockPlanQty + dInvoiceDetailOtherOutStockPlanQty;

                // All eight cumulative quantities and the caller's OutStockPlanTime are passed to
                // the data layer in one call.
                mSMInvoiceDetail.OutStockPlan(args, SessionID, InvoiceDetailID, OutStockPlanQty, FramOutStockPlanQty, FanOutStockPlanQty, GlassOutStockPlanQty, BoardOutStockPlanQty, WaistOutStockPlanQty, FittingOutStockPlanQty, OtherOutStockPlanQty, OutStockPlanTime);
                // The status change follows the quantity write and uses a flag built from 1. After
                // it, the invoice keyed by NoticeID goes to BillAutoComplete, which runs only when
                // every check and both writes have succeeded.
                ChangeOutStockPlanStatus2(mSMInvoiceDetail, args, InvoiceDetailID, new t_Bool((byte)1));
                #endregion

                //自动完成单据
                BillAutoComplete(args, NoticeID);
            }
            finally
            {
                // The fetched table is disposed whether the update succeeded or threw. The null
                // test covers a failure in GetRWForUpdate itself, where no table was ever
                // assigned.
                if (dtInvoiceDetail != null) { dtInvoiceDetail.Dispose(); }
            }
        }
    }
}
