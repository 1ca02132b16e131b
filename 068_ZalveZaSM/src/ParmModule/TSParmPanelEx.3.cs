/*
 * Loads a door's parameter rows, builds an editor for each one on the grid container vfs, and
 * writes the layout back. BeginInitEditor and BeginInitEditorSL read BOMDoorHeaderID from
 * mPageParam, fetch rows through GetSQLDataStructure, leave edit mode if it is active, clear the
 * old editors and then build new ones. RenderEditors keys each editor as "ParmCode" plus the
 * parameter code in vex, wraps it in a TSParmEditor and places it in vfs by row, column and width.
 * SaveData sends each placed control's position back through ExecuteSP, re-reads the rows for the
 * codes held in vfh, and then empties vfh and vfi. The properties mostly wrap backing fields, and
 * a few setters enable or move child controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.SLDBAction;
using ZalveZa.PageCommon;
using ZalveZa.StyleResource;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 门参数公式算控件批分类及行间距可变更
    /// </summary>
    public partial class TSParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// 门价格计算公式
        /// </summary>
        public string DoorPriceQtyFormula
        {
            get { return vga; }
            set { vga = value; }
        }

        /// <summary>
        /// 门价格计算方式
        /// </summary>
        public int DoorComputePriceMethod
        {
            set { vgb = value; }
            get { return vgb; }
        }

        /// <summary>
        /// 设置是否隐藏参数编辑器代号
        /// </summary>
        public bool IsHideParmEditorCode
        {
            // Write-only: the setter just stores the flag in vet.
            set { vet = value; }
        }

        /// <summary>
        /// 是否已经改变
        /// </summary>
        public bool IsChanged
        {
            // Read-only from outside; vfd can only be set within the class.
            get { return vfd; }
        }

        /// <summary>
        /// 是否为只读模式
        /// </summary>
        public bool ReadOnly
        {
            // Write-only: the setter stores the flag in vfb.
            set { vfb = value; }
        }

        /// <summary>
        /// 是否有效，为False时变灰
        /// </summary>
        public bool IsEnable
        {
            set
            {
                // The five child controls are enabled or disabled together. vfm is also set by
                // CanChangeToEditMode, so for vfm the setter called last wins.
                vfm.Enabled = value;
                vfo.Enabled = value;
                vfn.Enabled = value;
                vfp.Enabled = value;
                vfq.Enabled = value;
            }
        }

        /// <summary>
        /// 分组标题
        /// </summary>
        public string TSGroupBoxText
        {
            set
            {
                // An empty title clears the text and leaves every control where it is. Only a
                // non-empty title shifts the controls.
                if (value == "")
                {
                    vfl.Text = "";
                    return;
                }
                vfl.Text = value;
                // The shift is relative to the current position, so setting a non-empty title
                // twice moves the controls twice. For example, an X of 10 becomes 410 and then
                // 810.
                vft.Location = new Point(vft.Location.X + 400, vft.Location.Y);
                vfn.Location = new Point(vfn.Location.X + 400, vfn.Location.Y);
                vfp.Location = new Point(vfp.Location.X + 400, vfp.Location.Y);
                vfq.Location = new Point(vfq.Location.X + 400, vfq.Location.Y);
                vfr.Location = new Point(vfp.Location.X + 400, vfq.Location.Y);
                vfm.Location = new Point(vfm.Location.X + 400, vfm.Location.Y);
                vfo.Location = new Point(vfo.Location.X + 400, vfo.Location.Y);
            }
        }

        //绑定数据
        public void BeginInitEditorSL()
        {
            // The map is replaced before the ID check. On an early return the old keys are gone,
            // but vfs still holds its controls.
            vex = new Dictionary<string, ITSEditor>();
            // Convert.ToInt64 turns a null value or "0" into 0, which ends the method. A
            // non-numeric string throws FormatException.
            long BOMDoorHeaderID = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
            if (BOMDoorHeaderID == 0)
                return;
            vew = GetSQLDataStructure(BOMDoorHeaderID);
            // In edit mode the panel is switched back to common mode before its editors are
            // cleared and rebuilt.
            if (vfa == EditorMode.Edit)
            {
                this.PerformChangeToCommonClick();
            }
            ClearAllControls();
            // The only difference from BeginInitEditor is that vgt builds the editors instead of
            // RenderEditors.
            vgt(vew);
        }

        /// <summary>
        ///  //绑定数据
        /// </summary>
        public void BeginInitEditor()
        {
            vex = new Dictionary<string, ITSEditor>();
            long BOMDoorHeaderID = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
            if (BOMDoorHeaderID == 0)
                return;
            vew = GetSQLDataStructure(BOMDoorHeaderID);
            if (vfa == EditorMode.Edit)
            {
                this.PerformChangeToCommonClick();
            }
            ClearAllControls();
            RenderEditors(vew);
        }

        /// <summary>
        /// 清除所有控件属性和样式
        /// </summary>
        public void ClearAllControls()
        {
            // vex is null until a BeginInit method has run, hence the check. vfs is cleared either
            // way.
            if (vex != null)
            {
                vex.Clear();
            }
            this.vfs.RemoveAll();
        }

        /// <summary>
        /// 获取公式化数据库查询
        /// </summary>
        /// <returns>DataView</returns>
        private System.Data.DataView GetSQLDataStructure(long BOMDoorHeaderID)
        {
            System.Data.DataSet outDataSet = null;
            System.Data.DataView dataView = null;

            var dataDoorParm = new System.Data.DataTable();

            #region 装载参数字段
            dataDoorParm.Columns.Add("BOMHeaderID", typeof(Int64));
            dataDoorParm.Columns.Add("BOMDoorHeaderID", typeof(Int64));
            System.Data.DataRow drWhere = dataDoorParm.NewRow();

            // BOMHeaderID is set only when the key exists and its value is neither "" nor "0".
            // Otherwise the cell stays DBNull and only the door header ID is sent.
            if (mPageParam.ContainsKey("BOMHeaderID") && mPageParam["BOMHeaderID"] != "" && mPageParam["BOMHeaderID"] != "0")
            {
                drWhere["BOMHeaderID"] = mPageParam["BOMHeaderID"];
            }
            drWhere["BOMDoorHeaderID"] = BOMDoorHeaderID;
            dataDoorParm.Rows.Add(drWhere);
            dataDoorParm.AcceptChanges();
            #endregion

            #region 添加模板
            // The result view comes back through the ref argument, and the returned DataSet is not
            // used.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, dataDoorParm, ref dataView, ref outDataSet);
            #endregion

            return dataView;
        }

        /// <summary>
        /// 获取公式数据库查询
        /// </summary>
        /// <returns>DataView</returns>
        private System.Data.DataRowView GetOneData(long BOMDoorParmID)
        {
            System.Data.DataView dataView;
            dataView = (System.Data.DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34902, "BOMDoorParmID=" + BOMDoorParmID);
            // The two boolean columns start as DBNull in every row. Adding a column name the table
            // already has throws DuplicateNameException.
            dataView.Table.Columns.Add("CanBeEmpty", typeof(bool));
            dataView.Table.Columns.Add("CaculateCanEdit", typeof(bool));
            if (dataView.Count > 0)
            {
                // Only the first matching row is returned. If no row matches, the result is null.
                return dataView[0];
            }
            return null;
        }

        /// <summary>
        /// 获取公式中变量定义的数据库查询
        /// </summary>
        /// <returns>DataView</returns>
        private System.Data.DataView GetDataStructureParam(long NCodeItemId)
        {
            System.Data.DataView dataView;
            // The item ID is passed to ExecuteSP as a "NCodeItemID=" condition string.
            dataView = (System.Data.DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(31101, "NCodeItemID=" + NCodeItemId);
            return dataView;
        }

        /// <summary>
        /// 保存数据到用户设置表中
        /// </summary>
        /// <returns></returns>
        private void SaveData()
        {
            System.Data.DataView dataView = null;
            System.Data.DataSet ds = null;
            System.Data.DataTable dt, dtDoorParm;
            System.Data.DataRow drDoorParm;
            System.Data.DataView dvDoorParm;

            dtDoorParm = new System.Data.DataTable();
            dtDoorParm.Columns.Add("BOMDoorParmID", typeof(long));
            dtDoorParm.Columns.Add("Width", typeof(int));
            dtDoorParm.Columns.Add("RowIndex", typeof(int));
            dtDoorParm.Columns.Add("ColumnIndex", typeof(int));
            dtDoorParm.Columns.Add("UseSpecialParmFormula", typeof(int));
            // One row is added for each control placed in vfs. Width, row and column come from its
            // layout entry. BOMDoorParmID and UseSpecialParmFormula come from the DataRow that vlb
            // returns for the editor.
            foreach (var parm in this.vfs.DictControlRect)
            {
                var dr = vlb(vla(parm.Key as TSParmEditor)) as System.Data.DataRow;
                drDoorParm = dtDoorParm.NewRow();
                drDoorParm["BOMDoorParmID"] = dr["BOMDoorParmID"];
                drDoorParm["Width"] = parm.Value.Width;
                drDoorParm["RowIndex"] = parm.Value.Row;
                drDoorParm["ColumnIndex"] = parm.Value.Column;
                drDoorParm["UseSpecialParmFormula"] = dr["UseSpecialParmFormula"];
                dtDoorParm.Rows.Add(drDoorParm);
            }
            dtDoorParm.AcceptChanges();

            dt = new System.Data.DataTable();
            dt.Columns.Add("BOMDoorHeaderID", typeof(long));
            // The per-parameter table goes into a single cell of a one-row outer table that also
            // carries BOMDoorHeaderID. ExecuteSP receives this outer table.
            dt.Columns.Add("DTBOMDoorParm", typeof(System.Data.DataTable));
            drDoorParm = dt.NewRow();
            drDoorParm["BOMDoorHeaderID"] = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
            drDoorParm["DTBOMDoorParm"] = dtDoorParm;
            dt.Rows.Add(drDoorParm);
            dt.AcceptChanges();
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001207, dt, ref dataView, ref ds);

            // vfh keys carry the "ParmCode" prefix, so "ParmCodeW" becomes "W". Replace removes
            // every occurrence of "ParmCode" in the key, not only the leading one.
            if (vfh.Count > 0)
            {
                dvDoorParm = GetSQLDataStructure(Convert.ToInt64(mPageParam["BOMDoorHeaderID"]));
                foreach (var item in vfh)
                {
                    string parmCode = item.Key.Replace("ParmCode", "");
                    // The rows are read again after saving so vjw works on the stored row. A code
                    // with no matching row or no entry in vey is skipped.
                    dvDoorParm.RowFilter = "BOMParmCode='" + parmCode + "'";
                    if (dvDoorParm.Count <= 0)
                        continue;
                    if (vey == null || !vey.ContainsKey(parmCode))
                        continue;
                    vjw(vla(vey[parmCode]), dvDoorParm[0].Row);
                }
            }
            // Both collections are emptied after every save, even when vfh had no entries.
            vfi.Clear();
            vfh.Clear();
        }

        /// <summary>
        /// 根据数据查询回的数据绘制公式编辑控件
        /// </summary>
        /// <param name="DataView">System.Data.DataView</param>
        private void RenderEditors(System.Data.DataView DataView)
        {
            string ParmCode;
            string EditorKey;
            ITSEditor editor;
            TSParmEditor parmEditor;
            try
            {
                // BeginInit is paired with EndInit in the finally block, so vfs leaves its init
                // state even if building throws.
                this.vfs.BeginInit();
                this.vex.Clear();
                // After sorting, the last row has the largest EditorRow, and that value sets
                // totalRow. A last EditorRow of 3 gives totalRow 4 and a height of 144. DBNull
                // sorts first, so a DBNull in the last row means every row is DBNull, and totalRow
                // becomes 1. An empty view leaves totalRow at 0.
                DataView.Sort = "EditorRow ASC,EditorColumn ASC";
                int row = 0;
                int column = 0;
                int width = 2;
                int totalRow = 0;//控件高度
                if (DataView.Count > 0)
                {
                    if (DataView[DataView.Count - 1]["EditorRow"] != DBNull.Value)
                        totalRow = Convert.ToInt32(DataView[DataView.Count - 1]["EditorRow"]) + 1;//控件高度
                    else
                        totalRow = 0 + 1;//控件高度
                }
                // Each grid row is 36 pixels high.
                vll(this, totalRow * 36);
                vlm(vjf(vfs));

                this.vfs.EditorControlNum = totalRow;
                foreach (System.Data.DataRowView dr in DataView)
                {
                    ParmCode = dr["BOMParmCode"].ToString().Trim();
                    EditorKey = "ParmCode" + ParmCode;
                    row = Convert.ToInt32(dr["EditorRow"]);
                    column = Convert.ToInt32(dr["EditorColumn"]);
                    width = Convert.ToInt32(dr["EditorWidth"]);
                    // For a duplicate parameter code, the first row in sort order wins and later
                    // rows are skipped.
                    if (vex.ContainsKey(EditorKey))
                        continue;
                    editor = vgx(dr.Row);
                    vex.Add(EditorKey, editor);

                    parmEditor = null;
                    // Only ITSEditorNew, TSTextBox and TSCheckBox editors are wrapped. Any other
                    // editor stays in vex but is never added to vfs. The ITSEditorNew test comes
                    // first, so a type matching more than one branch takes that branch.
                    if (editor is ITSEditorNew)
                    {
                        //编辑符
                        parmEditor = new TSParmEditor((ITSEditorNew)editor, EditorMode.Edit);
                        vls((ITSEditorNew)editor, vlr((ITSEditorNew)editor));
                    }
                    else if (editor is TSTextBox)
                    {
                        parmEditor = new TSParmEditor((TSTextBox)editor, EditorMode.Edit);
                    }
                    else if (editor is TSCheckBox)
                    {
                        parmEditor = new TSParmEditor((TSCheckBox)editor, EditorMode.Edit);
                    }

                    #region 公式编辑符的初始位置
                    if (parmEditor == null)
                    {
                        continue;
                    }
                    // Each wrapper gets its right-click handler and three more handlers before it
                    // is placed in the grid.
                    parmEditor.RightClick += new EndDragDropHandle(vgv);
                    vlu(parmEditor, new EventHandler(via));
                    vlv(parmEditor, new TSParmEditor.EditParamEventHandler(vgu));
                    vlw(parmEditor, new TSParmEditor.EditParamEventHandler(vgw));
                    this.vfs.AddControl(parmEditor, row, column, width);
                    #endregion
                }
                // vie runs only when veu is set. vib runs every time.
                if (veu)
                    vie();
                vib();

                // The argument grows in step with the number of rows.
                this.vfs.AutoDragDropConvert(vfc * totalRow);
                vma(vfs);
                // Rendering always ends in common mode, whatever the mode was before.
                ChangeEditorMode(EditorMode.Common);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Condensed display is always switched off when rendering finishes, even after an
                // exception.
                this.vfs.EditorDisplayCondensed = false;
                this.vfs.EndInit();
            }
        }

        private void tbdRowSpace_InputTextFinish(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///只允许公式化编辑
        /// </summary>
        public bool CanChangeToEditMode
        {
            // Only vfm is affected here. It is the same control that IsEnable toggles.
            set { vfm.Enabled = value; }
        }
    }
}
