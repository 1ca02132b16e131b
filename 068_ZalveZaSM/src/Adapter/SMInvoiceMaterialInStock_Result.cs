/*
 * Backs the in-stock invoice result grid with only the shared filter handling. The criteria
 * control's event stores its filter string and reruns SMInvoiceMaterialInStock_Query, and any
 * exception is reported through WinFunction.DealWithError. FixedFilter returns the stored filter;
 * while none is stored, it reads and caches the control's own FixedFilter value.
 */
namespace ZalveZa.SM.Adapter
{
    using System;
    using System.Windows.Forms;
    using CYSAREX.DWPUB.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.ConfigData;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Presentation;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;

    /// <summary>
    /// 销售账务查询
    /// </summary>
    public partial class SMInvoiceMaterialInStock_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceMaterialInStock_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        private void ucl_CirterialEvent(object sender, ZalveZa.PageCommon.Controls.CirterialArgs e)
        {
            try
            {
                // Assigned before the query runs, so FixedFilter already returns the new filter.
                fixedFilter = e.CirterialFilterString;
                (Presentation as SMInvoiceMaterialInStock_Query).PerformQuery();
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
                if (string.IsNullOrWhiteSpace(fixedFilter))
                {
                    fixedFilter = ucl.FixedFilter;
                }
                return fixedFilter;
            }
        }
    }
}
