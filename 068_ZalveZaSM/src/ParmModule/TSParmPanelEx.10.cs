/*
 * Manages parameter editors laid out on a draggable panel grid: it builds editor controls from
 * parameter rows, removes them while closing the gap they leave, and works out which parameters
 * other formulas refer to. BuildControls creates and wires each editor, then calls
 * RebuildCalculateCondition, which scans formulas of rows with use type 2 for identifiers naming
 * panel parameters and stores them in _referenceEditors. Removing an editor enables the save and
 * recalculate links and sets _rebuildCaling. SetReferenceCalculate and
 * DoReCalculateAndCheckParmCodeActive act only while _caling is set, classifying each editor in
 * _dictNameEditor by the type GetParmTypeByFormula derives from its row's ParmCodeContent.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using System.Data;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// Joins the BOMDoorParmID of every editor placed on the panel, in DictControlRect
        /// enumeration order; editors whose rows hold 5, DBNull and 9 give "5,9", and an empty
        /// panel gives "".
        /// </summary>
        private string GetShowParmIDs()
        {
            string str = "";
            foreach (var pair in panelMove.DictControlRect)
            {
                // Each key of DictControlRect is taken as a TSParmEditor whose ParmID must be
                // present in DictControlParm.
                DataRow ctlParmRow = this.DictControlParm[(pair.Key as TSParmEditor).ParmID] as DataRow;
                if (ctlParmRow["BOMDoorParmID"] != System.DBNull.Value)
                {
                    if (str != "")
                    {
                        str = str + ",";
                    }
                    str = str + ctlParmRow["BOMDoorParmID"];
                }
            }
            return str;
        }

        /// <summary>
        /// Creates one panel editor per parameter row, skipping rows whose trimmed BOMParmCode
        /// already has an entry in _referenceParmEditors, so repeated calls with overlapping rows
        /// add only new codes.
        /// </summary>
        private void BuildControls(List<DataRow> source)
        {
            foreach (DataRow controlParmRow in source)
            {
                string BOMParmCode = controlParmRow["BOMParmCode"].ToString().TrimEnd();
                // Trailing spaces are trimmed first, so "W  " and "W" share one key.
                string key = "ParmCode" + BOMParmCode;
                if (!this._referenceParmEditors.ContainsKey(key))
                {
                    ITSEditor ctl = this.GetParmEditorFromControlParm(controlParmRow);
                    // The editor is registered before its type is checked, so one that is none of
                    // the three handled types is still recorded here but never placed on the
                    // panel.
                    this._referenceParmEditors.Add(key, ctl);
                    TSParmEditor ctlParml = null;
                    // ITSEditorNew is tested first, so a control implementing it is wrapped
                    // through that constructor even if it is also a text box or check box.
                    if (ctl is ITSEditorNew)
                    {
                        if ((ctl as ITSEditorNew).CaculateCanEdit)
                        {
                            ctl.CaptionForeColor = System.Drawing.Color.Blue;
                        }
                        ctlParml = new TSParmEditor((ctl as ITSEditorNew), EditorMode.Edit);
                    }
                    else if (ctl is TSTextBox)
                    {
                        ctlParml = new TSParmEditor((ctl as TSTextBox), EditorMode.Edit);
                    }
                    else if (ctl is TSCheckBox)
                    {
                        ctlParml = new TSParmEditor((ctl as TSCheckBox), EditorMode.Edit);
                    }
                    if (ctlParml != null)
                    {
                        // The wrapper's drag, remove and edit events are routed back to this
                        // panel; RemoveCurrentParmEditorEvent handles removal.
                        ctlParml.EndDragDropEvent += new EndDragDropHandle(this.EndDrapDropEvent);
                        ctlParml.AfterRemoveParmEditorEvent += new EventHandler(this.RemoveCurrentParmEditorEvent);
                        ctlParml.EditParamClick += new TSParmEditor.EditParamEventHandler(this.ctlParm_EditParamClick);
                        ctlParml.EditParamLimitClick += new TSParmEditor.EditParamEventHandler(this.ctlParm_EditParamLimitClick);
                        this.panelMove.InsertNewControl(ctlParml, 2);
                    }
                }
            }
            // These run even when source is empty, so the links are shown and the
            // referenced-parameter list is rebuilt on every call.
            this.llSaveBoomParms.Visible = true;
            this.llReCalculate.Visible = true;
            this.RebuildCalculateCondition();
        }

        /// <summary>
        /// Handles an editor's remove request by taking it off the grid and its index map, then
        /// shifting the control that follows it in tab order into the freed cell.
        /// </summary>
        private void RemoveCurrentParmEditorEvent(object sender, EventArgs e)
        {
            try
            {
                // Drag visuals are suppressed during removal; the finally block restores this flag
                // and clears AddControlOnCurrentCell even when an exception is logged.
                this.panelMove.DoBeginDragInvisible = true;
                TSParmEditor ctlParml = (TSParmEditor)sender;
                string str = (this.DictControlParm[ctlParml.ParmID] as DataRow)["BOMParmCode"].ToString().TrimEnd(new char[0]);
                Control c = this.panelMove.GetNextControl(ctlParml, true);
                if (c != null)
                {
                    if (this.panelMove.DictControlRect.ContainsKey(ctlParml))
                    {
                        MyRectangle rect = this.panelMove.DictControlRect[ctlParml];
                        this.panelMove.DictControlRect.Remove(ctlParml);
                        this.panelMove.Controls.Remove(ctlParml);
                        this.panelMove.DictCtlIndex.Remove(rect.Index);
                        // Moving the next control to the removed editor's row and column lets
                        // later editors close the gap instead of leaving an empty cell.
                        this.panelMove.MoveForward(c, rect.Row, rect.Column, MoveForward.Right);
                        llReCalculate.Enabled = true;
                        llSaveBoomParms.Enabled = true;
                        // The links and _rebuildCaling change only when the editor was actually
                        // found in DictControlRect.
                        this._rebuildCaling = true;
                    }
                }
                else if (this.panelMove.DictControlRect.ContainsKey(ctlParml))
                {
                    MyRectangle rect = this.panelMove.DictControlRect[ctlParml];
                    this.panelMove.DictControlRect.Remove(ctlParml);
                    this.panelMove.Controls.Remove(ctlParml);
                    this.panelMove.DictCtlIndex.Remove(rect.Index);
                    llReCalculate.Enabled = true;
                    llSaveBoomParms.Enabled = true;
                    this._rebuildCaling = true;
                }
            }
            catch (Exception exception)
            {
                this.LogError(exception);
            }
            finally
            {
                this.panelMove.AddControlOnCurrentCell = false;
                this.panelMove.DoBeginDragInvisible = false;
            }
        }

        /// <summary>
        /// Recomputes _referenceEditors, the lowercase codes of panel parameters used by some
        /// formula. The first pass collects every code in the value table; the second reads
        /// formulas only from rows whose DoorParmUseType is 2 (DBNull counts as 0 and is skipped),
        /// choosing ParamFormula when UseSpecialParmFormula is true and BOMDoorParmFormula
        /// otherwise.
        /// </summary>
        private void RebuildCalculateCondition()
        {
            DataTable dataTable;
            this.GetParmValueTable(out dataTable);
            List<string> curPanelParmIDs = new List<string>();
            List<string> referenceEditors = new List<string>();
            foreach (DataRow parmRow in dataTable.Rows)
            {
                string BOMParmCode = parmRow["BOMParmCode"].ToString().TrimEnd(new char[0]);
                curPanelParmIDs.Add(BOMParmCode.ToLower());
            }
            foreach (DataRow parmRow in dataTable.Rows)
            {
                bool useSPData;
                if (parmRow["UseSpecialParmFormula"] == System.DBNull.Value)
                    useSPData = false;
                else
                    useSPData = Convert.ToBoolean(parmRow["UseSpecialParmFormula"]);
                int useType = !(parmRow["DoorParmUseType"] == DBNull.Value) ? Convert.ToInt32(parmRow["DoorParmUseType"]) : 0;
                if (useType != 2)
                {
                    continue;
                }
                string formula;
                if (useSPData)
                    formula = parmRow["ParamFormula"].ToString().TrimEnd(new char[0]);
                else
                    formula = parmRow["BOMDoorParmFormula"].ToString().TrimEnd(new char[0]);
                // Matches identifiers that start with a Latin letter, underscore or CJK character,
                // followed by those or digits; "W*2+H_1" yields "W" and "H_1", and "2W" yields
                // "W".
                Regex regex = new Regex("[A-Za-z_\\u4E00-\\uFA29]+[0-9A-Za-z_\\u4E00-\\uFA29]*", RegexOptions.IgnoreCase);
                for (Match match = regex.Match(formula); match.Success; match = match.NextMatch())
                {
                    string word = match.Value;
                    // Lowercasing both sides makes the lookup case-insensitive; each code is added
                    // once, in order of first appearance across all formulas.
                    if (curPanelParmIDs.Contains(word.ToLower()) && !referenceEditors.Contains(word.ToLower()))
                    {
                        referenceEditors.Add(word.ToLower());
                    }
                }
            }
            // Replaces the previous list rather than merging into it.
            this._referenceEditors = referenceEditors;
        }

        /// <summary>
        /// Same identifier scan against a supplied list, which must already be lowercase because
        /// each match is lowercased before lookup; "A+a*B" with ["a","b"] returns ["a","b"].
        /// </summary>
        private List<string> GetCalculateParmEditorsFromParmFormula(string formula, List<string> parmCodes)
        {
            List<string> result = new List<string>();
            Regex regex = new Regex("[A-Za-z_\\u4E00-\\uFA29]+[0-9A-Za-z_\\u4E00-\\uFA29]*", RegexOptions.IgnoreCase);
            for (Match match = regex.Match(formula); match.Success; match = match.NextMatch())
            {
                string word = match.Value;
                if (parmCodes.Contains(word.ToLower()) && !result.Contains(word.ToLower()))
                {
                    result.Add(word.ToLower());
                }
            }
            return result;
        }

        /// <summary>
        /// Sets check boxes of types 131, 132 and 137 so only the passed type can be checked: with
        /// 132 and calculate true, 132 editors are checked and 131 and 137 editors cleared; with
        /// calculate false all three groups are cleared. Other types, or _caling unset, change
        /// nothing.
        /// </summary>
        private void SetReferenceCalculate(int parmType, bool calculate)
        {
            if (!this._caling)
            {
                return;
            }
            if (parmType != 131 && parmType != 132 && parmType != 137)
            {
                return;
            }
            bool c137 = parmType == 137 & calculate;
            bool c132 = parmType == 132 & calculate;
            bool c131 = parmType == 131 & calculate;
            foreach (KeyValuePair<string, ITSEditor> pair in this._dictNameEditor)
            {
                ITSEditor ctl = pair.Value;
                DataRow curParm = null;
                if (ctl is ITSEditorNew)
                {
                    curParm = this.GetRowFromITSEditorNew(ctl as ITSEditorNew) as DataRow;
                }
                else if (ctl is TSTextBox)
                {
                    curParm = this.GetRowFromITSEditorNew(ctl as TSTextBox) as DataRow;
                }
                else if (ctl is TSCheckBox)
                {
                    curParm = this.GetRowFromITSEditorNew(ctl as TSCheckBox) as DataRow;
                }
                int paramType;
                // DBNull content counts as type 0, which matches none of the three groups.
                if (curParm["ParmCodeContent"] == System.DBNull.Value)
                    paramType = 0;
                else
                    paramType = this.GetParmTypeByFormula(curParm["ParmCodeContent"].ToString().TrimEnd(new char[0]));
                // These editors are treated as TSCheckBox; detaching CheckedChanged around the
                // assignment keeps this programmatic change from firing
                // ReferenceEditors_CheckedChanged.
                if (paramType == 137)
                {
                    (ctl as TSCheckBox).CheckedChanged -= new EventHandler(this.ReferenceEditors_CheckedChanged);
                    (ctl as TSCheckBox).Checked = c137;
                    (ctl as TSCheckBox).CheckedChanged += new EventHandler(this.ReferenceEditors_CheckedChanged);
                }
                if (paramType == 131)
                {
                    (ctl as TSCheckBox).CheckedChanged -= new EventHandler(this.ReferenceEditors_CheckedChanged);
                    (ctl as TSCheckBox).Checked = c131;
                    (ctl as TSCheckBox).CheckedChanged += new EventHandler(this.ReferenceEditors_CheckedChanged);
                }
                if (paramType == 132)
                {
                    (ctl as TSCheckBox).CheckedChanged -= new EventHandler(this.ReferenceEditors_CheckedChanged);
                    (ctl as TSCheckBox).Checked = c132;
                    (ctl as TSCheckBox).CheckedChanged += new EventHandler(this.ReferenceEditors_CheckedChanged);
                }
            }
        }

        /// <summary>
        /// While _caling is set, groups the editors in _dictNameEditor into idPanels by the type
        /// derived from their row's ParmCodeContent.
        /// </summary>
        private void DoReCalculateAndCheckParmCodeActive()
        {
            if (!this._caling)
            {
                return;
            }
            Dictionary<int, ITSEditor> idPanels = new Dictionary<int, ITSEditor>();
            foreach (KeyValuePair<string, ITSEditor> pair in this._dictNameEditor)
            {
                ITSEditor ctl = pair.Value;
                DataRow row = null;
                if (ctl is ITSEditorNew)
                {
                    row = this.GetRowFromITSEditorNew(ctl as ITSEditorNew) as DataRow;
                }
                else if (ctl is TSTextBox)
                {
                    row = this.GetRowFromITSEditorNew(ctl as TSTextBox) as DataRow;
                }
                else if (ctl is TSCheckBox)
                {
                    row = this.GetRowFromITSEditorNew(ctl as TSCheckBox) as DataRow;
                }
                int idx;
                if (row["ParmCodeContent"] == System.DBNull.Value)
                    idx = 0;
                else
                    idx = this.GetParmTypeByFormula(row["ParmCodeContent"].ToString().TrimEnd(new char[0]));
                // Rows with no ParmCodeContent or a non-positive type are left out.
                if (idx <= 0)
                {
                    continue;
                }
                // Only the first editor met for each type is kept.
                if (!idPanels.ContainsKey(idx))
                {
                    idPanels.Add(idx, ctl);
                }
            }
        }
    }
}
