/*
 * After the base class fills the grid with a result page, this looks up an original invoice number
 * in the page parameters. When that number is set, it fetches that invoice's rows through a
 * synchronous call and merges them into the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Adapter;
using System.Data;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.BaseType;
using CYSAREX.Domain.Contants;

namespace ZalveZa.RP.Adapter
{
    /// <summary>
    /// RP.Adapter.RPInvoiceDetail_Result 费用发票详细页数据连接器
    /// </summary>
    public partial class RPInvoiceDetail_Result:ZalveZa.PageCommon.Adapter.ItemAttribQueryPage_Result
    {
        public RPInvoiceDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // A missing key skips the lookup entirely. A blank value becomes 0 and is skipped by
            // the next check, while a non-numeric value makes Convert.ToInt64 throw.
            if (this.PageParms.ContainsKey("OriganelInvoiceNo"))
            {
                Int64 iOriganlInvoiceNo = (this.PageParms["OriganelInvoiceNo"].ToString().TrimEnd() != "") ? Convert.ToInt64(this.PageParms["OriganelInvoiceNo"]) : 0;
                if (iOriganlInvoiceNo != 0)
                {
                    int iDataCount = 0;
                    enDataProxyError enError = 0;
                    string sError = "";
                    System.Data.DataView vOriginalInvoice = WSSynCaller.GetOnePage(false, 80400, "InvoiceNo=" + iOriganlInvoiceNo, ref iDataCount, ref enError, ref sError);
                    // The row count and error outputs go to WinFunction.ParseDBReturn before the
                    // returned view's table is imported into the grid.
                    WinFunction.ParseDBReturn(iDataCount, enError, sError);
                    DataTable tableOriginalInvoice = vOriginalInvoice.Table;
                    this.ImportMultiInputData(tableOriginalInvoice);
                }
            }

        }
    }
}
