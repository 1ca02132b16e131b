/*
 * A grid page lists rows that belong to one parent row (_OldRow), and _ItemType, either 1 or 2,
 * selects which columns matter. CellBeginEdit and CellFormatting both read the parent's
 * UseItemAttrib flags, so the ItemAttribN columns that are highlighted are the ones that can be
 * edited. When a watched cell changes, the row gets unit data from Set_UOM if it has none yet, and
 * CalColor then runs on a worker thread. CalColor marshals back to the UI thread, saves the row
 * through a stored procedure and recomputes TotalChargeAmount. SetOldRow and ItemType must be set
 * before the user edits, because every handler reads them; CheckData validates the rows before
 * they are saved.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using System.Reflection;
using ZalveZa.PageCommon.PageCommonHelper;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Linq;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;

namespace ZalveZa.SM.Adapter
{
    public partial class BDItemSetting_Result : ItemWithMultiUOMPage_Result
    {
        /// <summary>
        /// Stores the parent row that the handlers read. While it is null, or while its NCodeItemID
        /// is DBNull, CellBeginEdit cancels every edit and CellFormatting leaves the colours alone.
        /// </summary>
        internal void SetOldRow(DataGridViewRow value)
        {
            _OldRow = value;
        }

        /// <summary>
        /// Write-only. Only the values 1 and 2 have branches; any other value lets the attribute
        /// rule decide editing alone, makes CellValueChanged do nothing and makes CheckData report
        /// nothing.
        /// </summary>
        internal int ItemType
        {
            set { _ItemType = value; }
        }

        /// <summary>
        /// 设置是否可编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BDItemSetting_Result_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The decision is built in three layers: a parent gate, then per-attribute flags, then
            // per-type permission flags.
            try
            {
                // Layer one: editing is possible only when a parent row exists and carries an
                // NCodeItemID.
                if (_OldRow != null && _OldRow.Cells["NCodeItemID"].Value != DBNull.Value)
                    e.Cancel = false;
                else
                    e.Cancel = true;
                // Layer two: a column bound to ItemAttribN is editable only when the parent's
                // UseItemAttribN is true, and DBNull counts as false. Example: UseItemAttrib3 =
                // false cancels edits to ItemAttrib3, while ItemAttrib2 and non-attribute columns
                // keep the layer-one result.
                if (_OldRow != null && _OldRow.Cells["NCodeItemID"].Value != DBNull.Value)
                {
                    bool useItemAttrib1 = _OldRow.Cells["UseItemAttrib1"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib1"].Value);
                    bool useItemAttrib2 = _OldRow.Cells["UseItemAttrib2"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib2"].Value);
                    bool useItemAttrib3 = _OldRow.Cells["UseItemAttrib3"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib3"].Value);
                    bool useItemAttrib4 = _OldRow.Cells["UseItemAttrib4"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib4"].Value);
                    bool useItemAttrib5 = _OldRow.Cells["UseItemAttrib5"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib5"].Value);
                    bool useItemAttrib6 = _OldRow.Cells["UseItemAttrib6"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib6"].Value);
                    string s = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (s.Equals("ItemAttrib1"))
                        e.Cancel = !useItemAttrib1;
                    if (s.Equals("ItemAttrib2"))
                        e.Cancel = !useItemAttrib2;
                    if (s.Equals("ItemAttrib3"))
                        e.Cancel = !useItemAttrib3;
                    if (s.Equals("ItemAttrib4"))
                        e.Cancel = !useItemAttrib4;
                    if (s.Equals("ItemAttrib5"))
                        e.Cancel = !useItemAttrib5;
                    if (s.Equals("ItemAttrib6"))
                        e.Cancel = !useItemAttrib6;
                }
                // Layer three can only turn an allowed edit into a cancelled one, never the
                // reverse. Example: type 2, parent with NCodeItemID, column SndUOMRate,
                // _AllowEditAuxiliays false gives a cancelled edit.
                if (_ItemType == 1)
                {
                    if (!e.Cancel)
                        e.Cancel = !_AllowEditMaterials;
                }
                else if (_ItemType == 2)
                {
                    if (!e.Cancel)
                        e.Cancel = !_AllowEditAuxiliays;
                }
            }
            catch (Exception error)
            {
                // On an exception the error is reported, and e.Cancel keeps whatever value was
                // last assigned.
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Spreads the given row's ItemSndUOMRate and ChargeAmount to every row whose ItemCompanyID
        /// is not DBNull, then recomputes each row's TotalChargeAmount. Example: ChargeAmount 5,
        /// material price 2000 (so mtPrice = 2), ColorChargeAmount 1 and SndUOMRate 3 give (5 + 2 +
        /// 1) × 3 = 24.
        /// </summary>
        internal void CalChargeAmount(DataGridViewRow e)
        {
            try
            {
                // Detached so that the cell writes below do not run the value-changed handler; the
                // finally block re-attaches it.
                grdMain.CellValueChanged -= new DataGridViewCellEventHandler(BDItemSetting_Result_CellValueChanged);
                // Material price is scaled by 1/1000, the same scaling CalColor uses, so both
                // totals agree.
                decimal mtPrice = CommonHelper.GetMeterialPrice() / 1000;
                if (e.Cells["ItemSndUOMRate"].Value != DBNull.Value)
                {
                    Convert.ToDecimal(e.Cells["ItemSndUOMRate"].Value);
                }

                // A DBNull ChargeAmount on the source row is copied to every row as 0.
                decimal OrgchargeAmount = e.Cells["ChargeAmount"].Value == DBNull.Value ? 0 : Convert.ToDecimal(e.Cells["ChargeAmount"].Value);

                foreach (DataGridViewRow row in grdMain.Rows)
                {
                    // Rows whose ItemCompanyID is DBNull are skipped and keep their old amounts.
                    if (row.Cells["ItemCompanyID"].Value == DBNull.Value)
                        continue;
                    row.Cells["ItemSndUOMRate"].Value = e.Cells["ItemSndUOMRate"].Value;
                    row.Cells["ChargeAmount"].Value = OrgchargeAmount;
                    // A DBNull ColorChargeAmount or SndUOMRate counts as zero, so no row stops the loop
                    // halfway.
                    row.Cells["TotalChargeAmount"].Value = Convert.ToDecimal((OrgchargeAmount + mtPrice + (row.Cells["ColorChargeAmount"].Value == DBNull.Value ? 0 : Convert.ToDecimal(row.Cells["ColorChargeAmount"].Value))) * (row.Cells["SndUOMRate"].Value == DBNull.Value ? 0 : Convert.ToDecimal(row.Cells["SndUOMRate"].Value)));
                    // Called once per row after that row's amounts have been written.
                    CalColumnExpressionOneRow(grdMain, "ItemAttrib1", row.Index);
                }
                // Forces a repaint so the new totals show at once.
                grdMain.Invalidate();
            }
            catch (Exception e1)
            {
                throw e1;
            }
            finally
            {
                // Runs even when the exception is rethrown, so the handler is attached exactly
                // once again after every call.
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(BDItemSetting_Result_CellValueChanged);
            }
        }

        /// <summary>
        /// For a row that already has an ItemCompanyID, sends that id to procedure 1016002 in a
        /// one-row table with a single long column. Rows without an id are only removed from the
        /// grid.
        /// </summary>
        void BDItemSetting_Result_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                if (e.Row.Cells["ItemCompanyID"].Value != DBNull.Value)
                {
                    DataTable dt = new DataTable();
                    dt.Columns.Add("ItemCompanyID", typeof(long));
                    DataRow dr = dt.NewRow();
                    dr["ItemCompanyID"] = e.Row.Cells["ItemCompanyID"].Value;
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                    DataView dvResult = null;
                    System.Data.DataSet dstProduce = null;
                    ClientExcuteSQL.ExecuteSP(1016002, dt, ref dvResult, ref dstProduce);
                }
            }
            catch (Exception e1)
            {
                // If the procedure call throws, the deletion is cancelled and the row stays in the
                // grid.
                e.Cancel = true;
                WinFunction.DealWithError(e1);
            }

        }

        /// <summary>
        /// 设置可编辑列的背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BDItemSetting_Result_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Only data cells are styled, and only when the parent has an NCodeItemID. An
                // ItemAttribN column turns LightYellow when the parent's UseItemAttribN is true
                // and White otherwise, mirroring layer two of CellBeginEdit; the type-level
                // permission flags do not affect colour.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && _OldRow != null && _OldRow.Cells["NCodeItemID"].Value != DBNull.Value)
                {
                    bool useItemAttrib1 = _OldRow.Cells["UseItemAttrib1"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib1"].Value);
                    bool useItemAttrib2 = _OldRow.Cells["UseItemAttrib2"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib2"].Value);
                    bool useItemAttrib3 = _OldRow.Cells["UseItemAttrib3"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib3"].Value);
                    bool useItemAttrib4 = _OldRow.Cells["UseItemAttrib4"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib4"].Value);
                    bool useItemAttrib5 = _OldRow.Cells["UseItemAttrib5"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib5"].Value);
                    bool useItemAttrib6 = _OldRow.Cells["UseItemAttrib6"].Value != DBNull.Value && Convert.ToBoolean(_OldRow.Cells["UseItemAttrib6"].Value);
                    string s = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (s.Equals("ItemAttrib1"))
                    {
                        if (useItemAttrib1)
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.White;
                        }
                    }
                    if (s.Equals("ItemAttrib2"))
                    {
                        if (useItemAttrib2)
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.White;
                        }
                    }
                    if (s.Equals("ItemAttrib3"))
                    {
                        if (useItemAttrib3)
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.White;
                        }
                    }
                    if (s.Equals("ItemAttrib4"))
                    {
                        if (useItemAttrib4)
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.White;
                        }
                    }
                    if (s.Equals("ItemAttrib5"))
                    {
                        if (useItemAttrib5)
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.White;
                        }
                    }
                    if (s.Equals("ItemAttrib6"))
                    {
                        if (useItemAttrib6)
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.White;
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                WinFunction.DealWithError(e1);
            }
        }

        /// <summary>
        /// 改变单位数值行情等
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BDItemSetting_Result_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Detached before the try and re-attached in finally, so writes made by Set_UOM inside
            // this handler do not re-enter it.
            grdMain.CellValueChanged -= new DataGridViewCellEventHandler(BDItemSetting_Result_CellValueChanged);
            try
            {
                // Header cells (index -1) are ignored.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    string ctl = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName; ;
                    // Type 1 watches ItemAttrib1, ItemAttrib4 and ColorChargeAmount, among others.
                    // Type 2 instead watches ItemAttrib1, ItemAttrib2, ItemAttrib3 and
                    // ItemAttrib6, and does not watch ColorChargeAmount.
                    if (_ItemType == 1)
                    {
                        if (ctl.Equals("ItemAttrib1")
                            || ctl.Equals("ItemAttrib4")
                            || ctl.Equals("SndUOMRate")
                            || ctl.Equals("LowStorage")
                            || ctl.Equals("HightStorage")
                            || ctl.Equals("SaftyStorage")
                            || ctl.Equals("SndLowStorage")
                            || ctl.Equals("SndHightStorage")
                            || ctl.Equals("SndSaftyStorage")
                            || ctl.Equals("ColorChargeAmount")
                            || ctl.Equals("SafetyFactor")
                            || ctl.Equals("CargoPosition")
                            || ctl.Equals("PurchasePrice"))
                        {
                            // A row with no ItemNCodeID yet is first filled from the parent's
                            // NCodeItemID, so _OldRow must be set by this point.
                            if (grdMain["ItemNCodeID", e.RowIndex].Value.ToString() == "")
                                Set_UOM((DataGridViewRow)grdMain.Rows[e.RowIndex], Convert.ToInt64(_OldRow.Cells["NCodeItemID"].Value));
                            // CalColor starts only when both attributes that CheckData requires
                            // for type 1, ItemAttrib1 and ItemAttrib4, are non-empty.
                            if (grdMain["ItemAttrib1", e.RowIndex].Value.ToString() != ""
                                && grdMain["ItemAttrib4", e.RowIndex].Value.ToString() != "")
                            {
                                #region 计算颜色分摊
                                // A new thread is started for each qualifying change. CalColor
                                // immediately invokes back onto the UI thread, and the field holds
                                // only the most recent thread.
                                threadFreshColorAmount = new Thread(CalColor);
                                threadFreshColorAmount.Start(grdMain.Rows[e.RowIndex]);
                                #endregion
                            }
                        }
                    }
                    else if (_ItemType == 2)
                    {
                        if (ctl.Equals("ItemAttrib1")
                            || ctl.Equals("ItemAttrib2")
                            || ctl.Equals("ItemAttrib3")
                            || ctl.Equals("ItemAttrib6")
                            || ctl.Equals("SndUOMRate")
                            || ctl.Equals("LowStorage")
                            || ctl.Equals("HightStorage")
                            || ctl.Equals("SaftyStorage")
                            || ctl.Equals("SndLowStorage")
                            || ctl.Equals("SndHightStorage")
                            || ctl.Equals("SndSaftyStorage")
                            || ctl.Equals("SafetyFactor")
                            || ctl.Equals("CargoPosition")
                            || ctl.Equals("PurchasePrice"))
                        {
                            if (grdMain["ItemNCodeID", e.RowIndex].Value.ToString() == "")
                                Set_UOM((DataGridViewRow)grdMain.Rows[e.RowIndex], Convert.ToInt64(_OldRow.Cells["NCodeItemID"].Value));
                            // For type 2 the required pair is ItemAttrib1 and ItemAttrib2,
                            // matching CheckData's type-2 checks.
                            if (grdMain["ItemAttrib1", e.RowIndex].Value.ToString() != ""
                                && grdMain["ItemAttrib2", e.RowIndex].Value.ToString() != "")
                            {
                                #region 计算颜色分摊
                                threadFreshColorAmount = new Thread(CalColor);
                                threadFreshColorAmount.Start(grdMain.Rows[e.RowIndex]);
                                #endregion
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                WinFunction.DealWithError(e1);
            }
            finally
            {
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(BDItemSetting_Result_CellValueChanged);
            }
        }

        /// <summary>
        /// 更行单位
        /// </summary>
        /// <param name="ctlRow"></param>
        /// <param name="id"></param>
        private void Set_UOM(DataGridViewRow ctlRow, long id)
        {
            // Looks up view 30800 filtered by NCodeItemID and copies the first match's conversion
            // rates, units, code and name, and UseItemAttrib flags into the row. If nothing
            // matches, the row is left unchanged.
            DataView dv = (DataView)ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID = " + id);
            if (dv.Count > 0)
            {
                ctlRow.Cells["ConvertRateDirect"].Value = dv[0]["ConvertRateDirect"];
                ctlRow.Cells["ConvertRateFormula"].Value = dv[0]["ConvertRateFormula"];
                ctlRow.Cells["ConvertRateType"].Value = dv[0]["ConvertRateType"];
                ctlRow.Cells["IsLockRate"].Value = dv[0]["ItemIsLockRate"];
                ctlRow.Cells["ItemSndUOMRate"].Value = dv[0]["ItemSndUOMRate"];
                // The item's secondary rate seeds both ItemSndUOMRate and the editable SndUOMRate.
                ctlRow.Cells["SndUOMRate"].Value = dv[0]["ItemSndUOMRate"];
                ctlRow.Cells["ItemNCodeID"].Value = dv[0]["NCodeItemID"];
                ctlRow.Cells["ItemNCodeName"].Value = dv[0]["NCodeName"];
                ctlRow.Cells["ItemNCode"].Value = dv[0]["NCode"];
                ctlRow.Cells["SndUOMID"].Value = dv[0]["SndUOMID"];
                ctlRow.Cells["UOM"].Value = dv[0]["UOM"];
                ctlRow.Cells["UOMGroupID"].Value = dv[0]["UOMGroupID"];
                ctlRow.Cells["UseItemAttrib1"].Value = dv[0]["UseItemAttrib1"];
                ctlRow.Cells["UseItemAttrib2"].Value = dv[0]["UseItemAttrib2"];
                ctlRow.Cells["UseItemAttrib3"].Value = dv[0]["UseItemAttrib3"];
                ctlRow.Cells["UseItemAttrib4"].Value = dv[0]["UseItemAttrib4"];
                ctlRow.Cells["UseItemAttrib5"].Value = dv[0]["UseItemAttrib5"];
                ctlRow.Cells["UseItemAttrib6"].Value = dv[0]["UseItemAttrib6"];
            }
        }

        /// <summary>
        /// 导入行时设置单位及属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BDItemSetting_Result_BeforeRowBatchImport(object sender, DataGridViewCellEventArgs e)
        {
            // Type 1 fills unit data only when it is missing, while type 2 always overwrites it.
            // The UseItemAttrib flags are forced to 1 after Set_UOM runs, because Set_UOM writes
            // those flags from the query and would otherwise replace them.
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (_ItemType == 1)
                    {
                        if (grdMain["ItemNCodeID", e.RowIndex].Value.ToString() == "")
                            Set_UOM((DataGridViewRow)grdMain.Rows[e.RowIndex], Convert.ToInt64(_OldRow.Cells["NCodeItemID"].Value));
                        grdMain["UseItemAttrib1", e.RowIndex].Value = 1;
                        grdMain["UseItemAttrib4", e.RowIndex].Value = 1;
                    }
                    else if (_ItemType == 2)
                    {
                        Set_UOM((DataGridViewRow)grdMain.Rows[e.RowIndex], Convert.ToInt64(_OldRow.Cells["NCodeItemID"].Value));
                        grdMain["UseItemAttrib1", e.RowIndex].Value = 1;
                        grdMain["UseItemAttrib2", e.RowIndex].Value = 1;
                        grdMain["UseItemAttrib3", e.RowIndex].Value = 1;
                        grdMain["UseItemAttrib6", e.RowIndex].Value = 1;
                    }
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// 计算色差分摊
        /// </summary>
        private void CalColor(object e)
        {
            // The whole body runs on the UI thread: Invoke blocks the calling worker until the
            // delegate finishes, and a call made from the UI thread runs it directly.
            MethodInvoker mi = delegate()
            {
                #region 窗体部分
                DataGridViewRow row = e as DataGridViewRow;
                if (row.DataBoundItem != null)
                {
                    DataRowView drv = row.DataBoundItem as DataRowView;
                    // Clone copies only the schema, so the procedure receives a one-row table
                    // holding a copy of the bound row's values.
                    DataView dv = drv.DataView.Table.Clone().DefaultView;
                    DataRow dr = dv.Table.NewRow();
                    dr.ItemArray = drv.Row.ItemArray;
                    dv.Table.Rows.Add(dr);
                    // Procedure 1016000 is used while the row has no ItemCompanyID and 1016001
                    // once it has one.
                    int spType = 1016000;
                    if (drv["ItemCompanyID"] != DBNull.Value && drv["ItemCompanyID"].ToString() != "")
                    {
                        spType = 1016001;
                    }
                    DataView dvResult = null;
                    System.Data.DataSet dstProduce = null;

                    try
                    {
                        ClientExcuteSQL.ExecuteSP(spType, dv.Table, ref dvResult, ref dstProduce);
                        // After 1016000, the returned @ItemCompanyID is written back to the row.
                        // Later changes then take the 1016001 path, and deletion can reach
                        // procedure 1016002.
                        if (spType == 1016000 && dstProduce.Tables.Count > 0 && dstProduce.Tables[0].Rows.Count > 0)
                        {
                            row.Cells["ItemCompanyID"].Value = dstProduce.Tables[0].Rows[0]["@ItemCompanyID"];
                        }
                        // Clears any error left by an earlier failed attempt on this row.
                        row.ErrorText = "";
                        decimal mtPrice = CommonHelper.GetMeterialPrice() / 1000;
                        #region mis 计算 颜色厚度
                        decimal chargeAmount;
                        if (row.Cells["ChargeAmount"].Value != DBNull.Value)
                        {
                            chargeAmount = Convert.ToDecimal(row.Cells["ChargeAmount"].Value);
                        }
                        else
                        {
                            chargeAmount = decimal.Zero;
                        }
                        decimal colorChargeAmount;
                        if (row.Cells["ColorChargeAmount"].Value != DBNull.Value)
                        {
                            colorChargeAmount = Convert.ToDecimal(row.Cells["ColorChargeAmount"].Value);
                        }
                        else
                        {
                            colorChargeAmount = decimal.Zero;
                        }
                        // Total = (ChargeAmount + mtPrice + ColorChargeAmount) × SndUOMRate. A
                        // DBNull SndUOMRate makes the conversion throw, which lands in the catch
                        // below.
                        row.Cells["TotalChargeAmount"].Value =
                            Convert.ToDecimal((chargeAmount
                            + mtPrice + colorChargeAmount)
                            * Convert.ToDecimal(row.Cells["SndUOMRate"].Value));
                        #endregion
                    }
                    catch (Exception e3)
                    {
                        // Failures from the procedure or the arithmetic appear as the row's error
                        // text rather than as a dialog.
                        row.ErrorText = e3.Message;
                    }
                }
                #endregion
            };
            if (grdMain.InvokeRequired)
            {
                grdMain.Invoke(mi);
            }
            else
            {
                mi();
            }
        }

        /// <summary>
        /// In simple-bill mode the four low and high storage columns are hidden; the Contains
        /// checks skip any of them the grid lacks.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            if (ApplicationPermission.App_SimpleBill)
            {
                if (grdMain.Columns.Contains("SndLowStorage"))
                    grdMain.Columns["SndLowStorage"].Visible = false;
                if (grdMain.Columns.Contains("SndHightStorage"))
                    grdMain.Columns["SndHightStorage"].Visible = false;
                if (grdMain.Columns.Contains("LowStorage"))
                    grdMain.Columns["LowStorage"].Visible = false;
                if (grdMain.Columns.Contains("HightStorage"))
                    grdMain.Columns["HightStorage"].Visible = false;
            }
        }

        /// <summary>
        /// Returns one message per missing field, each followed by a newline, with one-based row
        /// numbers; an empty string means every checked row passed. The loop stops before the last
        /// grid row and skips rows that are not bound to a DataRowView.
        /// </summary>
        internal string CheckData()
        {
            StringBuilder sb = new StringBuilder();
            string noempty = "";

            for (int i = 0; i < grdMain.Rows.Count - 1; i++)
            {
                DataGridViewRow dgrow = (DataGridViewRow)grdMain.Rows[i];
                DataRowView dr = dgrow.DataBoundItem as DataRowView;
                if (dr == null)
                    continue;
                // Each row's error text is cleared first, so fixed rows lose stale marks.
                dgrow.ErrorText = "";
                switch (_ItemType)
                {
                    case 1:
                        {
                            // Null, DBNull (which converts to an empty string) and whitespace-only
                            // values all count as empty. The first failed check replaces the row's
                            // error text and the second appends to it. Example: type 2, row 0
                            // missing both fields gives two lines, each starting with row number
                            // 1.
                            if (dr["ItemAttrib1"] == null || string.Empty.Equals(dr["ItemAttrib1"].ToString().Trim()))
                            {
                                noempty = string.Format("第{0}行：字段<长度>不可为空！", i + 1);
                                dgrow.ErrorText = "字段<长度>不可为空！";
                                sb.AppendFormat("{0}\n", noempty);
                            }
                            if (dr["ItemAttrib4"] == null || string.Empty.Equals(dr["ItemAttrib4"].ToString().Trim()))
                            {
                                noempty = string.Format("第{0}行：字段<颜色>不可为空！", i + 1);
                                dgrow.ErrorText = (string.Concat(dgrow.ErrorText, "字段<颜色>不可为空！"));
                                sb.AppendFormat("{0}\n", noempty);
                            }
                            break;
                        }
                    case 2:
                        {
                            if (dr["ItemAttrib1"] == null || string.Empty.Equals(dr["ItemAttrib1"].ToString().Trim()))
                            {
                                noempty = string.Format("第{0}行：字段<长度>不可为空！", i + 1);
                                dgrow.ErrorText = "字段<长度>不可为空！";
                                sb.AppendFormat("{0}\n", noempty);
                            }
                            if (dr["ItemAttrib2"] == null || string.Empty.Equals(dr["ItemAttrib2"].ToString().Trim()))
                            {
                                noempty = string.Format("第{0}行：字段<宽度>不可为空！", i + 1);
                                dgrow.ErrorText = (string.Concat(dgrow.ErrorText, "字段<宽度>不可为空！"));
                                sb.AppendFormat("{0}\n", noempty);
                            }
                            break;
                        }
                    // Other item types are not validated.
                    default:
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
