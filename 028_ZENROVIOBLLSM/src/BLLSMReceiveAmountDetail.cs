/*
 * Implements the business rules for sales receipt detail rows. Insert, Update and Delete each
 * write through a data-layer object built by the SM factory and then recalculate the linked sales
 * settlement header. Before writing, unless the ignore-modify flag is 1 or an other-receipt header
 * number is given, each of them calls VerifyHeaderIsModify, which throws if a detail line of the
 * settlement has a modify status of 1, 2 or 3. After writing, AutoCompleteSMInvoiceHeader
 * refreshes the settlement's completion state and passes the resulting flag to the header's
 * AutoComplete. OnGetSPTypeMethod maps numeric type codes to the names of these operations.
 */
using System;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 销售收款细单业务逻辑类。
    /// </summary>
    public class BLLSMReceiveAmountDetail : BLLObjectBase
    {
        /// <summary>
        /// 销售收款细单数据层对象。
        /// </summary>
        public ZENROVIO.IDALSM.IDALSMReceiveAmountDetail mSMReceiveAmountDetail;
        /// <summary>
        /// 销售结算汇总单数据层对象。
        /// </summary>
        public ZENROVIO.IDALSM.IDALSMInvoiceHeader mSMInvoiceHeader;
        /// <summary>
        /// 销售结算明细单数据层对象。
        /// </summary>
        public ZENROVIO.IDALSM.IDALSMInvoiceDetail mSMInvoiceDetail;

        /// <summary>
        /// 构造方法。
        /// </summary>
        public BLLSMReceiveAmountDetail()
        {
            // The three data-layer objects are created once per instance and shared by every
            // method below. Each cast assumes the factory returns an object implementing the named
            // interface.
            mSMReceiveAmountDetail = (ZENROVIO.IDALSM.IDALSMReceiveAmountDetail)DALFactorySM.DataOpeartion.CreateSMReceiveAmountDetail();
            mSMInvoiceHeader = (ZENROVIO.IDALSM.IDALSMInvoiceHeader)DALFactorySM.DataOpeartion.CreateSMInvoiceHeader();
            mSMInvoiceDetail = (ZENROVIO.IDALSM.IDALSMInvoiceDetail)DALFactorySM.DataOpeartion.CreateSMInvoiceDetail();
        }

        /// <summary>
        /// Maps a type code to a method name: 1002600 gives "Insert", 1002601 "Update", 1002602
        /// "Delete" and 1002603 "VerifyHeaderIsModify".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
		{
			string sMethod = "";
			switch(iSPType)
			{
				case 1002600:
					sMethod = "Insert";
					break;
				case 1002601:
					sMethod = "Update";
					break;
				case 1002602:
					sMethod = "Delete";
					break;
                case 1002603:
                    sMethod = "VerifyHeaderIsModify";
					break;
				// Any other code, including an unknown or future one, yields an empty string
				// rather than an error.
				default:
					sMethod = "";
					break;
			}
			return sMethod;
        }

        /// <summary>
        /// 新增一个销售收款细单记录。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="SessionID">Session编号。</param>
        /// <param name="LoginName">操作用户。</param>
        /// <param name="ReceiveDetailID">细单编号。</param>
        /// <param name="ReceiveNo">汇总单编号。</param>
        /// <param name="InvoiceNo">销售结算单编号。</param>
        /// <param name="ReceiveDetailType">细单类型。1：业务单关联的；2：临时的。</param>
        /// <param name="OriginalRealReceiveAmount">本次收款金额。</param>
        /// <param name="OriginalDetailReceivedAmount">汇总单已结转的细单收款金额。
        /// 指该细单在汇总单中的累计已收款金额。</param>
        /// <param name="Description">备注。</param>
        /// <param name="SourceReceiveDetailID">来源销售收款细单编号。</param>
        /// <param name="SourceReceiveNo">来源销售收款单编号。</param>
        /// <param name="OriginalDiscountAmount">本次收款折扣金额。即该细单被抹去的金额。</param>
        /// <param name="IsIngoreModify">是否可以忽略改单标志，一般情况下为0即可，如果用于特殊情况，请注意另行处理。
        /// 0为不可以忽略改单，1为可以忽略改单。</param>
        /// <param name="OtherReceiveNo">其他收款汇总单编号。</param>
        public void Insert(DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            out t_BigID ReceiveDetailID,
            t_BigID ReceiveNo,
            t_BigID InvoiceNo,
            out t_Status ReceiveDetailType,
            t_Amount OriginalRealReceiveAmount,
            t_Amount OriginalDetailReceivedAmount,
            t_nDesc Description,
            t_BigID SourceReceiveDetailID,
            t_BigID SourceReceiveNo,
            t_Amount OriginalDiscountAmount,
            t_Bool IsIngoreModify,
            t_BigID OtherReceiveNo)
        {
            //处理可以忽略标志：为空时按0处理。
            IsIngoreModify.IsNullToZero();
            // The modify-state check runs only when the flag is 0 and OtherReceiveNo has no value.
            // For example, a null flag becomes 0 above, so the check still runs unless an
            // other-receipt number is present.
            if (IsIngoreModify == 0 && !OtherReceiveNo.Value.HasValue)
            {
                //检查是否处于改单状态。
                VerifyHeaderIsModify(args, InvoiceNo);
            }

            //收款金额为空时按0处理。
            OriginalRealReceiveAmount.IsNullToZero();
            // An out parameter must be assigned before use, so it starts as null and the data
            // layer's Insert supplies the new ID.
            ReceiveDetailID = null;
            // The type starts at 1. Only a strictly negative amount switches it to 2: -50 gives 2,
            // while 0, including an amount that was null, stays 1.
            ReceiveDetailType = new t_Status((byte)1);
            //若收款金额小于0，则是临时收款细单。
            if (OriginalRealReceiveAmount.Value < 0)
            {
                ReceiveDetailType.SetValueWithObject(2);
            }

            // The header refresh comes after this write, so the recalculation runs against the
            // state that includes the new detail.
            mSMReceiveAmountDetail.Insert(args, SessionID, LoginName, out ReceiveDetailID, ReceiveNo, InvoiceNo, ReceiveDetailType,
                OriginalRealReceiveAmount, OriginalDetailReceivedAmount, Description, OriginalDiscountAmount, OtherReceiveNo);
            AutoCompleteSMInvoiceHeader(args, InvoiceNo);
        }

        /// <summary>
        /// 更新一个销售收款细单记录。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="SessionID">Session编号。</param>
        /// <param name="LoginName">操作用户。</param>
        /// <param name="ReceiveDetailID">细单编号。</param>
        /// <param name="ReceiveNo">汇总单编号。</param>
        /// <param name="InvoiceNo">销售结算单编号。</param>
        /// <param name="ReceiveDetailType">细单类型。1：业务单关联的；2：临时的。</param>
        /// <param name="OriginalRealReceiveAmount">本次收款金额。</param>
        /// <param name="OriginalDetailReceivedAmount">汇总单已结转的细单收款金额。
        /// 指该细单在汇总单中的累计已收款金额。</param>
        /// <param name="Description">备注。</param>
        /// <param name="SourceReceiveDetailID">来源销售收款细单编号。</param>
        /// <param name="SourceReceiveNo">来源销售收款单编号。</param>
        /// <param name="OriginalDiscountAmount">本次收款折扣金额。即该细单被抹去的金额。</param>
        /// <param name="IsIngoreModify">是否可以忽略改单标志，一般情况下为0即可，如果用于特殊情况，请注意另行处理。
        /// 0为不可以忽略改单，1为可以忽略改单。</param>
        /// <param name="OtherReceiveNo">其他收款汇总单编号。</param>
        public void Update(DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID ReceiveDetailID,
            t_BigID ReceiveNo,
            t_BigID InvoiceNo,
            t_Status ReceiveDetailType,
            t_Amount OriginalRealReceiveAmount,
            t_Amount OriginalDetailReceivedAmount,
            t_nDesc Description,
            t_BigID SourceReceiveDetailID,
            t_BigID SourceReceiveNo,
            t_Amount OriginalDiscountAmount,
            t_Bool IsIngoreModify,
            t_BigID OtherReceiveNo)
        {
            //处理可以忽略标志：为空时按0处理。
            IsIngoreModify.IsNullToZero();
            // Same gate as in Insert: the check is skipped when the flag is 1 or an other-receipt
            // header number is supplied.
            if (IsIngoreModify == 0 && !OtherReceiveNo.Value.HasValue)
            {
                //检查是否处于改单状态。
                VerifyHeaderIsModify(args, InvoiceNo);
            }

            //收款金额为空时按0处理。
            OriginalRealReceiveAmount.IsNullToZero();
            //OriginalDetailReceivedAmount不允许传入空，若为空按0处理。
            OriginalDetailReceivedAmount.IsNullToZero();
            // Unlike Insert, ReceiveDetailType is passed through as the caller gave it and is not
            // rederived from the sign of the amount.
            mSMReceiveAmountDetail.Update(args, SessionID, LoginName, ReceiveDetailID, ReceiveNo, InvoiceNo, ReceiveDetailType,
                    OriginalRealReceiveAmount, OriginalDetailReceivedAmount, Description, OriginalDiscountAmount, OtherReceiveNo);
            //重算销售收款单对应的收款信息。
            AutoCompleteSMInvoiceHeader(args, InvoiceNo);
        }

        /// <summary>
        /// 删除一个销售收款细单记录。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="SessionID">Session编号。</param>
        /// <param name="LoginName">操作用户。</param>
        /// <param name="ReceiveDetailID">细单编号。</param>
        /// <param name="ReceiveNo">汇总单编号。</param>
        /// <param name="OtherReceiveNo">其他收款汇总单编号。</param>
        /// <param name="Description">备注。</param>
        /// <param name="IsIngoreModify">是否可以忽略改单标志，一般情况下为0即可，如果用于特殊情况，请注意另行处理。
        /// 0为不可以忽略改单，1为可以忽略改单。</param>
        public void Delete(DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID ReceiveDetailID,
            t_BigID ReceiveNo,
            t_BigID OtherReceiveNo,
            t_nDesc Description,
            t_Bool IsIngoreModify)
        {
            //处理可以忽略改单标志。
            IsIngoreModify.IsNullToZero();
            // Delete receives no invoice number, so the invoices to check are read from the stored
            // detail. A detail linked to several invoices has each of them verified.
            if (IsIngoreModify == 0 && !OtherReceiveNo.Value.HasValue)
            {
                //检查生产单据是否处于改单状态。
                foreach (System.Data.DataRow row in mSMReceiveAmountDetail.GetDetailInfo(args, ReceiveDetailID).Rows)
                {
                    VerifyHeaderIsModify(args, new t_BigID(row["InvoiceNo"]));
                }
            }

            // The detail rows are captured before Delete removes the record. The invoice numbers
            // used for the header recalculation below therefore reflect the pre-delete state.
            System.Data.DataTable table = mSMReceiveAmountDetail.GetDetailInfo(args, ReceiveDetailID);
            mSMReceiveAmountDetail.Delete(args, SessionID, LoginName, ReceiveDetailID);
            // Each captured row triggers one recalculation of its invoice's header. Rows whose
            // InvoiceNo is DBNull are skipped, so no refresh runs for them.
            foreach (System.Data.DataRow row in table.Rows)
            {
                if (row["InvoiceNo"] == System.DBNull.Value)
                {
                    continue;
                }
                //重算销售收款单对应的收款信息。
                AutoCompleteSMInvoiceHeader(args, new t_BigID(row["InvoiceNo"]));
            }
        }

        #region 自动保存销售结算头

        /// <summary>
        /// 验证销售汇总单是否处于改单状态。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="InvoiceNo">销售结算单编号。</param>
        public void VerifyHeaderIsModify(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            // Holds the status of the current row only; it is reset on every iteration and never
            // accumulated across rows.
            int DetailModifyTypes = 0;
            //检查明细表是否处于改单状态。
            foreach (System.Data.DataRow row in mSMInvoiceDetail.GetSMInvoiceDetailByInvoiceNoFew(args, null, InvoiceNo).Rows)
            {
                // Rows without a detail ID carry no modify status to check and are skipped.
                if (row["InvoiceDetailID"] == System.DBNull.Value)
                {
                    continue;
                }
                // A DBNull status counts as 0; any other value goes through Convert.ToInt16. A
                // status outside 0 to 3, such as 4, matches no branch below and the loop moves on
                // to the next row.
                DetailModifyTypes = row["DetailModifyStatus"] == System.DBNull.Value ? (int)0 : Convert.ToInt16(row["DetailModifyStatus"] != System.DBNull.Value ? row["DetailModifyStatus"] : 0);
                // CustomBrand is used only to name the document in the error message. TrimEnd with
                // an empty array removes trailing white space.
                string CustomBrand = row["CustomBrand"].ToString().TrimEnd(new char[0]);
                //0：尚未修改，直接忽略。
                if (DetailModifyTypes == 0)
                {
                    // A status of 0 means the line is unmodified and never blocks the operation.
                    continue;
                }
                else if (DetailModifyTypes == 1) //1：在待改单状态。
                {
                    //抛出异常。
                    throw new Exception("生产单[" + CustomBrand + "]正处于改单状态，本次操作无效！");
                }
                else if (DetailModifyTypes == 2) //2：已经改单但是尚未完成。
                {
                    //抛出异常。
                    throw new Exception("生产单[" + CustomBrand + "]正处于改单状态，本次操作无效！");
                }
                else if (DetailModifyTypes == 3) //3：改单完成。
                {
                    //抛出异常。
                    throw new Exception("生产单[" + CustomBrand + "]正处于改单状态，本次操作无效！");
                }
            }
        }
        #endregion 自动保存销售结算头

        /// <summary>
        /// 自动保存销售结算头。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="InvoiceNo">销售结算单编号。</param>
        private void AutoCompleteSMInvoiceHeader(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            // isreturn is an output of the completion refresh. The refresh must run first because
            // AutoComplete consumes that value on the next line.
            CYSAREX.DWPUB.BLL.t_Bool isreturn;
            InvoiceCompletion.CompletionUpdater.RefreshInvoiceCompletion(args, InvoiceNo, out isreturn);
            mSMInvoiceHeader.AutoComplete(args, InvoiceNo, isreturn);
        }
    }
}
