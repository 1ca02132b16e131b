/*
 * Lets the user set how each field of a query result appears in a grid: whether it is shown,
 * printed or summed, its report width, its alignment and its display order. The working table bpb
 * is built from boz.ResultTable by keeping rows with a non-empty FieldCaption, sorted with visible
 * rows first and then by ShowSeq. The grid binds to bpb's default view. The up and down buttons
 * swap ShowSeq values and physically move the row within bpb, and RefreshShowSeq later renumbers
 * every bound row from zero in grid order. When bpr is checked, the grid is read-only, five
 * controls are hidden, and GetListCustomConfig returns a table built from boz.ResultTable instead
 * of bpb.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using CYSAREX.TSBaseType;
using ZalveZa.Helper;
using ZalveZa.StyleResource;
using ZalveZa.ReportPreview;
using ZalveZa.UIControl;
using CYSAREX.PERef;
namespace ZalveZa.UIBase
{
	/// <summary>
	/// 自定义查询编辑时的结果集定义。
	/// </summary>
    public partial class UIResultConfig : UserControl
    {
        #region 属性

        /// <summary>
        /// 取得当前的列表自定义配置：使用变量配置时返回查询结果的结构，否则返回编辑后的结果集副本。
        /// </summary>
        /// <returns></returns>
        public DataTable GetListCustomConfig()
        {
            // When bpr is checked, the edits held in bpb are ignored; dt starts as null and is
            // whatever WinFunction.AssignTableStructureAsDeep assigns through the ref parameter.
            if (bpr.Checked == true)
            {
                DataTable dt = null;
                WinFunction.AssignTableStructureAsDeep((DataTable)boz.ResultTable, ref dt);
                return dt;
            }
            // Copy returns a separate table, so later changes by the caller do not reach the bpb
            // that the grid is bound to.
            return bpb.Copy();
        }
        #endregion

        #region 方法

        #region 私有方法

        /// <summary>
        /// 提交编辑并按表格中的顺序重新编排显示顺序。
        /// </summary>
        private void RefreshShowSeq()
        {
            // Moving the current cell ends any cell edit in progress, and using the first
            // displayed row keeps the view from scrolling; FirstDisplayedScrollingRowIndex is -1
            // when no row is on screen.
            if (grdList.RowCount > 0)
            {
                int rowIndex = grdList.FirstDisplayedScrollingRowIndex;
                if (rowIndex > -1)
                    grdList.CurrentCell = grdList[0, rowIndex];
            }
            grdList.EndEdit(DataGridViewDataErrorContexts.Commit);
            // The counter only advances for rows bound to a DataRowView, so a row with no bound
            // item gets no number; for example, three bound rows get ShowSeq 0, 1 and 2 in the
            // order they are displayed.
            int showSeqValue = 0;
            for (int i = 0; i < grdList.Rows.Count; i++)
            {
                DataRowView drv = grdList.Rows[i].DataBoundItem as DataRowView;

                if (drv != null)
                {
                    drv.Row["ShowSeq"] = showSeqValue;
                    showSeqValue++;
                }
                else
                {
                    continue;
                }
            }
            grdList.EndEdit(DataGridViewDataErrorContexts.Commit);
            // AcceptChanges marks every row as unchanged, so the renumbering does not show up as a
            // pending change in RowState.
            bpb.AcceptChanges();
        }

        #region 窗口样式初始化为当前的设计风格
        /// <summary>
        /// 初始化表格显示的列，并绑定结果集。
        /// </summary>
        private void InitListStyle()
        {
            // Each column is added to grdList before its properties are set, and each
            // DataPropertyName matches a column name in bpb so that the binding is made by name.
            TSDataGridViewTextBoxColumn column;

            column = new TSDataGridViewTextBoxColumn();
            grdList.Columns.Add(column);
            column.HeaderText = "字段名";
            column.Name = column.DataPropertyName = "FieldCaption";
            column.ConstPrompt = false;
            column.TSValueType = enTSTextBoxValueType.String;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.PromptButtonType = enPromptButtonType.None;
            column.ReadOnly = true;
            column.Width = 150;

            column = new TSDataGridViewTextBoxColumn();
            grdList.Columns.Add(column);
            column.HeaderText = "显示";
            column.Name = column.DataPropertyName = "Visible";
            column.ConstPrompt = true;
            column.TSValueType = enTSTextBoxValueType.Int;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.PromptButtonType = enPromptButtonType.None;
            column.ReadOnly = false;
            column.Width = 40;

            column = new TSDataGridViewTextBoxColumn();
            grdList.Columns.Add(column);
            column.HeaderText = "打印输出";
            column.Name = column.DataPropertyName = "PrintDisplay";
            column.ConstPrompt = true;
            column.TSValueType = enTSTextBoxValueType.Int;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.PromptButtonType = enPromptButtonType.None;
            column.ReadOnly = false;
            column.Width = 40;
            column.Multiline = false;

            column = new TSDataGridViewTextBoxColumn();
            grdList.Columns.Add(column);
            column.HeaderText = "宽度";
            column.Name = column.DataPropertyName = "Width_rpt";
            column.ConstPrompt = false;
            column.TSValueType = enTSTextBoxValueType.Int;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.PromptButtonType = enPromptButtonType.None;
            column.ReadOnly = false;
            column.Width = 80;
            // Width_rpt holds integer values but is displayed with two decimals and limited to the
            // range 0 to 300.
            column.Format = "f2";
            column.Unalterable = false;
            column.ShowPromptButtonAlways = false;
            column.MaxValue = "300";
            column.MinValue = "0";

            column = new TSDataGridViewTextBoxColumn();
            grdList.Columns.Add(column);
            column.HeaderText = "合计";
            column.Name = column.DataPropertyName = "ColumnNeedSum";
            column.ConstPrompt = true;
            column.TSValueType = enTSTextBoxValueType.Int;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.PromptButtonType = enPromptButtonType.None;
            column.ReadOnly = false;
            column.Width = 40;

            column = new TSDataGridViewTextBoxColumn();
            grdList.Columns.Add(column);
            column.HeaderText = "对齐方式";
            column.Name = column.DataPropertyName = "Alignment";
            column.ConstPrompt = false;
            column.TSValueType = enTSTextBoxValueType.Int;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // Alignment is chosen from a list in which ConstValue is the stored value and
            // ConstText is the text shown, and the cell shows the text when it loses focus.
            column.PromptButtonType = (enPromptButtonType.List);
            column.ReadOnly = false;
            column.Width = 80;
            column.ListColumns.Add("ConstText");
            column.ConstValueMemberName = "ConstValue";
            column.ConstDisplayMemberName = "ConstText";
            column.MemberType = enTSTextBoxMemberType.TSStruct;
            column.ValueMember = enTSTextBoxMemberType.TSStruct;
            column.LostFocusMember = enTSTextBoxMemberType.Text;

            // Uses the same filter and sort as frmResultEdit_Shown: rows whose FieldCaption is
            // null or empty are dropped, and visible rows come first, ordered by ShowSeq; ToTable
            // produces a table in that order, from which bpb is assigned.
            using (DataView dv = new DataView((DataTable)boz.ResultTable))
            {
                dv.RowFilter = "isnull(FieldCaption,'')<>''";
                dv.Sort = "Visible desc,ShowSeq";
                using (DataTable dt = dv.ToTable())
                {
                    WinFunction.AssignTableStructureAsDeep(dt, ref bpb);
                }
            }
            grdList.DataSource = bpb.DefaultView;
        }
        #endregion

        /// <summary>
        /// Applies the bpr-dependent state to the grid and buttons, and reports any exception
        /// through ShowError so it does not escape the event.
        /// </summary>
        void Show(object sender, EventArgs e)
        {
            try
            {
                InitButtonEnableByVarConfigCheck();

            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }
        private void InitButtonEnableByVarConfigCheck()
        {
            // Checked bpr makes the whole grid read-only and hides bpp, bpt, bps, bpo and bqa;
            // unchecked, the grid is editable except FieldCaption, which stays read-only.
            bool bFlag = bpr.Checked;
            grdList.ReadOnly = bFlag;
            if (!bFlag)
                grdList.Columns["FieldCaption"].ReadOnly = true;
            bpp.Visible = !bFlag;
            bpt.Visible = !bFlag;
            bps.Visible = !bFlag;
            bpo.Visible = !bFlag;
            bqa.Visible = !bFlag;
        }

        /// <summary>
        /// 初始化字段。
        /// </summary>
        void frmResultEdit_Shown(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds bpb in the same way as InitListStyle, then reuses the same view to set
                // bpo.Maximum.
                using (DataView dv = new DataView((DataTable)boz.ResultTable))
                {
                    dv.RowFilter = "isnull(FieldCaption,'')<>''";
                    dv.Sort = "Visible desc,ShowSeq";
                    using (DataTable dt = dv.ToTable())
                    {
                        WinFunction.AssignTableStructureAsDeep(dt, ref bpb);
                    }
                    // Only the filter changes here and the sort is kept; the remaining rows are
                    // those both visible and frozen, and they are passed to
                    // WinFunction.GetMaxNonsystemColumns.
                    dv.RowFilter = "Visible<> 0 and Frozen <> 0";
                    this.bpo.Maximum = Convert.ToDecimal(WinFunction.GetMaxNonsystemColumns(dv));
                }
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }

        /// <summary>
        /// 将当前行上移一行。
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                // CurrentCellAddress.Y is -1 when there is no current cell, and row 0 has nothing
                // above it, so both cases return before anything changes.
                Point pt = this.grdList.CurrentCellAddress;
                int index = pt.Y;
                if (index <= 0)
                    return;
                DataRowView drv = grdList.Rows[index].DataBoundItem as DataRowView;
                DataRowView drvA = grdList.Rows[index - 1].DataBoundItem as DataRowView;
                // ShowSeq is set from grid positions; for example, moving row 3 up gives it 2 and
                // gives the former row 2 the value 3. This matches the stored order only while
                // ShowSeq equals the row index, as RefreshShowSeq leaves it.
                drv["ShowSeq"] = index - 1;
                drvA["ShowSeq"] = index;
                DataTable dt = drv.Row.Table;
                // A DataTable row cannot be moved in place, so its values are copied through
                // ItemArray into a new row, the old row is removed, and the new row is inserted at
                // the table position of drvA's row, which puts it before that row.
                DataRow dr = dt.NewRow();
                dr.ItemArray = drv.Row.ItemArray;
                dt.Rows.Remove(drv.Row);
                dt.Rows.InsertAt(dr, dt.Rows.IndexOf(drvA.Row));
                // Keeps the selection on the moved row at its new index.
                grdList.CurrentCell = grdList.Rows[index - 1].Cells["FieldCaption"];
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                Point pt = this.grdList.CurrentCellAddress;
                int index = pt.Y;
                // Returns when there is no current cell or when the current row is the last one;
                // for example, with 5 rows, index 4 returns.
                if (index < 0 || index + 1 >= grdList.RowCount)
                    return;
                DataRowView drv = grdList.Rows[index].DataBoundItem as DataRowView;
                DataRowView drvA = grdList.Rows[index + 1].DataBoundItem as DataRowView;
                drv["ShowSeq"] = index + 1;
                drvA["ShowSeq"] = index;
                DataTable dt = drv.Row.Table;
                DataRow dr = dt.NewRow();
                dr.ItemArray = drv.Row.ItemArray;
                dt.Rows.Remove(drv.Row);
                // drvA's position is looked up after the removal, so the +1 places the new row
                // directly after drvA's row.
                dt.Rows.InsertAt(dr, dt.Rows.IndexOf(drvA.Row) + 1);
                grdList.CurrentCell = grdList.Rows[index + 1].Cells["FieldCaption"];
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }


        void grdList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Header cells report an index of -1 and are ignored.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                //只有数值类型的字段允许设置合计
                if (grdList.Columns[e.ColumnIndex].Name != "ColumnNeedSum")
                    return;
                string strName = (grdList.Rows[e.RowIndex].DataBoundItem as DataRowView)["DataType"].ToString().Trim();

                // ColumnNeedSum can be edited only when the row's trimmed DataType is one of the
                // nine listed names. Any other value cancels the edit, so a t_Price row can be
                // changed but a row with an empty DataType cannot.
                switch (strName)
                {
                    case "t_Qty":
                    case "t_Price":
                    case "t_Amount":
                    case "t_ID":
                    case "t_QtyPlus":
                    case "t_Money":
                    case "t_BigID":
                    case "t_SmallID":
                    case "t_Float":
                        break;
                    default:
                        e.Cancel = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }

        private void btnSaveAsDefault_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveResultConfigAsDefault runs only after the user answers Yes. The success
                // message appears only if that call returns without throwing; otherwise ShowError
                // reports the exception.
                if (this.AskYesNoQuestion("确实要将当前排序及表格设置设为系统默认值吗？")
                    == DialogResult.Yes)
                {
                    SaveResultConfigAsDefault();
                    this.ShowInfo("系统默认值已设置成功。");
                }
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }


        #endregion

        #endregion
    }
}
