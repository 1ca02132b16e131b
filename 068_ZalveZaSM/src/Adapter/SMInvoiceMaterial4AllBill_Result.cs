/*
 * Result page for all-bill material queries that feeds a customer filter into the owning query
 * presentation. The filter event stores the chosen criteria string and runs PerformQuery.
 * FixedFilter returns that string, falling back to the customer list view's fixed filter while it
 * is blank.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.PageCommon.Controls;
using System.Drawing.Imaging;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceMaterial4AllBill_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceMaterial4AllBill_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        private void _dgvResult_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0)
                {
                   
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void _customerFilter_QueryFilterEvent(object sender, CirterialArgs e)
        {
            try
            {
                // Unlike a temporary override, the string is not cleared after the query, so later
                // reads of FixedFilter return it.
                _CustomerListViewCriteria = e.CirterialFilterString;
                ((SMInvoiceMaterial4AllBill_Query)Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        public string FixedFilter
        {
            get
            {
                // Null, empty or whitespace criteria are replaced by the list view's fixed filter
                // and stored, so that value is returned until the filter event overwrites it.
                if (string.IsNullOrWhiteSpace(_CustomerListViewCriteria))
                    _CustomerListViewCriteria = (string)_CustomerListView.FixedFilter;
                return _CustomerListViewCriteria;
            }
        }

    }
}
