/*
 * Edits the result grid's column configuration table by permission before the base class builds
 * the columns: price and amount fields are hidden, and the advance-gathering column is removed.
 */
using System.Windows.Forms;
using System.Data;

using ZalveZa.AppShop;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.Adapter
{
    public class ItemWithAttributePage_PermResult : ItemWithAttributePage_Result
    {
        public ItemWithAttributePage_PermResult(ZalveZa.Controls.TSDataGridViewExt dataGrid) : base(dataGrid)
        {
        }

        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            if (!PerformVerifyPermission.HasPAPermisson)
            {
                // The LIKE patterns match any FieldName containing "Price" or "Amount".
                DataRow[] dataRows = this.ResultConfigTable.Select("FieldName like '%Price%' or FieldName like '%Amount%' or FieldName ='CustomerLeaveAdvanceAmount'");
                for (int i=0; i < dataRows.Length; i++)
                {
                    // Hiding keeps the configuration row, so the column is still created but not
                    // shown.
                    dataRows[i]["Visible"] = 0;
                }
            }
            if (!ApplicationPermission.App_AdvanceGathering)
            {
                DataRow[] dataRows2 = this.ResultConfigTable.Select("FieldName ='CustomerLeaveAdvanceAmount'");
                if (dataRows2.Length > 0)
                {
                    // Only the first matching row is removed, so no column is created for it.
                    this.ResultConfigTable.Rows.Remove(dataRows2[0]);
                }
            }
            // Called last so the base reads the edited table.
            base.CreateGridColumn(args);
        }
    }
}
