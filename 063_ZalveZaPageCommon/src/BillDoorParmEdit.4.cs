/*
 * Rebuilds the door parameter panel for the current door parameter group and BOM door header.
 * ParmPanelShowControl resets the shared field lists and column counter, clears values left over
 * from the previous parameter set and hides controls. It then walks the parameter rows in tab
 * order and hands each one to AddParmShowControl. That method sends door parameters to
 * AddDoorParmShowControl and places other named fields or picture boxes itself. Every shown
 * control ends up in mpnlParmPanel through SetChildControlSetting, and layout stays suspended
 * until the whole load finishes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.PageCommon
{
    public partial class BillDoorParmEdit
    {
        #region 加载门参数界面

        /// <summary>
        /// 加载门参数界面
        /// </summary>
        public void ParmPanelShowControl()
        {
            // The try/finally pairs SuspendLayout with ResumeLayout, so the panel resumes layout
            // even when loading throws part way.
            try
            {
                // Suspending layout stops the panel from re-laying out after each of the many
                // visibility, size and position changes below.
                this.mpnlParmPanel.SuspendLayout();

                // The list is rebuilt on every load. It starts with these fixed key fields and
                // grows as controls are shown. Controls named in it are skipped by the hide steps
                // below.
                this.mlstrChangeParmFieldList = new List<string>();
                // Grows to the largest left-plus-width of any displayed control; for example, a
                // control at column 3 with width 2 raises it to 5.
                this.miMaxEditColumn = 0;

                this.mlstrChangeParmFieldList.Add("ItemNCode");
                this.mlstrChangeParmFieldList.Add("ItemNCodeID");
                this.mlstrChangeParmFieldList.Add("ItemNCodeName");
                this.mlstrChangeParmFieldList.Add("BOMDoorHeaderID");
                this.mlstrChangeParmFieldList.Add("DoorParmGroupHeaderID");
                this.mlstrChangeParmFieldList.Add("DoorParmGroupHeaderName");
                this.mlstrChangeParmFieldList.Add("InvoiceDetailID4Replenish");
                this.mlstrChangeParmFieldList.Add("InvoiceDetailID4Repair");

                // GetParmDetail's result is cast to DataView, so it must return a view of the rows
                // for the current group and header.
                DataView ldvParm = (DataView)this.GetParmDetail(this.mlDoorParmGroupHeaderID, this.mlBOMDoorHeaderID);
                // Blanks the fixed key fields before reloading. A name with no matching editor is
                // skipped.
                foreach (string lstrFieldName in this.mlstrChangeParmFieldList)
                {
                    if (!this.mdicParmEdit.ContainsKey(lstrFieldName))
                        continue;
                    this.SetEditValue(this.mdicParmEdit[lstrFieldName], DBNull.Value);
                }

                // Each editor's Tag may hold its parameter row. An editor without one is treated
                // as BOMDoorParmID 0.
                foreach (ZalveZa.Controls.TSEditor lEditor in this.mdicParmEdit.Values)
                {
                    DataRow ldrParm = this.GetControlTag(lEditor) as DataRow;
                    int liBOMDoorParmID = 0;
                    if (ldrParm != null)
                        liBOMDoorParmID = Convert.ToInt32(ldrParm["BOMDoorParmID"]);

                    // The value and selected object are cleared when the editor's parameter is
                    // absent from the new set, or when there is no BOM door header. This keeps
                    // values from the previous door out of the new one. The filter reads like
                    // "BOMDoorParmID=5".
                    if ((ldvParm.Table.Select("BOMDoorParmID=" + liBOMDoorParmID)).Length == 0 || this.mlBOMDoorHeaderID == 0)
                    {
                        if (this.GetEditorSelectedObject(lEditor) != null)
                            this.SetEditorSelectedObject(lEditor, null);
                        // The value is only reset when it is non-null and non-blank after
                        // trimming.
                        if (this.GAGetControlValue(lEditor) != DBNull.Value && this.GAGetControlValue(lEditor).ToString().Trim() != "")
                            this.SetEditValue(lEditor, DBNull.Value);
                    }

                    // Every editor outside the change list is hidden, and every editor's text is
                    // cleared.
                    if (!this.mlstrChangeParmFieldList.Contains(this.GetControlName(lEditor)) && this.GetControlVisible(lEditor))
                        this.SetControlVisible(lEditor, false);
                    this.SetControlText(lEditor, "");
                }
                // Check boxes follow the same rule as editors: a box left checked (value 1) for a
                // parameter outside the new set is set back to 0.
                foreach (ZalveZa.UIControl.TSCheckBox lCheckBox in this.mdicVerifyCheck.Values)
                {
                    DataRow lBOMDoorParmIDDR = this.GetControlTag(lCheckBox) as DataRow;
                    int liBOMDoorParmID = 0;
                    if (lBOMDoorParmIDDR != null)
                        liBOMDoorParmID = Convert.ToInt32(lBOMDoorParmIDDR["BOMDoorParmID"]);

                    if ((ldvParm.Table.Select("BOMDoorParmID=" + liBOMDoorParmID)).Length == 0 || this.mlBOMDoorHeaderID == 0)
                    {
                        if (this.GAGetControlValue(lCheckBox) != DBNull.Value && Convert.ToInt32(this.GAGetControlValue(lCheckBox)) == 1)
                            this.SetControlValue(lCheckBox, 0);
                    }

                    if (this.mlstrChangeParmFieldList.Contains(this.GetControlName(lCheckBox)))
                        continue;
                    if (this.GetControlVisible(lCheckBox))
                        this.SetControlVisible(lCheckBox, false);
                }

                // All picture boxes are hidden here. AddParmShowControl shows again only those
                // named by a parameter row.
                foreach (ZalveZa.Controls.ParmPictureBox lPictureBox in this.mdicParmPicBox.Values)
                {
                    this.SetControlText(lPictureBox, "");
                    this.SetControlVisible(lPictureBox, false);
                }

                // With no group, or no rows, every editor and check box outside the change list is
                // hidden, whatever its current visibility.
                if (this.mlDoorParmGroupHeaderID == 0 || ldvParm == null || ldvParm.Count == 0)
                {
                    foreach (ZalveZa.Controls.TSEditor lEditor in this.mdicParmEdit.Values)
                    {
                        if (this.mlstrChangeParmFieldList.Contains(this.GetControlName(lEditor)))
                            continue;
                        this.SetControlVisible(lEditor, false);
                    }
                    foreach (ZalveZa.UIControl.TSCheckBox lCheckBox in this.mdicVerifyCheck.Values)
                    {
                        if (this.mlstrChangeParmFieldList.Contains(this.GetControlName(lCheckBox)))
                            continue;
                        this.SetControlVisible(lCheckBox, false);
                    }
                }

                // These lists are rebuilt before the rows are processed, because
                // AddDoorParmShowControl reads and fills them.
                this.mlstrTabShowed = new List<string>();
                this.mlstrTabNotGetFocusList = new List<string>();

                #region 开始加载
                // The first pass finds rows whose EditTabNotGetFocus is set. They get tab index
                // 9999 so they sort last, and their name is recorded. The name is built the same
                // way AddDoorParmShowControl builds it: DoorParm_<id>, or FieldName.
                foreach (DataRowView lDRV in ldvParm)
                {
                    #region 分页tab显示列表，设置tab键顺序
                    // A null EditTabNotGetFocus counts as false.
                    bool lbnotGetFocus = Convert.ToBoolean(lDRV["EditTabNotGetFocus"] == DBNull.Value ? 0 : lDRV["EditTabNotGetFocus"]);
                    string fieldName = (lDRV["BOMDoorParmID"] != DBNull.Value) ? "DoorParm_" + lDRV["BOMDoorParmID"] : lDRV["FieldName"].ToString().Trim();
                    if (lbnotGetFocus)
                    {
                        lDRV["EditTabIndex"] = 9999;//设置tab键顺序
                        mlstrTabNotGetFocusList.Add(fieldName);
                    }
                    #endregion
                }
                // The sort is applied after the 9999 values are written, so rows skipped by tab
                // focus come last. Controls are then added to the panel in tab-index order.
                ldvParm.Sort = "EditTabIndex";
                int liRowCount = ldvParm.Table.Rows.Count;
                for (int i = 0; i < liRowCount; i++)
                {
                    // ldvParm[i] indexes the sorted view, not the table's own row order.
                    DataRow dr = ldvParm[i].Row;
                    AddParmShowControl(dr);
                }
                #endregion

                // The panel status is applied once, after all controls are placed.
                this.PanelControlStatusByBill(false);
            }
            finally
            {
                // 强制刷新布局控件
                this.mpnlParmPanel.ResumeLayout(true);
            }
        }

        #endregion

        /// <summary>
        /// 在已经建立参数界面后，增加显示参数栏位
        /// </summary>
        /// <param name="pdrParm">显示的栏位DataRow</param>
        private void AddParmShowControl(DataRow pdrParm)
        {
            // A row with a BOMDoorParmID is a door parameter. Any other row is identified by its
            // FieldName.
            if (pdrParm["BOMDoorParmID"] != DBNull.Value)
            {
                this.AddDoorParmShowControl(pdrParm);
                return;
            }

            string lstrFieldName;
            lstrFieldName = pdrParm["FieldName"].ToString().Trim();
            // A row with an empty FieldName shows nothing.
            if (lstrFieldName == "")
                return;

            // When the position columns are null, the control defaults to row 0, column 0, width 1
            // and height 1.
            int liTop = 0, liLeft = 0, liHeight = 1, liColumn = 1;
            if (pdrParm["EditorRow"] != DBNull.Value)
                liTop = Convert.ToInt32(pdrParm["EditorRow"]);
            if (pdrParm["EditorColumn"] != DBNull.Value)
                liLeft = Convert.ToInt32(pdrParm["EditorColumn"]);
            if (pdrParm["EditorWidth"] != DBNull.Value)
                liColumn = Convert.ToInt32(pdrParm["EditorWidth"]);
            if (pdrParm["EditorHeight"] != DBNull.Value)
                liHeight = Convert.ToInt32(pdrParm["EditorHeight"]);

            // An unverified field (flag false or null) is made read-only further down.
            bool lblnVerify;
            if (pdrParm["BOMDoorParmIsVerify"] != DBNull.Value)
                lblnVerify = Convert.ToBoolean(pdrParm["BOMDoorParmIsVerify"]);
            else
                lblnVerify = false;

            // Picture boxes are shown, sized and placed, but they are not added to the change list
            // and do not affect miMaxEditColumn. Only ItemImage gets the item image flag.
            if (this.mdicParmPicBox.ContainsKey(lstrFieldName))
            {
                this.SetControlVisible(this.mdicParmPicBox[lstrFieldName], true);
                this.SetPictureBoxWidth(this.mdicParmPicBox[lstrFieldName], liColumn);
                this.SetPictureBoxHeight(this.mdicParmPicBox[lstrFieldName], liHeight);

                this.SetChildControlSetting(this.mdicParmPicBox[lstrFieldName], lstrFieldName, false, 0, liLeft, liTop, liColumn, liHeight);

                this.RefreshPictureBox(this.mdicParmPicBox[lstrFieldName]);

                if (lstrFieldName == "ItemImage")
                {
                    this.SetPictureBoxItemImage(this.mdicParmPicBox[lstrFieldName], true);
                }
                return;
            }

            ZalveZa.UIControl.ITSEditor lControl = null;

            // The check box lookup comes first, so a name present in both dictionaries resolves to
            // the check box.
            if (this.mdicVerifyCheck.ContainsKey(lstrFieldName))
            {
                lControl = this.mdicVerifyCheck[lstrFieldName];
            }
            else if (this.mdicParmEdit.ContainsKey(lstrFieldName))
            {
                lControl = this.mdicParmEdit[lstrFieldName];
            }

            if (lControl == null)
                return;

            // Adding the name protects the control from the hide steps on the next load. The
            // column maximum only changes if the editor reports itself visible after being shown.
            this.mlstrChangeParmFieldList.Add(lstrFieldName);
            this.SetEditorVisible(lControl, true);
            if (this.GetEditorVisible(lControl))
                this.miMaxEditColumn = this.miMaxEditColumn > (liLeft + liColumn) ? this.miMaxEditColumn : (liLeft + liColumn);

            this.SetEditorReadOnly(lControl, !lblnVerify);

            // The control is placed under the editor's own name rather than the row's FieldName.
            this.SetChildControlSetting((Control)lControl, this.GetEditorName(lControl), false, 0, liLeft, liTop, liColumn, liHeight);
        }

        /// <summary>
        /// 增加显示门参数栏位
        /// </summary>
        /// <param name="pdrParm">显示的门参数DataRow</param>
        private void AddDoorParmShowControl(DataRow pdrParm)
        {
            // A null id would produce the field name DoorParm_0.
            long llBOMDoorParmID = 0;
            if (pdrParm["BOMDoorParmID"] != DBNull.Value)
                llBOMDoorParmID = Convert.ToInt64(pdrParm["BOMDoorParmID"]);

            // The caption is the alias if there is one, otherwise the name. The code is appended
            // when it differs, e.g. name "Width" and code "W" give "Width(W)".
            string lstrParmCode = pdrParm["BOMParmCode"].ToString().Trim();
            string lstrParmName = pdrParm["BOMParmName"].ToString().Trim();
            string lstrParmAlias = pdrParm["BOMDoorParmAlias"].ToString().Trim();
            if (lstrParmAlias != "")
                lstrParmName = lstrParmAlias;
            if (lstrParmName != lstrParmCode)
                lstrParmName = lstrParmName + "(" + lstrParmCode + ")";

            int liTop = 0, liLeft = 0, liHeight = 1, liColumn = 1;
            if (pdrParm["EditorRow"] != DBNull.Value)
                liTop = Convert.ToInt32(pdrParm["EditorRow"]);
            if (pdrParm["EditorColumn"] != DBNull.Value)
                liLeft = Convert.ToInt32(pdrParm["EditorColumn"]);
            if (pdrParm["EditorWidth"] != DBNull.Value)
                liColumn = Convert.ToInt32(pdrParm["EditorWidth"]);
            if (pdrParm["EditorHeight"] != DBNull.Value)
                liHeight = Convert.ToInt32(pdrParm["EditorHeight"]);

            // A null IsDisplay counts as false. The control then stays hidden and is left out of
            // the change list.
            bool lblnDisplay;
            if (pdrParm["IsDisplay"] != DBNull.Value)
                lblnDisplay = Convert.ToBoolean(pdrParm["IsDisplay"]);
            else
                lblnDisplay = false;

            int liControlType = 0;
            string lstrDefaultValue = pdrParm["DefaultValue"].ToString().Trim();
            if (pdrParm["ControlType"] != DBNull.Value)
                liControlType = Convert.ToInt32(pdrParm["ControlType"]);

            bool lblnVerify;
            if (pdrParm["BOMDoorParmIsVerify"] != DBNull.Value)
                lblnVerify = Convert.ToBoolean(pdrParm["BOMDoorParmIsVerify"]);
            else
                lblnVerify = false;

            long llRelateBOMDoorParmID = 0;
            if (pdrParm["RelateBOMDoorParmID"] != DBNull.Value)
                llRelateBOMDoorParmID = Convert.ToInt64(pdrParm["RelateBOMDoorParmID"]);

            string lstrFieldName = "DoorParm_" + llBOMDoorParmID.ToString();

            // The column maximum counts every displayed row, even one with no matching control.
            if (lblnDisplay)
                this.miMaxEditColumn = this.miMaxEditColumn > (liLeft + liColumn) ? this.miMaxEditColumn : (liLeft + liColumn);

            // ControlType 3 uses a check box from mdicVerifyCheck. Every other type uses an editor
            // from mdicParmEdit.
            if (liControlType == 3)
            {
                if (this.mdicVerifyCheck.ContainsKey(lstrFieldName) && lblnDisplay)
                {
                    this.SetControlVisible(this.mdicVerifyCheck[lstrFieldName], lblnDisplay);
                    this.SetCheckBoxCaption(this.mdicVerifyCheck[lstrFieldName], lstrParmName);
                    this.mlstrChangeParmFieldList.Add(lstrFieldName);
                    this.SetChildControlSetting(this.mdicVerifyCheck[lstrFieldName], lstrFieldName, false, 0, liLeft, liTop, liColumn, liHeight);
                }
            }
            else if (this.mdicParmEdit.ContainsKey(lstrFieldName) && lblnDisplay)
            {
                // The first displayed editor name is kept once. The last one is overwritten by
                // each later displayed editor not in the no-focus list, so with rows in tab order
                // it ends as the last tab-stop editor.
                if (this.mstrFirstParmControlName == "")
                    this.mstrFirstParmControlName = lstrFieldName;
                if (!this.mlstrTabNotGetFocusList.Contains(lstrFieldName))
                    this.mstrLastParmControlName = lstrFieldName;

                this.SetControlVisible(this.mdicParmEdit[lstrFieldName], lblnDisplay);
                this.SetEditorCaption(this.mdicParmEdit[lstrFieldName], lstrParmName);
                this.SetControlReadOnly(this.mdicParmEdit[lstrFieldName], !lblnVerify);

                // The default value is written only when the parameter has no related parameter,
                // the default is non-empty, and a header row exists with no InvoiceDetailID.
                // Fields filled this way are recorded in mlstrTabShowed.
                if (llRelateBOMDoorParmID == 0 && lstrDefaultValue != "" && this.mdrBOMDoorParmHeader != null
                    && this.mdrBOMDoorParmHeader["InvoiceDetailID"] == DBNull.Value)
                {
                    this.SetEditValue(this.mdicParmEdit[lstrFieldName], lstrDefaultValue);
                    this.mlstrTabShowed.Add(lstrFieldName);
                }

                this.mlstrChangeParmFieldList.Add(lstrFieldName);
                this.SetChildControlSetting(this.mdicParmEdit[lstrFieldName], lstrFieldName, false, 0, liLeft, liTop, liColumn, liHeight);
            }

            // This runs for every door parameter row. When the InvoiceQty editor is empty or zero,
            // it is filled from the SMInvoiceDetailDefaultQty setting, read by ref into a value
            // that starts at 0.
            if (this.mdicParmEdit.ContainsKey("InvoiceQty"))
            {
                if (this.GAGetControlValue(this.mdicParmEdit["InvoiceQty"]) == DBNull.Value
                    || Convert.ToDecimal(this.GAGetControlValue(this.mdicParmEdit["InvoiceQty"])) == decimal.Zero)
                {
                    long llDefaultQty = 0;
                    ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDetailDefaultQty", ref llDefaultQty);
                    this.SetEditValue(this.mdicParmEdit["InvoiceQty"], llDefaultQty);
                }
            }
        }

        #region 将EditorList中的位置信息读取到panelShowCard中相应的控件中

        /// <summary>
        /// 将EditorList中的位置信息读取到panelShowCard中相应的控件中
        /// </summary>
        /// <param name="pControl">控件参数</param>
        /// <param name="pstrFieldName">栏位名称</param>
        /// <param name="pblnOption">选项</param>
        /// <param name="pintOption">选项值</param>
        /// <param name="pintLeft">显示列</param>
        /// <param name="pintRow">显示行</param>
        /// <param name="pintColumn">控件宽度</param>
        /// <param name="pintheight">行高</param>
        private void SetChildControlSetting(Control pControl, string pstrFieldName, bool pblnOption, int pintOption, int pintLeft, int pintRow, int pintColumn, int pintheight)
        {
            // Margins are zeroed so the placed controls sit flush in the panel grid.
            this.SetControlMargin(pControl, new Padding(0));

            // The colspan is 20 per row of height: height 0 or 1 gives 20, height 3 gives 60.
            if (pintheight == 0 || pintheight == 1)
            {
                this.SetControlColspan(pControl, 20);
            }
            else
            {
                this.SetControlColspan(pControl, 20 * pintheight);
            }

            // Visible controls already in the panel are counted before pControl is added. The
            // count has a floor of 10, so 4 visible gives 10 and 15 gives 15.
            int liVisibleCount = 0;
            int liControlCount = this.mpnlParmPanel.Controls.Count;
            for (int i = 0; i < liControlCount; i++)
            {
                if (this.GetControlVisible(this.mpnlParmPanel.Controls[i]))
                    liVisibleCount++;
            }
            liVisibleCount = liVisibleCount >= 10 ? liVisibleCount : 10;
            this.SetControlHorizontalCount(pControl, liVisibleCount);

            // The control is added to the panel first and then aligned at the given column and row
            // with its width and height.
            this.mpnlParmPanel.Controls.Add(pControl);
            this.SetControlAutoAlign(this.mpnlParmPanel, pControl, pintLeft, pintRow, pintColumn, pintheight);
        }

        #endregion
    }
}
