/*
 * Loads, shows and saves the parameter editors of a BOM door record, with each data access going
 * through ClientExcuteSQL.ExecuteSP and a numbered procedure. Loaders either pack one row into a
 * DataTable or build a "Column=value" filter string, and they return the resulting DataView.
 * ShowEditor turns such a view into editor controls placed in tsm and indexed in trn by "ParmCode"
 * plus the code. SaveData reads the same controls back from tsm as positions and sizes. mPageParam
 * supplies BOMHeaderID and BOMDoorHeaderID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZENROVIO.Base.Common;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Common;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// 获取BOM单据的参数组
        /// </summary>
        /// <param name="bomDoorHeaderID"></param>
        /// <returns></returns>
        private DataView RPC_BOMParm_LoadBomHeaderParm(long bomDoorHeaderID)
        {
            DataSet ds1 = null;
            DataView dv1 = null;
            DataTable dt = new DataTable();
            dt.Columns.Add("BOMHeaderID", typeof(long));
            dt.Columns.Add("BOMDoorHeaderID", typeof(long));

            // The one row carries both IDs as the procedure's input.
            DataRow dr = dt.NewRow();
            //如果是单门生成的BOM，可不传BOMHeaderID
            if (mPageParam.ContainsKey("BOMHeaderID") && mPageParam["BOMHeaderID"] != "" && mPageParam["BOMHeaderID"] != "0")
            {
                // BOMHeaderID stays DBNull when the key is absent or holds "" or "0", so a value
                // of "0" is sent as no header rather than header zero.
                dr["BOMHeaderID"] = mPageParam["BOMHeaderID"];
            }

            dr["BOMDoorHeaderID"] = bomDoorHeaderID;
            dt.Rows.Add(dr);
            dt.AcceptChanges();

            // dv1 and dv1's DataSet are filled by reference. The method returns whatever dv1 holds
            // afterwards, which is null if nothing is assigned.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, dt, ref dv1, ref ds1);

            return dv1;
        }

        /// <summary>
        /// 获取相关无效参数代码，依据无效参数代码隐藏参数控件
        /// </summary>
        /// <param name="BOMDoorHeaderID"></param>
        /// <returns></returns>
        private DataView RPC_BOM_GetInvalidParmCode(long BOMDoorHeaderID)
        {
            string filterStrBOMDoorHeaderID = "DoorParmGroupHeaderID";
            filterStrBOMDoorHeaderID += "=";
            // With an ID of 125 the filter reads "DoorParmGroupHeaderID=125". The column named
            // here differs from the parameter's name.
            filterStrBOMDoorHeaderID += BOMDoorHeaderID;
            // The "as" cast yields null when the result is not a DataView.
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(39800, filterStrBOMDoorHeaderID) as DataView;
        }

        /// <summary>
        /// Fetches the rows matching "BOMDoorParmID=&lt;id&gt;" and returns only the first one, or
        /// null when none match.
        /// </summary>
        private DataRowView GET_ParmDataRow(long p_DoorbomParmID)
        {
            string filterStrdBOMHeaderID = "BOMDoorParmID=";
            filterStrdBOMHeaderID += p_DoorbomParmID;
            DataView dvtemp = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34902, filterStrdBOMHeaderID) as DataView;
            // Both columns are added to the underlying table before the count check, so they exist
            // even on an empty result. Every row starts with DBNull in them.
            dvtemp.Table.Columns.Add("CanBeEmpty", typeof(bool));
            dvtemp.Table.Columns.Add("CaculateCanEdit", typeof(bool));
            if (dvtemp.Count > 0)
            {
                return dvtemp[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the rows for the filter "NCodeItemID=&lt;id&gt;", or null if the result is not a
        /// DataView.
        /// </summary>
        private DataView GET_CortainParmCodeStrFromBOMDoorparm(long ncodeItemID)
        {
            string str = "NCodeItemID=";
            str += ncodeItemID;
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(31101, str) as DataView;
        }


        /// <summary>
        /// 保存编辑的数据
        /// </summary>
        private void SaveData()
        {
            DataView dv = null;
            DataSet dst = null;

            // One row per laid-out editor, holding its grid cell, span and special-formula flag.
            DataTable dt_BOMDoorParm_SaveData = new DataTable();
            dt_BOMDoorParm_SaveData.Columns.Add("BOMDoorParmID", typeof(long));
            dt_BOMDoorParm_SaveData.Columns.Add("Width", typeof(int));
            dt_BOMDoorParm_SaveData.Columns.Add("Height", typeof(int));
            dt_BOMDoorParm_SaveData.Columns.Add("RowIndex", typeof(int));
            dt_BOMDoorParm_SaveData.Columns.Add("ColumnIndex", typeof(int));
            dt_BOMDoorParm_SaveData.Columns.Add("UseSpecialParmFormula", typeof(int));

            int nColIndex = 0, nRowIndex = 0, nWidth = 0, nHeight = 0;
            foreach (Control ctrl in tsm.Controls)
            {
                // Reads the control's column, row, width and height as tsm currently holds them,
                // which keeps user moves and resizes.
                tsm.GetControlPosition(ctrl, ref nColIndex, ref nRowIndex, ref nWidth, ref nHeight);
                // Controls without child controls produce no row.
                if (ctrl.Controls.Count == 0) { continue; }

                // A bare TSEditor's own Tag, or else the last child control's Tag, is expected to
                // be a DataRow holding BOMDoorParmID and UseSpecialParmFormula. A null Tag would
                // throw when its columns are read.
                DataRow datatemp = (ctrl is ZalveZa.Controls.TSEditor) ? ctrl.Tag as DataRow : ctrl.Controls[ctrl.Controls.Count - 1].Tag as DataRow;
                DataRow newRow = dt_BOMDoorParm_SaveData.NewRow();
                newRow["BOMDoorParmID"] = datatemp["BOMDoorParmID"];
                newRow["Width"] = nWidth;
                newRow["Height"] = nHeight;
                newRow["RowIndex"] = nRowIndex;
                newRow["ColumnIndex"] = nColIndex;
                newRow["UseSpecialParmFormula"] = datatemp["UseSpecialParmFormula"];//是否小工具参数
                dt_BOMDoorParm_SaveData.Rows.Add(newRow);
            }
            dt_BOMDoorParm_SaveData.AcceptChanges();

            // Wraps the per-editor table as a single cell value next to the header ID, so the
            // procedure gets both in one row.
            DataTable dtParm = new DataTable();
            dtParm.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtParm.Columns.Add("DTBOMDoorParm", typeof(DataTable));

            ///获取数据
            DataRow dr = dtParm.NewRow();
            // Convert.ToInt64 throws on a non-numeric string.
            dr["BOMDoorHeaderID"] = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
            dr["DTBOMDoorParm"] = dt_BOMDoorParm_SaveData;
            dtParm.Rows.Add(dr);
            dtParm.AcceptChanges();

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001207, dtParm, ref dv, ref dst);

            // trz and trx are cleared only after the save call returns; an exception from the call
            // leaves them intact.
            trz.Clear();
            trx.Clear();
        }


        /// <summary>
        /// 根据DataView数据生成界面编辑控件
        /// </summary>
        /// <param name="dv"></param>
        private void ShowEditor(DataView dv)
        {
            try
            {
                trn.Clear();

                // Sorting by row puts the largest EditorRow in the last row, which the height
                // calculation reads.
                dv.Sort = "EditorRow ASC,EditorColumn ASC";
                int nCol = 0;
                int nRow = 0;
                int nWidth = 2;
                int nheight = 1;

                //自动换行，解决界面行过多情况下的显示，根据行数计算需要的Panel的高度
                int nMaxEditorRow = 0;
                if (dv.Count > 0)
                {
                    if (dv[dv.Count - 1]["EditorRow"] != DBNull.Value)
                    {
                        // A last EditorRow of 4 gives 6 and a panel height of (6+3)*36 = 324. A
                        // DBNull row gives 1, or 144. An empty view leaves 0, or 108.
                        nMaxEditorRow = (int)dv[dv.Count - 1]["EditorRow"] + 2;
                    }
                    else
                    {
                        nMaxEditorRow = 1;
                    }
                }

                this.Height = (nMaxEditorRow + 3) * 36;

                //清空所有界面控件
                tsm.Controls.Clear();
                // tsm is hidden and its layout suspended while controls are added, so it is not
                // redrawn once per editor.
                tsm.Visible = false;
                tsm.SuspendLayout();
                foreach (DataRowView dr in dv)
                {
                    ///设置Param编码
                    string parmCode = dr["BOMParmCode"].ToString().Trim();
                    string parmKey = "ParmCode" + parmCode;

                    // These casts throw on DBNull. The catch block below reports that through
                    // ShowException.
                    nRow = (int)dr["EditorRow"];
                    nCol = (int)dr["EditorColumn"];
                    nWidth = (int)dr["EditorWidth"];
                    nheight = (int)dr["EditorHeight"];

                    // A repeated parameter code keeps only its first editor in sort order; later
                    // rows with that code are skipped.
                    if (trn.ContainsKey(parmKey))
                    {
                        continue;
                    }

                    //CreateEditCtrl创见编辑控件
                    ZalveZa.UIControl.ITSEditor editerTemp = CreateEditCtrl(dr.Row);
                    // trn keeps the editor interface by code, while tsm holds the same object as a
                    // Control.
                    trn.Add(parmKey, editerTemp);

                    Control ctrlTemp = null;
                    if (editerTemp is ZalveZa.UIBase_Perm.Controls.ITSEditorNew)
                    {
                        ctrlTemp = editerTemp as Control;
                    }
                    else if (editerTemp is TSTextBox)
                    {
                        ctrlTemp = (TSTextBox)editerTemp;
                    }
                    else if (editerTemp is TSCheckBox)
                    {
                        ctrlTemp = (TSCheckBox)editerTemp;
                    }

                    tsm.Controls.Add(ctrlTemp);
                    // Each editor is given a zero margin and a height of 20 before tsm places it
                    // at its cell and span.
                    ctrlTemp.Margin = new Padding(0);
                    ctrlTemp.Height = 20;

                    ///添加控件到Panel中
                    tsm.AddControl(ctrlTemp, nCol, nRow, nWidth, nheight);
                }
                tsm.ResumeLayout(true);
                // The sum step runs only when trk is set.
                if (trk)
                {
                    SumByRowColWidthHeight();
                }
                this.RefreshTitleText();

                // Switches back to the common mode after every editor exists.
                this.ChangeEditorMode(EditorMode.Common);
            }
            catch (Exception ex)
            {
                base.ShowException(ex);
            }
            finally
            {
                // Runs on success and on failure, so an exception does not leave tsm hidden or
                // with its layout suspended.
                tsm.ResumeLayout(false);
                tsm.Show();
            }

        }

        private void TSNewBillParmPanelEx_ValueChanged(object sender, ParamEventArgs e)
        {

        }

        private void TSBillParmPanelEx_EndDragDrop(object sender, EndDragDropArgs e)
        {

        }

        private void TSBillParmPanelEx_OnParameterOpen(object sender, ParamEventArgs e)
        {
            try
            {
                int nParm;
                // TryParse leaves nParm at 0 when the content is not an integer, so "abc" or an
                // empty string gives 0.
                int.TryParse(e.EditItem.DataRow["ParmCodeContent"].ToString(), out nParm);
                frmParmValueLimit frm = new frmParmValueLimit(e.EditItem.ParmInfo.ParamCode, e.EditItem.Value, e.EditItem.ParmInfo.ParmName, nParm);
                // The dialog is modal, and neither its result nor its changes are read here.
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                base.ShowException(ex);
            }
        }

    }
}
