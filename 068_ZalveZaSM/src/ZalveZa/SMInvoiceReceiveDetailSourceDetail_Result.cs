/*
 * Keeps the detail rows that tie a receipt to invoice lines and other-receive lines in step with
 * the parent receipt page, and turns them into insert, update and delete tables when the page is
 * saved. The grid is bound to copies, so the working table dtSource is changed by hand whenever a
 * row is deleted, an amount is edited or an amount is spread over rows. After each such change,
 * the per-document total from GetAmount is pushed to the parent page through SetAmount. On save,
 * OnReadMultiInput compares the baseline dtOriginalSource with dtSource by
 * ReceiveDetailSourceDetailID and keeps the result in the dtSaved tables. OnTransactReturnData
 * then rebuilds the grid from those tables and takes a new baseline through UpdateOriAmount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.SM;
using ZalveZa.SM.Adapter;

namespace ZalveZa
{
    public partial class SMInvoiceReceiveDetailSourceDetail_Result : ItemWithAttributePage_PermResult
    {
        /// <summary>
        /// Only CellValueChanged is attached here. UserDeletingRow is attached in the finally block
        /// of SynModifyRealAmount.
        /// </summary>
        public SMInvoiceReceiveDetailSourceDetail_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            grdMain.CellValueChanged += grdMain_CellValueChanged;
        }
        public void SetDTSource()
        {
            // dtSource is built only the first time it is needed. Later calls keep the existing
            // working table, including every removal and amount change made to it since then.
            if (dtSource == null)
            {
                ((DataView)ReadDataSource()).RowFilter = "InvoiceNo is not null or OtherReceiveNo is not null";
                // Only rows carrying an invoice number or an other-receive number are copied. Rows
                // with neither are never tracked by the sync methods below.
                dtSource = ((DataView)ReadDataSource()).ToTable();
                ((DataView)ReadDataSource()).RowFilter = string.Empty;
            }
        }

        /// <summary>
        /// 修改完成后同步修改值
        /// </summary>
        /// <param name="lngSelectInvoiceNo">明细GRID中选中的行对应的发票单号</param>
        /// <param name="lngSelectOtherReceiveNo">明细GRID中选中的行对应的其他收货单单号</param>
        /// <param name="intSelectReceiveType">明细GRID中选中的行对应的单据类型</param>
        internal void SynModifyRealAmount(long lngSelectInvoiceNo, long lngSelectOtherReceiveNo, int intSelectReceiveType)
        {
            // Removing a handler that is not attached does nothing. Because of the finally block,
            // the deletion handler is attached once this method returns, even if it was not
            // attached before and even if the try block throws.
            try
            {
                //同步期间解除删除行事件
                this.grdMain.UserDeletingRow -= new DataGridViewRowCancelEventHandler(grdMain_UserDeletingRow);

                SetDTSource();

                // Zero detail IDs make the private AfterDeleteRow drop every dtSource row of the
                // given document rather than a single line. For example, invoice 5 removes all
                // rows with InvoiceNo 5 that have a ReceiveDetailType.
                AfterDeleteRow(lngSelectInvoiceNo, lngSelectOtherReceiveNo, intSelectReceiveType, 0, 0);
            }
            finally
            {
                //恢复删除行事件
                this.grdMain.UserDeletingRow += new DataGridViewRowCancelEventHandler(grdMain_UserDeletingRow);
            }
        }

        /// <summary>
        /// 删除行时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Reads the keys of the row being deleted, with DBNull mapped to 0, and removes the
            // matching row from dtSource. It then sends the document's new total to the parent
            // page. e.Cancel is never set here, so the grid deletion always proceeds.
            long lngSelectInvoiceNo;
            long lngSelectOtherReceiveNo;
            int intSelectReceiveType;

            long lngInvoiceDetailID;
            long lngOtherReceiveDetailID;
            try
            {
                DataRow drDeleted = (e.Row.DataBoundItem as DataRowView).Row;
                // Rows with neither document number were filtered out of dtSource by SetDTSource,
                // so there is nothing to sync for them.
                if (drDeleted["InvoiceNo"] == DBNull.Value && drDeleted["OtherReceiveNo"] == DBNull.Value)
                {
                    return;
                }

                if (drDeleted["InvoiceNo"] == DBNull.Value)
                {
                    lngSelectInvoiceNo = 0;
                }
                else
                {
                    lngSelectInvoiceNo = Convert.ToInt64(drDeleted["InvoiceNo"]);
                }

                if (drDeleted["OtherReceiveNo"] == DBNull.Value)
                {
                    lngSelectOtherReceiveNo = 0;
                }
                else
                {
                    lngSelectOtherReceiveNo = Convert.ToInt64(drDeleted["OtherReceiveNo"]);
                }
                // ReceiveDetailType is converted without a DBNull check. A null value throws, and
                // the exception ends up in the catch block below.
                intSelectReceiveType = Convert.ToInt32(drDeleted["ReceiveDetailType"]);

                if (drDeleted["InvoiceDetailID"] == DBNull.Value)
                {
                    lngInvoiceDetailID = 0;
                }
                else
                {
                    lngInvoiceDetailID = Convert.ToInt64(drDeleted["InvoiceDetailID"]);
                }
                if (drDeleted["OtherReceiveDetailID"] == DBNull.Value)
                {
                    lngOtherReceiveDetailID = 0;
                }
                else
                {
                    lngOtherReceiveDetailID = Convert.ToInt64(drDeleted["OtherReceiveDetailID"]);
                }

                // A nonzero detail ID limits the removal to that one line. A zero detail ID
                // removes every row of the document.
                AfterDeleteRow(lngSelectInvoiceNo, lngSelectOtherReceiveNo, intSelectReceiveType, lngInvoiceDetailID, lngOtherReceiveDetailID);

                // GetAmount returns null when no remaining row of the document has a
                // RealReceiveAmount. That case is sent to the parent page as 0.
                decimal? changedAmount = GetAmount(lngSelectInvoiceNo, lngSelectOtherReceiveNo, intSelectReceiveType);
                if (this.OperActionHost == null)
                {
                    // The parent page is found on first use as the AdapterResult of the parent
                    // edit presentation's first child. The as cast yields null if that result is
                    // of another type.
                    this.OperActionHost = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[0].AdapterResult as SMInvoiceReceive_Result;
                }

                //更新主界面对应的明细记录（单据类型、ID、序列ID）金额
                OperActionHost.SetAmount(lngSelectInvoiceNo, lngSelectOtherReceiveNo, intSelectReceiveType
                    , (changedAmount.HasValue ? changedAmount.Value : 0));
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }

        }

        /// <summary>
        /// The snapshot is taken only while blnHasNotSettingDTSource is set, which
        /// OnChangeStatusByParent ("_Add") and UpdateOriAmount do. Unlike SetDTSource, no filter is
        /// applied, so rows without document numbers are included too.
        /// </summary>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            if (blnHasNotSettingDTSource)
            {
                //保存已存在的数据源
                this.dtSource = dvResult.ToTable();
                // dtOriginalSource is the baseline that OnReadMultiInput compares against.
                // dtSource is the copy that later edits change, so the two must be separate
                // tables.
                this.dtOriginalSource = dvResult.ToTable();
                blnHasNotSettingDTSource = false;
            }

            // Both snapshots are taken before the base class binds the view, so they hold the rows
            // exactly as loaded.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// 重新显示明细行
        /// </summary>
        /// <param name="blnIsDelete">是否明细行被删除，是则显示全部明细行</param>
        /// <param name="lngSelectDocNo">选择行的单据号码</param>
        /// <param name="intSelectReceiveType">选择行类型，1=其他收货单，其他=发票</param>
        internal void AfterDeleteRow(bool blnIsDelete, long lngSelectDocNo, int intSelectReceiveType, int intColShowType)
        {
            // When blnIsDelete is true, the grid shows all of dtSource. Otherwise it shows only
            // the rows of one document. The grid is bound to a copy in both cases, so grid edits
            // reach dtSource only through SynChangedRow.
            DataRow[] drsChanged;

            SetDTSource();

            if (blnIsDelete)
            {
                this.grdMain.DataSource = new System.Data.DataView(dtSource.Copy());
                return;
            }

            DataTable dtShow = dtSource.Clone();
            // For example, type 1 with document 1002 selects "OtherReceiveNo = 1002". Any other
            // type with the same number selects "InvoiceNo = 1002".
            drsChanged = dtSource.Select(string.Format(intSelectReceiveType == 1 ? "OtherReceiveNo = {0}" : "InvoiceNo = {0}", lngSelectDocNo));
            foreach (DataRow drChanged in drsChanged)
            {
                // Rows are added by value from ItemArray, so dtShow shares no DataRow objects with
                // dtSource.
                dtShow.Rows.Add(drChanged.ItemArray);
            }

            this.grdMain.DataSource = new System.Data.DataView(dtShow);
        }

        /// <summary>
        /// 实收金额修改后，同步更新主界面金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Mirrors an edited RealReceiveAmount into dtSource and sends the document's new total
            // to the parent page.
            DataGridViewRow drvChanged;
            long lngSelectInvoiceNo;
            long lngSelectOtherReceiveNo;
            int intSelectReceiveType;
            decimal? changedAmount;
            try
            {
                // The flag is false while JudgeRealAmount writes amounts, so those writes are not
                // treated as user edits.
                if (!gboolIsAfterJudgeRealAmount)
                    return;
                if (e.RowIndex < 0)
                    return;
                if (e.ColumnIndex < 0)
                    return;
                // Edits are matched by DataPropertyName, so any other column, or a column whose
                // bound property has a different name, is ignored.
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName != "RealReceiveAmount")
                    return;

                drvChanged = grdMain.Rows[e.RowIndex];
                if (drvChanged.Cells["InvoiceNO"].Value == DBNull.Value && drvChanged.Cells["OtherReceiveNo"].Value == DBNull.Value)
                    return;

                if (drvChanged.Cells["InvoiceNo"].Value == DBNull.Value)
                {
                    lngSelectInvoiceNo = 0;
                }
                else
                {
                    lngSelectInvoiceNo = Convert.ToInt64(drvChanged.Cells["InvoiceNo"].Value);
                }

                if (drvChanged.Cells["OtherReceiveNo"].Value == DBNull.Value)
                {
                    lngSelectOtherReceiveNo = 0;
                }
                else
                {
                    lngSelectOtherReceiveNo = Convert.ToInt64(drvChanged.Cells["OtherReceiveNo"].Value);
                }
                // The type passed on is always 1. GetAmount does not use its type argument, so
                // this value only matters to SetAmount.
                intSelectReceiveType = 1;

                // The grid is bound to a copy of the data, so without this step dtSource, and the
                // total computed from it, would keep the old amount.
                SynChangedRow((drvChanged.DataBoundItem as DataRowView).Row);

                changedAmount = GetAmount(lngSelectInvoiceNo, lngSelectOtherReceiveNo, intSelectReceiveType);
                if (this.OperActionHost == null)
                {
                    this.OperActionHost = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[0].AdapterResult as SMInvoiceReceive_Result;
                }

                OperActionHost.SetAmount(lngSelectInvoiceNo, lngSelectOtherReceiveNo, intSelectReceiveType
                    , (changedAmount.HasValue ? changedAmount.Value : 0));
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// 删除单据对应的明细行
        /// </summary>
        /// <param name="lngInvoiceNo">发票单号</param>
        /// <param name="lngOtherReceiveNo">其他收货单单号</param>
        /// <param name="intReceiveType">单据类型</param>
        /// <param name="lngInvoiceDetailID">发票明细ID，0表示该单据的全部明细</param>
        /// <param name="lngOtherReceiveDetailID">其他收货单明细ID，0表示该单据的全部明细</param>
        private void AfterDeleteRow(long lngInvoiceNo, long lngOtherReceiveNo, int intReceiveType, long lngInvoiceDetailID, long lngOtherReceiveDetailID)
        {
            // Walks backwards so that RemoveAt does not shift rows that have not been visited yet.
            int iRowCount;
            DataRow drTemp;
            for (iRowCount = dtSource.Rows.Count - 1; iRowCount >= 0; iRowCount--)
            {
                drTemp = dtSource.Rows[iRowCount];

                if (drTemp["InvoiceNo"] != DBNull.Value
                    && Convert.ToInt64(drTemp["InvoiceNo"]) == lngInvoiceNo
                    && drTemp["ReceiveDetailType"] != DBNull.Value)
                {
                    // An invoice match removes the row and skips the other-receive test. A row
                    // that fails the invoice test can still be removed by the other-receive test
                    // below.
                    if (lngInvoiceDetailID == 0 || Convert.ToInt32(drTemp["InvoiceDetailID"]) == lngInvoiceDetailID)
                    {
                        dtSource.Rows.RemoveAt(iRowCount);
                        continue;
                    }
                }

                if (drTemp["OtherReceiveNo"] == DBNull.Value)
                    continue;
                // A zero other-receive number still matches rows whose OtherReceiveNo is 0. So a
                // call for invoice 5 with other number 0 also removes those rows.
                if (Convert.ToInt64(drTemp["OtherReceiveNo"]) != lngOtherReceiveNo)
                    continue;
                if (lngOtherReceiveDetailID != 0 && Convert.ToInt32(drTemp["OtherReceiveDetailID"]) != lngOtherReceiveDetailID)
                    continue;

                dtSource.Rows.RemoveAt(iRowCount);
            }
        }

        /// <summary>
        /// 将修改后的实收金额同步至数据源中对应的明细行
        /// </summary>
        /// <param name="drChanged">修改的行</param>
        private void SynChangedRow(DataRow drChanged)
        {
            // Keys missing in the edited row stay 0. They can then only match dtSource rows whose
            // own value is 0.
            long lngInvoiceNo = 0;
            long lngOtherReceiveNo = 0;
            int intReceiveType = 0;
            long lngInvoiceDetailID = 0;
            long lngOtherReceiveDetailID = 0;

            if (drChanged["InvoiceNo"] != DBNull.Value)
            {
                lngInvoiceNo = Convert.ToInt64(drChanged["InvoiceNo"]);
            }
            if (drChanged["OtherReceiveNo"] != DBNull.Value)
            {
                lngOtherReceiveNo = Convert.ToInt64(drChanged["OtherReceiveNo"]);
            }
            if (drChanged["ReceiveDetailType"] != DBNull.Value)
            {
                intReceiveType = Convert.ToInt32(drChanged["ReceiveDetailType"]);
            }
            if (drChanged["InvoiceDetailID"] != DBNull.Value)
            {
                lngInvoiceDetailID = Convert.ToInt32(drChanged["InvoiceDetailID"]);
            }
            if (drChanged["OtherReceiveDetailID"] != DBNull.Value)
            {
                lngOtherReceiveDetailID = Convert.ToInt64(drChanged["OtherReceiveDetailID"]);
            }

            // A dtSource row is updated only if three things all hold: its document number
            // matches, its ReceiveDetailType equals the edited row's type, and its invoice or
            // other-receive detail ID matches. For example, invoice 7, type 2, detail 31 updates
            // only rows with those values. Every matching row is updated, not just the first.
            foreach (DataRow drTemp in dtSource.Rows)
            {
                bool blnDocMatched = (drTemp["InvoiceNo"] != DBNull.Value && Convert.ToInt64(drTemp["InvoiceNo"]) == lngInvoiceNo)
                    || (drTemp["OtherReceiveNo"] != DBNull.Value && Convert.ToInt64(drTemp["OtherReceiveNo"]) == lngOtherReceiveNo);
                if (!blnDocMatched)
                    continue;

                if (drTemp["ReceiveDetailType"] == DBNull.Value)
                    continue;
                if (Convert.ToInt32(drTemp["ReceiveDetailType"]) != intReceiveType)
                    continue;

                bool blnDetailMatched = (drTemp["InvoiceDetailID"] != DBNull.Value && Convert.ToInt32(drTemp["InvoiceDetailID"]) == lngInvoiceDetailID)
                    || (drTemp["OtherReceiveDetailID"] != DBNull.Value && Convert.ToInt32(drTemp["OtherReceiveDetailID"]) == lngOtherReceiveDetailID);
                if (!blnDetailMatched)
                    continue;

                drTemp["OriginalRealReceiveAmount"] = drChanged["OriginalRealReceiveAmount"];
                drTemp["RealReceiveAmount"] = drChanged["RealReceiveAmount"];
            }
        }

        /// <summary>
        /// 获得某对应单据的实收金额合计
        /// </summary>
        /// <param name="lngInvoiceNo">发票单号</param>
        /// <param name="lngOtherReceiveNo">其他收货单号</param>
        /// <returns></returns>
        internal decimal? GetAmount(long lngInvoiceNo, long lngOtherReceiveNo, int ReceiveDetailType)
        {
            // Adds up RealReceiveAmount over rows whose invoice number or other-receive number
            // matches, skipping DBNull amounts. For example, 100, DBNull and 50 give 150. The type
            // argument does not affect the sum.
            SetDTSource();
            decimal decAmount = 0;
            bool blnHasValue = false;

            foreach (DataRow drFound in dtSource.Rows)
            {

                if ((drFound["InvoiceNo"] != null && drFound["InvoiceNo"] != DBNull.Value && Convert.ToInt64(drFound["InvoiceNo"]) == lngInvoiceNo) || (drFound["OtherReceiveNo"] != null && drFound["OtherReceiveNo"] != DBNull.Value && Convert.ToInt64(drFound["OtherReceiveNo"]) == lngOtherReceiveNo))
                {
                    if (drFound["RealReceiveAmount"] != DBNull.Value)
                    {
                        decAmount += Convert.ToDecimal(drFound["RealReceiveAmount"]);
                        blnHasValue = true;
                    }
                }

            }

            // Null means no matching row had an amount at all, which lets callers tell that apart
            // from a real total of 0.
            return blnHasValue ? decAmount : new Nullable<decimal>();
        }

        /// <summary>
        /// 将实收金额分摊至单据对应的明细行
        /// </summary>
        /// <param name="lngInvoiceNo">发票单号</param>
        /// <param name="lngOtherReceiveNo">其他收货单号</param>
        /// <param name="intReceiveType">单据类型</param>
        /// <param name="decCurrentRealAmount">待分摊的实收金额，返回未分摊的剩余金额</param>
        internal void JudgeRealAmount(long lngInvoiceNo, long lngOtherReceiveNo, int intReceiveType, ref decimal decCurrentRealAmount, ref decimal decIncreased)
        {
            //分摊期间解除实收金额修改的监控
            gboolIsAfterJudgeRealAmount = false;
            // Spreads decCurrentRealAmount over the matching dtSource rows in table order. Each
            // row's share is written to both RealReceiveAmount and OriginalRealReceiveAmount, and
            // whatever is left over stays in the ref argument. Types other than 1 and 9 leave the
            // rows unchanged. There is no finally block, so an exception leaves the edit flag
            // false.
            SetDTSource();

            foreach (DataRow drTemp in dtSource.Rows)
            {
                bool blnMatched = (drTemp["InvoiceNo"] != null && drTemp["InvoiceNo"] != DBNull.Value && Convert.ToInt64(drTemp["InvoiceNo"]) == lngInvoiceNo)
                    || (drTemp["OtherReceiveNo"] != null && drTemp["OtherReceiveNo"] != DBNull.Value && Convert.ToInt64(drTemp["OtherReceiveNo"]) == lngOtherReceiveNo);
                if (!blnMatched)
                    continue;

                if (intReceiveType == 1)
                {
                    if (decCurrentRealAmount > 0)
                    {
                        //发票剩余未收金额
                        decimal decRestInvoiceTotalAmount = Convert.ToDecimal(drTemp["OriginalTotalAmount"]) - Convert.ToDecimal(drTemp["DetailRealReceiveAmount"]);

                        // For example, 300 spread over rows with 120 and 250 outstanding gives 120
                        // and then 180, leaving 0. Once the amount is used up, later rows take the
                        // non-positive branch, which writes 0 when DetailRealReceiveAmount is not
                        // negative.
                        if (decCurrentRealAmount >= decRestInvoiceTotalAmount)
                        {
                            drTemp["RealReceiveAmount"] = decRestInvoiceTotalAmount;
                            drTemp["OriginalRealReceiveAmount"] = decRestInvoiceTotalAmount;
                            decCurrentRealAmount = decCurrentRealAmount - decRestInvoiceTotalAmount;
                        }
                        else
                        {
                            drTemp["RealReceiveAmount"] = decCurrentRealAmount;
                            drTemp["OriginalRealReceiveAmount"] = decCurrentRealAmount;
                            decCurrentRealAmount = 0;
                        }
                    }
                    else
                    {
                        decimal decDetailRealAmount = Convert.ToDecimal(drTemp["DetailRealReceiveAmount"]);

                        // A negative amount takes back at most what each row has already received.
                        // For example, -80 over rows that received 50 and 60 gives -50 and then
                        // -30, leaving 0.
                        if (-decCurrentRealAmount >= decDetailRealAmount)
                        {
                            drTemp["RealReceiveAmount"] = -decDetailRealAmount;
                            drTemp["OriginalRealReceiveAmount"] = -decDetailRealAmount;
                            decCurrentRealAmount = decCurrentRealAmount + decDetailRealAmount;
                        }
                        else
                        {
                            drTemp["RealReceiveAmount"] = decCurrentRealAmount;
                            drTemp["OriginalRealReceiveAmount"] = decCurrentRealAmount;
                            decCurrentRealAmount = 0;
                        }
                    }
                }
                else if (intReceiveType == 9)
                {
                    decimal decDetailRealAmount = Convert.ToDecimal(drTemp["DetailRealReceiveAmount"]);

                    // For type 9, each row is capped by its DetailRealReceiveAmount. For example,
                    // 100 over rows of 40 and 90 gives 40 and then 60.
                    if (decCurrentRealAmount >= decDetailRealAmount)
                    {
                        drTemp["RealReceiveAmount"] = decDetailRealAmount;
                        drTemp["OriginalRealReceiveAmount"] = decDetailRealAmount;
                        decCurrentRealAmount = decCurrentRealAmount - decDetailRealAmount;
                    }
                    else
                    {
                        drTemp["RealReceiveAmount"] = decCurrentRealAmount;
                        drTemp["OriginalRealReceiveAmount"] = decCurrentRealAmount;
                        decCurrentRealAmount = 0;
                    }
                }
            }

            gboolIsAfterJudgeRealAmount = true;
        }

        internal void UpdateOriAmount()
        {
            // Setting the flag makes the next OnGridSetDataSource take its snapshots again from
            // the data it is given, replacing the two tables built here.
            blnHasNotSettingDTSource = true;

            DataView dvSource = (DataView)ReadDataSource();
            // Unlike SetDTSource, the filter is left on the view after the copies are made.
            dvSource.RowFilter = "InvoiceNo is not null or OtherReceiveNo is not null";
            dtSource = dvSource.ToTable();
            dtOriginalSource = dvSource.ToTable();
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base class runs first so its insert, update and delete tables exist to be
            // adjusted here.
            base.OnReadMultiInput(args);

            string strInsert = args.InsertTableName;
            string strUpdate = args.UpdateTableName;
            string strDelete = args.DeleteTableName;

            DataTable dtDelete;
            DataTable dtInsert;
            DataTable dtUpdate;
            int iRowCount;

            if (args.DSMultiInput.Tables.Contains(strDelete))
            {
                dtDelete = args.DSMultiInput.Tables[strDelete];
                // Rows in the delete table are decided only by the baseline comparison below, so
                // whatever the base class put there is thrown away.
                dtDelete.Rows.Clear();
            }
            else
            {
                // A missing table is created as a clone of dtSource plus the two log columns. It
                // is added to the data set so the later steps can rely on all three tables
                // existing.
                dtDelete = dtSource.Clone();
                dtDelete.Columns.Add("_RecordLogKeyValue");
                dtDelete.Columns.Add("_LogMoreInfo");
                dtDelete.TableName = strDelete;
                args.DSMultiInput.Tables.Add(dtDelete);
            }

            if (args.DSMultiInput.Tables.Contains(strInsert))
            {
                dtInsert = args.DSMultiInput.Tables[strInsert];
                //已关联源单明细的行不作新增
                for (iRowCount = dtInsert.Rows.Count - 1; iRowCount >= 0; iRowCount--)
                {
                    if (dtInsert.Rows[iRowCount]["ReceiveDetailSourceDetailID"] != DBNull.Value)
                    {
                        dtInsert.Rows.RemoveAt(iRowCount);
                    }
                }
            }
            else
            {
                dtInsert = dtSource.Clone();
                dtInsert.Columns.Add("_RecordLogKeyValue");
                dtInsert.Columns.Add("_LogMoreInfo");
                dtInsert.TableName = strInsert;
                args.DSMultiInput.Tables.Add(dtInsert);
            }

            if (args.DSMultiInput.Tables.Contains(strUpdate))
            {
                dtUpdate = args.DSMultiInput.Tables[strUpdate];
                //未关联源单明细的行不作修改
                for (iRowCount = dtUpdate.Rows.Count - 1; iRowCount >= 0; iRowCount--)
                {
                    if (dtUpdate.Rows[iRowCount]["ReceiveDetailSourceDetailID"] == DBNull.Value)
                    {
                        dtUpdate.Rows.RemoveAt(iRowCount);
                    }
                }
            }
            else
            {
                dtUpdate = dtSource.Clone();
                dtUpdate.Columns.Add("_RecordLogKeyValue");
                dtUpdate.Columns.Add("_LogMoreInfo");
                dtUpdate.TableName = strUpdate;
                args.DSMultiInput.Tables.Add(dtUpdate);
            }

            // For example, if the baseline links IDs 11 and 12 and dtSource still holds only 12,
            // then 11 goes to the delete table. Row 12 is sent as an update with its current
            // values, even if nothing in it changed, unless the update table already has it.
            foreach (DataRow drOriginal in dtOriginalSource.Rows)
            {
                if (drOriginal["ReceiveDetailSourceDetailID"] == DBNull.Value)
                    continue;

                // The ID value is pasted straight into the filter text, so it must be a value that
                // forms a valid DataTable expression, such as a number.
                DataRow[] drCurrent = dtSource.Select("ReceiveDetailSourceDetailID = " + drOriginal["ReceiveDetailSourceDetailID"]);

                //无对应的现有行，则为已删除
                if (drCurrent.Length == 0)
                {
                    dtDelete.Rows.Add(drOriginal.ItemArray);
                    continue;
                }

                if (dtUpdate.Select("ReceiveDetailSourceDetailID = " + drOriginal["ReceiveDetailSourceDetailID"]).Length != 0)
                    continue;

                dtUpdate.Rows.Add(drCurrent[0].ItemArray);
            }

            // The page status comes from the parent edit presentation. "_Add" clears ReceiveNO on
            // every row of all three tables, while any other status only fills ReceiveNO where it
            // is empty.
            if (((PresentationEdit)this.Presentation.ParentPresentation).EditPageStatus == "_Add")
            {
                //新增时清除主表的关联键
                if (dtDelete.Columns.Contains("ReceiveNO"))
                {
                    foreach (DataRow row in dtDelete.Rows)
                    {
                        row["ReceiveNO"] = DBNull.Value;
                    }
                }
                if (dtInsert.Columns.Contains("ReceiveNO"))
                {
                    foreach (DataRow row in dtInsert.Rows)
                    {
                        row["ReceiveNO"] = DBNull.Value;
                    }
                }
                if (dtUpdate.Columns.Contains("ReceiveNO"))
                {
                    foreach (DataRow row in dtUpdate.Rows)
                    {
                        row["ReceiveNO"] = DBNull.Value;
                    }
                }
            }
            else
            {
                //需要补上主表的关联键
                if (dtDelete.Columns.Contains("ReceiveNO"))
                {
                    foreach (DataRow row in dtDelete.Rows)
                    {
                        if (row["ReceiveNO"] == null || row["ReceiveNO"] == DBNull.Value)
                        {
                            row["ReceiveNO"] = ((PresentationEdit)this.Presentation.ParentPresentation).PKeyValue;
                        }
                    }
                }
                if (dtInsert.Columns.Contains("ReceiveNO"))
                {
                    foreach (DataRow row in dtInsert.Rows)
                    {
                        if (row["ReceiveNO"] == null || row["ReceiveNO"] == DBNull.Value)
                        {
                            row["ReceiveNO"] = ((PresentationEdit)this.Presentation.ParentPresentation).PKeyValue;
                        }
                    }
                }
                if (dtUpdate.Columns.Contains("ReceiveNO"))
                {
                    foreach (DataRow row in dtUpdate.Rows)
                    {
                        if (row["ReceiveNO"] == null || row["ReceiveNO"] == DBNull.Value)
                        {
                            row["ReceiveNO"] = ((PresentationEdit)this.Presentation.ParentPresentation).PKeyValue;
                        }
                    }
                }
            }

            // AcceptChanges leaves every row in the Unchanged state. Which table a row is in, not
            // its row state, is what marks it as an insert, update or delete.
            dtDelete.AcceptChanges();
            dtInsert.AcceptChanges();
            dtUpdate.AcceptChanges();

            //保存提交的数据，用于保存后重新设置数据源
            dtSavedDelete = dtDelete;
            dtSavedUpdate = dtUpdate;
            dtSavedInsert = dtInsert;

            if (dtDelete.Rows.Count == 0)
            {
                // Empty tables are taken out so that nothing is submitted for that kind of change.
                args.DSMultiInput.Tables.Remove(strDelete);
            }
            if (dtInsert.Rows.Count == 0)
            {
                args.DSMultiInput.Tables.Remove(strInsert);
            }
            if (dtUpdate.Rows.Count == 0)
            {
                args.DSMultiInput.Tables.Remove(strUpdate);
            }
        }

        protected override void OnTransactReturnData(TransactReturnDataEventArgs args)
        {
            string strNew = args.InsertTableName;
            string strUpdate = args.UpdateTableName;
            string strDelete = args.DeleteTableName;

            //未提交数据的表，清空返回的数据
            if (args.ReturnDataSet.Tables.Contains(strNew))
            {
                DataTable dtReturnNew = args.ReturnDataSet.Tables[strNew];
                if (dtSavedInsert == null || dtSavedInsert.Rows.Count == 0)
                {
                    // A kind that had no rows submitted has its returned data cleared.
                    dtReturnNew.Clear();
                }
            }
            if (args.ReturnDataSet.Tables.Contains(strUpdate))
            {
                DataTable dtReturnUpdate = args.ReturnDataSet.Tables[strUpdate];
                if (dtSavedUpdate == null || dtSavedUpdate.Rows.Count == 0)
                {
                    dtReturnUpdate.Clear();
                }
            }
            if (args.ReturnDataSet.Tables.Contains(strDelete))
            {
                DataTable dtReturnDelete = args.ReturnDataSet.Tables[strDelete];
                if (dtSavedDelete == null || dtSavedDelete.Rows.Count == 0)
                {
                    dtReturnDelete.Clear();
                }
            }

            //使用提交的数据重新设置数据源
            DataTable dtShow = ((DataView)ReadDataSource()).Table;
            // The table behind the grid is emptied and refilled from the submitted rows, so the
            // grid afterwards shows only what was saved.
            dtShow.Rows.Clear();

            if (dtSavedUpdate.Columns.Contains("_RecordLogKeyValue"))
            {
                // The log columns are dropped so that each saved row's ItemArray no longer carries
                // the two extra values added in OnReadMultiInput.
                dtSavedUpdate.Columns.Remove("_RecordLogKeyValue");
            }
            if (dtSavedUpdate.Columns.Contains("_LogMoreInfo"))
            {
                dtSavedUpdate.Columns.Remove("_LogMoreInfo");
            }
            if (dtSavedInsert.Columns.Contains("_RecordLogKeyValue"))
            {
                dtSavedInsert.Columns.Remove("_RecordLogKeyValue");
            }
            if (dtSavedInsert.Columns.Contains("_LogMoreInfo"))
            {
                dtSavedInsert.Columns.Remove("_LogMoreInfo");
            }
            if (dtSavedDelete.Columns.Contains("_RecordLogKeyValue"))
            {
                dtSavedDelete.Columns.Remove("_RecordLogKeyValue");
            }
            if (dtSavedDelete.Columns.Contains("_LogMoreInfo"))
            {
                dtSavedDelete.Columns.Remove("_LogMoreInfo");
            }

            List<DataRow> lstModify = new List<DataRow>(0);
            foreach (DataRow drTemp in dtSavedUpdate.Rows)
            {
                DataRow drAdded = dtShow.Rows.Add(drTemp.ItemArray);
                lstModify.Add(drAdded);
            }

            List<DataRow> lstNew = new List<DataRow>(0);
            foreach (DataRow drTemp in dtSavedInsert.Rows)
            {
                DataRow drAdded = dtShow.Rows.Add(drTemp.ItemArray);
                lstNew.Add(drAdded);
            }

            //用于存储已删除的行，先存储在LIST中再统一删除
            List<DataRow> lstDelete = new List<DataRow>(0);
            foreach (DataRow drTemp in dtSavedDelete.Rows)
            {
                DataRow drAdded = dtShow.Rows.Add(drTemp.ItemArray);
                lstDelete.Add(drAdded);
            }
            // SetModified and SetAdded work only on Unchanged rows, and Delete on an Added row
            // would remove it outright. Accepting first makes all three steps below mark the rows
            // instead.
            dtShow.AcceptChanges();

            foreach (DataRow drTemp in lstModify)
            {
                drTemp.SetModified();
            }
            foreach (DataRow drTemp in lstNew)
            {
                drTemp.SetAdded();
            }
            foreach (DataRow drTemp in lstDelete)
            {
                // Deleted rows are only marked here, so they keep their values while the base
                // class handles the returned data.
                drTemp.Delete();
            }

            try
            {
                base.OnTransactReturnData(args);

                if (args.HasError)
                {
                    // The prefix marks the error as coming from the source detail rows.
                    args.ErrorMsg = "源单明细行：\r\n" + args.ErrorMsg;
                }

                this.grdMain.DataSource = new System.Data.DataView(dtShow);

                //保存后重新设置数据源
                UpdateOriAmount();
            }
            catch (Exception exp)
            {
                // The exception is swallowed only when no error was flagged and its message
                // exactly matches this text. Any other exception is rethrown.
                if (args.HasError || exp.Message != "索引 0 不是为负数，就是大于行数。")
                {
                    throw exp;
                }
            }
            finally
            {
                // The saved tables are cleared even when an exception escapes, so the next save
                // starts without leftovers from this one.
                dtSavedUpdate = null;
                dtSavedInsert = null;
                dtSavedDelete = null;
            }
        }

        /// <summary>
        /// 检查实收金额，返回不符合的发票明细ID
        /// </summary>
        /// <param name="strErrorDetailIDs">不符合的发票明细ID，每行一个</param>
        /// <param name="intReceiveType">单据类型</param>
        internal void CheckRealAmount(ref string strErrorDetailIDs, int intReceiveType)
        {
            // Checks only the rows the grid currently shows that have an InvoiceDetailID. Each
            // failing ID is appended followed by "\n", and the result is an empty string when
            // every row passes.
            StringBuilder sbErrorDetailIDs = new StringBuilder();
            int intDetailType;
            bool blnIsReverse;
            decimal decOriginalTotalAmount;
            decimal decDetailRealAmount;
            decimal decRealAmount;

            foreach (DataGridViewRow drvTemp in grdMain.Rows)
            {
                if (drvTemp.Cells["InvoiceDetailID"].Value == null)
                    continue;
                if (drvTemp.Cells["InvoiceDetailID"].Value == DBNull.Value)
                    continue;

                // A row with no ReceiveDetailType counts as type 1. Types 3 and 6 are treated as
                // reverse lines, whose limits point the other way.
                intDetailType = 1;
                if (drvTemp.Cells["ReceiveDetailType"].Value != null && drvTemp.Cells["ReceiveDetailType"].Value != DBNull.Value)
                {
                    intDetailType = Convert.ToInt32(drvTemp.Cells["ReceiveDetailType"].Value);
                }
                blnIsReverse = intDetailType == 3 || intDetailType == 6;

                decOriginalTotalAmount = 0;
                // DBNull.ToString() is empty, so a DBNull cell counts as empty here and leaves the
                // amount at 0.
                if (drvTemp.Cells["OriginalTotalAmount"].Value != null && drvTemp.Cells["OriginalTotalAmount"].Value.ToString().Trim() != string.Empty)
                {
                    decOriginalTotalAmount = Convert.ToDecimal(drvTemp.Cells["OriginalTotalAmount"].Value);
                }

                decDetailRealAmount = 0;
                if (drvTemp.Cells["DetailRealReceiveAmount"].Value != null && drvTemp.Cells["DetailRealReceiveAmount"].Value.ToString().Trim() != string.Empty)
                {
                    decDetailRealAmount = Convert.ToDecimal(drvTemp.Cells["DetailOriginalRealReceiveAmount"].Value);
                }

                decRealAmount = 0;
                if (drvTemp.Cells["RealReceiveAmount"].Value != null && drvTemp.Cells["RealReceiveAmount"].Value.ToString().Trim() != string.Empty)
                {
                    decRealAmount = Convert.ToDecimal(drvTemp.Cells["RealReceiveAmount"].Value);
                }

                // A normal line fails when its total is below what it already received plus this
                // amount. For example, 100 < 70 + 40 fails. A reverse line fails when its total is
                // above that sum. Rows with a zero amount are skipped.
                if (intReceiveType == 1 || intReceiveType == 2)
                {
                    if (decRealAmount == 0)
                        continue;

                    if (blnIsReverse)
                    {
                        if (decOriginalTotalAmount > decDetailRealAmount + decRealAmount)
                        {
                            sbErrorDetailIDs.AppendFormat("{0}\n", drvTemp.Cells["InvoiceDetailID"].Value);
                        }
                    }
                    else
                    {
                        if (decOriginalTotalAmount < decDetailRealAmount + decRealAmount)
                        {
                            sbErrorDetailIDs.AppendFormat("{0}\n", drvTemp.Cells["InvoiceDetailID"].Value);
                        }
                    }
                }
                else if (intReceiveType == 9)
                {
                    if (decRealAmount == 0)
                        continue;

                    if (blnIsReverse)
                    {
                        if (decRealAmount < decDetailRealAmount)
                        {
                            sbErrorDetailIDs.AppendFormat("{0}\n", drvTemp.Cells["InvoiceDetailID"].Value);
                        }
                    }
                    else
                    {
                        if (decRealAmount > decDetailRealAmount)
                        {
                            sbErrorDetailIDs.AppendFormat("{0}\n", drvTemp.Cells["InvoiceDetailID"].Value);
                        }
                    }
                }
            }

            strErrorDetailIDs = sbErrorDetailIDs.ToString();
        }

        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            base.OnChangeStatusByParent(args);

            // blnIsReadOnly is applied after the base class has set the status, so it makes the
            // grid read-only whatever the base class chose.
            if (blnIsReadOnly)
            {
                grdMain.ReadOnly = true;
            }

            if (args.PageStatusType == "_Add")
            {
                // Entering "_Add" makes the next grid binding take both snapshots again from the
                // data it is given.
                blnHasNotSettingDTSource = true;
            }
        }

        protected override void OnImportMultiInputData(ImportMultiInputDataEventArgs args)
        {
            base.OnImportMultiInputData(args);

            // The whole view is taken with no filter. The baseline is an empty clone, so every
            // imported row counts as new: the comparison finds no baseline rows and produces no
            // deletes or forced updates.
            dtSource = ((DataView)ReadDataSource()).ToTable();
            dtOriginalSource = dtSource.Clone();
            // Clearing the flag keeps the next OnGridSetDataSource from overwriting these imported
            // snapshots.
            blnHasNotSettingDTSource = false;
        }
    }
}
