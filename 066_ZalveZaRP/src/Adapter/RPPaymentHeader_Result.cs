/*
 * Opens the edit page for a payment when a result-grid row is double-clicked, choosing the page
 * from the row's PaymentType. It then reruns the query so the grid reflects any changes.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using System.Windows.Forms;
using ZalveZa.Helper;



namespace ZalveZa.RP.Adapter
{
    public class RPPaymentHeader_Result :AdapterResultGrid
    {
        public RPPaymentHeader_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
        }

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                {
                    return; //表示的是点击head导致的返回
                }
                // A click on the row header gives column -1 and is ignored the same way.
                if (e.ColumnIndex < 0)
                {
                    return;
                }
                int payType = 0;
                Int64 i64PaymentNoID = 0;
                // A DBNull cell falls back to 0. A PaymentType other than 1 or 2 opens no page,
                // but the query after the branches still reruns.
                if (grdMain["PaymentType", e.RowIndex].Value != DBNull.Value)
                {
                    payType = Convert.ToInt32(grdMain["PaymentType", e.RowIndex].Value);
                }
                else
                {
                    payType = 0;
                }
                if (grdMain["PaymentNo", e.RowIndex].Value != DBNull.Value)
                {
                    i64PaymentNoID = Convert.ToInt64(grdMain["PaymentNo", e.RowIndex].Value);
                }
                else
                {
                    i64PaymentNoID = 0;
                }

                if (payType == 1)
                {
                    // A page ID followed by name/value pairs: edit status, business object ID and
                    // the key taken from PaymentNo. For example, PaymentNo 1005 gives
                    // "_PKeyValue", "1005".
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "41001", "_PageStatus", "_Edit", "_BizObjID", "10202", "_PKeyValue", i64PaymentNoID.ToString() }));
                }
                else if (payType == 2)
                {
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "41010", "_PageStatus", "_Edit", "_BizObjID", "11099", "_PKeyValue", i64PaymentNoID.ToString() }));
                }

                ((PresentationQuery)this.Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                // Conversion failures, such as a non-numeric PaymentNo, end up here.
                WinFunction.DealWithError(ex);
            }
        }
    }
}
