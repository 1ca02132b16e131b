/*
 * Registers serial numbers against invoice detail lines: it generates dated serial codes with a
 * check digit, deletes them, updates print counts, reverses in-stock postings and synchronizes
 * in-stock data. All database work goes through mInvoiceSN. Multi-row operations first load a
 * DataTable outside the transaction. They then hand it to a closure or adapter object whose method
 * runs inside ExecuteInTransaction, and dispose the table in a finally block. SynchroInStock lets
 * its closure collect serial codes and per-detail quantities during the transaction, then reads
 * them back to build the result table and trigger status refreshes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSN;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLSN
{
    /// <summary>
    /// 序号出入库登记业务逻辑层
    /// </summary>
    public partial class BLLInvoiceSN : BLLObjectBase, IBLLInvoiceSN
    {
        /// <summary>
        /// 创建序列号
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateSNCode(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ItemNCodeID, t_BigID BOMHeaderID, t_Status SNCodeType, int iSNQty, int iSNIndex, string strSNNameType, ref t_BigID BelongToSNID, out t_nDesc SNCode, DataRow drWPSubjectSN)
        {
            #region 局部变量
            DateTime dtNow;
            string strTime;
            t_nDesc tmpNouse = default(t_nDesc);
            int iSerialNoIndex;
            string strSerialNoIndex, strSNStart, strSNNo;
            int i, iPlus, iSum, iRemainder, iCheck;
            t_BigID BomTmp = default(t_BigID);
            t_BigDesc SNDescription;
            t_nDesc SNAttrib;
            t_Formula SNFormula;
            #endregion

            #region 代码
            SNCode = new t_nDesc();

            dtNow = DateTime.Now;
            // Six-digit yyMMdd prefix; every code generated on the same day shares it, and it keys
            // the lookup of the day's highest code.
            strTime = dtNow.ToString("yy") + dtNow.ToString("MM") + dtNow.ToString("dd");

            // An empty result means no code exists yet for today's prefix.
            mInvoiceSN.GetMaxCode(args, new t_Desc(strTime), out tmpNouse);

            if (tmpNouse.Value == "")
            {
                // The day's numbering starts at 100001, so the index is six digits and the full
                // serial string is twelve digits.
                iSerialNoIndex = 100001;
            }
            else
            {
                // Characters 6 to 11 of a stored code are the index after the date prefix; the
                // trailing check digit at position 12 is ignored.
                iSerialNoIndex = Convert.ToInt32(tmpNouse.Value.Substring(6, 6)) + 1;
            }

            // Secondary readable number, built from the name type, quantity and position, e.g.
            // "A", 5, 2 gives "A52-"… concatenated as "A5-2".
            strSNNo = strSNNameType + iSNQty + "-" + iSNIndex;

            #region  创建新的序列号
            strSerialNoIndex = strTime + iSerialNoIndex.ToString();

            // EAN-13 style weighting: digits at even positions (0, 2, …) count once and digits at
            // odd positions count three times.
            iSum = 0;
            iPlus = 0;
            for (i = 0; i < 12; i += 2)
            {
                iSum += Convert.ToInt32(strSerialNoIndex.Substring(i, 1));
                iPlus += Convert.ToInt32(strSerialNoIndex.Substring(i + 1, 1));
            }

            iRemainder = iSum + iPlus * 3;
            // Integer division keeps this as the remainder mod 10.
            iRemainder = iRemainder - (iRemainder / 10 * 10);

            if (iRemainder != 0)
            {
                // Example: for digits 123456100001 the even positions sum to 10 and the odd
                // positions to 13, so 10 + 39 = 49. The remainder is 9 and the check digit is 1,
                // giving 1234561000011.
                iCheck = 10 - iRemainder;
            }
            else
            {
                iCheck = 0;
            }

            strSNStart = strSerialNoIndex + iCheck.ToString();
            SNCode.Value = strSNStart;

            SNDescription = new t_BigDesc("");
            SNAttrib = new t_nDesc();
            SNFormula = new t_Formula();
            // Without a subject row, the description, attribute and formula are stored empty.
            if (drWPSubjectSN != null)
            {
                SNDescription.SetValueWithObject(drWPSubjectSN["SNDescription"]);
                SNAttrib.SetValueWithObject(drWPSubjectSN["ItemAttrib4"]);
                SNFormula.SetValueWithObject(drWPSubjectSN["SNMoreDescription"]);
            }

            // BomTmp receives the identifier of the newly inserted serial record.
            mInvoiceSN.InsertIMSN(args, InvoiceDetailID, ItemNCodeID, BOMHeaderID, new t_nDesc(strSNStart), new t_nDesc(strSNNo), SNCodeType,
                                                       BelongToSNID, out BomTmp, SNDescription, SNAttrib, SNFormula);

            //未指定所属序列号时，以新序列号作为所属序列号
            if (BelongToSNID.Value == 0)
            {
                // Because BelongToSNID is passed by ref, a caller that reuses the same variable
                // links later codes to the first one created.
                BelongToSNID.Value = BomTmp.Value;
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// 删除序列号
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteSNCode(DALExecuteArgs args, t_BigID SNID)
        {
            DeleteSnCode(mInvoiceSN, args, SNID);
        }

        /// <summary>
        /// 按单据明细删除序列号
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteSNCodeByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // The detail's serial rows are read before the transaction; the adapter deletes them
            // inside it.
            InvoiceSNAdapters Adapter = new InvoiceSNAdapters();
            Adapter.Owner = this;
            Adapter.InvoiceDetails = (DataTable)GetImsnByDetailId(mInvoiceSN, args, InvoiceDetailID);
            try
            {
                ExecuteInTransaction(args, new DBHelper.ExecInTransDelegate(Adapter.DeleteSNCodes));
            }
            finally
            {
                // Disposing in finally releases the table even when the transaction throws.
                if (Adapter.InvoiceDetails != null)
                {
                    Adapter.InvoiceDetails.Dispose();
                }
            }
        }

        /// <summary>
        ///删除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteSNCodeByInvoiceNo(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            // Same load-then-delete-in-transaction pattern, keyed by invoice number instead of
            // detail line.
            DeleteSNCodeClosure Closure = new DeleteSNCodeClosure();
            Closure.Owner = this;
            Closure.InvoiceRows = (DataTable)GetImsnByInvoiceNo(mInvoiceSN, args, InvoiceNo);
            try
            {
                ExecuteInTransaction(args, new DBHelper.ExecInTransDelegate(Closure.DeleteSNCodes));
            }
            finally
            {
                if (Closure.InvoiceRows != null)
                {
                    Closure.InvoiceRows.Dispose();
                }
            }
        }

        /// <summary>
        /// 更新打印次数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdatePrintCount(DALExecuteArgs args, t_BigID SNID, t_ID PrintCount)
        {
            // Sets the print count of one serial record by its identifier.
            UpdatePrintCountByBigId(mInvoiceSN, args, SNID, PrintCount);
        }


        /// <summary>
        /// 更新打印次数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdatePrintCount2(DALExecuteArgs args, t_ID SNCodeType, t_BigID InvoiceDetailID, t_ID SNStatus, t_ID PrintCount)
        {
            // Sets print counts for all serials matching code type, detail line and status.
            UpdatePrintCountFull(mInvoiceSN, args, SNCodeType, InvoiceDetailID, SNStatus, PrintCount);
        }

        /// <summary>
        /// 更新打印次数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BLLSNCEUpdateUpdatePrintCount(DALExecuteArgs args, t_ID SNStatus, t_ID PrintCount, t_Code SNCode)
        {
            // Sets the print count and status of the serial identified by its code.
            UpdatePrintCountWithCode(mInvoiceSN, args, SNStatus, PrintCount, SNCode);
        }

        /// <summary>
        ///取消入库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnInStockByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // Loads the detail's serial rows, then lets the closure reverse in-stock for each
            // inside one transaction.
            UnInStockClosure Closure = new UnInStockClosure();
            Closure.Owner = this;
            Closure.InvoiceRows = (DataTable)GetImsnByDetailId(mInvoiceSN, args, InvoiceDetailID);
            try
            {
                ExecuteInTransaction(args, new DBHelper.ExecInTransDelegate(Closure.UnInStockForRows));
            }
            finally
            {
                if (Closure.InvoiceRows != null)
                {
                    Closure.InvoiceRows.Dispose();
                }
            }
        }

        /// <summary>
        ///取消入库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnInStockBySNCode(DALExecuteArgs args, t_nDesc SNCode)
        {
            DataTable DT;
            DataTable DTOutStock;
            DataRow DRTmp;
            t_BigID InvoiceDetailID;
            t_BigID InvoiceNo;

            // The code is trimmed of trailing spaces, embedded quotes are doubled, and it is
            // wrapped in quotes as a literal. An unknown code returns without changes.
            DT = (DataTable)GetImsn(mInvoiceSN, args, new t_nDesc("'" + SNCode.Value.TrimEnd().Replace("'", "''") + "'"));
            if (DT.Rows.Count <= 0)
            {
                return;
            }

            #region 检查序列号是否已出库
            DTOutStock = (DataTable)GetInvoiceOutStockDetailSn(mInvoiceSN, args, new t_nDesc("'" + SNCode.Value.TrimEnd().Replace("'", "''") + "'"));
            try
            {
                // A serial that already has an out-stock record cannot be reversed; error 90015
                // reports the bill coding of the first such record, or an empty string.
                if (DTOutStock.Rows.Count > 0)
                {
                    DataRow DROutStock = DTOutStock.Rows[0];
                    string BillCoding = DROutStock["BillCoding"] == DBNull.Value ? "" : DROutStock["BillCoding"].ToString().Trim();
                    throw new TSDbException(90015, BillCoding);
                }
            }
            finally
            {
                if (DTOutStock != null)
                {
                    DTOutStock.Dispose();
                }
            }
            #endregion

            // The first matching row supplies the detail line and invoice to refresh afterwards.
            DRTmp = DT.Rows[0];
            InvoiceDetailID = new t_BigID(DRTmp["InvoiceDetailID"]);
            InvoiceNo = new t_BigID(DRTmp["InvoiceNo"]);

            #region 更新当前序列号
            // Out-stock is undone before in-stock, and the detail line's status is recomputed
            // after each step.
            UnOutStockBySnCode(mInvoiceSN, args, SNCode);
            ModifySmInvoiceUnOutStockStatus(mInvoiceSN, args, InvoiceDetailID);
            UnInStockBySnCode(mInvoiceSN, args, SNCode);
            ModifySmInvoiceUnInStockStatus(mInvoiceSN, args, InvoiceDetailID);
            #endregion

            #region 更新单据状态
            // Re-evaluates whether the invoice is complete, then refreshes the detail line with
            // status 0.
            InvokeBillAutoComplete(mBLLSMInvoiceDetail, args, InvoiceNo);
            InvokeStartReFlesh(mBLLAutoFlesh, args, default(t_BigID), InvoiceDetailID, new t_Status(new byte?(0)));
            #endregion
        }

        /// <summary>
        /// 同步入库。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SynchroInStock(DALExecuteArgs args, t_Table DTInStock, t_Bool IsAutoInStock)
        {
            InStockSyncClosure Sync = new InStockSyncClosure();
            DataTable DTInStockInfo;
            DataTable DTTemp;

            Sync.Owner = this;
            Sync.InStockFlag = IsAutoInStock;
            DTInStockInfo = null;
            Sync.CurrentStatus = default(t_Status);
            // A null auto-in-stock flag is treated as zero.
            Sync.InStockFlag.IsNullToZero();
            Sync.InvoiceRows = DTInStock.Value;
            Sync.HasStatusFilter = IsSimpleBillEnabled();
            Sync.SNCodesWithoutValue = "";
            Sync.SNCodesWithValue = "";
            Sync.StockQtyByLocation = new Dictionary<long, OBJStockSNQty>();

            #region  存储到序列号表
            // During the transaction the closure fills SNCodesWithValue, SNCodesWithoutValue and
            // StockQtyByLocation, which the steps below read.
            ExecuteInTransaction(args, new DBHelper.ExecInTransDelegate(Sync.SynchronizeInStock));
            #endregion

            #region 检查序列号是否重复
            if (Sync.SNCodesWithValue != "")
            {
                // Serials in the "with value" list are flagged IsError = 1.
                DTTemp = (DataTable)GetImsnByCode(mInvoiceSN, args, new t_nDesc(Sync.SNCodesWithValue));
                DTTemp.Columns.Add("IsError", typeof(int));
                foreach (DataRow DR in DTTemp.Rows)
                {
                    DR["IsError"] = 1;
                }
                DTInStockInfo = DTTemp;
            }
            if (Sync.SNCodesWithoutValue != "")
            {
                // Serials in the "without value" list are flagged IsError = 0.
                DTTemp = (DataTable)GetImsnByCode(mInvoiceSN, args, new t_nDesc(Sync.SNCodesWithoutValue));
                DTTemp.Columns.Add("IsError", typeof(int));
                foreach (DataRow DR in DTTemp.Rows)
                {
                    DR["IsError"] = 0;
                }
                if (DTInStockInfo == null)
                {
                    DTInStockInfo = DTTemp;
                }
                else
                {
                    foreach (DataRow DR in DTTemp.Rows)
                    {
                        // ImportRow works here because both tables come from the same query and
                        // both got the IsError column.
                        DTInStockInfo.ImportRow(DR);
                    }
                }
            }
            #endregion

            #region  调用库存交易入库的接口
            // Keys are invoice detail IDs. Only details whose InStockStatus is 2 trigger a
            // refresh, and each lookup table is disposed even if the refresh throws.
            foreach (KeyValuePair<long, OBJStockSNQty> KeyValue in Sync.StockQtyByLocation)
            {
                DataTable DTinvoice = (DataTable)GetInvoiceDetail2(mInvoiceSN, args, new t_BigID(KeyValue.Key));
                try
                {
                    if (DTinvoice.Rows.Count > 0 && Convert.ToInt32(DTinvoice.Rows[0]["InStockStatus"]) == 2)
                    {
                        InvokeStartReFlesh(mBLLAutoFlesh, args, default(t_BigID), new t_BigID(KeyValue.Key), new t_Status(new byte?(0)));
                    }
                }
                finally
                {
                    if (DTinvoice != null)
                    {
                        DTinvoice.Dispose();
                    }
                }
            }
            #endregion

            // The result is null when neither code list was filled.
            SetSelectResult(args, DTInStockInfo);
        }

    }
}
