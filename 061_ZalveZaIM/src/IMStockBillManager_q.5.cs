/*
 * Handles three events of the stock bill page: a menu item type selection, a display type change,
 * and cell formatting for the grids exposed by bhk. The two menu handlers reload page content
 * through LoadAllPage and bhk's load methods, reading the dimension type and item type from bhw,
 * and the selection handler then passes the grid that matches the chosen type to TitleChange. The
 * formatting handler finds the grid raising the event by reference and sets the cell background
 * from flag or status columns in the same row. Each colour is gated by the show-warning and
 * show-in-transit switches of the matching bhw config. Every handler passes exceptions to
 * CatchError instead of letting them reach the event source.
 */
using ZalveZa.AppStyleResource;
using ZalveZa.Common;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.IM.Enums;
using ZalveZa.IM.IEventArgs;
using ZalveZa.PageCommon;

namespace ZalveZa.IM
{
    public partial class IMStockBillManager_q : UIPageBase
    {
        #region  菜单项事件重设
        /// <summary>
        ///  菜单项事件触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UcStockAndInTransitEvents_ItemTypeSelection(object sender, ItemTypeSelectionEventArgs e)
        {
            try
            {
                ItemButtonType type = e.ItemType;
                // Each of bhi, bhl, bhj and bhk is reloaded with the same selected type, so all
                // the pages show the same item type.
                LoadAllPage(bhi, type);
                LoadAllPage(bhl, type);
                LoadAllPage(bhj, type);
                // The caption is set ahead of LoadAllPage(bhk), so that load runs with the caption
                // for the current dimension type already in place.
                bhk.SetMaterialTypeCaption(GetDimenType(bhw));
                LoadAllPage(bhk, type);
                bhk.LoadGlassData();
                bhk.LoadFittingData();
                // Chooses which grid's titles to refresh; any type other than the three listed
                // leaves the titles unchanged.
                switch (type)
                {
                    case ItemButtonType.GlassItem:
                        this.TitleChange(bhk.grdGlassSingle);
                        break;
                    case ItemButtonType.MeterialItem:
                        // Material items have two grids: the twain dimension type uses
                        // grdMeterialTwain, and every other dimension type uses grdMeterialSingle.
                        if (GetDimenType(bhw) != DimenType.TwainDimenType)
                        {
                            this.TitleChange(bhk.grdMeterialSingle);  //单配改变
                        }
                        else
                        {
                            this.TitleChange(bhk.grdMeterialTwain);//双配
                        }
                        break;
                    case ItemButtonType.FittingsItem:
                        this.TitleChange(bhk.grdFittingSingle);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure at any step skips the remaining steps, and the exception is handled
                // here instead of reaching the event source.
                CatchError(ex);
            }
        }

        /// <summary>
        /// 显示类型改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void IMIWantStockAndInStock_DisplayTypeChanged(object sender, DisplayTypeChangedEventArgs e)
        {
            try
            {
                // Unlike the selection handler, the item type comes from bhw rather than from the
                // event arguments, and only bhk is reloaded; here the caption is set after
                // LoadAllPage.
                LoadAllPage(bhk, GetType(bhw));
                bhk.SetMaterialTypeCaption(GetDimenType(bhw));
                // Material data is reloaded here together with the glass and fitting data.
                bhk.LoadMeterialData(true);
                bhk.LoadGlassData();
                bhk.LoadFittingData();
            }
            catch (Exception ex)
            {
                CatchError(ex);
            }
        }
        #endregion

        #region dgvCellFormatting事件

        /// <summary>
        /// 值格式化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void dgvCellFormatting(System.Object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // A sender that isn't a TSDataGridViewExt makes the cast throw, which ends in
                // CatchError; the null check only returns early for a null sender.
                TSDataGridViewExt dataGridView = (TSDataGridViewExt)sender;
                if (dataGridView == null)
                {
                    return;
                }
                // bht is overwritten on every formatting call, so it holds whichever grid most
                // recently formatted a cell.
                bht = dataGridView;

                // Grids are matched by reference against bhk's four grids; a grid that matches
                // none of them gets no styling.
                if (dataGridView == bhk.grdMeterialTwain)
                {
                    //双配：按颜色列的库存/在途状态着色
                    string columnName = dataGridView.Columns[e.ColumnIndex].Name;
                    if (columnName != "")
                    {
                        // Strips the unit prefix to get the colour suffix shared by the related
                        // columns, e.g. "Color(KG)_X" becomes "X", which leads to StockStatus_X
                        // and InTransit_X.
                        string color = columnName.Replace("Color(支)_", "").Replace("Color(KG)_", "");
                        // Columns with no matching StockStatus_ column are left alone; for
                        // instance, the column StockStatus_X yields the lookup
                        // StockStatus_StockStatus_X.
                        if (!dataGridView.Columns.Contains("StockStatus_" + color))
                        {
                            return;
                        }
                        DataGridViewRow row = dataGridView.Rows[e.RowIndex];
                        object stockValue = row.Cells["StockStatus_" + color].Value;
                        // DBNull counts as status 0, which matches no branch below, so the cell
                        // gets ItemBackColor.
                        int stockStatus = stockValue == DBNull.Value ? 0 : Convert.ToInt32(stockValue);
                        object inTransitValue = row.Cells["InTransit_" + color].Value;
                        int inTransitStatus = inTransitValue == DBNull.Value ? 0 : Convert.ToInt32(inTransitValue);

                        bool showWarning = bhw.ctlMeterialConfig.IsShowStorageWarning;
                        bool showInTransit = bhw.ctlMeterialConfig.IsShowInTransit;
                        // In-transit is tested first, so a cell with both statuses at 1 and both
                        // switches on turns green. Stock statuses 1, 2 and 3 map to three
                        // different shades. Any other status, or a switch that is off, sets
                        // ItemBackColor.
                        if (inTransitStatus == 1 && showInTransit)
                        {
                            e.CellStyle.BackColor = Color.FromArgb(0, 192, 0);
                        }
                        else if (stockStatus == 1 && showWarning)
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 128, 128);
                        }
                        else if (stockStatus == 2 && showWarning)
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 192, 192);
                        }
                        else if (stockStatus == 3 && showWarning)
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 192, 255);
                        }
                        else
                        {
                            e.CellStyle.BackColor = StyleDataGridView.ItemBackColor;
                        }
                    }
                }
                else if (dataGridView == bhk.grdMeterialSingle)
                {
                    //单配：库存警示列与在途列着色
                    string columnName = dataGridView.Columns[e.ColumnIndex].Name;
                    // Only these value columns are coloured, and only when all four flag columns
                    // exist in the grid; otherwise the cell style is left untouched.
                    string[] warningColumns = { "LowStorage", "SndLowStorage", "HightStorage", "SndHightStorage", "SaftyStorage", "SndSaftyStorage", "InTransitQty", "SndInTransitQty" };
                    if (Array.IndexOf(warningColumns, columnName) >= 0
                        && dataGridView.Columns.Contains("LessLowStorage")
                        && dataGridView.Columns.Contains("SuperaHightStorage")
                        && dataGridView.Columns.Contains("LessSaftyStorage")
                        && dataGridView.Columns.Contains("IsExistsInTransit"))
                    {
                        DataGridViewRow row = dataGridView.Rows[e.RowIndex];
                        // A flag is true only when the cell holds a non-DBNull value that converts
                        // to true.
                        Func<string, bool> cellFlag = name => row.Cells[name].Value != DBNull.Value && Convert.ToBoolean(row.Cells[name].Value);
                        bool lessLow = cellFlag("LessLowStorage");
                        bool superaHight = cellFlag("SuperaHightStorage");
                        bool lessSafty = cellFlag("LessSaftyStorage");
                        bool existsInTransit = cellFlag("IsExistsInTransit");

                        bool showWarning = bhw.ctlMeterialConfig.IsShowStorageWarning;
                        bool showInTransit = bhw.ctlMeterialConfig.IsShowInTransit;
                        // The Contains tests tie each flag to its own column pair, and
                        // "SndLowStorage" contains "LowStorage", so the secondary columns match
                        // too. Example: on column SaftyStorage with lessLow true and lessSafty
                        // false, the low test fails on the name and the safety test fails on the
                        // flag, so ItemBackColor is set.
                        if (existsInTransit && showInTransit && columnName.Contains("InTransitQty"))
                        {
                            e.CellStyle.BackColor = Color.FromArgb(0, 192, 0);
                        }
                        else if (lessLow && showWarning && columnName.Contains("LowStorage"))
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 128, 128);
                        }
                        else if (lessSafty && showWarning && columnName.Contains("SaftyStorage"))
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 192, 192);
                        }
                        else if (superaHight && showWarning && columnName.Contains("HightStorage"))
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 192, 255);
                        }
                        else
                        {
                            e.CellStyle.BackColor = StyleDataGridView.ItemBackColor;
                        }
                    }
                }
                else if (dataGridView == bhk.grdGlassSingle)
                {
                    //原片：库存警示列着色，在途行整行着色
                    string columnName = dataGridView.Columns[e.ColumnIndex].Name;
                    // The InTransitQty columns are in this list but match none of the name tests
                    // below, so they get ItemBackColor before the in-transit step.
                    string[] warningColumns = { "LowStorage", "SndLowStorage", "HightStorage", "SndHightStorage", "SaftyStorage", "SndSaftyStorage", "InTransitQty", "SndInTransitQty" };
                    DataGridViewRow row = dataGridView.Rows[e.RowIndex];
                    Func<string, bool> cellFlag = name => row.Cells[name].Value != DBNull.Value && Convert.ToBoolean(row.Cells[name].Value);
                    if (Array.IndexOf(warningColumns, columnName) >= 0)
                    {
                        bool lessLow = cellFlag("LessLowStorage");
                        bool superaHight = cellFlag("SuperaHightStorage");
                        bool lessSafty = cellFlag("LessSaftyStorage");

                        // The glass grid reads its switch from ctlGlassConfig instead of the
                        // material config.
                        bool showWarning = bhw.ctlGlassConfig.IsShowStorageWarning;
                        if (lessLow && showWarning && columnName.Contains("LowStorage"))
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 128, 128);
                        }
                        else if (lessSafty && showWarning && columnName.Contains("SaftyStorage"))
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 192, 192);
                        }
                        else if (superaHight && showWarning && columnName.Contains("HightStorage"))
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 192, 255);
                        }
                        else
                        {
                            e.CellStyle.BackColor = StyleDataGridView.ItemBackColor;
                        }
                    }
                    // This runs after the warning step and doesn't depend on the column. When the
                    // row is flagged in transit and the switch is on, every cell in the row turns
                    // green, overriding any warning colour.
                    if (bhw.ctlGlassConfig.IsShowInTransit && cellFlag("IsExistsInTransit"))
                    {
                        e.CellStyle.BackColor = Color.FromArgb(0, 192, 0);
                    }
                }
                else if (dataGridView == bhk.grdFittingSingle)
                {
                    //配件：库存警示列着色，在途行整行着色
                    string columnName = dataGridView.Columns[e.ColumnIndex].Name;
                    // The fittings list has no InTransitQty columns. Apart from that, the logic
                    // mirrors the glass grid, using ctlFittingConfig.
                    string[] warningColumns = { "LowStorage", "SndLowStorage", "HightStorage", "SndHightStorage", "SaftyStorage", "SndSaftyStorage" };
                    DataGridViewRow row = dataGridView.Rows[e.RowIndex];
                    Func<string, bool> cellFlag = name => row.Cells[name].Value != DBNull.Value && Convert.ToBoolean(row.Cells[name].Value);
                    if (Array.IndexOf(warningColumns, columnName) >= 0)
                    {
                        bool lessLow = cellFlag("LessLowStorage");
                        bool superaHight = cellFlag("SuperaHightStorage");
                        bool lessSafty = cellFlag("LessSaftyStorage");

                        bool showWarning = bhw.ctlFittingConfig.IsShowStorageWarning;
                        if (lessLow && showWarning && columnName.Contains("LowStorage"))
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 128, 128);
                        }
                        else if (lessSafty && showWarning && columnName.Contains("SaftyStorage"))
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 192, 192);
                        }
                        else if (superaHight && showWarning && columnName.Contains("HightStorage"))
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 192, 255);
                        }
                        else
                        {
                            e.CellStyle.BackColor = StyleDataGridView.ItemBackColor;
                        }
                    }
                    // As with glass, this whole-row green overrides the warning colour set above.
                    if (bhw.ctlFittingConfig.IsShowInTransit && cellFlag("IsExistsInTransit"))
                    {
                        e.CellStyle.BackColor = Color.FromArgb(0, 192, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Formatting errors are handled here, so the grid keeps painting; the cell keeps
                // whatever style was set before the failure.
                CatchError(ex);
            }
        }
        #endregion
    }
}
