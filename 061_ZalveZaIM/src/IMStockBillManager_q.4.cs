/*
 * Lays out the stock bill manager page as docked side forms and keeps them in step with the row
 * picked in the stock grids. InitDockableForms creates the stock main form and the in-stock,
 * out-stock and in-transit forms, keeps them in the shared fields and docks them in dockContainer.
 * The grid handler relies on those fields. When the current cell of a material, glass or fitting
 * grid moves to another row, it builds an OR-joined filter from the selected cells and sends a
 * one-row summary of the first selected cell to the left page. It then passes the same filter to
 * all three side forms' QuerySingle. The close handlers turn closing a docked form into removing
 * it, and the remaining helpers build plain floating windows keyed by persist GUID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.Jalnelia.Public.Docking;
using ZalveZa.Jalnelia.Public.Docking.Helpers;
using ZalveZa.IM.Enums;
using ZalveZa.MetBase.DBMap;
using ZalveZa.UIBase;
using System.Windows.Forms;
using ZalveZa.MetBase;
using ZalveZa.ClientCommBase;
using ZalveZa.IM.BaseFormList;
using ZalveZa.Jalnelia.Public.Docking.Enums;
using ZalveZa.Jalnelia.Public.Docking.Win3xControl;

namespace ZalveZa.IM
{
    public partial class IMStockBillManager_q : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Works out which grid raised the event by comparing sender with the grids of _formStock,
        /// and each grid has its own clause shape. m_CurRowIndex holds the last handled row index,
        /// so moving to another column of the same row returns early and nothing is queried again.
        /// </summary>
        void grd_CurrentCellChanged(object sender, EventArgs e)
        {

            // Filter clauses are joined here with " or ". If no selected cell yields a clause, it
            // stays an empty string, and that empty string is still passed to the three
            // QuerySingle calls.
            string strMsf = "";
            try
            {
                // A sender of another type makes this cast throw, and the catch below reports it.
                ZalveZa.Controls.TSDataGridViewExt grdMs = (ZalveZa.Controls.TSDataGridViewExt)sender;
                // Returns when nothing is selected or the first selected cell's row has no
                // ItemNCodeID. m_CurRowIndex is left unchanged then, so the next valid row is
                // handled normally.
                if (grdMs == null || grdMs.SelectedCells.Count == 0 || grdMs.SelectedCells[0].OwningRow.Cells["ItemNCodeID"].Value == System.DBNull.Value) { return; }
                if (m_CurRowIndex == grdMs.SelectedCells[0].OwningRow.Index) { return; }
                // Set before any work is done. If a later step throws, clicking the same row again
                // returns at the check above and is not retried until another row has been picked.
                m_CurRowIndex = grdMs.SelectedCells[0].OwningRow.Index;

                // Summary table shared by all grid branches. Each branch fills only the columns it
                // knows, the rest stay DBNull, and only row 0 is handed to AddMsfList.
                DataTable dtMs = new DataTable();
                dtMs.Columns.Add("NCodeItemID");
                dtMs.Columns.Add("NCodeName");
                dtMs.Columns.Add("ItemStruct");
                dtMs.Columns.Add("ItemAttrib1");
                dtMs.Columns.Add("ItemAttrib2");
                dtMs.Columns.Add("ItemAttrib3");
                dtMs.Columns.Add("ItemAttrib4");
                dtMs.Columns.Add("ItemAttrib5");
                dtMs.Columns.Add("ItemAttrib6");
                dtMs.Columns.Add("MeterialSeriesNCodeName");
                dtMs.Columns.Add("MeterWeight");
                dtMs.Columns.Add("BranchWeight");
                dtMs.Columns.Add("PerSquare");
                dtMs.Columns.Add("ItemModel");

                #region grdMs
                if (grdMs == _formStock.grdMeterialTwain)
                {
                    //多列多行选择时只传递第一行的材料
                    foreach (DataGridViewCell cell in grdMs.SelectedCells)
                    {
                        int colIndex = cell.ColumnIndex;
                        int rowIndex = cell.RowIndex;
                        string Color = "";
                        Int64 ItemNCodeID = 0;
                        Color = grdMs.Columns[colIndex].Name;
                        // Only columns whose names start with one of the two ALST prefixes produce
                        // a clause. Other selected cells, such as name or code columns, are passed
                        // over.
                        if (!Color.StartsWith("ALST(支)_") && !Color.StartsWith("ALST(KG)_")) continue;
                        Color = Color.Replace("Color(支)_", "");
                        Color = Color.Replace("Color(KG)_", "");
                        string attrib1 = "";
                        if (grdMs.Rows[rowIndex].Cells["ItemNCodeID"].Value == System.DBNull.Value) continue;
                        ItemNCodeID = Convert.ToInt64(grdMs.Rows[rowIndex].Cells["ItemNCodeID"].Value);
                        if (grdMs.Rows[rowIndex].Cells["ItemAttrib1"].Value != System.DBNull.Value)
                        {
                            attrib1 = grdMs.Rows[rowIndex].Cells["ItemAttrib1"].Value.ToString();
                        }
                        else
                        {
                            attrib1 = "";
                        }

                        if (!strMsf.Equals("")) strMsf += " or ";
                        // With ItemNCodeID 15, ItemAttrib1 6000 and column text Red this yields
                        // (ItemNCodeID=15 and isnull(ItemAttrib1,0)=6000 and
                        // isnull(ItemAttrib4,'')='Red'). Single quotes in the text are doubled so
                        // it stays inside the SQL literal. attrib1 goes in without quotes, as a
                        // number.
                        strMsf += "(ItemNCodeID=" + ItemNCodeID + " and isnull(ItemAttrib1,0)=" + attrib1 + " and isnull(ItemAttrib4,'')='" + Color.Replace("'", "''") + "')";

                    }
                    // The summary is taken from the first selected cell even when the loop skipped
                    // it. If that cell is not an ALST column, the weight fields stay DBNull.
                    if (grdMs.SelectedCells.Count > 0)
                    {
                        ///获取选择的行
                        DataGridViewCell selCell = grdMs.SelectedCells[0];
                        DataRow dr = dtMs.NewRow();
                        dr["NCodeName"] = grdMs.Rows[selCell.RowIndex].Cells["ItemNCodeName"].Value.ToString().Trim();
                        dr["NCodeItemID"] = grdMs.Rows[selCell.RowIndex].Cells["ItemNCodeID"].Value.ToString().Trim();
                        dr["MeterialSeriesNCodeName"] = grdMs.Rows[selCell.RowIndex].Cells["MeterialSeriesNCodeName"].Value.ToString().Trim();
                        //显示单重，支重
                        string colName = grdMs.Columns[selCell.ColumnIndex].Name;
                        if (colName.StartsWith("ALST(支)_") || colName.StartsWith("ALST(KG)_"))
                        {
                            // The part after the first underscore names the paired columns, so a
                            // column named ALST(KG)_Red reads the cells Color(支)_Red and
                            // Color(KG)_Red.
                            string proper = colName.Split('_')[1];
                            decimal decCountQty = grdMs.Rows[selCell.RowIndex].Cells["Color(支)_" + proper].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMs.Rows[selCell.RowIndex].Cells["Color(支)_" + proper].Value);
                            decimal decPure = grdMs.Rows[selCell.RowIndex].Cells["Color(KG)_" + proper].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMs.Rows[selCell.RowIndex].Cells["Color(KG)_" + proper].Value);

                            decimal BranchWeight = 0.0M;
                            // A zero or empty count leaves the per-piece weight at 0 instead of
                            // dividing by zero.
                            if (decCountQty > 0)
                            {
                                BranchWeight = decPure / decCountQty;
                            }
                            decimal attrib1g = grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib1"].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib1"].Value);
                            decimal dMeterWght = 0;
                            // ItemAttrib1 is divided by 1000 before the count is subtracted. With
                            // ItemAttrib1 6000, count 2 and weight 12: BranchWeight is 12/2 = 6
                            // and dMeterWght is 12/(6-2) = 3. The guard leaves the value 0 when
                            // the divisor is zero.
                            if ((attrib1g / 1000M - decCountQty) != 0)
                            {
                                dMeterWght = decPure / (attrib1g / 1000M - decCountQty); //单重
                            }

                            // Three decimals here, so the trace above shows as 3.000 KG/m and
                            // 6.000 KG/支.
                            dr["MeterWeight"] = dMeterWght.ToString("0.000") + " KG/m";
                            dr["BranchWeight"] = BranchWeight.ToString("0.000") + " KG/支";

                        }
                        // The "0" format rounds to a whole number, so 6000.4 becomes 6000 mm. A
                        // DBNull value shows as 0 mm.
                        dr["ItemAttrib1"] = (grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib1"].Value == System.DBNull.Value ? "0" : Convert.ToDecimal(grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib1"].Value).ToString("0")) + " mm";
                        dtMs.Rows.Add(dr);
                        // Material grids report with MeterialItem, and glass and fitting grids use
                        // their own button types further down.
                        _leftPage.AddMsfList(ZalveZa.IM.Enums.ItemButtonType.MeterialItem, dtMs.Rows[0]);
                    }
                }
                else if (grdMs == _formStock.grdMeterialSingle)
                {
                    List<int> selecCols = new List<int>();
                    foreach (DataGridViewCell cell in grdMs.SelectedCells)
                    {
                        int rowIndex = cell.RowIndex;

                        //列不变仅仅是行的变化时直接跳过不用重复取数据操作不然耗费时间
                        if (selecCols.Contains(rowIndex))
                        {
                            continue;
                        }
                        if (grdMs.Rows[rowIndex].Cells["ItemNCodeID"].Value == System.DBNull.Value) continue;
                        Int64 ItemNCodeID = Convert.ToInt64(grdMs.Rows[rowIndex].Cells["ItemNCodeID"].Value);
                        // ItemAttrib4 is read through GetCellValueByName and trimmed. Its text is
                        // the string part of this grid's clause, in place of the column name the
                        // twain grid uses.
                        string attrib4 = grdMs.GetCellValueByName("ItemAttrib4", rowIndex).Value.ToString().Trim();
                        string attrib1 = grdMs.GetCellValueByName("ItemAttrib1", rowIndex).Value == System.DBNull.Value ? "" : grdMs.GetCellValueByName("ItemAttrib1", rowIndex).Value.ToString();
                        if (!strMsf.Equals("")) strMsf += " or ";
                        // Same clause shape as the twain grid, for example (ItemNCodeID=15 and
                        // isnull(ItemAttrib1,0)=6000 and isnull(ItemAttrib4,'')='Red').
                        strMsf += "(ItemNCodeID=" + ItemNCodeID + " and isnull(ItemAttrib1,0)=" + attrib1 + " and isnull(ItemAttrib4,'')='" + attrib4.Replace("'", "''") + "')";
                    }
                    if (grdMs.SelectedCells.Count > 0)
                    {
                        DataGridViewCell selCell = grdMs.SelectedCells[0];
                        DataRow dr = dtMs.NewRow();
                        dr["NCodeName"] = grdMs.Rows[selCell.RowIndex].Cells["ItemNCodeName"].Value.ToString().Trim();
                        dr["NCodeItemID"] = grdMs.Rows[selCell.RowIndex].Cells["ItemNCodeID"].Value.ToString().Trim();
                        dr["MeterialSeriesNCodeName"] = grdMs.Rows[selCell.RowIndex].Cells["MeterialSeriesNCodeName"].Value.ToString().Trim();

                        // This grid takes its weights from the balance columns: PureQtyBal serves
                        // as the count and SndPureQtyBal as the weight. With 4, 20 and ItemAttrib1
                        // 6000: BranchWeight is 20/4 = 5 and dWeight is 20/(6-4) = 10.
                        decimal meterWght = grdMs.Rows[selCell.RowIndex].Cells["PureQtyBal"].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMs.Rows[selCell.RowIndex].Cells["PureQtyBal"].Value);
                        decimal pureWght = grdMs.Rows[selCell.RowIndex].Cells["SndPureQtyBal"].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMs.Rows[selCell.RowIndex].Cells["SndPureQtyBal"].Value);
                        decimal attrib1 = grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib1"].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib1"].Value);
                        decimal BranchWeight = 0M;
                        if (meterWght > 0) BranchWeight = pureWght / meterWght;
                        decimal dWeight = 0M;
                        if ((attrib1 / 1000M - meterWght) != 0)
                        {
                            dWeight = pureWght / (attrib1 / 1000M - meterWght); //单重
                        }
                        // Four decimals here against three in the twain grid, so the trace above
                        // shows 10.0000 KG/m.
                        dr["MeterWeight"] = (dWeight).ToString("0.0000") + " KG/m";
                        dr["BranchWeight"] = BranchWeight.ToString("0.0000") + " KG/支";
                        dr["ItemAttrib1"] = (attrib1).ToString("0") + " mm";
                        dtMs.Rows.Add(dr);
                        _leftPage.AddMsfList(ZalveZa.IM.Enums.ItemButtonType.MeterialItem, dtMs.Rows[0]);
                    }
                }
                #endregion grdMs

                #region grdGlassSingle
                // Glass rows are matched on three numeric attributes plus the ItemAttrib6 text.
                // Only ItemAttrib6 is quoted and has its quotes doubled.
                if (grdMs == _formStock.grdGlassSingle)
                {
                    List<int> selecCols = new List<int>();
                    foreach (DataGridViewCell cell in grdMs.SelectedCells)
                    {
                        int rowIndex = cell.RowIndex;
                        //列不变仅仅是行的变化时直接跳过不用重复取数据操作不然耗费时间
                        if (selecCols.Contains(rowIndex))
                        {
                            continue;
                        }
                        if (grdMs.Rows[rowIndex].Cells["ItemNCodeID"].Value == System.DBNull.Value) continue;
                        Int64 ItemNCodeID = Convert.ToInt64(grdMs.Rows[rowIndex].Cells["ItemNCodeID"].Value);
                        string attrib6 = grdMs.Rows[rowIndex].Cells["ItemAttrib6"].Value.ToString().Trim();
                        // A DBNull ItemAttrib1 becomes "0". ItemAttrib3 becomes "0" when it is
                        // DBNull or an empty string, so isnull(...,0) on the database side is
                        // compared with 0.
                        string Attrib1 = grdMs.Rows[rowIndex].Cells["ItemAttrib1"].Value == System.DBNull.Value ? "0" : grdMs.Rows[rowIndex].Cells["ItemAttrib1"].Value.ToString();
                        string Attrib2 = grdMs.Rows[rowIndex].Cells["ItemAttrib2"].Value == System.DBNull.Value ? "" : grdMs.Rows[rowIndex].Cells["ItemAttrib2"].Value.ToString();
                        string Attrib3 = (grdMs.Rows[rowIndex].Cells["ItemAttrib3"].Value == System.DBNull.Value || grdMs.Rows[rowIndex].Cells["ItemAttrib3"].Value.ToString().Equals("")) ? "0" : grdMs.Rows[rowIndex].Cells["ItemAttrib3"].Value.ToString();
                        if (!strMsf.Equals("")) strMsf += " or ";
                        // Example with ID 7, attributes 1200, 800 and 5, and text Clear:
                        // (ItemNCodeID=7 and isnull(ItemAttrib1,0)=1200 and
                        // isnull(ItemAttrib2,0)=800 and isnull(ItemAttrib3,0)=5 and
                        // isnull(ItemAttrib6,'')='Clear').
                        strMsf += "(ItemNCodeID=" + ItemNCodeID + " and isnull(ItemAttrib1,0)=" + Attrib1 + " and isnull(ItemAttrib2,0)=" + Attrib2 + " and isnull(ItemAttrib3,0)=" + Attrib3 + " and isnull(ItemAttrib6,'')='" + attrib6.Replace("'", "''") + "')";
                    }
                    if (grdMs.SelectedCells.Count > 0)
                    {
                        DataGridViewCell selCell = grdMs.SelectedCells[0];
                        DataRow dr = dtMs.NewRow();
                        dr["NCodeName"] = grdMs.Rows[selCell.RowIndex].Cells["ItemNCodeName"].Value.ToString().Trim();
                        dr["NCodeItemID"] = grdMs.Rows[selCell.RowIndex].Cells["ItemNCodeID"].Value.ToString().Trim();
                        dr["MeterialSeriesNCodeName"] = grdMs.Rows[selCell.RowIndex].Cells["MeterialSeriesNCodeName"].Value.ToString().Trim();
                        // Glass summaries carry the three dimensions, each rounded to a whole
                        // number with " mm" added. DBNull shows as 0 mm.
                        decimal ItemAttrib1 = grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib1"].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib1"].Value);
                        decimal ItemAttrib2 = grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib2"].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib2"].Value);
                        decimal ItemAttrib3 = grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib3"].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMs.Rows[selCell.RowIndex].Cells["ItemAttrib3"].Value);

                        dr["ItemAttrib1"] = ItemAttrib1.ToString("0") + " mm";
                        dr["ItemAttrib2"] = ItemAttrib2.ToString("0") + " mm";
                        dr["ItemAttrib3"] = ItemAttrib3.ToString("0") + " mm";
                        dtMs.Rows.Add(dr);
                        _leftPage.AddMsfList(ZalveZa.IM.Enums.ItemButtonType.GlassItem, dtMs.Rows[0]);
                    }
                }
                #endregion grdGlassSingle
                #region grdFittingSingle
                // Fittings are matched by item ID alone, giving clauses such as (ItemNCodeID=42).
                if (grdMs == _formStock.grdFittingSingle)
                {
                    List<int> selecCols = new List<int>();
                    foreach (DataGridViewCell cell in grdMs.SelectedCells)
                    {
                        int rowIndex = cell.RowIndex;
                        //列不变仅仅是行的变化时直接跳过不用重复取数据操作不然耗费时间
                        if (selecCols.Contains(rowIndex))
                        {
                            continue;
                        }
                        if (grdMs.Rows[rowIndex].Cells["ItemNCodeID"].Value == System.DBNull.Value) continue;
                        Int64 ItemNCodeID = Convert.ToInt64(grdMs.Rows[rowIndex].Cells["ItemNCodeID"].Value);
                        if (!strMsf.Equals("")) strMsf += " or ";
                        strMsf += "(ItemNCodeID=" + ItemNCodeID + ")";
                    }
                    if (grdMs.SelectedCells.Count > 0)
                    {
                        DataGridViewCell selCell = grdMs.SelectedCells[0];
                        DataRow dr = dtMs.NewRow();
                        dr["NCodeName"] = grdMs.Rows[selCell.RowIndex].Cells["ItemNCodeName"].Value.ToString().Trim();
                        dr["NCodeItemID"] = grdMs.Rows[selCell.RowIndex].Cells["ItemNCodeID"].Value.ToString().Trim();
                        dr["MeterialSeriesNCodeName"] = grdMs.Rows[selCell.RowIndex].Cells["MeterialSeriesNCodeName"].Value.ToString().Trim();
                        // Only the fitting summary fills ItemModel. It has no weights or
                        // dimensions.
                        dr["ItemModel"] = grdMs.Rows[selCell.RowIndex].Cells["ItemModel"].Value.ToString().Trim();
                        dtMs.Rows.Add(dr);
                        _leftPage.AddMsfList(ZalveZa.IM.Enums.ItemButtonType.FittingsItem, dtMs.Rows[0]);
                    }
                }
                #endregion grdFittingSingle
                // The same filter goes to the in-stock, out-stock and in-transit forms whichever
                // grid built it. They therefore always show records for one selection.
                _formRightIn.QuerySingle(strMsf);
                _formOut.QuerySingle(strMsf);
                _formTranst.QuerySingle(strMsf);
            }
            catch (Exception exp)
            {
                // Any exception in the handler, such as a conversion failure on a cell value, is
                // shown here. Any QuerySingle calls not yet made are then skipped.
                ExceptionHandler.ShowException(exp);
            }
        }

        private void FrmRight_FormRemove(object sender, ZalveZa.Jalnelia.Public.Docking.IEventArgs.FormEventArgs e)
        {
            // Disposes the form carried by the event, so a removed form cannot be shown again.
            e.IForm.Dispose();
        }
        /// <summary>
        /// Setting Cancel stops the normal close. The form is removed from dockContainer instead,
        /// and disposal is left to the remove handler.
        /// </summary>
        private void FrmRight_DockableFormClosing(object sender, ZalveZa.Jalnelia.Public.Docking.IEventArgs.DockableFormClosingEventArgs e)
        {
            this.dockContainer.RemoveDockableForm(e.IForm);
            e.Cancel = true;
        }
        /// <summary>
        /// Must run before the grid handler, because that handler reads _formStock, _formRightIn,
        /// _formOut and _formTranst. The in-stock form is docked first, and the other docks refer
        /// to it through dfi2.
        /// </summary>
        private void InitDockableForms()
        {
            DockableFormInfo dfi1;
            DockableFormInfo dfi2;
            DockableFormInfo dfi3;
            DockableFormInfo dfi4;

            this._formStock = new frmStockMain();
            _formStock.ShowInTaskbar = false;
            _formRightIn = new frmRightInStock();
            _formOut = new frmRightOutStock();
            _formTranst = new frmRightInTransit();
            // Each GUID identifies its form in the container. The in-stock, out-stock and transit
            // GUIDs are among the keys GetFormToFloat recognises.
            dfi2 = this.dockContainer.AddDockableForm(_formRightIn, zAllowedDock.Bottom, new Guid("096b52a7-5f4b-44ee-ab77-9830ec717002"));
            ///出库管理
            dfi1 = this.dockContainer.AddDockableForm(_formOut, zAllowedDock.Bottom, new Guid("1da6e328-d158-47de-a4ea-14172c287006"));
            // The stock main form may dock on any side, while the three record forms are limited
            // to the bottom.
            dfi3 = this.dockContainer.AddDockableForm(_formStock, zAllowedDock.All, new Guid("fe4d6143-1934-4df3-9fca-be8ddfe19007"));
            // Puts the in-stock form at the right edge in outer mode. This makes it the anchor for
            // the forms stacked below it.
            this.dockContainer.DockForm(dfi2, DockStyle.Right, zDockMode.Outer);
            // The transit form is always created but is added and docked only with
            // purchase-manager permission and without simple-bill mode. It still receives
            // QuerySingle calls when it is not shown.
            if (ZalveZa.AppShop.ApplicationPermission.App_PurchaseManager && !ZalveZa.AppShop.ApplicationPermission.App_SimpleBill)
            {
                dfi4 = this.dockContainer.AddDockableForm(_formTranst, zAllowedDock.Bottom, new Guid("3d8466c1-e406-4e47-b744-6915afe6e003"));
                // Docked below the in-stock form, before the out-stock form is docked.
                this.dockContainer.DockForm(dfi4, dfi2, DockStyle.Bottom, zDockMode.Outer);
            }
            // The out-stock form is docked below the in-stock form after the transit form, if that
            // was added.
            this.dockContainer.DockForm(dfi1, dfi2, DockStyle.Bottom, zDockMode.Outer);
            // The stock main form is docked last, with Fill in inner mode.
            this.dockContainer.DockForm(dfi3, DockStyle.Fill, zDockMode.Inner);
        }

        /// <summary>
        /// Builds a plain sizable tool window at the given bounds, kept out of the taskbar, with
        /// activeDoc stored in Tag as its label.
        /// </summary>
        private static Form CreateForm(int x, int y, int width, int height, System.Drawing.Color backColor, object activeDoc)
        {
            Form form = new Form();
            form.DesktopBounds = new System.Drawing.Rectangle(x, y, width, height);
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            form.Tag = activeDoc;
            form.ShowInTaskbar = false;

            return form;
        }

        /// <summary>
        /// Maps a persist GUID to a new window built by CreateForm, with fixed bounds and a label
        /// in Tag. Each call returns a fresh instance.
        /// </summary>
        private static Form GetFormToFloat(System.Guid formPersistString)
        {
            // Check the PersistString to create a
            // new instance for the form we want to float
            if (formPersistString.Equals(new System.Guid("3d8466c1-e406-4e47-b744-6915afe6e003")))
            {
                return CreateForm(800, 100, 100, 450, System.Drawing.Color.White, "采购在途");
            }
            if (formPersistString.Equals(new System.Guid("1a957c12-df87-4a63-b8a4-ed485a203004")))
            {
                return CreateForm(800, 100, 100, 450, System.Drawing.Color.White, "入库记录");
            }
            else if (formPersistString.Equals(new System.Guid("0a3f4468-080b-404e-b012-997b93ed2005")))
            {
                return CreateForm(800, 100, 100, 150, System.Drawing.Color.White, "出库记录");
            }
            else if (formPersistString.Equals(new System.Guid("a6402b80-2ebd-4fd3-8930-024a6201d001")))
            {
                return CreateForm(800, 100, 100, 150, System.Drawing.Color.White, "Form 5 - [close disabled]");
            }
            else if (formPersistString.Equals(new System.Guid("096b52a7-5f4b-44ee-ab77-9830ec717002")))
            {
                return CreateForm(800, 100, 100, 450, System.Drawing.Color.White, "入库记录");
            }
            else if (formPersistString.Equals(new System.Guid("1da6e328-d158-47de-a4ea-14172c287006")))
            {
                return CreateForm(700, 100, 400, 450, System.Drawing.Color.White, "Form 7");
            }
            else if (formPersistString.Equals(new System.Guid("fe4d6143-1934-4df3-9fca-be8ddfe19008")))
            {
                return CreateForm(200, 100, 100, 450, System.Drawing.Color.White, "Form1");
            }
            // Any GUID not listed above raises InvalidOperationException, so callers must pass
            // only the known keys.
            throw new System.InvalidOperationException();
        }
    }
}
