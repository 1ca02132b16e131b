/*
 * Shows the parameters of one structural-part series in one grid and the values of the selected
 * parameter in a second grid, and writes edits back through the table adapter controllers.
 * LoadParameter must run first: it stores the series id, loads the parameter view mvData1 and the
 * value view mvData2, and tags each grid row with its source DataRowView. Selecting a parameter
 * row queries the parameters again, follows the "BaseParaToParaValue" relation and refills the
 * value grid. The save button rewrites the selected parameter row with the series ids, replaces
 * that parameter's value rows with rows built from the value grid, and updates both tables.
 * mnSelectIndex links selection handling and saving, and the Disposed handler disposes both views.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using CYSAREX.Data.Proxy.Structspecialpara;
using CYSAREX.Data.Proxy.Structspecialvalue;
using ZalveZa.PageCommon;

namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    /// <summary>
    /// 结构件系列参数
    /// </summary>
    public partial class WPStructSeriesParameter : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Series id set by LoadParameter; the query helpers use it as a filter, and saving writes
        /// it into the ParentID, DoorstructID and DoorstructSeriesID fields of the rows it writes.
        /// </summary>
        public long mlDoorstructSeriesID;

        /// <summary>
        /// Parameter rows of the series. LoadParameter adds grid rows in this view's order, so grid
        /// row i maps to mvData1[i] while no filter or sort is applied; btnSave_Click relies on
        /// this when it indexes mvData1 with mnSelectIndex.
        /// </summary>
        private System.Data.DataView mvData1;
        /// <summary>
        /// Value rows of the series; saving filters this view by ParaCode to delete and re-add one
        /// parameter's values.
        /// </summary>
        private System.Data.DataView mvData2;
        /// <summary>
        /// Index of the parameter-grid row last handled. LoadParameter resets it to -1, so the next
        /// selection change reloads values and a save with no handled row falls back to the grid's
        /// current row.
        /// </summary>
        private int mnSelectIndex;

        /// <summary>
        /// 构造函数
        /// </summary>
        public WPStructSeriesParameter()
        {
            InitializeComponent();

            // The designer Dispose override only disposes components, so this handler is what
            // disposes the two data views.
            this.Disposed += new System.EventHandler(this.WPStructSeriesParameter_Disposed);
        }

        /// <summary>
        /// 控件释放时释放数据视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WPStructSeriesParameter_Disposed(object sender, EventArgs e)
        {
            // The views are null until LoadParameter has run, so disposal before loading must skip
            // them.
            if (mvData1 != null) mvData1.Dispose();
            if (mvData2 != null) mvData2.Dispose();
        }

        /// <summary>
        /// 加载结构件系列的参数
        /// </summary>
        /// <param name="lDoorstructSeriesID">结构件系列ID</param>
        public void LoadParameter(long lDoorstructSeriesID)
        {
            this.mlDoorstructSeriesID = lDoorstructSeriesID;
            to.LogClass.SaveLogBegin("[加载结构件系列的参数] 结构件系列 Begin: lDoorstructSeriesID = " + lDoorstructSeriesID.ToString());

            int rowIndex = 0;
            // The parameter grid is not cleared here, so the new rows are appended after any rows
            // already in the grid.
            mvData1 = T_DoorstructSpecialParaDAPTERController.Instance.GetDoorstructspecialpara(lDoorstructSeriesID).DefaultView;
            dgvStructSeriesParmList.AutoGenerateColumns = false;
            foreach (System.Data.DataRowView row in mvData1)
            {
                rowIndex = dgvStructSeriesParmList.Rows.Add();
                to.LogClass.SaveLog("ParaCode = " + row["ParaCode"].ToString() + " ParaName = " + row["ParaName"].ToString());
                // The Tag keeps the source DataRowView so that the selection handler can read
                // ParaCode from the clicked row.
                dgvStructSeriesParmList.Rows[rowIndex].Tag = row;
                dgvStructSeriesParmList.Rows[rowIndex].Cells["clmParaCode"].Value = row["ParaCode"].ToString();
                dgvStructSeriesParmList.Rows[rowIndex].Cells["ParaName"].Value = row["ParaName"].ToString();

                // For ParaValueType "1", which the code below marks as code definition, the memo
                // column is left blank; other types show ValueMemo.
                dgvStructSeriesParmList.Rows[rowIndex].Cells["ValueMemo"].Value =
                    row["ParaValueType"].ToString() == "1" ? "" : row["ValueMemo"].ToString();
            }

            System.Windows.Forms.DataGridViewComboBoxCell vLookupParaCell;
            System.Data.DataRowView vRow;

            mvData2 = T_DoorstructSpecialValueDAPTERController.Instance.GetDoorstructspecialvalue(lDoorstructSeriesID).DefaultView;
            dgvStructParmValue.AutoGenerateColumns = false;
            foreach (System.Data.DataRowView row in mvData2)
            {
                // Rows marked as deleted but not yet saved are not shown.
                if (row.Row.RowState != System.Data.DataRowState.Deleted)
                {
                    rowIndex = dgvStructParmValue.Rows.Add();
                    to.LogClass.SaveLog("ParaCode = " + row["ParaCode"].ToString() + "   ParaValue = " + row["ParaValue"].ToString());

                    dgvStructParmValue.Rows[rowIndex].Tag = row;
                    dgvStructParmValue.Rows[rowIndex].Cells["dgvtxtID"].Value = row["ID"].ToString();
                    dgvStructParmValue.Rows[rowIndex].Cells["dgvcmbParaCode"].Value = row["ParaCode"].ToString();
                    dgvStructParmValue.Rows[rowIndex].Cells["dgvtxtValueMemo"].Value = row["ValueMemo"].ToString();

                    System.Data.DataView dvParmValue;
                    int nID = 0;
                    // Linear search for the parameter whose ParaCode matches this value row; nID
                    // ends at the first match. For example, with codes A, B, C and a value coded
                    // C, nID is 2. If nothing matches, nID equals mvData1.Count and the indexer on
                    // the next lines throws.
                    for (int i = 0; i < mvData1.Count; i++)
                    {
                        vRow = mvData1[i];
                        if (dgvStructParmValue.Rows[rowIndex].Cells["dgvcmbParaCode"].Value.ToString() == vRow["ParaCode"].ToString())
                        {
                            break;
                        }
                        nID++;
                    }
                    // The as-cast gives null if the cell is not a combo box cell.
                    vLookupParaCell = dgvStructParmValue.Rows[rowIndex].Cells["dgvcmbValue"] as System.Windows.Forms.DataGridViewComboBoxCell;
                    vRow = mvData1[nID];
                    // Code-definition values are free text, so the stored value goes into both the
                    // text cell and the combo cell without a lookup list.
                    if (vRow["ParaValueType"].ToString() == "1")    // 编码定义
                    {
                        dgvStructParmValue.Rows[rowIndex].Cells["dgvtxtValue"].Value = row["ParaValue"].ToString();
                        dgvStructParmValue.Rows[rowIndex].Cells["dgvcmbValue"].Value = row["ParaValue"].ToString();
                    }
                    else
                    {
                        // For other types the combo box lists the allowed values for this
                        // parameter's ID, sorted by DoorstructCode, which is used as both the
                        // display text and the value. The stored ParaValue is then assigned and is
                        // expected to match one of those codes.
                        vLookupParaCell.DataSource = dvParmValue = this.GetParaValueView(long.Parse(vRow["ID"].ToString()));
                        dvParmValue.Sort = "DoorstructCode";
                        vLookupParaCell.DisplayMember = "DoorstructCode";
                        vLookupParaCell.ValueMember = "DoorstructCode";
                        dgvStructParmValue.Rows[rowIndex].Cells["dgvcmbValue"].Value = row["ParaValue"].ToString();
                        dgvStructParmValue.Rows[rowIndex].Cells["dgvtxtValue"].Value = row["ParaValue"].ToString();
                    }
                }
            }
            vRow = null;
            // Reset so the next selection change loads values even if it selects the same index as
            // before.
            this.mnSelectIndex = -1;

            // When this changes the selection, SelectionChanged fires and replaces the full value
            // list loaded above with the values of the first parameter only.
            if (mvData2.Count > 0)
            {
                dgvStructSeriesParmList.Rows[0].Selected = true;
            }
            to.LogClass.SaveLogEnd("[加载结构件系列的参数] 结构件系列 End:");
        }

        /// <summary>
        /// 获取参数的可选值
        /// </summary>
        /// <param name="lID">参数ID</param>
        /// <returns></returns>
        private System.Data.DataView GetParaValueView(long lID)
        {
            // Filters by the series id and the given parameter id, plus the AddUseIt1 condition.
            _DoorstructSpecialValueFilter vFilter = new _DoorstructSpecialValueFilter();
            vFilter.Add(this.mlDoorstructSeriesID, lID);
            vFilter.AddUseIt1();
            System.Data.DataView dvParmValue = DoorstructSpecialValueDAPTER.Instance.GetDoorstructspecialvalue(vFilter);
            return dvParmValue;
        }

        /// <summary>
        /// 获取结构件系列的参数, 按参数编码排序
        /// </summary>
        /// <param name="lID"></param>
        /// <returns></returns>
        private System.Data.DataView GetParaView(long lID)
        {
            _DoorstructSpecialParaFilter vFilter = new _DoorstructSpecialParaFilter();
            vFilter.Add(this.mlDoorstructSeriesID, lID);
            System.Data.DataView dvParmValue = DoorstructSpecialParaDAPTER.Instance.GetDoorstructspecialpara(vFilter);
            System.Data.DataView dvSelectedParmValue = new System.Data.DataView();
            dvSelectedParmValue = dvParmValue;
            // The view is sorted by ParaCode with no row filter, which lets the selection handler
            // call FindRows with a ParaCode key, because FindRows searches on the Sort columns.
            dvSelectedParmValue.RowFilter = "";
            dvSelectedParmValue.Sort = "ParaCode";

            return dvSelectedParmValue;
        }

        /// <summary>
        /// 填充参数列表
        /// </summary>
        /// <param name="dvNewData"></param>
        private void FillParaList(System.Data.DataView dvNewData)
        {
            // Clears the grid and then fills it the same way as the first loop of LoadParameter,
            // with the same Tag and memo rules.
            dgvStructSeriesParmList.Rows.Clear();
            foreach (System.Data.DataRowView row in dvNewData)
            {
                int rowIndex = -1;
                rowIndex = dgvStructSeriesParmList.Rows.Add();
                dgvStructSeriesParmList.Rows[rowIndex].Tag = row;
                dgvStructSeriesParmList.Rows[rowIndex].Cells["clmParaCode"].Value = row["ParaCode"].ToString();
                dgvStructSeriesParmList.Rows[rowIndex].Cells["ParaName"].Value = row["ParaName"].ToString();

                dgvStructSeriesParmList.Rows[rowIndex].Cells["ValueMemo"].Value =
                    row["ParaValueType"].ToString() == "1" ? "" : row["ValueMemo"].ToString();
            }
        }

        /// <summary>
        /// 填充参数值列表
        /// </summary>
        /// <param name="dvNewData"></param>
        private void FillParaValueList(System.Data.DataView dvNewData)
        {
            foreach (System.Data.DataRowView drvRow in dvNewData)
            {
                // Deleted rows are skipped, as in LoadParameter.
                if (drvRow.Row.RowState != System.Data.DataRowState.Deleted)
                {
                    int rowIndex = dgvStructParmValue.Rows.Add();
                    to.LogClass.SaveLog("ParaCode = " + drvRow["ParaCode"].ToString() + "   ParaValue = " + drvRow["ParaValue"].ToString());

                    dgvStructParmValue.Rows[rowIndex].Tag = drvRow;
                    dgvStructParmValue.Rows[rowIndex].Cells["dgvtxtID"].Value = drvRow["ID"].ToString();
                    dgvStructParmValue.Rows[rowIndex].Cells["dgvcmbParaCode"].Value = drvRow["ParaCode"].ToString();
                    dgvStructParmValue.Rows[rowIndex].Cells["dgvtxtValueMemo"].Value = drvRow["ValueMemo"].ToString();

                    // "-1" is the marker that saving writes when a combo cell is empty, so such
                    // rows are shown here with empty value cells.
                    if (drvRow["ParaValue"].ToString() != "-1")
                    {
                        dgvStructParmValue.Rows[rowIndex].Cells["dgvcmbValue"].Value = drvRow["ParaValue"].ToString();
                        dgvStructParmValue.Rows[rowIndex].Cells["dgvtxtValue"].Value = drvRow["ParaValue"].ToString();
                    }
                }
            }
            // Sorts the filled rows by parameter code after they are all added.
            dgvStructParmValue.Sort(this.dgvcmbParaCode, System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// 获取参数编码名称的字典
        /// </summary>
        /// <param name="dictParmCode">字典</param>
        public void GetAllParmCodeName(ref System.Collections.Generic.Dictionary<string, string> dictParmCode)
        {
            // Existing keys are kept: a code that is already in the dictionary is not overwritten,
            // so entries added by the caller take precedence.
            if (this.dgvStructSeriesParmList.Rows.Count == 0) return;

            foreach (System.Windows.Forms.DataGridViewRow item in this.dgvStructSeriesParmList.Rows)
            {
                if (!dictParmCode.ContainsKey(item.Cells["clmParaCode"].Value.ToString()))
                {
                    dictParmCode.Add(item.Cells["clmParaCode"].Value.ToString(), item.Cells["ParaName"].Value.ToString());
                }
            }
        }

        /// <summary>
        /// 保存选中参数及其参数值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With no current parameter row, nothing is saved.
                if (this.dgvStructSeriesParmList.CurrentRow == null) return;

                if (this.mnSelectIndex == -1)
                {
                    this.mnSelectIndex = this.dgvStructSeriesParmList.CurrentRow.Index;
                }
                // Any index at or beyond mvData1.Count refers to a grid row that has no row in the
                // data view, so the save stops there.
                if (this.mnSelectIndex >= 0 && this.mnSelectIndex <= this.dgvStructSeriesParmList.Rows.Count)
                {
                    int nCount = mvData1.Count;
                    baseGlobal.LogTextHelper.Info("Data 当前索引 = " + nCount + " ,选中索引 = " + this.mnSelectIndex);

                    // 去掉选中行的数据
                    if (this.mnSelectIndex >= nCount)
                    {
                        // 新增的行没有保存
                        return;
                    }

                    //////////////////////////////////////
                    // Copy一个新的 DataRowView
                    System.Data.DataRow drNew = mvData1[this.mnSelectIndex].Row.Table.NewRow();
                    System.Data.DataRowView drvSelected = mvData1[this.mnSelectIndex];
                    System.Data.DataRow drOldRow = drvSelected.Row;
                    baseGlobal.LogTextHelper.Info("mnSelectIndex = " + mnSelectIndex.ToString() + "   TableRowCount=" + drOldRow.Table.Rows.Count + " Index=" + drOldRow.Table.Rows.IndexOf(drOldRow));
                    System.Data.DataRowView lvNewDataRow;
                    for (int i = 0; i < drvSelected.Row.Table.Columns.Count; i++)
                    {
                        drNew[i] = drvSelected.Row[i];
                        baseGlobal.LogTextHelper.Info("resourceColumnName=" + drvSelected.Row.Table.Columns[i] + " [" + i + "]=" + drvSelected.Row[i]);
                        baseGlobal.LogTextHelper.Info("NewColumnName=" + drNew.Table.Columns[i] + " [" + i + "]=" + drNew[i]);
                    }
                    drNew.Table.Rows.Add(drNew);
                    lvNewDataRow = drNew.Table.DefaultView[drNew.Table.Rows.IndexOf(drNew)];
                    //////////////////////////////////////

                    // Delete Old Row In mvData1
                    // 因为StuctSeriesParmValue的ID和DoorstructSeriesId是针对Master的，存储之后的关系不对了, 故先删除(多删除一次无影响)然后再新添加。
                    //////////////////////////////////////

                    mvData1.RowFilter = "ID = " + drvSelected.Row["ID"].ToString();
                    // The ID filter narrows mvData1 to the rows carrying the selected row's ID,
                    // and Delete(0) below removes the first row the filter shows.
                    baseGlobal.LogTextHelper.Info("RowFilter = ID = " + drvSelected.Row["ID"].ToString());
                    int iCount = mvData1.Count;
                    baseGlobal.LogTextHelper.Info("RowFilter Count = " + iCount);
                    baseGlobal.LogTextHelper.Info("drNew =>  Index  = " + drNew.Table.Rows.IndexOf(drNew));

                    // The copy is re-parented to this series by setting both ParentID and
                    // DoorstructID to the series id.
                    drNew.Table.Rows[drNew.Table.Rows.IndexOf(drNew)]["ParentID"] = this.mlDoorstructSeriesID;
                    drNew.Table.Rows[drNew.Table.Rows.IndexOf(drNew)]["DoorstructID"] = this.mlDoorstructSeriesID;
                    // DataView.Delete and AddNew throw unless these flags are set.
                    mvData1.AllowDelete = true;
                    mvData1.AllowNew = true;

                    // 删除后添加
                    mvData1.Delete(0);
                    // AddNew appends a blank row to the view. The next statement copies the copy's
                    // ItemArray onto the table row located through the default view at the copy's
                    // position in the table.
                    mvData1.AddNew();
                    mvData1.Table.Rows[mvData1.Table.Rows.IndexOf(drNew.Table.DefaultView[drNew.Table.Rows.IndexOf(drNew)].Row)].ItemArray =
                        drNew.Table.Rows[drNew.Table.Rows.IndexOf(drNew)].ItemArray;

                    // 赋值新添加后的数据
                    mvData1[mvData1.Count - 1]["ParentID"] = this.mlDoorstructSeriesID;
                    // With the ID filter still applied, the last view row is treated as the newly
                    // added one and gets the series id in ParentID, set on the line above, and in
                    // DoorstructID.
                    mvData1[mvData1.Count - 1]["DoorstructID"] = this.mlDoorstructSeriesID;

                    T_DoorstructSpecialParaDAPTERController.Instance.BringInto(mvData1.Count - 1);
                    // The filter is cleared so that the view and the update below cover the whole
                    // table again.
                    mvData1.RowFilter = "";

                    /////////////////////////////////////

                    baseGlobal.LogTextHelper.Info("mvData1 Save Count = " + mvData1.Count);
                    // Updating the whole table sends every pending change in it, including the
                    // deletion and the additions made above.
                    T_DoorstructSpecialParaDAPTERController.Instance.Update(drNew.Table);
                    // Update SubParmValue
                    this.dgvStructParmValue.AllowUserToAddRows = false;
                    // Commits any cell still being edited so that its value is read below.
                    this.dgvStructParmValue.EndEdit();

                    // Deletes every value row with this ParaCode. Each Delete(0) removes the row
                    // from the filtered view and moves the next one to index 0, so the count must
                    // be taken first; for example, three matching rows are removed with three
                    // calls.
                    mvData2.RowFilter = "ParaCode='" + drNew["ParaCode"].ToString() + "'";
                    mvData2.AllowDelete = true;
                    int nValueCount = mvData2.Count;
                    for (int i = 0; i < nValueCount; i++)
                    {
                        mvData2.Delete(0);
                    }
                    mvData2.RowFilter = "";
                    baseGlobal.LogTextHelper.Info("mvData2 Count = " + mvData2.Count);

                    // Rebuilds the value rows from the grid rows with the same ParaCode. The sort
                    // field is the 1-based grid position, so grid row 0 gets sort 1.
                    for (int i = 0; i < this.dgvStructParmValue.Rows.Count; i++)
                    {
                        baseGlobal.LogTextHelper.Info("mvData2[0][\"Para\"] = " + this.dgvStructParmValue.Rows[i].Cells["dgvcmbParaCode"].Value.ToString());
                        if (this.dgvStructParmValue.Rows[i].Cells["dgvcmbParaCode"].Value.ToString() == drNew["ParaCode"].ToString())
                        {
                            mvData2.AddNew();
                            // GetHashCode on an enum value returns its underlying integer, so this
                            // compares the stored type code with the enum's numeric value. Type 1
                            // takes the memo from the text cell, type 2 clears it, and other types
                            // leave it unset.
                            if (drNew["ParaValueType"].ToString() == EnumParaValueType.EnumParaValueType_1.GetHashCode().ToString())
                            {
                                mvData2[mvData2.Count - 1]["ValueMemo"] = Convert.ToString(this.dgvStructParmValue.Rows[i].Cells["dgvtxtValue"].Value);
                            }
                            else if (drNew["ParaValueType"].ToString() == EnumParaValueType.EnumParaValueType_2.GetHashCode().ToString())
                            {
                                mvData2[mvData2.Count - 1]["ValueMemo"] = null;
                            }
                            mvData2[mvData2.Count - 1]["ParaCode"] = this.dgvStructParmValue.Rows[i].Cells["dgvcmbParaCode"].Value.ToString();
                            // An empty combo cell is stored as "-1", which FillParaValueList
                            // treats as no value.
                            mvData2[mvData2.Count - 1]["ParaValue"] = (this.dgvStructParmValue.Rows[i].Cells["dgvcmbValue"].Value ?? "-1").ToString();
                            mvData2[mvData2.Count - 1]["DoorstructSeriesID"] = this.mlDoorstructSeriesID.ToString();
                            mvData2[mvData2.Count - 1]["Parentid"] = this.mlDoorstructSeriesID.ToString();
                            mvData2[mvData2.Count - 1]["sort"] = i + 1;
                        }
                    }
                    ZalveZa.PageCommon.PageCommonHelper.Instance.BringInformationFromAdapter(mvData2);
                    mvData2.RowFilter = "ParaCode='" + drNew["ParaCode"].ToString() + "'";
                    baseGlobal.LogTextHelper.Info("mvData2 ADD After Count = " + mvData2.Count);

                    baseGlobal.LogTextHelper.Info("mvData2 Save Count = " + mvData2.Count);
                    // Sends the deletions and additions of the value table in one update.
                    T_DoorstructSpecialValueDAPTERController.Instance.Update(mvData2.Table);

                    // Records the row just saved so that a later selection of the same row does
                    // not reload its values.
                    this.mnSelectIndex = this.dgvStructSeriesParmList.CurrentRow.Index;
                }
            }
            catch (Exception ex)
            {
                baseGlobal.LogTextHelper.Error(ex);
                to.LogClass.SaveLogException(ex);
            }
        }

        /// <summary>
        /// 切换选中参数时加载其参数值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvStructSeriesParmList_SelectionChanged(object sender, System.EventArgs e)
        {
            try
            {
                // No selected cells, for example after the grid is cleared, means there is nothing
                // to load.
                if (dgvStructSeriesParmList.SelectedCells.Count > 0)
                {
                    System.Windows.Forms.DataGridViewRow lvSelectedRow = this.dgvStructSeriesParmList.SelectedCells[0].OwningRow;
                    System.Data.DataRowView lvSelectedDataRow = lvSelectedRow.Tag as System.Data.DataRowView;
                    if (null == lvSelectedDataRow) return;
                    // Values are reloaded only when the selected row differs from mnSelectIndex,
                    // so selecting the same row again keeps the grid's unsaved edits.
                    if (mnSelectIndex != dgvStructSeriesParmList.SelectedCells[0].RowIndex)
                    {
                        mnSelectIndex = lvSelectedRow.Index;
                        baseGlobal.LogTextHelper.Info("SelectedIndex = " + mnSelectIndex + " SelectColumnName = " + lvSelectedDataRow.Row.Table.Columns[5]);
                        baseGlobal.LogTextHelper.Info("SelectColumn[\"ParaCode\"]=" + lvSelectedDataRow.Row["ParaCode"]);

                        // A fresh parameter query is made on each change. Its ParaCode sort lets
                        // FindRows locate the selected parameter, and the first match is used.
                        System.Data.DataView dvParmValue = this.GetParaView(mlDoorstructSeriesID);
                        System.Data.DataRowView[] drvSelected = dvParmValue.FindRows(lvSelectedDataRow.Row["ParaCode"].ToString());

                        if (drvSelected.Length == 0) return;
                        // The "BaseParaToParaValue" relation on the loaded data gives the value
                        // rows that belong to that parameter row.
                        System.Data.DataView dvNewData = drvSelected[0].CreateChildView("BaseParaToParaValue") as System.Data.DataView;

                        // Old rows are cleared first, because FillParaValueList only appends.
                        dgvStructParmValue.Rows.Clear();
                        dgvStructParmValue.AutoGenerateColumns = false;

                        FillParaValueList(dvNewData);
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                baseGlobal.LogTextHelper.Error(ex);
                to.LogClass.SaveLogException(ex);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Component disposal raises the Disposed event from base.Dispose, which runs the
            // handler that disposes the two data views.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
