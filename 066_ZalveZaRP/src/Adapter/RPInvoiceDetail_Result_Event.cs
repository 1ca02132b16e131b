/*
 * Keeps the invoice header in step with the detail grid and converts row amounts by an exchange
 * rate. Adding or removing grid rows re-sums the TotalAmount4Tax column and pushes the total to
 * the parent page's invoice field. Starting a cell edit copies the header's current exchange rate
 * and convert mode into the cache fields, and ConvertRowAmounts also overwrites them when it
 * recalculates rows.
 */
using System;
using System.Windows.Forms;
using ZalveZa.UIControl;
using System.Runtime.CompilerServices;
using ZalveZa.Helper;
using CYSAREX.Domain.Contants;
using System.Data;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;
using ZalveZa.RP.Presentation;

namespace ZalveZa.RP.Adapter
{
    public partial class RPInvoiceDetail_Result
    {
        // Lost fields, declared from their use below.
        private RPInvoiceDetail_Field InvoiceFieldCache;
        private decimal ExchangeRateCache;
        private byte ConvertModeCache;

        #region 事件

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.CalculateHeaderSumInfo();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            RPInvoiceDetail_Field interField = ((RPInvoiceDetail_Bill)this.Presentation.ParentPresentation).AdapterField as RPInvoiceDetail_Field;
            this.ExchangeRateCache = interField.ExchangeRate;
            this.ConvertModeCache = interField.ConvertMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            this.CalculateHeaderSumInfo();
        }
        #endregion

        #region 方法

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateHeaderSumInfo()
        {

            decimal dDecimal = 0;
            // If the grid has no TotalAmount4Tax column, nothing is summed and the header amount
            // is left unchanged.
            if (this.grdMain.Columns.Contains("TotalAmount4Tax"))
            {
                for (int iRowNo = 0; iRowNo < this.grdMain.Rows.Count; iRowNo++)
                {

                    // DBNull cells count as 0, and a null Value also passes this check and
                    // Convert.ToDecimal turns it into 0; for example, rows of 100, DBNull and
                    // 250.5 give 350.5.
                    decimal dAmount = this.grdMain.Rows[iRowNo].Cells["TotalAmount4Tax"].Value != DBNull.Value ? Convert.ToDecimal(this.grdMain.Rows[iRowNo].Cells["TotalAmount4Tax"].Value) : 0;
                    dDecimal += dAmount;
                }
                // The parent's field adapter is looked up on the first recalculation and reused
                // after that.
                if (this.InvoiceFieldCache == null)
                {
                    this.InvoiceFieldCache = ((PresentationEdit)this.Presentation.ParentPresentation).AdapterField as RPInvoiceDetail_Field;
                }
                this.InvoiceFieldCache.SetInvoiceAmount(dDecimal);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ConvertRowAmounts(int iRowNo, decimal dExchangeRateNew, byte calcType)
        {
            // The zero-rate check prevents division by zero in the divide mode. iRowNo is only
            // tested for 0, and every row in the view is converted.
            if (iRowNo == 0 || dExchangeRateNew == 0)
            {
                return;
            }
            this.ExchangeRateCache = dExchangeRateNew;
            this.ConvertModeCache = calcType;

            DataView dvDataSource = this.grdMain.DataSource as DataView;
            for (int i = 0; i < dvDataSource.Count; i++)
            {
                DataRowView dr = dvDataSource[i] as DataRowView;

                if (dr["TaxAmount"] != DBNull.Value)
                {
                    // Mode 1 divides by the rate and any other mode multiplies: with TaxAmount 720
                    // and rate 7.2, mode 1 stores 100 and other modes store 5184. A DBNull source
                    // leaves its original-currency column untouched.
                    dr["OriginalTaxAmount"] = (calcType == 1 ? (Convert.ToDecimal(dr["TaxAmount"])) / dExchangeRateNew : (Convert.ToDecimal(dr["TaxAmount"]) * dExchangeRateNew));
                }

                if (dr["TotalAmount"] != DBNull.Value)
                {
                    dr["OriginalTotalAmount"] = (calcType == 1 ? (Convert.ToDecimal(dr["TotalAmount"])) / dExchangeRateNew : (Convert.ToDecimal(dr["TotalAmount"]) * dExchangeRateNew));
                }

                if (dr["TotalAmount4Tax"] != DBNull.Value)
                {
                    dr["OriginalTotalAmount4Tax"] = (calcType == 1 ? (Convert.ToDecimal(dr["TotalAmount4Tax"])) / dExchangeRateNew : (Convert.ToDecimal(dr["TotalAmount4Tax"]) * dExchangeRateNew));
                }
            }

            // Repaints the grid so the values written into the bound view are shown.
            grdMain.Refresh();
        }
        #endregion
    }
}
