/*
 * Narrows the item lookup on the ItemNCode grid column by the page's _BizObjID. When the grid
 * raises CellPromptBizObjCreated, the handler sets e.CriteriaCustomer to an ItemType filter:
 * "20103" gives ItemType=1, "20107" gives ItemType=2 and "20109" gives ItemType=3. Errors go to
 * WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.PM.Adapter
{
    public class PMApplicationDetail_Result : ItemWithBatch_Result
    {
        public PMApplicationDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.grdMain.CellPromptBizObjCreated += new ZalveZa.Controls.CellPromptBizObjCreatedEventHandler(grdMain_CellPromptBizObjCreated);
        }

        private void grdMain_CellPromptBizObjCreated(object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e)
        {
            try
            {
                // Negative indices are skipped, so no filter is applied to them.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    string sDataPropertyName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    string sPageKey = PageParms["_BizObjID"];
                    // Other columns, and page keys other than the three below, leave
                    // e.CriteriaCustomer as the grid set it.
                    if (sDataPropertyName.Equals("ItemNCode"))
                    {
                        if ("20103" == sPageKey)
                        {
                            e.CriteriaCustomer = "ItemType=1";
                        }
                        else if ("20107" == sPageKey)
                        {
                            e.CriteriaCustomer = "ItemType=2";
                        }
                        else if ("20109" == sPageKey)
                        {
                            e.CriteriaCustomer = "ItemType=3";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
