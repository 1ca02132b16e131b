using System;

using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 
    /// </summary>
    public partial class SMInvoiceHeader4InStock_Result : ItemAttribQueryPage_PermResult
    {
        #region 查询下拉

        private string CustomerListViewCriteria_;

        private void customerListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty selection, for example while the selection is being cleared, runs no
                // query.
                if (lvCustomer.SelectedItems.Count == 0)
                {
                    return;
                }
                sSelectedCustomerID = lvCustomer.SelectedItems[0].Tag.ToString().TrimEnd();

                this.Presentation.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void OnQueryFilterEvent_customerListView(object source, Controls.CustomerListViewModel.CirterialArgs args)
        {
            try
            {
                // The incoming filter is used only for this one query, then cleared so the list
                // view's own filter is read again.
                CustomerListViewCriteria = args.CirterialFilterString;

                ((SMInvoiceHeader4InStock_Query)this.Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                CustomerListViewCriteria = "";
            }
        }

        #endregion
    }
}
