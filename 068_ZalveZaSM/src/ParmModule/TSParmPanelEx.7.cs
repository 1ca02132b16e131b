/*
 * Reacts to edits in the parameter editors laid out in vfs.DictControlRect, whose Tag each holds
 * the editor's DataRow. An edit gathers checkbox and value states from all editors and raises a
 * value event, then may clear linked formulas and recalculate through a stored procedure. The
 * results are written back into the editors in vey, followed by change and size events.
 * ChangeWHValue repeats only the gathering and event step. The prompt handlers fill lookup
 * criteria and an ItemType filter for the lookup that an editor opens.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Controls;
using System.Windows.Forms;
using System.Data;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.ConfigData;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.SM.Controls;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// Any exception, including a failed cast of sender or a missing column, ends the handler
        /// early and goes to ExceptionHandler.HandleExceptionWithSQL. Steps that already ran, such
        /// as the raised value event or cleared formulas, are not undone.
        /// </summary>
        private void ParmEditor_TSEditorValueChanged(object sender, EventArgs e)
        {
            try
            {
                ITSEditorNew editor = (ITSEditorNew)sender;
                // If Tag is not a DataRow, dr is null and the read of BOMParmCode throws, so
                // nothing below runs.
                DataRow dr = ((ITSEditorNew)sender).Tag as DataRow;

                #region 保存数据库的和外面带的参数值。

                bool isLink135And136 = false;
                bool isLink1And2 = false;
                bool isLink133And134 = false;
                string isOK = "";
                string msg = "";

                string parmCode = dr["BOMParmCode"].ToString().Trim();


                // isOK and msg are plain overwrites, so when several editors have content 1 or 2,
                // the last one met in the dictionary's key order decides the value.
                foreach (Control c in vfs.DictControlRect.Keys)
                {
                    Control control = (c as TSParmEditor);
                    if (control == null)
                    {
                        continue;
                    }
                    DataRow drControl = control.Tag as DataRow;
                    // DBNull gives 0, but non-numeric text throws FormatException and falls to the
                    // catch.
                    int contentType = drControl["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(drControl["ParmCodeContent"].ToString().Trim());

                    if (contentType == 1)
                    {
                        if (control is TSCheckBox)
                        {
                            // A checkbox with content 1 or 2 always feeds isOK as "1" or "0"; only
                            // a non-checkbox editor with content 2 can set msg.
                            isOK = (control as TSCheckBox).Checked ? "1" : "0";
                        }
                        else
                        {
                            isOK = ((TSEditor)control).Value.ToString();
                        }
                    }
                    else if (contentType == 2)
                    {
                        if (control is TSCheckBox)
                        {
                            isOK = (control as TSCheckBox).Checked ? "1" : "0";
                        }
                        else
                        {
                            msg = ((TSEditor)control).Value.ToString();
                        }
                    }

                    // Only checkboxes count here. These three flags later decide whether edits to
                    // the pairs 135/136, 1/2 and 133/134 are treated as linked.
                    if (contentType == 132 && control is TSCheckBox)
                    {
                        isLink135And136 = (control as TSCheckBox).Checked;
                    }
                    if (contentType == 131 && control is TSCheckBox)
                    {
                        isLink1And2 = (control as TSCheckBox).Checked;
                    }
                    if (contentType == 137 && control is TSCheckBox)
                    {
                        isLink133And134 = (control as TSCheckBox).Checked;
                    }
                }

                //触发其他的事件
                var paramSetArgs = new ParamValueEventArgs(isOK, msg);
                // The event is raised before any recalculation, so listeners see the editor values
                // as they were before the procedure writes new ones back.
                InvokeParmValueChange(this, sender, paramSetArgs);

                #endregion

                #region 联动其他的参数值

                DataTable dtValue;
                // dtValue is changed in place below, by clearing formulas and by the vep handler,
                // and is then passed whole to the procedure.
                GetParmValueTable(out dtValue);

                int parmCodeContent = dr["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ParmCodeContent"].ToString().Trim());

                // A parameter outside the six paired codes always counts as linked. A paired one
                // counts only when its pair's checkbox is ticked. Example: isLink1And2 false with
                // parmCodeContent 1 gives false, while parmCodeContent 50 gives true.
                bool isLinkedParm = (isLink135And136 && (parmCodeContent == 135 || parmCodeContent == 136)) ||
                                    (isLink1And2 && (parmCodeContent == 1 || parmCodeContent == 2)) ||
                                    (isLink133And134 && (parmCodeContent == 133 || parmCodeContent == 134)) ||
                                    (parmCodeContent != 135 && parmCodeContent != 136 &&
                                     parmCodeContent != 1 && parmCodeContent != 2 &&
                                     parmCodeContent != 133 && parmCodeContent != 134);

                // When vfg is 0, every edit goes on to recalculation. When vfg is 1, only linked
                // edits do. For any other value this block is skipped, but the change event and
                // size steps below still run.
                if ((vfg == 1 && isLinkedParm) || vfg == 0)
                {
                    //清除相关的一些联系
                    if (vfg == 1)
                    {
                        string linkFilter = null;
                        // Only one pair is cleared: the edited parameter's pair when its checkbox
                        // is ticked, otherwise the first ticked pair in the order 135/136, then
                        // 1/2, then 133/134.
                        if (isLink1And2 && (parmCodeContent == 1 || parmCodeContent == 2))
                        {
                            linkFilter = "ParmCodeContent in ('1','2')";
                        }
                        else if (isLink133And134 && (parmCodeContent == 133 || parmCodeContent == 134))
                        {
                            linkFilter = "ParmCodeContent in ('133','134')";
                        }
                        else if (isLink135And136)
                        {
                            linkFilter = "ParmCodeContent in ('135','136')";
                        }
                        else if (isLink1And2)
                        {
                            linkFilter = "ParmCodeContent in ('1','2')";
                        }
                        else if (isLink133And134)
                        {
                            linkFilter = "ParmCodeContent in ('133','134')";
                        }

                        // linkFilter stays null when no pair checkbox is ticked, and then no
                        // formulas are cleared.
                        if (linkFilter != null)
                        {
                            // ParmCodeContent is compared with quoted values in the filter. Both
                            // formula columns are emptied so the matching rows carry only plain
                            // values into the calculation.
                            foreach (DataRow drParm in dtValue.Select(linkFilter))
                            {
                                drParm["ParamFormula"] = "";
                                drParm["BOMDoorParmFormula"] = "";
                            }
                        }
                    }

                    // Recalculation runs only for parameter codes contained in vff.
                    if (vff.Contains(parmCode))
                    {
                        if (vep != null)
                        {
                            // vep sees dtValue before it is packed, so any changes it makes reach
                            // the procedure.
                            var parmDataSourceArgs = new TSParmDataSourceArgs(dtValue);
                            vep(this, parmDataSourceArgs);
                        }

                        //调用存储过程计算每个参数的值
                        DataTable dtParam = new DataTable();
                        // The procedure takes a single row in which the whole value table is
                        // stored as one cell, next to the header ID, the edited parameter's ID and
                        // code, and veu.
                        dtParam.Columns.Add("DTParmValue", typeof(DataTable));
                        dtParam.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                        dtParam.Columns.Add("CurrentBOMDoorParmID", typeof(Int64));
                        dtParam.Columns.Add("CurrentBOMParmCode", typeof(string));
                        dtParam.Columns.Add("IsWoodCalculate", typeof(bool));

                        DataRow newDR = dtParam.NewRow();
                        newDR["DTParmValue"] = dtValue;
                        newDR["BOMDoorHeaderID"] = this.mPageParam["BOMDoorHeaderID"];
                        newDR["CurrentBOMDoorParmID"] = dr["BOMDoorParmID"];
                        newDR["CurrentBOMParmCode"] = parmCode;
                        newDR["IsWoodCalculate"] = veu;
                        dtParam.Rows.Add(newDR);

                        DataView dvModelData = null;
                        DataSet dsUnFind = null;
                        // dvModelData is filled by reference, and dsUnFind is not read afterwards.
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(
                            1001806,
                            dtParam,
                            ref dvModelData,
                            ref dsUnFind);
                        // Only the first result row is used. Each result column whose name is a
                        // key in vey is written to that editor with SetValueNoCheck, and other
                        // columns are ignored.
                        if (dvModelData != null && dvModelData.Count > 0)
                        {
                            object dtModelData = dvModelData.Table;
                            foreach (DataColumn dc in ((DataTable)dtModelData).Columns)
                            {
                                string dcColName = dc.ColumnName;
                                if (vey.ContainsKey(dcColName))
                                {
                                    (vey[dcColName] as TSParmEditor).SetValueNoCheck(dvModelData[0][dcColName]);
                                }
                            }
                        }
                    }
                }
                //联动、触发计算四大属性参数
                if (parmCodeContent > 0 && editor != null)
                {
                    // This runs whether or not recalculation happened, as long as the edited row
                    // has a positive content code and the cast sender is not null.
                    var pvce = new ParamValueChangeEventArgs();
                    pvce.ParmCode = (string)((dr["BOMParmCode"].ToString().Trim()));
                    pvce.ParmCodeContent = parmCodeContent;
                    pvce.ParmName = (string)(dr["BOMParmName"].ToString().Trim());
                    pvce.ParmValue = editor.Value.ToString();
                    // A DBNull class ID is sent as 0.
                    pvce.NCodeClassID = dr["NCodeClassID"] == DBNull.Value ? 0 : (int)dr["NCodeClassID"];
                    orginalValueChanged(this, pvce);
                }
                #endregion

                #region 联动和结构相关的参数

                #region 相关设变
                // Both notes stay empty and are passed on unchanged to the header event.
                string panelNote = "", sizeNote = "";
                var dicParmList = new Dictionary<string, string>();
                foreach (DataRow drVC in dtValue.Rows)
                {
                    string parmCodeVC = drVC["BOMParmCode"].ToString().Trim();
                    string strValue = drVC["BOMParmValue"].ToString().Trim();
                    string contentVC = drVC["ParmCodeContent"].ToString().Trim();

                    bool isSizeParm;
                    // Codes H, H1–H15, W and W1–W15 are size parameters by name. Any other row is
                    // one only when its content code text is "17".
                    switch (parmCodeVC)
                    {
                        case "H":
                        case "H1":
                        case "H2":
                        case "H3":
                        case "H4":
                        case "H5":
                        case "H6":
                        case "H7":
                        case "H8":
                        case "H9":
                        case "H10":
                        case "H11":
                        case "H12":
                        case "H13":
                        case "H14":
                        case "H15":
                        case "W":
                        case "W1":
                        case "W2":
                        case "W3":
                        case "W4":
                        case "W5":
                        case "W6":
                        case "W7":
                        case "W8":
                        case "W9":
                        case "W10":
                        case "W11":
                        case "W12":
                        case "W13":
                        case "W14":
                        case "W15":
                            isSizeParm = true;
                            break;
                        default:
                            isSizeParm = contentVC == "17";
                            break;
                    }

                    decimal dValue;
                    // Size rows whose value does not parse as a decimal are skipped without
                    // affecting the rest.
                    if (isSizeParm && decimal.TryParse(strValue, out dValue))
                    {
                        // One zero size empties the collected list and stops the scan, so the ver
                        // event below is not raised. Example: with W=1200 and then H=0, the list
                        // ends empty.
                        if (dValue == 0)
                        {
                            dicParmList.Clear();
                            break;
                        }

                        // Only the first value met for a code is kept, rounded to a whole number
                        // with format "0", so 2100.4 becomes "2100".
                        if (!dicParmList.ContainsKey(parmCodeVC))
                        {
                            dicParmList.Add(parmCodeVC, dValue.ToString("0"));
                        }

                        // A content-17 row is also recorded as H1 unless H1 already exists. It
                        // also replaces parmCode with "H1", so the header event reports H1 rather
                        // than the edited code.
                        if (contentVC == "17")
                        {
                            parmCode = "H1";
                            if (!dicParmList.ContainsKey("H1"))
                            {
                                dicParmList.Add("H1", dValue.ToString("0"));
                            }
                        }
                    }
                }

                // ver receives the editor as sender, not the panel.
                if (ver != null && dicParmList.Keys.Count > 0)
                {
                    var pvHeaderArgs = new TSSLDoorStructHeaderParamValueArgs(dicParmList, parmCode, sizeNote, panelNote);
                    ver(sender, pvHeaderArgs);
                }

                #endregion

                #endregion
            }
            catch (Exception ex) { ExceptionHandler.HandleExceptionWithSQL(ex); }
        }



        /// <summary>
        /// Raises the same value event as an editor edit, but isOK and msg default to "0" instead
        /// of empty, and the panel is passed as the sender. No recalculation or size event follows.
        /// </summary>
        public void ChangeWHValue()
        {
            string isOK = "0";
            string msg = "0";
            foreach (Control c in vfs.DictControlRect.Keys)
            {
                Control control = (c as TSParmEditor);
                if (control == null)
                {
                    continue;
                }
                DataRow drControl = control.Tag as DataRow;
                int contentType = drControl["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(drControl["ParmCodeContent"].ToString().Trim());

                if (contentType == 1)
                {
                    if (control is TSCheckBox)
                    {
                        isOK = (control as TSCheckBox).Checked ? "1" : "0";
                    }
                    else
                    {
                        isOK = ((TSEditor)control).Value.ToString();
                    }
                }
                else if (contentType == 2)
                {
                    if (control is TSCheckBox)
                    {
                        isOK = (control as TSCheckBox).Checked ? "1" : "0";
                    }
                    else
                    {
                        msg = ((TSEditor)control).Value.ToString();
                    }
                }
            }
            var paramSetArgs = new ParamValueEventArgs(isOK, msg);
            InvokeParmValueChange(this, this, paramSetArgs);
        }

        /// <summary>
        /// Fills the prompt parameters the editor's lookup will use. Each key is added when missing
        /// and overwritten when present, so repeated prompts do not fail on duplicate keys.
        /// </summary>
        private void ParmEditor_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                ITSEditorNew isender = (ITSEditorNew)sender;
                // Reads Tag through a TSEditor cast, so a sender that is not a TSEditor goes to
                // the catch.
                DataRow drValue = ((TSEditor)sender).Tag as DataRow;

                int codeContent;
                if (drValue["ParmCodeContent"] != DBNull.Value)
                {
                    codeContent = Convert.ToInt32(drValue["ParmCodeContent"].ToString().Trim());
                }
                else
                {
                    codeContent = 0;
                }

                long bomDoorParmID = drValue["BOMDoorParmID"].ToInt64();
                long bomDoorHeaderID = this.mPageParam["BOMDoorHeaderID"].ToInt64();

                // Fetches the item rows tied to this parameter and door header, with the filter
                // built from the two numeric IDs.
                var dvPBNC = ZalveZa.PageCommon.PageCommonHelper.ClientGetData(
                    1002500,
                    "BOMDoorParmID=" + bomDoorParmID + 
                    " and BOMDoorHeaderID=" + bomDoorHeaderID) as DataView;

                // With no rows, CustomerCriteria is left as it was, not cleared.
                if(dvPBNC.Count > 0)
                {
                    string strIDs = "";

                    // Joins the item IDs with commas, so IDs 5 and 9 become "NCodeItemID in
                    // (5,9)".
                    foreach (DataRowView drv in dvPBNC)
                    {
                        if (strIDs != "")
                        {
                            strIDs = strIDs + ",";
                        }
                        strIDs = strIDs + drv["NCodeItemID"].ToString();
                    }

                   strIDs = "NCodeItemID in (" + strIDs + ")";

                    //采用哪些材料过滤？加到页面参数去
                    if (!e.PromptParms.ContainsKey("CustomerCriteria"))
                    {
                        e.PromptParms.Add("CustomerCriteria", strIDs);
                    }
                    else
                    {
                        e.PromptParms["CustomerCriteria"] = strIDs;
                    }
                }

                // Content codes 100 through 104, inclusive, get class ID "3" and tree type "3".
                // Every other code takes the class ID from the editor's PromptParms1 and uses tree
                // type "5".
                if (codeContent >= 100 && codeContent <= 104)
                {
                    if (!e.PromptParms.ContainsKey("NCodeClassID"))
                    {
                        e.PromptParms.Add("NCodeClassID", "3");
                    }
                    else
                    {
                        e.PromptParms["NCodeClassID"] = "3";
                    }

                    if (!e.PromptParms.ContainsKey("TreeType"))
                    {
                        e.PromptParms.Add("TreeType", "3");
                    }
                    else
                    {
                        e.PromptParms["TreeType"] = "3";
                    }
                }
                else
                {
                    if (!e.PromptParms.ContainsKey("NCodeClassID"))
                    {
                        e.PromptParms.Add("NCodeClassID", isender.PromptParms1.ToString());
                    }
                    else
                    {
                        e.PromptParms["NCodeClassID"] = isender.PromptParms1.ToString();
                    }

                    if (!e.PromptParms.ContainsKey("TreeType"))
                    {
                        e.PromptParms.Add("TreeType", "5");
                    }
                    else
                    {
                        e.PromptParms["TreeType"] = "5";
                    }
                }


            }
            catch (Exception ex) { ExceptionHandler.HandleExceptionWithSQL(ex); }
        }

        /// <summary>
        /// Sets the lookup's business object to ItemType=20. Any failure goes to the shared
        /// exception handler.
        /// </summary>
        private void ParmEditor_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                e.BizObject.SetValue("ItemType=20");
            }
            catch (Exception ex) { ExceptionHandler.HandleExceptionWithSQL(ex); }
        }

        /// <summary>
        /// This variant sets ItemType=0 on the created business object.
        /// </summary>
        private void ParmEditor_PromptBizObjCreatedForOtherSame(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                e.BizObject.SetValue("ItemType=0");
            }
            catch (Exception ex) { ExceptionHandler.HandleExceptionWithSQL(ex); }
        }

        /// <summary>
        /// This variant sets ItemType=10 on the created business object.
        /// </summary>
        private void ParmEditor_PromptBizObjCreatedForALL(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                e.BizObject.SetValue("ItemType=10");
            }
            catch (Exception ex) { ExceptionHandler.HandleExceptionWithSQL(ex); }
        }
    }
}
