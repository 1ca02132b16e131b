/*
 * Keeps grouped rows in two detail grids (inbound and outbound) of the same bill linked by a
 * shared InputIndex and InputMode. In the inbound grid, and only when BizObjID is 20036, deleting
 * a grouped row asks for confirmation and passes its index to the parent glue bill instead of
 * letting the grid delete it. Edits to the two color columns are combined into ItemAttrib4, and
 * edits to attribute or SndOrderQty columns on group rows (InputMode 1) are sent to the glue
 * bill's UpdateOutStockRow. The outbound grid's FillGridRows copies a changed value onto its own
 * rows in the same group. Both classes pass a group index to the combination helper's
 * RemoveRowsByInputIndex.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;
using ZalveZa.PT.OuterOrder;
using ZalveZa.PT.Presentation;

#endregion

namespace ZalveZa.PT.Adapter
{
    public partial class PTOuterOrdeInStockDetail_Result : ItemWithBatch_Result
    {
        /// <summary>
        /// Re-entry flag for the deleting handler; the finally block clears it on every exit, so it
        /// only blocks nested calls made while a deletion is still being handled.
        /// </summary>
        private bool isHandlingDelete;

        /// <summary>
        /// Cached parent bill, filled on first successful lookup through _GlueBill.
        /// </summary>
        private PTOuterOrderDetailGlue_Bill glueBill;

        /// <summary>
        /// 代加工单据类方法解释
        /// </summary>
        public PTOuterOrderDetailGlue_Bill _GlueBill
        {
            get
            {
                // The lookup repeats on each access until it succeeds, because the as-cast leaves
                // null when the parent is another presentation type.
                if (glueBill == null)
                {
                    glueBill = ((PresentationQuery)Presentation).ParentPresentation as PTOuterOrderDetailGlue_Bill;
                }
                return glueBill;
            }
        }

        /// <summary>
        /// 删除前事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                if (BizObjID == 20036) //代加工订单
                {
                    // The grid's own removal is cancelled here for linked rows, so those are not
                    // removed by the grid itself; linked inbound and outbound rows are removed
                    // together through the glue bill by their group index.
                    e.Cancel = true;
                    // While the parent bill has unsaved changes, every delete in this grid is
                    // refused.
                    if (_GlueBill != null && _GlueBill.IsDirty())
                    {
                        e.Cancel = true;
                        return;
                    }

                    // A nested deleting event raised while this handler runs returns at once, with
                    // the removal already cancelled above.
                    if (isHandlingDelete)
                    {
                        return;
                    }

                    isHandlingDelete = true;

                    var dr = e.Row;
                    // These early returns keep e.Cancel true, so a row with no bound DataRowView
                    // is not deleted.
                    if (dr == null)
                    {
                        return;
                    }

                    var tmpSchema = dr.DataBoundItem as DataRowView;

                    if (tmpSchema == null)
                    {
                        return;
                    }

                    // A row without a group index is not linked to anything, so the grid is
                    // allowed to delete it normally.
                    if (tmpSchema["InputIndex"] == DBNull.Value)
                    {
                        e.Cancel = false;
                        return;
                    }

                    var index = Convert.ToInt32(tmpSchema["InputIndex"]);

                    // Declining the prompt keeps the row; the grid's own removal stays cancelled
                    // on every path past this point except the one with no parent bill.
                    if (WinFunction.ShowConfirmMessage("删除当前行将会同时删除关联的其他出库及入库明细，是否继续？") != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (_GlueBill != null)
                    {
                        // The grid does not remove the row itself here; the bill is handed the
                        // group index so the linked rows can be removed together.
                        _GlueBill.SetInputIndex(index);
                    }
                    else
                    {
                        // Without a parent bill no linked removal is possible, so the grid deletes
                        // just this row.
                        e.Cancel = false;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                isHandlingDelete = false;
            }
        }

        /// <summary>
        /// 值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Unhooked while handling so that writing ItemAttrib4 below does not raise this
                // event again recursively; the finally block hooks it back even after an error or
                // early return.
                grdMain.CellValueChanged -= grdMain_CellValueChanged;

                // Header cells report a negative index and are ignored.
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                // TrimEnd with an empty array strips trailing white space.
                var name = grdMain.Columns[e.ColumnIndex].DataPropertyName.ToString().TrimEnd(new char[0]);

                if (BizObjID == 20036 && _GlueBill != null)
                {
                    var schema = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;

                    if (schema != null)
                    {
                        // Either color edit rebuilds ItemAttrib4 from both colors: A "X" with B
                        // "Y" gives "AXBY", only A "X" gives "X", only B "Y" gives "Y", and both
                        // empty gives "".
                        if (name == "ChildAItemColor" || name == "ChildBItemColor")
                        {
                            var atemp = schema["ChildAItemColor"] == DBNull.Value ? "" : schema["ChildAItemColor"].ToString();

                            var btemp = schema["ChildBItemColor"] == DBNull.Value ? "" : schema["ChildBItemColor"].ToString();

                            var ctemp = "";

                            if (atemp != "" && btemp != "")
                            {
                                ctemp = string.Format("A{0}B{1}", atemp, btemp);
                            }
                            else if (atemp != "" && btemp == "")
                            {
                                ctemp = atemp;
                            }
                            else if (atemp == "" && btemp != "")
                            {
                                ctemp = btemp;
                            }

                            schema["ItemAttrib4"] = ctemp;

                            // The column name is switched so the combined value, not the raw
                            // color, is what gets forwarded below.
                            name = "ItemAttrib4";
                        }

                        var mode = schema["InputMode"] == DBNull.Value ? 0 : Convert.ToInt32(schema["InputMode"]);

                        // Rows whose InputMode is null count as mode 0 and are never forwarded.
                        if (mode == 1) //成组成员处理入库值填充
                        {
                            if (name == "ItemAttrib1" || name == "ItemAttrib4" || name == "ItemAttrib2"
                                || name == "ItemAttrib5" || name == "ItemAttrib3" || name == "ItemAttrib6"
                                || name == "SndOrderQty")
                            {
                                _GlueBill.UpdateOutStockRow(schema, name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                grdMain.CellValueChanged += grdMain_CellValueChanged;
            }
        }

        /// <summary>
        /// 按成组序号删除明细行
        /// </summary>
        /// <param name="inRowIndex"></param>
        internal void SelectGridRow(int inRowIndex)
        {
            // Passes the grid and group index to the helper; despite the method name, no row is
            // selected here.
            PTOuterOrderDetail4CombinationHelper.RemoveRowsByInputIndex(grdMain, inRowIndex);
        }
    }

    /// <summary>
    /// 出库明细表前台适配器
    /// </summary>
    public partial class PTOuterOrdeOutStockDetail_Result : ItemWithBatch_Result
    {
        #region 出入库明细表关联协同

        /// <summary>
        /// 按成组序号删除明细行
        /// </summary>     
        internal void ScrollToRow(int inRowIndex)
        {
            // Same call as the inbound grid's SelectGridRow, applied to this grid.
            PTOuterOrderDetail4CombinationHelper.RemoveRowsByInputIndex(grdMain, inRowIndex);
        }


        /// <summary>
        /// 处理出库入库行关联传值
        /// </summary>
        internal void FillGridRows(DataRowView inOutSchema, string inFlag)
        {
            // Leaves the grid unchanged when the source row is null, has no group index, or is not
            // a group member (InputMode other than 1).
            if (inOutSchema == null)
            {
                return;
            }

            //设置了自动行关联的行号
            if (inOutSchema["InputIndex"] == DBNull.Value)
            {
                return;
            }

            //成组维护
            int mode = inOutSchema["InputMode"] == DBNull.Value ? 0 : Convert.ToInt32(inOutSchema["InputMode"]);

            if (mode != 1)
            {
                return;
            }

            int tmpInputIndex = inOutSchema["InputIndex"] == DBNull.Value ? 0 : Convert.ToInt32(inOutSchema["InputIndex"]);

            bool tmpIsAttrib = false;

            bool tmpIsMixed = false;

            //当前出库行成组基准的值
            string tmpOutValue = inOutSchema["ItemAttrib4"].ToString().TrimEnd(new char[0]);

            string tmpAValue = tmpOutValue;

            string tmpBValue = tmpOutValue;

            // The six attribute columns are copied as attributes and SndOrderQty as a quantity;
            // any other column name ends the method without changes.
            if (inFlag == "ItemAttrib1" || inFlag == "ItemAttrib4"
                || inFlag == "ItemAttrib2" || inFlag == "ItemAttrib5"
                || inFlag == "ItemAttrib3" || inFlag == "ItemAttrib6")
            {
                tmpIsAttrib = true;

                if (inFlag == "ItemAttrib4")
                {
                    tmpIsMixed = true;
                }
            }
            else if (inFlag != "SndOrderQty")
            {
                return;
            }

            if (tmpIsMixed)
            {
                //分解mixed属性
                PTOuterOrderDetail4CombinationHelper.SplitTwoParts(tmpOutValue, out tmpAValue, out tmpBValue);
            }

            // Target rows must have an ItemNCodeID and the same InputMode and InputIndex as the
            // source row.
            foreach (DataGridViewRow tmpdr in grdMain.Rows)
            {
                //从行里面获得行Schema，为了判断这行是否是成组行
                DataRowView tmpSchema = tmpdr.DataBoundItem as DataRowView;

                if (tmpSchema == null)
                {
                    continue;
                }

                if (tmpSchema["ItemNCodeID"] == DBNull.Value)
                {
                    continue;
                }

                int tmpMode = tmpSchema["InputMode"] == DBNull.Value ? 0 : Convert.ToInt32(tmpSchema["InputMode"]);

                int tmpOutIndex = tmpSchema["InputIndex"] == DBNull.Value ? 0 : Convert.ToInt32(tmpSchema["InputIndex"]);

                if (mode != tmpMode)
                {
                    continue;
                }

                //必须是同一成组序号的行
                if (tmpInputIndex != tmpOutIndex)
                {
                    continue;
                }

                if (tmpIsAttrib)
                {
                    // Each attribute has a per-row switch column; for example, ItemAttrib2 is
                    // copied only where UseItemAttrib2 is non-null and true.
                    string tmpUseField = "Use" + inFlag;

                    if (tmpSchema[tmpUseField] == DBNull.Value)
                    {
                        continue;
                    }

                    if (!Convert.ToBoolean(tmpSchema[tmpUseField]))
                    {
                        continue;
                    }

                    if (tmpIsMixed)
                    {
                        //按分拆方式取值
                        string tmpDisType = tmpSchema["DisconnectType"].ToString().TrimEnd(new char[0]);

                        // DisconnectType A takes the first split part and B the second; any other
                        // value gets a fixed literal instead.
                        if (tmpDisType == "A")
                        {
                            tmpdr.Cells[inFlag].Value = tmpAValue;
                        }
                        else if (tmpDisType == "B")
                        {
                            tmpdr.Cells[inFlag].Value = tmpBValue;
                        }
                        else
                        {
                            tmpdr.Cells[inFlag].Value = "黑色";
                        }
                    }
                    else
                    {
                        // Attributes other than ItemAttrib4 are copied unchanged from the source
                        // row.
                        tmpdr.Cells[inFlag].Value = inOutSchema[inFlag];
                    }
                }
                else
                {
                    //订单数量联动
                    if (tmpSchema["SndUOMID"] != DBNull.Value)
                    {
                        tmpdr.Cells[inFlag].Value = inOutSchema[inFlag];
                    }
                    else
                    {
                        tmpdr.Cells["OrderQty"].Value = inOutSchema[inFlag];
                    }
                }
            }
        }
        #endregion
        
    }
}
