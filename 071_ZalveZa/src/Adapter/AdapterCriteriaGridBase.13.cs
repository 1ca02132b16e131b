/*
 * Manages the list-settings part of a criteria adapter: a grid of result fields with columns for
 * display, print, report width, sum and alignment, plus controls for the frozen column count and
 * row order. InitListGrid builds the grid columns, then fills listFieldTable from
 * adapterCriteriaInitArgs.ResultConfig and binds its default view to grdList. chkListUseDefault
 * decides whether the defaults apply: while it is checked, GetResultConfig reports -1 frozen
 * columns and no custom table, and SetListControlState disables the editing buttons. The up/down
 * buttons reorder rows by physically moving DataRows in listFieldTable, so the table's row order
 * is what the grid shows.
 */
using System;
using System.Collections.Generic;
using ZalveZa.IAdapter;
using System.Data;
using System.Drawing;
using ZalveZa.Helper;
using System.Windows.Forms;
using ZalveZa.UICommon;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        #region 通用方法
        /// <summary>
        /// 逗号连接的字段排序字符串
        /// </summary>
        /// <returns></returns>
        string GetOrderByString()
        {
            string strResult = "";
            // InitDefaultOrder may return null, which leaves the result empty; otherwise the
            // fields are joined, so {"Code","Name"} gives "Code,Name".
            string[] strFields = InitDefaultOrder();
            if (strFields != null)
            {
                strResult = string.Join(",", strFields);
            }
            return strResult;
        }
        /// <summary>
        /// 冻结列数
        /// </summary>
        /// <returns></returns>
        int GetFrozenColCount()
        {
            // -1 is returned both when the checkbox is absent and when the default layout is
            // chosen.
            if (chkListUseDefault == null || chkListUseDefault.Checked == true)
            {
                return -1;
            }
            // Only a custom layout reads the frozen count from jgb.
            return Convert.ToInt32(jgb.Value);
        }

        void IAdapterCriteria.GetResultConfig(out int iFrozenColCount, out string[] strOrderBy, out DataTable dtListCustomConfig)
        {
            // The three outputs are filled independently; strOrderBy gets the raw array from
            // InitDefaultOrder, not the comma-joined string from GetOrderByString.
            iFrozenColCount = GetFrozenColCount();
            strOrderBy = InitDefaultOrder();
            dtListCustomConfig = GetListCustomConfig();
        }
        /// <summary>
        /// 自定义配置情况下,dtListCustomConfig便是作为driverdt使用
        /// </summary>
        /// <returns></returns>
        DataTable GetListCustomConfig()
        {
            // Unlike GetFrozenColCount, an absent checkbox does not return here; the method goes
            // on to the mode check and can hand back listFieldTable.
            if (chkListUseDefault != null && chkListUseDefault.Checked == true)
            {
                return null;
            }

            // In Simple field-selection mode no custom table is returned, even when the default
            // checkbox is cleared.
            if (ZalveZa.BaseType.RequestPage.SelectFieldsMode == ZalveZa.BaseType.RequestPage.enSelectFieldsMode.Simple)
            {
                return null;
            }

            //内存中的指定配置
            return this.listFieldTable;
        }
        #endregion

        #region 数据表格
        /// <summary>
        /// 按表格当前顺序重排序号
        /// </summary>
        void ResetShowSeq()
        {
            // Moving the current cell to the first column of the top visible row takes focus off
            // any cell being edited, and the commit that follows pushes that pending value into
            // the bound row before numbering.
            if (grdList.RowCount > 0)
            {
                int iRowIndex = grdList.FirstDisplayedScrollingRowIndex;
                if (iRowIndex > -1)
                {
                    grdList.CurrentCell = grdList[0, iRowIndex];
                }
            }
            grdList.CommitEdit(DataGridViewDataErrorContexts.Commit);

            // Numbering follows grid display order and starts at 0, so three bound rows get
            // ShowSeq 0, 1 and 2; rows with no DataRowView behind them, such as the new-row
            // placeholder, are skipped and use up no number.
            int iShowSeq = 0;
            for (int i = 0; i < grdList.Rows.Count; i++)
            {
                DataRowView drv = grdList.Rows[i].DataBoundItem as DataRowView;
                if (drv == null)
                {
                    continue;
                }
                drv.Row["ShowSeq"] = iShowSeq;
                iShowSeq++;
            }
            grdList.CommitEdit(DataGridViewDataErrorContexts.Commit);
            // AcceptChanges marks every row in listFieldTable as unchanged, so the renumbering and
            // any earlier edits no longer show as pending row changes.
            listFieldTable.AcceptChanges();
        }
        /// <summary>
        /// 默认展示指定的字段
        /// </summary>
        void InitListGrid()
        {
            // Nothing is built when the grid control is absent.
            if (grdList == null)
            {
                return;
            }

            #region 格式设置
            //字段名称
            TSDataGridViewTextBoxColumn TSDataGridViewTextBoxColumn1 = new TSDataGridViewTextBoxColumn();
            // Each column is added to the grid before it is configured; its Name doubles as
            // DataPropertyName, so these strings must match column names in ResultConfig, and
            // later code finds columns by these names.
            grdList.Columns.Add(TSDataGridViewTextBoxColumn1);
            TSDataGridViewTextBoxColumn1.HeaderText = "字段名称";
            TSDataGridViewTextBoxColumn1.Name = TSDataGridViewTextBoxColumn1.DataPropertyName = "FieldCaption";
            TSDataGridViewTextBoxColumn1.UseCheckBox = false;
            TSDataGridViewTextBoxColumn1.TSValueType = enTSTextBoxValueType.String;
            TSDataGridViewTextBoxColumn1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TSDataGridViewTextBoxColumn1.PromptButtonType = enPromptButtonType.None;
            TSDataGridViewTextBoxColumn1.ReadOnly = true;
            TSDataGridViewTextBoxColumn1.Width = 150;
            //前置展示
            TSDataGridViewTextBoxColumn TSDataGridViewTextBoxColumn2 = new TSDataGridViewTextBoxColumn();
            grdList.Columns.Add(TSDataGridViewTextBoxColumn2);
            TSDataGridViewTextBoxColumn2.HeaderText = "前置显示";
            TSDataGridViewTextBoxColumn2.Name = TSDataGridViewTextBoxColumn2.DataPropertyName = "Visible";
            // UseCheckBox shows this numeric field as a checkbox; the sort below orders rows on
            // this column.
            TSDataGridViewTextBoxColumn2.UseCheckBox = true;
            TSDataGridViewTextBoxColumn2.TSValueType = enTSTextBoxValueType.Number;
            TSDataGridViewTextBoxColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TSDataGridViewTextBoxColumn2.PromptButtonType = enPromptButtonType.None;
            TSDataGridViewTextBoxColumn2.ReadOnly = false;
            TSDataGridViewTextBoxColumn2.Width = 40;
            //报表打印
            TSDataGridViewTextBoxColumn TSDataGridViewTextBoxColumn3 = new TSDataGridViewTextBoxColumn();
            grdList.Columns.Add(TSDataGridViewTextBoxColumn3);
            TSDataGridViewTextBoxColumn3.HeaderText = "报表打印";
            TSDataGridViewTextBoxColumn3.Name = TSDataGridViewTextBoxColumn3.DataPropertyName = "PrintDisplay";
            TSDataGridViewTextBoxColumn3.UseCheckBox = true;
            TSDataGridViewTextBoxColumn3.TSValueType = enTSTextBoxValueType.Number;
            TSDataGridViewTextBoxColumn3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TSDataGridViewTextBoxColumn3.PromptButtonType = enPromptButtonType.None;
            TSDataGridViewTextBoxColumn3.ReadOnly = false;
            TSDataGridViewTextBoxColumn3.Width = 40;
            // The print column is created and bound but kept hidden.
            TSDataGridViewTextBoxColumn3.Visible = false;
            //报表列宽度
            TSDataGridViewTextBoxColumn TSDataGridViewTextBoxColumn4 = new TSDataGridViewTextBoxColumn();
            grdList.Columns.Add(TSDataGridViewTextBoxColumn4);
            TSDataGridViewTextBoxColumn4.HeaderText = "报表列宽";
            TSDataGridViewTextBoxColumn4.Name = TSDataGridViewTextBoxColumn4.DataPropertyName = "Width_rpt";
            TSDataGridViewTextBoxColumn4.UseCheckBox = false;
            TSDataGridViewTextBoxColumn4.TSValueType = enTSTextBoxValueType.Number;
            TSDataGridViewTextBoxColumn4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            TSDataGridViewTextBoxColumn4.PromptButtonType = enPromptButtonType.None;
            TSDataGridViewTextBoxColumn4.ReadOnly = false;
            TSDataGridViewTextBoxColumn4.Width = 80;
            // Report widths show two decimals, cannot be empty or negative, and are bounded to the
            // 0–300 range.
            TSDataGridViewTextBoxColumn4.Format = "f2";
            TSDataGridViewTextBoxColumn4.CanBeEmpty = false;
            TSDataGridViewTextBoxColumn4.AllowNegative = false;
            TSDataGridViewTextBoxColumn4.MaxValue = "300";
            TSDataGridViewTextBoxColumn4.MinValue = "0";
            //统计合计
            TSDataGridViewTextBoxColumn TSDataGridViewTextBoxColumn5 = new TSDataGridViewTextBoxColumn();
            grdList.Columns.Add(TSDataGridViewTextBoxColumn5);
            TSDataGridViewTextBoxColumn5.HeaderText = "统计合计";
            TSDataGridViewTextBoxColumn5.Name = TSDataGridViewTextBoxColumn5.DataPropertyName = "ColumnNeedSum";
            TSDataGridViewTextBoxColumn5.UseCheckBox = true;
            TSDataGridViewTextBoxColumn5.TSValueType = enTSTextBoxValueType.Number;
            TSDataGridViewTextBoxColumn5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TSDataGridViewTextBoxColumn5.PromptButtonType = enPromptButtonType.None;
            TSDataGridViewTextBoxColumn5.ReadOnly = false;
            TSDataGridViewTextBoxColumn5.Width = 40;
            //对齐方式
            TSDataGridViewTextBoxColumn TSDataGridViewTextBoxColumn6 = new TSDataGridViewTextBoxColumn();
            grdList.Columns.Add(TSDataGridViewTextBoxColumn6);
            TSDataGridViewTextBoxColumn6.HeaderText = "";
            TSDataGridViewTextBoxColumn6.Name = TSDataGridViewTextBoxColumn6.DataPropertyName = "Alignment";
            TSDataGridViewTextBoxColumn6.UseCheckBox = false;
            TSDataGridViewTextBoxColumn6.TSValueType = enTSTextBoxValueType.Number;
            TSDataGridViewTextBoxColumn6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // The alignment column edits through a drop-down keyed by ConstValue and showing
            // ConstText; no list source is set in this method.
            TSDataGridViewTextBoxColumn6.PromptButtonType = enPromptButtonType.DropDown;
            TSDataGridViewTextBoxColumn6.ReadOnly = false;
            TSDataGridViewTextBoxColumn6.Width = 80;
            TSDataGridViewTextBoxColumn6.ListColumns.Add("ConstText");
            TSDataGridViewTextBoxColumn6.ConstValueMemberName = "ConstValue";
            TSDataGridViewTextBoxColumn6.ConstDisplayMemberName = "ConstText";
            TSDataGridViewTextBoxColumn6.LostFocusMember = enTSTextBoxMemberType.List;
            TSDataGridViewTextBoxColumn6.ValueMember = enTSTextBoxMemberType.List;
            TSDataGridViewTextBoxColumn6.MemberType = enTSTextBoxMemberType.ReadOnlyText;
            #endregion

            #region 根据jgs构建grdList
            // The view copies only rows with a non-empty caption, sorted with visible fields first
            // and then by ShowSeq, so for example a hidden field with ShowSeq 1 comes after a
            // visible one with ShowSeq 5.
            using (DataView dv = new DataView(adapterCriteriaInitArgs.ResultConfig))
            {
                dv.RowFilter = "isnull(FieldCaption,'')<>''";
                dv.Sort = "Visible desc,ShowSeq";
                // The sorted copy is disposed right after WinFunction.euu, which takes
                // listFieldTable by reference.
                using (DataTable dtSorted = dv.ToTable())
                {
                    WinFunction.euu(dtSorted, ref listFieldTable);
                }
            }
            // The grid binds to the unsorted default view, so the table's physical row order is
            // the displayed order that the up/down handlers rely on.
            this.grdList.DataSource = listFieldTable.DefaultView;
            #endregion
        }
        #endregion

        #region 通用事件服务方法
        private void chkListUseDefault_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Any failure while switching state is shown to the user instead of escaping the
                // event handler.
                SetListControlState();
            }
            catch (Exception exp)
            {
                ShowError(exp);
            }
        }
        /// <summary>
        /// 控件的状态
        /// </summary>
        void SetListControlState()
        {
            // A checked box means the default layout, so every editing control below is enabled
            // only when it is cleared.
            bool blnIsNoFixed = this.chkListUseDefault.Checked;

            jls(grdList, blnIsNoFixed);
            if (!blnIsNoFixed)
            {
                // After the jls call, the caption column is set read-only again in custom mode, so
                // field names stay uneditable while the other columns may be changed.
                grdList.Columns["FieldCaption"].ReadOnly = true;
            }
            this.btnListDefault.Enabled = !blnIsNoFixed;
            this.btnListUp.Enabled = !blnIsNoFixed;
            this.btnListDown.Enabled = !blnIsNoFixed;
            this.jgb.Enabled = !blnIsNoFixed;
            this.jgj.Enabled = !blnIsNoFixed;
        }
        #endregion

        #region 按钮列表_视图列表事件服务方法
        /// <summary>
        /// 默认指定顺序
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        private void btnListDefault_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same filter and sort as InitListGrid, so pressing this button restores
                // the start-up order; the two must be kept in step.
                using (System.Data.DataView dv = new DataView(adapterCriteriaInitArgs.ResultConfig))
                {
                    dv.RowFilter = "isnull(FieldCaption,'')<>''";
                    dv.Sort = "Visible desc,ShowSeq";
                    using (DataTable dtSorted = dv.ToTable())
                    {
                        WinFunction.euu(dtSorted, ref listFieldTable);
                    }

                    // Reusing the view with a new filter replaces the caption filter, so this
                    // count covers every visible and frozen row in ResultConfig, even rows with an
                    // empty caption.
                    dv.RowFilter = "Visible<> 0 and Frozen <> 0";
                    // The frozen-column control cannot go above the number of fields that are both
                    // visible and frozen.
                    jgb.Maximum = dv.Count;
                }
            }
            catch (Exception exp)
            {
                ShowError(exp);
            }
        }
        #endregion

        #region Grid相关
        void btnListUp_Click(object sender, EventArgs e)
        {
            int iRowIndex = 0;
            try
            {
                Point CellPos = grdList.CurrentCellAddress;
                // Y is -1 when there is no current cell and 0 on the top row; both cases leave
                // nothing to move up.
                if (CellPos.Y <= 0)
                {
                    return;
                }

                iRowIndex = CellPos.Y;

                DataRowView drvCurrent = grdList.Rows[iRowIndex].DataBoundItem as DataRowView;
                DataRowView drv = grdList.Rows[iRowIndex - 1].DataBoundItem as DataRowView;

                // ShowSeq is swapped before the row is copied, so the copy carries its new value;
                // for a current row at 3 it becomes 2 and the row above becomes 3.
                drvCurrent["ShowSeq"] = iRowIndex - 1;
                drv["ShowSeq"] = iRowIndex;

                DataTable dt = drvCurrent.Row.Table;
                DataRow drOne = dt.NewRow();
                // The current row's values are copied into a new row because the original is
                // removed from the table and then inserted again at its new position as the copy.
                drOne.ItemArray = drvCurrent.Row.ItemArray;

                //上移
                dt.Rows.Remove(drvCurrent.Row);
                // The row above keeps its index after the removal, so inserting at that index puts
                // the copy directly before it.
                dt.Rows.InsertAt(drOne, dt.Rows.IndexOf(drv.Row));

                //选中拖动行
                grdList.CurrentCell = grdList.Rows[iRowIndex - 1].Cells["FieldCaption"];
            }
            catch (Exception exp)
            {
                ShowError(exp);
            }
        }

        void btnListDown_Click(object sender, EventArgs e)
        {
            int iRowIndex = 0;
            try
            {
                Point CellPos = grdList.CurrentCellAddress;
                iRowIndex = CellPos.Y;
                // Moving down is only done when a row exists below the current one.
                if (iRowIndex + 1 < grdList.RowCount)
                {
                    DataRowView drvCurrent = grdList.Rows[iRowIndex].DataBoundItem as DataRowView;
                    DataRowView drv = grdList.Rows[iRowIndex + 1].DataBoundItem as DataRowView;

                    drvCurrent["ShowSeq"] = iRowIndex + 1;
                    drv["ShowSeq"] = iRowIndex;

                    DataTable dt = drvCurrent.Row.Table;
                    DataRow drOne = dt.NewRow();
                    drOne.ItemArray = drvCurrent.Row.ItemArray;

                    //下移
                    dt.Rows.Remove(drvCurrent.Row);
                    // Removing the current row shifts the row below up by one, so inserting at its
                    // new index plus one places the copy right after it; with the current row at 2
                    // and the next at 3, the next becomes 2 and the copy goes to 3.
                    dt.Rows.InsertAt(drOne, dt.Rows.IndexOf(drv.Row) + 1);

                    //选中拖动行
                    grdList.CurrentCell = grdList.Rows[iRowIndex + 1].Cells["FieldCaption"];
                }
            }
            catch (Exception exp)
            {
                ShowError(exp);
            }
        }
        #endregion
    }
}
