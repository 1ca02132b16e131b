/*
 * Reacts to edits of parameter controls on the panel and refreshes dependent values.
 * ctl_TSControlClick reads the panel's controls for the content-code 1 and 2 values and three
 * checkbox flags, and raises the value-changed event. It then takes the parameter table from
 * GetParmValueTable and may clear one group of formulas. For listed codes it sends the table to
 * stored procedure 1001806 and copies the first result row into the expand editors. Finally it
 * raises a per-parameter change event, calls UpdateRelatedParm and gathers W/H size values for a
 * header event. ChangeWHValue re-raises the value event on demand, and ctl_SetSelectedImage makes
 * sure the selected row's table has a MiniImage column.
 */
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.CM.ParmModule
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using ZalveZa.CM.Args;
    using ZalveZa.CM.Controls;
    using ZalveZa.Controls;
    using ZalveZa.PageCommon;
    using ZalveZa.SLDBAction.IArgs;
    using ZalveZa.UIControl;
    using ZalveZa.UIBase_Perm.Controls;

    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// The first parameter is the sender and must be an ITSEditorNew Control whose Tag is a
        /// DataRow with BOMParmCode, ParmCodeContent, BOMDoorParmID, BOMParmName and NCodeClassID
        /// columns. Any exception, including a failed cast, is logged by the catch, and the
        /// remaining steps are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ctl_TSControlClick(object e, EventArgs o)
        {
            try
            {
                // flag, flag2 and flag3 take the Checked state of the checkboxes with content
                // codes 132, 131 and 137. Each stays false when no such checkbox is on the panel.
                bool flag = false;
                bool flag2 = false;
                bool flag3 = false;
                ITSEditorNew key = (ITSEditorNew) e;
                DataRow tag = ((Control) key).Tag as DataRow;
                string strControlValue = "";
                string strPartValue = "";
                string caption = tag["BOMParmCode"].ToString().Trim();
                // Every control in panelEx_ParmsTop needs a DataRow Tag, or the lookup below
                // throws and the handler stops. When several controls share a content code, the
                // last one in the collection sets the value.
                foreach (Control ctlParent in this.panelEx_ParmsTop.Controls)
                {
                    if (ctlParent == null)
                    {
                        continue;
                    }
                    DataRow dataRow = ctlParent.Tag as DataRow;
                    // A DBNull content code counts as 0. Non-numeric text makes Convert.ToInt32
                    // throw, which ends the handler in the catch.
                    int nameValue = (dataRow["ParmCodeContent"] != DBNull.Value) ? Convert.ToInt32(dataRow["ParmCodeContent"].ToString().Trim()) : 0;
                    if (nameValue == 1)
                    {
                        if (ctlParent is TSCheckBox)
                        {
                            strControlValue = ((TSCheckBox) ctlParent).Checked ? "1" : "0";
                        }
                        else
                        {
                            // Content code 1 is the width value and 2 the part value; a checkbox
                            // sets the value for its own code as "1" or "0".
                            strControlValue = ((TSEditor) ctlParent).Value4DB.ToString();
                        }
                    }
                    else if (nameValue == 2)
                    {
                        if (ctlParent is TSCheckBox)
                        {
                            strPartValue = ((TSCheckBox) ctlParent).Checked ? "1" : "0";
                        }
                        else
                        {
                            // A control with content code 1 or 2 that is not a TSCheckBox must be
                            // a TSEditor, or the cast throws.
                            strPartValue = ((TSEditor) ctlParent).Value4DB.ToString();
                        }
                    }
                    else if (nameValue == 132)
                    {
                        if (ctlParent is TSCheckBox)
                        {
                            flag = ((TSCheckBox) ctlParent).Checked;
                        }
                    }
                    else if (nameValue == 131)
                    {
                        if (ctlParent is TSCheckBox)
                        {
                            flag2 = ((TSCheckBox) ctlParent).Checked;
                        }
                    }
                    else if (nameValue == 137)
                    {
                        if (ctlParent is TSCheckBox)
                        {
                            flag3 = ((TSCheckBox) ctlParent).Checked;
                        }
                    }
                }
                // This event is raised on every call, whichever control changed, before any
                // formula clearing or procedure refresh happens.
                ParamValueEventArgs valueArgs = new ParamValueEventArgs(strControlValue, strPartValue);
                this.OnParmValueChangedEvent(e, valueArgs);
                DataTable dataTable;
                this.GetParmValueTable(out dataTable);
                // This is the content code of the edited control itself, and it decides which
                // checkbox group applies below.
                int parmCodeContent = (tag["ParmCodeContent"] != DBNull.Value) ? Convert.ToInt32(tag["ParmCodeContent"].ToString().Trim()) : 0;
                if (this.mlSelectItemId == 1L)
                {
                    // The block runs when the edited parameter is in a group whose checkbox is
                    // checked (132 gates 135/136, 131 gates 1/2, 137 gates 133/134), or when it is
                    // in none of those six codes. For example, editing code 1 while the 131 box is
                    // unchecked skips both the formula clearing and the procedure refresh.
                    if ((flag && ((parmCodeContent == 135) || (parmCodeContent == 136)))
                        || (flag2 && ((parmCodeContent == 1) || (parmCodeContent == 2)))
                        || (flag3 && ((parmCodeContent == 133) || (parmCodeContent == 134)))
                        || ((parmCodeContent != 135) && (parmCodeContent != 136) && (parmCodeContent != 1) && (parmCodeContent != 2) && (parmCodeContent != 133) && (parmCodeContent != 134)))
                    {
                        // Only one group of formulas is cleared per call: the edited parameter's
                        // group when its box is checked, otherwise the 132 group wins over 131,
                        // and 131 over 137.
                        if (flag && !(flag2 && ((parmCodeContent == 1) || (parmCodeContent == 2))) && !(flag3 && ((parmCodeContent == 133) || (parmCodeContent == 134))))
                        {
                            // Both formula columns are blanked for every matching row of the
                            // parameter table.
                            foreach (DataRow row in dataTable.Select("ParmCodeContent in ('135','136')"))
                            {
                                row["ParamFormula"] = "";
                                row["BOMDoorParmFormula"] = "";
                            }
                        }
                        else if (flag2 && !(flag3 && ((parmCodeContent == 133) || (parmCodeContent == 134))))
                        {
                            // Example: with the 132 and 131 boxes both checked, editing code 1
                            // fails the first test and lands here, so only the code 1 and 2
                            // formulas are cleared.
                            foreach (DataRow row in dataTable.Select("ParmCodeContent in ('1','2')"))
                            {
                                row["ParamFormula"] = "";
                                row["BOMDoorParmFormula"] = "";
                            }
                        }
                        else if (flag3)
                        {
                            foreach (DataRow row in dataTable.Select("ParmCodeContent in ('133','134')"))
                            {
                                row["ParamFormula"] = "";
                                row["BOMDoorParmFormula"] = "";
                            }
                        }
                        // Codes are matched upper-cased, so the list held in _liSLParamCode is expected to
                        // contain upper-case codes.
                        if (this._liSLParamCode.Contains(caption.ToUpper()))
                        {
                            // Subscribers get the same table instance that is then placed in the
                            // DTParmValue cell, and they get it before the procedure runs.
                            if (this.TSParmDataSourceEvent != null)
                            {
                                TSParmDataSourceArgs args = new TSParmDataSourceArgs(dataTable);
                                this.TSParmDataSourceEvent(this, args);
                            }
                            // A one-row table carries the whole parameter table as a single cell
                            // value, plus the context for the procedure. mPageParam must be a
                            // Dictionary<string, string> holding BOMDoorHeaderID, or the cast or
                            // lookup throws. The header ID text is converted into the long column,
                            // so it must be numeric text.
                            DataTable table = new DataTable();
                            table.Columns.Add("DTParmValue", typeof(DataTable));
                            table.Columns.Add("BOMDoorHeaderID", typeof(long));
                            table.Columns.Add("CurrentBOMDoorParmID", typeof(long));
                            table.Columns.Add("CurrentBOMParmCode", typeof(string));
                            table.Columns.Add("IsWoodCalculate", typeof(bool));
                            DataRow row4 = table.NewRow();
                            row4["DTParmValue"] = dataTable;
                            row4["BOMDoorHeaderID"] = ((Dictionary<string, string>) this.mPageParam)["BOMDoorHeaderID"];
                            row4["CurrentBOMDoorParmID"] = tag["BOMDoorParmID"];
                            row4["CurrentBOMParmCode"] = caption;
                            row4["IsWoodCalculate"] = this._DisplayExpandPanelInvoker;
                            table.Rows.Add(row4);
                            DataView bindingSource = null;
                            DataSet data = null;
                            // ExecuteSP fills bindingSource through the ref argument. A null or
                            // empty result leaves every expand editor unchanged.
                            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001806, table, ref bindingSource, ref data);
                            // Only the first returned row is applied, and only to columns that
                            // name an editor in _dic_Param_ExpandControl; other columns are ignored.
                            if ((bindingSource != null) && (bindingSource.Count > 0))
                            {
                                foreach (DataColumn column in bindingSource.Table.Columns)
                                {
                                    // Each matching dictionary entry is cast to TSEditor, so an
                                    // entry of any other type throws and ends the handler.
                                    if (this._dic_Param_ExpandControl.ContainsKey(column.ColumnName))
                                    {
                                        ((TSEditor) this._dic_Param_ExpandControl[column.ColumnName]).Value4DB = bindingSource[0][column.ColumnName];
                                    }
                                }
                            }
                        }
                    }
                }
                // When mlSelectItemId is 0 the refresh runs for every listed code without the checkbox gate;
                // for any other value of mlSelectItemId besides 0 and 1 it never runs.
                if ((this.mlSelectItemId == 0L) && this._liSLParamCode.Contains(caption.ToUpper()))
                {
                    // This repeats the refresh above: the source event, the request row, procedure
                    // 1001806 and the first-row copy into the expand editors.
                    if (this.TSParmDataSourceEvent != null)
                    {
                        TSParmDataSourceArgs args2 = new TSParmDataSourceArgs(dataTable);
                        this.TSParmDataSourceEvent(this, args2);
                    }
                    DataTable table = new DataTable();
                    table.Columns.Add("DTParmValue", typeof(DataTable));
                    table.Columns.Add("BOMDoorHeaderID", typeof(long));
                    table.Columns.Add("CurrentBOMDoorParmID", typeof(long));
                    table.Columns.Add("CurrentBOMParmCode", typeof(string));
                    table.Columns.Add("IsWoodCalculate", typeof(bool));
                    DataRow row4 = table.NewRow();
                    row4["DTParmValue"] = dataTable;
                    row4["BOMDoorHeaderID"] = ((Dictionary<string, string>) this.mPageParam)["BOMDoorHeaderID"];
                    row4["CurrentBOMDoorParmID"] = tag["BOMDoorParmID"];
                    row4["CurrentBOMParmCode"] = caption;
                    row4["IsWoodCalculate"] = this._DisplayExpandPanelInvoker;
                    table.Rows.Add(row4);
                    DataView bindingSource = null;
                    DataSet data = null;
                    PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001806, table, ref bindingSource, ref data);
                    if ((bindingSource != null) && (bindingSource.Count > 0))
                    {
                        foreach (DataColumn column in bindingSource.Table.Columns)
                        {
                            if (this._dic_Param_ExpandControl.ContainsKey(column.ColumnName))
                            {
                                ((TSEditor) this._dic_Param_ExpandControl[column.ColumnName]).Value4DB = bindingSource[0][column.ColumnName];
                            }
                        }
                    }
                }
                // The per-parameter change event is raised only for positive content codes, so a
                // control whose content code is DBNull or 0 does not report here.
                if ((parmCodeContent > 0) && (key != null))
                {
                    ParamValueChangeEventArgs changeArgs = new ParamValueChangeEventArgs();
                    changeArgs.ParmCode = tag["BOMParmCode"].ToString().Trim();
                    changeArgs.ParmCodeContent = parmCodeContent;
                    changeArgs.ParmName = tag["BOMParmName"].ToString().Trim();
                    changeArgs.ParmValue = key.Value4DB.ToString();
                    // A DBNull class ID is sent as 0.
                    changeArgs.NCodeClassID = (tag["NCodeClassID"] == DBNull.Value) ? 0 : Convert.ToInt32(tag["NCodeClassID"]);
                    this.OnTSParamValueChanged(changeArgs);
                }
                // UpdateRelatedParm receives the edited code before caption can be replaced with
                // "H1" in the size scan below.
                UpdateRelatedParm(caption);
                string strContent15Value = "";
                string strContent3Value = "";
                Dictionary<string, string> mCtlDict = new Dictionary<string, string>();
                // Codes are compared upper-cased against this list. A row with content code 17
                // also counts as a size parameter whatever its code.
                string[] whParmCodes = new string[]
                {
                    "W", "W1", "W2", "W3", "W4", "W5", "W6", "W7", "W8", "W9", "W10", "W11", "W12", "W13", "W14", "W15",
                    "H", "H1", "H2", "H3", "H4", "H5", "H6", "H7", "H8", "H9", "H10", "H11", "H12", "H13", "H14", "H15"
                };
                foreach (DataRow row5 in dataTable.Rows)
                {
                    string strParmCode = row5["BOMParmCode"].ToString().Trim();
                    string strParmValue = row5["BOMParmValue"].ToString().Trim();
                    string strParmCodeContent = row5["ParmCodeContent"].ToString().Trim();
                    // Only rows that are size parameters and whose value parses as a decimal take
                    // part in the size collection. Other rows are passed over for it but still
                    // feed the code 3 and 15 captures.
                    bool isSizeParm = (Array.IndexOf(whParmCodes, strParmCode.ToUpper()) >= 0) || (strParmCodeContent == "17");
                    decimal num2;
                    if (isSizeParm && decimal.TryParse(strParmValue, out num2))
                    {
                        // A size value of zero clears everything collected and stops the scan. For
                        // example, W=1200 with H=0 raises no header event, and rows after H no
                        // longer feed the code 3 and 15 captures.
                        if ((strParmValue.Trim() == "") || (num2 == 0M))
                        {
                            mCtlDict.Clear();
                            break;
                        }
                        if (!mCtlDict.ContainsKey(strParmCode))
                        {
                            // Values are formatted with no decimals, so 1200.6 is stored as
                            // "1201". Only the first occurrence of a code is kept.
                            mCtlDict.Add(strParmCode, num2.ToString("0"));
                        }
                        if (strParmCodeContent == "17")
                        {
                            // A content-17 row is stored under its own code and also under H1
                            // unless H1 is already present, and caption becomes "H1" for the
                            // header event.
                            caption = "H1";
                            if (!mCtlDict.ContainsKey("H1"))
                            {
                                mCtlDict.Add("H1", num2.ToString("0"));
                            }
                        }
                    }
                    // These branches capture the values the header handler receives for content
                    // codes 3 and 15.
                    if (strParmCodeContent == "3")
                    {
                        // If several rows carry code 3 or code 15, the last one scanned before any
                        // early break supplies the value.
                        strContent3Value = strParmValue;
                    }
                    else if (strParmCodeContent == "15")
                    {
                        strContent15Value = strParmValue;
                    }
                }
                // The header event is raised only when at least one non-zero size value was
                // collected, and it passes the original editor as sender.
                if ((this.TSSLDoorStructHeaderParamValueChanged != null) && (mCtlDict.Keys.Count > 0))
                {
                    TSSLDoorStructHeaderParamValueArgs args3 = new TSSLDoorStructHeaderParamValueArgs(mCtlDict, caption, strContent3Value, strContent15Value);
                    this.TSSLDoorStructHeaderParamValueChanged(e, args3);
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and not rethrown. Anything already done, such as cleared
                // formulas or raised events, stays in effect.
                ClientLogger.ClientLog(exception);
            }
        }

        /// <summary>
        /// The sender is taken as a TSEditor. Any other sender gives null, Focus throws, and the
        /// exception is only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ctl_SetSelectedImage(object e, SetSelectedImageEventArgs o)
        {
            try
            {
                TSEditor editor = e as TSEditor;
                editor.Focus();
                // The column is only added when missing, and no image value is written here. A
                // null ValueDataRow leaves the table untouched.
                if (o.ValueDataRow != null)
                {
                    if (!o.ValueDataRow.Table.Columns.Contains("MiniImage"))
                    {
                        o.ValueDataRow.Table.Columns.Add("MiniImage", typeof(byte[]));
                    }
                }
            }
            catch (Exception exception)
            {
                ClientLogger.ClientLog(exception);
            }
        }

        /// <summary>
        /// Controls that are not TSEditor are skipped. The values for content codes 1 and 2 default
        /// to "0" when no such editor exists, and the panel itself is passed as sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeWHValue()
        {
            string strWValue = "0";
            string strHValue = "0";
            foreach (Control control in this.panelEx_ParmsTop.Controls)
            {
                TSEditor editor = control as TSEditor;
                if (editor == null)
                {
                    continue;
                }
                DataRow dataRow = editor.Tag as DataRow;
                // There is no try/catch here, so a missing DataRow Tag or a non-numeric content
                // code throws to the caller.
                int nameValue = (dataRow["ParmCodeContent"] != DBNull.Value) ? Convert.ToInt32(dataRow["ParmCodeContent"].ToString().Trim()) : 0;
                if (nameValue == 1)
                {
                    strWValue = editor.Value4DB.ToString();
                }
                else if (nameValue == 2)
                {
                    strHValue = editor.Value4DB.ToString();
                }
            }
            ParamValueEventArgs args = new ParamValueEventArgs(strWValue, strHValue);
            this.OnParmValueChangedEvent(this, args);
        }
    }
}
