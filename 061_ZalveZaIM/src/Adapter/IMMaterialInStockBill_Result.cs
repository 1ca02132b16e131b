/*
 * Keeps the filter string used by the stock-bill selection query. When the filter control raises
 * its query event, the handler stores the new filter and runs the query. FixedFilter returns the
 * stored filter, falling back to the control's own FixedFilter when none has been stored yet.
 */
using System;
using CYSAREX.API.AppShop;
using CYSAREX.API.Entity.AppShop;
using CYSAREX.API.Entity.Im;
using CYSAREX.API.Im;
using CYSAREX.DWPUB;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.UIBase.BaseForm;
using CYSAREX.API.PE;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.Contants.Im;
using ZalveZa.PageCommon.Controls;
using ZalveZa.IM.Presentation;
using ZalveZa.Helper;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 物料库存单据结果检索类（用于物料出入库单、物料领用单、物料退货单的单据选择	
    /// </summary>
    public partial class IMMaterialInStockBill_Result : ZalveZa.PageCommon.Adapter.ItemAttribQueryPage_Result
    {
        public IMMaterialInStockBill_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }


        /// <summary>
        /// The filter is saved before PerformQuery so the query sees the new string. Any exception
        /// goes to WinFunction.DealWithError instead of propagating.
        /// </summary>
        private void Mft_QueryFilterEvent(object sender, CirterialArgs args)
        {
            try
            {
                fixedFilter = args.CirterialFilterString;
                ((IMMaterialInStockBill_Query)this.Presentation).PerformQuery();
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
                // A blank stored filter is replaced by mft's value and cached. mft must be a
                // MaterialSellFilter for this cast to succeed.
                if (string.IsNullOrWhiteSpace(fixedFilter))
                    fixedFilter = ((ZalveZa.PageCommon.Controls.MaterialSellFilter)mft).FixedFilter;
                return fixedFilter;
            }
        }
    }

}
