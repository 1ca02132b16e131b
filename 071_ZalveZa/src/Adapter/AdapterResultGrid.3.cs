/*
 * Rebuilds the columns of the result grid grdMain from a result-set configuration table, the
 * returned DataTable and an optional list of extra columns, and can then reapply a per-user
 * layout. ChangeGrid first hides grid columns the new result lacks. It then walks the shown
 * configuration rows in frozen-then-ShowSeq order, reusing, creating or computing a column for
 * each, and appends custom and leftover result columns. Finally it either calls
 * ChangeGridByUserConfig or freezes the leading visible columns through SetLastFrozenCol. The
 * column width and display-index handlers are detached during the rebuild and reattached in a
 * finally block, so changes made here never reach them. ChangeGridByUserConfig stores the user
 * table, reorders and resizes existing columns, refreezes and always ends with the
 * OnChangedGridByUserConfig hook.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;

namespace ZalveZa.Adapter
{
    /// <summary>
    ///    自带结果集、可以动态调整界面的适配器
    /// </summary>
    public partial class AdapterResultGrid : IAdapterResult
    {
        #region 方法

        /// <summary>
        /// dv supplies the result table, lstCustomColumns holds extra DataColumns,
        /// dtListCustomConfig holds a per-user layout, and iFrozenColCount can replace the counted
        /// frozen columns when ApplyCSTProject is set. Display order comes from colIndex, which
        /// every newly shown or reordered column advances by one, so columns appear in the order
        /// these passes reach them.
        /// </summary>
        private void ChangeGrid(IAdapterResultCreateColumnArgs e, DataView dv,
            List<DataColumn> lstCustomColumns, DataTable dtListCustomConfig, int iFrozenColCount)
        {
            //调整列时，因为会影响列宽；当超过600列，则不显示；FillWeight的最大值为655.34，超过报错
            bool hasMultiSelectColumn = false;
            // A null view clears every grid column and returns at once, before any handler is
            // detached, so none of the later steps or notifications run.
            if (dv == null)
            {
                //找不到响应的结果集配置，那么将列全部移除
                grdMain.Columns.Clear();
                return;
            }

            DataTable dtResult = dv.Table;
            DataColumnCollection resultColumns = dtResult.Columns;
            // Columns whose DataPropertyName is missing from the new result are hidden rather than
            // removed, so the configuration pass below can find and reuse them by name. Every
            // column is unfrozen so that freezing at the end starts from nothing.
            for (int j = 0; j < grdMain.Columns.Count; j++)
            {
                DataGridViewColumn col = grdMain.Columns[j];
                //列中含有上次查询返回的列中没有的，则设置为不可见
                if (!resultColumns.Contains(col.DataPropertyName))
                {
                    col.Visible = false;
                }
                if (col.Frozen)
                {
                    col.Frozen = false;
                }
            }

            bool bTooManyCols = false;
            try
            {
                // The finally block re-adds both handlers even when a step throws, so they are
                // never left detached.
                grdMain.ColumnWidthChanged -= this.grdMain_ColumnWidthChanged;
                grdMain.ColumnDisplayIndexChanged -= this.grdMain_ChangeGredMainColumnWidth;

                string strFieldName = "";
                string strDefaultValue = "";

                string strReadOnlySetFieldName = "ReadOnly";
                // The page status picks which configuration field supplies ReadOnly for newly
                // created client-side columns. "_Edit", "_Add" and any status not listed keep
                // "ReadOnly", and "_Approved", for example, reads ReadOnly_Approved.
                switch (_args.PageStatus)
                {
                    case "_Edit":
                    case "_Add":
                        {
                            //状态与显示列的关联，默认值都为“可见”
                            strReadOnlySetFieldName = "ReadOnly";
                        }
                        break;
                    case "_VersionDone":
                        {
                            strReadOnlySetFieldName = "ReadOnly_VersionDone";
                        }
                        break;
                    case "_Approved":
                        {
                            strReadOnlySetFieldName = "ReadOnly_Approved";
                        }
                        break;
                    case "_Completed":
                        {
                            strReadOnlySetFieldName = "ReadOnly_Completed";
                        }
                        break;
                    case "_Canceled":
                        {
                            strReadOnlySetFieldName = "ReadOnly_Canceled";
                        }
                        break;
                }
                // colIndex starts at -1 so the first shown column gets DisplayIndex 0.
                // frozenColCount counts visible configured columns whose Frozen flag is set.
                int colIndex = -1, frozenColCount = 0;
                using (DataView dv2 = new DataView(ResultConfigTable))
                {
                    // Sorting frozen rows first gives visible frozen columns the lowest display
                    // indexes, so SetLastFrozenCol can freeze them by counting from the first
                    // visible column.
                    dv2.RowFilter = "Visible<>0 or Visibility<>0"; //必须跟结果集配置窗体的显示过滤条件一样
                    dv2.Sort = "Frozen desc,ShowSeq";
                    // The total includes the custom columns. Above 100, header height resizing is
                    // switched off before any column is touched.
                    int totalCol = dv2.Count;
                    if (lstCustomColumns != null)
                    {
                        totalCol += lstCustomColumns.Count;
                    }
                    if (totalCol > 100)
                    {
                        grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                    }
                    for (int i = 0, iCount = dv2.Count; i < iCount; i++)
                    {
                        DataRow drConfig = dv2[i].Row;
                        strFieldName = drConfig["FieldName"].ToString().TrimEnd();
                        // Finding the multi-select field only sets a flag here. After the passes,
                        // it makes sure the result table has a byte column of that name and keeps
                        // the grid editable.
                        if (!hasMultiSelectColumn && strFieldName == MC_strMultiSelectColumnName)
                        {
                            hasMultiSelectColumn = true;
                        }
                        // Either flag keeps the row. Visible shows the column, while Visibility
                        // alone builds the column but leaves it hidden and without a display
                        // index.
                        bool bVisible = Convert.ToBoolean(drConfig["Visible"]);
                        bool bVisibility = Convert.ToBoolean(drConfig["Visibility"]);
                        if (bVisible || bVisibility)
                        {
                            // The column already exists, usually because it was generated from the
                            // query, so only its visibility, sum flag, width, order and alignment
                            // are updated from the configuration row.
                            if (grdMain.ColumnsContains(strFieldName))
                            {
                                #region 列已经有了，则直接使用（列一般是根据查询语句生成的，存有数据前就要求必须要生成了）

                                TSDataGridViewTextBoxColumn col = (TSDataGridViewTextBoxColumn)grdMain.Columns[strFieldName];
                                col.Visible = bVisible;
                                col.NeedSum = Convert.ToBoolean(drConfig["ColumnNeedSum"]);
                                // FillWeight is width divided by 10: a width of 120 gives 12, a
                                // width of 0 gives 1, and a null width gives 10 while keeping the
                                // current width.
                                if (drConfig["Width"] != DBNull.Value)
                                {
                                    col.Width = Convert.ToInt32(drConfig["Width"]);

                                    //默认宽度 为10f
                                    float f = col.Width / 10f;
                                    col.FillWeight = f > 0 ? f : 1;
                                }
                                else
                                {
                                    col.FillWeight = 10;
                                }
                                if (bVisible)
                                {
                                    //这里的处理方式会导致只记录显示的显示顺序，不显示的列的显示顺序有可能改变
                                    colIndex++;
                                    // DataGridView rejects a DisplayIndex outside 0 to Count-1, so
                                    // the index is clamped into that range before it is assigned.
                                    if (colIndex >= grdMain.Columns.Count)
                                    {
                                        colIndex = grdMain.Columns.Count - 1;
                                    }
                                    colIndex = colIndex < 0 ? 0 : colIndex;
                                    col.DisplayIndex = colIndex;
                                }

                                var textAlign = 0;
                                // TextAlign 0 means left and 1 means right, and any other number
                                // centers the text. A null value leaves the column's current
                                // alignment unchanged.
                                if (drConfig["TextAlign"] != DBNull.Value)
                                {
                                    if ((textAlign = Convert.ToInt32(drConfig["TextAlign"])) == 0)
                                    {
                                        col.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                    }
                                    else if (textAlign == 1)
                                    {
                                        col.Alignment = DataGridViewContentAlignment.MiddleRight;
                                    }
                                    else
                                    {
                                        col.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                    }
                                }

                                // Existing columns count toward the frozen count only when visible,
                                // as new custom columns below do.
                                if (bVisible && Convert.ToBoolean(drConfig["Frozen"]))
                                {
                                    frozenColCount++;
                                }

                                // The matching result DataColumn is passed, or null when the
                                // result has no field of that name. True marks this as a reused
                                // column.
                                BuildGridColumn(ref col, dtResult.Columns.Contains(strFieldName) ? dtResult.Columns[strFieldName] : null, true, drConfig);

                                #endregion
                            }
                            else
                            {
                                #region 列为空说明是计算列或自定义列

                                // No grid column exists for this field. An empty expression from
                                // GetDefaultValueExpression makes it a client-side custom column,
                                // while any other value makes it a read-only computed Decimal
                                // column in the result table.
                                strDefaultValue = "";
                                if (drConfig["DefaultValue"] != DBNull.Value)
                                {
                                    strDefaultValue = drConfig["DefaultValue"].ToString().TrimEnd();
                                }
                                string strDefaultValueExp = GetDefaultValueExpression(strDefaultValue);
                                if (strDefaultValueExp == "")
                                {
                                    #region 客户端自定义列，创建item

                                    // A null EditorType is passed on as a null editor type. Any
                                    // extra column info returned is registered in ColumnInfoExt
                                    // under the new column.
                                    int? editorType = null;
                                    if (drConfig["EditorType"] != DBNull.Value)
                                    {
                                        editorType = Convert.ToInt32(drConfig["EditorType"]);
                                    }

                                    TSDataGridViewColumnInfoExt infoExt;
                                    TSDataGridViewTextBoxColumn col = WinFunction.CreateNewColumn(drConfig, editorType, out infoExt);
                                    if (infoExt != null)
                                    {
                                        grdMain.ColumnInfoExt.Add(col, infoExt);
                                    }
                                    col.Visible = bVisible;
                                    col.NeedSum = Convert.ToBoolean(drConfig["ColumnNeedSum"]);//汇总的列
                                    col.UpperHeaderText = drConfig["UpperHeaderText"].ToString().TrimEnd();

                                    col.CanBeEmpty = Convert.ToBoolean(drConfig["CanBeEmpty"]);
                                    if (drConfig["Width"] != DBNull.Value)
                                    {
                                        col.Width = Convert.ToInt32(drConfig["Width"]);

                                        //默认宽度 为10f
                                        float f = col.Width / 10f;
                                        col.FillWeight = f > 0 ? f : 1;
                                    }
                                    else
                                    {
                                        col.FillWeight = 10;
                                    }

                                    // MappingName replaces DataPropertyName only when non-empty.
                                    // Otherwise the binding CreateNewColumn gave the column stays.
                                    string strMappingName = drConfig["MappingName"].ToString().TrimEnd();
                                    if (strMappingName != "")
                                    {
                                        col.DataPropertyName = strMappingName;
                                    }
                                    col.TSInitIDColumn = drConfig["TSInitIDColumn"].ToString().TrimEnd();
                                    col.TSInitCodeColumn = drConfig["TSInitCodeColumn"].ToString().TrimEnd();
                                    col.TSInitTextColumn = drConfig["TSInitTextColumn"].ToString().TrimEnd();
                                    // The read-only flag comes from the field chosen by the page
                                    // status above, so one configuration row can lock a column in
                                    // some statuses and not in others.
                                    col.ReadOnly = Convert.ToBoolean(drConfig[strReadOnlySetFieldName]);
                                    col.TextBoxReadOnly = Convert.ToBoolean(drConfig["TextBoxReadOnly"]);
                                    col.AlternatingSameHide = Convert.ToBoolean(drConfig["AlternatingSameHide"]);
                                    // When a row is marked as the alternating column, the grid
                                    // switches to its own alternating style keyed on this field.
                                    // The default alternating back color is made equal to the
                                    // normal one.
                                    if (Convert.ToBoolean(drConfig["IsAlternatingColumn"]))
                                    {
                                        grdMain.AlternatingColumnName = strFieldName;
                                        grdMain.UseSelfAlternatingStyle = true;
                                        //设置背景色一样，确保不会有两套交替色
                                        grdMain.AlternatingRowsDefaultCellStyle.BackColor = grdMain.DefaultCellStyle.BackColor;
                                    }

                                    // Only columns with a non-empty default value are recorded in
                                    // kng, keyed by the column, with the raw default text.
                                    if (strDefaultValue != "")
                                    {
                                        kng.Add(col, strDefaultValue);
                                    }

                                    #region 解析表达式里引用的列名

                                    //比如 费用表中  [Realprice] * [Num]，则通过在表格中记录是否有计算费用的栏，如果有的话，并从引用字段变化的事件中重新计算该栏
                                    string strRelateFields = drConfig["ExpRelateFields"].ToString().TrimEnd();
                                    string strFieldExpression = drConfig["FieldExpression"].ToString().TrimEnd();
                                    // ExpRelateFields is split on commas with no trimming, so
                                    // "Realprice, Num" yields "Realprice" and " Num". kni maps the
                                    // field to that list and knj maps it to the expression text.
                                    if (strRelateFields != "")
                                    {
                                        try
                                        {
                                            string[] arr = strRelateFields.Split(',');
                                            var list = new List<string>();
                                            list.AddRange(arr);

                                            //ExpRelateFields : Realprice,Num
                                            //FieldExpression : [Realprice] * [Num]

                                            Dictionary<string, List<string>> dictColumnRelateNames = kni;
                                            // Both dictionaries are created on first use and
                                            // written back to kni and knj. A field name already
                                            // present makes Dictionary.Add throw, and the catch
                                            // reports it through DevErrorPrompt instead of
                                            // stopping the rebuild.
                                            if (dictColumnRelateNames == null)
                                            {
                                                dictColumnRelateNames = new Dictionary<string, List<string>>();
                                            }
                                            dictColumnRelateNames.Add(strFieldName, list);
                                            kni = dictColumnRelateNames;

                                            Dictionary<string, string> dictRelateColumnExp = knj;
                                            if (dictRelateColumnExp == null)
                                            {
                                                dictRelateColumnExp = new Dictionary<string, string>();
                                            }
                                            dictRelateColumnExp.Add(strFieldName, strFieldExpression);

                                            knj = dictRelateColumnExp;

                                        }
                                        catch (Exception ex)
                                        {
                                            WinFunction.DevErrorPrompt("字段[" + strFieldName + "]的计算表达式有误：" + Environment.NewLine + ex.Message);
                                        }
                                    }

                                    #endregion

                                    // Only visible custom columns take a display index and count
                                    // toward frozenColCount. Hidden ones are still added to the
                                    // grid.
                                    if (bVisible)
                                    {
                                        colIndex++;
                                        if (colIndex > grdMain.Columns.Count)
                                        {
                                            colIndex = grdMain.Columns.Count - 1;
                                        }
                                        colIndex = colIndex < 0 ? 0 : colIndex;
                                        col.DisplayIndex = colIndex;

                                        if (Convert.ToBoolean(drConfig["Frozen"]))
                                        {
                                            frozenColCount++;
                                        }
                                    }

                                    // The column is added after its DisplayIndex is set.
                                    // BuildGridColumn then receives false because the column is
                                    // new.
                                    grdMain.Columns.Add(col);

                                    BuildGridColumn(ref col, dtResult.Columns.Contains(strFieldName) ? dtResult.Columns[strFieldName] : null, false, drConfig);

                                    #endregion
                                }
                                else
                                {
                                    //dbui.ep里生成的计算列
                                    TSDataGridViewColumnInfoExt infoExt;
                                    // A computed column is always read-only, with a null editor
                                    // type. Its value lives in the result table as a DataColumn
                                    // Expression, which DataTable evaluates for each row.
                                    TSDataGridViewTextBoxColumn col = WinFunction.CreateNewColumn(drConfig, null, out infoExt);
                                    if (infoExt != null)
                                    {
                                        grdMain.ColumnInfoExt.Add(col, infoExt);
                                    }
                                    col.Visible = bVisible;
                                    if (bVisible)
                                    {
                                        colIndex++;
                                        if (colIndex > grdMain.Columns.Count)
                                        {
                                            colIndex = grdMain.Columns.Count - 1;
                                        }
                                        colIndex = colIndex < 0 ? 0 : colIndex;
                                        col.DisplayIndex = colIndex;
                                    }

                                    col.ReadOnly = true;
                                    // A missing field is added as a nullable Decimal expression
                                    // column. An existing field just has its Expression replaced,
                                    // keeping its current type.
                                    if (!dtResult.Columns.Contains(strFieldName))
                                    {
                                        dtResult.Columns.Add(strFieldName, typeof(System.Decimal), strDefaultValueExp).AllowDBNull = true;
                                    }
                                    else
                                    {
                                        dtResult.Columns[strFieldName].Expression = strDefaultValueExp;
                                    }

                                    grdMain.Columns.Add(col);
                                    // Unlike the other branches, this always passes a real
                                    // DataColumn, because the field was ensured in the result
                                    // table just above.
                                    BuildGridColumn(ref col, dtResult.Columns[strFieldName], false, drConfig);
                                }

                                #endregion
                            }
                        }
                    }
                }

                #region 自定义列

                // Null entries are skipped, and only custom columns whose name exists in the
                // result are shown. A new one becomes a read-only bound column that is always
                // visible.
                if (lstCustomColumns != null)
                {
                    for (int i = 0, iCount = lstCustomColumns.Count; i < iCount; i++)
                    {
                        DataColumn dc = lstCustomColumns[i];
                        if (dc == null) continue;
                        if (resultColumns.Contains(dc.ColumnName))
                        {
                            string strCol = dc.ColumnName;
                            if (!grdMain.ColumnsContains(strCol))
                            {
                                TSDataGridViewTextBoxColumn col = new TSDataGridViewTextBoxColumn();
                                col.HeaderText = strCol;
                                col.Name = strCol;
                                col.DataPropertyName = strCol;
                                col.ReadOnly = true;
                                // A FormatString extended property sets the cell format and
                                // right-aligns the column. Without it, default formatting and
                                // alignment apply.
                                if (dc.ExtendedProperties.ContainsKey("FormatString"))
                                {
                                    col.DefaultCellStyle.Format = dc.ExtendedProperties["FormatString"].ToString();
                                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                }

                                col.Visible = true;
                                colIndex++;
                                if (colIndex > grdMain.Columns.Count)
                                {
                                    colIndex = grdMain.Columns.Count - 1;
                                }
                                colIndex = colIndex < 0 ? 0 : colIndex;
                                col.DisplayIndex = colIndex;
                                grdMain.Columns.Add(col);

                                // Once the grid holds 600 columns, bTooManyCols is set and the
                                // loop stops. The column just added skips BuildGridColumn, and the
                                // leftover-result pass below is skipped.
                                if (grdMain.Columns.Count >= 600)
                                {
                                    bTooManyCols = true;
                                    break;
                                }

                                BuildGridColumn(ref col, dc, false, null);
                            }
                            else if (grdMain.Columns[strCol] != null)
                            {
                                TSDataGridViewTextBoxColumn col = (TSDataGridViewTextBoxColumn)grdMain.Columns[strCol];
                                col.Visible = true;

                                colIndex++;
                                if (colIndex >= grdMain.Columns.Count)
                                {
                                    colIndex = grdMain.Columns.Count - 1;
                                }
                                colIndex = colIndex < 0 ? 0 : colIndex;
                                col.DisplayIndex = colIndex;

                                BuildGridColumn(ref col, dc, true, null);
                            }
                        }
                    }
                }

                #endregion

                // Every result column not in the custom list and not yet in the grid gets a
                // hidden, read-only bound column. This keeps all returned fields in the grid, and
                // each still advances colIndex after the shown ones.
                if (!bTooManyCols)
                {
                    for (int i = 0, iCount = resultColumns.Count; i < iCount; i++)
                    {
                        DataColumn dc = resultColumns[i];
                        if (lstCustomColumns != null && lstCustomColumns.Contains(dc))
                        {
                            continue;
                        }

                        if (!grdMain.ColumnsContains(dc.ColumnName))
                        {
                            TSDataGridViewTextBoxColumn col = new TSDataGridViewTextBoxColumn();
                            col.HeaderText = dc.ColumnName;
                            col.Name = dc.ColumnName;
                            col.DataPropertyName = dc.ColumnName;
                            col.ReadOnly = true;

                            col.Visible = false;//服务端返回的结果集，没有记录的不显示
                            col.FillWeight = 10;

                            colIndex++;
                            if (colIndex > grdMain.Columns.Count)
                            {
                                colIndex = grdMain.Columns.Count - 1;
                            }
                            colIndex = colIndex < 0 ? 0 : colIndex;
                            col.DisplayIndex = colIndex;

                            grdMain.Columns.Add(col);
                            BuildGridColumn(ref col, dc, false, null);
                        }
                    }
                }

                // A non-empty user layout with ApplyCSTProject set is applied through the
                // interface method, which freezes iFrozenColCount columns itself.
                if (dtListCustomConfig != null && dtListCustomConfig.Rows.Count > 0 && AppConfig.Settings.ApplyCSTProject)
                {
                    //使用本地配置（显示列宽等）
                    ((IAdapterResult)this).ChangeGridByUserConfig(iFrozenColCount, dtListCustomConfig);
                }
                else
                {
                    // Otherwise a non-negative iFrozenColCount replaces the counted value when
                    // ApplyCSTProject is set. For example, with 2 counted and iFrozenColCount 0,
                    // nothing is frozen; with the setting off, the 2 counted columns are frozen.
                    if (iFrozenColCount >= 0 && AppConfig.Settings.ApplyCSTProject)
                    {
                        frozenColCount = iFrozenColCount;
                    }
                    SetLastFrozenCol(frozenColCount);
                }

                if (hasMultiSelectColumn)
                {
                    // The multi-select field is added to the result table as a byte column
                    // defaulting to 0 only when absent, so existing values are kept.
                    if (!dv.Table.Columns.Contains(MC_strMultiSelectColumnName))
                    {
                        DataColumn dataColumn = dv.Table.Columns.Add(MC_strMultiSelectColumnName, typeof(System.Byte));
                        dataColumn.DefaultValue = (byte)0;
                    }
                }
                // a list's rows are ticked, and a list's editable columns edited, in the grid (its begin-edit handler refuses
                // the total rows): its columns keep the read-only state their configuration gives them; a bill's lines
                // take their state from the bill
                if (hasMultiSelectColumn || Presentation.ParentPresentationBase == null)
                    grdMain.ReadOnly = false;

                // The plugin is notified before OnGridColumnBuilt, and both run while the width
                // and display-index handlers are still detached.
                if (_args.PluginQuery != null)
                {
                    _args.PluginQuery.OnGridColumnBuilt(EventArgs.Empty);
                }
                OnGridColumnBuilt();
            }
            finally
            {
                grdMain.ColumnWidthChanged += this.grdMain_ColumnWidthChanged;
                grdMain.ColumnDisplayIndexChanged += this.grdMain_ChangeGredMainColumnWidth;
            }

            // The warning is shown only after the handlers are reattached and the finally block
            // has completed.
            if (bTooManyCols)
            {
                WinFunction.ShowNormalMessage("列表的列数已超出 600 列，超出的列没有显示。");
            }
        }

        /// <summary>
        /// 冻结前面指定数量的可见列
        /// </summary>
        private void SetLastFrozenCol(int frozenColCount)
        {
            // Zero or negative counts freeze nothing. Otherwise visible columns are taken in
            // display order and frozen until the count is reached or they run out, so asking for 3
            // with 2 visible freezes 2.
            if (frozenColCount <= 0)
            {
                return;
            }

            DataGridViewColumnCollection columns = grdMain.Columns;
            DataGridViewColumn col = columns.GetFirstColumn(DataGridViewElementStates.Visible);
            for (int i = 0; i < frozenColCount && col != null; i++)
            {
                col.Frozen = true;
                col = columns.GetNextColumn(col, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            }
        }

        /// <summary>
        /// knd always receives the table, even null, and OnChangedGridByUserConfig always runs at
        /// the end. Columns are only changed when the table has rows and ApplyCSTProject is set.
        /// </summary>
        void IAdapterResult.ChangeGridByUserConfig(int iFrozenColCount, DataTable dtListCustomConfig)
        {
            knd = dtListCustomConfig;

            //值为空则直接显示结果集，不为空则调整
            if (dtListCustomConfig != null)
            {
                if (dtListCustomConfig.Rows.Count > 0 && AppConfig.Settings.ApplyCSTProject)
                {
                    int i;
                    //取消冻结列
                    for (i = 0; i < grdMain.Columns.Count; i++)
                    {
                        DataGridViewColumn col = grdMain.Columns[i];
                        if (col.Frozen)
                        {
                            col.Frozen = false;
                        }
                    }

                    DataView dv = new DataView(dtListCustomConfig);
                    try
                    {
                        // Visible rows sort first, so they take the lowest display indexes. A row
                        // whose MappingName has no grid column is skipped without using up an
                        // index.
                        dv.Sort = "Visible desc, ShowSeq";
                        int displayIndex = 0;
                        for (i = 0; i < dv.Count; i++)
                        {
                            DataRowView drv = dv[i];

                            string MappingName = drv["MappingName"].ToString().TrimEnd();
                            if (!grdMain.ColumnsContains(MappingName))
                            {
                                continue;
                            }
                            TSDataGridViewTextBoxColumn col = (TSDataGridViewTextBoxColumn)grdMain.Columns[MappingName];

                            col.Visible = Convert.ToBoolean(drv["Visible"]);
                            col.NeedSum = Convert.ToBoolean(drv["ColumnNeedSum"]);

                            // A non-empty FieldCaptionOriginal always sets the header.
                            // FieldCaption is used only when that is empty and the header still
                            // equals the column name, so a caption set earlier is not overwritten.
                            string sb = drv["FieldCaptionOriginal"].ToString().TrimEnd();
                            if (sb != "")
                            {
                                col.HeaderText = sb;
                            }
                            if (col.HeaderText == col.Name && string.IsNullOrEmpty(sb))
                            {
                                sb = drv["FieldCaption"].ToString().TrimEnd();
                                if (!string.IsNullOrEmpty(sb))
                                {
                                    col.HeaderText = sb;
                                }
                            }

                            // UpperHeaderText is overwritten only by a non-empty value, so a blank
                            // field keeps the upper header set during the rebuild.
                            string upperHeaderText = drv["UpperHeaderText"].ToString().TrimEnd();
                            if (upperHeaderText != "")
                            {
                                col.UpperHeaderText = upperHeaderText;
                            }

                            // displayIndex is clamped into 0 to Count-1 before it is assigned and
                            // increases by one for each matched row.
                            if (displayIndex >= grdMain.Columns.Count)
                            {
                                displayIndex = grdMain.Columns.Count - 1;
                            }
                            displayIndex = displayIndex < 0 ? 0 : displayIndex;
                            col.DisplayIndex = displayIndex;
                            displayIndex++;

                            if (drv["Alignment"] != DBNull.Value)
                            {
                                // Alignment uses the same mapping as TextAlign in ChangeGrid: 0 is
                                // left, 1 is right and any other value centers. A null value
                                // leaves the alignment unchanged.
                                byte iValue = Convert.ToByte(drv["Alignment"]);
                                if (iValue == 0)
                                {
                                    col.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                }
                                else if (iValue == 1)
                                {
                                    col.Alignment = DataGridViewContentAlignment.MiddleRight;
                                }
                                else
                                {
                                    col.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                }
                            }

                            if (drv["Width_rpt"] != DBNull.Value)
                            {
                                // Width_rpt is stored as pixels divided by 3.12 (as the width is saved)
                                // and multiplied by 3.12 to get pixels. For example, 32.05 gives 100
                                // pixels; the result is rounded by Convert.ToInt32.
                                int iRealWidth = Convert.ToInt32(Convert.ToDecimal(drv["Width_rpt"]) * 3.12m);
                                col.Width = iRealWidth;

                                // FillWeight follows the pixel width divided by 10, so 100 pixels
                                // gives 10. A zero or negative width gives 1, and a null Width_rpt
                                // gives 10 while keeping the current width.
                                col.FillWeight = (float)Convert.ToSingle(col.Width) / 10;
                                if (col.FillWeight <= 0) col.FillWeight = 1;
                            }
                            else
                            {
                                col.FillWeight = 10;
                            }
                        }
                    }
                    finally
                    {
                        // The view is disposed in the finally block, so a failing conversion in a
                        // row does not leave it undisposed.
                        if (dv != null)
                        {
                            dv.Dispose();
                        }
                    }

                    //冻结列
                    SetLastFrozenCol(iFrozenColCount);
                }
            }

            // This runs on every call, including a null table or an empty one, after any freezing.
            OnChangedGridByUserConfig();
        }

        /// <summary>
        /// The base hook does nothing. An override runs after every ChangeGridByUserConfig call,
        /// once the columns are reordered and refrozen.
        /// </summary>
        protected virtual void OnChangedGridByUserConfig()
        {
        }

        #endregion
    }
}
