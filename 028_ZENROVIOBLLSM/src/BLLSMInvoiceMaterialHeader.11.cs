/*
 * Handles the save, delete, submit and unsubmit steps of a material purchase request invoice by
 * handing the shared DALExecuteArgs to a fixed sequence of data-access members. Save writes the
 * coding number back first, then updates the header row, then two extra header fields. Submit runs
 * the longest chain. It stamps the header with the current time, reads a header summary into
 * ResultTable, and builds a bill code from that table. It may call a second Submit, then generates
 * and writes back the bill number before running version and quantity updates.
 */
#region using
using System;
using System.Data.SqlTypes;

using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySM;

using CYSAREX.DWPUB.BLL;
#endregion

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 物料申购单BLL
    /// </summary>
    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase {

        #region 暂存物料申购单

        /// <summary>
        /// 暂存物料申购单
        /// </summary>
        public void SMInvoiceMaterialHeader_Save(
            DALExecuteArgs args,
            t_nDesc CodingNumber,
            t_Desc InvoiceName,
            t_BigID InvoiceNo,
            t_nDesc Remark,
            t_BigID BillId,
            t_Status Status,
            t_BigID DetailNo,
            t_BigID VersionId,
            t_nUser Operator,
            t_BigID OwnerId,
            t_DTSmall ProcessDate,
            t_BigDesc Description,
            t_nDesc ExtraNote,
            t_BigID SourceId,
            t_nDesc Reference,
            t_nDesc Category,
            t_nDesc Model,
            t_DTSmall ModifyDate,
            t_nText Memo,
            t_nDesc Supplier,
            t_Status State,
            t_nDesc Location,
            t_Status Mode,
            t_DTSmall CreateDate,
            t_ID RowId,
            t_BigID ParentId,
            t_BigID LinkId,
            t_Status OutStockType,
            t_nDesc FittingDesc
            ) {
            // 回写单据编码
            mBDBill.UpdateBillCoding_New(
                args,
                new t_nDesc(CodingNumber.Value),
                InvoiceName,
                InvoiceNo,
                Remark,
                new t_Desc("InvoiceName"));

            // InvoiceName and Remark are used only by the coding write-back above; this header
            // update is keyed by BillId and InvoiceNo and takes the remaining fields.
            mSMInvoiceHeader.Update(
                args,
                BillId,
                InvoiceNo,
                CodingNumber,
                Status,
                DetailNo,
                VersionId,
                Operator,
                OwnerId,
                ProcessDate,
                Description,
                ExtraNote,
                SourceId,
                Reference,
                Category,
                Model,
                ModifyDate,
                Memo,
                Supplier,
                State,
                Location,
                Mode,
                CreateDate,
                RowId,
                ParentId,
                LinkId
                );

            // OutStockType and FittingDesc are not in the header Update argument list, so they are
            // written by separate calls keyed by InvoiceNo, the second naming its target field as
            // the string "DescriptionFitting".
            mSMInvoiceHeader.UpdateEXInvoiceHeaderOutStockType(args, InvoiceNo, OutStockType);
            mSMInvoiceHeader.UpdateEXInvoiceHeaderFieldValue(args, InvoiceNo, "DescriptionFitting", FittingDesc);
        }

        #endregion

        #region 删除物料申购单

        /// <summary>
        /// 删除物料申购单
        /// </summary>
        public void SMInvoiceMaterialHeader_Delete(
            DALExecuteArgs args,
            t_BigID InvoiceNo,
            t_BigID DetailNo)
        {
            // Detail rows are removed before the header, both keyed by the same InvoiceNo and
            // DetailNo pair.
            mSMInvoiceDetail.DeleteByInvoiceNo(args, InvoiceNo, DetailNo);
            mSMInvoiceHeader.Delete(args, InvoiceNo, DetailNo);
        }

        #endregion

        #region 提交物料申购单

        /// <summary>
        /// 提交物料申购单
        /// </summary>
        public void SMInvoiceMaterialHeader_Submit(
            DALExecuteArgs args,
            t_BigID InvoiceId,
            t_Table ResultTable,
            t_ID RowId,
            t_Table CodingTable,
            t_Desc BillName,
            t_nDesc BillCodingNo,
            t_Bool IsCoded,
            t_BigID LimitVersionId,
            t_Amount Amount,
            t_nDesc ProfileCode,
            t_Status InvoiceStatus)
        {
            // The submit time is taken from DateTime.Now, the local clock at the moment of the
            // call.
            mSMInvoiceHeader.SMInvoiceHeader_Submit(
                args,
                InvoiceId,
                new t_DTSmall(DateTime.Now)
                );

            // ResultTable is filled after the submit call, so it holds the header as it stands
            // then; the coding and numbering calls below read from it.
            ResultTable.SetValueWithObject(mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, InvoiceId));

            // RowId is widened from t_ID to t_BigID. BillCodingNo is passed by ref and IsCoded as
            // out, but both are value parameters of this method, so any new values stay local and
            // never reach the caller.
            mBDBillCodingRule.CreateBillCoding_New(
                args,
                new t_BigID(RowId.Value),
                InvoiceId,
                CodingTable,
                ResultTable,
                BillName,
                ref BillCodingNo,
                new t_Bool((byte)0),
                out IsCoded);

            // A LimitVersionId of 0 skips the second Submit call; any other value, including a
            // negative one, runs it with Amount.
            if (LimitVersionId.Value != 0)
            {
                mSMInvoiceHeader.Submit(
                    args,
                    InvoiceId,
                    Amount,
                    LimitVersionId
                    );
            }

            // BillCodingNo comes in as left by CreateBillCoding_New, and whatever it holds after
            // this call is the code written back in the next step.
            GenerateBillNumber(args, ref BillCodingNo, ResultTable);

            // 回写单据编码
            mBDBill.UpdateBillCoding_New(
                args,
                new t_nDesc(BillCodingNo.Value),
                BillName,
                InvoiceId,
                ProfileCode,
                new t_Desc("InvoiceName"));

            // 加单一版本
            mSMInvoiceHeader.SuperBillVersionDone1(args, InvoiceId);
            // 加单二版本
            mSMInvoiceHeader.SuperBillVersionDone2(args, InvoiceId);

            // 更新理论数量
            mSMInvoiceDetailEX.UpdateTheoryQty(args, InvoiceId);

            // Only an InvoiceStatus of exactly 4 updates the fitting items; any other status ends
            // the submit here.
            if (InvoiceStatus.Value == 4)
            {
                //更新成品套件
                mSMInvoiceMaterialDetail.UpdateFittingItemIn(args, InvoiceId);
            }
        }

        #endregion

        #region 反提交物料申购单

        /// <summary>
        /// 反提交物料申购单
        /// </summary>
        public void SMInvoiceMaterialHeader_UnSubmit(
            DALExecuteArgs args,
            t_BigID InvoiceId)
        {
            // Unsubmit runs the header unsubmit first, then the two version reversals, then the
            // limit-time reset, all keyed by InvoiceId.
            mSMInvoiceHeader.SMInvoiceHeader_UnSubmit(
                args,
                InvoiceId
                );

            // 单据作废一版本
            mSMInvoiceHeader.UnSuperBillVersionDone1(args, InvoiceId);
            // 单据作废二版本
            mSMInvoiceHeader.UnSuperBillVersionDone2(args, InvoiceId);

            // 重置限领时间
            mSMInvoiceHeader.ReSetLimitTime(args, InvoiceId);
        }

        #endregion
    }
}
