/*
 * Backs a grid of parameter-group detail rows for one group header, whose ID comes from the page
 * parameters, and keeps a side list and a layout editor in step with it. Each time the grid
 * receives data, the parameters already in the group are collected and the side list is refilled
 * with enabled parameters not yet used. Double-clicking the label adds the selected parameter
 * through a stored procedure and requeries. Removing a control from the layout deletes its detail
 * row the same way, and SaveParmLocation sends every control's size and position in one nested
 * table. Edits to formula or use type are remembered so that validation asks for confirmation.
 */
namespace ZalveZa.SM.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Presentation;
    using ZalveZa.SM.ParmModule;
    using ZalveZa.UIControl;
    using EditorMode = ZalveZa.CM.ParmModule.EditorMode;

    public partial class BDParmGoupDetail_Result : AdapterResultGrid
    {
        public BDParmGoupDetail_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ctlParmLocation_TSDesignControlRemoved(object sender, TSDesignControlEventArgs e)
        {
            DataTable oLongParmInfo;
            DataRow drPassInfo;
            DataView dvReturn = null;
            DataSet dsExecuteReturn = null;
            try
            {
                // The removed control's Tag holds its detail row. Only that row's ID is sent,
                // wrapped in a one-row table as the procedure's input.
                DataRow drParm = e.Control.Tag as DataRow;
                oLongParmInfo = new DataTable();
                oLongParmInfo.Columns.Add("DoorParmGoupDetailID", typeof(long));
                drPassInfo = oLongParmInfo.NewRow();
                drPassInfo["DoorParmGoupDetailID"] = drParm["DoorParmGoupDetailID"];
                oLongParmInfo.Rows.Add(drPassInfo);
                oLongParmInfo.AcceptChanges();
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1003202, oLongParmInfo, ref dvReturn, ref dsExecuteReturn);
                ((PresentationQuery)base.Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                // Errors are reported through DealWithError rather than thrown, so a failed delete
                // leaves the layout as the user sees it.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveParmLocation(long lDoorParmGroupHeaderID)
        {
            DataView dvReturn = null;
            DataSet dsExecuteReturn = null;
            DataTable oLongParmInfo = new DataTable();
            oLongParmInfo.Columns.Add("DoorParmGroupHeaderID", typeof(long));
            oLongParmInfo.Columns.Add("DTParm", typeof(DataTable));
            DataTable oSubTable = new DataTable();
            oSubTable.Columns.Add("DoorParmGoupDetailID", typeof(long));
            oSubTable.Columns.Add("EditorWidth", typeof(int));
            oSubTable.Columns.Add("EditorHeight", typeof(int));
            oSubTable.Columns.Add("EditorRow", typeof(int));
            oSubTable.Columns.Add("EditorColumn", typeof(int));
            // Each layout row gives the editor's hosting control and its width, height, row index
            // and column index.
            foreach (DataRow dr in this.editor.GetParmLocationInfo().Rows)
            {
                Control ctlParm = dr["TSControl"] as Control;
                // The detail row is read from the Tag of the hosting control's last child, so
                // every layout cell must have its tagged control added last.
                DataRow drParmGoup = ctlParm.Controls[ctlParm.Controls.Count - 1].Tag as DataRow;
                int iWidth = Convert.ToInt32(dr["Width"]);
                int iHeight = Convert.ToInt32(dr["Height"]);
                int iRow = Convert.ToInt32(dr["RowIndex"]);
                int iColumn = Convert.ToInt32(dr["ColumnIndex"]);
                DataRow drSub = oSubTable.NewRow();
                drSub["DoorParmGoupDetailID"] = drParmGoup["DoorParmGoupDetailID"];
                drSub["EditorWidth"] = iWidth;
                drSub["EditorHeight"] = iHeight;
                drSub["EditorRow"] = iRow;
                drSub["EditorColumn"] = iColumn;
                oSubTable.Rows.Add(drSub);
            }
            oSubTable.AcceptChanges();
            DataRow drPassInfo = oLongParmInfo.NewRow();
            drPassInfo["DoorParmGroupHeaderID"] = lDoorParmGroupHeaderID;
            // The whole layout table is stored as a single cell value. For example, header 7 with
            // three placed controls gives one outer row holding 7 and a three-row DTParm table.
            drPassInfo["DTParm"] = oSubTable;
            oLongParmInfo.Rows.Add(drPassInfo);
            oLongParmInfo.AcceptChanges();
            // Unlike the event handlers, this method has no try/catch, so a failure here reaches
            // the caller.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1003204, oLongParmInfo, ref dvReturn, ref dsExecuteReturn);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void kryptonLabel1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.lstBlackHide.SelectedItems != null)
                {
                    if (this.lstBlackHide.SelectedItems.Count > 0)
                    {
                        // The Tag is the source row that GetBomparmList stored, so it carries
                        // BOMDoorParmID and EditorWidth. Only the first selected item is added.
                        DataRow dr = this.lstBlackHide.SelectedItems[0].Tag as DataRow;
                        this.UpdateSelectedLongParm(dr);
                        ((PresentationQuery)base.Presentation).PerformQuery();
                    }
                }
            }
            catch (Exception exception)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSelectedLongParm(DataRow drGroupDetail)
        {
            DataView dvReturn = null;
            DataSet dsExecuteReturn = null;
            DataTable dt = new DataTable();
            dt.Columns.Add("DoorParmGoupDetailID", typeof(long));
            dt.Columns.Add("DoorParmGroupHeaderID", typeof(long));
            dt.Columns.Add("BOMDoorParmID", typeof(long));
            dt.Columns.Add("EditorRow", typeof(int));
            dt.Columns.Add("EditorColumn", typeof(int));
            dt.Columns.Add("EditorWidth", typeof(int));
            DataRow drNew = dt.NewRow();
            // The header ID is a string in the page parameters. It is converted when stored in the
            // long column, and that conversion throws if the text is not numeric.
            drNew["DoorParmGroupHeaderID"] = ((Dictionary<string, string>)base.PageParms)["DoorParmGroupHeaderID"];
            drNew["BOMDoorParmID"] = drGroupDetail["BOMDoorParmID"];
            drNew["EditorWidth"] = drGroupDetail["EditorWidth"];
            // Only the header ID, the parameter ID and the width are filled. The detail ID, row
            // and column stay DBNull in the row that is sent.
            dt.Rows.Add(drNew);
            dt.AcceptChanges();
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1003203, dt, ref dvReturn, ref dsExecuteReturn);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                // Negative indexes mean header cells, and these get no lookup criteria.
                if (e.ColumnIndex > -1)
                {
                    if (e.RowIndex <= -1)
                    {
                        return;
                    }
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("NCodeClassID"))
                    {
                        // Only the NCodeClassID column gets this filter for its lookup prompt.
                        e.CriteriaCustomer = "ShowType=90";
                    }
                }
            }
            catch (Exception exception)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdDetail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1)
                {
                    if (e.RowIndex <= -1)
                    {
                        return;
                    }
                    // Rows without a detail ID are not saved yet, so their edits are not tracked.
                    if (this.grdMain["DoorParmGoupDetailID", e.RowIndex].Value == DBNull.Value)
                    {
                        return;
                    }
                    string sPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (sPropertyName.Equals("BOMDoorParmFormula") || sPropertyName.Equals("DoorParmUseType"))
                    {
                        // The ID is added again on every change, so the list can hold duplicates.
                        // ValidateMultiInput only checks whether the list is empty.
                        this.listUpdate.Add(Convert.ToInt64(this.grdMain["DoorParmGoupDetailID", e.RowIndex].Value));
                    }
                }
            }
            catch (Exception exception)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1)
                {
                    if (e.RowIndex <= -1)
                    {
                        return;
                    }
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("BOMDoorParmFormula"))
                    {
                        // The formula cell can be edited only when the row's use type is "2".
                        // Otherwise the edit is cancelled.
                        if (!this.grdMain["DoorParmUseType", e.RowIndex].Value.ToString().Equals("2"))
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            e.Cancel = false;
                        }
                    }
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("NCodeClassID"))
                    {
                        // The class cell can be edited only when the use type is "1". Other
                        // columns are left as the grid decides.
                        if (!this.grdMain["DoorParmUseType", e.RowIndex].Value.ToString().Equals("1"))
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            e.Cancel = false;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            // The presentation is cast once and cached. The field stays null if the presentation
            // is of another type.
            if (this.m_oQueryModule == null)
            {
                this.m_oQueryModule = base.Presentation as BDParmGoupDetail_Query;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
            // Every row to be inserted is stamped with the current header ID, and the column is
            // added first if the input lacks it.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                DataTable dt = args.DSMultiInput.Tables[args.InsertTableName];
                if (!dt.Columns.Contains("DoorParmGroupHeaderID"))
                {
                    dt.Columns.Add("DoorParmGroupHeaderID", typeof(long));
                }
                for (int iRowIndex = 0; iRowIndex < dt.Rows.Count; iRowIndex++)
                {
                    // TrimEnd with an empty char array removes trailing whitespace from the header
                    // ID.
                    dt.Rows[iRowIndex]["DoorParmGroupHeaderID"] = ((Dictionary<string, string>)base.PageParms)["DoorParmGroupHeaderID"].ToString().TrimEnd(new char[0]);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // Header "0" has no detail rows to exclude, so the side list is just cleared.
            if (((Dictionary<string, string>)base.PageParms)["DoorParmGroupHeaderID"] != "0")
            {
                string sBOMParmID = "";
                // IDs that parse as long are joined with commas. For example, rows with 5, blank
                // and 12 give "5,12".
                foreach (DataRowView drv in dvResult)
                {
                    long lBOMParmID;
                    if (long.TryParse(drv["BOMDoorParmID"].ToString(), out lBOMParmID))
                    {
                        if (sBOMParmID != "")
                        {
                            sBOMParmID = sBOMParmID + ",";
                        }
                        sBOMParmID = sBOMParmID + lBOMParmID.ToString();
                    }
                }
                this.GetBomparmList(sBOMParmID);
            }
            else
            {
                this.lstBlackHide.Items.Clear();
            }
            // The editor is re-initialised in edit mode whenever a non-empty header ID is present.
            if (((Dictionary<string, string>)base.PageParms).ContainsKey("DoorParmGroupHeaderID") && (((Dictionary<string, string>)base.PageParms)["DoorParmGroupHeaderID"] != ""))
            {
                this.editor.BeginInitEditor();
                this.editor.ChangeEditorMode(EditorMode.Edit);
                this.editor.HiddenParmSetting();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetBomparmList(string sBOMParmID)
        {
            string sFilterExisting = " Forbidden = 0 ";
            if (sBOMParmID != "")
            {
                // With "5,12" the filter becomes " Forbidden = 0  and BOMDoorParmID not in (5,12)
                // ". With an empty list, only enabled parameters are selected.
                sFilterExisting = sFilterExisting + " and BOMDoorParmID not in (" + sBOMParmID + ")  ";
            }
            DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34902, sFilterExisting);
            this.lstBlackHide.Items.Clear();
            foreach (DataRowView drv in dv)
            {
                ListViewItem listItem = new ListViewItem(drv["BOMParmCode"].ToString().TrimEnd(new char[0]));
                listItem.SubItems.Add(drv["BOMParmName"].ToString().TrimEnd(new char[0]));
                // The source row is kept as the Tag so that a double-click can pass it to
                // UpdateSelectedLongParm.
                listItem.Tag = drv.Row;
                this.lstBlackHide.Items.Add(listItem);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            // Base validation runs first, and a failure there is returned without asking the user.
            bool result = base.ValidateMultiInput(out bInputNotEmpty);
            if (!result)
            {
                return result;
            }
            if (this.listUpdate.Count > 0)
            {
                // The message asks whether to continue, because the system will regenerate the
                // formulas of the affected materials.
                if (WinFunction.ShowConfirmMessage("部分参数公式发生修改，系统将对相关物料重新生成公式。是否继续？") == System.Windows.Forms.DialogResult.Yes)
                {
                    // Clearing the list on Yes means the next validation will not ask again until
                    // another formula or use type changes. On No, the save is blocked and the
                    // tracked IDs are kept.
                    this.listUpdate.Clear();
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }
    }
}
