/*
 * Builds the criteria page's startup state and its user-defined sort order editor. When the
 * post-binding timer fires, the handler stops the timer, creates the criteria controls, locks the
 * caption columns of the order and list grids, decides whether the quick-filter checkboxes appear,
 * picks a tab and tells any plugin the page has loaded. MapControl binds the field picker to the
 * visible, captioned rows of the criteria config and binds grdOrder to orderFieldTable's view
 * sorted by SortSeq. The add, move, delete, find and checkbox handlers all edit that table through
 * the grid. InitDefaultOrder later reads the grid, or DefaultOrderBy when the default order box is
 * ticked, into a flat string array of sort terms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IPresentation;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        #region "事件处理程序"

        /// <summary>
        /// 定时器触发后初始化查询界面：设置排序及字段列表的只读状态、快速过滤选项的显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FormAdapter_AfterFormBindControl(object sender, EventArgs e)
        {
            // The sender is cast to Timer and disabled first so this setup runs once per timer
            // start; a sender of another type throws, and every exception stops the remaining
            // steps and is reported through ShowMessage.
            try
            {
                ((Timer)sender).Enabled = false;
                CreateCriteriaControls();

                if (grdOrder != null)
                {
                    // The whole grid becomes editable while the caption column stays locked, so
                    // users change only the other columns of each row.
                    grdOrder.ReadOnly = false;
                    grdOrder.Columns["FieldCaption"].ReadOnly = true;
                }

                if (grdList != null)
                {
                    grdList.ReadOnly = false;
                    grdList.Columns["FieldCaption"].ReadOnly = true;
                    SetListControlState();
                }

                #region "控制不支持快速过滤的操作"

                // The quick-filter checkboxes are shown only when the result adapter is an
                // AdapterResultGrid, the init args enable column quick filters and the
                // TSForbidQuickFilterSort setting is not true; every other path hides both.
                if ((this.Presentation != null) && (this.Presentation.ResultAdapter != null))
                {
                    if (this.Presentation.ResultAdapter is AdapterResultGrid)
                    {
                        bool forbidQuickFilterSort = false;
                        // The flag starts as false and is passed by ref, so false is the value
                        // used unless the config read sets it.
                        ZalveZa.AppConfig.Settings.GetConfigValue("TSForbidQuickFilterSort", ref forbidQuickFilterSort);

                        bool quickFilterVisible;
                        // Example: quick filter enabled and the setting false gives visible; quick
                        // filter enabled and the setting true gives hidden; quick filter disabled
                        // gives hidden whatever the setting.
                        if (adapterCriteriaInitArgs.DGColumnQuickFilterEnabled)
                        {
                            quickFilterVisible = !forbidQuickFilterSort;
                        }
                        else
                        {
                            quickFilterVisible = false;
                        }

                        if (chkAutoClearQuickFilter != null)
                        {
                            chkAutoClearQuickFilter.Visible = quickFilterVisible;
                        }

                        if (chkDisableQuickFilter != null)
                        {
                            chkDisableQuickFilter.Visible = quickFilterVisible;
                        }
                    }
                    else
                    {
                        if (chkAutoClearQuickFilter != null)
                        {
                            chkAutoClearQuickFilter.Visible = false;
                        }

                        if (chkDisableQuickFilter != null)
                        {
                            chkDisableQuickFilter.Visible = false;
                        }
                    }
                }
                else
                {
                    if (chkAutoClearQuickFilter != null)
                    {
                        chkAutoClearQuickFilter.Visible = false;
                    }

                    if (chkDisableQuickFilter != null)
                    {
                        chkDisableQuickFilter.Visible = false;
                    }
                }

                #endregion

                // The tab is selected only while it is still one of tabCriteria's pages.
                if ((jgv != null) && tabCriteria.TabPages.Contains(jgv))
                {
                    tabCriteria.SelectedTab = jgv;
                }

                // The plugin is told last, after the controls exist and their visibility is
                // settled.
                if (adapterCriteriaInitArgs.PluginQuery != null)
                {
                    adapterCriteriaInitArgs.PluginQuery.OnCriteriaPageLoad(EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
        }
        #endregion


        #region 内部函数
        /// <summary>
        /// Binds the field picker and builds the order grid's three columns over a fresh
        /// orderFieldTable.
        /// </summary>
        private void MapControl()
        {
            // With no field list, nothing is built and orderFieldTable keeps its earlier value.
            if (lstOrderFields == null)
            {
                return;
            }

            DataView dv = new DataView(adapterCriteriaInitArgs.CriteriaConfig);
            // Keeps rows where Visible or Visibility is nonzero and the caption is not empty;
            // isnull turns a null caption into '' so those rows are dropped too.
            dv.RowFilter = "( Visible<> 0 or Visibility<>0 ) and isnull(FieldCaption,'')<>''";
            // Visible fields come first, then the rest, each group in caption order.
            dv.Sort = "Visible desc,FieldCaption";

            lstOrderFields.DisplayMember = "FieldCaption";
            lstOrderFields.ValueMember = "FieldName";
            // Each list item is a DataRowView over the criteria config, which AddUserOrder and
            // btnOrderFind cast to when they read FieldName, FieldCaption and DataType.
            lstOrderFields.DataSource = dv;

            //自定义排序
            grdOrder.ReadOnly = false;

            TSDataGridViewTextBoxColumn col;

            col = new TSDataGridViewTextBoxColumn();
            grdOrder.Columns.Add(col);
            col.HeaderText = "";
            // Name and DataPropertyName both match orderFieldTable's column names, so the column
            // binds to the table and other handlers can address its cells by that name.
            col.DataPropertyName = col.Name = "FieldCaption";
            col.UseCheckBox = false;
            col.TSValueType = enTSTextBoxValueType.String;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.PromptButtonType = enPromptButtonType.None;
            col.ReadOnly = true;
            col.Width = 200;

            col = new TSDataGridViewTextBoxColumn();
            grdOrder.Columns.Add(col);
            col.HeaderText = "";
            col.DataPropertyName = col.Name = "SortAsc";
            // The two sort columns show as checkboxes, while the table stores them as byte values
            // 0 or 1.
            col.UseCheckBox = true;
            col.TSValueType = enTSTextBoxValueType.Boolean;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.PromptButtonType = enPromptButtonType.None;
            col.ReadOnly = false;
            col.Width = 50;

            col = new TSDataGridViewTextBoxColumn();
            grdOrder.Columns.Add(col);
            col.HeaderText = "";
            col.DataPropertyName = col.Name = "SortDesc";
            col.UseCheckBox = true;
            col.TSValueType = enTSTextBoxValueType.Boolean;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.PromptButtonType = enPromptButtonType.None;
            col.ReadOnly = false;
            col.Width = 50;

            grdOrder.RowHeadersWidth = 22;

            // DataType is carried per row for InitDefaultOrder, and SortSeq holds the row's
            // position in the order.
            orderFieldTable = new DataTable();
            orderFieldTable.Columns.Add("FieldCaption", typeof(string));
            orderFieldTable.Columns.Add("FieldName", typeof(string));
            orderFieldTable.Columns.Add("DataType", typeof(string));     //字段类型
            orderFieldTable.Columns.Add("SortAsc", typeof(byte));    //是否升序
            orderFieldTable.Columns.Add("SortDesc", typeof(byte));   //是否降序
            orderFieldTable.Columns.Add("SortSeq", typeof(int));     //排序优先级
            // Because the grid shows this view sorted by SortSeq, changing a row's SortSeq moves
            // it on screen, and the move buttons treat a row's grid index as its SortSeq.
            orderFieldTable.DefaultView.Sort = "SortSeq";

            grdOrder.DataSource = orderFieldTable.DefaultView;
        }


        /// <summary>
        /// 向上移动排序列
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="e"></param>
        private void btnOrderUp_Click(object _sender, EventArgs e)
        {
            try
            {
                // CurrentCellAddress.Y is -1 when there is no current cell, which the
                // greater-than-zero check skips, as it does the first row.
                Point mPoint = this.grdOrder.CurrentCellAddress;
                int CurrentIndex = mPoint.Y;
            
                if (CurrentIndex > 0)
                {
                    DataRowView rv1 = this.grdOrder.Rows[CurrentIndex].DataBoundItem as DataRowView;
                    DataRowView rv2 = this.grdOrder.Rows[CurrentIndex - 1].DataBoundItem as DataRowView;

                    // The two rows swap SortSeq values and the sorted view reorders them. Example:
                    // moving the row at index 2 gives it 1 and gives the row at index 1 the value
                    // 2.
                    rv1["SortSeq"] = CurrentIndex - 1;
                    rv2["SortSeq"] = CurrentIndex;

                    // The current cell follows the moved row to its new index, so repeated clicks
                    // keep moving the same field.
                    this.grdOrder.CurrentCell = this.grdOrder.Rows[CurrentIndex - 1].Cells["FieldCaption"];
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }

        }



        /// <summary>
        /// 向下移动排序列
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="e"></param>
        private void btnOrderDown_Click(object _sender, EventArgs e)
        {
            try
            {
                Point mPoint = this.grdOrder.CurrentCellAddress;
                int CurrentIndex = mPoint.Y;
                // The last row cannot move down. Example: with 3 rows, index 2 fails the check
                // because 3 is not less than 3.
                if (CurrentIndex + 1 < grdOrder.RowCount)
                {
                    DataRowView rv1 = this.grdOrder.Rows[CurrentIndex].DataBoundItem as DataRowView;
                    DataRowView rv2 = this.grdOrder.Rows[CurrentIndex + 1].DataBoundItem as DataRowView;

                    // Swaps SortSeq with the row below, the mirror of the move-up handler.
                    rv1["SortSeq"] = CurrentIndex + 1;
                    rv2["SortSeq"] = CurrentIndex;

                    this.grdOrder.CurrentCell = this.grdOrder.Rows[CurrentIndex + 1].Cells["FieldCaption"];
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }

        }
       
        /// <summary>
        /// 添加排序
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="e"></param>
        private void btnOrderAdd_Click(object _sender, EventArgs e)
        {
            try
            {
                AddUserOrder();
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
        }

        /// <summary>
        /// 删除当前排序列
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="e"></param>
        private void btnOrderDelete_Click(object _sender, EventArgs e)
        {
            try
            {
                // Removes the row under the current cell.
                grdOrder.Rows.RemoveAt(grdOrder.CurrentCellAddress.Y);
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
        }

        /// <summary>
        /// Adds the field selected in the picker as an ascending row at the end of orderFieldTable.
        /// </summary>
        private void AddUserOrder()
        {
            DataRowView rv = null;
            string fldnm = "";
            bool isRowError = false;
            int i;

            // While the default order is in force, adding does nothing and shows no message.
            if (chkOrderUseDefault.Checked)
            {
                return;
            }

            if (lstOrderFields.SelectedIndex >= 0)
            {
                rv = lstOrderFields.SelectedItem as DataRowView;
                if (rv == null)
                {
                    return;
                }

                //检查字段是否重复
                fldnm = rv["FieldName"].ToString().Trim();
                // FieldName is compared trimmed and without regard to case against every grid row.
                // On a match nothing is added; the existing row becomes current instead.
                int rownum = grdOrder.Rows.Count;
                for (i = 0; i < rownum; i++)
                {
                    if (String.Compare(fldnm, ((DataRowView)((DataGridViewRow)grdOrder.Rows[i]).DataBoundItem)["FieldName"].ToString().Trim(), true) == 0)
                    {
                        isRowError = true;
                        grdOrder.CurrentCell = grdOrder["FieldCaption", i];
                        break;
                    }
                }

                if (!isRowError)
                {
                    DataRow row = orderFieldTable.NewRow();
                    row["FieldName"] = fldnm;
                    row["FieldCaption"] = rv["FieldCaption"].ToString().Trim();
                    row["DataType"] = rv["DataType"].ToString().Trim();
                    // A new field starts ascending, with SortAsc 1 and SortDesc 0.
                    row["SortAsc"] = 1;
                    row["SortDesc"] = 0;
                    // SortSeq takes the current row count, so the new row sorts last. Example:
                    // with 3 rows, it gets 3.
                    row["SortSeq"] = grdOrder.RowCount;
                    orderFieldTable.Rows.Add(row);
                }
            }
            else
            {
                ShowMessage("请选择需要排序的字段。");
            }
        }

        /// <summary>
        /// Ticking the default order box makes the grid read-only and disables every editing button
        /// and the search box. Unticking it re-enables them.
        /// </summary>
        private void chkDefaultOrder_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool flag = (this.chkOrderUseDefault.Checked);
                this.grdOrder.ReadOnly = flag;
                if (!flag)
                {
                    // The caption lock is set again so captions stay uneditable once the grid as a
                    // whole becomes editable.
                    this.grdOrder.Columns["FieldCaption"].ReadOnly = true;
                }
                this.btnOrderAdd.Enabled = !flag;
                this.btnOrderDelete.Enabled = !flag;
                this.btnOrderUp.Enabled = !flag;
                this.btnOrderDown.Enabled = !flag;
                this.txtOrderFindContent.Enabled = !flag;
                this.btnOrderFind.Enabled = !flag;
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
        }

        /// <summary>
        /// Steps through the picker to the next item whose caption contains the search text,
        /// resuming from the index kept in jgx.
        /// </summary>
        private void btnOrderFind_Click(object _sender, EventArgs e)
        {
            try
            {
                string _findvalue = this.txtOrderFindContent.Text.Trim();
                DataRowView _rowView;
                bool blnFind = false;

                if (_findvalue == "")
                {
                    return;
                }

                // An index at or past the end wraps to the first item, so searching starts over.
                if (jgx >= lstOrderFields.Items.Count)
                {
                    jgx = 0;
                }

                while (jgx < lstOrderFields.Items.Count)
                {
                    _rowView = lstOrderFields.Items[jgx] as DataRowView;
                    // The match is a substring test on the trimmed caption that ignores case under
                    // the current culture.
                    if (_rowView != null && _rowView["FieldCaption"].ToString().Trim().IndexOf(_findvalue, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        blnFind = true;
                        lstOrderFields.SelectedIndex = jgx;
                        // jgx moves past the match so the next click continues after it.
                        jgx++;
                        break;
                    }
                    jgx++;
                }

                // If no match is found before the end, jgx is left at the item count, so the next
                // click wraps to the start. Example: with matches at 2 and 5, clicks select 2,
                // then 5, then show the message, then select 2 again.
                if (!blnFind)
                {
                    ShowMessage("已完成搜索。");
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
        }

        /// <summary>
        /// A double-click adds the selected field just as the add button does.
        /// </summary>
        private void lstOrderFields_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                AddUserOrder();
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
        }


        /// <summary>
        /// Keeps SortAsc and SortDesc opposite in the edited row.
        /// </summary>
        private void grdOrder_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The handler unhooks itself so that writing the partner cell does not call it again,
            // and the finally block hooks it back even when an error occurs.
            grdOrder.CellValueChanged -= new DataGridViewCellEventHandler(grdOrder_CellValueChanged);
            try
            {
                // Negative indexes belong to header cells and are ignored.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    DataGridViewRow r;
                    string fldnm;
                    r = (DataGridViewRow)this.grdOrder.Rows[e.RowIndex];
                    fldnm = (string)(this.grdOrder.Columns[e.ColumnIndex].Name);
                    if (String.Compare(fldnm, "SortAsc") == 0)
                    {
                        bool bl;
                        bl = Convert.ToBoolean(r.Cells["SortAsc"].Value);
                        // Ticking ascending sets descending to 0 and unticking it sets descending
                        // to 1, so exactly one direction stays set. The stored byte 1 converts to
                        // true.
                        r.Cells["SortDesc"].Value = (bl ? 0 : 1);
                    }
                    else if (String.Compare(fldnm, "SortDesc") == 0)
                    {
                        bool bl;
                        bl = Convert.ToBoolean(r.Cells["SortDesc"].Value);
                        r.Cells["SortAsc"].Value = (bl ? 0 : 1);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex);
            }
            finally
            {
                grdOrder.CellValueChanged += new DataGridViewCellEventHandler(grdOrder_CellValueChanged);
            }
            
            
        }
        #endregion

        #region 其他函数
        /// <summary>
        /// 初始化默认排序设置
        /// </summary>
        /// <returns>每个排序字段占三项：[i*3]为字段名，[i*3+1]为Q标记，[i*3+2]为升序（A）或降序（D）</returns>
        private string[] InitDefaultOrder()
        {
            string[] rs = null;

            // A custom order is read from the grid only when the grid exists and the default order
            // box is not ticked.
            if ((grdOrder != null) && (chkOrderUseDefault.Checked == false))
            {
                int i;

                i = 0;

                int rownum = grdOrder.RowCount;
                // Each row takes three slots. Example: 2 rows give 6 entries, with row 1 at
                // indexes 3, 4 and 5.
                rs = new string[grdOrder.RowCount * 3];

                DataRowView rv;
                DataGridViewRow dr;

                for (i = 0; i < rownum; i++)
                {
                    dr = (DataGridViewRow)grdOrder.Rows[i];
                    rv = (DataRowView)dr.DataBoundItem;

                    string fldnm = (string)rv["FieldName"].ToString().Trim();


                    #region 字段类型
                    {
                        object obj = rv["DataType"].ToString().Trim();
                        bool bSortAsc = Convert.ToBoolean(dr.Cells["SortAsc"].Value);
                        bool bRev;
                        bool bNull;
                        bool bAntiNull;

                        // The trimmed DataType string goes to WinFunction.euk; only its first out
                        // value is used, as the Q marker.
                        ZalveZa.Helper.WinFunction.euk(obj, out bRev, out bNull, out bAntiNull);
                        rs[i * 3] = fldnm;
                        rs[i * 3 + 1] = (bRev ? "Q" : "");
                        // Example: a row with FieldName Amount, a ticked ascending box and a false
                        // first flag yields "Amount", "" and "A".
                        rs[i * 3 + 2] = (bSortAsc ? "A" : "D");
                    }
                    #endregion
                }
            }
            else
            {
                // Otherwise the result comes from splitting DefaultOrderBy on commas, and a null
                // or empty DefaultOrderBy returns null.
                if ((DefaultOrderBy == null) || (DefaultOrderBy == ""))
                {
                }
                else
                {
                    rs = DefaultOrderBy.Split(',');
                }
            }
            return rs;
        }
        #endregion

    }
}
