/*
 * Result grid for the outsourced material collect in-stock document, built on the batch-aware item
 * grid. Its one handler changes the lookup that opens from the item code column so it only lists
 * items whose ItemType is 1.
 */
using System;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Controls;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.PageCommon.Adapter;
using t = System;
using ZalveZa.PT.UI;

namespace ZalveZa.PT.Adapter
{
    #region Form
    /// <summary>
    /// PTOuterCollectInDetail_Result 委外领料入库单
    /// </summary>
    public partial class PTOuterCollectInDetail_Result : ItemWithBatch_Result
    {
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                // The column is matched by its bound data property, not its display name, so a
                // renamed column still gets the filter.
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCode"))
                {

                    e.CriteriaCustomer = "ItemType=1";
                    return;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
    #endregion 
}
