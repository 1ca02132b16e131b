/*
 * Controls the result grid of a stock-bill detail query that has primary and Snd-prefixed
 * secondary quantity columns. GetSelectedItem builds one item record per selected row. It copies
 * the id and six attributes, then works out for both quantity sets how far the balance falls short
 * of a threshold, which the status filter picks. After the base builds the columns,
 * OnGridColumnBuilt hides the storage-limit and in-transit columns in simple-bill mode. Data
 * binding is left to the base.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.IM.IEventArgs;
using ZalveZa.AppShop;
using System.Runtime.CompilerServices;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 项目库存单据管理(入库退货)明细查询 - 结果集控制类
    /// </summary>
    public class IMStockBillManagerGlass_Result : ItemWithBatch_Result
    {
        public IMStockBillManagerGlass_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount,List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount,lstAggregateAddColumns);
        }

        /// <summary>
        /// 取得勾选的物料资料
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetSelectedItem(out SelectionItemInfoArgs selectInfo,string IMStockStatusFilter)
        {
            selectInfo = new SelectionItemInfoArgs();
            List<ItemInfo> lstInfo = new List<ItemInfo>();
            // Holds the row indexes already turned into a record, so several selected cells in one
            // row yield a single item.
            List<Int32> selectRows = new List<int>();

            foreach (DataGridViewCell cell in grdMain.SelectedCells)
            {
                if (selectRows.Contains(cell.RowIndex))
                    continue;

                var o = grdMain.Rows[cell.RowIndex].Cells;

                // Rows without an item id are skipped but not recorded, so every selected cell of
                // such a row is checked and skipped again.
                if (o["ItemNCodeID"].Value == System.DBNull.Value)
                    continue;
                Int64 ItemNCodeID = Convert.ToInt64(o["ItemNCodeID"].Value);
                // A DBNull attribute becomes an empty string through ToString.
                string ItemAttrib1 = o["ItemAttrib1"].Value.ToString();
                string ItemAttrib2 = o["ItemAttrib2"].Value.ToString();
                string ItemAttrib3 = o["ItemAttrib3"].Value.ToString();
                string ItemAttrib4 = o["ItemAttrib4"].Value.ToString();
                string ItemAttrib5 = o["ItemAttrib5"].Value.ToString();
                string ItemAttrib6 = o["ItemAttrib6"].Value.ToString();
                // A missing balance counts as zero, so the shortfall then equals the threshold
                // itself.
                decimal queryPureQtyBal = 0;
                if (o["PureQtyBal"].Value != System.DBNull.Value)
                    queryPureQtyBal = Convert.ToDecimal(o["PureQtyBal"].Value);
                decimal UsePureQtyBal = (o["SndPureQtyBal"].Value == System.DBNull.Value) ? 0 : Convert.ToDecimal(o["SndPureQtyBal"].Value);

                decimal SaftyQty = 0;
                decimal SndSaftyQty = 0;

                // Filter "0" measures against the low-storage limit. With LowStorage 100 and
                // PureQtyBal 30, SaftyQty is 70, and a balance above the limit gives a negative
                // value. The Snd pair is handled the same way.
                if (IMStockStatusFilter == "0")
                {
                    decimal LowStorage = (o["LowStorage"].Value == System.DBNull.Value) ? 0 : Convert.ToDecimal(o["LowStorage"].Value);

                    decimal SndLowStorage= (o["SndLowStorage"].Value == System.DBNull.Value) ? 0 : Convert.ToDecimal(o["SndLowStorage"].Value);

                    SaftyQty = LowStorage - queryPureQtyBal;
                    SndSaftyQty = SndLowStorage - UsePureQtyBal;
                }
                else if(IMStockStatusFilter == "1")
                {
                    // Filter "1" does the same against the safety-storage limit. Any other filter
                    // value leaves both quantities at zero.
                    decimal SaftyStorage = (o["SaftyStorage"].Value == System.DBNull.Value) ? 0 : Convert.ToDecimal(o["SaftyStorage"].Value);

                    decimal SndSaftyStorage = (o["SndSaftyStorage"].Value == System.DBNull.Value) ? 0 : Convert.ToDecimal(o["SndSaftyStorage"].Value);

                    SaftyQty = SaftyStorage- queryPureQtyBal;
                    SndSaftyQty = SndSaftyStorage- UsePureQtyBal;
                }
                lstInfo.Add(new ItemInfo(ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SaftyQty, SndSaftyQty));

                // The row is marked only after its record is added, so a later cell in the same
                // row is skipped.
                selectRows.Add(cell.RowIndex);
            }
            selectInfo.LstItemInfo = lstInfo;
        }

        /// <summary>
        /// GridColumnBuilt 事件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            // In simple-bill mode, the low, high and in-transit columns of both quantity sets are
            // hidden. Otherwise they keep the visibility the base gave them.
            if (ApplicationPermission.App_SimpleBill == true)
            {
                // Each Contains check lets a column layout that lacks one of these columns pass
                // without touching it.
                if (grdMain.Columns.Contains("LowStorage"))
                {
                    grdMain.Columns["LowStorage"].Visible = false;
                }
                if (grdMain.Columns.Contains("SndLowStorage"))
                {
                    grdMain.Columns["SndLowStorage"].Visible = false;
                }
                if (grdMain.Columns.Contains("HightStorage"))
                {
                    grdMain.Columns["HightStorage"].Visible = false;
                }
                if (grdMain.Columns.Contains("SndHightStorage"))
                {
                    grdMain.Columns["SndHightStorage"].Visible = false;
                }
                if (grdMain.Columns.Contains("InTransitQty"))
                {
                    grdMain.Columns["InTransitQty"].Visible = false;
                }
                if (grdMain.Columns.Contains("SndInTransitQty"))
                {
                    grdMain.Columns["SndInTransitQty"].Visible = false;
                }
            }
        }
    }
}
