/*
 * Handles the events of this panel's parameter editors and resets the panel. When an editor's
 * value changes, meb first scans the editors in mcz for two values and reports them. It then loads
 * the parameter-value table, may blank the formulas of one linked group, and sends the table to
 * the server for recalculation. The returned columns are written back into the editors in mdd by
 * name, after which the changed value and a code-to-value map built from the W, H and content-17
 * rows are reported. The prompt handlers fill lookup filters and page parameters before a search
 * opens, and ClearAllParms empties the editor set that meb scans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.CM.Args;

using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.SLDBAction.IArgs;

namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// TS通用参数录入控件
    /// </summary>
    public partial class TSCMParmPanel : UserControl
    {
        /// <summary>
        /// 录入条件附值
        /// 根据选择值，相应关联项目内容
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void meb(object e, EventArgs o)
        {
            // Any failure below ends the whole handler and is only logged, so every later step and
            // event is skipped. Such failures include a sender that is not an ITSEditorNew, an
            // editor with no DataRow tag, and a non-numeric ParmCodeContent.
            try
            {
                #region 获取录入条件值
                // Checkbox states for the editors with contents 132, 131 and 137, which decide
                // further down whether recalculation runs and which formula group is blanked.
                bool boxTypeChecked = false;
                bool lowerHeightChecked = false;
                bool frameChecked = false;
                ITSEditorNew editorNew = (ITSEditorNew)e;
                DataRow currentRow = ((Control)editorNew).Tag as DataRow;
                string boxModel = ""; string plateThickness = "";
                // This code is matched against mdg further down, and the final scan may replace it
                // with "H1" before it goes into the header event.
                string BomParmCode = currentRow["BOMParmCode"].ToString().Trim();
                // A later editor with the same content overwrites an earlier one, so the last
                // match in the collection wins. With no match, both values stay empty strings.
                foreach (ITSEditor editor in mcz)//获取编辑器集合中得箱体型号和板厚值
                {
                    Control control = (Control)editor;
                    if (control == null)
                    {
                        continue;
                    }
                    DataRow editorRow = control.Tag as DataRow;
                    int ParmCodeContent = 0;
                    // A null content counts as 0, which matches no branch, so that editor
                    // contributes nothing.
                    if (editorRow["ParmCodeContent"] == DBNull.Value) { ParmCodeContent = 0; }
                    else
                    {
                        ParmCodeContent = int.Parse(editorRow["ParmCodeContent"].ToString().Trim());
                    }
                    if (ParmCodeContent == 1)
                    {
                        // A checkbox gives "1" or "0" instead of a stored value.
                        if (control is TSCheckBox)
                        {
                            boxModel = ((TSCheckBox)control).Checked ? "1" : "0";
                        }
                        else
                        {
                            boxModel = ((TSEditor)control).Value4DB.ToString();
                        }
                    }
                    else if (ParmCodeContent == 2)
                    {
                        if (control is TSCheckBox)
                        {
                            boxModel = ((TSCheckBox)control).Checked ? "1" : "0";
                        }
                        else
                        {
                            plateThickness = ((TSEditor)control).Value4DB.ToString();
                        }
                    }
                    else if (ParmCodeContent == 132)
                    {
                        if (control is TSCheckBox)
                        {
                            boxTypeChecked = ((TSCheckBox)control).Checked;
                        }
                    }
                    else if (ParmCodeContent == 131)
                    {
                        if (control is TSCheckBox)
                        {
                            lowerHeightChecked = ((TSCheckBox)control).Checked;
                        }
                    }
                    else if (ParmCodeContent == 137)
                    {
                        if (control is TSCheckBox)
                        {
                            frameChecked = ((TSCheckBox)control).Checked;
                        }
                    }
                }
                // Raised before any recalculation, so listeners get the values as they stood
                // before formulas were rerun.
                ParamValueEventArgs valueArgs = new ParamValueEventArgs(boxModel, plateThickness);
                OnParmValueChangedEvent(e, valueArgs);
                #endregion
                DataTable parmValueTable;
                // The table filled here is the one that is blanked, sent to the server and scanned
                // at the end. Rows blanked below stay blank in it for every later step.
                GetParmValueTable(out parmValueTable);
                DataTable headerTable = null; DataRow headerRow = null;//装载工艺卡参数
                int currentContent;
                // The same null-as-0 rule applies to the editor that raised the event. A 0 here
                // also keeps the save event near the end from firing.
                if (currentRow["ParmCodeContent"] != DBNull.Value)
                {
                    currentContent = int.Parse(currentRow["ParmCodeContent"].ToString().Trim());
                }
                else
                {
                    currentContent = 0;
                }
                TSParmDataSourceArgs sourceArgs = null;
                // Only the values 1 and 0 of mdf lead to recalculation. Any other value skips both
                // blocks and goes straight to the save event.
                if (mdf == 1)//门结构  选择箱体类型与下部高度时
                {
                    // Recalculation runs only when the current editor's group has its checkbox
                    // ticked, or when the editor belongs to none of the groups 135/136, 1/2 and
                    // 133/134. Example: editing content 135 with the 132 box unticked skips the
                    // block, while editing content 1 with the 131 box ticked enters it.
                    if ((boxTypeChecked && (currentContent == 135 || currentContent == 136) || (lowerHeightChecked && (currentContent == 1 || currentContent == 2)) || (frameChecked && (currentContent == 133 || currentContent == 134)) || currentContent != 135 && currentContent != 136 && currentContent != 1 && currentContent != 2 && currentContent != 133 && currentContent != 134))
                    {
                        // Only one group is cleared: the current editor's group when its box is
                        // ticked, otherwise the first ticked group in this order.
                        if (boxTypeChecked && !(lowerHeightChecked && (currentContent == 1 || currentContent == 2)) && !(frameChecked && (currentContent == 133 || currentContent == 134)))//箱体类型
                        {
                            // Both formula columns of each matching row are set to empty strings
                            // in the shared table, so these rows are sent with no formula.
                            foreach (DataRow row in parmValueTable.Select("ParmCodeContent in ('135','136')"))
                            {
                                row["ParamFormula"] = "";
                                row["BOMDoorParmFormula"] = "";
                            }
                        }
                        else if (lowerHeightChecked && !(frameChecked && (currentContent == 133 || currentContent == 134)))//下部新高度
                        {
                            foreach (DataRow row in parmValueTable.Select("ParmCodeContent in ('1','2')"))
                            {
                                row["ParamFormula"] = "";
                                row["BOMDoorParmFormula"] = "";
                            }
                        }
                        else if (frameChecked)//箱框
                        {
                            foreach (DataRow row in parmValueTable.Select("ParmCodeContent in ('133','134')"))
                            {
                                row["ParamFormula"] = "";
                                row["BOMDoorParmFormula"] = "";
                            }
                        }
                        // The lower-cased code is looked up in mdg, so recalculation runs only for
                        // codes held there in lower case.
                        if (mdg.Contains(BomParmCode.ToLower()))
                        {
                            // mdh is invoked with the table before the call, so a handler sees the
                            // rows exactly as they are about to be sent.
                            if (mdh != null)
                            {
                                sourceArgs = new TSParmDataSourceArgs(parmValueTable);
                                mdh(this, sourceArgs);
                            }
                            // Packs the call's inputs into a one-row table whose first column
                            // holds the whole parameter-value table as a nested DataTable.
                            headerTable = new DataTable();
                            headerTable.Columns.Add("DTParmValue", typeof(DataTable));
                            headerTable.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                            headerTable.Columns.Add("CurrentBOMDoorParmID", typeof(Int64));
                            headerTable.Columns.Add("CurrentBOMParmCode", typeof(string));
                            headerTable.Columns.Add("IsWoodCalculate", typeof(bool));
                            headerRow = headerTable.NewRow();
                            headerRow["DTParmValue"] = parmValueTable;
                            headerRow["BOMDoorHeaderID"] = mcx;
                            headerRow["CurrentBOMDoorParmID"] = currentRow["BOMDoorParmID"];
                            headerRow["CurrentBOMParmCode"] = BomParmCode;
                            headerRow["IsWoodCalculate"] = mdn;
                            headerTable.Rows.Add(headerRow);
                            DataView formulaView = null; DataSet formulaData = null;
                            // ExecuteSP fills formulaView by ref, and only its first row is read.
                            ClientExcuteSQL.ExecuteSP(1001806, headerTable, ref formulaView, ref formulaData);
                            if (formulaView != null && formulaView.Count > 0)
                            {
                                // Each result column whose name is a key in mdd is written into
                                // that editor, and columns with no editor are ignored. An entry
                                // that is not a TSEditor throws on the cast, which ends the
                                // handler.
                                foreach (DataColumn column in formulaView.Table.Columns)
                                {
                                    string columnName = column.ColumnName;
                                    if (mdd.ContainsKey(columnName))
                                    {
                                        ((TSEditor)mdd[columnName]).Value4DB = formulaView[0][columnName];
                                    }
                                }
                            }
                        }
                    }
                }
                // The same request as above is built and sent, but no formula group is blanked
                // first. This path runs whenever mdf is 0 and the code is listed.
                if (mdf == 0 && mdg.Contains(BomParmCode.ToLower()))
                {
                    if (mdh != null)
                    {
                        sourceArgs = new TSParmDataSourceArgs(parmValueTable);
                        mdh(this, sourceArgs);
                    }
                    DataTable calcTable = new DataTable();
                    calcTable.Columns.Add("DTParmValue", typeof(DataTable));
                    calcTable.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                    calcTable.Columns.Add("CurrentBOMDoorParmID", typeof(Int64));
                    calcTable.Columns.Add("CurrentBOMParmCode", typeof(string));
                    calcTable.Columns.Add("IsWoodCalculate", typeof(bool));
                    DataRow calcRow = calcTable.NewRow();
                    calcRow["DTParmValue"] = parmValueTable;
                    calcRow["BOMDoorHeaderID"] = mcx;
                    calcRow["CurrentBOMDoorParmID"] = currentRow["BOMDoorParmID"];
                    calcRow["CurrentBOMParmCode"] = BomParmCode;
                    calcRow["IsWoodCalculate"] = mdn;
                    calcTable.Rows.Add(calcRow);
                    DataView calcView = null; DataSet calcData = null;//添加参数后处理公式最终保存公式之外的值 
                    ClientExcuteSQL.ExecuteSP(1001806, calcTable, ref calcView, ref calcData);
                    if (calcView != null && calcView.Count > 0)
                    {
                        foreach (DataColumn column in calcView.Table.Columns)
                        {
                            string columnName = column.ColumnName;
                            if (mdd.ContainsKey(columnName))
                            {
                                ((TSEditor)mdd[columnName]).Value4DB = calcView[0][columnName];
                            }
                        }
                    }
                }
                // Only editors with a positive content report a save, and the value is read from
                // the editor itself after any recalculation.
                if (currentContent > 0 && editorNew != null)//保存参数
                {
                    ParamValueChangeEventArgs changeArgs = new ParamValueChangeEventArgs();
                    changeArgs.ParmCode = currentRow["BOMParmCode"].ToString().Trim();
                    changeArgs.ParmCodeContent = currentContent;
                    changeArgs.ParmName = currentRow["BOMParmName"].ToString().Trim();
                    changeArgs.ParmValue = ((ITSEditor)editorNew).Value4DB.ToString();
                    // A null NCodeClassID is sent as 0.
                    changeArgs.NCodeClassID = currentRow["NCodeClassID"] == DBNull.Value ? 0 : Convert.ToInt32(currentRow["NCodeClassID"]);
                    OnTSParamValueChanged(changeArgs);
                }
                //门结构 隔翅
                string FormulaParm = "";
                string TreeType = "";
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();

                // Codes are matched case-insensitively through ToUpper but stored with their
                // original case, and the first value for a code wins. Values are rounded to whole
                // numbers, for example 12.6 becomes "13", and non-numeric values are skipped.
                foreach (DataRow row in parmValueTable.Rows)
                {
                    string BOMParmCode = row["BOMParmCode"].ToString().Trim();
                    string BOMParmValue = row["BOMParmValue"].ToString().Trim();
                    string ParmCodeContentNew = row["ParmCodeContent"].ToString().Trim();
                    string upperCode = BOMParmCode.ToUpper();
                    if (upperCode == "W" || upperCode == "W1" || upperCode == "W2" || upperCode == "W3" || upperCode == "W4" || upperCode == "W5" || upperCode == "W6" || upperCode == "W7" || upperCode == "W8" || upperCode == "W9" || upperCode == "W10" || upperCode == "W11" || upperCode == "W12" || upperCode == "W13" || upperCode == "W14" || upperCode == "W15"
                        || upperCode == "H" || upperCode == "H1" || upperCode == "H2" || upperCode == "H3" || upperCode == "H4" || upperCode == "H5" || upperCode == "H6" || upperCode == "H7" || upperCode == "H8" || upperCode == "H9" || upperCode == "H10" || upperCode == "H11" || upperCode == "H12" || upperCode == "H13" || upperCode == "H14" || upperCode == "H15"
                        || ParmCodeContentNew == "17")
                    {
                        decimal gengeshu = 0;
                        if (decimal.TryParse(BOMParmValue, out gengeshu))
                        {
                            // A zero value empties the map and stops the scan, so no header event
                            // is raised for this change at all.
                            if (gengeshu == 0)
                            {
                                dicHeader.Clear();
                                break;
                            }
                            if (!dicHeader.ContainsKey(BOMParmCode))
                            {
                                dicHeader.Add(BOMParmCode, gengeshu.ToString("0"));
                            }
                            // A content-17 row is stored under its own code and, if that key is
                            // missing, also under "H1". BomParmCode is then replaced by "H1", and
                            // that is the code passed in the header event.
                            if (ParmCodeContentNew == "17")
                            {
                                BomParmCode = "H1";
                                if (!dicHeader.ContainsKey("H1"))
                                {
                                    dicHeader.Add("H1", gengeshu.ToString("0"));
                                }
                            }
                        }
                    }
                    if (ParmCodeContentNew == "3")
                    {
                        TreeType = "3";
                    }
                    if (ParmCodeContentNew == "15")
                    {
                        FormulaParm = "5";
                    }
                }
                // Raised with the editor as sender rather than the panel, and only when mdk is set
                // and the map has at least one entry.
                if (mdk != null && dicHeader.Keys.Count > 0)
                {
                    TSSLDoorStructHeaderParamValueArgs headerArgs =
                        new TSSLDoorStructHeaderParamValueArgs(dicHeader, BomParmCode, TreeType, FormulaParm);
                    mdk(e, headerArgs);
                }
            }
            catch (Exception ex)
            {
                Log(ex);
            }
        }

        /// <summary>
        /// 添加检查处理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void mec(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // Applies the fixed condition "ItemType=20" to the newly created prompt object.
                // Any failure is only logged.
                PromptBizObj_ItemType_And_ItemID(o, "ItemType=20");
            }
            catch (Exception ex)
            {
                Log(ex);
            }
        }

        /// <summary>
        /// 弹出查找前处理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void med(object e, PromptClickEventArgs o)
        {
            // Unlike the other handlers, nothing here catches exceptions, so any exception thrown
            // by FindBeforePocess reaches the caller.
            FindBeforePocess(o, true);
        }

        /// <summary>
        /// 弹出查找前处理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void mee(object e, PromptParmsNeedArgs o)
        {
            try
            {
                // The sender must be both an ITSEditorNew and a TSEditor. A failed cast is logged,
                // and no page parameter is changed.
                ITSEditorNew editorNew = (ITSEditorNew)e;
                DataRow currentRow = ((TSEditor)e).Tag as DataRow;
                int content = 0;
                if (currentRow["ParmCodeContent"] != DBNull.Value)
                {
                    content = int.Parse(currentRow["ParmCodeContent"].ToString().Trim());
                }
                else
                {
                    content = 0;
                }
                // A DBNull BOMDoorParmID makes Convert.ToInt64 throw, which is logged, and then no
                // page parameter is set.
                Int64 bomDoorParmId = Convert.ToInt64(currentRow["BOMDoorParmID"]);
                // Contents 100 through 104 inclusive force NCodeClassID "3" and TreeType "3". Any
                // other content, including a null one read as 0, takes the editor's own
                // NCodeClassID with TreeType "5". Existing keys are overwritten and missing ones
                // are added.
                if (content >= 100 && content <= 104)
                {
                    if (!o.PageParms.ContainsKey("NCodeClassID"))
                    { o.PageParms.Add("NCodeClassID", "3"); }
                    else
                    { o.PageParms["NCodeClassID"] = "3"; }
                    if (o.PageParms.ContainsKey("TreeType"))
                    {
                        o.PageParms["TreeType"] = "3";
                    }
                    else
                    {
                        o.PageParms.Add("TreeType", "3");
                    }
                }
                else
                {
                    if (!o.PageParms.ContainsKey("NCodeClassID"))
                    {
                        o.PageParms.Add("NCodeClassID", editorNew.NCodeClassID.ToString());
                    }
                    else
                    {
                        o.PageParms["NCodeClassID"] = editorNew.NCodeClassID.ToString();
                    }
                    if (o.PageParms.ContainsKey("TreeType"))
                    {
                        o.PageParms["TreeType"] = "5";
                    }
                    else
                    {
                        o.PageParms.Add("TreeType", "5");
                    }
                }
            }
            catch (Exception ex)
            {
                Log(ex);
            }
        }

        /// <summary>
        /// 清空参数
        /// </summary>
        public void ClearAllParms()
        {
            // mcz may be null here, but mds is always emptied and its editors disposed.
            if (this.mcz != null)
            {
                // After this, meb's scan finds no editors, so the first event it raises carries
                // empty values.
                this.mcz.Clear();
            }
            meu(mds.Controls);
        }
    }
}
