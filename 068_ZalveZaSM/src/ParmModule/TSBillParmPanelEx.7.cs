/*
 * Handles edits in a parameter-value panel. It keeps dependent values in step by reading marker
 * fields from the panel's controls, raising the panel's change events and, for watched codes,
 * sending the whole parameter table to a server procedure whose first returned row is written back
 * into matching editors. LinkageEvent runs in a fixed order: scan the controls, raise
 * ParamValueChange, fetch the table, clear formulas if needed, call the server, raise
 * ParamValueChangeChanged, then collect width and height values for the trg event. ChangeWHValue
 * repeats only the first scan and event on demand. The image handler makes sure the selected row's
 * table has a MiniImage column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.ConfigData;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.SM.Controls;
using ZalveZa.StyleResource;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 参数值面板
    /// </summary>
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// 参数变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkageEvent(object sender, EventArgs e)
        {
            // Any exception from any step below is shown in a message box, and the steps after it
            // are skipped for this edit.
            try
            {
                #region 联动处理

                // The three flags come from tick boxes marked 132, 131 and 137. They later decide
                // which group of formula rows may be cleared.
                bool isParamValueChange = false;
                bool isFormulaChange = false;
                bool WHChange = false;

                // The sender is cast directly, so this handler must only be wired to editors that
                // implement ITSEditorNew and carry their parameter DataRow in Tag.
                ITSEditorNew editorBill = (ITSEditorNew)sender;
                var rowBill = editorBill.Tag as DataRow;
                string countParmCode = "";
                string countParmValue = "";
                string ParmCode = rowBill["BOMParmCode"].ToString().Trim();

                // One pass over every panel control, each tagged with its DataRow. It picks up the
                // values of the fields marked 1 and 2 and the three group tick boxes. If several
                // controls share a marker, the last one in the collection wins.
                foreach (Control control in this.tsm.Controls)
                {
                    if (control == null)
                    {
                        continue;
                    }

                    DataRow rowControl = control.Tag as DataRow;
                    int countCode;
                    // A null ParmCodeContent counts as 0, which matches none of the markers, so
                    // that control is ignored.
                    if (rowControl["ParmCodeContent"] != DBNull.Value)
                    {
                        countCode = Convert.ToInt32(rowControl["ParmCodeContent"].ToString().Trim());
                    }
                    else
                    {
                        countCode = 0;
                    }

                    if (countCode == 1)
                    {
                        // A tick box contributes "1" or "0" rather than text, so listeners always
                        // receive a string for both the code and the value.
                        if (control is TSCheckBox)
                        {
                            countParmCode = ((TSCheckBox)control).Checked ? "1" : "0";
                        }
                        else
                        {
                            countParmCode = ((TSEditor)control).Text.ToString();
                        }
                    }
                    else if (countCode == 2)
                    {
                        if (control is TSCheckBox)
                        {
                            countParmValue = ((TSCheckBox)control).Checked ? "1" : "0";
                        }
                        else
                        {
                            countParmValue = ((TSEditor)control).Text.ToString();
                        }
                    }

                    if (countCode == 132 && control is TSCheckBox)
                    {
                        isParamValueChange = ((TSCheckBox)control).Checked;
                    }

                    if (countCode == 131 && control is TSCheckBox)
                    {
                        isFormulaChange = ((TSCheckBox)control).Checked;
                    }

                    if (countCode == 137 && control is TSCheckBox)
                    {
                        WHChange = ((TSCheckBox)control).Checked;
                    }
                }

                // Listeners get the 1 and 2 values before the table is read. Either stays "" when
                // no control carries that marker.
                ParamValueEventArgs argsValue = new ParamValueEventArgs(countParmCode, countParmValue);
                ParamValueChange(sender, argsValue);


                DataTable dt;
                // The table is fetched after ParamValueChange has been raised, so any change a
                // listener made by then is included in what is cleared and sent below.
                this.GetParmValueTable(out dt);



                var nCountCode = 0;

                // The edited row's own marker, again 0 when null. It picks the branch below and
                // decides whether ParamValueChangeChanged is raised.
                if (rowBill["ParmCodeContent"] != DBNull.Value)
                {
                    nCountCode = Convert.ToInt32(rowBill["ParmCodeContent"].ToString().Trim());
                }
                else
                {
                    nCountCode = 0;
                }

                if (trw == 1)
                {
                    // The block runs when the edited row belongs to a group whose box is ticked,
                    // or to none of the three groups. For example, editing a 135 row with only 131
                    // ticked skips the block completely: nothing is cleared and the server is not
                    // called.
                    if ((isParamValueChange && (nCountCode == 135 || nCountCode == 136)) || (isFormulaChange && (nCountCode == 1 || nCountCode == 2)) || (WHChange && (nCountCode == 133 || nCountCode == 134)) || (nCountCode != 135 && nCountCode != 136 && nCountCode != 1 && nCountCode != 2 && nCountCode != 133 && nCountCode != 134))
                    {
                        // Only one group's formulas are cleared: the edited row's group when its
                        // box is ticked, otherwise the first ticked in the order 132, 131, 137.
                        // Blanking both formula columns lets the server derive those rows afresh.
                        if (isParamValueChange && !(isFormulaChange && (nCountCode == 1 || nCountCode == 2)) && !(WHChange && (nCountCode == 133 || nCountCode == 134)))
                        {
                            DataRow[] row = dt.Select("ParmCodeContent in ('135','136')");
                            foreach (var item in row)
                            {
                                item["ParamFormula"] = "";
                                item["BOMDoorParmFormula"] = "";
                            }
                        }
                        else if (isFormulaChange && !(WHChange && (nCountCode == 133 || nCountCode == 134)))
                        {
                            DataRow[] row = dt.Select("ParmCodeContent in ('1','2')");
                            foreach (var item in row)
                            {
                                item["ParamFormula"] = "";
                                item["BOMDoorParmFormula"] = "";
                            }
                        }
                        else if (WHChange)
                        {
                            DataRow[] row = dt.Select("ParmCodeContent in ('133','134')");
                            foreach (var item in row)
                            {
                                item["ParamFormula"] = "";
                                item["BOMDoorParmFormula"] = "";
                            }
                        }

                        // Only codes listed in trv start the recalculation. Other edits may clear
                        // formulas but go no further.
                        if (trv.Contains(ParmCode))
                        {
                            if (this.tre != null)
                            {
                                // tre receives the same table instance that is then sent to the
                                // server.
                                TSParmDataSourceArgs args = new TSParmDataSourceArgs(dt);
                                this.tre(this, args);
                            }

                            {
                                // A one-row table carries the parameter table, the header id, the
                                // edited row's id and code, and the trk flag to the stored
                                // procedure.
                                var pdtParam = new DataTable();
                                pdtParam.Columns.Add("DTParmValue", typeof(DataTable));
                                pdtParam.Columns.Add("BOMDoorHeaderID", typeof(long));
                                pdtParam.Columns.Add("CurrentBOMDoorParmID", typeof(long));
                                pdtParam.Columns.Add("CurrentBOMParmCode", typeof(string));
                                pdtParam.Columns.Add("IsWoodCalculate", typeof(bool));

                                var dr = pdtParam.NewRow();

                                dr["DTParmValue"] = dt;
                                // The header id is read as a string from the page parameters and
                                // converted to the long column type on assignment. It must be
                                // present and numeric, otherwise the exception lands in the catch.
                                dr["BOMDoorHeaderID"] = ((Dictionary<string, string>)this.mPageParam)["BOMDoorHeaderID"];
                                dr["CurrentBOMDoorParmID"] = rowBill["BOMDoorParmID"];
                                dr["CurrentBOMParmCode"] = ParmCode;
                                dr["IsWoodCalculate"] = trk;

                                pdtParam.Rows.Add(dr);

                                DataView dvTemp = null;
                                DataSet dsInfo = null; //返回的数据需要业务人员返回
                                // On return, dvTemp holds the results. Only its first row is used
                                // below.
                                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001806, pdtParam, ref dvTemp, ref dsInfo);

                                // Each returned column whose name is a key in tro overwrites that
                                // editor's text. Columns with no matching editor are ignored.
                                if (dvTemp != null && dvTemp.Count > 0)
                                {
                                    DataColumnCollection tableColumns = dvTemp.Table.Columns;
                                    foreach (DataColumn item in tableColumns)
                                    {
                                        string columnName = item.ColumnName;
                                        if (this.tro.ContainsKey(columnName))
                                        {
                                            ((TSEditor)this.tro[columnName]).Text = dvTemp[0][columnName].ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }





                // With trw at 0 no formulas are cleared. A watched code goes straight to tre and
                // the same server round trip as above.
                if (trw == 0 && trv.Contains(ParmCode))
                {

                    if (this.tre != null)
                    {
                        TSParmDataSourceArgs args = new TSParmDataSourceArgs(dt);
                        this.tre(this, args);
                    }


                    var pdtParam = new DataTable();
                    pdtParam.Columns.Add("DTParmValue", typeof(DataTable));
                    pdtParam.Columns.Add("BOMDoorHeaderID", typeof(long));
                    pdtParam.Columns.Add("CurrentBOMDoorParmID", typeof(long));
                    pdtParam.Columns.Add("CurrentBOMParmCode", typeof(string));
                    pdtParam.Columns.Add("IsWoodCalculate", typeof(bool));

                    var dr = pdtParam.NewRow();

                    dr["DTParmValue"] = dt;
                    dr["BOMDoorHeaderID"] = ((Dictionary<string, string>)this.mPageParam)["BOMDoorHeaderID"];
                    dr["CurrentBOMDoorParmID"] = rowBill["BOMDoorParmID"];
                    dr["CurrentBOMParmCode"] = ParmCode;
                    dr["IsWoodCalculate"] = trk;

                    pdtParam.Rows.Add(dr);

                    DataView dvTemp = null;
                    DataSet dsInfo = null; //返回的数据需要业务人员返回
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001806, pdtParam, ref dvTemp, ref dsInfo);

                    if (dvTemp != null && dvTemp.Count > 0)
                    {
                        DataColumnCollection tableColumns = dvTemp.Table.Columns;
                        foreach (DataColumn item in tableColumns)
                        {
                            string columnName = item.ColumnName;
                            if (this.tro.ContainsKey(columnName))
                            {
                                ((TSEditor)this.tro[columnName]).Text = dvTemp[0][columnName].ToString();
                            }
                        }
                    }

                }

                // Only rows with a positive marker raise ParamValueChangeChanged. A missing
                // NCodeClassID is sent as 0, and the value is the editor's current text.
                if (nCountCode > 0 && editorBill != null)
                {
                    ParamValueChangeEventArgs ParamChangeArgs = new ParamValueChangeEventArgs();
                    ParamChangeArgs.ParmCode = rowBill["BOMParmCode"].ToString().Trim();
                    ParamChangeArgs.ParmCodeContent = nCountCode;
                    ParamChangeArgs.ParmName = rowBill["BOMParmName"].ToString().Trim();
                    ParamChangeArgs.ParmValue = editorBill.Text.ToString();
                    ParamChangeArgs.NCodeClassID = (rowBill["NCodeClassID"] == DBNull.Value) ? 0 : Convert.ToInt32(rowBill["NCodeClassID"]);
                    ParamValueChangeChanged(ParamChangeArgs);
                }

                #endregion


                #region 触发X X17修改H1


                // The code reported to trg starts as the edited code and becomes "H1" when a row
                // marked 17 supplies a size.
                var parmCode = ParmCode;

                string countParmCode_1 = "";
                string countParmCode_2 = "";
                Dictionary<string, string> countParmControl = new Dictionary<string, string>();

                // Size rows are recognised by code W, W1–W15, H or H1–H15, matched in upper case,
                // or by marker 17.
                string[] sizeCodes = new string[]
                {
                    "W", "W1", "W2", "W3", "W4", "W5", "W6", "W7", "W8", "W9", "W10", "W11", "W12", "W13", "W14", "W15",
                    "H", "H1", "H2", "H3", "H4", "H5", "H6", "H7", "H8", "H9", "H10", "H11", "H12", "H13", "H14", "H15"
                };


                // This pass works over the table rows, not the controls. It gathers sizes plus the
                // values marked 3 and 15 for the trg event.
                foreach (DataRow row in dt.Rows)
                {
                    var columnName = row["BOMParmCode"].ToString().Trim();

                    var countParmValue_1 = row["BOMParmValue"].ToString().Trim();

                    var countCode = row["ParmCodeContent"].ToString().Trim();

                    if (sizeCodes.Contains(columnName.ToUpper()) || countCode == "17")
                    {
                        decimal nValue;
                        // Values that do not parse as decimals are skipped without effect on the
                        // other sizes.
                        if (decimal.TryParse(countParmValue_1, out nValue))
                        {
                            // A size equal to zero empties the collection and stops the scan, so
                            // trg is not raised at all. For example, W=1200, H=0 gives no event.
                            if (countParmValue_1.Trim() == "" || nValue == 0M)
                            {
                                countParmControl.Clear();
                                break;
                            }

                            // Sizes are stored formatted with no decimal places. The first row
                            // with a given code wins, and later duplicates are ignored.
                            if (!countParmControl.ContainsKey(columnName))
                            {
                                countParmControl.Add(columnName, nValue.ToString("0"));
                            }

                            // A row marked 17 also fills H1 with its value unless H1 was already
                            // stored, so a later plain H1 row cannot replace it.
                            if (countCode == "17")
                            {
                                parmCode = "H1";
                                if (!countParmControl.ContainsKey("H1"))
                                {
                                    countParmControl.Add("H1", nValue.ToString("0"));
                                }
                            }
                        }
                    }

                    // Markers 3 and 15 are read as raw trimmed text. When several rows share a
                    // marker, the last one is kept.
                    if (countCode == "3")
                    {
                        countParmCode_2 = countParmValue_1;
                    }

                    if (countCode == "15")
                    {
                        countParmCode_1 = countParmValue_1;
                    }
                }


                // trg fires only when at least one non-zero size was collected and the handler is
                // attached. The edit's sender is passed through, not the panel.
                if (trg != null && countParmControl.Keys.Count > 0)
                {
                    var args = new TSSLDoorStructHeaderParamValueArgs(countParmControl, parmCode, countParmCode_2, countParmCode_1);
                    this.trg(sender, args);
                }


                #endregion
            }
            catch (Exception eX)
            {
                TSExceptionMessageBox.Show(eX);
            }
        }

        /// <summary>
        /// 简图取值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="o"></param>
        private void mAutoPanel_SetSelectedImageEvent(object sender, SetSelectedImageEventArgs o)
        {
            try
            {
                // Only the table's schema is touched here. A byte-array MiniImage column is added
                // once so later image values have a place to go, and no image is set.
                if (o.DataRow != null)
                {
                    if (!o.DataRow.Table.Columns.Contains("MiniImage"))
                    {
                        o.DataRow.Table.Columns.Add("MiniImage", typeof(byte[]));
                    }
                }
            }
            catch (Exception argsG)
            {
                TSExceptionMessageBox.Show(argsG);
            }
        }

        /// <summary>
        /// 取长宽参数值并触发参数变化事件
        /// </summary>
        public void ChangeWHValue()
        {
            // Unlike LinkageEvent, both values default to "0" instead of "" when no editor carries
            // marker 1 or 2.
            string countParmCode_1 = "0";
            string countParmCode = "0";

            foreach (Control control in this.tsm.Controls)
            {
                // Controls that are not TSEditor are skipped here. Tick-box markers such as 131,
                // 132 and 137 play no part in this method.
                TSEditor editor = control as TSEditor;
                if (editor == null)
                {
                    continue;
                }

                DataRow row = editor.Tag as DataRow;
                int countCode;
                if (row["ParmCodeContent"] != DBNull.Value)
                {
                    countCode = Convert.ToInt32(row["ParmCodeContent"].ToString().Trim());
                }
                else
                {
                    countCode = 0;
                }

                if (countCode == 1)
                {
                    countParmCode = editor.Text.ToString();
                }
                else if (countCode == 2)
                {
                    countParmCode_1 = editor.Text.ToString();
                }
            }
            // The panel itself is passed as sender, so listeners cannot tell which editor, if any,
            // caused the event.
            var argsValue = new ParamValueEventArgs(countParmCode, countParmCode_1);
            ParamValueChange(this, argsValue);
        }
    }
}
