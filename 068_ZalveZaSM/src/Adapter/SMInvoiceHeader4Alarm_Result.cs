/*
 * Controls the invoice alarm result grid. Rows whose hidden _ReadOnly column is 1 are shaded light
 * gray after binding, and the BeginEdit handlers cancel edits on them, including checkbox cells. A
 * DBNull or any other value leaves the row editable. GetSelectRowsPlus collects the multi-selected
 * rows and rejects a selection that spans more than one customer. It also splits the rows'
 * unreceived amounts into a positive total and a negative total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.Adapter;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using System.Drawing.Printing;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Alarm_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceHeader4Alarm_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {

                // DBNull is checked first because Convert.ToInt32 on DBNull throws; a null flag
                // leaves e.Cancel untouched, so the edit goes ahead.
                if (grdMain["_ReadOnly", e.RowIndex].Value != DBNull.Value)
                {
                    if (Convert.ToInt32(grdMain["_ReadOnly", e.RowIndex].Value) == 1)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        e.Cancel = false;
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors, such as a missing _ReadOnly column, go to WinFunction.DealWithError
                // instead of leaving the grid event.
                WinFunction.DealWithError(ex);
            }
        }

        void grdMain_BoolCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

            try
            {

                if (grdMain["_ReadOnly", e.RowIndex].Value != DBNull.Value)
                {
                    if (Convert.ToInt32(grdMain["_ReadOnly", e.RowIndex].Value) == 1)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        e.Cancel = false;
                    }

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }



        void grdMain_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                int i = 0;
                // Only the row background changes here; blocking edits on these rows is done
                // separately by the BeginEdit handlers.
                int j = grdMain.Rows.Count;

                for (; i < j; i++)
                {

                    if (grdMain["_ReadOnly", i].Value != DBNull.Value)
                    {
                        if (Convert.ToInt32(grdMain["_ReadOnly", i].Value) == 1)
                        {
                            grdMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        internal List<DataRow> GetSelectRowsPlus(out decimal posTotalAmt,out decimal negTotalAmt, out long customerNCodeID)
        {
            // The out values are set up front, so a null or empty selection returns an empty list
            // with zero totals and customer id 0.
            posTotalAmt = 0M;
            negTotalAmt = 0M;
            customerNCodeID = 0;
            long saveCustomerNCodeID = 0;

            List<Int64> InvoiceNOList = new List<long>();
            System.Data.DataTable dtResult = base.ReadMultiSelect();
            List<DataRow> retResult = new List<DataRow>();

            if (dtResult == null)
            {
                return retResult;
            }


            for (int i = 0, j = dtResult.Rows.Count; i < j; i++)
            {
                DataRow dr = dtResult.Rows[i];
                Int64 tempInvoiceNo = Convert.ToInt64(dr["InvoiceNo"]);
                // Each row overwrites customerNCodeID, so on return it holds the last row's
                // customer, which the check below forces to match every row.
                customerNCodeID = Convert.ToInt64(dr["CustomerNCodeID"]);

                // A saved value of 0 means no customer has been seen yet. For rows with customers
                // 5, 5 and 7, the third row throws.
                if (saveCustomerNCodeID != 0 && saveCustomerNCodeID != customerNCodeID)
                {
                    throw new Exception("所选的订单的客户必须一致！");
                }

                if (saveCustomerNCodeID == 0)
                {
                    saveCustomerNCodeID = customerNCodeID;
                }

                // A blank or whitespace-only amount counts as 0 and falls into the non-negative
                // branch.
                decimal tempGenAmt = dr["UnOriginalGenReceivedAmount"].ToString().TrimEnd() != "" ? Convert.ToDecimal(dr["UnOriginalGenReceivedAmount"]) : 0M;

                // Example: amounts 100, -30 and 0 give posTotalAmt 100 and negTotalAmt 30, and all
                // three rows are returned.
                if (tempGenAmt >= 0)
                {
                    InvoiceNOList.Add(tempInvoiceNo);
                    retResult.Add(dr);
                    posTotalAmt += tempGenAmt;
                }
                else
                {
                    InvoiceNOList.Add(tempInvoiceNo);
                    retResult.Add(dr);
                    tempGenAmt = Math.Abs(tempGenAmt);
                    negTotalAmt += tempGenAmt;
                }

            }

            // Rows of either sign are returned in selection order; the sign only decides which
            // total a row adds to.
            return retResult;
        }

    }
}
