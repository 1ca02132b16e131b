/*
 * Opens a dialog page when a grid row is double-clicked, passing that row's PutMeterialHeaderNo
 * and a module log value taken from the page parameters or a fixed default.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
namespace ZalveZa.PT.Adapter
{
    public partial class PTPutMeterialHeader_Result : AdapterResultGrid
    {
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                String _ModuleLog = this.PageParms.ContainsKey("_ModuleLog") ? this.PageParms["_ModuleLog"] : "订单流程_算料派单";
                // Clicking the header row (RowIndex -1) or a row with an empty cell throws here,
                // and the catch below hands it to DealWithError.
                String PutMeterialHeaderNo=grdMain.Rows[e.RowIndex].Cells["PutMeterialHeaderNo"].Value.ToString().Trim();
                _ModuleLog = _ModuleLog + "";
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new String[] { "36005", "_BizObjID", "10248", "_ModuleLog", _ModuleLog,
                                  "PutMeterialHeaderNo", PutMeterialHeaderNo }));
            }
            catch (Exception oe)
            {
                WinFunction.DealWithError(oe);
            }
        }
    }
}
