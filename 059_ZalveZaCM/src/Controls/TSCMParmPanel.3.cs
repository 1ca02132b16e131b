/*
 * Handles events from the panel's parameter editors and turns their current values into a table.
 * Each editor carries a DataRow in its Tag, and every method reads fields such as ParmCodeContent,
 * BOMParmCode and BOMDoorParmID from that row rather than from the control. Check-box changes feed
 * UpdateUI, which shows or hides the check boxes in mdl coded 131, 132 and 137 when mdn is set.
 * Double-clicks on editors coded 138 to 141 gather values and names from the editors in mcz and
 * raise the add-price event. GetParmValueTable walks mcz to build one row per editor and rebuilds
 * mdd as a lookup from parameter code to control.
 */
namespace ZalveZa.CM.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using ZalveZa.Controls;
    using ZalveZa.UIBase_Perm.Controls;
    using ZalveZa.UIControl;

    public partial class TSCMParmPanel : UserControl
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private Dictionary<string, Control> mdd;
        #region 事件声明

        /// <summary>
        /// Invokes mdj only when it has subscribers and passes the caller's sender through
        /// unchanged; derived classes can override this to intercept the notification.
        /// </summary>
        protected virtual void OnParmValueChangedEvent(object sender, ParamValueEventArgs args)
        {
            if (this.mdj != null)
            {
                this.mdj(sender, args);
            }
        }

        /// <summary>
        /// Unlike OnParmValueChangedEvent, this reports the panel itself as sender rather than the
        /// editor that changed.
        /// </summary>
        protected virtual void OnTSParamValueChanged(ParamValueChangeEventArgs e)
        {
            if (this.mdi != null)
            {
                this.mdi(this, e);
            }
        }

        /// <summary>
        ///  纵门不存在表定义事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void zongmenIsNotInTableDefine_PromptBizObjCreated(object e, PromptBizObjCreatedArgs o)
        {
            // The sender must be an ITSEditorNew; any other type throws here, before the try, so
            // HandleException never sees that failure.
            ITSEditorNew _Editor = (ITSEditorNew)e;
            try
            {
                // The handler detaches itself before setting the criteria, so a
                // PromptBizObjCreated raised while CriteriaCustomer is assigned does not re-enter
                // it. The finally block reattaches it, so the editor keeps its subscription even
                // when GetCondition throws.
                _Editor.PromptBizObjCreated -= new PromptBizObjCreatedEventHandler(zongmenIsNotInTableDefine_PromptBizObjCreated);
                o.CriteriaCustomer = GetCondition(_Editor);
            }
            catch (Exception _e)
            {
                this.HandleException(_e);
            }
            finally
            {
                _Editor.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(zongmenIsNotInTableDefine_PromptBizObjCreated);
            }
        }

        private string GetCondition(ITSEditorNew e)
        {
            // The lookup key joins mcx and the row's BOMDoorParmID with a comma; for example, if
            // mcx renders as 7 and the ID is 42, the key is "7,42". A DBNull ID or a Tag that is
            // not a DataRow throws, and the caller reports that through HandleException.
            string key = this.mcx + "," + Convert.ToInt64((e.Tag as DataRow)["BOMDoorParmID"]);

            if (this.mdp.ContainsKey(key))
            {
                return this.mdp[key];
            }

            // Keys absent from mdp yield an empty criteria string rather than null.
            return "";
        }

        /// <summary>
        /// 参数值变化时的事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void parmCheck_Click(object e, EventArgs o)
        {

            try
            {
                TSCheckBox _checkBox = (TSCheckBox)e;
                DataRow rw = _checkBox.Tag as DataRow;
                // A DBNull ParmCodeContent becomes 0, which UpdateUI ignores because it reacts
                // only to 131, 132 and 137. A non-numeric value throws and is reported through
                // HandleException.
                int ParmCodeContent = (rw.ItemArray[(rw.Table.Columns.IndexOf("ParmCodeContent"))] != System.DBNull.Value) ? Convert.ToInt32(rw.ItemArray[(rw.Table.Columns.IndexOf("ParmCodeContent"))].ToString().Trim()) : ((int)0);
                this.UpdateUI(ParmCodeContent, _checkBox.Checked);
            }
            catch (Exception _e)
            {
                this.HandleException(_e);
            }
        }

        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void ItemDoubleClick(object e, EventArgs o)
        {

            DataRow rw = null;
            try
            {
                rw = ((ITSEditorNew)e).Tag as DataRow;
                int ParmCodeContent = (rw.ItemArray[(rw.Table.Columns.IndexOf("ParmCodeContent"))] != System.DBNull.Value) ? Convert.ToInt32(rw.ItemArray[(rw.Table.Columns.IndexOf("ParmCodeContent"))]) : (0);
                // Only editors whose own code lies in 138 to 141 inclusive raise the event; any
                // other double-click does nothing.
                if (ParmCodeContent >= 138
                    && ParmCodeContent <= 141)
                {
                    string ParmDoorPriceAddMinusValue1 = "";
                    string ParmDoorPriceAddMinusValue2 = "";
                    string ParmDoorPriceAddMinusValue3 = "";
                    string ParmDoorPriceAddMinusValue4 = "";
                    string ParmDoorPriceAddMinusValue5 = "";
                    string ParmDoorPriceAddMinusName1 = "";
                    string ParmDoorPriceAddMinusName2 = "";
                    string ParmDoorPriceAddMinusName3 = "";
                    string ParmDoorPriceAddMinusName4 = "";
                    string ParmDoorPriceAddMinusName5 = "";

                    // Every editor in mcz is scanned, not just the clicked one, so the event
                    // carries the current values of all four coded editors at once. If two editors
                    // share a code, the later one in mcz overwrites the earlier.
                    foreach (ITSEditor parmEditor in mcz)
                    {
                        Control ctl = (Control)parmEditor;

                        if (ctl != null)
                        {
                            rw = ctl.Tag as DataRow;
                            ParmCodeContent = (rw.ItemArray[(rw.Table.Columns.IndexOf("ParmCodeContent"))] != System.DBNull.Value) ? Convert.ToInt32(rw.ItemArray[(rw.Table.Columns.IndexOf("ParmCodeContent"))].ToString().Trim()) : (0);
                        }
                        else
                        {
                            continue;
                        }

                        // Codes outside 138 to 141 fall through the switch, and a code with no
                        // editor keeps its empty strings. No case fills the fifth value and name,
                        // so they are sent as empty strings.
                        switch (ParmCodeContent)
                        {
                            case 138:
                                // Editors with these codes must be TSEditor instances; Value4DB is
                                // sent in its string form.
                                ParmDoorPriceAddMinusValue1 = ((TSEditor)parmEditor).Value4DB.ToString();
                                ParmDoorPriceAddMinusName1 = (rw.ItemArray[(rw.Table.Columns.IndexOf("BOMParmName"))].ToString()).Trim();
                                break;
                            case 139:
                                ParmDoorPriceAddMinusValue2 = ((TSEditor)parmEditor).Value4DB.ToString();
                                ParmDoorPriceAddMinusName2 = (rw.ItemArray[(rw.Table.Columns.IndexOf("BOMParmName"))].ToString()).Trim();
                                break;
                            case 140:
                                ParmDoorPriceAddMinusValue3 = ((TSEditor)parmEditor).Value4DB.ToString();
                                ParmDoorPriceAddMinusName3 = (rw.ItemArray[(rw.Table.Columns.IndexOf("BOMParmName"))].ToString()).Trim();
                                break;
                            case 141:
                                ParmDoorPriceAddMinusValue4 = ((TSEditor)parmEditor).Value4DB.ToString();
                                ParmDoorPriceAddMinusName4 = (rw.ItemArray[(rw.Table.Columns.IndexOf("BOMParmName"))].ToString()).Trim();
                                break;
                        }
                    }

                    ParamAddPriceValueEventArgs paramAddPriceValueEventArgs = new ParamAddPriceValueEventArgs();
                    paramAddPriceValueEventArgs.ParmDoorPriceAddMinusValue1 = ParmDoorPriceAddMinusValue1;
                    paramAddPriceValueEventArgs.ParmDoorPriceAddMinusValue2 = ParmDoorPriceAddMinusValue2;
                    paramAddPriceValueEventArgs.ParmDoorPriceAddMinusValue3 = ParmDoorPriceAddMinusValue3;
                    paramAddPriceValueEventArgs.ParmDoorPriceAddMinusValue4 = ParmDoorPriceAddMinusValue4;
                    paramAddPriceValueEventArgs.ParmDoorPriceAddMinusValue5 = ParmDoorPriceAddMinusValue5;

                    paramAddPriceValueEventArgs.ParmDoorPriceAddMinusName1 = ParmDoorPriceAddMinusName1;
                    paramAddPriceValueEventArgs.ParmDoorPriceAddMinusName2 = ParmDoorPriceAddMinusName2;
                    paramAddPriceValueEventArgs.ParmDoorPriceAddMinusName3 = ParmDoorPriceAddMinusName3;
                    paramAddPriceValueEventArgs.ParmDoorPriceAddMinusName4 = ParmDoorPriceAddMinusName4;
                    paramAddPriceValueEventArgs.ParmDoorPriceAddMinusName5 = ParmDoorPriceAddMinusName5;
                    // The clicked editor, not the panel, is passed on as sender.
                    this.OnParmAddPriceValueChangedEvent(e, paramAddPriceValueEventArgs);
                }
            }
            catch (Exception _e)
            {
                this.HandleException(_e);
            }
        }

        /// <summary>
        /// Invokes mdm only when it has subscribers, passing the sender through unchanged.
        /// </summary>
        protected virtual void OnParmAddPriceValueChangedEvent(object sender, ParamAddPriceValueEventArgs args)
        {
            if (this.mdm != null)
            {
                this.mdm(sender, args);
            }
        }

        #endregion
        /// <summary>
        /// 生成一个代表着此面板中产品与参数关联的Table.
        /// </summary>
        /// <param name="dtParmValue"></param>
        public void GetParmValueTable(out DataTable dtParmValue)
        {
            // mdd is replaced on every call, so it holds only the editors present now. A repeated
            // trimmed BOMParmCode makes the Add below throw ArgumentException, which ends the
            // build and reaches the caller.
            mdd = new Dictionary<string, Control>();
            dtParmValue = new DataTable();
            dtParmValue.Columns.Add("BOMDoorParmID", typeof(long));
            dtParmValue.Columns.Add("BOMParmCode", typeof(string));
            dtParmValue.Columns.Add("BOMParmValue", typeof(string));
            dtParmValue.Columns.Add("DoorParmUseType", typeof(int));
            dtParmValue.Columns.Add("ParamFormula", typeof(string));
            dtParmValue.Columns.Add("BOMDoorParmFormula", typeof(string));
            dtParmValue.Columns.Add("ParmCodeContent", typeof(int));
            dtParmValue.Columns.Add("DoorParmDBType", typeof(int));
            dtParmValue.Columns.Add("UseSpecialParmFormula", typeof(bool));
            dtParmValue.Columns.Add("ColumnName", typeof(string));
            foreach (ITSEditor parmEditor in mcz)
            {
                Control ctl = (Control)parmEditor;
                // An editor with three or more child controls is treated as a composite whose last
                // child holds both the DataRow Tag and the value. That child is what gets stored
                // in mdd and read below.
                if (ctl.Controls.Count >= 3)
                {
                    ctl = ctl.Controls[ctl.Controls.Count - 1];
                }

                DataRow r = ctl.Tag as DataRow;
                mdd.Add(((string)(r.ItemArray[(r.Table.Columns.IndexOf("BOMParmCode"))].ToString().Trim())), ctl);
                DataRow addRow = dtParmValue.NewRow();
                addRow["BOMDoorParmID"] = r.ItemArray[(r.Table.Columns.IndexOf("BOMDoorParmID"))];
                addRow["BOMParmCode"] = r.ItemArray[(r.Table.Columns.IndexOf("BOMParmCode"))];
                addRow["DoorParmUseType"] = r.ItemArray[(r.Table.Columns.IndexOf("DoorParmUseType"))];
                // Anything that is not a TSEditor is cast to TSCheckBox, and its state is stored
                // as the string "1" or "0".
                if (ctl is TSEditor)
                {
                    addRow["BOMParmValue"] = ((TSEditor)ctl).Value4DB.ToString();
                }
                else
                {
                    if (((TSCheckBox)ctl).Checked)
                    {
                        //置为1
                        addRow["BOMParmValue"] = "1";
                    }
                    else
                    {
                        //置为0
                        addRow["BOMParmValue"] = "0";
                    }
                }
                addRow["BOMDoorParmFormula"] = r.ItemArray[(r.Table.Columns.IndexOf("BOMDoorParmFormula"))];
                addRow["ParmCodeContent"] = r.ItemArray[(r.Table.Columns.IndexOf("ParmCodeContent"))];
                addRow["DoorParmDBType"] = r.ItemArray[r.Table.Columns.IndexOf("DoorParmDBType")];
                addRow["ColumnName"] = r.ItemArray[r.Table.Columns.IndexOf("ColumnName")];
                addRow["UseSpecialParmFormula"] = r.ItemArray[(r.Table.Columns.IndexOf("UseSpecialParmFormula"))];
                addRow["ParamFormula"] = r.ItemArray[r.Table.Columns.IndexOf("ParamFormula")];
                dtParmValue.Rows.Add(addRow);
                // Committing after each add leaves every row Unchanged, so the returned table
                // reports no pending additions.
                dtParmValue.AcceptChanges();
            }
        }

        /// <summary>
        /// 根据勾选的参数更新相关复选框的显示
        /// </summary>
        /// <param name="ParmCodeContent"></param>
        /// <param name="isChecked"></param>
        private void UpdateUI(int ParmCodeContent, bool isChecked)
        {
            // Each flag is true only for the code just toggled and only while it is checked. For
            // example, checking a 131 box sets imgvisible true and the other two false, so
            // code-131 boxes show while code-132 and code-137 boxes hide. Unchecking any of the
            // three codes hides all three groups.
            bool imgvisible = (ParmCodeContent == 131 && isChecked);
            bool timecopyvisible = (ParmCodeContent == 132 && isChecked);
            bool HSLXShow = (ParmCodeContent == 137 && isChecked);

            // Nothing changes unless mdn is set and the toggled code is one of 131, 132 or 137.
            if (this.mdn && (ParmCodeContent == 131 || ParmCodeContent == 132 || ParmCodeContent == 137))
            {
                foreach (KeyValuePair<string, ITSEditor> _item in mdl)
                {
                    ITSEditor _edtor = _item.Value;
                    DataRow _row;
                    // The DataRow is read from Tag through whichever editor type matches.
                    if (_edtor is ITSEditorNew)
                    {
                        _row = ((ITSEditorNew)_edtor).Tag as DataRow;
                    }
                    else if (_edtor is TSTextBox)
                    {
                        _row = ((TSTextBox)_edtor).Tag as DataRow;
                    }
                    else if (_edtor is TSCheckBox)
                    {
                        _row = ((TSCheckBox)_edtor).Tag as DataRow;
                    }
                    else
                    {
                        _row = null;
                    }

                    int _ParmCodeContent = (_row.ItemArray[(_row.Table.Columns.IndexOf("ParmCodeContent"))] != System.DBNull.Value) ? Convert.ToInt32(_row.ItemArray[(_row.Table.Columns.IndexOf("ParmCodeContent"))].ToString().Trim()) : (0);
                    // Editors tagged 137, 131 or 132 must be TSCheckBox instances. The handler is
                    // detached around the Visible change so that any CheckedChanged raised during
                    // it is not routed back into UpdateUI.
                    if (_ParmCodeContent == 137)
                    {
                        ((TSCheckBox)_edtor).CheckedChanged -= this.parmCheck_Click;
                        ((TSCheckBox)_edtor).Visible = HSLXShow;
                        ((TSCheckBox)_edtor).CheckedChanged += this.parmCheck_Click;
                    }
                    if (_ParmCodeContent == 131)
                    {
                        ((TSCheckBox)_edtor).CheckedChanged -= this.parmCheck_Click;
                        ((TSCheckBox)_edtor).Visible = imgvisible;
                        ((TSCheckBox)_edtor).CheckedChanged += this.parmCheck_Click;
                    }
                    if (_ParmCodeContent == 132)
                    {
                        {
                            ((TSCheckBox)_edtor).CheckedChanged -= this.parmCheck_Click;
                            ((TSCheckBox)_edtor).Visible = timecopyvisible;
                            ((TSCheckBox)_edtor).CheckedChanged += this.parmCheck_Click;
                        }
                    }
                }
            }
        }

    }
}
